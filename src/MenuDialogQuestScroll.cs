/*
 * Shows a fading, scrollable result dialog in one of three modes: battle counts for each helper,
 * grouped quest rewards, or the remaining count for each rarity in a box gacha pack. Initialize
 * must run first, because it sets the mode and loads the twelve textures that OnGUI and Draw
 * index. Start then reads the matching data from ComStronghold, fills the message array with
 * positions in scroll-content coordinates and sets messageHeight. Update advances the fade and
 * drives scrolling only while idle. Draw renders the rows inside the scroll area once alpha
 * reaches 1, and its OK button starts the close fade and sets result to CLOSE.
 */
using System.Collections.Generic;
using UnityEngine;
using nsCommon;
using static nsMsgEnum.MsgEnumData;
using nsResource;
using nsStronghold;
using nsGUI;

/// <summary>
/// クエスト終了ダイアログ
/// </summary>
public class MenuDialogQuestScroll : MenuDialog_Base
{
	/// <summary>
	/// ダイアログのモード種類
	/// </summary>
	public enum eDialogMode
    {
        /// <summary>
        /// ヘルプ参加者一覧
        /// </summary>
        SEND_HELP_MEMBER,
        
        /// <summary>
        /// 報酬獲得
        /// </summary>
        GET_QUEST_REWARD,
        
        /// <summary>
        /// BOXガチャ　パック情報
        /// </summary>
        BOX_GACHA_PACK_DETAIL,
    }

    /// <summary>
    /// Layout constants are in the GUI space set up by Common.SetupResolutionForGUI. The scroll
    /// area and bar share Y 101 and height 214, and the bar sits at the area's right edge (194 +
    /// 397 = 591).
    /// </summary>
    private const int DIALOG_X = 184;	// ダイアログ位置X
	private const int DIALOG_Y = 46;	// ダイアログ位置Y
	private const int DIALOG_WIDTH = 431; // ダイアログのサイズX
	private const int DIALOG_HEIGHT = 355;	// ダイアログのサイズY

	private const int OK_BUTTON_X = 347;	// OKボタン位置X
	private const int OK_BUTTON_Y = 327;	// OKボタン位置Y
	private const int OK_BUTTON_WIDTH = 108;    // OKボタンの幅
	private const int OK_BUTTON_HEIGHT = 60;    // OKボタンの高さ

	private const int TITLE_X = 229;    // タイトルの位置
	private const int TITLE_Y = 63;
	private const int TITLE_WIDTH = 339;
	private const int TITLE_HEIGHT = 20;

	private const int SCROLL_AREA_X = 194;	// スクロールエリアの位置
	private const int SCROLL_AREA_Y = 101;
	private const int SCROLL_AREA_WIDTH = 397;	// エリアの大きさ
	private const int SCROLL_AREA_HEIGHT = 214;

	private const int SCROLL_BAR_X = 591;	// バーの位置
	private const int SCROLL_BAR_Y = 101;
	private const int SCROLL_BAR_WIDTH = 16;	// バーの大きさ
	private const int SCROLL_BAR_HEIGHT = 214;

	/// <summary>
	/// FONT_X and FONT_Y are the top-left of the first row in scroll content. Help rows advance by
	/// NAME_HEIGHT after a name and by FONT_HEIGHT between detail rows, and reward rows advance by
	/// FONT_HEIGHT per line.
	/// </summary>
	private const int FONT_X = 234; // フォントを表示する座標
	private const int FONT_Y = 104;
	private const int FONT_HEIGHT = 21;	//  フォントの高さ
	private const int NAME_HEIGHT = 26; //  名前の高さ
	private const int FONT_SUB_X = 254;	//  フォント内容を表示する座標
	private const int FONT_SUB_X_RIGHT = 544;	//  フォント内容を右寄せる

