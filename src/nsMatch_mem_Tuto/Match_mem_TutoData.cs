/*
 * Holds the opponent-select tutorial's message list, whose single entry reuses the shared INVALID
 * message number.
 */
namespace nsMatch_mem_Tuto
{
	/// <summary>
	/// 対戦相手選択画面のチュートリアル.
	/// </summary>
	public static class Match_mem_TutoData
	{
		// 吹き出しの文( 2 ページ。メッセージ表にこの画面の文はないので、文を変えずに吹き出しだけ出す )
		public enum StMsgIDList
		{
			MATCHEXAM1_0 = (int)nsMsgEnum.MsgEnumData.eMsgNum.INVALID,
		}
	}
}
