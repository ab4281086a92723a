using System.Collections.Generic;

/// <summary>
/// Buttons on FlashUI animations for the world, world map, division and menu screens. Each button
/// is an animation slot and the rect-hit image in it; a touch calls its delegate. The labels are
/// played as in StrongholdButton: "in" on hover, "out" when leaving or on a touch.
/// </summary>
public class ButtonUI
{
	public delegate void ButtonDelegate();
	public delegate void ButtonIndexDelegate( int index );

	/// <summary>
	/// Rect-hit image ids of the world select buttons.
	/// </summary>
	public enum eIndex
	{
		WLD_SELCON_PLANET_GURI_001,
		WLD_SELCON_PLANET_ARI_001,
	}

	private const int INDEX_INVALID = -1;		// 無効値
	private const int INPUT_INVALID_FRAME = 3;	// 入力無効フレーム数

	private class ButtonData
	{
		public int anmId;
		public int rcHitId;
		public ButtonDelegate func;
		public ButtonIndexDelegate indexFunc;
		public int index;
		public short inSLabel;
		public short inELabel;
		public short outSLabel;
		public short outELabel;
		public bool enable;
		public enHitState hitState;
		public enHitState oldHitState;
	}

	private FlashUI mFlashUI;
	private List<ButtonData> mButtonList;
	private bool mButtonEnableAll;
	private int mInputInvalidFrame;

	public ButtonUI()
	{
		mFlashUI = nsCommon.Common.RefFlashUI();
		mButtonList = new List<ButtonData>();
		Initialize();
	}

	//------------------------------------------------
	//! 初期化処理(登録ボタンを全て消す).
	//------------------------------------------------
	public void Initialize()
	{
		mButtonList.Clear();
		mButtonEnableAll = true;
		mInputInvalidFrame = INPUT_INVALID_FRAME;
	}

	// ラベル省略時は 1..4 ( in開始, in終了, out開始, out終了 )
	public void AddButton( int anmId, int rcHitId, ButtonDelegate func )
	{
		AddButton( anmId, rcHitId, func, 1, 2, 3, 4 );
	}

	public void AddButton( int anmId, int rcHitId, ButtonDelegate func,
			short inSLabel, short inELabel, short outSLabel, short outELabel )
	{
		AddButtonParam( anmId, rcHitId, func, null, INDEX_INVALID, inSLabel, inELabel, outSLabel, outELabel );
	}

	public void AddButtonIndex( int anmId, int rcHitId, ButtonIndexDelegate func, int buttonIndex )
	{
		AddButtonIndex( anmId, rcHitId, func, buttonIndex, 1, 2, 3, 4 );
	}

	public void AddButtonIndex( int anmId, int rcHitId, ButtonIndexDelegate func, int buttonIndex,
			short inSLabel, short inELabel, short outSLabel, short outELabel )
	{
		AddButtonParam( anmId, rcHitId, null, func, buttonIndex, inSLabel, inELabel, outSLabel, outELabel );
	}

	private void AddButtonParam( int anmId, int rcHitId, ButtonDelegate func, ButtonIndexDelegate indexFunc, int buttonIndex,
			short inSLabel, short inELabel, short outSLabel, short outELabel )
	{
		if ( func == null && ( indexFunc == null || buttonIndex == INDEX_INVALID ) ) {
			nsCommon.ComDebugLog.LogError( "button add error." );
			return;
		}

		// 既に登録済みの場合は、それを上書き
		ButtonData data = mButtonList.Find( b => b.anmId == anmId && b.rcHitId == rcHitId );
		if ( data == null ) {
			data = new ButtonData();
			mButtonList.Add( data );
		}
		data.anmId = anmId;
		data.rcHitId = rcHitId;
		data.func = func;
		data.indexFunc = indexFunc;
		data.index = buttonIndex;
		data.enable = true;
		SetLabel( data, inSLabel, inELabel, outSLabel, outELabel );
	}

	private void SetLabel( ButtonData data, short inSLabel, short inELabel, short outSLabel, short outELabel )
	{
		data.inSLabel = inSLabel;
		data.inELabel = inELabel;
		data.outSLabel = outSLabel;
		data.outELabel = outELabel;
		mFlashUI.PlayAnimeOnce2( data.anmId, data.outELabel, data.outELabel );
	}

	//------------------------------------------------
	//! ボタンの見た目(ラベル)を差し替える.
	//------------------------------------------------
	public void ChangeButtonTex( int anmId, short inSLabel, short inELabel, short outSLabel, short outELabel )
	{
		foreach ( ButtonData data in mButtonList ) {
			if ( data.anmId == anmId ) {
				SetLabel( data, inSLabel, inELabel, outSLabel, outELabel );
			}
		}
	}

	/// <summary>
	/// Once per frame. Only the first button in the list that is hit reacts, and only on a change
	/// of its hit state.
	/// </summary>
	public void Update()
	{
		if ( mInputInvalidFrame > 0 ) {
			--mInputInvalidFrame;
			return;
		}

		bool tmpIsHitNext = false;
		foreach ( ButtonData data in mButtonList ) {
			if ( !data.enable ) {
				continue;
			}
			data.oldHitState = data.hitState;
			if ( tmpIsHitNext ) {
				data.hitState = enHitState.eHIT_NONE;
				continue;
			}
			data.hitState = mFlashUI.CheckClickHitPos( data.anmId, data.rcHitId );
			if ( data.hitState != enHitState.eHIT_NONE ) {
				tmpIsHitNext = true;
			}
		}

		// ボタン処理( out )
		foreach ( ButtonData data in mButtonList ) {
			if ( data.oldHitState == data.hitState || !data.enable || !mButtonEnableAll ) {
				continue;
			}
			mFlashUI.PlayAnimeOnce2( data.anmId, data.outSLabel, data.outELabel );
			if ( data.hitState == enHitState.eHIT_TOUCH ) {
				// 呼び出しはひとつだけ( コールバックがリストを変えても良いように、ここで抜ける )
				if ( data.index == INDEX_INVALID ) {
					data.func.Invoke();
				} else {
					data.indexFunc.Invoke( data.index );
				}
				break;
			}
		}
		// in処理
		foreach ( ButtonData data in mButtonList ) {
			if ( data.oldHitState == data.hitState || !data.enable || !mButtonEnableAll ) {
				continue;
			}
			if ( data.hitState == enHitState.eHIT_RANGE ) {
				mFlashUI.PlayAnimeOnce2( data.anmId, data.inSLabel, data.inELabel );
			}
		}
	}

	public void SetButtonEnable( int anmId, int rcHitId, bool isEnable )
	{
		ButtonData data = mButtonList.Find( b => b.anmId == anmId && b.rcHitId == rcHitId );
		if ( data != null ) {
			data.enable = isEnable;
		}
	}

	/// <summary>
	/// The per-button flags stay as they are; enabled buttons are put back to their "out" end.
	/// </summary>
	public void SetButtonEnableAll( bool isEnable )
	{
		mButtonEnableAll = isEnable;
		foreach ( ButtonData data in mButtonList ) {
			if ( data.enable ) {
				mFlashUI.PlayAnimeOnce2( data.anmId, data.outELabel, data.outELabel );
			}
		}
	}
}
