/*
 * Hit-test image IDs for the mail screen's address, subject and body fields and its two scroll
 * arrows.
 */
namespace nsFont_WebView
{
	/// <summary>
	/// メール画面の入力欄・矢印の当たり判定画像ID
	/// </summary>
	public class WebView
	{
		public enum eTextID
		{
			FIELD_MAIL_SEARCH = 2537,			// 宛先
			ARROW_MAIL_UP = 2545,				// ▲
			ARROW_MAIL_BOTTOM = 2546,			// ▼
			FIELD_MAIL_INPUT_SUBJECT = 2594,	// 件名
			FIELD_MAIL_INPUT_MESSAGE = 2604,	// 本文
		}
	}
}
