/*
 * Holds the menu screens' shared static state and helpers. The enums name scenes, ranking and
 * report kinds, UI resource slots and image ids, alongside fixed counts, colors and texture id
 * lists. Screens hand off through the static scene fields, the return-window and jump flags, the
 * last profile user id and a copy of the last mail; Initialize resets only part of this. The
 * helper methods parse message ids, split numbers into digits, convert full-width text to
 * half-width for search input, and shorten text with an ellipsis so it fits a GUI rect.
 */
using System.Text.RegularExpressions;
using nsCommon;
using nsMsgEnum;
using nsSWF_UV_ID;
using UnityEngine;

namespace nsMenu
{
	public static class MenuData
	{
		public enum eScene
		{
			NONE,
			DAMMY,
			BATTLE_REPLAY,
			BATTLE_END_MSG_REPORT,
			STRONGHOLD,
			STRONGHOLD_QUEST,
			WORLD_MAP,
			WORLD_MAP_AREA_RESULT,
			WORLD_MAP_QUESTIONARY,
			WORLD_MAP_STATS,
			MESSAGE,
			MESSAGE_MAIL_RECV,
			MESSAGE_MAIL_RECV_APPROVAL,
			MESSAGE_MAIL_RECV_INVITE_CANCEL,
			MESSAGE_MAIL_SEND,
			MESSAGE_MAIL_REPORT,
			MESSAGE_MAIL_NEW,
			RANKING_ALL,
			RANKING_ALL_EVENT,
			RANKING_AREA,
			RANKING_ARENA,
			PROFILE,
			PROFILE_FROM_AREA_RANK,
			PROFILE_FROM_DIVISION,
			PROFILE_FROM_ARENA_RANK,
			PROFILE_INVITATION,
			PROFILE_BANISH,
			PROFILE_APPOINT,
			PROFILE_DISMISSAL,
			OLD_TITLE,
			DIVISION_TOP,
			DIVISION_TOP_FOR_JOIN_BUTTON,
			DIVISION_PENDING,
			DIVISION_AUTH,
			DIVISION_AUTH_PERMIT,
			DIVISION_AUTH_REJECT,
			DIVISION_AUTH_INVITE_CANCEL,
			DIVISION_MEMBERLIST,
			DIVISION_MEMBERLIST_BANISH,
			DIVISION_MEMBERLIST_APPOINT,
			DIVISION_CHEER_LIST,
			READ_DECK,
			GLOBALMENU,
			WORLDMAP_TO_PROFILE,
		}

		public enum eRankingType
		{
			DUMMY,
			FAME,
			DIVISION,
			DISCOVERY_BOSS,
			GET_MEDAL,
			KILL_BOSS,
			EVENT,
			ASCENDANCY,
			COMBUT_POWER,
			ARENA_SINGLE,
			ARENA_DIVISION,
			ARENA_IN_DIVISION,
			ARENA_ACE_DIVISION,
			TYPE_NUM
		}

		public enum eReportType
		{
			SEARCH,
			SORTIE,
			SORTIE_AUTO,
			BATTLE_AREA_GET_REWARD,
			BATTLE_AREA_NO_REWARD,
			QUESTIONARY,
			QUESTIONARY_RESULT,
			QUESTIONARY_LOSS,
			QUESTIONARY_LOSS_RESULT,
			HANDICAP_COUNTRY_BONUS,
			RESERVED_10,
			RESERVED_11,
			EVENT_POINT,
			EVENT_RANKING_REWARD,
			EVENT_RANKING,
			LOGIN_BONUS,
			ADJACENT_HOME_OPPRESSION_WIN,
			ADJACENT_HOME_OPPRESSION_LOSS,
			SEASON_REPORT_REWARD,
			SEASON_REPORT_NO_REWARD,
			BASE_CAPITULATION_BONUS,
			ARENA_REWARD_ENTRY,
			ARENA_REWARD_POINT,
			ARENA_REWARD_GET,
			ARENA_REWARD_NO,
			HUGEBOSS_DEFEAT_REWARD,
			BOX_GACHA_REWARD,
			BATTLE,
			PRESENT,
			DIV_CHANGE_REWARD,
			NATIONAL_PRISON_ATTACK,
			NATIONAL_PRISON_DEFENCE,
			NATIONAL_PRISON_REWARD_GET,
			/// <summary>
			/// DAMMY closes the sequential run at 33. Every member after it has an explicit value,
			/// and BATTLE_REPORT = 1 shares its value with SORTIE, so a switch or ToString cannot
			/// tell those two apart.
			/// </summary>
			DAMMY,

