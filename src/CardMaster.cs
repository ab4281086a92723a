/// <summary>
/// カードのパラメータ番号( Owner2Card.GetParam に渡す )
/// </summary>
public class CardMaster
{
	public enum eKey
	{
		PACK_ID = nsCommon.Owner2Card.CHARA_NO,		// キャラ画像のパック
	}
}
