/*
 * Shows the detail panel for one world-map area. On awake it registers a frame animation and a
 * number animation, creates one Message per display slot and builds a table of reward-name
 * handlers. Each time the panel is enabled it makes every message and animation visible. When
 * ComWorldMap.NetGetAreaInfoDetail is present, it then fills in the reward window, area name and
 * stage type, duration/ammo/points, the west and east land effects and the support textures from
 * that shared data. Tutorial battle state hides or blanks parts of this output, and the return
 * button, survey dialog OK and network callbacks switch the ComWorldMap sequence or open info
 * dialogs.
 */
using UnityEngine;
using nsWorldMapNet;
using nsCommon;
using nsMenu;
using nsMsgEnum;
using eMsgNum = nsMsgEnum.MsgEnumData.eMsgNum;

/// <summary>
/// 領土情報詳細メニュー
/// </summary>
public class WorldMapAreaDetail : WorldMapMenuBase
{
    /// <summary>
    /// アニメーション番号
    /// </summary>
    enum eAnmNo
    {
        /// <summary>
        /// Indices into m_Anm, with NUM as the array length. A new entry must go before NUM and
        /// needs a matching element in each of the file, list and animation arrays in OnAwake.
        /// </summary>
        BG = 0,
        BASE,
        NUM,
    }

    /// <summary>
    /// 表示番号
    /// </summary>
    enum eMsgNo
    {
        /// <summary>
        /// Indices into m_Msg, with NUM sizing the array. Each value names one Message slot that
        /// OnEnableUpdate and OnDisableUpdate toggle together with the rest.
        /// </summary>
        AREA_NAME = 0,
        STAGE_TYPE,
        AMMO,
        BTL_TIME,
        TARGET_POINT,
        W_LAND_EFF,
        E_LAND_EFF,
        REWARD_NAME,
        REWARD_NUM,
        REWARD_TERMS,
        NUM,
    }

    //メッセージの色(仕様が変わったらここを変える)
    const int AREA_RSL_MSG_COLOR_R = 58;
    /// <summary>
    /// The three components are passed together to SetMsgColor for the area name, duration, ammo
    /// and target point texts; the reward and land-effect texts are never given this colour.
    /// </summary>
    const int AREA_RSL_MSG_COLOR_G = 36;
    const int AREA_RSL_MSG_COLOR_B = 12;
    
    //報酬情報の位置
    const int REWARD_NAME_POSX = 234;
    /// <summary>
    /// Screen positions used only by UpdateRewardWindowDisp: the name and the terms share X 234,
    /// and the terms sit lower at Y 336.
    /// </summary>
    const int REWARD_NAME_POSY = 240;
    const int REWARD_NUM_POSX = 314;
    const int REWARD_NUM_POSY = 267;
    const int REWARD_TERMS_POSX = 234;
    const int REWARD_TERMS_POSY = 336;

    //報酬名
    string m_RewardName;

    /// <summary>
    /// Each handler only writes m_RewardName from the detail data; UpdateRewardWindowDisp calls one
    /// and reads the field right after.
    /// </summary>
    delegate void RewardFunc( WorldMapNetParamGetAreaInfoDetail hInfo );
    /// <summary>
    /// Indexed by rewardList[0].rewardType, so the element order in OnAwake is the mapping: type 0
    /// runs the ticket handler, type 8 the card handler and type 9 the item handler.
    /// </summary>
    RewardFunc[] m_RewardFunc;