			// 報告書メールのreportFlg
			BATTLE_REPORT = 1,
			// 負の値は旧データの報酬（-1未満で報酬リクエストのoldFlagが立つ）
			BATTLE_AREA_GET_REWARD_3 = BATTLE_AREA_GET_REWARD + MenuSender.ADVANCE_BATTLE_AREA_GET_REWARD,
			/// <summary>
			/// SEASON_REPORT_REWARD is 18 in the sequence above, so this is 18 plus the MenuSender
			/// offset. SEASON_DIVISION is an alias with the same value.
			/// </summary>
			SEASON_REPORT_REWARD_HAT = SEASON_REPORT_REWARD + MenuSender.ADVANCE_SEASON_REPORT_REWARD,
			SEASON_DIVISION = SEASON_REPORT_REWARD_HAT,
			/// <summary>
			/// BASE_CAPITULATION_BONUS is 20, so this is 20 plus its MenuSender offset;
			/// CAPITULATION_DIVISION aliases it.
			/// </summary>
			BASE_CAPITULATION_BONUS_HAT = BASE_CAPITULATION_BONUS + MenuSender.BASE_CAPITULATION_ADVANCE_BONUS,
			CAPITULATION_DIVISION = BASE_CAPITULATION_BONUS_HAT,
		}

		//カスタム・Style用・識別子
		public enum eCustomStyle
		{
			OLD_TITLES_LABEL = 0,
			MAIL_LIST_SCROLLVIEW_RECV = 1,
			RESERV_02 = 2,
			RESERV_03 = 3,
			MAIL_LIST_TOGGLE = 4,
			MAIL_LIST_SCROLLVIEW_BL = 5,
			MAIL_SCROLLVIEW = 6,
			MAIL_ARTICLE_LABEL = 7,
			COMMON_LABEL = 8,
			COMMON_LABEL_CENTER = 9,
			COMMON_BUTTON_CENTER = 10,
			RESERV_11 = 11,
			RESERV_12 = 12,
			RESERV_13 = 13,
			RESERV_14 = 14,
			RESERV_15 = 15,
		}

		/// <summary>
		/// Groups the parameters for drawing a number from sprite frames; the constructor takes
		/// them in field order.
		/// </summary>
		public struct ScoreInfo
		{
			public sprite_uv_data.eSPRITE_UV_DATA replaceDotId;    //!< 点映し変えフレーム
			public short digit;                 //!< 描画桁数
			public short charaSpace;            //!< 文字送り幅
			public short place;                 //!< 桁数の位置

			public ScoreInfo(sprite_uv_data.eSPRITE_UV_DATA dotId, short digit, short charaSpace, short place)
			{
				this.replaceDotId = dotId;
				this.digit = digit;
				this.charaSpace = charaSpace;
				this.place = place;
			}
		}

