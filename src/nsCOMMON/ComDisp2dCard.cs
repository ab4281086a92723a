/*
 * Manages a fixed number of card slots and one status panel, all built from FlashUI parts whose
 * handles stay -1 until built. Each slot has a face part and an effect part kept at the same
 * position. ComDisp2dCardInitDispStart builds the face, and the character art arrives later
 * through ComDisp2dCardContDispUpdate, which callers poll while a slot's texture step is 1 or 2. A
 * static buffer shared by every instance records which character ids hold texture entries. The
 * status panel opens with ComDisp2dStatus2SetDispReq and is polled by ComDisp2dStatus2ContUpdate,
 * which resets the touch getters each call.
 */
using nsMsgEnum;

namespace nsCommon
{
	/// <summary>
	/// 共通カード表示クラス. Draws owned cards in numbered slots (card_base parts of the card pack,
	/// with the character art read from its asset bundle) and the card status panel (denw_detail of
	/// the edit-deck pack). Used by the deck manager, the card pool, the shops and the rewards.
	/// </summary>
	public class ComDisp2dCard
	{
		/// <summary>
		/// The member's number becomes the last digit of the face label name in
		/// ComDisp2dCardInitDispStart, so the order of members matters; eSECRET is 3.
		/// </summary>
		public enum eCardSize {
			eSIZE1 = 0,
			eSIZE2,
			eSIZE3,
			eSECRET,		// 裏面（カードなし）
		}

		/// <summary>
		/// eHP..eRECOVER follow Owner2Card.HP..RECOVER, so HP + type is the stat slot.
		/// </summary>
		public enum eCardParamType {
			eHP = 0,
			eAP,
			eSEARCH,
			eATTACK,
			eHIT,
			eDEFENSE,
			eAVOID,
			eRECOVER,
			/// <summary>
			/// eTOTAL shows GetTotalPower and eCLEAR hides the power score; neither is added to
			/// Owner2Card.HP.
			/// </summary>
			eTOTAL,
			eCLEAR,
		}

		// パック番号
		private const int CARD_PACK_TEX = 244;
		private const int DECK_PACK_TEX = 157;
		// カード部品の画像番号 (card_base)
		private const int IMG_CARD_POWER = 5191;
		private const int IMG_CARD_VALUE = 5193;
		private const int IMG_CARD_SKILL = 5194;
		private const int IMG_EFF_CHECK_BOX = 5188;
		// ステータス部品の画像番号 (denw_detail)
		private const int IMG_STAT_BUST = 5182;
		private const int IMG_STAT_BTN_SELL = 3750;
		private const int IMG_STAT_BTN_ROCK = 3751;
		private const int IMG_STAT_BTN_COMPO = 3752;
		private const int IMG_STAT_BTN_STOCK = 3753;
		private const int IMG_STAT_ROCK = 3754;
		private const int IMG_STAT_LEADER = 3755;
		private const int IMG_STAT_DECK = 3756;
		private const int IMG_STAT_VOICE_OFF = 3757;
		private const int IMG_STAT_VOICE_ON = 3758;
		private const int IMG_STAT_ARROW = 3759;
		private const int IMG_STAT_PARAM = 3760;		// 3760..3767 = HP..RECOVER, 3768 = コスト
		// 効果フラグ: bit 0 starts a new set for the frame, 0x04000/0x08000 are the check box
		private const int EFF_BASE = 0x01;
		/// <summary>
		/// The tests use &amp; != 0, so either of the two bits alone is enough to show the check
		/// box and accept its touch.
		/// </summary>
		private const int EFF_CHECK_BOX = 0x04000 | 0x08000;
		/// <summary>
		/// The value score stays drawn only while this bit is set; clearing the bit hides the score
		/// but keeps its handle.
		/// </summary>
		private const int EFF_VALUE = 0x010000;

		private FlashUI m_FlashUI;
		private int m_CardNum;
		private int[] m_CardParts;
		private int[] m_EffParts;
		private int[] m_PowerScore;
		private int[] m_ValueScore;
		private Owner2Card[] m_Card;
		private int[] m_CharaId;
		private int[] m_TexStep;			// 0:なし 1:要求 2:読込中 3:完了
		private int[] m_EffFlg;
		private int[] m_PosX;
		private int[] m_PosY;
		private bool m_SkillTypeFlg;
		private bool m_StatusSellDialogFlg;

		// キャラテクスチャの格納バッファ (キャラ番号, -1 = 空き)
		private static int[] m_TexBuf;

		// ステータス表示
		private enum eStatParts { eMAIN, eARROW_L, eARROW_R, eBUST, eNUM }
		private int[] m_StatParts;
		/// <summary>
		/// Nine scores: indexes 0..7 are the stats HP..RECOVER and index 8 is the cost, drawn at
		/// IMG_STAT_PARAM + index.
		/// </summary>
		private int[] m_StatScore;
		private Owner2Card m_StatCard;
		private bool m_StatDispFlg;
		private bool m_StatTexFlg;
		/// <summary>
		/// Both request values are reset at the start of every ComDisp2dStatus2ContUpdate, so they
		/// hold only the touch of the latest poll.
		/// </summary>
		private int m_StatButtonTouch;
		private int m_StatNextCardReq;
		private bool m_StatRockFlg;
		private bool m_StatSellBtnFlg;
		private bool m_StatRockBtnFlg;
		private bool m_StatCompoFlg;
		private bool m_StatStockBtnFlg;
		private bool m_StatDeckFlg;
		private bool m_StatAllowLFlg;
		private bool m_StatAllowRFlg;
		private bool m_StatLeaderFlg;
		private bool m_StatCollectionFlg;
		private bool m_StatReadOnlyFlg;
		private bool m_StatEventCostFlg;
		private int m_StatVoiceIcon;
		private int m_StatStockStep;		// 0:なし（保管移動の段階は ComDisp2dStatus2ContStock）
		private bool m_StatStockCompFlg;