	/// <summary>
	/// Box gacha rarity rows start at Y 167 and step by FONT_RAILITY_HEIGHT per display rank, which
	/// leaves room above them for the win line at FONT_Y.
	/// </summary>
	private const int FONT_RAILITY_X = 270;
	private const int FONT_RAILITY_Y = 167;
	private const int FONT_RAILITY_HEIGHT = 28;

	/// <summary>
	/// Size and offset of the acquired stamp drawn beside a rarity row whose remaining count is
	/// zero; it sits 6 above that row's Y.
	/// </summary>
	private const int ACQUIRED_X = 243;
	private const int ACQUIRED_ADJUST_Y = -6;
	private const int ACQUIRED_WIDTH = 30;
	private const int ACQUIRED_HEIGHT = 30;

	

	/// <summary>
	/// Set in Initialize; Start, Draw and the button and title branches all switch on it.
	/// </summary>
	private eDialogMode mDialogMode;    // 何を表示させるかのモード

    /// <summary>
    /// Filled by index in Initialize. Index 0 is the backdrop and 1 the frame, 2 and 3 are the help
    /// and reward titles, 4/5 and 10/11 are the two OK button pairs, and 9 is the acquired stamp.
    /// </summary>
    private Texture2D[] textureList;	// ダイアログに使うテクスチャ

    // スクロールGUI
    private ScrollGUI scrollGUI;   // スクロール管理

    // データ1　ヘルプでの討伐状況
    StrongholdNetParamChanceBattleHelp help;

    // データ2　クエスト終了時の報酬
    StrongholdNetParamChanceBattleReward reward;

    // データ3　BOXガチャ　パック情報
    private GuiMessage messageTitle;

    // メッセージのリスト
    private GuiMessage[] message;

    // 獲得表示位置
    private Vector2[] acquiredTexturePos;
    
    // 獲得表示のフラグ
    private bool[] acquiredFlag;
            
    // メッセージのの高さ
    private int messageHeight;

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="mode"></param>
    public void Initialize(eDialogMode mode)
	{
        // An existing ScrollGUI is reused rather than replaced when Initialize runs again on the
        // same component.
        if (scrollGUI == null)
        {
            scrollGUI = new ScrollGUI();
        }

        // ダイアログの結果を未定に
        result = eResult.NO_CHANGE;

		// フェードインするように
        fadeState = eFadeState.OPEN;

        // Start branches on this, so Initialize has to run before Unity calls Start on this
        // component.
        mDialogMode = mode;

        // リソースのコンテナを取得
        UnityResourceBase res = Common.GetResources().Container(UnityResources.eType.QUEST_SCROLL_DIALOG);

        // テクスチャをリソースから取得
        var list = new List<Texture2D>();
        // Loads resource entries 0–11 of the QUEST_SCROLL_DIALOG container; an entry that is not a
        // Texture2D becomes null through the as cast.
        for (int i = 0; i < 12; ++i)
        {
            list.Add(res.Data((short)i).Obj as Texture2D);
        }	// for

        // テクスチャのリストを一時配列に
        textureList = list.ToArray();
    }

    /// <summary>
    /// 自動で閉まらせる
    /// </summary>
    /// <param name="closeTime"></param>
    public void SetAutoCloseTime(float closeTime)
    {
        // Invoke looks up CloseDialog by name on this component after closeTime seconds, so
        // renaming that method breaks this call without a compile error.
        Invoke("CloseDialog", closeTime);
    }

