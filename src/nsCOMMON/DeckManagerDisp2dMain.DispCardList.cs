/*
 * Runs the deck manager's card grid for a single frame, with page switching and swipe detection.
 * The per-frame method lays out twelve card slots over the current page, scrolled vertically and
 * slid horizontally during a page turn. It reads taps and checkbox clicks and turns them into
 * check, select, status or page-turn requests. A page turn is driven by m_CardListPageDirCnt,
 * which the swipe check or a tap on a next/back tile sets to 1 or -1. The frame method counts it
 * up to ±5 and then calls the page-start routine, which recomputes the page range and releases
 * card textures no longer needed.
 */
namespace nsCommon{public partial class DeckManagerDisp2dMain{
void DeckManagerDisp2dMainContDispCardList(){
Owner2Card card_param;int cards=m_CardList.DeckManagerDisp2dCardListGetSortRestNum();int touch=-1;int touch_ex=-1;int sel_pos=-1;int next=-1;int next_s=-1;int back=-1;int sel_card_no=-1;int sel_deck_no=-1;int x,i,j,k;int card_num;int tp_x=4;int cp_x;int set_no;int set_pos_x,set_pos_y;int base_y,tp_y;
int old_tp_next_x=0;
// col_param is indexed by the deck set number from DeckManagerDisp2dMainChkDispCardDeckSet, and by
// 0 for another deck's card; index 13 is the arena-deck marker used below.
int old_tp_next_y=0;int old_tp_pos_x=0;int old_tp_pos_y=0;float fpos;bool page_dir_flg=true;bool page_chg_flg=false;bool touch_ex_flg=false;bool btn_smp_flg;bool next_smp_flg=false;bool back_smp_flg=false;int[] col_param={4,8,8,8,8,16,32,64,128,256,512,1024,2048,8388608};
if(Common.GetProgOpenNo(Common.PROG_OPEN_GMENU_CARD_LIST)==true){
if((this.m_CntDispType==1)&&(this.m_GMenuLoopFlg==true)){if(GUIFader.ChkFade()==true){GUIFader.StartFadeIn();}this.m_GMenuLoopFlg=false;}
}
// Counter 1 blocks slot input in the loop until it reaches zero; both counters only count down
// here.
if(this.m_CardListDragAfterRest1>0){this.m_CardListDragAfterRest1--;}
if(this.m_CardListDragAfterRest2>0){this.m_CardListDragAfterRest2--;}
// With nothing to show, the back and next page tiles (parts 5 and 6) are hidden before returning,
// since the slot loop that would otherwise place them is skipped.
if(this.m_CardListDispNum<=0){this.m_FlashUI.SetDrawFlag(this.m_Parts[5],false);this.m_FlashUI.SetDrawFlag(this.m_Parts[6],false);return;}
Common.AddCount(ref this.m_CardListDispPageCount,1);
// A nonzero count means a page slide is running. Its magnitude grows by one each frame and shifts
// every slot horizontally. Starting from 1, the frames use 2, 3, 4 and 5, so tp_x = 4 - 2*speed
// and so on (positive counts slide left, negative right). The frame after reaching 5 loads the new
// page.
if(this.m_CardListPageDirCnt!=0){
if((this.m_CardListPageDirCnt<=-5)||(this.m_CardListPageDirCnt>= 5)){
// page_chg_flg makes the slot loop hide every card for this frame while the new page range is
// being set up, and the scroll position restarts at the top.
DeckManagerDisp2dMainInitPageStart(false);this.m_CardListDispPosY=0;page_dir_flg=false;page_chg_flg=true;
}else{
page_dir_flg=false;if(this.m_CardListPageDirCnt>0){this.m_CardListPageDirCnt=this.m_CardListPageDirCnt+1;}else{this.m_CardListPageDirCnt=this.m_CardListPageDirCnt-1;}tp_x=tp_x-(this.m_CardListPageDirCnt*CARD_LIST_PAGE_DIR_SPEED);
}
}
if(page_dir_flg==true){
// The scroll bar only drives the vertical position while no slide is running; during a slide the
// wheel is blocked so the list cannot move under the animation.
fpos=this.m_Scr2.GetScrollIndexPer();this.m_CardListDispPosY=(int)(fpos*this.m_CardListHeight);DeckManagerDisp2dMainChkDispCardScroll();
}else{
this.m_Scr2.SetScrollWheelBlockReq();
}
if(this.m_CardListDispPosY<0){this.m_CardListDispPosY=0;}
// TopReqNo is the first card of the row the scroll position is in: with DispPosY at 2.5 rows it is
// (2)*4 = 8. On a back page the page top is shifted by one because slot 0 holds the back tile. Any
// mismatch with the loaded top requests a list reset.
if(this.m_CardListBackPageFlg==false){base_y=(this.m_CardListTopNo/4)*CARD_LIST_POS_H;}else{base_y=((this.m_CardListTopNo-(this.m_CardListDispPageTopNo-1))/4)*CARD_LIST_POS_H;}tp_y=base_y-this.m_CardListDispPosY;this.m_CardListTopReqNo=(this.m_CardListDispPosY/CARD_LIST_POS_H)*4;btn_smp_flg=false;if(this.m_CardListDispPageTopNo==0){if((this.m_CardListTopReqNo+this.m_CardListDispPageTopNo)!=this.m_CardListTopNo){btn_smp_flg=true;}}else{if((this.m_CardListTopReqNo+this.m_CardListDispPageTopNo-1)!=this.m_CardListTopNo){btn_smp_flg=true;}}if(btn_smp_flg==true){DeckManagerDisp2dMainSetCardListResetReq(true);}
// Four or fewer cards fit in one row, so scrolling is cancelled and the reset request is
// withdrawn; past the list height the position is clamped to the end.
if(cards<=4){this.m_CardListDispPosY=0;tp_y=0;DeckManagerDisp2dMainSetCardListResetReq(false);
}else if(this.m_CardListDispPosY>this.m_CardListHeight){
this.m_CardListDispPosY=this.m_CardListHeight;tp_y=base_y-this.m_CardListDispPosY;this.m_CardListTopReqNo=this.m_CardListTopNo;DeckManagerDisp2dMainSetCardListResetReq(false);
}
if(this.m_CardListDispSpeed!=0){this.m_Scr2.SetScrollIndexPer((float)this.m_CardListDispPosY/(float)this.m_CardListHeight);}
// cp_x is the vertical origin of the grid, lower for the select, add and pack-collection views.
if((this.m_DispType==eDispType.eCARD_SELECT)||(this.m_DispType==eDispType.eCARD_ADD)||((this.m_DispType==eDispType.eCARD_COLLECTION)&&(this.m_CollectPackNo>=0))){cp_x=CARD_LIST_POS_Y2;}else{cp_x=CARD_LIST_POS_Y1;}
card_num=ComUser.ComUserGetCardNum();if(this.m_DispType==eDispType.eCARD_COLLECTION){card_num=Param2Common.m_CardSellDataNum;}
// The release tile takes one extra slot, so the visible-card limit grows by one.
if(this.m_CardListReleaseFlg==true){card_num++;}
DeckManagerDisp2dMainChkScrollPage();
// Auto-select for the add view runs once per request. It counts cards already checked, then makes
// up to three passes over all cards with criterion j. It checks whatever
// DeckManagerDisp2dMainGetAutoSelectCardNo returns until 12 cards are checked.
if((this.m_DispType==eDispType.eCARD_ADD)&&(this.m_CompoAddAutoSelect==true)){this.m_CompoAddAutoSelect=false;next_s=0;for(i=0;i<ComUser.OWNER_CARD_MAX;i++){if(this.m_CardListChkStat[i]==eCardChkStat.eCHECK){next_s++;}}for(j=0;j<3;j++){for(i=0;i<ComUser.OWNER_CARD_MAX;i++){if(next_s>= 12){break;}if((i>=cards)||(i>=card_num)||(page_chg_flg==true)){continue;}k=DeckManagerDisp2dMainGetAutoSelectCardNo(i,j);if(k>= 0){this.m_CardListChkStat[k]=eCardChkStat.eCHECK;next_s++;}}}}
this.m_ComCard.ComDisp2dCardSetEffSelect(this.m_CardListNextPageTouchNo,1,true);this.m_ComCard.ComDisp2dCardSetEffSelect(this.m_CardListBackPageTouchNo,1,true);
// Each of the 12 slots maps to list index x = top + slot. The column is slot%4 and the row slot/4,
// so slot 5 sits at column 1, row 1.
for(i=0;i<12;i++){
x=this.m_CardListTopNo+i;if((x>=cards)||(x>=card_num)||(page_chg_flg==true)){
this.m_ComCard.ComDisp2dCardSetDispFlg(i,false);
}else{	k=this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(x);if(k>=0){
card_param=ComUser.ComUserGetComOwner2Card(k).ComOwner2CardGetCardParam();
}else{
card_param=null;
}set_pos_x=((i%4)*CARD_LIST_POS_W)+tp_x;set_pos_y=((i/4)*CARD_LIST_POS_H)+cp_x+tp_y;
this.m_ComCard.ComDisp2dCardSetPos(i,set_pos_x,set_pos_y);this.m_ComCard.ComDisp2dCardSetDispFlg(i,true);
// On a back page the slot at page top - 1 becomes the back tile. The last index of the page (top +
// max - 2 on a back page, top + max - 1 otherwise) becomes the next tile, unless it is the last
// card. The tile objects are moved onto that slot.
if(this.m_CardListBackPageFlg==true){if(x==(this.m_CardListDispPageTopNo-1)){back=i;old_tp_pos_x=set_pos_x;old_tp_pos_y=set_pos_y;this.m_ComCard.ComDisp2dCardSetDispFlg(this.m_CardListBackPageTouchNo,true);this.m_ComCard.ComDisp2dCardSetPos(this.m_CardListBackPageTouchNo,set_pos_x,set_pos_y);}j=2;}else{j=1;}if((x==((this.m_CardListDispPageTopNo+this.m_CardListDispMaxNum1)-j))&&(x!=(cards-1))){		next=i;		old_tp_next_x=set_pos_x;		old_tp_next_y=set_pos_y;		this.m_ComCard.ComDisp2dCardSetDispFlg(this.m_CardListNextPageTouchNo,true);		this.m_ComCard.ComDisp2dCardSetPos(this.m_CardListNextPageTouchNo,set_pos_x,set_pos_y);	}
// Input is read only when no vertical drag is active, the post-drag counter is done and no sell or
// stock step is running. touch records hover, while touch_ex records a checkbox click
// (next_smp_flg) or a tap, with separate flags for taps on the next and back tiles.
if((((this.m_CardListDragYCnt==0)&&(this.m_CardListDragAfterRest1==0))&&(DeckManagerDisp2dMainChkCardListInputFlg(i)==true)))			 {if((this.m_CardSellStep == eCardSellStep.eNONE) && (this.m_CardStockStep == eCardStockStep.NONE)) {	if(next==i){
if(this.m_ComCard.ComDisp2dCardChkClick1(this.m_CardListNextPageTouchNo)==enHitState.eHIT_RANGE){touch=x;}}else if(back==i){if(this.m_ComCard.ComDisp2dCardChkClick1(this.m_CardListBackPageTouchNo)==enHitState.eHIT_RANGE){touch=x;}}else{if(this.m_ComCard.ComDisp2dCardChkClick1(i)==enHitState.eHIT_RANGE){touch=x;}}
if ((this.m_DispType == eDispType.eCARD_SELL) || (this.m_DispType == eDispType.eCARD_STOCK)) {if(this.m_ComCard.ComDisp2dCardChkClickCheckBox(i)==true){next_smp_flg=true;touch_ex=x;}} else if ((this.m_DispType == eDispType.eCARD_ADD) && (this.m_CompoMainSelectNo > 0)) {if(this.m_ComCard.ComDisp2dCardChkClickCheckBox(i)==true){next_smp_flg=true;touch_ex=x;}}
if(next_smp_flg==false){	if(next==i){if(this.m_ComCard.ComDisp2dCardChkClick2(this.m_CardListNextPageTouchNo)==enHitState.eHIT_TOUCH){touch_ex=x;touch_ex_flg=true;}}else if(back==i){if(this.m_ComCard.ComDisp2dCardChkClick2(this.m_CardListBackPageTouchNo)==enHitState.eHIT_TOUCH){touch_ex=x;back_smp_flg=true;}}else{if(this.m_ComCard.ComDisp2dCardChkClick2(i)==enHitState.eHIT_TOUCH){touch_ex=x;}}}			 }}
// The hover highlight is suppressed during a slide, so a card under the pointer does not flash
// while pages move.
this.m_ComCard.ComDisp2dCardSetEffSelect(i,1,true);if((touch==x)&&(page_dir_flg==true)){	if(next==i){		this.m_ComCard.ComDisp2dCardSetEffSelect(this.m_CardListNextPageTouchNo,0x200000,true);
	}else if(back==i){		this.m_ComCard.ComDisp2dCardSetEffSelect(this.m_CardListBackPageTouchNo,0x200000,true);
	}else{		this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x200000,true);	}		}
set_no=DeckManagerDisp2dMainChkDispCardDeckSet(x);
// The previously selected card outranks deck colours. Outside the collection view, a card in a
// deck set takes that set's colour. In the listed views a card also in deck 0 takes col_param[0].
// An arena-deck card takes col_param[13], except when choosing cards for the arena deck in arena
// mode.
if(this.m_CardListBeforeSelNo==k){
this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x01000,true);}else if(this.m_DispType!=eDispType.eCARD_COLLECTION){
if(set_no>=0){this.m_ComCard.ComDisp2dCardSetEffSelect(i,col_param[set_no],true);}else if((this.m_DispType==eDispType.eCARD_LIST)||(this.m_DispType==eDispType.eCARD_SELL)||(this.m_DispType==eDispType.eCARD_STOCK) || (this.m_DispType == eDispType.eCARD_ADD) || (this.m_ArenaMode == true)){
if(card_param!=null){
if(ComDisp2dCardChkOtherDeckCard(out sel_card_no,out sel_deck_no,card_param,true,true)==true){if(sel_deck_no==0){set_no=0;this.m_ComCard.ComDisp2dCardSetEffSelect(i,col_param[set_no],true);}}
if(nsStronghold.ComArena.IsSetArenaDeck(card_param.GetId())==true){if ((this.m_DispType != eDispType.eCARD_SELECT) || (this.m_SceneType != DeckManagerScene.eSceneType.eDECK_ARENA) || (this.m_ArenaMode != true)) {set_no=13;this.m_ComCard.ComDisp2dCardSetEffSelect(i,col_param[set_no],true);}}}}}
// In the collection view only uncollected cards are marked. In the select view the built-tank, V2,
// supporter and lack-cost marks are exclusive in that order. Cards with parameter 33 equal to 11,
// or arena cards, trade the 0x02 mark for 0x0400000.
if(this.m_DispType==eDispType.eCARD_COLLECTION){if(ComUser.ComUserGetCardCollection(k)==false){
this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x40000,true);}}else if(this.m_DispType==eDispType.eCARD_SELECT){
if(DeckManagerDisp2dMainChkDispCardBuiltTank(x)==true){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x0100000,true);}else if(DeckManagerDisp2dMainChkDispCardBuiltV2(x)==true){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x1000000,true);}else if((Common.GetProgOpenNo(Common.PROG_OPEN_NEW_SUB_CARD)==true)&&(DeckManagerDisp2dMainChkDispCardBuiltSupporter(x)==true)){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x2000000,true);}else if(set_no<0){if(DeckManagerDisp2dMainChkDispCardLackCost(x)==true){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x0000002,true);}}
if(card_param!=null){
if(card_param.GetParam(33)==11){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x02,false);this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x0400000,true);}if(DeckManagerDisp2dMainChkDispCardArena(x)==true){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x02,false);this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x0400000,true);}}}else{
// In the other views, cards not in a deck show the lock mark and a checkbox for sell, stock or add
// with a main card chosen. Stock omits the box for arena-deck cards, and sell also passes the
// master card's parameter 12. Other views clear the box effects.
if(set_no<0){if(k>=0){if(this.m_CardListChkStat[k]==eCardChkStat.eROCK){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x02000,true);}else{this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x02000,false);}if(this.m_DispType==eDispType.eCARD_SELL){
if(this.m_CardListChkStat[k]!=eCardChkStat.eROCK){if(this.m_CardListChkStat[k]==eCardChkStat.eCHECK){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x04000,true);}else{this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x08000,true);}}this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x010000,true,ComUser.ComUserGetOwner2Card(k).GetMasterCard().GetParam(12));}else if (this.m_DispType == eDispType.eCARD_STOCK) {if((this.m_CardListChkStat[k]!=eCardChkStat.eROCK)&&(nsStronghold.ComArena.IsSetArenaDeck(card_param.GetId())==false)){if(this.m_CardListChkStat[k]==eCardChkStat.eCHECK){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x04000,true);}else{this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x08000,true);}}}else if((this.m_DispType==eDispType.eCARD_ADD)&&(this.m_CompoMainSelectNo>0)){if(this.m_CardListChkStat[k]!=eCardChkStat.eROCK){if(this.m_CardListChkStat[k]==eCardChkStat.eCHECK){this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x04000,true);}else{this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x08000,true);}}}else{this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x08000,false);this.m_ComCard.ComDisp2dCardSetEffSelect(i,0x010000,false);}}}}
// The select view shows unit power for the parameter type of the chosen deck; all others show the
// total.
if(this.m_DispType==eDispType.eCARD_SELECT){this.m_ComCard.ComDisp2dCardSetDispUnitPower(i,this.m_DeckSetParamType[this.m_DeckListSelectNo]);}else{this.m_ComCard.ComDisp2dCardSetDispUnitPower(i,ComDisp2dCard.eCardParamType.eTOTAL);}}}
// i is 12 here, so only slots beyond the grid are hidden.
for(;i<this.m_CardDispMaxNum;i++){this.m_ComCard.ComDisp2dCardSetDispFlg(i,false);}
if(this.m_CardListReleaseFlg==true){
// The release tile is drawn over slot 0 only while the list is at its very top, with slot 0's
// power display cleared.
if(this.m_CardListTopNo>0){this.m_FlashUI.SetDrawFlag(this.m_Parts[4],false);}else{set_pos_x=tp_x;set_pos_y=cp_x+tp_y;this.m_FlashUI.SetPos(this.m_Parts[4],set_pos_x,set_pos_y);this.m_FlashUI.SetDrawFlag(this.m_Parts[4],true);this.m_ComCard.ComDisp2dCardSetDispUnitPower(0,ComDisp2dCard.eCardParamType.eCLEAR);}}
if(this.m_CardListBackPageFlg==true){if(back>=0){
// The back and next tiles replace their card slot: the tile art is placed at the saved slot
// position, and the card sprite and power label are hidden.
this.m_FlashUI.SetPos(this.m_Parts[5],old_tp_pos_x,old_tp_pos_y);this.m_FlashUI.SetDrawFlag(this.m_Parts[5],true);this.m_ComCard.ComDisp2dCardSetDispUnitPower(back,ComDisp2dCard.eCardParamType.eCLEAR);this.m_ComCard.ComDisp2dCardSetDispFlg(back,false);}else{this.m_FlashUI.SetDrawFlag(this.m_Parts[5],false);}}else{this.m_FlashUI.SetDrawFlag(this.m_Parts[5],false);}if(next>=0){
this.m_FlashUI.SetPos(this.m_Parts[6],old_tp_next_x,old_tp_next_y);this.m_FlashUI.SetDrawFlag(this.m_Parts[6],true);this.m_ComCard.ComDisp2dCardSetDispUnitPower(next,ComDisp2dCard.eCardParamType.eCLEAR);this.m_ComCard.ComDisp2dCardSetDispFlg(next,false);}else{this.m_FlashUI.SetDrawFlag(this.m_Parts[6],false);}
// Any slot whose texture is not ready raises m_CardTexReadNow; it is never cleared here.
for(i=0;i<this.m_CardDispMaxNum;i++){if(this.m_ComCard.ComDisp2dCardContDispUpdate(i)==false){this.m_CardTexReadNow=true;}}
// A tap on the next or back tile starts a slide by setting the count to 1 or -1. Otherwise result
// 1 toggles a checkbox or selects a card, and results 2 and 3 open the status view.
if((page_dir_flg==true)&&(DeckManagerDisp2dMainChkTouchInput(1)==true)&&(this.m_CardSellStep==eCardSellStep.eNONE)&&(this.m_CardStockStep==eCardStockStep.NONE)){next_s=DeckManagerDisp2dMainChkCardTouch(ref sel_pos,ref next_smp_flg,touch_ex);if(((touch_ex_flg==true)||((this.m_CardListTopNo+next==sel_pos)&&(sel_pos>=0)))){if((next_s==1)||(next_s==2)||(next_s==3)){this.m_CardListPageDirCnt=1;}}else if (((back_smp_flg == true) || ((this.m_CardListTopNo + back == sel_pos) && (sel_pos >= 0)))) {if ((next_s == 1) || (next_s == 2) || (next_s == 3)) {this.m_CardListPageDirCnt = -1;}} else {if(next_s==1){if(next_smp_flg==true){	
k=this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(sel_pos);
// Unchecking is always allowed; checking is refused when the add limit is reached.
if(this.m_CardListChkStat[k]==eCardChkStat.eCHECK){this.m_CardListChkStat[k]=eCardChkStat.eNONE;this.m_Sound.DeckManagerSoundSetSeCheckBox();
}else if(((this.m_DispType==eDispType.eCARD_ADD)&&(DeckManagerDisp2dMainChkCompoAddMaxNum()==true))){DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eCOMPO_ADD_CARD_OVER);this.m_Sound.DeckManagerSoundSetSeWarning();}else{
// The two stock values are compared as first versus second plus cards already checked; once the
// first is not larger, the stock-full dialog appears instead of a check. In tutorial step
// COMPO1_C8 only one card may be checked.
ComUser.ComUserGetCardStockData(out set_pos_x,out set_pos_y);if((this.m_TutoStep==eTutoStep.eCOMPO1_C8)&&(this.m_CardListCheckCardNum>0)){this.m_Sound.DeckManagerSoundSetSeWarning();}else if((this.m_DispType==eDispType.eCARD_STOCK)&&(set_pos_x<=(set_pos_y+this.m_CardListCheckCardNum))){DeckManagerDisp2dMainSetCommonDialog(eComDialogType.eCARD_STOCK_MOVE_FULL2);}else{this.m_CardListChkStat[k]=eCardChkStat.eCHECK;this.m_Sound.DeckManagerSoundSetSeCheckBox();}
}	}else{if(this.m_CardListSelectNo==sel_pos){this.m_CardListSelectNo=-1;this.m_Sound.DeckManagerSoundSetSeCancel();}else{		btn_smp_flg=true;		if(this.m_DispType == eDispType.eCARD_SELECT) {		k=this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(sel_pos);		if((k>=0) && (ComUser.ComUserGetComOwner2Card(k).ComOwner2CardGetCardParam().GetParam(33)==11)){			this.m_Sound.DeckManagerSoundSetSeWarning();		}else if(DeckManagerDisp2dMainChkDispCardBuiltTank(sel_pos)==true){		this.m_Sound.DeckManagerSoundSetSeWarning();		}else if(DeckManagerDisp2dMainChkDispCardBuiltV2(sel_pos)==true){		this.m_Sound.DeckManagerSoundSetSeWarning();		}else if((Common.GetProgOpenNo(Common.PROG_OPEN_NEW_SUB_CARD)==true)&&(DeckManagerDisp2dMainChkDispCardBuiltSupporter(sel_pos)==true)){		this.m_Sound.DeckManagerSoundSetSeWarning();		}else if(DeckManagerDisp2dMainChkDispCardLackCost(sel_pos)==true){		this.m_Sound.DeckManagerSoundSetSeWarning();		}else if(DeckManagerDisp2dMainChkDispCardArena(sel_pos)==true){		this.m_Sound.DeckManagerSoundSetSeWarning();		}else if(DeckManagerDisp2dMainChkDispCardLeader(sel_pos)==true){		this.m_Sound.DeckManagerSoundSetSeWarning();		}else{			this.m_CardListSelectNo=sel_pos;		this.m_CardListEndReq=true;		this.m_Sound.DeckManagerSoundSetSeDecide();		}		}else if((this.m_DispType==eDispType.eCARD_ADD)&&(this.m_CompoMainSelectNo==0)){			k=this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(sel_pos);		if(k<0){			this.m_CardListSelectNo=0;			this.m_CardListEndReq=true;			this.m_Sound.DeckManagerSoundSetSeCancel();				}else if(btn_smp_flg==true){				this.m_CardListSelectNo=sel_pos;			this.m_CardListEndReq=true;			this.m_Sound.DeckManagerSoundSetSeOtherButton();		}else{			this.m_Sound.DeckManagerSoundSetSeWarning();		}		}}}}else if((next_s==2)||(next_s==3)){if(((this.m_TutoFlg==false)||(this.m_TutoStep==eTutoStep.eEDIT2_C2)||(this.m_TutoStep==eTutoStep.eEDIT3_E1))&&(next_smp_flg==false)){	if(this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(sel_pos)>=0){this.m_CardListSelectNo=sel_pos;this.m_CardStatusCardNo=this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(sel_pos);this.m_CardListEndReq=true;this.m_CardStatusReq=true;this.m_Sound.DeckManagerSoundSetSeMenuOn();}}}}}
// The check count is rebuilt from scratch every frame, so the stock and tutorial limits above use
// the count from the previous frame.
this.m_CardListCheckCardNum=0;for(i=0;i<ComUser.OWNER_CARD_MAX;i++){if(this.m_CardListChkStat[i]==eCardChkStat.eCHECK){this.m_CardListCheckCardNum++;}}}
/// <summary>
/// Detects a horizontal swipe over the card area and turns it into a page-turn request read by the
/// frame method on the next frame.
/// </summary>
void DeckManagerDisp2dMainChkScrollPage(){short x,y;int drag_x,drag_y;int drag_sq;double drag_atan2;
if(DeckManagerDisp2dMainChkCardListInputFlg(-1)==false){this.m_CardListPageDragCnt=0;this.m_CardListPageDragDirCnt=0;return;}
// Only drags left of x 645 count, and the first two frames of a drag only record the position.
if(Common.GetDragEdPos2d(out x,out y)==true){if(x<645){this.m_CardListPageDragCnt++;if(this.m_CardListPageDragCnt>2){
// The delta is old minus new, so a leftward move gives positive drag_x and an angle near 0, and a
// rightward move gives an angle near ±PI. Steps of 10 px or less (squared 100) reset the direction
// count.
drag_x=this.m_CardListPageDragPosOldX-x;drag_y=this.m_CardListPageDragPosOldY-y;drag_sq=(drag_x*drag_x)+(drag_y*drag_y);
drag_atan2=(double)UnityEngine.Mathf.Atan2(drag_y,drag_x);
if(100<drag_sq){if((-0.5<drag_atan2)&&(drag_atan2<0.5)){if(this.m_CardListPageDragDirCnt>0){this.m_CardListPageDragDirCnt=0;}else{this.m_CardListPageDragDirCnt--;}}else if((UnityEngine.Mathf.PI-0.5<drag_atan2)||(drag_atan2<-UnityEngine.Mathf.PI+0.5)){if(this.m_CardListPageDragDirCnt<0){this.m_CardListPageDragDirCnt=0;}else{this.m_CardListPageDragDirCnt++;}}else{this.m_CardListPageDragDirCnt=0;}}else{this.m_CardListPageDragDirCnt=0;}
// Two qualifying steps in the same direction trigger a page turn. For x going 300, 288, 275:
// deltas of 12 and 13 give counts -1 and -2, so a next page is requested if one exists. A move in
// the opposite direction resets the count first.
if(this.m_CardListPageDragDirCnt<=-2){this.m_CardListPageDragDirCnt=0;
if(this.m_CardListNextPageFlg==true){this.m_CardListPageDirCnt= 1;}}else if(this.m_CardListPageDragDirCnt>= 2){this.m_CardListPageDragDirCnt=0;
if(this.m_CardListBackPageFlg==true){this.m_CardListPageDirCnt=-1;}}}else{this.m_CardListPageDragDirCnt=0;}
this.m_CardListPageDragPosOldX=x;this.m_CardListPageDragPosOldY=y;}else{this.m_CardListPageDragCnt=0;this.m_CardListPageDragDirCnt=0;}}else{this.m_CardListPageDragCnt=0;this.m_CardListPageDragDirCnt=0;}}
/// <summary>
/// Sets the page range for a new list or for a forward or backward turn, resets the scroll request
/// state and releases textures used only by the old page.
/// </summary>
void DeckManagerDisp2dMainInitPageStart(bool new_flg){Owner2Card card_param;bool[] tex_release=new bool[Common.m_CardTextureNum];int i,j,k;
if(new_flg==true){this.m_CardListDispPageTopNo=0;this.m_CardListBackPageFlg=false;
}else if(this.m_CardListPageDirCnt>0){
// With a page size of 12: page 1 covers 0-11, with the next tile at 11. Forward, top becomes 11
// and end 22, and back is set. Next time top is 22-1 = 21. Backward from 21 gives 21-12+1 = 10,
// plus one = 11. From 11 it gives 0, which clears the back tile.
this.m_CardListDispPageTopNo=this.m_CardListDispPageEndNo;if(this.m_CardListBackPageFlg==true){this.m_CardListDispPageTopNo--;}this.m_CardListBackPageFlg=true;}else{j=this.m_CardListDispPageTopNo-this.m_CardListDispMaxNum1+1;if(j<=0){j=0;this.m_CardListBackPageFlg=false;}else{j++;}this.m_CardListDispPageTopNo=j;}
// TopNo starts one before the page top on back pages, so the back tile lands in slot 0.
this.m_CardListTopNo=this.m_CardListDispPageTopNo;this.m_CardListDispPageEndNo=(this.m_CardListDispPageTopNo+this.m_CardListDispMaxNum1)-1;if(this.m_CardListBackPageFlg==true){this.m_CardListTopNo--;}this.m_CardListPageDirCnt=0;this.m_CardListTopReqNo=0;this.m_CardListResetReq=true;
for(i=0;i<Common.m_CardTextureNum;i++){tex_release[i]=false;}
// Every texture of the old page is marked for release; those still needed by deck cards (parameter
// 32) or by cards of the new page are then unmarked.
for(i=0;i<this.m_CardListDispMaxNum1;i++){if(this.m_CardListPageCardNo[i]>=0){tex_release[this.m_CardListPageCardNo[i]]=true;}}
for(i=0;i<this.m_CardDispMaxNum;i++){if(this.m_DeckCardNo[i]>=0){
card_param=ComUser.ComUserGetComOwner2Card(this.m_DeckCardNo[i]).ComOwner2CardGetCardParam();tex_release[card_param.GetParam(32)]=false;}}
for(i=this.m_CardListDispPageTopNo;i<=this.m_CardListDispPageEndNo;i++){
j=this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(i);k=-1;if(j>=0){if(this.m_DispType==eDispType.eCARD_COLLECTION){
k=Param2Common.Param2CommonGetParamCard(j).GetParam(2);}else{
// Texture number 0 is stored as -1, meaning the slot has no texture to keep or release.
k=ComUser.ComUserGetComOwner2Card(j).ComOwner2CardGetCardParam().GetMasterCard().GetParam(2);}if(k==0){k=-1;}else{tex_release[k]=false;}}
// After the loop i is one past the page end; a card there means a next page exists.
this.m_CardListPageCardNo[i-this.m_CardListDispPageTopNo]=k;}if(this.m_CardList.DeckManagerDisp2dCardListGetSortCardNo(i)>=0){this.m_CardListNextPageFlg=true;}else{this.m_CardListNextPageFlg=false;}
for(i=0;i<Common.m_CardTextureNum;i++){if(tex_release[i]==true){this.m_ComCard.ComDisp2dCardSetCharaTexRelease(i);}}}}}