		public ComDisp2dCard(FlashUI flashUI, int num)
		{
			m_FlashUI = flashUI;
			// at least slot 0, which stays empty: the login reward shows and hides slot 0 whatever its rewards are
			num = System.Math.Max(num, 1);
			m_CardNum = num;
			m_CardParts = new int[num];
			m_EffParts = new int[num];
			m_PowerScore = new int[num];
			m_ValueScore = new int[num];
			m_Card = new Owner2Card[num];
			m_CharaId = new int[num];
			m_TexStep = new int[num];
			m_EffFlg = new int[num];
			m_PosX = new int[num];
			m_PosY = new int[num];
			m_StatParts = new int[(int)eStatParts.eNUM];
			// One entry per status score, see m_StatScore.
			m_StatScore = new int[9];
			// Only the first instance creates the buffer and fills it with -1; later instances
			// keep every entry already taken.
			if (m_TexBuf == null) {
				m_TexBuf = new int[Common2dData.CHARA_TEX_BUFFER_NUM];
				for (int i = 0; i < m_TexBuf.Length; i++) {
					m_TexBuf[i] = -1;
				}
			}
			// Nothing is built yet, so the handles only need setting to -1.
			ComDisp2dCardSetClear();
		}

		/// <summary>
		/// Set while any slot waits for its character texture: 1 requested, 2 loading.
		/// </summary>
		public int ImageLoadSequence {
			// Returns the highest step below 3 over all slots. For example, steps {3, 1, 2, 0}
			// give 2, and 0 means no slot is waiting.
			get {
				int seq = 0;
				for (int i = 0; i < m_CardNum; i++) {
					if (m_TexStep[i] < 3 && m_TexStep[i] > seq) {
						seq = m_TexStep[i];
					}
				}
				return seq;
			}
		}

		/// <summary>
		/// Only forgets handles and state without freeing anything; ComDisp2dCardSetRelease frees
		/// the parts first and then calls this.
		/// </summary>
		private void ComDisp2dCardSetClear()
		{
			for (int i = 0; i < m_CardNum; i++) {
				m_CardParts[i] = -1;
				m_EffParts[i] = -1;
				m_PowerScore[i] = -1;
				m_ValueScore[i] = -1;
				m_Card[i] = null;
				m_CharaId[i] = -1;
				m_TexStep[i] = 0;
				m_EffFlg[i] = 0;
				m_PosX[i] = 0;
				m_PosY[i] = 0;
			}
			for (int i = 0; i < m_StatParts.Length; i++) {
				m_StatParts[i] = -1;
			}
			for (int i = 0; i < m_StatScore.Length; i++) {
				m_StatScore[i] = -1;
			}
			m_StatCard = null;
			m_StatDispFlg = false;
			m_StatStockStep = 0;
			m_StatStockCompFlg = false;
			m_SkillTypeFlg = false;
			// The read-only, event-cost, arrow and voice-icon settings are not reset here, so they
			// carry over to the next time the panel opens.
			m_StatusSellDialogFlg = false;
		}

		//初期化
		public void ComDisp2dCardInitData()
		{
			ComDisp2dCardSetRelease();
		}

		//全部品解放
		public void ComDisp2dCardSetRelease()
		{
			// Frees the scores and parts of every slot and of the panel. m_TexBuf entries and
			// loaded character textures are left as they are.
			for (int i = 0; i < m_CardNum; i++) {
				m_FlashUI.ClearScoreData(m_PowerScore[i]);
				m_FlashUI.ClearScoreData(m_ValueScore[i]);
				m_FlashUI.ClearData(m_CardParts[i]);
				m_FlashUI.ClearData(m_EffParts[i]);
			}
			for (int i = 0; i < m_StatScore.Length; i++) {
				m_FlashUI.ClearScoreData(m_StatScore[i]);
			}
			for (int i = 0; i < m_StatParts.Length; i++) {
				m_FlashUI.ClearData(m_StatParts[i]);
			}
			ComDisp2dCardSetClear();
		}

		// ================================ //
		// キャラテクスチャ

		/// <summary>
		/// Image number of the character pack: 5..7 are the card, name and bust images that every
		/// character pack holds, 0..4 the columns of Common2dCharaData.m_CharaTexData.
		/// </summary>
		public static int ComDisp2dCardGetTexData(int chara_id, int type)
		{
			// Card, name and bust map to fixed image numbers, and the asset number comes from
			// Common2dData. Only the remaining types read m_CharaTexData.
			switch (type) {
			case Common2dCharaData.CHARA_TEX_CARD:
				return Common2dCharaData.CHARA_TEX_UV_CARD;
			case Common2dCharaData.CHARA_TEX_NAME:
				return Common2dCharaData.CHARA_TEX_UV_NAME;
			case Common2dCharaData.CHARA_TEX_BUST:
				return Common2dCharaData.CHARA_TEX_UV_BUST;
			case Common2dCharaData.CHARA_TEX_ASS_NO:
				return Common2dData.CommonCharaTexDataGetAssNo(chara_id);
			}
			// A character without its own row uses row 0.
			int row = 0;
			// The loop does not break, so the last matching row wins; with no match, row 0 is
			// used.
			for (int i = 0; i < Common2dCharaData.m_CharaTexData.GetLength(0); i++) {
				if (Common2dCharaData.m_CharaTexData[i, Common2dCharaData.CHARA_ID] == chara_id) {
					row = i;
				}
			}
			return Common2dCharaData.m_CharaTexData[row, type];
		}

