/*
 * Holds world-map tutorial state that depends on the player's nationality. The constructor picks
 * the tutorial battle area and both home areas: WEST gets battle area 20, home 49 and enemy home
 * 0, and any other nationality gets 30, 0 and 49. Position helpers read map coordinates for those
 * areas from ComWorldMap and, for arrows and the battle mark, subtract 30 from Y.
 * UpdateSequenceChange acts only while the battle-1 state is below WAIT. Update runs every frame
 * and shows the area-select arrow on MAIN, or the sortie arrow when an area screen shows the
 * tutorial battle area.
 */
using UnityEngine;

public class WorldMapTutorial
{
	/// <summary>
	/// UpdateBattleSettingCountry reads areaList[TUTO_AREA_ID - 1], which is index 50, so the area
	/// list must have at least 51 entries.
	/// </summary>
	public readonly int TUTO_AREA_ID = 51;
	public readonly int TUTO_BTL_AREA_NUM = 1;
	
	public enum eAreaColorFade
	{
		NONE	= 0,		// フェードおわった
		FADING,				// フェード中
		FADE_CMP,			// フェード完了
	}

	// チュートリアル戦闘1の結果 (ComWorldMap.GetTutoBattle1State() と比べる)
	public enum eTutoBattle1Result
	{
		INTRUCTION = (int)ComWorldMap.eTutoBattle1State.NOW_BATTLE1_NOT_CLEAR,	// 説明中 (戦闘1前)
	}

	/// <summary>
	/// These area numbers are zero-based; UpdateMainUIAreaArrowDisp compares them with an area list
	/// id minus one.
	/// </summary>
	private const int MY_WEST_BATTLE_AREA_NO = 20;
	private const int MY_EAST_BATTLE_AREA_NO = 30;
	private const int WEST_HOME = 49;
	private const int EAST_HOME = 0;
	/// <summary>
	/// Subtracted from the area Y coordinate for arrows and the battle mark; the check-mark getters
	/// return the raw Y.
	/// </summary>
	private const int POSY_OFS = 30;

	private eAreaColorFade m_AreaColorFade;

	private StrongholdTutorial.eTutorialStep	m_OldStep;	// 変更前のステップ(不要なViewの表示などを切るために使う)

	// WorldMap上でチュートリアルで戦闘してはいけないエリアの管理
	public int m_TutorialBattleAreaNo = 0;
	/// <summary>
	/// Stays 0 until UpdateBattleSettingCountry or the TutorialBattleCountry setter assigns it.
	/// </summary>
	public short m_TutorialCountry = 0;
	public int m_MyHomeAreaNo = 0;
	public int m_EnemyHomeAreaNo = 0;
	private short m_BalloonType = 0;



	// コンストラクタ
	public WorldMapTutorial()
	{
		//チュートリアルのどっちの侵攻相手かここで一度だけ判別
		if(nsCommon.ComUser.ComUserGetNationality() == nsCommon.eNationality.WEST)
		{
			m_TutorialBattleAreaNo = MY_WEST_BATTLE_AREA_NO;
			m_MyHomeAreaNo = WEST_HOME;
			m_EnemyHomeAreaNo = EAST_HOME;
		}
		else
		{
			m_TutorialBattleAreaNo = MY_EAST_BATTLE_AREA_NO;
			m_MyHomeAreaNo = EAST_HOME;
			m_EnemyHomeAreaNo = WEST_HOME;
		}
		//チュートリアルのどっちの侵攻相手かここで一度だけ判別ここまで

		// チュートリアルステップ初期化
		m_OldStep = StrongholdTutorial.eTutorialStep.NONE;

		// WorldMap上の強制戦闘するエリア点滅表示制御
		m_AreaColorFade = eAreaColorFade.NONE;

		// WorldMap上でチュートリアル戦闘の吹き出しを初期化
		UpdateBalloonTextDisp();

		// チュートリアルで使用する国
		m_TutorialCountry = 0;
	}

