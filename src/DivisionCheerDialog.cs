/*
 * Shows a modal dialog for sending a division cheer with a short comment, either to one member or
 * to every member not yet cheered, followed by a completion panel. The caller runs Load once, then
 * Instance to create the single prefab held in the static mObj, then GetComponent to reach this
 * script, then Initialize to set the type, target and textures before Start builds the messages.
 * Update drives a fade state machine. After Send, it waits for the network queue to drain before
 * showing the result or closing. The outcome is published through the static Result, which
 * outlives the destroyed object, so the opener can poll it.
 */
using UnityEngine;
using System.Collections;

public class DivisionCheerDialog : MonoBehaviour {

    /// <summary>
    /// Layout positions in GUI coordinates. MSG_* offsets are added to DIALOG_X/DIALOG_Y or
    /// DIALOG_COMPLETE_X/Y where they are used, while the input field, check box, separator and
    /// button positions are used as absolute values.
    /// </summary>
    public const int DIALOG_X = 176;
    public const int DIALOG_Y = 104;

    public const int SEPARATOR_X = 176;
    public const int SEPARATOR_Y = 309;

    public const int INPUT_X = 190;
    public const int INPUT_Y = 208;

    public const int BUTTON_SEND_X = 254;
    public const int BUTTON_SEND_Y = 312;

    public const int BUTTON_CANCEL_X = 440;
    public const int BUTTON_CANCEL_Y = 312;

    public const int CHECK_BOX_X = 221;
    public const int CHECK_BOX_Y = 269;

    public const int MSG_MAIN_X = 224;
    public const int MSG_MAIN_Y = 32;

    public const int MSG_TEMPLATE_X = 81;
    public const int MSG_TEMPLATE_Y = 174;

    public const int MSG_COMPLETE_X = 224;
    public const int MSG_COMPLETE_Y = 32;
    public const int MSG_GETTP_X = 224;
    public const int MSG_GETTP_Y = 58;

    public const int DIALOG_COMPLETE_X = 176;
    public const int DIALOG_COMPLETE_Y = 142;

    public const int DIALOG_COMPLETE_CHECK_X = 220;
    public const int DIALOG_COMPLETE_CHECK_Y = 234;

    public const int MSG_NO_DIALOG_X = 85;
    public const int MSG_NO_DIALOG_Y = 102;

    public const int BUTTON_OK_X = 346;
    public const int BUTTON_OK_Y = 274;

    /// <summary>
    /// Hit area of the invisible check box button, offset from the check box texture corner so the
    /// tap target is larger than the drawn box. For the main dialog it starts at (213, 259) and
    /// spans 68×52.
    /// </summary>
    public const int CHECK_HIT_X = -8;
    public const int CHECK_HIT_Y = -10;
    public const int CHECK_HIT_WIDTH = 68;
    public const int CHECK_HIT_HEIGHT = 52;

    /// <summary>
    /// Update switches mType to COMPLETE once the sends have finished, which makes Draw show the
    /// result panel instead of the input panel.
    /// </summary>
    public enum eDialogType {
        CHEER = 0,
        COMMENT,
        CHEER_ALL,   // 一括敬礼
        COMPLETE,
    }

    /// <summary>
    /// NO_CHANGE while the dialog is undecided. PRESS_SEND is set both for a normal finish and
    /// after a server error; PRESS_CANCEL is set only by the close button.
    /// </summary>
    public enum eResult {
        NO_CHANGE,
        PRESS_SEND,
        PRESS_CANCEL,
    }

    public const float FADE_TIME = 0.3f;
    /// <summary>
    /// OPEN fades mAlpha up and then goes IDLE. CLOSE fades it down and then goes IDLE. CLOSE_WAIT
    /// is the completion panel state: it fades back up and closes once mWaitComplete is set again.
    /// </summary>
    public enum eFadeState {
        IDLE,
        OPEN,
        CLOSE,
        CLOSE_WAIT,
    }

    private Texture2D[] mTextureList;
    private GuiMessage[] mMessage;
    private string mComment;
    private bool mCheckBox;
    /// <summary>
    /// Static so the opener can still read the outcome after CloseDialog has destroyed this object.
    /// Initialize resets it to NO_CHANGE.
    /// </summary>
    private static eResult mResult = eResult.NO_CHANGE;