		//キャラテクスチャ読込（読込済みでtrue）
		public static bool ComDisp2dCardContReadCharaTex(int chara_id)
		{
			return ComAssetBundle.ComAssetBundleContReadCharaTex(chara_id);
		}

		/// <summary>
		/// Requests the character texture for the slot and returns its buffer number (-1 when the
		/// buffer is full).
		/// </summary>
		public int ComDisp2dCardInitCharaTex(int no, int chara_id)
		{
			// The id and step 1 are stored even when the buffer is full and -1 is returned, so
			// ComDisp2dCardContDispUpdate still polls the read.
			m_CharaId[no] = chara_id;
			m_TexStep[no] = 1;
			int free = -1;
			for (int i = 0; i < m_TexBuf.Length; i++) {
				// An id that is already buffered returns its existing index, so slots showing the
				// same character share one entry. The first free index is used only when the id is
				// found nowhere. Example: with {5, -1, 7}, id 7 returns 2, and id 9 is written to
				// index 1, which is returned.
				if (m_TexBuf[i] == chara_id) {
					return i;
				}
				if (free < 0 && m_TexBuf[i] < 0) {
					free = i;
				}
			}
			if (free >= 0) {
				m_TexBuf[free] = chara_id;
			}
			return free;
		}

		//キャラテクスチャ解放
		public void ComDisp2dCardSetCharaTexRelease(int chara_id)
		{
			// Every buffer entry with this id is freed, even if other slots still show the
			// character. The bundle is then deleted only if its file name matches a list entry.
			for (int i = 0; i < m_TexBuf.Length; i++) {
				if (m_TexBuf[i] == chara_id) {
					m_TexBuf[i] = -1;
				}
			}
			int data_no = ComAssetBundle.ComAssetBundleChkFileName(Common2dData.CommonCharaTexDataGetFileName(chara_id));
			if (data_no >= 0) {
				ComAssetBundle.ComAssetBundleSetDelete(data_no);
			}
		}

		//キャラテクスチャ読込中止
		public void ComDisp2dCardSetReadCharaTexCancel()
		{
			// After the global cancel, each unfinished slot goes back to step 0.
			// ComDisp2dCardContDispUpdate then treats it as done, and the next
			// ComDisp2dCardInitDispStart requests it again.
			ComAssetBundle.ComAssetBundleSetReadCancel();
			for (int i = 0; i < m_CardNum; i++) {
				if (m_TexStep[i] < 3) {
					m_TexStep[i] = 0;
				}
			}
		}

		// ================================ //
		// カード表示

