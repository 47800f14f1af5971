// The rules, branches and error paths the jobs rest on, related cases grouped in one test.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives a scene through the Game helpers and checks PlayerPrefs, texts, logs and
/// scales. A scale of 0 marks an element as hidden and a scale of 1 marks it as shown.
/// </summary>
public class RuleTests : Game
{
	[Fact]
	public void CarSelectShowsOnlyTheOfferedPaymentRoute()
	{
		Load("CarSelect");
		// Two Right clicks reach policecar3, which sells only for real money. The 0.4 s wait comes
		// before the scales are read.
		Run("click Right", "click Right", "wait 0.4");
		Assert.Equal(1, Scale("LockRealMoney"));
		Assert.Equal(0, Scale("LockCoin"));
		Assert.Equal("$2.99", Text("NeedRealMoney"));
		// The refused billing leaves the PoliceCar3 pref at 0 and Next hidden.
		Run("click UnlockReal");
		Assert.True(Logged("Billing: purchase of policecar3 not paid"));
		Assert.Equal(0, Pref("PoliceCar3"));
		Assert.Equal(0, Scale("Next"));
		// One more Right reaches a coin-only car. Right is then hidden and only Left remains, so
		// this is the end of the list.
		Run("click Right", "wait 0.4");
		Assert.Equal(1, Scale("LockCoin"));
		Assert.Equal(0, Scale("LockRealMoney"));
		Assert.Equal(0, Scale("Right"));
		Assert.Equal(1, Scale("Left"));
		// Two Left clicks land on a car where both LockCoin and LockRealMoney show at scale 1.
		Run("click Left", "click Left", "wait 0.4");
		Assert.Equal(1, Scale("LockCoin"));
		Assert.Equal(1, Scale("LockRealMoney"));
	}

	[Fact]
	public void BuyCarShortOfCoinsOffersTheShop()
	{
		// With 500 coins the coin unlock fails. Coins stay at 500 and PoliceCar2 stays 0.
		PlayerPrefs.SetInt("Coins", 500);
		Load("CarSelect");
		Run("click Right", "click UnlockCoin", "click Yes");
		Assert.StartsWith("Not enough coins!", Text("DialogText"));
		Assert.Equal(500, Pref("Coins"));
		Assert.Equal(0, Pref("PoliceCar2"));
		// This second Yes answers the "Not enough coins!" dialog, and Shop is loaded within 1.1 s.
		Run("click Yes", "wait 1.1");
		Assert.Equal("Shop", Scene);
	}

	[Fact]
	public void ShopItemStopsAtItsMaximumAndWhenShortOfCoins()
	{
		// Boost at 9 is at its maximum. The coin button and the real-money button both answer
		// "Item Max!", and no billing line is logged.
		PlayerPrefs.SetInt("Coins", 1200);
		PlayerPrefs.SetInt("Boost", 9);
		Load("Shop");
		Run("click BoostBuy", "click Yes");
		Assert.Equal("Item Max!", Text("DialogText"));
		Assert.Equal(9, Pref("Boost"));
		Run("click OK", "click BoostReal");
		Assert.Equal("Item Max!", Text("DialogText"));
		Assert.False(Logged("Billing"));
		// Oil costs more than 1200 coins here, so neither Oil nor Coins change.
		Run("click OK", "click OilBuy", "click Yes");
		Assert.Equal("Not enough coins.", Text("DialogText"));
		Assert.Equal(0, Pref("Oil"));
		Assert.Equal(1200, Pref("Coins"));
	}

	[Fact]
	public void WinMenuPaysNoSecondBonusAndMarksAMissedTargetRed()
	{
		PlayerPrefs.SetInt("Coins", 1000);
		// Level 1 is marked as already won with star 1, so the Reward element stays at scale 0.
		PlayerPrefs.SetInt("Level1haswin", 1);
		PlayerPrefs.SetInt("Level1Star1", 1);
		// A crash of force 120 takes coins from 1000 to 16000. The damage target is missed, so
		// WinDamage turns red and Level1Star3 stays 0.
		Win("crash PoliceCar1(Clone) Tank 120");
		Assert.Equal(16000, Pref("Coins"));
		Assert.Equal(0, Find("Reward").transform.localScale.y);
		Assert.Equal("x1", Text("StarCount"));
		Assert.Equal(0, Pref("Level1Star3"));
		Assert.Equal(Color.red, Get<EasyFontTextMesh>("WinDamage").FontColorTop);
		Assert.NotEqual(Color.red, Get<EasyFontTextMesh>("WinTime").FontColorTop);
		Run("wait 3");
		// After 3 s the unearned third star is dimmed to a red channel of 0.3.
		Assert.Equal(0.3f, Get<tk2dSprite>("WinStar3").color.r);
	}

