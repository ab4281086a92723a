/// <summary>
/// 画面のルートアニメ番号( 背景 2 枚の後に本体 )。画面側の eAnmNo がこの値から続く
/// </summary>
public enum eANM_ROOT
{
	BG,			// 背景
	BG2,		// 背景 2
	NOMAL,		// 本体
}