		/// <summary>
		/// MailInfo is a struct, so every assignment copies it. That is why the LastMailInfo
		/// setters below read, modify and store the whole value.
		/// </summary>
		public struct MailInfo
		{
			public int   date;                       //!< メール受信時刻
			public long  mailId;                     //!< メールID
			public int   sendUserId;                 //!< 送信者のユーザID
			public int divisionId;
			public int divisionApplyJoinId;
			public int approvalStatus;
			public short mailType;                   //!< メールタイプ
			public short divisionApplyType;
			public eReportType reportType;
			public string sendUserName;       //!< 送信者名
			public string subject;            //!< タイトル
			public short reportFlg;                  //!< レポート内メール
			public short protectFlg;                 //!< 保護
			public long battleId;                    //!< 戦いID
			public long areaId;
			public long battleNumber;                //!< 作戦番号
			public short receivedFlag;               //!< 完了フラグ
			public short surveyId;                   //!< アンケートID
			public short surveyActiveFlg;            //!< アンケート有効フラグ
			public short surveyAnsweredFlg;          //!< アンケート受領フラグ
			public bool  bRejectUser;
			public short allSendFlg;
			//! 宛先ユーザー情報のリスト
			public System.Collections.Generic.List<MenuNetMailUserData> listReceiveUserData;

			// mailTypeの値（受信・送信）
			public enum eMailType
			{
				RECV = 1,
				SEND = 3,
			}
		};

		// 既読フラグ
		public enum eReadFlgType
		{
			NOT_READ = 0,
			READ,
		}

		// メール受信ウィンドウの種類
		public enum eMailListType
		{
			INIT = 0,
			RECEIVE,
			REPORT,
			SEND,
		}

		//旧戦歴表示用のリソース
		public enum eResourceOldTitle
		{
			BASE = 0,
			RESOURCE_NUM
		}

		//プロフィール表示用のリソース
		public enum eResourceProfile
		{
			BASE = 0,
			ICON_GENERAL,
			BUTTON_A_MAIL,
			BUTTON_A_DIVISION,
			BUTTON_B_APPOINT,
			BUTTON_C,
			BUTTON_A_DECK_CHECK,
			BUTTON_A_DECK_STATUS,
			RESOURCE_NUM
		}

		public enum eResourceProfileScore
		{
			GENERAL_NUM = 0,
			RESOURCE_NUM
		}


		//メール表示用のリソース
		public enum eResourceMessage
		{
			BASE = 0,
			BUTTON_REPORT,
			BUTTON_RECV,
			BUTTON_SEND,
			BUTTON_NEW,
			BUTTON_BLACKLIST,
			ITEM,
			UNREAD_REPORT,
			UNREAD_RECV,
			RESOURCE_NUM
		}

		//メール表リソース
		public enum eResourceMessageMail
		{
			BASE = 0,
			TOP,
			SELECT_NAME,
			SELECT_SUBJECT,
			SELECT_CONTENT,
			ARROW,
			BUTTON_DOT,
			BUTTON_1,
			BUTTON_2_L,
			BUTTON_2_R,
			BUTTON_3_L,
			BUTTON_3_C,
			BUTTON_3_R,
			RESOURCE_NUM
		}

		//ランキング画面で使用するリソースの番号
		public enum eResourceRankingArea
		{
			BASE = 0,
			RESOURCE_NUM
		}
		public enum eResourceRankingPart
		{
			BASE = 0,
			ITEM,
			RESOURCE_NUM
		}

		//ランキング画面で使用する変数
		public enum eResourceRankingScore
		{
			CURRENT_PAGE_NO = 0,
			ALL_PAGE_NUM,
			ALL_NUMBER,
			RANK_1,
			RANK_2,
			RANK_3,
			RANK_4,
			RANK_5,
			POINT_1,
			POINT_2,
			POINT_3,
			POINT_4,
			POINT_5,
			DIV_POINT_1,
			DIV_POINT_2,
			DIV_POINT_3,
			DIV_POINT_4,
			DIV_POINT_5,
			RESOURCE_NUM
		}