		/// <summary>
		/// Builds or rebuilds the slot's card face. A null card or eSECRET shows the back face.
		/// The face follows the card's rarity: label LABEL_CARD_BASE_ST_(rare)(size).
		/// </summary>
		public void ComDisp2dCardInitDispStart(int no, Owner2Card card, eCardSize size)
		{
			// A slot's two parts are built once and placed at the stored position, so a
			// ComDisp2dCardSetPos call made before building takes effect here.
			if (m_CardParts[no] < 0) {
				m_CardParts[no] = m_FlashUI.SetData((int)ns_CARD._card_anm_data.e_CARD_ANM_DATA.ANM_ID_CARD_BASE, ns_CARD._card_anm_data.AnmList, CARD_PACK_TEX, false);
				m_EffParts[no] = m_FlashUI.SetData((int)ns_CARD._card_anm_data.e_CARD_ANM_DATA.ANM_ID_CARD_EFFECT, ns_CARD._card_anm_data.AnmList, CARD_PACK_TEX, false);
				m_FlashUI.SetPos(m_CardParts[no], m_PosX[no], m_PosY[no]);
				m_FlashUI.SetPos(m_EffParts[no], m_PosX[no], m_PosY[no]);
			}
			// A null card forces the back face, so no card parameter is read below.
			if (card == null) {
				size = eCardSize.eSECRET;
			}
			m_Card[no] = card;
			// Clearing the replacements also unlinks the power score, so it is made again.
			m_FlashUI.ClearScoreData(m_PowerScore[no]);
			m_PowerScore[no] = -1;
			// Drops the previous arm icon and item replacements before the new ones are set.
			m_FlashUI.ReplaceImageTexClear(m_CardParts[no]);
			int rare = 0;
			if (size != eCardSize.eSECRET) {
				rare = card.GetParam(Owner2Card.RARE);
				// 兵種アイコン: column 0 for the large card, 1 for the others
				int arm = System.Math.Clamp(card.GetParam(Owner2Card.ARM), 0, Common2dData.m_TexArmData.GetLength(0) - 1);
				int rank = System.Math.Clamp(card.GetParam(Owner2Card.BRANCH_RANK), 0, Common2dData.m_TexArmData.GetLength(1) - 1);
				int col = (size == eCardSize.eSIZE1) ? 0 : 1;
				// The image at table entry [0, 0, col] is replaced by the entry for this arm and
				// rank.
				m_FlashUI.ReplaceImageTex(m_CardParts[no], Common2dData.m_TexArmData[0, 0, col], Common2dData.m_TexArmData[arm, rank, col]);
				// Item cards get fixed item images and step 3 at once, with no character texture
				// read.
				if (card.IsItemCard()) {
					m_FlashUI.ReplaceImageTex(m_CardParts[no], Common2dCharaData.CHARA_TEX_UV_CARD, Common2dCharaData.ITEM_TEX_UV_CARD);
					m_FlashUI.ReplaceImageTex(m_CardParts[no], Common2dCharaData.CHARA_TEX_UV_NAME, Common2dCharaData.ITEM_TEX_UV_NAME);
					m_TexStep[no] = 3;
				} else if (m_CharaId[no] != card.GetParam(Owner2Card.CHARA_NO) || m_TexStep[no] == 0) {
					ComDisp2dCardInitCharaTex(no, card.GetParam(Owner2Card.CHARA_NO));
				} else if (m_TexStep[no] == 3) {
					m_TexStep[no] = 1;
				}
			} else {
				// The back face needs no character art.
				m_TexStep[no] = 3;
			}
			object label;
			// The label name is rarity then size. For example, rarity 2 at eSIZE2 gives
			// LABEL_CARD_BASE_ST_21, and the back face gives LABEL_CARD_BASE_ST_03. A name missing
			// from the enum falls back to LABEL_CARD_BASE_ST_00.
			if (!System.Enum.TryParse(typeof(ns_CARD._card_label_data.e_CARD_LABEL_DATA), "LABEL_CARD_BASE_ST_" + rare + (int)size, out label)) {
				label = ns_CARD._card_label_data.e_CARD_LABEL_DATA.LABEL_CARD_BASE_ST_00;
			}
			m_FlashUI.PlayAnimeOnce(m_CardParts[no], (short)(ns_CARD._card_label_data.e_CARD_LABEL_DATA)label);
			// The ability frame follows the flag shared by all slots, set by
			// ComDisp2dCardSetCardSkillType.
			m_FlashUI.ReplaceImageHide(m_CardParts[no], IMG_CARD_SKILL, !m_SkillTypeFlg);
		}

		/// <summary>
		/// Per frame. Puts the character art on the card once its texture is read; returns false
		/// while the slot still waits for it.
		/// </summary>
		public bool ComDisp2dCardContDispUpdate(int no)
		{
			// Step 0 (nothing requested) and step 3 (done) count as ready.
			if (m_TexStep[no] == 0 || m_TexStep[no] == 3) {
				return true;
			}
			if (!ComDisp2dCardContReadCharaTex(m_CharaId[no])) {
				// Step 2 marks the slot as still loading for ImageLoadSequence.
				m_TexStep[no] = 2;
				return false;
			}
			// With no face part the art is skipped, but the slot is still marked done.
			if (m_CardParts[no] >= 0) {
				int[] read_org = { 0 };
				m_FlashUI.SetOtherTexture(m_CardParts[no], read_org, Common2dData.CommonCharaTexDataGetFileName(m_CharaId[no]));
				m_FlashUI.ReplaceImageOtherTex(m_CardParts[no], Common2dCharaData.CHARA_TEX_UV_CARD, ComDisp2dCardGetTexData(m_CharaId[no], Common2dCharaData.CHARA_TEX_CARD), 0);
				m_FlashUI.ReplaceImageOtherTex(m_CardParts[no], Common2dCharaData.CHARA_TEX_UV_NAME, ComDisp2dCardGetTexData(m_CharaId[no], Common2dCharaData.CHARA_TEX_NAME), 0);
			}
			m_TexStep[no] = 3;
			return true;
		}

		public bool ComDisp2dCardIsItem(int no)
		{
			return m_Card[no] != null && m_Card[no].IsItemCard();
		}

		public void ComDisp2dCardSetDispFlg(int no, bool flg)
		{
			if (m_CardParts[no] < 0) {
				return;
			}
			m_FlashUI.SetDrawFlag(m_CardParts[no], flg);
			// The effect layer only shows while a highlight other than the base bit is set.
			m_FlashUI.SetDrawFlag(m_EffParts[no], flg && (m_EffFlg[no] & ~EFF_BASE) != 0);
		}

		public void ComDisp2dCardSetPri(int no, int pri)
		{
			if (m_CardParts[no] < 0) {
				return;
			}
			// The effect part is kept one priority step from the face.
			m_FlashUI.SetPri(m_CardParts[no], (short)pri);
			m_FlashUI.SetPri(m_EffParts[no], (short)(pri + 1));
		}

		public void ComDisp2dCardSetPos(int no, int x, int y)
		{
			// The position is stored even before the parts exist, so that
			// ComDisp2dCardInitDispStart can place them.
			m_PosX[no] = x;
			m_PosY[no] = y;
			if (m_CardParts[no] < 0) {
				return;
			}
			m_FlashUI.SetPos(m_CardParts[no], x, y);
			m_FlashUI.SetPos(m_EffParts[no], x, y);
		}

		public void ComDisp2dCardGetPos(int no, out int x, out int y)
		{
			x = m_PosX[no];
			y = m_PosY[no];
		}

