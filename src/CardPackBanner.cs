/*
 * Builds and draws one card-pack entry of the shop list from a server pack record. setup parses
 * the record's image ID, which picks a Normal or Banner layout. It then fills a
 * StrongholdAreaListElementLayout with a background, a buy button and, depending on layout and
 * terms, a name, a detail button, a remaining count, detail text, price, possession line, rarity
 * stars and a first-purchase badge, each at fixed offsets. Button presses come back through
 * OnPushBuyButton and OnPushDetail, which pass the stored pack to delegates the owner sets. The
 * enable properties restyle elements that setup created, so setup must run before them, and OnGUI
 * draws the layout at Position.
 */
using UnityEngine;

//ガチャセット
public class CardPackBanner
{
    /// <summary>
    /// Visual style of an entry; it is never stored, but computed from the image ID by LayoutType.
    /// </summary>
    public enum enLayoutType
    {
        Normal = 0,
        Banner = 1,
    }

    //ガチャID
    int                         m_imageID;

    //buy button
    bool                        m_bBuyButtonEnable;

    //detail button
    bool                        m_bDetailButtonEnable;

    /// <summary>
    /// Screen offset for the whole entry; only OnGUI reads it, so changing it moves every element
    /// without rebuilding the layout.
    /// </summary>
    Vector2                     m_Position;

    /// <summary>
    /// Pack record from the last setup call; the same object goes to both press delegates and is
    /// read by the button position helper.
    /// </summary>
    nsStronghold.StrongholdNetCardPack m_CardPackData;

    //購入ボタン押された
    public delegate void PushBuyButton( nsStronghold.StrongholdNetCardPack _pack );

    /// <summary>
    /// Invoked by OnPushBuyButton; while null, presses on the buy button do nothing.
    /// </summary>
    PushBuyButton               m_PushBuyButtonDelegate;

    //詳細ボタン押された
    public delegate void PushDetailButton( nsStronghold.StrongholdNetCardPack _pack );

    /// <summary>
    /// Invoked by OnPushDetail; while null, presses on the detail button do nothing.
    /// </summary>
    PushDetailButton            m_PushDetailButtonDelegate;

    /// <summary>
    /// Owns every element setup creates; setup empties it first, so a repeat call rebuilds the
    /// entry instead of stacking elements.
    /// </summary>
    StrongholdAreaListElementLayout m_Layout;

    //セット名
    StrongholdAreaListElementMessage m_PackName;

    //購入
    StrongholdAreaListElementButton m_PackBuyButton;

    //詳細
    StrongholdAreaListElementButton m_PackDetailButton;

    /// <summary>
    /// Drawn in place of the detail button while detail is disabled; stays null in banner mode.
    /// </summary>
    StrongholdAreaListElementImage m_PackDetailDisable;

    //コンストラクタ
    public CardPackBanner()
    {
        // The layout exists from construction so setup can clear and refill it; both flags start
        // true, but UpdateButtonEnable applies them only when a setter runs.
        m_Layout = new StrongholdAreaListElementLayout();
        m_bBuyButtonEnable = true;
        m_bDetailButtonEnable = true;
    }

    /// <summary>
    /// Picks the buy button offset, which anchors the name, stars, detail button and count. Image
    /// IDs 2 and 3 (Normal layout) use x 19, others x 9. A remainPurchaseNumber of -1, which also
    /// hides the remaining count text, moves the button lower: Normal y 25 instead of 10, Banner y
    /// 18 instead of 6. Reads m_CardPackData, so the pack must be stored first.
    /// </summary>
    Vector2 getBannerButtonImagePosition()
    {
        if( m_imageID == 2 || m_imageID == 3 )
        {
            if( m_CardPackData.remainPurchaseNumber != -1 )
            {
                return new Vector2( 19f, 10f );
            }
            else
            {
                return new Vector2( 19f, 25f );
            }
        }
        else
        {
            if( m_CardPackData.remainPurchaseNumber != -1 )
            {
                return new Vector2( 9f, 6f );
            }
            else
            {
                return new Vector2( 9f, 18f );
            }
        }
    }

