/*
 * Holds one server reply with a player's card list and copies a chosen entry into an Owner2Card.
 */
using UnityEngine;
using System;
using nsCommon;

namespace nsNet {
[Serializable]
public struct ComNetOwner2CardList {
	public short result;	//0だったら成功
    public cardList[] tCardDtoList;

	/// <summary>
	/// Fills adr from entry no1, packing the numeric fields into m_Param slots 0 to 12; the copy
	/// happens even when the reply failed, and the return value is true only when result is 0.
	/// </summary>
	public bool DataSet( ref Owner2Card adr, int no1 ) {
		adr.m_Id = (long)tCardDtoList[no1].tCardId;
        adr.m_Exp = tCardDtoList[no1].cardExp;
		adr.m_CardTime = tCardDtoList[no1].cardGetTime;
		adr.m_Param[0] = (int)tCardDtoList[no1].mCardId;
		adr.m_Param[1] = (int)tCardDtoList[no1].cardLevel;
		adr.m_Param[2] = (int)tCardDtoList[no1].orderId;
		adr.m_Param[3] = (int)tCardDtoList[no1].orderLevel;
		adr.m_Param[4] = (int)tCardDtoList[no1].potentialId;
		adr.m_Param[5] = (int)tCardDtoList[no1].potentialLevel;
		adr.m_Param[6] = (int)tCardDtoList[no1].assistId;
		adr.m_Param[7] = (int)tCardDtoList[no1].assistLevel;
		adr.m_Param[8] = (int)tCardDtoList[no1].friendCharaId1;
		adr.m_Param[9] = (int)tCardDtoList[no1].friendCharaId2;
		adr.m_Param[10] = (int)tCardDtoList[no1].friendCharaId3;
		// Stored zero-based: a branch rank of 1 becomes 0.
		adr.m_Param[11] = tCardDtoList[no1].cardBranchRank - 1;
		//-------2014/01/15___パラメータ不足に対応------------------
		adr.m_Param[12] = tCardDtoList[no1].cardLimitBreakFlg;		
		// Any nonzero guard flag sets the lock flag.
		if(tCardDtoList[no1].cardGardFlg == 0){
		adr.m_RockFlg = false;
		}else {
			adr.m_RockFlg = true;
		}
		//----------------------------------------------------------
		return result == 0 ? true : false;
	}
}
}