		/// <summary>
		/// Draws the card in place of image img_id of part parent; with trsc the card also takes
		/// the image's transform (scale and rotation).
		/// </summary>
		public void ComDisp2dCardSetReplacePos(int no, int parent, int img_id, bool trsc = false)
		{
			if (m_CardParts[no] < 0) {
				return;
			}
			if (trsc) {
				m_FlashUI.ReplaceImageAnimeAndDotTRSC(parent, img_id, m_CardParts[no]);
			} else {
				m_FlashUI.ReplaceImageAnime(parent, img_id, m_CardParts[no]);
			}
		}

		/// <summary>
		/// Keeps the effect layer (potential, highlights) on the card while the card moves.
		/// </summary>
		public void ComDisp2dCardSetPotentialPos(int no)
		{
			if (m_CardParts[no] < 0) {
				return;
			}
			// Copies the face part's current position to the effect part, so the highlight follows
			// a face moved by animation.
			UnityEngine.Vector2 pos = m_FlashUI.GetPos(m_CardParts[no]);
			m_FlashUI.SetPos(m_EffParts[no], pos.x, pos.y);
		}

		/// <summary>
		/// Sets or clears highlight bits. A set that includes bit 0 starts the slot's highlights
		/// anew, as callers do once per frame before adding the others.
		/// </summary>
		public void ComDisp2dCardSetEffSelect(int no, int eff, bool flg)
		{
			// Example: with 0x04000 set, adding 0x010000 gives 0x014000, and setting 0x010001
			// replaces everything with 0x010001.
			if (flg && (eff & EFF_BASE) != 0) {
				m_EffFlg[no] = eff;
			} else if (flg) {
				m_EffFlg[no] |= eff;
			} else {
				m_EffFlg[no] &= ~eff;
			}
			if (m_CardParts[no] < 0) {
				return;
			}
			// The effect part is drawn only when the face is drawn and some bit other than the
			// base bit is set.
			m_FlashUI.SetDrawFlag(m_EffParts[no], m_FlashUI.GetDrawFlag(m_CardParts[no]) && (m_EffFlg[no] & ~EFF_BASE) != 0);
			m_FlashUI.ReplaceImageHide(m_EffParts[no], IMG_EFF_CHECK_BOX, (m_EffFlg[no] & EFF_CHECK_BOX) == 0);
			// The value score is only hidden, so its handle stays valid for the next value.
			if ((m_EffFlg[no] & EFF_VALUE) == 0 && m_ValueScore[no] >= 0) {
				m_FlashUI.SetScoreDrawFlag(m_ValueScore[no], false);
			}
		}

		//効果表示（数値付き）
		public void ComDisp2dCardSetEffSelect(int no, int eff, bool flg, int value)
		{
			ComDisp2dCardSetEffSelect(no, eff, flg);
			// A value score is made only when the call sets bits and the effect part exists.
			if (m_EffParts[no] < 0 || !flg) {
				return;
			}
			m_ValueScore[no] = m_FlashUI.SetScoreData(m_EffParts[no], IMG_CARD_VALUE, value);
			m_FlashUI.SetScoreNumber(m_ValueScore[no], value);
			m_FlashUI.SetScoreDrawFlag(m_ValueScore[no], true);
		}

		//パラメータ表示
		public void ComDisp2dCardSetDispUnitPower(int no, eCardParamType type)
		{
			if (m_CardParts[no] < 0) {
				return;
			}
			// eCLEAR or an empty slot only hides the power score; its handle is kept.
			if (type == eCardParamType.eCLEAR || m_Card[no] == null) {
				if (m_PowerScore[no] >= 0) {
					m_FlashUI.SetScoreDrawFlag(m_PowerScore[no], false);
				}
				return;
			}
			int value;
			if (type == eCardParamType.eTOTAL) {
				value = m_Card[no].GetTotalPower();
			} else {
				// The stat index is HP plus the type; for example, eATTACK (3) reads Owner2Card.HP
				// + 3.
				value = m_Card[no].GetParam(Owner2Card.HP + (int)type);
			}
			m_PowerScore[no] = m_FlashUI.SetScoreData(m_CardParts[no], IMG_CARD_POWER, value);
			m_FlashUI.SetScoreNumber(m_PowerScore[no], value);
			m_FlashUI.SetScoreDrawFlag(m_PowerScore[no], true);
		}

		//アビリティフレーム表示
		public void ComDisp2dCardSetCardSkillType(bool flg)
		{
			m_SkillTypeFlg = flg;
			for (int i = 0; i < m_CardNum; i++) {
				if (m_CardParts[i] >= 0) {
					m_FlashUI.ReplaceImageHide(m_CardParts[i], IMG_CARD_SKILL, !flg);
				}
			}
		}

		//タッチ判定（範囲内も返す）
		public enHitState ComDisp2dCardChkClick1(int no)
		{
			if (m_CardParts[no] < 0) {
				return enHitState.eHIT_NONE;
			}
			return m_FlashUI.CheckClickHitPos(m_CardParts[no], Common2dCharaData.CHARA_TEX_UV_CARD);
		}

		//タッチ判定（押下中）
		public enHitState ComDisp2dCardChkClick2(int no)
		{
			if (m_CardParts[no] < 0) {
				return enHitState.eHIT_NONE;
			}
			return m_FlashUI.CheckClickHitPos2(m_CardParts[no], Common2dCharaData.CHARA_TEX_UV_CARD);
		}

