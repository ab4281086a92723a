using System;
using System.IO;
using nsStronghold;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Quests, card shop, box gacha, items, login bonus, tutorial and charge, on the hub of StrongholdBTests.
	public class StrongholdATests
	{
		const string Resource = "gallia_sh/stronghold/resourceInfo";

		// The card shop: a pack bought from the amount dialog takes its price off the TP at once, sends
		// buyCardPack with the pack and the amount, and the shop waits for the reply's cards.
		[Fact]
		public void CardShopBuysAPackAndTakesTheCards()
		{
			using (StrongholdHub hub = new StrongholdHub(
				"gallia_sh/personalCard/getCardPackList", "{\"result\":0,\"groupList\":[{\"id\":1,\"tab\":0,\"cardPackList\":[{\"id\":12,\"name\":\"p\",\"detail\":\"d\",\"detail2\":\"d\",\"termsName\":\"t\",\"termsType\":0,\"termsValue\":10,\"cardNumber\":1,\"remainPurchaseNumber\":-1}]}]}",
				Resource, "{\"result\":0,\"tp\":30,\"maxCardNumber\":100}",
				"gallia_sh/personalCard/poolCount", "{\"result\":0,\"count\":0,\"capacity\":50}",
				"gallia_sh/personalCard/buyCardPack", "{\"result\":0,\"cardIdList\":[{\"id\":501,\"newFlg\":1}],\"poolFlg\":0}"))
			{
				ComStronghold.NetMain.SendNetResourceInfo();
				ComStronghold.NetMain.SendNetPoolNum();
				Assert.True(hub.RunQueue());
				hub.OpenHubParts();
				StrongholdCardShop shop = new StrongholdCardShop();
				shop.OpenUI();
				shop.OnPackBuyButton(0);
				Engine.RunFrame();
				MenuDialog_Base.Result = MenuDialog_Base.eResult.PRESS_BUY;
				shop.Update();
				Assert.Equal(20, StrongholdHub.Static("nsCommon.ComUser", "ComUserGetTP"));
				Assert.True(hub.Run(() => { shop.Update(); return ComStronghold.GetCardList != null && ComStronghold.NetMain.GetQueCount() == 0; }));
				Assert.Contains("POST /gallia_sh/personalCard/buyCardPack userId=7 cardPackId=12 number=1 sessionID=s1 platform=", hub.Log);
				Assert.Equal(501L, (long)ComStronghold.GetCardList[0].id);
				Assert.False(ComStronghold.GetCardPoolFlag);
			}
		}

		// The login bonus window (its layout art is not in the data, so it is driven through the requests
		// its buttons make): the hub holds the rewards from getLoginRewardInfo; a claim sends the reward
		// id and whether it goes to the mail box; a reply saying the free stock is over marks the reward
		// as over; a card pack gift is claimed the same way.
		[Fact]
		public void LoginBonusAndGiftClaimsSendTheIdAndKeepTheReceiveFlag()
		{
			using (StrongholdHub hub = new StrongholdHub(
				"gallia_sh/system/getLoginRewardInfo", "{\"result\":0,\"rewardList\":[{\"id\":41,\"loginType\":1,\"rewardType\":1,\"rewardNumber\":500}]}",
				"gallia_sh/system/getLoginReward", "{\"result\":0,\"receiveFlg\":2}",
				"gallia_sh/personalCard/getCardPackGift", "{\"result\":0,\"receiveFlg\":1}"))
			{
				Assert.True(hub.RunQueue());
				ComStronghold.IsRewardOver = false;
				ComStronghold.NetMain.SendNetLoginRewardInfo();
				Assert.True(hub.RunQueue());
				Assert.True(ComStronghold.HasLoginReward());
				ComStronghold.NetMain.SendNetLoginRewardGet((long)ComStronghold.LoginRewardInfo.rewardList[0].id, true);
				ComStronghold.NetMain.SendNetCardPackGiftGet(21, false);
				Assert.True(hub.RunQueue());
				string log = hub.Log;
				Assert.Contains("POST /gallia_sh/system/getLoginRewardInfo userId=7 sessionID=s1", log);
				Assert.Contains("POST /gallia_sh/system/getLoginReward userId=7 type=1 id=41 platform=", log);
				Assert.Contains("POST /gallia_sh/personalCard/getCardPackGift userId=7 type=0 id=21 platform=", log);
				Assert.Equal(2, ComStronghold.LoginRewardGet.receiveFlg);
				Assert.True(ComStronghold.IsRewardOver);
				Assert.Equal(1, ComStronghold.CardPackGiftGetFlg);
			}
		}

		// The login bonus window with the expanded layout off (its animations are the placeholders of the
		// flash bundle; the buttons' handlers are called): the close button of the special reward type
		// claims the reward on screen before the window closes, and a claim whose reply brings no result
		// still closes the window.
		[Fact]
		public void LoginBonusCloseClaimsTheShownRewardAndAFailedClaimCloses()
		{
			string res = Path.Combine(Path.GetTempPath(), "login-bonus-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(res, "2D", "FlashBin"));
			using (System.IO.Compression.ZipArchive flash = System.IO.Compression.ZipFile.OpenRead(Path.Combine(JobRun.Root(), "example/data/assets/unity4/web/web_flash.assetbundle")))
				foreach (string anm in new[] { "lgbs_win", "trl_com_nv", "com_black" })
					System.IO.Compression.ZipFileExtensions.ExtractToFile(flash.GetEntry(anm + ".bytes"), Path.Combine(res, "2D", "FlashBin", anm + ".bytes"));
			string oldRes = Environment.GetEnvironmentVariable("UNITY_STANDIN_RESOURCES");
			using (StrongholdHub hub = new StrongholdHub(
				"gallia_sh/system/getLoginRewardInfo", "{\"result\":0,\"rewardList\":[{\"id\":41,\"loginType\":58,\"rewardType\":1,\"rewardNumber\":500}]}",
				"gallia_sh/system/getLoginReward", "{\"result\":102}"))
			{
				System.Reflection.FieldInfo progOpen = StrongholdHub.Game.GetType("nsCommon.Common").GetField("m_ProgOpenNo");
				int open = (int)progOpen.GetValue(null);
				try
				{
					Environment.SetEnvironmentVariable("UNITY_STANDIN_RESOURCES", res);
					progOpen.SetValue(null, open & ~0x4000000);	// PROG_OPEN_NEW_LOGIN_REWARD off
					ComStronghold.NetMain.SendNetLoginRewardInfo();
					Assert.True(hub.RunQueue());
					hub.OpenHubParts();
					ComStronghold.LoginRewardGet = null;
					StrongholdLoginReward reward = new StrongholdLoginReward();
					reward.OpenUI();
					reward.OnCloseButton();
					Assert.True(hub.Run(() => { reward.Update(); return reward.IsClose(); }));
					Assert.Contains("POST /gallia_sh/system/getLoginReward userId=7 type=0 id=41 ", hub.Log);
					reward.OpenUI();
					reward.OnGetButton();
					Assert.True(hub.Run(() => { reward.Update(); return reward.IsClose(); }));
					Assert.Equal(2, StrongholdHub.Count(hub.Log, "getLoginReward userId=7 type=0 id=41 "));
				}
				finally
				{
					progOpen.SetValue(null, open);
					Environment.SetEnvironmentVariable("UNITY_STANDIN_RESOURCES", oldRes);
					Directory.Delete(res, true);
				}
			}
		}

		const string BoxInfo = "{\"result\":0,\"boxGachaInfo\":{\"boxGachaId\":3,\"boxGachaName\":\"b\",\"boxGachaUser\":{\"boxGachaRank\":1,\"boxGachaPoint\":25},"
			+ "\"cardPackList\":[{\"cardPackId\":61,\"cardPackUnitPrice\":10,\"cardPackMaxBuyNum\":5},{\"cardPackId\":62,\"cardPackUnitPrice\":30,\"cardPackMaxBuyNum\":5}]}}";

		// The box gacha: a pack the points cover is bought (the platform always 1) and the box read again;
		// one the points do not cover sends nothing. A reward with its win flag set is a win.
		[Theory]
		[InlineData(0, true)]
		[InlineData(1, false)]
		public void BoxGachaBuysOnlyWhatThePointsCover(int pack, bool bought)
		{
			using (StrongholdHub hub = new StrongholdHub("gallia_sh/boxGacha/getBoxGachaInfo", BoxInfo,
				"gallia_sh/boxGacha/buyBoxGacha", "{\"result\":0,\"boxGachaRewardList\":[{\"boxGachaRewardDetailId\":8,\"boxGachaWinFlg\":0},{\"boxGachaRewardDetailId\":9,\"boxGachaWinFlg\":1}]}"))
			{
				ComStronghold.BoxGachaPackId = 60;
				ComStronghold.NetMain.SendGetBoxGachaInfo(ComStronghold.BoxGachaPackId);
				Assert.True(hub.RunQueue());
				hub.OpenHubParts();
				StrongholdBoxGacha gacha = new StrongholdBoxGacha();
				gacha.OpenUI();
				gacha.OpenDialog(pack);
				Engine.RunFrame();
				MenuDialog_Base.Result = MenuDialog_Base.eResult.PRESS_BUY;
				gacha.Update();
				Assert.True(hub.RunQueue());
				string log = hub.Log;
				Assert.Contains("POST /gallia_sh/boxGacha/getBoxGachaInfo sessionID=s1 userId=7 cardPackId=60", log);
				Assert.Equal(bought, log.Contains("POST /gallia_sh/boxGacha/buyBoxGacha sessionID=s1 userId=7 platform=1 cardPackId=61 buyNum=1"));
				Assert.Equal(bought ? 2 : 1, StrongholdHub.Count(log, "/getBoxGachaInfo "));
				Assert.DoesNotContain("cardPackId=62", log);
				if (bought) Assert.True(ComStronghold.IsWinBoxGacha());
			}
		}

		// The ammo dialog (from the ammo gauge): with a refill item held it asks to use one and, on yes,
		// sends useItem and reads the resources again; with the ammo full it only warns.
		[Theory]
		[InlineData(2, true)]
		[InlineData(10, false)]
		public void AmmoDialogUsesAHeldRefillItemUnlessTheAmmoIsFull(int ammo, bool used)
		{
			using (StrongholdHub hub = new StrongholdHub(Resource, "{\"result\":0,\"ammo\":" + ammo + ",\"maxAmmo\":10}",
				"gallia_sh/item/getPersonalItemList", "{\"result\":0,\"personalItemList\":[{\"itemId\":2,\"possessionNum\":3}]}",
				"gallia_sh/item/useItem", "{\"result\":0}"))
			{
				ComStronghold.NetMain.SendNetResourceInfo();
				ComStronghold.NetMain.SendNetItemGetPersonalList();
				Assert.True(hub.RunQueue());
				hub.OpenHubParts();
				ComStronghold.ItemDialog.OpenDialog(StrongholdItemDialog.eDialogType.AMMO);
				Engine.RunFrame();
				MenuDialog_Base.Result = MenuDialog_Base.eResult.PRESS_YES;
				ComStronghold.ItemDialog.Update();
				Assert.True(hub.RunQueue());
				Assert.Equal(used, hub.Log.Contains("POST /gallia_sh/item/useItem userId=7 itemId=2 sellFlag=0 sessionID=s1"));
				Assert.Equal(used ? 2 : 1, StrongholdHub.Count(hub.Log, "/resourceInfo "));
			}
		}

		// Error results after an item or reward request: the codes with a dialog of their own open it
		// (a product off sale also reads the shop tabs again); the others are left to the caller.
		[Theory]
		[InlineData(0, false, false)]
		[InlineData(146, true, false)]
		[InlineData(407, true, true)]
		[InlineData(327, false, false)]
		[InlineData(238, false, false)]
		public void ItemErrorsOpenTheirDialog(int code, bool handled, bool tabsRead)
		{
			using (StrongholdHub hub = new StrongholdHub("gallia_sh/supply/getItemTabList", "{\"result\":0}"))
			{
				Assert.True(hub.RunQueue());
				hub.OpenHubParts();
				Assert.Equal(handled, ComStronghold.ItemDialog.OpenDialogError(code));
				Assert.True(hub.RunQueue());
				Assert.Equal(tabsRead, hub.Log.Contains("POST /gallia_sh/supply/getItemTabList userId=7 sessionID=s1"));
				Assert.Equal(code == 238, ComStronghold.ItemDialog.OpenDialogRewardError(code));	// a reward error (card pool full)
			}
		}

		// Quests: the quest list and the chance battles set the quest menu icon (a report waiting beats
		// a new quest, a chance battle needing help beats both); reporting a quest sends its progress.
		[Fact]
		public void QuestListSetsTheMenuIconAndAReportSendsTheProgress()
		{
			using (StrongholdHub hub = new StrongholdHub(
				"gallia_sh/quest/getQuestList", "{\"result\":0,\"normalQuestList\":[{\"questId\":5,\"questStatus\":1,\"readFlg\":0},{\"questId\":6,\"questStatus\":0}]}",
				"gallia_bt/battle/getChanceBattleList", "{\"result\":0,\"battleList\":[]}",
				"gallia_sh/quest/setProgress", "{\"result\":0}", Resource, "{\"result\":0}", "gallia_sh/user/getGP", "{\"result\":0,\"gp\":9}"))
			{
				ComStronghold.NetMain.SendNetGetQuestList();
				ComStronghold.NetMain.SendNetChanceBattleList();
				Assert.True(hub.RunQueue());
				Assert.Equal(ComStronghold.eMissionStatus.NEW, ComStronghold.GetQuestMenuIconFlag());
				QuestData[] quests = ComStronghold.QuestList;
				quests[1].questStatus = 3;
				Assert.Equal(ComStronghold.eMissionStatus.REWARD, ComStronghold.GetQuestMenuIconFlag());
				ComStronghold.ChanceBattleList.battleList = new[] { new ChanceBattleData { flag = 2, status = 5 } };
				Assert.Equal(ComStronghold.eMissionStatus.HELP, ComStronghold.GetQuestMenuIconFlag());
				ComStronghold.NetMain.SendNetSetQuestProgress(quests[1].questId, 4);
				ComStronghold.NetMain.SendNetResourceInfo();
				ComStronghold.NetMain.SendNetGetGp();
				Assert.True(hub.RunQueue());
				Assert.Contains("POST /gallia_sh/quest/setProgress userId=7 questId=6 questSettingStatus=4 forceFlg=0 sessionID=s1 platform=", hub.Log);
				Assert.Equal(9, StrongholdHub.Static("nsCommon.ComUser", "ComUserGetGP"));
			}
		}

		// A help request answered with an error that has no dialog of its own (331) leaves the help
		// wait for the main sequence, on the quest screen and in the chance battle's detail alike.
		[Fact]
		public void AHelpRequestErrorWithoutADialogReturnsToTheMain()
		{
			using (StrongholdHub hub = new StrongholdHub())
			{
				Assert.True(hub.RunQueue());
				foreach (Type screen in new[] { typeof(StrongholdQuest), typeof(StrongholdQuestDetail) })
				{
					object s = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(screen);
					System.Reflection.FieldInfo seq = screen.GetField("mUISequence", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
					seq.SetValue(s, Enum.Parse(seq.FieldType, "UISEQUENCE_DIALOG_HELP"));
					ComStronghold.RecvResult = 331;
					screen.GetMethod("UpdateDialogHelp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(s, null);
					Assert.Equal("UISEQUENCE_MAIN", seq.GetValue(s).ToString());
				}
			}
		}

		// A chance battle's reward list (types 5 to 7 put their amount in a text of its own): a rare
		// area's reward takes the rare amount text and a normal one the plain text, grey while an ended
		// battle's reward is not received.
		[Fact]
		public void ChanceBattleRewardAmountsTakeTheRareTextOnlyForARareReward()
		{
			using (StrongholdHub hub = new StrongholdHub())
			{
				Assert.True(hub.RunQueue());
				hub.OpenHubParts();
				ComStronghold.ChanceBattleList = new StrongholdNetParamChanceBattleList { battleList = new[] { new ChanceBattleData { status = 7 } } };
				ComStronghold.ChanceBattleInfo = new StrongholdNetParamChanceBattleInfo { rewardList = new[] {
					new ChanceBattleReward { title = 1, rewardType = 5, rewardRareFlg = 1, receiveFlg = 0 }, new ChanceBattleReward { title = 1, rewardType = 6, rewardRareFlg = 1, receiveFlg = 1 },
					new ChanceBattleReward { title = 1, rewardType = 7, rewardRareFlg = 0, receiveFlg = 0 }, new ChanceBattleReward { title = 1, rewardType = 5, rewardRareFlg = 0, receiveFlg = 1 } } };
				System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				object detail = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(StrongholdQuestDetail));
				Message[] sub = new Message[7];
				for (int i = 0; i < sub.Length; i++) sub[i] = new Message();
				typeof(StrongholdQuestDetail).GetField("mMessageLogSub", own).SetValue(detail, sub);
				typeof(StrongholdQuestDetail).GetField("mMessageLog", own).SetValue(detail, Array.ConvertAll(sub, m => new Message()));
				typeof(StrongholdQuestDetail).GetMethod("ShowMessageEventReward", own).Invoke(detail, new object[] { 0 });
				System.Reflection.FieldInfo id = typeof(Message).GetField("m_MsgId", own);
				Assert.Equal(new[] { nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT_RARE_GRAY, nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT_RARE,
					nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT_GRAY, nsMsgEnum.MsgEnumData.eMsgNum.MSG_CHANCE_BATTLE_REWARD_AMMOUNT },
					Array.ConvertAll(new[] { sub[1], sub[2], sub[3], sub[4] }, m => (nsMsgEnum.MsgEnumData.eMsgNum)(int)id.GetValue(m)));
			}
		}

		// The bought cards' list (the card shop's check mode): a second tap on a card's check box
		// straight after the first ticks every unlocked card of that rarity; the other rarity is left.
		[Fact]
		public void ADoubleTapOnACardsCheckTicksEveryCardOfItsRarity()
		{
			using (StrongholdHub hub = new StrongholdHub())
			{
				Assert.True(hub.RunQueue());
				hub.OpenHubParts();
				StrongholdHub.BlankMasters("nsCommon.Param2Common.m_Card", "nsCommon.Param2Common.m_Unit", "ComCharaIdList.m_IdData");
				nsCommon.Owner2Card[] cards = new nsCommon.Owner2Card[3];
				for (int i = 0; i < cards.Length; i++)
				{
					cards[i] = new nsCommon.Owner2Card();
					cards[i].SetParam(nsCommon.Owner2Card.CARD_NO2, 1);
					cards[i].SetParam((int)nsCommon.eCardParameter.RARELITY, i == 1 ? 0 : 2);
				}
				StrongholdCardPackOpenInfo info = new GameObject("CardPackOpenInfo").AddComponent<StrongholdCardPackOpenInfo>();
				info.Initialize(false);
				Texture2D[] textures = new Texture2D[11];
				for (int i = 0; i < textures.Length; i++) textures[i] = new Texture2D(4, 4);
				info.SetTexture(textures);
				info.SetCardList(new StrongholdNetId[3], cards);
				Engine.RunFrame();
				for (int tap = 0; tap < 2; tap++)	// the first card's check box (its bar at y 142 of three)
				{
					Engine.FeedTap(199, 480 - 160);
					Engine.RunFrame();
					Engine.RunFrame();
				}
				Assert.Equal(new[] { true, false, true }, info.CheckList);
			}
		}

		// The tutorial: when a chapter ends, the tutorial number moves on and its reward step records the
		// new number with setProgress. (The tutorial's pages need their art, so the chapter end is taken
		// as StrongholdTutorial.ChangeNextStep takes it, and the request as its UpdateReward makes it.)
		[Fact]
		public void TutorialChapterEndRecordsTheNextNumber()
		{
			using (StrongholdHub hub = new StrongholdHub("gallia_sh/tutorial/setProgress", "{\"result\":0}"))
			{
				Assert.True(hub.RunQueue());
				Type tutorial = StrongholdHub.Game.GetType("nsCommon.ComTutorial");
				object before = StrongholdHub.Static("nsCommon.ComTutorial", "GetTutoNo");
				try
				{
					StrongholdHub.Static("nsCommon.ComTutorial", "SetTutoNo", Enum.Parse(tutorial.GetNestedType("eTutoNo"), "eCARD_GET"));
					StrongholdHub.Static("nsCommon.ComTutorial", "AddTutoNo");
					object comNet = StrongholdHub.Static("nsCommon.Common", "GetComNet");
					int step = 0;	// ComNetMain.eAccessStep: from 2 on the request is over, 2 itself is success
					Assert.True(hub.Run(() => (step = (int)comNet.GetType().GetMethod("ComNetSetTutorialUpdateDbAccessReq").Invoke(comNet, null)) >= 2));
					Assert.Equal(2, step);
					Assert.Contains("POST /gallia_sh/tutorial/setProgress userId=7 tutorialId=3 sessionID=s1", hub.Log);
				}
				finally { StrongholdHub.Static("nsCommon.ComTutorial", "SetTutoNo", before); }
			}
		}

		// The charge screen: a GP package tapped goes to the store (billing answers unpaid here), and only
		// a purchase the store reports as paid goes on to the item receipt check at the server.
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ChargeOnlyChecksTheReceiptOfAPaidPurchase(bool paid)
		{
			using (StrongholdHub hub = new StrongholdHub("gallia_login/privilix/reflectItem", "{\"result\":0}"))
			{
				Assert.True(hub.RunQueue());
				hub.OpenHubParts();
				StrongholdHub.Game.GetType("nsCommon.Common").GetField("m_AddGPCount").SetValue(null, 2);
				StrongholdCharge.Load();
				ComStronghold.ItemDialog.OpenDialogGpBuy();
				Assert.NotNull(StrongholdCharge.GetComponent());
				HSPPayment.PurchaseSucceeds = paid;
				MainController.m_ResultPurchaseCB = null;
				try
				{
					Engine.RunFrame();
					Engine.FeedTap(StrongholdCharge.GP_BUTTON_X + 2, 480 - StrongholdCharge.GP_BUTTON_UNDER_ROW3_START_Y - 2);
					hub.Run(() => hub.Log.Contains("/reflectItem"), 90);
				}
				finally { HSPPayment.PurchaseSucceeds = false; }
				Assert.NotNull(MainController.m_ResultPurchaseCB);
				Assert.Equal(paid, MainController.m_ResultPurchaseCB.IsSuccess());
				Assert.Equal(paid, hub.Log.Contains("POST /gallia_login/privilix/reflectItem accid="));
			}
		}
	}
	// The quests', card shop's and box gacha's jobs run from the start (example/taps-quest.txt, taps-card-shop.txt, taps-box-gacha.txt).
	[Collection("Engine")]
	public class StrongholdARunTests
	{
		static readonly string[] HubScenes = { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" };

		// Quest 1 is ordered and quest 2 reported; chance battle 5002's reward is taken; battle 5001's
		// sortie with fuel 3 is refused (fuel 2): nothing is sent after its info and no battle starts.
		[Fact]
		public void QuestsAreOrderedReportedAndTheShortFuelRefusesTheSortie()
		{
			JobRun run = JobRun.Run("example/taps-quest.txt", 1860);
			Assert.Equal(HubScenes, run.Scenes);
			Assert.Contains("POST /gallia_sh/quest/setProgress userId=200001 questId=1 questSettingStatus=2 forceFlg=0 ", run.Server);
			Assert.Contains("POST /gallia_sh/quest/setProgress userId=200001 questId=2 questSettingStatus=4 forceFlg=0 ", run.Server);
			Assert.Contains("POST /gallia_bt/battle/getReward userId=200001 chanceBattleId=5002 ", run.Server);
			string last = "POST /gallia_bt/battle/chanceBattleInfo userId=200001 chanceBattleId=5001 ";
			Assert.Contains(last, run.Server);
			Assert.DoesNotContain("POST /", run.Server.Substring(run.Server.LastIndexOf(last) + last.Length));
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// Chance battle 5001 with fuel 1 (of 2) is fought: getChanceBattleResult, the Battle scene, and
		// back in the hub the quest screen asks for the battle's info again.
		[Fact]
		public void AChanceBattleIsFoughtAndTheQuestsReopenOnIt()
		{
			JobRun run = JobRun.Run("example/taps-chance-battle.txt", 2600);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold", "Battle2NetMatching", "Battle", "Stronghold" }, run.Scenes);
			int result = run.Server.IndexOf("POST /gallia_bt/battle/getChanceBattleResult userId=200001 ");
			Assert.Contains("chanceBattleId=5001 ammo=1", run.Server.Substring(result));
			Assert.True(run.Server.IndexOf("POST /gallia_bt/battle/chanceBattleInfo userId=200001 chanceBattleId=5001 ", result) > result);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// World 5's huge boss event on the phone: the card shop asks for the box gacha's contents; the
		// boss's detail refuses the sortie with fuel 3 (fuel 2): nothing is sent after the event tab's
		// requests (the read marks, the notice) up to getHugeBossBattleResult; the boss is fought (its
		// body's bundle), and a chance battle fought after it asks getHugeBossBattleRise.
		[Fact]
		public void TheHugeBossIsFoughtAndAChanceBattleAsksWhetherABossRises()
		{
			JobRun run = JobRun.RunOnPhone("example/taps-huge-boss.txt", 4100);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold", "Battle2NetMatching", "Battle", "Stronghold", "Battle2NetMatching", "Battle", "Stronghold" }, run.Scenes);
			Assert.Contains("POST /world5/gallia_sh/boxGacha/getBoxGachaContents ", run.Server);
			int read = run.Server.IndexOf("POST /world5/gallia_sh/hugeBoss/setHugeBossWarningRead ");
			int result = run.Server.IndexOf("POST /world5/gallia_bt/battle/getHugeBossBattleResult userId=200001 ");
			Assert.True(read > 0 && result > read);
			Assert.Equal(3, run.Server.Substring(read, result - read).Split("POST /").Length);
			Assert.Contains("hugeBossBattleId=700001 ammo=1", run.Server.Substring(result));
			int boss = run.Server.IndexOf("GET /assets/unity4/and/and_bs01_body_0.assetbundle", result);
			int chance = run.Server.IndexOf("POST /world5/gallia_bt/battle/getChanceBattleResult userId=200001 ", boss);
			Assert.True(boss > result && chance > boss);
			Assert.Contains("chanceBattleId=5001 ammo=1", run.Server.Substring(chance));
			Assert.True(run.Server.IndexOf("POST /world5/gallia_bt/battle/getHugeBossBattleRise userId=200001 chanceBattleId=5001 ", chance) > chance);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// The 50 TP pack is refused (10 TP) with nothing sent; the 5 TP pack is bought and the reply's
		// two cards are fetched to be shown opened.
		[Fact]
		public void TheShortTpRefusesAPackAndABoughtPackOpensItsCards()
		{
			JobRun run = JobRun.Run("example/taps-card-shop.txt", 1350);
			Assert.Equal(HubScenes, run.Scenes);
			Assert.DoesNotContain("cardPackId=12", run.Server);
			Assert.Contains("POST /gallia_sh/personalCard/buyCardPack userId=200001 cardPackId=11 number=1 ", run.Server);
			Assert.Contains("POST /gallia_sh/personalCard/cardInfoList userId=200001 cardIdList=1001 cardIdList=1002 ", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// The box of the first box pack opens; a draw sends buyBoxGacha and asks for the box again.
		[Fact]
		public void TheBoxGachaDrawsAndAsksForTheBoxAgain()
		{
			JobRun run = JobRun.Run("example/taps-box-gacha.txt", 1400);
			Assert.Equal(HubScenes, run.Scenes);
			int buy = run.Server.IndexOf("POST /gallia_sh/boxGacha/buyBoxGacha ");
			Assert.True(buy > run.Server.IndexOf("POST /gallia_sh/boxGacha/getBoxGachaInfo "));
			Assert.Contains("userId=200001 platform=1 cardPackId=21 buyNum=1", run.Server.Substring(buy));
			Assert.Contains("POST /gallia_sh/boxGacha/getBoxGachaInfo ", run.Server.Substring(buy));
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}

	// The tutorial (example/taps-tutorial.txt): a new user of world 1 registers, and the hub runs the
	// tutorial's chapters one after the other: the greeting, the card shop's tutorial pack, the two
	// deck edits in the DeckManager scene, the battle, the facility chapters and the card level-up
	// (synthesis in the DeckManager scene); each chapter's end sends its tutorial update, up to the
	// completion's (tutorialId=14).
	[Collection("Engine")]
	public class TutorialJobTests
	{
		[Fact]
		public void ANewUsersHubRunsTheTutorialToItsEnd()
		{
			JobRun run = JobRun.Run("example/taps-tutorial.txt", 10260);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold", "DeckManager", "Stronghold", "DeckManager", "Stronghold", "Battle2NetMatching", "Battle", "Stronghold", "DeckManager", "Stronghold", "DeckManager", "Stronghold" }, run.Scenes);
			string log = run.Server;
			int at = 0;
			foreach (string request in new[] { "/world1/gallia_sh/system/registerUser ", "/tutorial/setProgress userId=200002 tutorialId=2 ",
				"/personalCard/buyCardPack userId=200002 cardPackId=1 number=1 ", "/tutorial/setProgress userId=200002 tutorialId=3 ",
				"/deck/setDeck userId=200002 deckNo=0 ", "/tutorial/setProgress userId=200002 tutorialId=4 ",
				"/deck/setDeck userId=200002 deckNo=0 ", "/tutorial/setProgress userId=200002 tutorialId=5 ",
				"/world1/gallia_bt/area/getAreaList ", "/world1/gallia_bt/area/getAreaInfo areaId=21 ",
				"/world1/gallia_bt/battle/getOppList ", "/world1/gallia_bt/battle/getBattleResult ", "/tutorial/setProgress userId=200002 tutorialId=6 ",
				"/deck/setDeck userId=200002 deckNo=0 ", "/tutorial/setProgress userId=200002 tutorialId=7 ",
				"/tutorial/setProgress userId=200002 tutorialId=8 ", "/tutorial/setProgress userId=200002 tutorialId=9 ",
				"/tutorial/setProgress userId=200002 tutorialId=10 ", "/tutorial/setProgress userId=200002 tutorialId=11 ",
				"/tutorial/setProgress userId=200002 tutorialId=12 ", "/stronghold/facilityDetail facilityId=5 ",
				"/personalCard/synthesizeCard userId=200002 ", "/tutorial/setProgress userId=200002 tutorialId=13 ",
				"/tutorial/setProgress userId=200002 tutorialId=14 " })
			{
				at = log.IndexOf(request, at);
				Assert.True(at >= 0, request);
			}
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}

	// The hub's items, login bonus and charge jobs, run from the start as the player runs them.
	[Collection("Engine")]
	public class StrongholdAJobTests
	{
		// example/taps-login-bonus.txt: the hub opens with the two rewards of getLoginRewardInfo, each
		// received with its own request.
		[Fact]
		public void LoginBonusReceivesBothRewards()
		{
			JobRun run = JobRun.Run("example/taps-login-bonus.txt", 840);
			Assert.Equal(new[] { "StartUp", "Initialize", "TitleWorldSelect", "Stronghold" }, run.Scenes);
			Assert.Contains("POST /gallia_sh/system/getLoginReward userId=200001 type=0 id=1 ", run.Server);
			Assert.Contains("POST /gallia_sh/system/getLoginReward userId=200001 type=0 id=2 ", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-items.txt: one item used and one bought from the item screen's ammo gauge; the
		// second item costs more GP than held, so its purchase sends nothing.
		[Fact]
		public void ItemsAreUsedAndBoughtButNotBeyondTheGp()
		{
			JobRun run = JobRun.Run("example/taps-items.txt", 1500);
			Assert.Contains("POST /gallia_sh/item/useItem userId=200001 itemId=1 sellFlag=0 ", run.Server);
			Assert.Contains("POST /gallia_sh/supply/buyItem userId=200001 itemId=1 itemNum=1 ", run.Server);
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.Server, "supply/buyItem"));
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-charge.txt: the GP-short dialog's Buy points button takes the web player's charge
		// path, the shop page of the host page; nothing is bought.
		[Fact]
		public void ChargeOnTheWebPlayerOpensTheShopPage()
		{
			JobRun run = JobRun.Run("example/taps-charge.txt", 1180);
			Assert.Contains("[Application] ExternalEval window.open(", run.Game);
			Assert.DoesNotContain("supply/buyItem", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}

		// example/taps-charge-phone.txt: on the phone the same button opens the charge screen; a GP
		// amount asks the billing stand-in, which answers unpaid, and nothing is bought; its offer wall
		// button asks the ad stand-in.
		[Fact]
		public void ChargeOnThePhoneAsksTheBillingStandIn()
		{
			JobRun run = JobRun.RunOnPhone("example/taps-charge-phone.txt", 1340);
			Assert.Contains("privilix/snoToAccid sno=5550001", run.Server);
			Assert.Contains("[HSP] Purchase a_10104_100gp unpaid", run.Game);
			Assert.Contains("[Noah] Offer 100001", run.Game);
			Assert.DoesNotContain("[Application] ExternalEval", run.Game);
			Assert.DoesNotContain("reflectItem accid=100001 userId=200001", run.Server);
			Assert.DoesNotContain("[Exception]", run.Game);
		}
	}
}