	[Fact]
	public void CriminalIgnoresSoftHitsAndHitsInItsInvincibleWindow()
	{
		// A force-100 tank crash leaves the criminal at 80 HP.
		Chase("crash Criminal1(Clone) Tank 100");
		CriminalCar criminal = Get<CriminalCar>("Criminal1(Clone)");
		Assert.Equal(80, criminal.HP);
		// A force-4 crash after 2 s does no damage.
		Run("wait 2", "crash Criminal1(Clone) Tank 4");
		Assert.Equal(80, criminal.HP);
		// Two tank crashes and a ram of 30 land together and cost only 10 HP, 80 to 70.
		Run("crash Criminal1(Clone) Tank 100", "crash Criminal1(Clone) Tank 100", "crash PoliceCar1(Clone) Criminal1(Clone) 30");
		Assert.Equal(70, criminal.HP, 3);
		// After 1.1 s the next hit counts again and costs 10 more.
		Run("wait 1.1", "crash Criminal1(Clone) Tank 100");
		Assert.Equal(60, criminal.HP, 3);
		Find("PoliceCar1(Clone)").transform.position = new Vector3(0, 1, 80);
		// With the police car moved to z 80, a ram of 30 costs 9 HP, 60 to 51.
		Run("wait 1.1", "crash PoliceCar1(Clone) Criminal1(Clone) 30");
		Assert.Equal(51, criminal.HP, 3);
	}

	[Fact]
	public void FourthEmpLeavesTheCriminalAtZeroAndTheFifthKills()
	{
		PlayerPrefs.SetInt("Emp", 5);
		Chase();
		CriminalCar criminal = Get<CriminalCar>("Criminal1(Clone)");
		// Each EMP round is a click, the device entering the criminal, then 5.1 s. After four
		// rounds HP is 0, but the criminal is not dead and is still on the minimap.
		for (int i = 0; i < 4; i++) Run("click EmpButton", "enter EmpDevice(Clone) Criminal1(Clone)", "wait 5.1");
		Assert.Equal(0, criminal.HP);
		Assert.False(criminal.isdead);
		Assert.Single(Get<MiniMap>("MiniMap").otherPlayers);
		// The fifth EMP kills it, removes it from the minimap and sets iswin.
		Run("click EmpButton", "enter EmpDevice(Clone) Criminal1(Clone)", "wait 5.1");
		Assert.True(criminal.isdead);
		Assert.Empty(Get<MiniMap>("MiniMap").otherPlayers);
		Assert.True(Get<GameRunCtrl>("GameRunCtrl").iswin);
	}

	[Fact]
	public void JunctionNeverOffersTheSideACarCameIn()
	{
		Chase();
		TrafficTest traffic = Get<TrafficTest>("TrafficTest");
		// chance is forced to 1 so that the enter events below give the spawns the asserts expect.
		traffic.chance = 1;
		Run("enter 4 CameraCtrl");
		NpcCarAI car = Get<NpcCarAI>("NpcCar(Clone)");
		Assert.Equal(traffic.roads[1], car.trafficWay);
		// Entering Junction1 from roads[1] sends the car to roads[2]. Entering again sends it back
		// to roads[1].
		Run("enter Junction1 NpcCar(Clone)");
		Assert.Equal(traffic.roads[2], car.trafficWay);
		Run("enter Junction1 NpcCar(Clone)");
		Assert.Equal(traffic.roads[1], car.trafficWay);
		TrafficCube junction = Get<TrafficCube>("Junction1");
		// Even with roads[0] inserted as an OUT road, a car from roads[1] is offered only
		// roads[2].
		junction.up.Insert(0, new RoadData { road = traffic.roads[0], roadType = RoadData.RoadType.OUT });
		Assert.Equal(new[] { traffic.roads[2] }, junction.ReturnCanUseRoad(traffic.roads[1]));
	}