	// チュートリアルで戦闘するエリアのIdを返す
	public int BattleAreaNo
	{
		get { return this.m_TutorialBattleAreaNo;}
	}

	// チュートリアル自国地元エリアのIdを返す
	public int MyHomeAreaNo
	{
		get { return this.m_MyHomeAreaNo;}
	}

	// チュートリアル敵地元エリアのIdを返す
	public int EnemyHomeAreaNo
	{
		get { return this.m_EnemyHomeAreaNo;}
	}

	public short TutorialBattleCountry
	{
		get { return this.m_TutorialCountry;}
		set { this.m_TutorialCountry = value; }
	}

	// チュートリアルのバトルエリアかどうか
	public bool IsTutorialBattleArea(int hAreaNo)
	{
		if (hAreaNo == m_TutorialBattleAreaNo)	return true;
		return false;
	}

	// チュートリアルのホームエリアかどうか
	public bool IsTutorialHomeArea(int hAreaNo)
	{
		if (hAreaNo == m_MyHomeAreaNo)	return true;
		if (hAreaNo == m_EnemyHomeAreaNo)	return true;
		return false;
	}

	// 自国エリアかどうかチェック
	public bool IsTutorialMyCountryArea(int hAreaNo)
	{
		// Areas are split at 25: WEST owns 25 and above, and any other nationality owns below 25.
		// For example, area 20 gives false for WEST and true otherwise, and WEST's home 49 gives
		// true.
		nsCommon.eNationality iNationality = nsCommon.ComUser.ComUserGetNationality();
		if (iNationality == nsCommon.eNationality.WEST)
		{
			if (hAreaNo < 25)			return false;
			return true;
		}
		else
		{
			if (hAreaNo < 25)			return true;
			return false;
		}
	}

	// チュートリアルマーク表示するエリアのX座標
	public short GetTutorialBattleAreaPosX()
	{
		return ComWorldMap.GetAreaPosX(m_TutorialBattleAreaNo);
	}
	// チュートリアルマーク表示するエリアのY座標
	public short GetTutorialBattleAreaPosY()
	{
		//(分配管理のせいで-30しないと位置ずれるのでこうしてる・・・)
		return (short)(ComWorldMap.GetAreaPosY(m_TutorialBattleAreaNo)-POSY_OFS);
	}

	// チュートリアルマーク表示するエリアのX座標
	public short GetTutorialCheckMarkBattleAreaPosX()
	{
		return ComWorldMap.GetAreaPosX(m_TutorialBattleAreaNo);
	}
	// チュートリアルマーク表示するエリアのY座標
	public short GetTutorialCheckMarkBattleAreaPosY()
	{
		return ComWorldMap.GetAreaPosY(m_TutorialBattleAreaNo);
	}

	// チュートリアルマーク表示するエリアのX座標
	public short GetTutorialCheckMarkMyHomeAreaPosX()
	{
		return ComWorldMap.GetAreaPosX(m_MyHomeAreaNo);
	}
	// チュートリアルマーク表示するエリアのY座標
	public short GetTutorialCheckMarkMyHomeAreaPosY()
	{
		return ComWorldMap.GetAreaPosY(m_MyHomeAreaNo);
	}

	// チュートリアルマーク表示するエリアのX座標
	public short GetTutorialCheckMarkEnemyHomeAreaPosX()
	{
		return ComWorldMap.GetAreaPosX(m_EnemyHomeAreaNo);
	}
	// チュートリアルマーク表示するエリアのY座標
	public short GetTutorialCheckMarkEnemyHomeAreaPosY()
	{
		return ComWorldMap.GetAreaPosY(m_EnemyHomeAreaNo);
	}

	//MAIN 戻るボタンにチュートリアル用の矢印表示
	private void UpdateMainUIReturnButtonArrowDisp()
	{
		// The return-button arrow is placed at fixed screen coordinates, X 736 + 32 = 768 and Y
		// 416, rather than at a map area.
		short iOfsX	= 32;
		short iGlobalPosX = (short)(736+iOfsX);		// 戻るボタンのグローバル座標X;
		short iGlobalPosY = 416;
		nsStronghold.ComStronghold.Tutorial.ClearAreaArrow();
		nsStronghold.ComStronghold.Tutorial.AddAreaArrow(iGlobalPosX,iGlobalPosY);
	}