    /// <summary>
    /// スタート
    /// </summary>
    public virtual void Start()
	{
		// ダイアログのモードにより処理をかえる
		switch(mDialogMode)
		{
		    /// <summary>
		    /// ヘルプ情報
		    /// </summary>
            case eDialogMode.SEND_HELP_MEMBER:
                // Help mode uses seven messages per helper: the name, then three label and value
                // rows for enemies, damage and bosses.
                help = ComStronghold.ChanceBattleHelp;

                // With no helpers the array is empty and messageHeight ends at 0 - 21 = -21, so
                // only the frame, title and button appear.
                message = new GuiMessage[(help.userList.Length * 7)];
                for (int i = 0; i < message.Length; i++)
                {
                    message[i] = new GuiMessage();
                }

                int idx;
			    int posY = FONT_Y;
			    
			    // Each helper block is 110 units tall: 26 after the name, 21 between detail rows
			    // and 42 after the last row. With two helpers, posY ends at 104 + 220 = 324.
			    for(int j = 0; j < help.userList.Length; j++)
			    {
			        idx = j * 7;				    
			        
			        // メッセージ
			        message[idx].SetMessage(eMsgNum.COM_ARG, FONT_X, posY, help.userList[j].name);
					posY += NAME_HEIGHT;
					// Only the name message is anchored upper-left; the other six keep whatever
					// anchor GuiMessage uses by default.
					message[idx].SetMsgAnchor(TextAnchor.UpperLeft);
				    
				    message[idx + 1].SetMessage(eMsgNum.MSG_CHANCE_BATTLE_ENEMY_NUM, FONT_SUB_X, posY);
				    // Each value sits at the same Y as its label but at FONT_SUB_X_RIGHT, so the
				    // label and value form one row.
				    message[idx + 2].SetMessage(eMsgNum.MSG_CHANCE_BATTLE_COUNT, FONT_SUB_X_RIGHT, posY, help.userList[j].first);
				    
				    posY += FONT_HEIGHT;
				    
				    message[idx + 3].SetMessage(eMsgNum.MSG_CHANCE_BATTLE_DAMAGE_NUM, FONT_SUB_X, posY);
				    message[idx + 4].SetMessage(eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT, FONT_SUB_X_RIGHT, posY, help.userList[j].damage);
				    
				    posY += FONT_HEIGHT;
				    
				    message[idx + 5].SetMessage(eMsgNum.MSG_CHANCE_BATTLE_BOSS_NUM, FONT_SUB_X, posY);
				    message[idx + 6].SetMessage(eMsgNum.MSG_CHANCE_BATTLE_COUNT, FONT_SUB_X_RIGHT, posY, help.userList[j].finish);
				    
				    posY += 42;
				    
			    }
			    
			    // Content height drops the trailing FONT_HEIGHT; for two helpers it is 324 - 104 -
			    // 21 = 199.
			    messageHeight = (posY - FONT_Y) - FONT_HEIGHT;

                break;
		    
		    /// <summary>
		    /// 報酬表示ダイアログ
		    /// </summary>
            case eDialogMode.GET_QUEST_REWARD:
		        reward = ComStronghold.ChanceBattleReward;

		        // titleSortNo[j] is the title value shown in the j-th group, and also the index
		        // into titleMsg for that group's heading, so groups appear in the order title 1,
		        // 0, 3, 2.
		        int[] titleSortNo = new int[4]{1, 0, 3, 2};

                eMsgNum[] titleMsg = new eMsgNum[]{eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_0,
                                                   eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_1,
                                                   eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_2,
                                                   eMsgNum.MSG_CHANCE_BATTLE_REWARD_TITLE_3};

                // Both tables are indexed by rewardType 0–9. rewardRare swaps in rare variants
                // except for types 5–7, which share the common text.
                eMsgNum[] rewardCommon = new eMsgNum[] {eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0,   // MONEY
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1,   // GP
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2,     // EXP
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3,   // PIECE_A
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4,   // PIECE_B
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5,   // ITEM_BROKEN_CARD
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6,   // ITEM_MEDAL
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7,   // ITEM_EXCEED
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8,     // CARD
                                                        eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9}; // ITEM

                eMsgNum[] rewardRare = new eMsgNum[] {eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_0_RARE,   // MONEY
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_1_RARE,   // GP
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_2_RARE,     // EXP
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_3_RARE,   // PIECE_A
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_4_RARE,   // PIECE_B
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_5,   // ITEM_BROKEN_CARD
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_6,   // ITEM_MEDAL
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_7,   // ITEM_EXCEED
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_8_RARE,     // CARD
                                                      eMsgNum.MSG_CHANCE_BATTLE_REWARD_TYPE_9_RARE}; // ITEM
		        
		        eMsgNum[] rewardMsg;
		        eMsgNum rewardRareNum;

                // メッセージの数を事前に決める
                int messageCnt = 1;

                // messageCnt starts at 1 for the closing add-point line. Each title pass adds two
                // when it first meets an entry with that title, and for every entry it adds one
                // more, plus another for types 5–7. The total must be at least the number of slots
                // the filling pass below writes.
                bool nonTitle = false;
                for (int j = 0; j < titleMsg.Length; j++)
                {
                    nonTitle = false;
                    for (int k = 0; k < reward.rewardList.Length; k++)
                    {
                        // 見出し
                        if (!nonTitle && reward.rewardList[k].title == titleSortNo[j])
                        {
                            nonTitle = true;
                            messageCnt++;

                            // 空白
                            messageCnt++;
                        }

                        // Types 5–7 are drawn as two messages on one row, so they need an extra
                        // slot.
                        if (reward.rewardList[k].rewardType >= 5
                         && reward.rewardList[k].rewardType < 8)
                        {
                            messageCnt++;
                        }
                        
                        // 内容
                        messageCnt++;
                    }
                }

		        // 配列を時間と報酬の量分生成
                message = new GuiMessage[messageCnt];
                // Every slot gets a GuiMessage so Draw can call DrawGuiMsg on all of them,
                // including any that never receive text.
                for (int j = 0; j < messageCnt; j++)
                {
                    message[j] = new GuiMessage();
                }

                // データ設定
			    int messageNo = 0;
			    // messageNo indexes the array while lineCnt counts visual rows. The two diverge
			    // because types 5–7 put two messages on one row and each group ends with a blank
			    // row that uses no message.
			    int lineCnt = 0;
			    
			    // 称号の項目の文の作成、登録
                for (int j = 0; j < titleMsg.Length; j++)
                {
                    // Title単位の検索
                    nonTitle = false;
                    for (int k = 0; k < reward.rewardList.Length; k++)
                    {
                        // Entries whose title is not the current group's are skipped here, so an
                        // entry whose title is none of 0–3 is never shown.
                        if (reward.rewardList[k].title != titleSortNo[j])
                        {
                            continue;
                        }

                        // The heading is written once per group, just before that group's first
                        // entry.
                        if (!nonTitle)
                        {
                            // Row Y is FONT_Y + lineCnt * 21, so the third row (lineCnt 2) lands
                            // at 146.
                            message[messageNo].SetMessage(titleMsg[titleSortNo[j]], FONT_X, FONT_Y + lineCnt * FONT_HEIGHT);

                            messageNo++;
                            lineCnt++;
                            nonTitle = true;
                        }

                        // 報酬のタイプに応じて項目の文の作成、登録
                        int rewardType = reward.rewardList[k].rewardType;
                        int rewardNumber = reward.rewardList[k].rewardNumber;
                        rewardMsg = rewardCommon;
                        rewardRareNum = eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT;
                        // rewardRareFlg above 0 switches this entry to the rare text table and the
                        // rare amount message.
                        if (reward.rewardList[k].rewardRareFlg > 0)
                        {
                            rewardMsg = rewardRare;
                            rewardRareNum = eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT_RARE;
                        }
                        
                        // Type 0 shows the entry's detail name with the amount, types 1–4 show
                        // only the amount, and type 8 and above use the detail name again.
                        if (rewardType == 0)
                        {
                            string rewardNodeName = reward.rewardList[k].rewardDetailName;

                            message[messageNo].SetMessage(rewardMsg[rewardType], FONT_SUB_X, FONT_Y + lineCnt * FONT_HEIGHT, rewardNodeName, rewardNumber);
                            messageNo++;lineCnt++;
                        }
                        else if (rewardType < 5)
                        {
                            message[messageNo].SetMessage(rewardMsg[rewardType], FONT_SUB_X, FONT_Y + lineCnt * FONT_HEIGHT, rewardNumber);
                            messageNo++;lineCnt++;
                        }
                        else if (rewardType < 8)
                        {
                            // For types 5–7, the label at FONT_SUB_X and the amount at
                            // FONT_SUB_X_RIGHT share one lineCnt, so messageNo advances twice but
                            // lineCnt only once.
                            message[messageNo].SetMessage(rewardMsg[rewardType], FONT_SUB_X, FONT_Y + lineCnt * FONT_HEIGHT);
                            messageNo++;
                            message[messageNo].SetMessage(rewardRareNum, FONT_SUB_X_RIGHT, FONT_Y + lineCnt * FONT_HEIGHT, rewardNumber);
                            messageNo++;lineCnt++;
                        }
                        else if (rewardType == 8)
                        {
                            string rewardNodeName = reward.rewardList[k].rewardDetailName;

                            message[messageNo].SetMessage(rewardMsg[rewardType], FONT_SUB_X, FONT_Y + lineCnt * FONT_HEIGHT, rewardNodeName, rewardNumber);
                            messageNo++;lineCnt++;
                        }
                        else
                        {
                            string rewardNodeName = reward.rewardList[k].rewardDetailName;
                            // When rewardDetailName is null, the name comes from
                            // ComStronghold.GetItemName on rewardDetail.
                            if (rewardNodeName == null)
                            {
                                rewardNodeName = ComStronghold.GetItemName(reward.rewardList[k].rewardDetail);
                            }
                            
                            message[messageNo].SetMessage(rewardMsg[rewardType], FONT_SUB_X, FONT_Y + lineCnt * FONT_HEIGHT, rewardNodeName, rewardNumber);
                            messageNo++;lineCnt++;
                        }
                    }

                    // 空白
                    if (nonTitle)
                    {
                        // A blank row follows each group that had at least one entry; an empty
                        // group takes no space.
                        lineCnt++;
                    }
                }

                // The add-point line always comes last and uses the slot reserved by the initial
                // count of 1.
                message[messageNo].SetMessage(eMsgNum.MSG_CHANCE_BATTLE_REWARD_ADD_POINT, FONT_SUB_X, FONT_Y + lineCnt * FONT_HEIGHT);
                lineCnt++;
                
                // For example, one group with two entries gives a heading, two rows and a blank
                // (lineCnt 4), and the closing line makes 5. That is 5 rows and a content height
                // of 105.
                messageHeight = lineCnt * FONT_HEIGHT;

		        break;
		    
            /// <summary>
            /// ＢＯＸガチャパック情報
            /// </summary>
            case eDialogMode.BOX_GACHA_PACK_DETAIL:
		        // Without pack data the dialog starts closing at once. message is not built in
		        // this case, so Draw returns before drawing anything.
		        if (nsStronghold.ComStronghold.BoxGachaContents == null)
		        {
		            result = eResult.CLOSE;
                    StartCoroutine("CloseDialogFade");
                    break;
		        }
		        
		        // レア度
		        eMsgNum[] rareMsgList = new eMsgNum[]{eMsgNum.MSG_CARD_RARE_C,
                                                      eMsgNum.MSG_CARD_RARE_UC,
                                                      eMsgNum.MSG_CARD_RARE_R,
                                                      eMsgNum.MSG_CARD_RARE_SR,
                                                      eMsgNum.MSG_CARD_RARE_L,
                                                      eMsgNum.MSG_CARD_RARE_P,
                                                      eMsgNum.MSG_CARD_RARE_UR};

                messageTitle = new GuiMessage();
                // messageTitle is drawn outside the scroll area in Draw, so it stays fixed while
                // the rows scroll.
                messageTitle.SetMessage(eMsgNum.MSG_BOX_GACHA_PACK_DETAIL_TITLE, 399, TITLE_Y);

                // 初回
		        message = new GuiMessage[(ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaRaritySumList.Length * 2 + 1)];
                // Slot 0 holds the win line and each rarity entry owns the pair at 2n+1 and 2n+2,
                // so three rarities give seven messages.
                for (int j = 0; j < message.Length; j++)
                {
                    message[j] = new GuiMessage();
                }

                // アイコン
		        acquiredTexturePos = new Vector2[(ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaRaritySumList.Length)];
                // One stamp position and one flag per rarity entry, indexed the same way as
                // boxGachaRaritySumList.
                acquiredFlag = new bool[(ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaRaritySumList.Length)];

                // 当たり情報
		        int rareType = ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaWinRarity;
		        // The win line looks up the rarity's label text through the message loader, then
		        // formats it together with the win reward name.
		        message[0].SetMessage(eMsgNum.MSG_BOX_GACHA_PACK_DETAIL_WIN, 399, FONT_Y, Common.GetMessageLoader().MsgParam[((int)rareMsgList[rareType])].m_Str, ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaWinRewardName);

                // レア度番号順の連想配列作成（再発防止）
                eCardRare[] cardRareList = new eCardRare[]{eCardRare.eLEGEND,        // L
                                                           eCardRare.eUL_RARE,       // UR
                                                           eCardRare.eSP_RARE,       // SR
                                                           eCardRare.eRARE,          // R
                                                           eCardRare.eUN_COMMON,     // UC
                                                           eCardRare.eCOMMON,        // C
                                                           eCardRare.ePROMO};        // P
                                                                                   
                // パック情報の順位を取得
                int[] rarityOrder = new int[7] { 0, 0, 0, 0, 0, 0, 0 };
                // rarityOrder[i] becomes the display rank of list entry i, following the
                // cardRareList order L, UR, SR, R, UC, C, P regardless of list order. For example,
                // a list [C, SR, L] gives ranks 2, 1, 0. Only the first entry with a given rarity
                // is ranked, and entries matching none keep rank 0.
                int orderCnt = 0;
                for (int no = 0; no < 7; no++)
                {
                    for (int i = 0; i < ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaRaritySumList.Length; i++)
                    {
                        BoxGachaRaritySumList temp = ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaRaritySumList[i];
                        if (temp.boxGachaRarity == (short)cardRareList[no])
                        {
                            rarityOrder[i] = orderCnt;
                            orderCnt++;
                            break;
                        }
                    }
                }

		        int drawY;
		        int num = 0;
		        // i walks the message pairs while num walks the list entry they describe.
		        for (int i = 1; i < message.Length; i += 2)
		        {
		            /// <summary>
		            /// レア表記
		            /// </summary>
                    BoxGachaRaritySumList temp = ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaRaritySumList[num];
                    rareType = temp.boxGachaRarity;
                    int restNum = temp.boxGachaRemainNum;
                    int initNum = temp.boxGachaInitNum;
                    // Rows are placed by rank, not by list position: rank 0 is at 167 and rank 2
                    // at 167 + 56 = 223.
                    drawY = FONT_RAILITY_Y + rarityOrder[num] * FONT_RAILITY_HEIGHT;

                    message[i].SetMessage(eMsgNum.MSG_BOX_GACHA_PACK_DETAIL_REALITY, FONT_RAILITY_X, drawY, Common.GetMessageLoader().MsgParam[((int)rareMsgList[rareType])].m_Str);
		            message[i + 1].SetMessage(eMsgNum.MSG_BOX_GACHA_PACK_DETAIL_REST, 519, drawY, restNum, initNum);

		            // A sold-out rarity gets a recoloured label and an acquired stamp just above
		            // its row. Otherwise the remaining-count text is recoloured instead and no
		            // stamp is drawn.
		            if (restNum == 0)
		            {
		                // 色濃くしておく
                        message[i].SetMsgColor(141, 130, 123);

                        // 獲得済
                        acquiredTexturePos[num].x = ACQUIRED_X;
                        acquiredTexturePos[num].y = drawY + ACQUIRED_ADJUST_Y;
                        acquiredFlag[num] = true;
		            }
		            else
		            {
		                // テクストの色
                        acquiredFlag[num] = false;
                        message[i + 1].SetMsgColor(58, 36, 12);
		            }

                    ++num;
                }

                // Content height reserves three extra rows above the rarity rows; for three
                // rarities it is (3 + 3) * 28 = 168.
                messageHeight = (ComStronghold.BoxGachaContents.boxGachaContentsInfo.boxGachaRaritySumList.Length + 3) * FONT_RAILITY_HEIGHT;
                break;

            default :
                break;
        }	// switch
    }