    /// <summary>
    /// 起動時処理(MonoBehavior)
    /// </summary>
    protected override void OnAwake()
    {
        //アニメーションのセットアップ
        m_Anm = new int[(int)eAnmNo.NUM];
        // Both arrays are sized from the enums so that the enum values can index them directly.
        m_Msg = new Message[(int)eMsgNo.NUM];

        for (int i = 0; i < m_Msg.Length; ++i)
        {
            // Every slot gets an instance here, so later code can call into any m_Msg element
            // without a null check.
            m_Msg[i] = new Message();
        }

        // Element i of this array, of aAnmFileList and of aAnmNo together describe animation slot
        // i.
        int[] aAnmFileNo = new int[]
        {
            ComConst.eANIME_FILE_DATA_NO.COMMON, //背景
            ComConst.eANIME_FILE_DATA_NO.CAMP_MARCH,//シンボル(敗北地点)
        };

        string[][] aAnmFileList = new string[][]
        {
            nsCOMMON.common_anm_data.AnmList,//背景
            nsCAMP_MARCH.camp_march_anm_data.AnmList,//シンボル(敗北地点)
        };

        // The two branches differ only in which number animation is registered for BASE and which
        // frame it starts on; the frame animation and its start frame are the same in both.
        if (ComWorldMap.isNewWorldMap == true)
        { 
            //NEW
            int[] aAnmNo = new int[] 
            {
                (int)nsCAMP_MARCH.camp_march_anm.CM_PINFO_WIN3,//バトル情報
                (int)nsCAMP_MARCH.camp_march_anm.CM_LN_LOKKNAM_INFO_NUM,//数字
            };

            //アニメーション登録
            for (int i = 0; i < (int)eAnmNo.NUM; ++i)
            {
                // Each animation is stopped right after registration and placed one priority step
                // above DISP_STAGE_PRI, then started once on a chosen frame below.
                m_Anm[i] = m_RefFlaUI.SetData(aAnmFileNo[i], aAnmFileList[i], aAnmNo[i], false);
                m_RefFlaUI.StopAnime(m_Anm[i]);
                m_RefFlaUI.SetPri(m_Anm[i], ComWorldMap.DISP_STAGE_PRI + 1);
            }

            short aFrameNo;

            //枠
            aFrameNo = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_WIN3.FRAME.N_B;
            m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BG], aFrameNo);