	// 地元エリアをさす
	public void SetMyHomeAreaArrow()
	{
		short iPosX = 0;
		short iPosY = 0;

		// エリア矢印配置
		int iAreaNo = m_MyHomeAreaNo;
		nsStronghold.ComStronghold.Tutorial.ClearAreaArrow();
		iPosX = ComWorldMap.GetAreaPosX(iAreaNo);
		iPosY = (short)(ComWorldMap.GetAreaPosY(iAreaNo) - POSY_OFS);
		nsStronghold.ComStronghold.Tutorial.AddAreaArrow(iPosX, iPosY);
	}
	// 敵の地元エリアをさす
	public void SetEnemyHomeAreaArrow()
	{
		short iPosX = 0;
		short iPosY = 0;

		// エリア矢印配置
		int iAreaNo = m_EnemyHomeAreaNo;
		nsStronghold.ComStronghold.Tutorial.ClearAreaArrow();
		iPosX = ComWorldMap.GetAreaPosX(iAreaNo);
		iPosY = (short)(ComWorldMap.GetAreaPosY(iAreaNo) - POSY_OFS);
		nsStronghold.ComStronghold.Tutorial.AddAreaArrow(iPosX, iPosY);
	}

	//MAIN エリアにチュートリアル用の矢印表示
	private void UpdateMainUIAreaArrowDisp()
	{
		int iAreaId		= 0;
		short iPosX = 0;
		short iPosY = 0;
		nsStronghold.ComStronghold.Tutorial.ClearAreaArrow();	// エリア矢印配置

		// Scans the first 50 list entries and places an arrow for each entry whose id minus one
		// equals the battle area; for WEST, an entry with id 21 matches area 20. The position is
		// taken by list index i, not by the id.
		for (int i = 0; i < 50; i++)
		{
			iAreaId = ComWorldMap.NetGetAreaList.areaList[i].id - 1;
			if(iAreaId != m_TutorialBattleAreaNo)	continue;
			
			// エリア矢印配置
			iPosX = ComWorldMap.GetAreaPosX(i);
			iPosY = (short)(ComWorldMap.GetAreaPosY(i) - POSY_OFS);
			nsStronghold.ComStronghold.Tutorial.AddAreaArrow(iPosX, iPosY);
		}
	}

	private void UpdateBattleSettingCountry()
	{
		TutorialBattleCountry = ComWorldMap.NetGetAreaList.areaList[TUTO_AREA_ID-1].country;	// チュートリアルで設定する国
	}

	// 吹き出しの左右反転
	public void ReverseBalloonTextLR()
	{
		// Balloon types run from 0 to 3. Left/right swaps 3 and 1 and turns 0 into 2; any other
		// value, including 2, becomes 0. For WEST, the starting value 3 becomes 1.
		if (m_BalloonType == 3) {
			m_BalloonType = 1;
			nsCommon.Common.DebugLog("Reverse to LeftDown");
		}
		else if (m_BalloonType == 1) {
			m_BalloonType = 3;
		}
		else if (m_BalloonType == 0) {
			m_BalloonType = 2;
		}
		else {
			m_BalloonType = 0;
		}
	}

	// 吹き出しの上下反転
	public void ReverseBalloonTextUD()
	{
		// Up/down swaps 1 and 0 and 2 and 3; any other value, including 3, becomes 2.
		if (m_BalloonType == 1) {
			m_BalloonType = 0;
		}
		else if (m_BalloonType == 2) {
			m_BalloonType = 3;
		}
		else if (m_BalloonType == 0) {
			m_BalloonType = 1;
		}
		else {
			m_BalloonType = 2;
		}
	}