    //セットアップ
    public void setup( int _tab, nsStronghold.StrongholdNetCardPack _netPack )
    {
        // termsType 3 marks banner mode: no detail button, no remaining count in Banner layout,
        // and a rank line instead of a price. This is separate from LayoutType, which comes from
        // the image ID.
        bool bBannerMode = _netPack.termsType == 3;

        // Stored first because getBannerButtonImagePosition and the later steps read the field,
        // not the parameter.
        m_CardPackData = _netPack;

        //レイアウトの設定
        m_Layout.RemoveElementAll();

        //イメージIDの設定
        int imageID = 0;
        try
        {
            // A non-numeric string throws and falls back to 2; 0, 1 and values above 32 are also
            // replaced by 2. Example: "7" stays 7 and gives Banner layout, "40" becomes 2 and
            // gives Normal.
            imageID = int.Parse( m_CardPackData.image );
            if( imageID == 0 || imageID == 1 || imageID > 32 ){
                nsCommon.ComDebugLog.LogWarning( "error image ID = " + imageID );
                imageID = 2;
            }
        }
        catch( System.Exception ){
            nsCommon.ComDebugLog.LogWarning( "error integer imageID" );
            imageID = 2;
        }
        // Must be set before LayoutType is read below, since that property is computed from this
        // field.
        m_imageID = imageID;

        //背景
        StrongholdAreaListElementImage backImage = new StrongholdAreaListElementImage();
        // Normal uses CARDSHOP entry 13 as background; both other branches load entry 15, so
        // banner mode makes no difference here.
        if( LayoutType == enLayoutType.Normal ) {
            Texture2D tex = null;
            nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
            tex = assetsContainer.Data( 13 ).Load() as Texture2D;
            backImage.Initialize( tex );
        }
        else if( _netPack.termsType == 3 )
        {
            Texture2D tex = null;
            nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
            tex = assetsContainer.Data( 15 ).Load() as Texture2D;
            backImage.Initialize( tex );
        }
        else
        {
            Texture2D tex = null;
            nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
            tex = assetsContainer.Data( 15 ).Load() as Texture2D;
            backImage.Initialize( tex );
        }
        m_Layout.AddElement( backImage, new Vector2( 0, 0 ) );

        // Computed once; every later position tied to the buy button is offset from this value.
        Vector2 bannerButtonPos = getBannerButtonImagePosition();

        //buy buttonimage
        Texture2D nml,hov;
        // IDs 2 and 3 take normal and hover textures from CARDSHOP entries 0/1 and 2/3. Any other
        // ID loads them from the GACHA_PNG asset bundle by a name holding the ID as two digits,
        // e.g. ID 7 gives GachaPng/cd_shop_banner07_nml_pack and
        // GachaPng/cd_shop_banner07_hov_pack.
        if( imageID == 2 )
        {
            nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
            nml = assetsContainer.Data( 0 ).Load() as Texture2D;
            hov = assetsContainer.Data( 1 ).Load() as Texture2D;
        }
        else if( imageID == 3 )
        {
            nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
            nml = assetsContainer.Data( 2 ).Load() as Texture2D;
            hov = assetsContainer.Data( 3 ).Load() as Texture2D;
        }
        else
        {
            nml = nsCommon.ComAssetBundle.ComAssetBundleInitData( "GachaPng/cd_shop_banner" + imageID.ToString( "00" ) + "_nml_pack", nsAssetBundle.AssetBundleDef.GetTop( nsAssetBundle.AssetBundleDef.eDataTbl.GACHA_PNG ) ) as Texture2D;
            hov = nsCommon.ComAssetBundle.ComAssetBundleInitData( "GachaPng/cd_shop_banner" + imageID.ToString( "00" ) + "_hov_pack", nsAssetBundle.AssetBundleDef.GetTop( nsAssetBundle.AssetBundleDef.eDataTbl.GACHA_PNG ) ) as Texture2D;
        }

        //buy button
        StrongholdAreaListElementButton packButton = new StrongholdAreaListElementButton();
        packButton.Initialize( nml, hov );
        packButton.SetPushContactDelegate( new StrongholdAreaListElementButton.PushContactDelegate( OnPushBuyButton ), null );
        packButton.DisableDisp = StrongholdAreaListElementButton.enDisableDisp.SimpleTexture;
        // Kept so UpdateButtonEnable can switch it later.
        m_PackBuyButton = packButton;
        m_Layout.AddElement( packButton, bannerButtonPos );

        //通常
        if( LayoutType == enLayoutType.Normal )
        {
            //セット名
            StrongholdAreaListElementMessage packName = new StrongholdAreaListElementMessage();
            packName.GetMessage().SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_NAME, 0, 0, m_CardPackData.name );
            packName.GetMessage().SetFontSize( 25 );
            packName.GetMessage().SetMsgColor( 0, 0, 0 );
            packName.GetMessage().SetMsgAnchor( TextAnchor.UpperCenter );
            packName.GetMessage().SetMsgAlign( TextAlignment.Center );
            // Centred 143 right of and 10 below the buy button, e.g. a button at (19,10) puts the
            // name at (162,20).
            m_Layout.AddElement( packName, new Vector2(bannerButtonPos.x+143,bannerButtonPos.y+10) );
            m_PackName = packName;
        }