    private eFadeState mFadeState;
    private float mAlpha;

    private eDialogType mType;
    private string mUserName;
    private int mUserId;
    /// <summary>
    /// Number of cheer requests sent by the last Send. The completion message multiplies the
    /// per-cheer TP by it.
    /// </summary>
    private int mCheerCount;
    /// <summary>
    /// Set by Send while requests are in flight, and again by OK on the completion panel. It blocks
    /// the input buttons and tells Update which step comes next.
    /// </summary>
    private bool mWaitComplete;

    /// <summary>
    /// NG word counter. 0 means no NG word dialog; Send sets it to 1 on an NG word hit. Draw then
    /// increments it on each GUI pass. Above 3, OnGUI stops drawing and only polls the info
    /// dialog's OK button, which resets it to 0.
    /// </summary>
    private int mNgWordDialogWait;
    /// <summary>
    /// Static, so the skip choice made with the completion check box carries over to later dialogs.
    /// When set, the completion panel is skipped and the dialog closes right after the sends.
    /// </summary>
    private static bool mCheerSkipFlag;
    /// <summary>
    /// Time of the last completed cheer, kept across dialog instances for IsSkipReset.
    /// </summary>
    private static System.DateTime mOldCheerDateTime;
    private static GameObject mObj = null;


    public static eResult Result {
        get { return mResult; }
    }

    public string Comment {
        get { return mComment; }
    }

    public bool CheckBox {
        get { return mCheckBox; }
    }

