/*
 * Tracks tutorial progress in static state: the current step plus two bitmasks in which bit i
 * marks step i as cleared or requested. Setting or advancing the step rebuilds both masks from the
 * step number. Advancing the step or marking a single step persists the options through ComOption.
 */
using UnityEngine;
using nsCommon;
using nsMsgEnum;
using nsNet;

namespace nsCommon {
    internal static class  ComTutorial {
    	// チュートリアルの　Stepを順番に
    	public enum eTutoNo{
    		eNONE                        ,  //0 ◆
    		eHELLO_WORLD                 ,  //1 ★ ガチャ
    		eCARD_GET                    ,  //２ ★ ガチャ
    		eDECK_EDIT1                  ,  //３ ★ デッキ編集
    		eDECK_EDIT2                  ,  //４ ★ デッキ編集
    		eBATTLE1                     ,  //５ ★ 戦闘１
    		eDECK_EDIT3                  ,  //６ ★ デッキ編集
    		eSTRONGHOLD1                 ,  //７ ★ 
    		eSTRONGHOLD2                 ,  //８ ★
    		eSTRONGHOLD3                 ,  //９ ★
    		eSTRONGHOLD4                 ,  //１０ ★
    		eSTRONGHOLD5                 ,  //１１ ★
    		eLEVEL_UP                    ,  //１２ ★ 「施設を強化」
    		eCOMPLETE                    ,  //１３ ★
    		eTUTO_END                    ,  //１４ ★
    		e2_HELLO_WORLD               ,  //１５ ★
    		e2_STRONGHOLD1               ,  //１６ ★
    		e2_STRONGHOLD2               ,  //１７ ★
    		e2_STRONGHOLD3               ,  //１８ ★
    		e2_STRONGHOLD4               ,  //１９ ★
    		e2_STRONGHOLD5               ,  //２０ ★
    		e2_COMPLETE                  ,  //２１ ★ 2nd
    		e2_TUTO_END                  ,  //２２ ★
    		eTUTO_NO_NUM                 ,
    	//-------------------------------
    		eBATTLE2                     ,  
    		eBATTLE3                     ,
    		eBATTLE4                     ,
    		eITEM_BUY                    ,
    		eITEM                        ,
    		eTRAINING1                   ,
    		eTRAINING2                      ,
    		eDECK_EDIT                   ,
    		eBATTLE_PRACTICE             ,
    		// 強制 一時的にチュートリアルを終了にするため
    		eTUTO_END2                   = -1 ,  //強制 エンドフラグ
    		eTUTO_START                  =  1,
    		ePVE4                        =  eCOMPLETE,  //チュートリアル戦闘の進行中上限
    	}


    	static int            m_TutoClearFlg;     // 0;なし　1:あり　if(m_TutorialFlg & 1)
		static int            m_TutoClearReq;	  // 0;なし　1:あり　if(m_TutorialFlg & 1)
		static eTutoNo        m_TutoNo;

		static ComTutorial()
		{
			m_TutoNo = 0;
			m_TutoClearFlg = 0;
			m_TutoClearReq=0;
		}

		public static eTutoNo GetTutoNo()
		{
			return m_TutoNo;
		}

		public static void SetTutoNo(eTutoNo tuto_no)
		{
			m_TutoNo = tuto_no;
			m_TutoClearFlg = 0;
			// Sets bits 0 to n-1 for step n; for example, eDECK_EDIT1 (3) gives 0b111 = 7. A
			// negative step such as eTUTO_END2 leaves the mask at 0.
			for(int i=0 ; i<(int)m_TutoNo ; i++){
				m_TutoClearFlg |= (1 << (i&31));
			}
			m_TutoClearReq = m_TutoClearFlg;
		
		}

		public static void AddTutoNo()
		{
			m_TutoNo = (eTutoNo)m_TutoNo + 1;
			m_TutoClearFlg = 0;
			for(int i=0 ; i<(int)m_TutoNo ; i++){
				m_TutoClearFlg |= (1 << (i&31));
			}
			m_TutoClearReq = m_TutoClearFlg;
			ComOption.ComOptionContSave();

			
		}

		public static int GetTutoClearFlg() {
			return m_TutoClearFlg;
		}
	
		public static void SetTutoClearFlg(int fg1) {
			m_TutoClearFlg = fg1;
		}
	
		public static void SetTutoClearFlg(eTutoNo tuto_no) {
			// The &31 wraps step numbers past 31, so eBATTLE_PRACTICE (32) sets bit 0.
			m_TutoClearFlg |= (1<<((int)tuto_no&31));
			ComOption.ComOptionContSave();
		}

		public static bool ChkTutoClearFlg(eTutoNo tuto_no) {
			// C# masks an int shift count to its low five bits, so step 32 tests bit 0 here as
			// well.
			if((m_TutoClearFlg & (1<<((int)tuto_no))) != 0 ){
				return true;
			}else{
				return false;
			}
		}
		public static bool ChkTutoEnd() {
			// Steps 15 to 21 (the second tutorial) are not ended, while 14, 22 and above, -1 and 0
			// all count as ended.
			if(m_TutoNo == eTutoNo.eTUTO_END || (int)m_TutoNo >= (int)eTutoNo.e2_TUTO_END ||  m_TutoNo == eTutoNo.eTUTO_END2 || (int)m_TutoNo == (int)eTutoNo.eNONE){
				return true;
			}else{
				return false;
			}
		}
		
	


		public static void SetTutoClearReq(eTutoNo tuto_no) {
			m_TutoClearReq = 0;
			// Step 0 leaves the request mask empty.
			if((int)tuto_no == 0) {
				return;
			}
			// Unlike SetTutoNo, this loop also sets the step's own bit; for example, eCARD_GET (2)
			// gives 0b111 = 7.
			for(int i=0 ; i<=(int)tuto_no ; i++){
				m_TutoClearReq |= (1 << (i&31));
			}
		}

		public static bool ChkTutoClearReq(eTutoNo tuto_no) {
			if((m_TutoClearReq & (1<<((int)tuto_no))) != 0 ){
				return true;
			}else{
				return false;
			}
		}
    } // end class
}