		//チェックボックスのタッチ判定
		public bool ComDisp2dCardChkClickCheckBox(int no)
		{
			// The box accepts touches only while one of the check-box bits is set.
			if (m_EffParts[no] < 0 || (m_EffFlg[no] & EFF_CHECK_BOX) == 0) {
				return false;
			}
			return m_FlashUI.CheckClickHitPos2(m_EffParts[no], IMG_EFF_CHECK_BOX) == enHitState.eHIT_TOUCH;
		}

		//ステータス表示中の売却ダイアログ（表示中は入力を受けない）
		public void ComDisp2dCardSetStatusSellDialog(bool flg)
		{
			m_StatusSellDialogFlg = flg;
		}

		// ================================ //
		// ステータス表示

		/// <summary>
		/// Opens (disp true) or closes the status panel for card at priority pri. stock_btn shows
		/// the storage button. The other button flags start on and are set after this call.
		/// </summary>
		public void ComDisp2dStatus2SetDispReq(bool disp, Owner2Card card, int pri, bool stock_btn)
		{
			// A null card closes the panel even when disp is true.
			m_StatDispFlg = disp && card != null;
			m_StatButtonTouch = 0;
			m_StatNextCardReq = 0;
			if (!m_StatDispFlg) {
				for (int i = 0; i < m_StatParts.Length; i++) {
					if (m_StatParts[i] >= 0) {
						m_FlashUI.SetDrawFlag(m_StatParts[i], false);
					}
				}
				// Closing hides the parts but keeps them for the next open, and drops any storage
				// move in progress.
				m_StatStockStep = 0;
				return;
			}
			// The panel parts are built on the first open only.
			if (m_StatParts[(int)eStatParts.eMAIN] < 0) {
				string[] anmList = nsFORMATION_EDITDECK.formation_editDeck_anm_data.AnmList;
				m_StatParts[(int)eStatParts.eMAIN] = m_FlashUI.SetData((int)nsFORMATION_EDITDECK.formation_editDeck_anm_data.eFORMATION_EDITDECK_ANM_DATA.ANM_ID_DENW_DETAIL, anmList, DECK_PACK_TEX, false);
				m_StatParts[(int)eStatParts.eARROW_L] = m_FlashUI.SetData((int)nsFORMATION_EDITDECK.formation_editDeck_anm_data.eFORMATION_EDITDECK_ANM_DATA.ANM_ID_DENW_ARRL, anmList, DECK_PACK_TEX, false);
				m_StatParts[(int)eStatParts.eARROW_R] = m_FlashUI.SetData((int)nsFORMATION_EDITDECK.formation_editDeck_anm_data.eFORMATION_EDITDECK_ANM_DATA.ANM_ID_DENW_ARRR, anmList, DECK_PACK_TEX, false);
				m_StatParts[(int)eStatParts.eBUST] = m_FlashUI.SetData((int)ns_CARD._card_anm_data.e_CARD_ANM_DATA.ANM_ID_CARD_BUSTUP, ns_CARD._card_anm_data.AnmList, CARD_PACK_TEX, false);
			}
			for (int i = 0; i < m_StatParts.Length; i++) {
				// The main part gets pri and the arrows and bust get pri + 1.
				m_FlashUI.SetPri(m_StatParts[i], (short)(pri + (i == (int)eStatParts.eMAIN ? 0 : 1)));
			}
			m_StatCard = card;
			// m_StatTexFlg true means the bust needs no character read: item cards take the item
			// image, and for other cards ComDisp2dStatus2ContUpdate sets it once the texture is
			// read.
			m_StatTexFlg = card.IsItemCard();
			m_StatRockFlg = card.GetRockFlg();
			m_StatSellBtnFlg = true;
			m_StatRockBtnFlg = true;
			m_StatCompoFlg = true;
			m_StatStockBtnFlg = stock_btn;
			m_StatDeckFlg = false;
			m_StatLeaderFlg = false;
			m_StatCollectionFlg = false;
			m_StatVoiceIcon = 0;
			m_StatStockStep = 0;
			m_StatStockCompFlg = false;
			m_FlashUI.ReplaceImageTexClear(m_StatParts[(int)eStatParts.eBUST]);
			if (m_StatTexFlg) {
				m_FlashUI.ReplaceImageTex(m_StatParts[(int)eStatParts.eBUST], IMG_STAT_BUST, Common2dCharaData.ITEM_TEX_UV_CARD);
			}
			m_FlashUI.PlayAnimeOnce(m_StatParts[(int)eStatParts.eMAIN]);
			m_FlashUI.PlayAnimeOnce(m_StatParts[(int)eStatParts.eBUST]);
			ComDisp2dStatus2SetParam();
		}

		private void ComDisp2dStatus2SetParam()
		{
			int main = m_StatParts[(int)eStatParts.eMAIN];
			for (int i = 0; i < m_StatScore.Length; i++) {
				int value;
				// Indexes 0..7 are the stats from Owner2Card.HP on; index 8 is the cost, whose
				// argument depends on the event-cost flag.
				if (i < 8) {
					value = m_StatCard.GetParam(Owner2Card.HP + i);
				} else {
					value = m_StatCard.GetCost(!m_StatEventCostFlg);
				}
				// Example: index 8 is drawn at image 3768, the cost.
				m_StatScore[i] = m_FlashUI.SetScoreData(main, IMG_STAT_PARAM + i, value);
				m_FlashUI.SetScoreNumber(m_StatScore[i], value);
			}
		}

