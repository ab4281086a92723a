/// <summary>
/// 国選択ボタンのラベル番号 (wld_selcon): set 0 for GURI, set 1 for ARI, five labels a set
/// like world_label_data (ST, PUT_IN_S/E, PUT_OUT_S/E).
/// </summary>
public enum BUTTON_UV_NO : short
{
	WLD_SELCON_GURI_001_C	= 1,
	WLD_SELCON_GURI_001_E	= 2,
	WLD_SELCON_GURI_002_C	= 3,
	WLD_SELCON_GURI_002_E	= 4,
	WLD_SELCON_ARI_001_C	= 6,
	WLD_SELCON_ARI_001_E	= 7,
	WLD_SELCON_ARI_002_C	= 8,
	WLD_SELCON_ARI_002_E	= 9,
};