            //数字
            aFrameNo = (short)nsCAMP_MARCH.camp_march_anm_LN_LOKKNAM_INFO_NUM.FRAME.N_B;
            m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE], aFrameNo);
        }
        else
        {
            //OLD
            int[] aAnmNo = new int[]
            {
                (int)nsCAMP_MARCH.camp_march_anm.CM_PINFO_WIN3,//バトル情報
                (int)nsCAMP_MARCH.camp_march_anm.CM_PINFO_NUM,//数字
            };

            //アニメーション登録
            for (int i = 0; i < (int)eAnmNo.NUM; ++i)
            {
                m_Anm[i] = m_RefFlaUI.SetData(aAnmFileNo[i], aAnmFileList[i], aAnmNo[i], false);
                m_RefFlaUI.StopAnime(m_Anm[i]);
                m_RefFlaUI.SetPri(m_Anm[i], ComWorldMap.DISP_STAGE_PRI + 1);
            }

            short aFrameNo;

            //枠
            aFrameNo = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_WIN3.FRAME.N_B;
            m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BG], aFrameNo);

            //数字
            aFrameNo = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_NUM.FRAME.N_B;
            m_RefFlaUI.PlayAnimeOnce(m_Anm[(int)eAnmNo.BASE], aFrameNo);
        }

        //報酬
        m_RewardName = string.Empty;

        // The order here must follow the reward type values, because UpdateRewardWindowDisp
        // indexes this array directly by rewardType.
        m_RewardFunc = new RewardFunc[]
        {
            UpdateRewardTicketSDispFunc,
            UpdateRewardDctDispFunc,
            UpdateRewardTpDispFunc,
            UpdateRewardGpDispFunc,
            UpdateRewardCpDispFunc,
            UpdateRewardFoodDispFunc,
            UpdateRewardSteelDispFunc,
            UpdateRewardRagniteDispFunc,
            UpdateRewardCardDispFunc,
            UpdateRewardItemDispFunc,
        };
    }

    /// <summary>
    /// 破棄(MonoBehavior)
    /// </summary>
    protected override void OnDestroy()
    {
        // Dropping the table makes UpdateRewardWindowDisp skip the reward name step if it runs
        // after this.
        if (m_RewardFunc != null)
        {
            m_RewardFunc = null;
        }

        // Base teardown runs last, after this class has released its own handler table.
        base.OnDestroy();
    }

    /// <summary>
    /// 戻るボタンを押したときの対応
    /// </summary>
    public override void OnReturnButton()
    {
        // Coming from AREA_DETAIL, a fresh area info request for the last selected area is sent
        // before switching to AREA_INFO, so that screen shows current data; any other sequence
        // returns straight to the map without a request.
        if (ComWorldMap.Seq == ComWorldMap.eSeq.AREA_DETAIL)
        {
            //直前の領土情報に戻る(領土情報も最新に更新しておく)

            ComWorldMap.NetMain.SendReqGetAreaInfo( ComWorldMap.GetLastSelectNetAreaId() );

            this.SetNextSequence(ComWorldMap.eSeq.AREA_INFO, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
        }
        else
        {
            //マップ画面に戻る
            this.SetNextSequence(ComWorldMap.eSeq.MAIN_FROM_AREA_SURVEY_MAIL, ComWorldMap.eChangeSeqFadeType.NOT_USE_FADE);
        }
    }

    /// <summary>
    /// チケットSの表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardTicketSDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        //サーバー側で報酬名が都合で決まっているのでこのようにしています
        m_RewardName = hInfo.rewardList[0].rewardDetailName;
    }

    /// <summary>
    /// DCTの表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardDctDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        // Resource-type rewards take a fixed display name from ComWorldMap rather than from the
        // server data, so hInfo goes unused in these handlers.
        m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.DCT);
    }

    /// <summary>
    /// TPの表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardTpDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.TP);
    }

    /// <summary>
    /// GPの表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardGpDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.GP);
    }

    /// <summary>
    /// CPの表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardCpDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.CP);
    }


    /// <summary>
    /// 食料の表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardFoodDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.FOOD);
    }

    /// <summary>
    /// 鉄鋼の表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardSteelDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.STEEL);
    }

    /// <summary>
    /// レグナイトの表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardRagniteDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        m_RewardName = ComWorldMap.GetAreaInfoRewardName(ComWorldMap.eAreaInfoRewareName.RAGNITE);
    }

    /// <summary>
    /// カードの表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardCardDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        // Only the first reward entry is read; its rewardDetail holds the card id that
        // GetRewardCardName turns into the display name.
        int aCardId = hInfo.rewardList[0].rewardDetail;
        m_RewardName = ComWorldMap.GetRewardCardName(aCardId);
    }

    /// <summary>
    /// アイテムの表示をするためのメソッド
    /// </summary>
    /// <param name="hInfo"></param>
    void UpdateRewardItemDispFunc( WorldMapNetParamGetAreaInfoDetail hInfo )
    {
        //サーバー側で報酬タイプ、名前、という形になっているのでこのようにしています
        m_RewardName = hInfo.rewardList[0].rewardDetailName;
    }


    /// <summary>
    /// 報酬ウィンドウのメッセージ表示非表示用のメソッド
    /// </summary>
    /// <param name="hFlag"></param>
    void SetRewardMsgDrawFlag( bool hFlag )
    {
        // Turns the three reward texts on or off together; the animations behind them are not
        // touched.
        m_Msg[(int)eMsgNo.REWARD_NAME].SetDrawFlag(hFlag);
        m_Msg[(int)eMsgNo.REWARD_NUM].SetDrawFlag(hFlag);
        m_Msg[(int)eMsgNo.REWARD_TERMS].SetDrawFlag(hFlag);
    }

    /// <summary>
    /// 報酬ウィンドウの表示を更新する
    /// </summary>
    void UpdateRewardWindowDisp()
    {
        // Reads the shared detail data on every call; OnEnableUpdate calls this only when that
        // data is non-null.
        var aAreaData = ComWorldMap.NetGetAreaInfoDetail;
        eMsgNum aMsgEnumId;

        //報酬アイテム獲得条件(略
        int aMyCondition = aAreaData.myCondition; //繰り返しアクセスするのでローカル変数に
        // Only condition type 1 sets the terms text, filled with the required number and the
        // player's own current value; for any other type the terms text is not set here.
        if (aAreaData.rewardConditionType == 1)
        {
            aMsgEnumId = eMsgNum.MSG_MRC_REWARD_TERMS00;

            m_Msg[(int)eMsgNo.REWARD_TERMS].SetMessage(aMsgEnumId, REWARD_TERMS_POSX, REWARD_TERMS_POSY, aAreaData.rewardConditionNumber, aMyCondition);
        }

        // Checks NextSeq rather than Seq; the survey layout applies only when the next sequence is
        // AREA_DETAIL_FOR_SURVEY and the new map is in use.
        if( ComWorldMap.NextSeq == ComWorldMap.eSeq.AREA_DETAIL_FOR_SURVEY && ComWorldMap.isNewWorldMap == true)
        { 
            //特別表示領土アンケートメッセージ表示
            m_Msg[(int)eMsgNo.REWARD_NUM].SetDrawFlag(false);
            // In the survey layout the count is hidden and the name slot shows a fixed survey
            // message instead of a reward name.
            m_Msg[(int)eMsgNo.REWARD_NAME].SetMessage(eMsgNum.MSG_MRC_SURVEY_REWORD_INV, REWARD_NAME_POSX, REWARD_NAME_POSY);

        }
        else
        {
            //個数の表示(一つしか無いので)
            int aReward = aAreaData.rewardList[0].rewardNumber;
            // Only rewardList[0] is shown; its rewardNumber fills the count text.
            aMsgEnumId = eMsgNum.MSG_MRC_REWARD_NUM;
            m_Msg[(int)eMsgNo.REWARD_NUM].SetMessage(aMsgEnumId, REWARD_NUM_POSX, REWARD_NUM_POSY, aReward);

            //追加部分の表示
            if (m_RewardFunc != null)
            {
                //ここの配列のインデックスが報酬タイプの値に対応しています(WorldMapRewardTypeEnumを参照)
                //報酬名の表示
                m_RewardFunc[(int)aAreaData.rewardList[0].rewardType]( aAreaData ); //ここで割り当てられた関数を実行して、m_RewardNameに報酬名を設定しています
                // m_RewardName holds the right value only after the handler call above, which is
                // why the name message is set in this order.
                m_Msg[(int)eMsgNo.REWARD_NAME].SetMessage(m_RewardName, REWARD_NAME_POSX, REWARD_NAME_POSY);
            }
            
            // Before tutorial battle state S1 all three reward texts are hidden after being
            // filled, so their contents are set but not drawn.
            if(ComWorldMap.GetTutoBattle1State() < ComWorldMap.eTUTO_BATTLE_STATE.S1)
            {
                SetRewardMsgDrawFlag(false);
            }
        }
    }

    /// <summary>
    /// 土地効果のメッセージの取得
    /// 各メッセージはサーバーで何％増加しているか入っていたりするので、
    /// ここで対応したメッセージを取得して、サーバーから帰ってきた情報と合成して
    /// 画面に表示しています。
    /// </summary>
    /// <param name="hType"></param>
    /// <returns></returns>
    eMsgNum GetLandEffectMessage(short hType)
    {
        //WorldMapTerrianeEffectTypeEnumの内容と対応しています
        eMsgNum[] aMsgList = new eMsgNum[] 
        {
            eMsgNum.MSG_MRC_LAND_EFF_00,//エフェクト00対応
            eMsgNum.MSG_MRC_LAND_EFF_01,//エフェクト01対応
            eMsgNum.MSG_MRC_LAND_EFF_02,//エフェクト02対応
            eMsgNum.MSG_MRC_LAND_EFF_03,//エフェクト03対応
            eMsgNum.MSG_MRC_LAND_EFF_04,//エフェクト04対応
            eMsgNum.MSG_MRC_LAND_EFF_05,//エフェクト05対応
            eMsgNum.MSG_MRC_LAND_EFF_06,//エフェクト06対応
            eMsgNum.MSG_MRC_LAND_EFF_07,//エフェクト07対応
            eMsgNum.MSG_MRC_LAND_EFF_08,//エフェクト08対応
            eMsgNum.MSG_MRC_LAND_EFF_09,//エフェクト09対応
            eMsgNum.MSG_MRC_LAND_EFF_10,//エフェクト10対応
            eMsgNum.MSG_MRC_LAND_EFF_11,//エフェクト11対応
            eMsgNum.MSG_MRC_LAND_EFF_12,//エフェクト12対応
            eMsgNum.MSG_MRC_LAND_EFF_13,//エフェクト13対応
            eMsgNum.MSG_MRC_LAND_EFF_14,//エフェクト14対応
        };

        // Types past the end of the 15-entry table are shifted down by Length-2, that is 13: type
        // 15 becomes 2 and type 16 becomes 3, while types 0 to 14 map straight to EFF_00 to
        // EFF_14.
        if (aMsgList.Length <= hType)
        {
            hType -= (short)(aMsgList.Length-2);
        }
        // Logs the index after any shift, so the log shows the table entry actually used.
        Common.DebugLog("landEffType:"+hType);
        return aMsgList[hType];

    }

    /// <summary>
    /// 土地効果の更新処理
    /// </summary>
    void UpdateLandEffectDisp()
    {
        //敵ID、味方IDが来るから名前に変換して表示

        var aAreaDetail = ComWorldMap.NetGetAreaInfoDetail;

        // Element 0 holds the effect type and element 2 the signed percentage; element 1 is only
        // logged here.
        short[] aWestPrm = aAreaDetail.westEffect;
        short[] aEastPrm = aAreaDetail.eastEffect;

        //表示場所
        int aPosX = 658;
        int aEastPosY = 301;
        int aWestPosy = aEastPosY + 32;
        //IdOrType	コンディション種別(WorldMapTerrianeEffectTypeEnum)
        //Param0	種別毎による増減修正に使う項目
        //Param1	同上
        //Param2	同上：パーセンテージ
        Common.DebugLog("westparam[0]:"+aWestPrm[0] + "\n" + "EastParam[0]:" + aEastPrm[0]);
        Common.DebugLog("WestParam[1]:" + aWestPrm[1] + "\n" + "EastParam[1]:" + aEastPrm[1]);

        // Message ids are looked up from the real types first; the tutorial check below may then
        // override them.
        eMsgNum aWestMsgId = GetLandEffectMessage(aWestPrm[0]); //ここは種別を取るだけです
        eMsgNum aEastMsgId = GetLandEffectMessage(aEastPrm[0]); //ここは種別を取るだけです
        
        // Before tutorial state S1 both sides show EFF_00, and element 0 is set to 0 so that the
        // NONE checks below decide on 0 instead of the real type.
        if(ComWorldMap.GetTutoBattle1State() < ComWorldMap.eTUTO_BATTLE_STATE.S1)
        {
            aWestMsgId = eMsgNum.MSG_MRC_LAND_EFF_00; //絶対に土地効果表示しない
            aEastMsgId = eMsgNum.MSG_MRC_LAND_EFF_00; //絶対に土地効果表示しない

            aWestPrm[0] = 0;
            aEastPrm[0] = 0;
        }

        string aWPercentMonoStr = string.Empty;         //これが％を表す文字列
        string aEPercentMonoStr = string.Empty;         //これが％を表す文字列

        // A percentage suffix is built only for types above NONE: a value of 5 gives " ＋ 5" and -3
        // gives " － 3", with the sign as a separate full-width character and a negative number
        // negated back to positive.
        if (aWestPrm[0] > (short)WorldMapTerrianeEffectTypeEnum.NONE)
        {
            if (0 <= aWestPrm[2])
            {
                aWPercentMonoStr = " ＋ " + aWestPrm[2]; //＋wで半角だからスペース空けておこう
            }
            else
            {
                aWPercentMonoStr = " － " + -aWestPrm[2]; //－が全角
            }
        }

        if (aEastPrm[0] > (short)WorldMapTerrianeEffectTypeEnum.NONE)
        {
            if (0 <= aEastPrm[2])
            {
                aEPercentMonoStr = " ＋ " + aEastPrm[2]; //＋wで半角だからスペース空けておこう
            }
            else
            {
                aEPercentMonoStr = " － " + -aEastPrm[2]; //－が全角
            }
        }


        // With an effect the suffix is passed as a message argument; without one the message is
        // set with no argument at all.
        if( aWestPrm[0] > (short)WorldMapTerrianeEffectTypeEnum.NONE )
        {
            //ここは土地効果があるときだけ
            m_Msg[(int)eMsgNo.W_LAND_EFF].SetMessage(aWestMsgId, aPosX, aWestPosy, aWPercentMonoStr ); //パラメータも入れちゃいます
        }
        else
        {
            m_Msg[(int)eMsgNo.W_LAND_EFF].SetMessage(aWestMsgId, aPosX, aWestPosy );
        }

        if( aEastPrm[0] > (short)WorldMapTerrianeEffectTypeEnum.NONE )
        {
            m_Msg[(int)eMsgNo.E_LAND_EFF].SetMessage(aEastMsgId, aPosX, aEastPosY, aEPercentMonoStr ); //パラメータも入れちゃいます
        }
        else
        {
            m_Msg[(int)eMsgNo.E_LAND_EFF].SetMessage(aEastMsgId, aPosX, aEastPosY );
        }
    }

    /// <summary>
    /// 基本情報の表示更新
    /// </summary>
    void UpdateDetailInfoDisp()
    {
        var aAreaData = ComWorldMap.NetGetAreaInfoDetail;

        //補給量
        int aPosX = 658;
        int aPosY = 237;
        int aVoffset = 32;
        int aAmmoPosY = 196;

        // Integer division turns seconds into whole hours and drops the remainder: 7200 gives 2
        // and 5400 gives 1.
        int aAreaDuration = aAreaData.areaDuration / 60 / 60; //これは秒単位なので時間単位に
        string aStrAreaDuration = aAreaDuration.ToString();
        string aStrPoint = aAreaData.areaPoints.ToString();

        // ただし初回斥候時は、白紙マップから始まるため
        // 拠点情報は "---" になる
        if(ComWorldMap.GetTutoBattle1State() < ComWorldMap.eTUTO_BATTLE_STATE.S2)
        {
            // Before tutorial state S2 the duration and points show "---" instead of numbers; ammo
            // is still shown with its real value.
            aStrAreaDuration = "---";
            aStrPoint = "---";
        }

        // Duration sits at Y 237, target points one 32-pixel step below at Y 269 and ammo above at
        // Y 196, all right-aligned at X 658.
        m_Msg[(int)eMsgNo.BTL_TIME].SetMessage(aStrAreaDuration, aPosX, aPosY );
        m_Msg[(int)eMsgNo.BTL_TIME].SetMsgAnchor(TextAnchor.UpperRight);
        m_Msg[(int)eMsgNo.BTL_TIME].SetMsgColor(AREA_RSL_MSG_COLOR_R, AREA_RSL_MSG_COLOR_G, AREA_RSL_MSG_COLOR_B); //色変更

        //弾薬
        m_Msg[(int)eMsgNo.AMMO].SetMessage(eMsgNum.COM_ARG, aPosX, aAmmoPosY, aAreaData.ammo);
        m_Msg[(int)eMsgNo.AMMO].SetMsgColor(AREA_RSL_MSG_COLOR_R, AREA_RSL_MSG_COLOR_G, AREA_RSL_MSG_COLOR_B); //色変更
        m_Msg[(int)eMsgNo.AMMO].SetMsgAnchor(TextAnchor.UpperRight);

        //中間目標
        m_Msg[(int)eMsgNo.TARGET_POINT].SetMessage(aStrPoint, aPosX, aPosY + aVoffset );
        m_Msg[(int)eMsgNo.TARGET_POINT].SetMsgAnchor(TextAnchor.UpperRight);
        m_Msg[(int)eMsgNo.TARGET_POINT].SetMsgColor(AREA_RSL_MSG_COLOR_R, AREA_RSL_MSG_COLOR_G, AREA_RSL_MSG_COLOR_B); //色変更
    }

    /// <summary>
    /// 補給場面の更新
    /// </summary>
    void UpdateSupportDisp()
    {
        // Two texture swaps on the BASE animation decide how the support bands look; each band
        // gets its N_YOSAHI frame only when its value equals VALID_OTHER_SUPPORT.
        var aAreaData = ComWorldMap.NetGetAreaInfoDetail;

        short aIncomeDefaultFrame = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_SUP.SUP_INCOME.N_NOSAHI;     //通常画像の場合の補給帯フレーム
        // Each ReplaceImageTex call below takes its band's default frame as the first frame
        // argument and the chosen frame as the second, and the two bands use different defaults.
        short aBackupDefaultFrame = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_SUP.SUP_BACKUP.N_YOSAHI;

        //補給入り
        short aIncomeFrame = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_SUP.SUP_INCOME.N_NOSAHI;
        if(aAreaData.supply == ComWorldMap.VALID_OTHER_SUPPORT) aIncomeFrame = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_SUP.SUP_INCOME.N_YOSAHI; //補給部隊がいる

        //後方支援入り
        short aBackupFrame = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_SUP.SUP_BACKUP.N_NOSAHI;
        if(aAreaData.backup == ComWorldMap.VALID_OTHER_SUPPORT) aBackupFrame = (short)nsCAMP_MARCH.camp_march_anm_CM_PINFO_SUP.SUP_BACKUP.N_YOSAHI;//後方支援部隊がいる

        //変更
        m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BASE], aBackupDefaultFrame, aBackupFrame);
        m_RefFlaUI.ReplaceImageTex(m_Anm[(int)eAnmNo.BASE], aIncomeDefaultFrame, aIncomeFrame);
    }

    /// <summary>
    /// 更新(MonoBehavior)
    /// </summary>
	protected override void OnUpdate () 
    {
        //OKが押されたのかどうか調べて次のシーケンスに行く
        this.UpdateDialog();
	}

    /// <summary>
    /// 表示を更新する(MonoBehavior)
    /// </summary>
    protected override void OnEnableUpdate()
    {
        //メッセージ表示
        foreach (var aMsg in m_Msg) aMsg.SetDrawFlag(true);

        // Everything is made visible before the updaters run, so any updater that hides a slot,
        // such as the survey count or the tutorial reward texts, must run after this.
        foreach (var aAnm in m_Anm) m_RefFlaUI.SetDrawFlag(aAnm, true);

        //領土情報の更新
        if(ComWorldMap.NetGetAreaInfoDetail != null)
        {
            // These five run only once detail data is present; otherwise only the visibility flags
            // above change.
            this.UpdateRewardWindowDisp();
            this.UpdateMessageDisp();
            this.UpdateDetailInfoDisp();
            this.UpdateLandEffectDisp();
            this.UpdateSupportDisp();
        }
    }

    /// <summary>
    /// 表示を消す(MonoBehavior)
    /// </summary>
    protected override void OnDisableUpdate()
    {
        //メッセージ非表示
        foreach (var aMsg in m_Msg) aMsg.SetDrawFlag(false);

        // Mirrors OnEnableUpdate by hiding every message and animation; no text or data is
        // cleared.
        foreach (var aAnm in m_Anm) m_RefFlaUI.SetDrawFlag(aAnm, false);
    }

    /// <summary>
    /// 表示情報の更新
    /// </summary>
    void UpdateMessageDisp()
    {
        //種別のメッセージID
        eMsgNum[] aMsgList = new eMsgNum[]
        {
            eMsgNum.MSG_MRC_TRNNAME_00,
            eMsgNum.MSG_MRC_TRNNAME_01,
            eMsgNum.MSG_MRC_TRNNAME_02,
            eMsgNum.MSG_MRC_TRNNAME_03,
            eMsgNum.MSG_MRC_TRNNAME_04,
            eMsgNum.MSG_MRC_TRNNAME_05,
            eMsgNum.MSG_MRC_TRNNAME_06,
            eMsgNum.MSG_MRC_TRNNAME_07,
        };
        //----------------------------------------------------------
        //Server側→eMapSectionTypeEnum
        //----------------------------------------------------------
        //マップ場所サンプル
        //		0:城下町(マップ情報取得では固定の値が入ります)
        //		1:沼地
        //		2:納骨堂
        //		3:全部入
        //		Server側→eMapSectionTypeEnum
        //----------------------------------------------------------

        short aAreaId = (short)ComWorldMap.GetLastSelectNetAreaId();
        // The map section from GetBattleAreaMapData(areaId, 0) indexes the eight-entry terrain
        // name list, so it must fall in 0 to 7.
        short aMapSection = (short)ComGame.GetBattleAreaMapData( aAreaId, 0 );

        string aAreaName = ComWorldMap.GetAreaName(aAreaId);
        
        // The name is right-aligned and coloured, while the stage type below it at Y 148 keeps the
        // default anchor and colour.
        m_Msg[(int)eMsgNo.AREA_NAME].SetMessage(aAreaName, 628, 120); //ハードコード
        m_Msg[(int)eMsgNo.AREA_NAME].SetMsgAnchor(TextAnchor.UpperRight); //右寄せ
        m_Msg[(int)eMsgNo.AREA_NAME].SetMsgColor(AREA_RSL_MSG_COLOR_R, AREA_RSL_MSG_COLOR_G, AREA_RSL_MSG_COLOR_B); //色変更

        m_Msg[(int)eMsgNo.STAGE_TYPE].SetMessage(aMsgList[aMapSection], 628, 148); //ハードコード
    }

    /// <summary>
    /// GUIの表示を更新する(MonoBehavior)
    /// </summary>
    protected override void OnGUIUpdate()
    {
    }

    /// <summary>
    /// ダイアログの更新
    /// </summary>
    void UpdateDialog()
    {
        //アンケートの表示
        if (ComWorldMap.Seq == ComWorldMap.eSeq.AREA_DETAIL_FOR_SURVEY)
        {
            // Only in the survey sequence: pressing OK in the info dialog moves to TO_SURVEY_MAIL
            // with a fade out and sets the next and previous menu scenes.
            if (Common.InfoDialog.IsPressedOKButton() == true)
            {
                //アンケートOKが押された場合、アンケートへ行く
                this.SetNextSequence(ComWorldMap.eSeq.TO_SURVEY_MAIL, ComWorldMap.eChangeSeqFadeType.USE_FADE_OUT);
                //マップシーン=ワールドマップ
                MenuData.NextScene = MenuData.eScene.MESSAGE_MAIL_REPORT;
                MenuData.PrevScene = MenuData.eScene.WORLD_MAP_QUESTIONARY;
            }
        }
    }

    /// <summary>
    /// 通信完了時の処理
    /// </summary>
    public override void OnNetRecvComplete()
    {
        // These defaults stay 0 and empty outside the survey sequence, where no dialog is opened.
        int aAreaId = 0;
        int aEndTime = 0;
        string aEndTimeStrDateTime = string.Empty;

        if (ComWorldMap.Seq == ComWorldMap.eSeq.AREA_DETAIL_FOR_SURVEY)
        {
            aAreaId = ComWorldMap.GetLastSelectNetAreaId();
            // The end time comes from NetSelectNextBattleArea, not from the area detail;
            // GetDateString turns it into text, which is passed with the area id as the dialog
            // arguments.
            aEndTime = ComWorldMap.NetSelectNextBattleArea.endTime; //めんどくさいのでこれ借りる
            aEndTimeStrDateTime = Common.GetDateString(aEndTime); //文字列化

            //詳細情報を出す
            //アンケート対応
            if (ComWorldMap.Seq == ComWorldMap.eSeq.AREA_DETAIL_FOR_SURVEY)
            {
                Common.InfoDialog.OpenDialog(ComInfoDialog.eType.MRC_SURVERY_COMP, new object[] { aAreaId, aEndTimeStrDateTime });
            }
        }
    }

    /// <summary>
    /// 通信でエラーが起こった時
    /// </summary>
    public override void OnNetError(nsNetBase.ComNetBaseParam hParamBase)
    {
        //NETERROR_MRC_OUTSIDE_ALLOW_TIMEの時で、
        //アンケートでネット接続エラーが起こっている
        if (hParamBase.result == (int)nsCOMMON.common_web_data.eNET_ERROR_NO.NETERROR_MRC_OUTSIDE_ALLOW_TIME)
        {
            // Only two error results open a dialog here: the outside-allowed-time result opens the
            // date-limit dialog and the war-invalid result opens the war-end dialog, while other
            // results get no handling in this method.
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.MRC_SURVERY_DATE_LIMIT_OVER);
        }
        else if (hParamBase.result == (int)nsCOMMON.common_web_data.eNET_ERROR_NO.NETERROR_MRC_WAR_INVALID)
        {
            Common.InfoDialog.OpenDialog(ComInfoDialog.eType.MRC_SURVERY_INVALID_WAR_END);
        }
    }
}
