/// <summary>
/// モーションの性別( ComCharaIdList.ComCharaTypeListGetMotionSex の値 )
/// </summary>
public enum eMotionSex
{
	eMOTION_SEX_M,
}