        //詳細
        if( !bBannerMode )
        {
            Vector2 buttonPos = Vector2.zero;

            //detail image
            Texture2D detailNml = null;
            Texture2D detailHov = null;
            Texture2D detailDis = null;
            // The special tab uses CARDSHOP entries 4, 5 and 8 for normal, hover and disabled
            // textures; every other tab uses 6, 7 and 10.
            if( _tab == StrongholdCardShop.TAB_SPECIAL )
            {
                nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
                detailNml = assetsContainer.Data( 4 ).Load() as Texture2D;
                detailHov = assetsContainer.Data( 5 ).Load() as Texture2D;
                detailDis = assetsContainer.Data( 8 ).Load() as Texture2D;
            }
            else
            {
                nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
                detailNml = assetsContainer.Data( 6 ).Load() as Texture2D;
                detailHov = assetsContainer.Data( 7 ).Load() as Texture2D;
                detailDis = assetsContainer.Data( 10 ).Load() as Texture2D;
            }

            // Normal sets the detail button at x 301 level with the buy button; Banner sets it at
            // x 331, 57 below the buy button.
            if( LayoutType == enLayoutType.Normal ) {
                buttonPos = new Vector2( 301, bannerButtonPos.y );
            }
            else {
                buttonPos = new Vector2( 331f, bannerButtonPos.y+57f );
            }

            StrongholdAreaListElementButton detailButton = new StrongholdAreaListElementButton();
            detailButton.Initialize( detailNml, detailHov );
            detailButton.SetPushContactDelegate( new StrongholdAreaListElementButton.PushContactDelegate( OnPushDetail ), null );
            detailButton.DisableDisp = StrongholdAreaListElementButton.enDisableDisp.SimpleTexture;
            m_Layout.AddElement( detailButton, buttonPos );
            m_PackDetailButton = detailButton;

            // The disabled image sits on the same spot and starts hidden; UpdateButtonEnable swaps
            // it with the button.
            if( detailDis != null ){
                StrongholdAreaListElementImage detailDisableImage = new StrongholdAreaListElementImage();
                detailDisableImage.Initialize( detailDis );
                detailDisableImage.isVisible = false;
                m_Layout.AddElement( detailDisableImage, buttonPos );
                m_PackDetailDisable = detailDisableImage;
            }
        }

