public enum eANM_ROOT
{
	BG,
	BG2,
	NOMAL,
}