		//ランキング画面の画像ID（項目名の置き換え元）
		public enum TABLE_ITEM
		{
			DIVISION_NAME = 2764,
			USER_NAME = 2765,
		}
		//ランキング画面の画像ID（タイトルバーの置き換え元）
		public enum TITLE_ITEM
		{
			TOTAL_NUM = 2775,
			TOTAL_NUM_PEOPLE,
		}
		//ランキング画面の画像ID（置き換え先）
		public enum TEX_ARRAY
		{
			TOTAL_NUM = (int)TITLE_ITEM.TOTAL_NUM,
			TOTAL_NUM_PEOPLE = (int)TITLE_ITEM.TOTAL_NUM_PEOPLE,
			/// <summary>
			/// DIVISION_TOTAL_NUM follows TOTAL_NUM_PEOPLE (2776) and so is 2777. TICKET_GOLD
			/// restarts the count at 3144, which makes TROPHY_FIVE 3145 through MEDAL_BRONZE2 at
			/// 3152.
			/// </summary>
			DIVISION_TOTAL_NUM,
			TICKET_GOLD = 3144,
			TROPHY_FIVE,
			TROPHY_GOLD,
			TROPHY_BRONCE,
			TROPHY_WOOD,
			MEDAL_GOLD,
			MEDAL_SILVER,
			MEDAL_BRONZE,
			MEDAL_BRONZE2,
		}

		//==========================================
		//ランキング表示数
		public static readonly int RANKING_DRAW_NUM = 5;
		//ランキングの受信数（NET）
		public static readonly int RANKING_RECV_NUM = 10;
		//メールリストの受信数（NET）
		public static readonly int MAIL_LIST_RECV_NUM = 50;

		//==========================================
		public static readonly int FONT_ICOLOR_RED = 62;
		public static readonly int FONT_ICOLOR_GREEN = 39;
		public static readonly int FONT_ICOLOR_BLUE = 11;
		/// <summary>
		/// The float versions divide the 0–255 ints by 255f to give 0–1 components, e.g. red 62/255
		/// ≈ 0.243, in the range Unity colors use.
		/// </summary>
		public static readonly float FONT_FCOLOR_RED = FONT_ICOLOR_RED / 255f;
		public static readonly float FONT_FCOLOR_GREEN = FONT_ICOLOR_GREEN / 255f;
		public static readonly float FONT_FCOLOR_BLUE = FONT_ICOLOR_BLUE / 255f;

		public static readonly string TO_DIVISION_ALL = "ALLU";
		//システムからのメールの送信者ID
		public static readonly int SENDER_USER_ID_SYSTEM = -1;
		//メールリストの先頭
		public static readonly int DEFAULT_MAIL_INDEX = 0;

		public static readonly short buttonHitIdReturn = 3318;
		public static readonly short buttonLabelReturn_InS = 1;
		public static readonly short buttonLabelReturn_InE = 2;
		public static readonly short buttonLabelReturn_OutS = 3;
		public static readonly short buttonLabelReturn_OutE = 4;

		/// <summary>
		/// Five texture ids stepping by two.
		/// </summary>
		public static int[] prizeTexList = new int[] {
			3134,
			3136,
			3138,
			3140,
			3142,
		};

		/// <summary>
		/// Holds 14 ids. The enemy list below also holds 14 and continues at 3064, right after this
		/// list ends at 3063.
		/// </summary>
		public static int[] classMyCountryTexList = new int[] {
			3050,
			3051,
			3052,
			3053,
			3054,
			3055,
			3056,
			3057,
			3058,
			3059,
			3060,
			3061,
			3062,
			3063,
		};

		public static int[] classEnemyCountryTexList = new int[] {
			3064,
			3065,
			3066,
			3067,
			3068,
			3069,
			3070,
			3071,
			3072,
			3073,
			3074,
			3075,
			3076,
			3077,
		};

		/// <summary>
		/// The scene fields are static, so their values persist across screens until they are
		/// assigned again or Initialize resets them.
		/// </summary>
		private static eScene nextScene;
		public static eScene NextScene
		{
			get { return nextScene; }
			set { nextScene = value; }
		}

		private static eScene prevScene;
		public static eScene PrevScene
		{
			get { return prevScene; }
			set { prevScene = value; }
		}

