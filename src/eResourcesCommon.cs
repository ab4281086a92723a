/// <summary>
/// 共通GUISkin の customStyles 番号
/// </summary>
public enum eResourcesCommon
{
	MESSAGEBOX_BG,
	COMMON_MESSAGE_BTN_OK_N,
}