		/// <summary>
		/// Per frame while the panel is open. Reads the buttons and arrows (one touch per frame)
		/// and runs the storage move. Returns true while the storage move keeps the panel busy, so
		/// the caller must not close it.
		/// </summary>
		public bool ComDisp2dStatus2ContUpdate(int disp_type)
		{
			// Reset first, so the getters report only what this call saw.
			m_StatButtonTouch = 0;
			m_StatNextCardReq = 0;
			if (!m_StatDispFlg) {
				return false;
			}
			int main = m_StatParts[(int)eStatParts.eMAIN];
			// Collection or read-only mode hides all four action buttons. Sell and storage also
			// need the card to be out of the deck and unlocked.
			bool action = !m_StatCollectionFlg && !m_StatReadOnlyFlg;
			bool sell = action && m_StatSellBtnFlg && !m_StatDeckFlg && !m_StatRockFlg;
			bool rock = action && m_StatRockBtnFlg;
			bool compo = action && m_StatCompoFlg;
			bool stock = action && m_StatStockBtnFlg && !m_StatDeckFlg && !m_StatRockFlg;

			// The bust art is applied once; after that m_StatTexFlg stops further reads.
			if (!m_StatTexFlg && ComDisp2dCardContReadCharaTex(m_StatCard.GetParam(Owner2Card.CHARA_NO))) {
				int[] read_org = { 0 };
				m_FlashUI.SetOtherTexture(m_StatParts[(int)eStatParts.eBUST], read_org, Common2dData.CommonCharaTexDataGetFileName(m_StatCard.GetParam(Owner2Card.CHARA_NO)));
				m_FlashUI.ReplaceImageOtherTex(m_StatParts[(int)eStatParts.eBUST], IMG_STAT_BUST, ComDisp2dCardGetTexData(m_StatCard.GetParam(Owner2Card.CHARA_NO), Common2dCharaData.CHARA_TEX_BUST), 0);
				m_StatTexFlg = true;
			}
			m_FlashUI.SetDrawFlag(main, true);
			m_FlashUI.SetDrawFlag(m_StatParts[(int)eStatParts.eBUST], true);
			m_FlashUI.SetDrawFlag(m_StatParts[(int)eStatParts.eARROW_L], m_StatAllowLFlg);
			m_FlashUI.SetDrawFlag(m_StatParts[(int)eStatParts.eARROW_R], m_StatAllowRFlg);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_BTN_SELL, !sell);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_BTN_ROCK, !rock);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_BTN_COMPO, !compo);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_BTN_STOCK, !stock);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_ROCK, !m_StatRockFlg);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_LEADER, !m_StatLeaderFlg);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_DECK, !m_StatDeckFlg);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_VOICE_OFF, m_StatVoiceIcon != 1);
			m_FlashUI.ReplaceImageHide(main, IMG_STAT_VOICE_ON, m_StatVoiceIcon != 2);

			// During a storage move the buttons are drawn but not read, and true keeps the caller
			// from closing the panel.
			if (m_StatStockStep != 0) {
				ComDisp2dStatus2ContStock();
				return true;
			}
			// While the sell dialog is open the panel is drawn but takes no touch.
			if (m_StatusSellDialogFlg) {
				return false;
			}
			// The else-if chain accepts at most one touch per frame, in the order sell, lock,
			// compose, storage, left arrow, right arrow.
			if (sell && m_FlashUI.CheckClickHitPos(main, IMG_STAT_BTN_SELL) == enHitState.eHIT_TOUCH) {
				m_StatButtonTouch = 1;
			} else if (rock && m_FlashUI.CheckClickHitPos(main, IMG_STAT_BTN_ROCK) == enHitState.eHIT_TOUCH) {
				// The lock is toggled here for display; the caller reads it through
				// ComDisp2dStatus2GetStatusRockFlg. From the next frame on, the sell and storage
				// buttons follow the new state.
				m_StatRockFlg = !m_StatRockFlg;
				m_StatButtonTouch = 2;
			} else if (compo && m_FlashUI.CheckClickHitPos(main, IMG_STAT_BTN_COMPO) == enHitState.eHIT_TOUCH) {
				m_StatButtonTouch = 3;
			} else if (stock && m_FlashUI.CheckClickHitPos(main, IMG_STAT_BTN_STOCK) == enHitState.eHIT_TOUCH) {
				m_StatButtonTouch = 4;
				// Step 1 runs on the same frame, so the confirm dialog opens at once.
				m_StatStockStep = 1;
				ComDisp2dStatus2ContStock();
				return true;
			} else if (m_StatAllowLFlg && m_FlashUI.CheckClickHitPos(m_StatParts[(int)eStatParts.eARROW_L], IMG_STAT_ARROW) == enHitState.eHIT_TOUCH) {
				m_StatNextCardReq = 1;
			} else if (m_StatAllowRFlg && m_FlashUI.CheckClickHitPos(m_StatParts[(int)eStatParts.eARROW_R], IMG_STAT_ARROW) == enHitState.eHIT_TOUCH) {
				m_StatNextCardReq = 2;
			}
			return false;
		}

		// 保管移動: 1 確認 2 送信 3 通信 4 結果待ち 5 結果
		private void ComDisp2dStatus2ContStock()
		{
			MenuDialogCommon dialog;
			switch (m_StatStockStep) {
			// Opens the yes/no confirm dialog; step 2 waits for its answer.
			case 1:
				MenuDialog_Base.Instance();
				dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
				dialog.Initialize();
				dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
				dialog.AddButton(MenuDialog_Base.eButtonType.YES);
				dialog.AddButton(MenuDialog_Base.eButtonType.NO);
				dialog.SetMessage(MsgEnumData.eMsgNum.MSG_STOCK_IN_CHECK);
				m_StatStockStep = 2;
				break;
			case 2:
			case 3:
				if (m_StatStockStep == 2) {
					// NO ends the move. Any result other than YES, such as the dialog still being
					// open, waits another frame.
					if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_NO) {
						m_StatStockStep = 0;
					}
					if (MenuDialog_Base.Result != MenuDialog_Base.eResult.PRESS_YES) {
						break;
					}
				}
				// The id array goes with the first poll only; later polls pass null.
				long[] cardId = null;
				if (m_StatStockStep == 2) {
					cardId = new long[] { m_StatCard.GetId() };
					m_StatStockStep = 3;
				}
				int num;
				// The request is polled each frame in step 3. eCOMP moves to the result dialog,
				// any value after eCOMP ends the move without the completion flag, and earlier
				// values keep polling.
				nsNet.ComNetMain.eAccessStep stat = Common.GetComNet().ComNetSetCardStockMove(out num, cardId);
				if (stat == nsNet.ComNetMain.eAccessStep.eCOMP) {
					m_StatStockStep = 4;
				} else if (stat > nsNet.ComNetMain.eAccessStep.eCOMP) {
					m_StatStockStep = 0;
				}
				break;
			case 4:
				// The result dialog opens once the confirm dialog is gone.
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.CLOSE) {
					MenuDialog_Base.Instance();
					dialog = (MenuDialogCommon)MenuDialog_Base.GetComponent();
					dialog.Initialize();
					dialog.SetDialogType(MenuDialog_Base.eDialogType.WINDOW_M);
					dialog.AddButton(MenuDialog_Base.eButtonType.YES);
					dialog.SetMessage(MsgEnumData.eMsgNum.MSG_STOCK_IN_RESULT);
					m_StatStockStep = 5;
				}
				break;
			case 5:
				// YES ends the move and raises the completion flag for
				// ComDisp2dStatus2ChkStatusStockComp.
				if (MenuDialog_Base.Result == MenuDialog_Base.eResult.PRESS_YES) {
					m_StatStockStep = 0;
					m_StatStockCompFlg = true;
				}
				break;
			}
		}

		//保管完了（一度だけtrue）
		public bool ComDisp2dStatus2ChkStatusStockComp()
		{
			// Read-and-clear, so each completed move is reported once.
			bool comp = m_StatStockCompFlg;
			m_StatStockCompFlg = false;
			return comp;
		}

		// 0:なし 1:売却 2:ロック 3:合成 4:保管
		public int ComDisp2dStatus2GetStatusButtonTouch()
		{
			return m_StatButtonTouch;
		}

		// 0:なし 1:前のカード 2:次のカード
		public int ComDisp2dStatus2GetStatusNextCardReq()
		{
			return m_StatNextCardReq;
		}

		public bool ComDisp2dStatus2GetStatusRockFlg()
		{
			return m_StatRockFlg;
		}

		public void ComDisp2dStatus2SetStatusRockFlg(bool flg)
		{
			m_StatRockFlg = flg;
		}

		public void ComDisp2dStatus2SetStatusSellButtonFlg(bool flg)
		{
			m_StatSellBtnFlg = flg;
		}

		public void ComDisp2dStatus2SetStatusRockButtonFlg(bool flg)
		{
			m_StatRockBtnFlg = flg;
		}

		public void ComDisp2dStatus2SetStatusCompoFlg(bool flg)
		{
			m_StatCompoFlg = flg;
		}

		public void ComDisp2dStatus2SetStatusStockButtonFlg(bool flg)
		{
			m_StatStockBtnFlg = flg;
		}

		public void ComDisp2dStatus2SetStatusDeckFlg(bool flg)
		{
			m_StatDeckFlg = flg;
		}

		public void ComDisp2dStatus2SetStatusAllowLDispFlg(bool flg)
		{
			m_StatAllowLFlg = flg;
		}

		public void ComDisp2dStatus2SetStatusAllowRDispFlg(bool flg)
		{
			m_StatAllowRFlg = flg;
		}

		public void ComDisp2dStatus2SetLeaderIcon(bool flg)
		{
			m_StatLeaderFlg = flg;
		}

		// 0:なし 1:未取得 2:再生可
		public void ComDisp2dStatus2SetVoiceIcon(int type)
		{
			m_StatVoiceIcon = type;
		}

		//コレクション表示（操作ボタンなし）
		public void ComDisp2dStatus2SetStatusCollection(bool flg)
		{
			m_StatCollectionFlg = flg;
		}

		//閲覧のみ（操作ボタンなし、次に開くときも有効）
		public void ComDisp2dStatus2SetStatusReadOnly(bool flg)
		{
			m_StatReadOnlyFlg = flg;
		}

		//コストをイベント補正後の値で表示
		public void ComDisp2dStatus2SetBattleEventCostFlg(bool flg)
		{
			m_StatEventCostFlg = flg;
			// The cost is redrawn at once only while the panel is open; otherwise the flag takes
			// effect at the next open.
			if (m_StatDispFlg) {
				ComDisp2dStatus2SetParam();
			}
		}
	}
}