	/// <summary>
    /// アップデート
    /// </summary>
    public virtual void Update()
	{
		// ScrollGUI gets updates only while idle, so scrolling is frozen during both fades.
		if(fadeState == eFadeState.IDLE)
		{
		    scrollGUI.Update();
		}
		else if(fadeState == eFadeState.OPEN)
		{	// フェードイン
			// alpha and fadeTime come from the base class; alpha climbs to 1 over fadeTime seconds
			// and is then clamped.
			alpha += Time.deltaTime/fadeTime;
			if(alpha > 1.0f)
			{	// フェードイン終了
				alpha = 1.0f;
				fadeState = eFadeState.IDLE;
			}
		}
		else if(fadeState == eFadeState.CLOSE)
		{	// フェードアウト
			alpha -= Time.deltaTime/fadeTime;
			if(alpha < 0.0f)
			{	// フェードアウト終了
				// After fading out, the state returns to IDLE with alpha 0, so Draw keeps
				// returning early from then on.
				alpha = 0.0f;
				fadeState = eFadeState.IDLE;
			}
		}
	}
	
	/// <summary>
    /// GUI更新
    /// </summary>
    public virtual void OnGUI()
	{

		// guiSkin applies only for this pass and is cleared at the end, so other GUI code is left
		// with no skin set.
		GUI.skin = guiSkin;

		GUI.depth = 6;

		// ダイアログ前に画像の貼り付け
		Texture2D backScreenTexture = textureList[0];
		// The backdrop is drawn before the GUI resolution setup and before this dialog's alpha is
		// applied to GUI.color, so it does not fade with the dialog.
		GUI.DrawTexture(new Rect(0, 0, Common.ScreenWidth, Common.ScreenHeight), backScreenTexture);
		
		// 解像度復旧（高さに合わせて幅を伸ばしてます）
		Common.SetupResolutionForGUI();

        // フェード
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					
		// BeginGroup and EndGroup do nothing in this class.
		BeginGroup();
						
		// ダイアログの描画
		Draw();
		
		EndGroup();

		// ローカルでのスキンをはずす
		GUI.skin = null;

	}
	