		/// <summary>
		/// Initialize does not reset the root scene; it keeps whatever was last assigned.
		/// </summary>
		private static eScene rootScene;
		public static eScene RootScene
		{
			get { return rootScene; }
			set { rootScene = value; }
		}


		private static bool bValidReturnWindow;
		public static bool ValidReturnWindow
		{
			get { return bValidReturnWindow; }
			set { bValidReturnWindow = value; }
		}

		/// <summary>
		/// Only sets the flag to true; clearing it goes through the ValidReturnWindow setter or
		/// Initialize.
		/// </summary>
		public static void JudgeReturnWindow()
		{
			bValidReturnWindow = true;
		}

		/// <summary>
		/// Initialize does not clear this flag.
		/// </summary>
		private static bool jumpSceneFlag = false;
		public static bool JumpSceneFlag
		{
			get { return jumpSceneFlag; }
			set { jumpSceneFlag = value; }
		}

		/// <summary>
		/// -1 is both the starting value and the value Initialize restores.
		/// </summary>
		public static int lastProfileUserId = -1;

		// ユーザ検索＞ユーザプロフィールで使用するデータ
		private static MailInfo lastMailInfo;
		public static MailInfo LastMailInfo
		{
			get { return lastMailInfo; }
			set { lastMailInfo = value; }
		}

		/// <summary>
		/// Resets the previous and next scene, the profile user id and the return-window flag. Root
		/// scene, jump flag and lastMailInfo keep their values.
		/// </summary>
		public static void Initialize()
		{
			prevScene = eScene.NONE;
			nextScene = eScene.NONE;
			lastProfileUserId = -1;
			bValidReturnWindow = false;
		}

		public static void ResetProfiler() { }
		public static void StartProfiler() { }
		public static void EndProfiler() { }

		/// <summary>
		/// Copies the struct, changes one field and stores the copy back, leaving the other fields
		/// of the stored mail unchanged. The four setters below follow the same pattern.
		/// </summary>
		public static void SetLastMailInfo_MailID(long id)
		{
			MailInfo i = lastMailInfo;
			i.mailId = id;
			lastMailInfo = i;
		}

		public static void SetLastMailInfo_SurveyAnsweredFlag(short flag)
		{
			MailInfo i = lastMailInfo;
			i.surveyAnsweredFlg = flag;
			lastMailInfo = i;
		}

		public static void SetLastMailInfo_SendUserName(string name)
		{
			MailInfo i = lastMailInfo;
			i.sendUserName = name;
			lastMailInfo = i;
		}

		public static void SetLastMailInfo_SendUserID(int id)
		{
			MailInfo i = lastMailInfo;
			i.sendUserId = id;
			lastMailInfo = i;
		}

		/// <summary>
		/// Despite the method name, the id is stored in divisionApplyJoinId.
		/// </summary>
		public static void SetLastMailInfo_RequestID(int id)
		{
			MailInfo i = lastMailInfo;
			i.divisionApplyJoinId = id;
			lastMailInfo = i;
		}

		/// <summary>
		/// A null string logs a warning and yields COM_ARG. Otherwise Enum.Parse matches the name
		/// case-sensitively and throws ArgumentException for an unknown name.
		/// </summary>
		public static MsgEnumData.eMsgNum GetMessageIdFromString(string strMsgId)
		{
			if (strMsgId == null)
			{
				Common.DebugLogWarning("MsgID文字列がnull.");
				return MsgEnumData.eMsgNum.COM_ARG;
			}
			return (MsgEnumData.eMsgNum)System.Enum.Parse(typeof(MsgEnumData.eMsgNum), strMsgId);
		}