    /// <summary>
    /// Must be called right after Instance and GetComponent, because Start reads mType and
    /// mUserName. The comment starts as the cheer message saved in options, or as the default
    /// message text when none is saved.
    /// </summary>
    public void Initialize(eDialogType type, int userId, string userName) {
        if(mTextureList == null) {
            // The array is created once. Its entries are then filled from the already loaded
            // DIVISION_CHEER_DIALOG container, one for each eObject index below NUM.
            mTextureList = new Texture2D[(int)UnityResources.DivisionCheerDialog.eObject.NUM];
        }
        for(int i = 0; i < (int)UnityResources.DivisionCheerDialog.eObject.NUM; i++) {
            mTextureList[i] = nsCommon.Common.GetResources().Container(UnityResources.eType.DIVISION_CHEER_DIALOG).Data((short)i).Obj as Texture2D;
        }
        mResult = eResult.NO_CHANGE;
        mFadeState = eFadeState.OPEN;

        if(nsCommon.ComOption.GetCheerMessage() != string.Empty) {
            mComment = nsCommon.ComOption.GetCheerMessage();
        }else {
            mComment = nsCommon.Common.GetMessageLoader().GetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_DEFAULT);
        }
        mUserId = userId;
        mUserName = userName;
        mType = type;
        mWaitComplete = false;
        mNgWordDialogWait = 0;
        nsCommon.Common.GetComSound().SetWindowOn();
    }

    // 読み込み
    public static void Load() {
        // Loads NUM+2 entries: the NUM textures, the dialog prefab at index NUM that Instance
        // uses, and one more entry after it.
        for(short i = 0; i < (short)UnityResources.DivisionCheerDialog.eObject.NUM + 2; i++) {
            nsCommon.Common.GetResources().Container(UnityResources.eType.DIVISION_CHEER_DIALOG).Data(i).Load(string.Empty, -1);
        }
    }

    // Prefabの追加
    public static GameObject Instance() {
        // Only one dialog exists at a time. Repeated calls return the same object until Destroy
        // clears mObj.
        if(mObj == null) {
            mObj = Instantiate(nsCommon.Common.GetResources().Container(UnityResources.eType.DIVISION_CHEER_DIALOG).Data((short)UnityResources.DivisionCheerDialog.eObject.NUM).Obj) as GameObject;
        }

        return mObj;
    }
    // コンポーネント参照
    public static DivisionCheerDialog GetComponent() {
        // Returns null if the dialog was destroyed or never created.
        if(mObj != null) {
            return mObj.GetComponent<DivisionCheerDialog>();
        }
        return null;
    }

    // ダイアログ終了
    public void CloseDialog() {
        // CloseDialogFade switches to the CLOSE fade at once and destroys the object FADE_TIME
        // (0.3 s) later.
        StartCoroutine("CloseDialogFade");
    }
    private IEnumerator CloseDialogFade() {
        mFadeState = eFadeState.CLOSE;
        yield return new WaitForSeconds(FADE_TIME);
        Destroy();
    }
    /// <summary>
    /// Destroys the shared prefab instance and clears mObj, so IsClosed reports true and Instance
    /// can create a new dialog. It also destroys this component's own object.
    /// </summary>
    private void Destroy() {
        if(mObj != null) {
            Destroy(mObj);
            mObj = null;
        }
        Destroy(this.gameObject);
    }
    // 閉じているかチェック
    public static bool IsClosed() {
        // Closed means mObj holds no instance. This becomes true at destruction, not when the
        // close fade starts.
        if(mObj == null) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Replaces the texture array. Initialize fills that same array's entries from resources again.
    /// </summary>
    public void SetTexture(Texture2D[] texList) {
        mTextureList = texList;
    }

    virtual public void Start() {
        // Two messages: [0] is the main line chosen by mType, and [1] is the template hint below
        // the input field. Update reuses both for the completion panel. Types other than COMMENT
        // and CHEER, such as CHEER_ALL, get a fixed literal text without a user name.
        mMessage = new GuiMessage[2];
        for(int i = 0; i < mMessage.Length; i++) {
            mMessage[i] = new GuiMessage();
        }
        if(mType == eDialogType.COMMENT) {
            mMessage[0].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_COMMENT, 400, DIALOG_Y + MSG_MAIN_Y, mUserName);
        }else if(mType == eDialogType.CHEER) {
            mMessage[0].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER, 400, DIALOG_Y + MSG_MAIN_Y, mUserName, ComDivision.NetGetMemberList.tp);
        }else {
            mMessage[0].SetMessage("未敬礼の人に一括で敬礼します。", 400, DIALOG_Y + MSG_MAIN_Y);
        }
        mMessage[1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_TEMPLATE, MSG_TEMPLATE_X + DIALOG_X, MSG_TEMPLATE_Y + DIALOG_Y);
    }

    public void Update() {
        // IDLE does nothing until Send or OK sets mWaitComplete. It then waits for an empty
        // network queue, so every request sent by Send has its reply before the result is judged.
        if(mFadeState == eFadeState.IDLE) {
            if(mWaitComplete) {
                if(ComDivision.NetMain.GetQueCount() == 0) {
                    mWaitComplete = false;
                    // A failed cheer request ends the dialog with PRESS_SEND. Server results 190
                    // and 185 first open the dismissed or already-retired info dialog.
                    if(ComDivision.NetRecv.ErrorCueType == nsDivision.eDivisonNetParamType.CHEER_MEMBER) {
                        if(ComDivision.NetMain.RecvResult == 190) {
                            nsCommon.Common.DebugLogWarning("you are dismissed.");
                            nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.DISMISSED_DIVISION);
                        }else if(ComDivision.NetMain.RecvResult == 185) {
                            nsCommon.Common.DebugLogWarning(mUserName + " is already retire division.");
                            nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.CHEER_MEMBER_ALREADY_RETIRE, mUserName);
                        }
                        CloseDialog();
                        mResult = eResult.PRESS_SEND;
                    }else {
                        // With the skip flag left by an earlier OK, mWaitComplete stays true. The
                        // CLOSE_WAIT branch then closes the dialog on the next frame instead of
                        // showing the completion panel.
                        if(mCheerSkipFlag) {
                            mWaitComplete = true;
                        }else {
                            // When TP was granted, the total shown is tp times mCheerCount; for
                            // example, tp 10 after 4 bulk requests shows 40. Otherwise the plain
                            // completion message is used.
                            if(ComDivision.NetCheerMember.tp > 0) {
                                if(mType == eDialogType.CHEER_ALL) {
                                    mMessage[0].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_GET_TP, 400, DIALOG_COMPLETE_Y + MSG_COMPLETE_Y, mUserName, (ComDivision.NetCheerMember.tp * mCheerCount));
                                }else {
                                    mMessage[0].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_GET_TP, 400, DIALOG_COMPLETE_Y + MSG_COMPLETE_Y, mUserName, (ComDivision.NetCheerMember.tp * mCheerCount));
                                }
                            }else {
                                mMessage[0].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_COMPLETE, 400, DIALOG_COMPLETE_Y + MSG_COMPLETE_Y, mUserName);
                            }
                            mMessage[0].SetMsgAnchor(TextAnchor.UpperCenter);
                            mMessage[1].SetMessage(nsMsgEnum.MsgEnumData.eMsgNum.MSG_DIV_CHEER_SKIP_COMPLETE, DIALOG_COMPLETE_X + MSG_NO_DIALOG_X, DIALOG_COMPLETE_Y + MSG_NO_DIALOG_Y);
                        }
                        // Stored even when skipping, so IsSkipReset always compares against the
                        // last finished cheer.
                        mOldCheerDateTime = System.DateTime.Now;
                        mType = eDialogType.COMPLETE;
                        mFadeState = eFadeState.CLOSE_WAIT;
                    }
                }
            }
        }else if(mFadeState == eFadeState.OPEN) {
            // Fades in over FADE_TIME. With a deltaTime of 0.1, alpha rises by one third per frame
            // and reaches 1 after about three frames.
            mAlpha += Time.deltaTime / FADE_TIME;
            if(mAlpha > 1.0f) {
                mAlpha = 1.0f;
                mFadeState = eFadeState.IDLE;
            }
        }else if(mFadeState == eFadeState.CLOSE) {
            // Send sets CLOSE without destroying anything. The dialog fades to invisible, goes
            // IDLE and waits there for the replies.
            mAlpha -= Time.deltaTime / FADE_TIME;
            if(mAlpha < 0.0f) {
                mAlpha = 0.0f;
                mFadeState = eFadeState.IDLE;
            }
        }else {
            // CLOSE_WAIT fades the completion panel in. Once OK or the skip flag has set
            // mWaitComplete, the dialog closes with PRESS_SEND.
            if(!mWaitComplete) {
                mAlpha += Time.deltaTime / FADE_TIME;
                if(mAlpha > 1.0f) {
                    mAlpha = 1.0f;
                }
            }
            if(mWaitComplete) {
                CloseDialog();
                mResult = eResult.PRESS_SEND;
            }
        }
    }

    /// <summary>
    /// True when the last cheer and now fall on different dates after both are shifted 20 hours
    /// forward, which puts the day boundary at 04:00 local time. For example, 03:59 and 04:00 on
    /// the same date become 23:59 and 00:00 of the next date, so they count as different days.
    /// </summary>
    private bool IsSkipReset() {
        System.DateTime oldTime = mOldCheerDateTime;
        System.DateTime nowTime = System.DateTime.Now;
        oldTime = oldTime.AddHours(20.0);
        nowTime = nowTime.AddHours(20.0);

        if(nowTime.Year != oldTime.Year || nowTime.Month != oldTime.Month || nowTime.Day != oldTime.Day) {
            return true;
        }

        return false;
    }

    public void OnDestroy() {

    }

    virtual public void OnGUI() {
        // While the NG word info dialog is up (counter above 3), nothing of this dialog is drawn.
        // OK on the info dialog sets the counter back to 0, and drawing resumes.
        if(mNgWordDialogWait > 3) {
            if(nsCommon.Common.InfoDialog.IsPressedOKButton()) {
                mNgWordDialogWait = 0;
            }
        }else {
            // The whole dialog is drawn with mAlpha, so the fades in Update apply to every texture
            // and text. Alpha is set back to 1 afterwards so that later GUI drawing is not faded.
            GUI.skin.settings.cursorColor = new Color(75.0f / 256.0f, 53.0f / 256.0f, 29.0f / 256.0f);
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, mAlpha);
            GUI.depth = 5;
            // The full-screen backdrop uses the raw screen size and is drawn before
            // SetupResolutionForGUI. Everything drawn in Draw comes after that call.
            GUI.DrawTexture(new Rect(0.0f, 0.0f, nsCommon.Common.ScreenWidth, nsCommon.Common.ScreenHeight), mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.BG]);
            nsCommon.Common.SetupResolutionForGUI();
            Draw();
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1.0f);
        }
    }

    private void Draw() {
        if(mType == eDialogType.COMPLETE) {
            DrawResultDialog();
            mMessage[0].DrawGuiMsg();
            mMessage[1].DrawGuiMsg();
        }else {
            DrawCheerDialog();
            mMessage[0].DrawGuiMsg();
            mMessage[1].DrawGuiMsg();
        }
        // OnGUI can run several times per frame, so this counts GUI passes rather than frames.
        if(mNgWordDialogWait != 0) {
            mNgWordDialogWait++;
        }
    }

    private void DrawCheerDialog() {
        // Dialog BG
        GUIDrawTexture(mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.DIALOG], DIALOG_X, DIALOG_Y);

        // Text Field with a GUIStyle
        GUIStyle textFieldStyle = new GUIStyle();
        Texture2D BlackBG = mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.COMMENT_INPUT_NORMAL];
        textFieldStyle.normal.background = mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.COMMENT_INPUT_NORMAL];
        textFieldStyle.hover.background = mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.COMMENT_INPUT_HOVER];
        textFieldStyle.focused.background = mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.COMMENT_INPUT_HOVER];
        GUIStyleState styleState = textFieldStyle.normal;
        textFieldStyle.focused.textColor = textFieldStyle.hover.textColor = styleState.textColor = new Color(75.0f / 256.0f, 53.0f / 256.0f, 29.0f / 256.0f); // 文字色
        textFieldStyle.font = nsCommon.Common.GetResources().Container(UnityResources.eType.COMMON_FONT).Data((short)UnityResources.CommonFont.eObject.TTF).Obj as Font;
        textFieldStyle.alignment = TextAnchor.UpperLeft;
        string bkComment = mComment;
        // The field holds at most 20 characters. The previous text is kept in bkComment so that
        // input which would wrap can be undone.
        mComment = GUI.TextField(new Rect(INPUT_X, INPUT_Y, BlackBG.width, BlackBG.height), mComment, 20, textFieldStyle);
        // Integer division of the text height by 19. A height of 38 gives 2 lines and restores
        // bkComment, while 37 still counts as 1.
        int lineCount = (int)textFieldStyle.CalcHeight(new GUIContent(mComment), BlackBG.width) / 19;
        if(lineCount > 1) {
            mComment = bkComment;
        }

        // Check Box
        if(mCheckBox) {
            GUIDrawTexture(mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.CHECK_ON], CHECK_BOX_X, CHECK_BOX_Y);
        }else {
            GUIDrawTexture(mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.CHECK_OFF], CHECK_BOX_X, CHECK_BOX_Y);
        }

        var checkHit = new GUIStyle();
        checkHit.normal.background = null;
        if(GUI.Button(new Rect(CHECK_HIT_X + CHECK_BOX_X, CHECK_HIT_Y + CHECK_BOX_Y, CHECK_HIT_WIDTH, CHECK_HIT_HEIGHT), "", checkHit)) {
            // Toggling is ignored while the NG word dialog is pending or requests are in flight.
            if(!(mNgWordDialogWait != 0 || mWaitComplete)) {
                nsCommon.Common.GetComSound().SetCheckBox();
                mCheckBox = !mCheckBox;
            }
        }

        // Separator
        GUIDrawTexture(mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.SEPARATOR], SEPARATOR_X, SEPARATOR_Y);

        // Send Button
        if(GUIButton(BUTTON_SEND_X, BUTTON_SEND_Y, mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.BUTTON_SEND], mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.BUTTON_SEND_ON])) {
            // Send acts only while no NG word dialog is pending, nothing is in flight and no
            // result has been decided yet.
            if(!(mNgWordDialogWait != 0 || mWaitComplete || mResult != eResult.NO_CHANGE)) {
                if(ComNGWord.IsContainNGWord(ref mComment, ComNGWord.eSearchType.NORMAL)) {
                    nsCommon.Common.InfoDialog.OpenDialog(ComInfoDialog.eType.NG_WORD);
                    mNgWordDialogWait = 1;
                }else {
                    nsCommon.Common.GetComSound().SetOk();
                    mCheerCount = 0;
                    // Bulk mode sends one request for each listed member who is not the current
                    // user and whose cheerFlg is 0. For example, 6 members, minus the user and two
                    // already cheered, give 3 requests, so mCheerCount is 3.
                    if(mType == eDialogType.CHEER_ALL) {
                        int i;
                        for(i = 0; i < ComDivision.NetGetMemberList.memberNum; i++) {
                            nsDivision.DivisionMemberData memberData = ComDivision.NetGetMemberList.divisionMemberList[i];
                            if(nsCommon.ComUser.ComUserGetUserId() != memberData.userId && memberData.cheerFlg == 0) {
                                ComDivision.NetMain.SendReqCheerMember(memberData.userId, mComment);
                                mCheerCount++;
                            }
                        }

                    }else {
                        ComDivision.NetMain.SendReqCheerMember(mUserId, mComment);
                        mCheerCount++;
                    }
                    // A checked box stores this comment as the default that Initialize loads next
                    // time.
                    if(mCheckBox) {
                        nsCommon.ComOption.SetCheerMessage(mComment);
                        nsCommon.ComOption.ComOptionContSave();
                    }
                    // CLOSE fades the dialog out without destroying it. IDLE then waits for the
                    // network queue with mWaitComplete set.
                    mWaitComplete = true;
                    mFadeState = eFadeState.CLOSE;
                }
            }
        }
        // 閉じる
        if(GUIButton(BUTTON_CANCEL_X, BUTTON_CANCEL_Y, mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.BUTTON_CLOSE], mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.BUTTON_CLOSE_ON])) {
            // Cancel closes right away with PRESS_CANCEL, under the same guards as Send.
            if(!(mNgWordDialogWait != 0 || mWaitComplete || mResult != eResult.NO_CHANGE)) {
                nsCommon.Common.GetComSound().SetCancel();
                CloseDialog();
                mResult = eResult.PRESS_CANCEL;
            }
        }
    }

    private void DrawResultDialog() {
        // Dialog BG
        GUIDrawTexture(mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.COMPLETE_DIALOG], DIALOG_COMPLETE_X, DIALOG_COMPLETE_Y);

        // Check Box
        if(mCheckBox) {
            GUIDrawTexture(mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.CHECK_ON], DIALOG_COMPLETE_CHECK_X, DIALOG_COMPLETE_CHECK_Y);
        }else {
            GUIDrawTexture(mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.CHECK_OFF], DIALOG_COMPLETE_CHECK_X, DIALOG_COMPLETE_CHECK_Y);
        }

        var checkHit = new GUIStyle();
        checkHit.normal.background = null;
        // Same -8/-10 offset and 68×52 hit size as the main dialog's check box, placed around the
        // completion panel's box.
        if(GUI.Button(new Rect(DIALOG_COMPLETE_CHECK_X - 8, DIALOG_COMPLETE_CHECK_Y - 10, CHECK_HIT_WIDTH, CHECK_HIT_HEIGHT), "", checkHit)) {
            nsCommon.Common.GetComSound().SetCheckBox();
            mCheckBox = !mCheckBox;
        }

        // OK button
        if(GUIButton(BUTTON_OK_X, BUTTON_OK_Y, mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.BUTTON_OK], mTextureList[(int)UnityResources.DivisionCheerDialog.eObject.BUTTON_OK_ON])) {
            // OK copies the check box state into the static skip flag and sets mWaitComplete. The
            // CLOSE_WAIT branch of Update turns this into closing with PRESS_SEND.
            mCheerSkipFlag = mCheckBox;
            nsCommon.Common.GetComSound().SetOk();
            mWaitComplete = true;
        }
    }

    /// <summary>
    /// Draws the texture at its native size.
    /// </summary>
    private void GUIDrawTexture(Texture2D tex, int x, int y) {
        GUI.DrawTexture(new Rect(x, y, tex.width, tex.height), tex);
    }

    /// <summary>
    /// Image button sized by the normal texture, showing the hover texture under the pointer. It
    /// returns true on the GUI pass in which it was clicked.
    /// </summary>
    private bool GUIButton(int x, int y, Texture2D normal, Texture2D hover) {
        var style = new GUIStyle();
        style.normal.background = normal;
        style.hover.background = hover;

        if(GUI.Button(new Rect(x, y, normal.width, normal.height), "", style)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Disables GUI only around this button, and afterwards sets GUI.enabled back to true rather
    /// than to its previous value.
    /// </summary>
    private bool GUIButton(int x, int y, Texture2D normal, Texture2D hover, bool enable) {
        GUI.enabled = enable;
        bool press = GUIButton(x, y, normal, hover);
        GUI.enabled = true;
        return press;
    }
}