         // The count shows only when it is not -1. Normal places it at a fixed y of 95 under the
         // name; Banner places it at (174,141) and leaves it out in banner mode.
         if( LayoutType == enLayoutType.Normal ) {
             //購入表示回数
             if( m_CardPackData.remainPurchaseNumber != -1 )
             {
                 StrongholdAreaListElementMessage remainCount = new StrongholdAreaListElementMessage();
                 remainCount.GetMessage().SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_REM_COUNT, 0, 0, m_CardPackData.remainPurchaseNumber.ToString() );
                 remainCount.GetMessage().SetMsgColor( 255, 255, 255 );
                 remainCount.GetMessage().SetMsgAnchor( TextAnchor.UpperCenter );
                 remainCount.GetMessage().SetMsgAlign( TextAlignment.Center );
                 m_Layout.AddElement( remainCount, new Vector2(bannerButtonPos.x+143, 95f) );
             }
         }
         else if( m_CardPackData.remainPurchaseNumber != -1 && !bBannerMode )
         {
             StrongholdAreaListElementMessage remainCount = new StrongholdAreaListElementMessage();
             remainCount.GetMessage().SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_BUY_REM_COUNT, 0, 0, m_CardPackData.remainPurchaseNumber.ToString() );
             remainCount.GetMessage().SetMsgColor( 255, 255, 255 );
             remainCount.GetMessage().SetMsgAnchor( TextAnchor.UpperCenter );
             remainCount.GetMessage().SetMsgAlign( TextAlignment.Center );
             m_Layout.AddElement( remainCount, new Vector2( 174f, 141f ) );
         }

        //詳細
        StrongholdAreaListElementMessage detailMessage = new StrongholdAreaListElementMessage();
        // Detail text is set as a raw string rather than a message enum, with no extra line
        // spacing; it sits at (387,40) in Normal and (407,59) in Banner.
        detailMessage.GetMessage().SetMessage( m_CardPackData.detail, 0, 0 );
        detailMessage.GetMessage().SetLineSpace( 0 );
        detailMessage.GetMessage().SetMsgAnchor( TextAnchor.MiddleLeft );
        detailMessage.GetMessage().SetMsgAlign( TextAlignment.Left );
        detailMessage.GetMessage().SetMsgColor( 255, 255, 255 );
        if( LayoutType == enLayoutType.Normal ) {
            m_Layout.AddElement( detailMessage, new Vector2( 387, 40f ) );
        }
        else {
            m_Layout.AddElement( detailMessage, new Vector2( 407f, 59f ) );
        }

        //価格
        StrongholdAreaListElementMessage priceMessage = new StrongholdAreaListElementMessage();
        // Price text by termsType: 0 uses the TP message, 1 the GP message or its first-purchase
        // form when firstFlg is 1, 3 a rank line, and 2 or any other value the ticket message with
        // termsName and termsValue.
        if( m_CardPackData.termsType == 0 ){
            priceMessage.GetMessage().SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_TP, 0, 0, m_CardPackData.termsValue );
        }
        else if( m_CardPackData.termsType == 1 ){
            if( m_CardPackData.firstFlg == 1 ) {
                priceMessage.GetMessage().SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_GP_FIRST, 0, 0, m_CardPackData.termsValue );
            }
            else {
                priceMessage.GetMessage().SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_GP, 0, 0, m_CardPackData.termsValue );
            }
        }
        else if( bBannerMode ){
            // A rank of 999 is shown as MAX; any other value as its number.
            string rankString = _netPack.boxGachaRank != 999 ? _netPack.boxGachaRank.ToString() : "MAX";
            priceMessage.GetMessage().SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_RANK, 0, 0, "貢献報酬ランク\u3000", rankString );
        }
        else{
            priceMessage.GetMessage().SetMessage( nsMsgEnum.MsgEnumData.eMsgNum.MSG_CARD_PACK_PRICE_TICKET, 0, 0, m_CardPackData.termsName, m_CardPackData.termsValue );
        }
        priceMessage.GetMessage().SetMsgAnchor( TextAnchor.UpperCenter );
        priceMessage.GetMessage().SetMsgAlign( TextAlignment.Center );
        // Banner entries are 40 taller (Size 170 against 130), so the price sits 39 lower there
        // (117 against 78).
        if( LayoutType == enLayoutType.Normal ) {
            m_Layout.AddElement( priceMessage, new Vector2( 560, 78f ) );
        }
        else {
            m_Layout.AddElement( priceMessage, new Vector2( 560, 117f ) );
        }

        // termsType 2 adds the held count, with a fixed label and suffix, in green 24 below the
        // price line.
        if (m_CardPackData.termsType == 2) {
            StrongholdAreaListElementMessage priceMessage1 = new StrongholdAreaListElementMessage();
            priceMessage1.GetMessage().SetMessage("所持枚数\u3000" + _netPack.termsPossession + "枚", 0, 0);
            priceMessage1.GetMessage().SetMsgAnchor(TextAnchor.UpperCenter);
            priceMessage1.GetMessage().SetMsgAlign(TextAlignment.Center);
            priceMessage1.GetMessage().SetMsgColor(0, 170, 0);
            if (LayoutType == enLayoutType.Normal) {
                m_Layout.AddElement(priceMessage1, new Vector2(560, 102f));
            }
            else {
                m_Layout.AddElement(priceMessage1, new Vector2(560, 141f));
            }
        }
        // termsType 3 adds the held point total the same way, with no suffix.
        if (m_CardPackData.termsType == 3) {
            StrongholdAreaListElementMessage priceMessage1 = new StrongholdAreaListElementMessage();
            priceMessage1.GetMessage().SetMessage("所持ポイント\u3000" + _netPack.termsPossession, 0, 0);
            priceMessage1.GetMessage().SetMsgAnchor(TextAnchor.UpperCenter);
            priceMessage1.GetMessage().SetMsgAlign(TextAlignment.Center);
            priceMessage1.GetMessage().SetMsgColor(0, 170, 0);
            if (LayoutType == enLayoutType.Normal) {
                m_Layout.AddElement(priceMessage1, new Vector2(560, 102f));
            }
            else {
                m_Layout.AddElement(priceMessage1, new Vector2(560, 141f));
            }
        }

        //レア度
        if( LayoutType == enLayoutType.Normal ) {
            // Stars are centred on x 200, 43 below the buy button's y.
            Vector2 startPos = new Vector2( 200, bannerButtonPos.y+43 );
            float width = 0.0f;

            Texture2D staTex = null;
            nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
            staTex = assetsContainer.Data( 12 ).Load() as Texture2D;

            // Row width is one texture width per star, capped at 124, so a high rarity squeezes
            // stars together rather than widening the row.
            width = staTex.width * m_CardPackData.rarity;

            if( width > 124f ) width = 124f;

            for( int i = 0; i < m_CardPackData.rarity; i++ )
            {
                StrongholdAreaListElementImage staImage = new StrongholdAreaListElementImage();
                staImage.Initialize( staTex );

                Vector2 offset = Vector2.zero;
                // Star i starts at i times width/rarity, shifted left by half the row. Example: a
                // 20-wide texture and rarity 5 give width 100, offsets -50, -30, -10, 10, 30, so x
                // runs 150 to 230. Rarity 8 gives 160, capped to 124, step 15.5. With rarity 0 the
                // loop never runs, so the division is not reached.
                offset.x = ( ( width / (float)m_CardPackData.rarity ) * (float)i ) - width * 0.5f;
                offset += startPos;

                m_Layout.AddElement( staImage, offset );
            }
        }


        // firstFlg 1 adds the CARDSHOP entry 16 badge at (376,67) in Normal or (403,109) in
        // Banner.
        if( m_CardPackData.firstFlg == 1 )
        {
            Texture2D first = null;
            nsResource.UnityResourceBase assetsContainer = nsCommon.Common.GetResources().Container( UnityResources.eType.CARDSHOP );
            first = assetsContainer.Data( 16 ).Load() as Texture2D;

            StrongholdAreaListElementImage remainImage = new StrongholdAreaListElementImage();
            remainImage.Initialize( first );
            if( LayoutType == enLayoutType.Normal ) {
                m_Layout.AddElement( remainImage, new Vector2( 376, 67f ) );
            }
            else {
                m_Layout.AddElement( remainImage, new Vector2( 72 + 5 + 326, 109f ) );
            }
        }
    }

    //-----------------------------------------------------------------------
    //event
    //-----------------------------------------------------------------------
    void OnPushBuyButton( object _org )
    {
        // The button's argument is ignored; the delegate receives the pack from the last setup.
        if( m_PushBuyButtonDelegate != null )
        {
            m_PushBuyButtonDelegate( m_CardPackData );
        }
    }

    /// <summary>
    /// The handler is read only at press time, so it can be set before or after setup.
    /// </summary>
    public void SetPushBuyButtonDelegate( PushBuyButton _delegate )
    {
        m_PushBuyButtonDelegate = _delegate;
    }

    void OnPushDetail( object _org )
    {
        if( m_PushDetailButtonDelegate != null )
        {
            m_PushDetailButtonDelegate( m_CardPackData );
        }
    }

    public void SetPushDetailButtonDelegate( PushDetailButton _delegate )
    {
        m_PushDetailButtonDelegate = _delegate;
    }

    //-----------------------------------------------------------------------
    //enable
    //-----------------------------------------------------------------------
    public bool isBuyButtonEnable
    {
        get { return m_bBuyButtonEnable; }
        set 
        {
            // Setting either flag reapplies both through UpdateButtonEnable, which uses the buy
            // button without a null check, so set these only after setup.
            m_bBuyButtonEnable = value;
            UpdateButtonEnable();
        }
    }

    public bool isDetailButtonEnable
    {
        get { return m_bDetailButtonEnable; }
        set
        {
            m_bDetailButtonEnable = value;
            UpdateButtonEnable();
        }
    }

    /// <summary>
    /// This uses the buy button, the detail button, its disable image and the name from setup.
    /// Banner mode sets no detail button, and the disable image is set only when its texture
    /// loaded. Banner layout sets no pack name. A detail button or pack name that setup did not
    /// create is skipped.
    /// </summary>
    void UpdateButtonEnable()
    {
        //購入ボタンの有効化
        if( m_bBuyButtonEnable ) m_PackBuyButton.isEnable = true;
        else m_PackBuyButton.isEnable = false;

        //詳細ボタンの有効化
        if( m_bDetailButtonEnable )
        {
            if( m_PackDetailButton != null )
            {
                m_PackDetailButton.isVisible = true;
                m_PackDetailButton.isEnable = true;
                m_PackDetailDisable.isVisible = false;
            }

            if( m_PackName != null ) m_PackName.GetMessage().SetMsgColor( 0, 0, 0 );
        }
        else
        {
            if( m_PackDetailButton != null )
            {
                m_PackDetailButton.isVisible = false;
                m_PackDetailButton.isEnable = false;
                m_PackDetailDisable.isVisible = true;
            }

            // Disabling detail also tints the pack name (186,141,94), so the name colour follows
            // the detail flag, not the buy flag.
            if( m_PackName != null ) m_PackName.GetMessage().SetMsgColor( 186, 141, 94 );
        }
    }

    //-----------------------------------------------------------------------
    //表示位置
    //-----------------------------------------------------------------------
    public Vector2 Position
    { 
        get { return m_Position; }
        set { m_Position = value; }
    }

    public Vector2 Size
    { 
        get {
            if( LayoutType == enLayoutType.Normal ) {
                // Banner entries are 40 taller; the height follows LayoutType, so it matches the
                // drawn entry only after setup.
                return new Vector2( 279	, 130 );
            }
            else {
                return new Vector2( 279, 170 );
            }
        }
    }

    public enLayoutType LayoutType
    {
        get
        { 
            // Before setup m_imageID is 0, so this reports Normal; after setup only 2 and 3 give
            // Normal, since 0 and 1 are replaced.
            if( m_imageID == 0 || m_imageID == 1 || m_imageID == 2 || m_imageID == 3 ) {
                return enLayoutType.Normal;
            }
            else {
                return enLayoutType.Banner;
            }
        }

    }

    public StrongholdAreaListElementLayout Layout
    {
        get
        {
            return m_Layout;
        }
    }

    //-----------------------------------------------------------------------
    //  描画
    //-----------------------------------------------------------------------
    public void OnGUI()
    {
        // Draws without a scroll view.
        OnGUI( null );
    }

    //-----------------------------------------------------------------------
    //  描画
    //-----------------------------------------------------------------------
    public void OnGUI( nsGUI.ScrollGUI _scroll )
    {
        // GUI.color is saved and restored so colour changes made while drawing the layout do not
        // carry into later GUI calls.
        Color color = GUI.color;

        stStrongholdAreaDrawData    drawData;
        drawData = new stStrongholdAreaDrawData();
        drawData.pos = m_Position;
        // The entry draws as enabled or disabled following the current GUI.enabled state.
        drawData.bEnable = GUI.enabled;
        drawData.scroll = _scroll;
        m_Layout.OnGUI( drawData );

        GUI.color = color;
    }
}