		/// <summary>
		/// Returns the digits least significant first. For 305, Log10 is 2.48, giving 3 digits:
		/// 305/1 % 10 = 5, 30.5 → 30 % 10 = 0, 3.05 → 3 % 10 = 3, so {5, 0, 3}. Any value whose
		/// integer part is 0 is forced to one digit.
		/// </summary>
		public static int[] GetDigits(float number)
		{
			int numDigits = (int)Mathf.Log10(number) + 1;
			if ((int)number == 0)
			{
				numDigits = 1;
			}
			int debug = 1;

			int[] result = new int[numDigits];
			for (int i = 0; i < numDigits; i++)
			{
				result[i] = (int)(number / (float)debug);
				result[i] %= 10;
				debug *= 10;
			}
			return result;
		}

		/// <summary>
		/// Full-width input is normalized first, so "１２３" becomes "123" and yields 123 with true.
		/// An empty string or any non-digit fails the pattern, giving -1 and false.
		/// </summary>
		public static bool GetRankingSearchNum(string text, out int num)
		{
			string strHalf = ConvertFullToHalfString(text);
			if (Regex.IsMatch(strHalf, "^[0-9]+$"))
			{
				int.TryParse(strHalf, out num);
				return true;
			}
			else
			{
				num = -1;
				return false;
			}
		}

		/// <summary>
		/// The pattern matches runs of full-width digits, Latin letters, colon, minus and the
		/// ideographic space. Each run is rewritten by ReplaceHalfString; all other characters pass
		/// through unchanged.
		/// </summary>
		public static string ConvertFullToHalfString(string strFull)
		{
			Regex pattern = new Regex("[０-９Ａ-Ｚａ-ｚ：－　]+");
			return pattern.Replace(strFull, new MatchEvaluator(ReplaceHalfString));
		}

		/// <summary>
		/// For example '１' (U+FF11) minus 0xFEE0 is 0x31, '1'. U+3000 is outside the shifted range,
		/// so it is mapped to an ASCII space separately.
		/// </summary>
		private static string ReplaceHalfString(Match match)
		{
			if (match.Value == null || match.Value.Length == 0)
				return match.Value;

			//全角は0xFF01〜0xFF5E
			//半角は0x21〜0x7E
			//の間にあるから引き算すれば半角になる
			char[] ca = match.Value.ToCharArray();

			int count = ca.Length;
			for (int i = 0; i < count; i++)
			{
				char c = ca[i];
				if (0xff01 <= c && c <= 0xff5e)
				{
					ca[i] = (char)(c - 0xfee0); //0xfee0 == (0xff01 - 0x21)
				}
				else if (c == 0x3000)
				{
					ca[i] = ' ';
				}
			}

			return new string(ca);
		}

		/// <summary>
		/// Returns the text as it should be shown. w is the spare width in pixels between the rect
		/// and the measured text. When bMulti is true, the result always ends with "…".
		/// </summary>
		public static string IsOverViewRect(
			string text,
			Rect viewRect,
			GUIStyle style,
			bool bMulti
		)
		{
			string strReplaced = text.Clone() as string;

			Vector2 vSize = style.CalcSize(new GUIContent(text));
			int w = (int)(viewRect.width - vSize.x);
			if (w < 0)
			{
				// The characters that fit are estimated from the average character width plus one.
				// For a 20-character text measuring 200 in a 150-wide rect, w = -50, oneSize =
				// 200/20 + 1 = 11, and num = 150/11 - 1 = 12, leaving room for the ellipsis. Line
				// breaks are removed after cutting.
				int oneSize = (int)vSize.x / text.Length + 1;
				int num = ((int)vSize.x + w) / oneSize - 1;
				strReplaced = strReplaced.Substring(0, num);
				strReplaced = strReplaced.Replace("\r", string.Empty).Replace("\n", string.Empty);
				strReplaced += "…";
			}

			// In multi mode an ellipsis is added even when the text fits. An exact fit (w == 0)
			// first drops the last character to make room; w < 0 already received its ellipsis
			// above.
			if (bMulti)
			{
				if (w == 0)
				{
					strReplaced = strReplaced.Substring(0, strReplaced.Length - 1);
					strReplaced += "…";
				}
				else if (w > 0)
				{
					strReplaced += "…";
				}
			}

			return strReplaced;
		}
	}
}