	[Fact]
	public void AtMaxCarsTrafficReusesAParkedCarOrSpawnsNone()
	{
		Chase();
		TrafficTest traffic = Get<TrafficTest>("TrafficTest");
		traffic.chance = 1;
		// Triggers 4, 1 and 3 spawn cars, and Junction2 parks one of them in nousecar. That leaves
		// 2 live cars.
		Run("enter 4 CameraCtrl", "enter 1 CameraCtrl", "enter 3 CameraCtrl", "enter Junction2 NpcCar(Clone)");
		GameObject parked = traffic.nousecar.Single();
		Assert.Equal(2, Live("NpcCar(Clone)"));
		// Trigger 8 brings the parked car back on roads[2] at z 110 and does not spawn a new one.
		Run("enter 8 CameraCtrl");
		Assert.True(parked.activeSelf);
		Assert.Empty(traffic.nousecar);
		Assert.Equal(traffic.roads[2], parked.GetComponent<NpcCarAI>().trafficWay);
		Assert.Equal(110, parked.transform.position.z, 3);
		// At three cars, trigger 9 spawns nothing, so the live count and carList both stay at 3.
		Run("enter 9 CameraCtrl");
		Assert.Equal(3, Live("NpcCar(Clone)"));
		Assert.Equal(3, traffic.carList.Count);
	}

	[Fact]
	public void EmptyItemButtonStaysLocked()
	{
		PlayerPrefs.SetInt("Oil", 1);
		// With Boost at 0, the click uses nothing. The car stays still and the mask stays 57 high.
		Chase("click BoostButton");
		Assert.Equal(0, Pref("Boost"));
		Assert.Equal(0, Find("PoliceCar1(Clone)").rigidbody.velocity.magnitude);
		Assert.Equal(57, Get<tk2dTiledSprite>("BoostButtonMask").dimensions.y);
		// The second Oil click, after 5.2 s, finds a count of 0. Only one Oil object exists and
		// the button is locked.
		Run("click OilButton", "wait 5.2", "click OilButton");
		Assert.Equal(0, Pref("Oil"));
		Assert.Equal("x0", Text("OilButtonCount"));
		Assert.False(Get<ItemButton>("OilButton").isCanUse);
		Assert.Equal(1, Live("Oil"));
	}

	[Fact]
	public void LockedLevelGivesATipWithOnlyOk()
	{
		Load("LevelSelect");
		// LevelButton3 is locked and opens a tip that shows only OK and photo c1.
		Run("wait 0.1", "click LevelButton3");
		Dialog dialog = Get<Dialog>("Dialog(Clone)");
		Assert.StartsWith("LOCKED!", dialog.info.Text);
		Assert.Equal(1, dialog.ok.transform.localScale.x);
		Assert.Equal(0, dialog.yes.transform.localScale.x);
		Assert.Equal(0, dialog.no.transform.localScale.x);
		Assert.Equal("c1", Get<tk2dSprite>("TargetPhoto").spriteName);
		// OK closes the tip without a "has no receiver" log.
		Run("click OK");
		Assert.Equal(0, Live("Dialog(Clone)"));
		Assert.False(Logged("has no receiver"));
		// After LevelButton4, Escape leaves no dialog and returns to CarSelect within 1.1 s.
		Run("click LevelButton4", "key Escape", "wait 1.1");
		Assert.Equal(0, Live("Dialog(Clone)"));
		Assert.Equal("CarSelect", Scene);
	}

	[Fact]
	public void BillingRefusesUntilTheTestMakesItPay()
	{
		PlayerPrefs.SetInt("Coins", 1000);
		Load("Shop");
		// Before PayInTest, both buys log or change nothing.
		Run("click BoostReal", "click CoinPackBuy1");
		Assert.True(Logged("Billing: purchase of boostpack not paid"));
		Assert.Equal(0, Pref("Boost"));
		Assert.Equal(1000, Pref("Coins"));
		ZallalinSDK.Instance().PayInTest();
		// After PayInTest they add 1 Boost and 5000 coins. CoinsAdd is half faded at 0.25 s and
		// fully faded by 0.5 s.
		Run("click BoostReal", "click CoinPackBuy1", "wait 0.25");
		Assert.InRange(Get<EasyFontTextMesh>("CoinsAdd").FontColorTop.a, 0.3f, 0.7f);
		Run("wait 0.25");
		Assert.Equal(1, Pref("Boost"));
		Assert.True(Logged("Ads: interstitials closed"));
		Assert.Equal(6000, Pref("Coins"));
		Assert.Equal("+5000", Text("CoinsAdd"));
		Assert.Equal(0, Get<EasyFontTextMesh>("CoinsAdd").FontColorTop.a, 3);
	}
}
