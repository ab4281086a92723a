/// <summary>
/// ボタンのラベルの種類( ButtonUI.AddButton のラベル引数の順 )
/// </summary>
public enum eLBL_CATEGORY
{
	CATEGORY_DEFAULT,
	CATEGORY_OVER,
	CATEGORY_HIT,
	CATEGORY_OUT,
}