	/// <summary>
    /// 破棄時
    /// </summary>
    public virtual void OnDestroy()
	{
		// Destroying the dialog also reports CLOSE through result, even if OK was never pressed.
		result = eResult.CLOSE;
	}


	/// <summary>
    /// 描画
    /// </summary>
    private void Draw()
	{
		// まだ表示文字列ができていない時は表示を行わない
		if(message == null)
		{
			// message is null until Start has built it, and it stays null in box gacha mode when
			// the pack data was missing.
			return;
		}
		
		// ダイアログが表示状態でなければ、コントロールを描画しない
		if(alpha < 1.0f)
		{
			// Nothing is drawn, not even the frame, until the fade-in has completed.
			return;
		}
		
		// ダイアログの枠
		GUI.DrawTexture(new Rect(DIALOG_X, DIALOG_Y, DIALOG_WIDTH, DIALOG_HEIGHT), textureList[1]);

		// スクロール
		// スクロールエリアの表示領域設定
        scrollGUI.SetViewArea(SCROLL_AREA_X, SCROLL_AREA_Y, SCROLL_AREA_WIDTH, SCROLL_AREA_HEIGHT);
		        
        // スクロールエリアの表示内容領域の大きさを設定
        scrollGUI.SetContentArea(SCROLL_AREA_X, SCROLL_AREA_Y, SCROLL_AREA_WIDTH, messageHeight);

        // Everything between Begin and End is laid out in content coordinates and scrolled;
        // messageHeight, set in Start, decides how far the content can scroll.
        scrollGUI.Begin();
		
		// メッセージ
		for(int i = 0; i < message.Length; i++)
		{
			message[i].DrawGuiMsg();
		}
		
		// 獲得済の表記もスクロールと一緒に動かす
		if(mDialogMode == eDialogMode.BOX_GACHA_PACK_DETAIL)
		{
		    PackDetailDrawTexture();
		}
		
		scrollGUI.End();
		
		// OKボタン
		if(mDialogMode == eDialogMode.BOX_GACHA_PACK_DETAIL)
		{
		    // Box gacha mode uses its own OK textures (10 and 11), while the other modes share 4
		    // and 5. A click plays the OK sound, starts the close fade and sets result.
		    if(GuiUtil.EnableButton(OK_BUTTON_X, OK_BUTTON_Y, textureList[10], textureList[11], true))
            {
                Common.GetComSound().SetOk();
                StartCoroutine("CloseDialogFade");
                result = eResult.CLOSE;
            }		    
		}
		else
		{
		    if(GuiUtil.EnableButton(OK_BUTTON_X, OK_BUTTON_Y, textureList[4], textureList[5], true))
            {
                Common.GetComSound().SetOk();
                StartCoroutine("CloseDialogFade");
                result = eResult.CLOSE;
            }		    
		}
		
		// タイトル等
		if(mDialogMode == eDialogMode.SEND_HELP_MEMBER)
		{			
			// Help and reward modes show a title texture, while box gacha mode draws the
			// messageTitle text instead.
			GUI.DrawTexture(new Rect(TITLE_X, TITLE_Y, TITLE_WIDTH, TITLE_HEIGHT), textureList[2]);
		}
		else if(mDialogMode == eDialogMode.GET_QUEST_REWARD)
		{			
			GUI.DrawTexture(new Rect(TITLE_X, TITLE_Y, TITLE_WIDTH, TITLE_HEIGHT), textureList[3]);
		}
		else if(mDialogMode == eDialogMode.BOX_GACHA_PACK_DETAIL)
		{			
		    messageTitle.DrawGuiMsg();
		    // The stamps are drawn between Begin and End above, so they move with the rows.
		}
		
	}


    /// <summary>
    /// パック獲得状態の表記追加
    /// </summary>
    private void PackDetailDrawTexture()
    {
		// Null unless Start reached the array setup in the box gacha branch.
		if(acquiredTexturePos != null)
		{
			for(int j = 0; j < acquiredTexturePos.Length; j++)
			{
		        if(acquiredFlag[j] == false)
		        {
		            continue;
		        }

		        // Draws stamp texture 9 at the position recorded for each sold-out rarity.
		        GUI.DrawTexture(new Rect(acquiredTexturePos[j].x, acquiredTexturePos[j].y, ACQUIRED_WIDTH, ACQUIRED_HEIGHT), textureList[9]);
		    }
        }	// if
    }


	/// <summary>
    /// グループ開始
    /// </summary>
    protected void BeginGroup()
	{
	}

	/// <summary>
    /// グループ終了
    /// </summary>
    protected void EndGroup()
	{
	}
}
