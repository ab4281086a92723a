/// <summary>
/// 読み込み要求の結果( ComAssetBundle.ComAssetBundleContReadReq の戻り値 )
/// </summary>
public static class ErrorCode
{
	public const int ERR_CODE_SUCCESSED = nsCommon.ComAssetBundle.LOAD_SUCCESS;
}