	// 画面表示しているエリアをチュートリアルで戦闘するエリアに変更
	private void ChangeSequenceOpen()
	{
		// 次シーケンスを取得
		ComWorldMap.eSeq iNextSeq = ComWorldMap.NextSeq;
		// Only the MAIN sequence is handled. Once battle 1 is cleared, the arrow points at the
		// return button; before that, the tutorial country is read from the area list.
		if (iNextSeq == ComWorldMap.eSeq.MAIN) {
			// チュートリアルマークを初期化後表示
			if(nsCommon.ComTutorial.ChkTutoClearFlg(nsCommon.ComTutorial.eTutoNo.eBATTLE1))
			{
				// MAIN 戻るボタンにチュートリアル用の矢印表示
				UpdateMainUIReturnButtonArrowDisp();
			}
			else
			{
				// チュートリアル戦闘で使う国を設定
				UpdateBattleSettingCountry();
			}
			return;
		}
	}

	// シーケンス変更時のフェードアウト開始前に呼ばれる
	private void ChangeSequenceClose()
	{
		// 現在のシーケンスを取得
		ComWorldMap.eSeq iSeq = ComWorldMap.Seq;
		return;
	}

	// シーケンスの変更に合わせてチュートリアルViewを制御
	public void UpdateSequenceChange()
	{
		// From WAIT onward, sequence changes no longer move tutorial arrows or set the country.
		if (ComWorldMap.GetTutoBattle1State() >= ComWorldMap.eTutoBattle1State.WAIT)
			return;
		
		// The close step runs before the open step for the same sequence change.
		ChangeSequenceClose();
		ChangeSequenceOpen();
	}

	// 吹き出し反転文言の反映
	private void UpdateBalloonTextDisp()
	{
		if (nsCommon.ComUser.ComUserGetNationality() == nsCommon.eNationality.WEST) {
			m_BalloonType = 3;
		}
		else {
			m_BalloonType = 1;
		}
	}

	// WorldMapのチュートリアルで使うステップを更新
	public void UpdateTutorialStep() {
		// m_OldStep changes only when the stronghold tutorial step differs from it; other code
		// reads it through OldStep.
		if (m_OldStep == nsStronghold.ComStronghold.Tutorial.Step) return;

		// 旧ステップに今のステップを記録
		m_OldStep = nsStronghold.ComStronghold.Tutorial.Step;
	}


	// 戦闘場所を指示する矢印を表示するかどうかチェック
	private bool IsDispTutorialArrow()
	{
		// The sortie arrow needs the AREA_INFO or AREA_DETAIL screen and the last selected area to
		// be the tutorial battle area.
		if (ComWorldMap.Seq != ComWorldMap.eSeq.AREA_INFO && ComWorldMap.Seq != ComWorldMap.eSeq.AREA_DETAIL)	return false;
		if(!IsTutorialBattleArea(ComWorldMap.LastSelectAreaNo))													return false;	// ボス戦攻めたらだめ
		return true;
	}

	// チュートリアルマークを随時更新
	public void Update()
	{
		// WorldMapのMAIN画面ではエリア選択の矢印を表示
		if (ComWorldMap.Seq == ComWorldMap.eSeq.MAIN)
		{
			// MAIN takes precedence, so the sortie-arrow check runs only on other sequences.
			nsStronghold.ComStronghold.Tutorial.ViewMapSelectAreaArrow();		// 強制戦闘こうち
		}
		else if(IsDispTutorialArrow())
		{
			nsStronghold.ComStronghold.Tutorial.ViewMapSortieArrow();			// 侵攻攻撃こうち
		}
	}

	// Destroy リソース解放
	public void OnDestroy()
	{
	}

	public StrongholdTutorial.eTutorialStep OldStep { get { return m_OldStep; } }
	// 参照用プロパティ
	public short BalloonTextType { get { return m_BalloonType; } }
	public eAreaColorFade AreaFade { get { return m_AreaColorFade; } set { m_AreaColorFade = value; } }
}
