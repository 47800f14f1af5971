// One test a job, each driven through the example's scenes and commands.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Game's constructor resets the engine, seeds Random with 1 and registers the scenes, and xUnit
/// builds a new instance for each test, so each test below starts over from that reset; parallel
/// runs are off because the engine state is static.
/// </summary>
public class JobTests : Game
{
	/// <summary>
	/// With 1500 coins, one step Right shows the second car at its price of 1000, and that text
	/// carries a leading space. Buying it with coins leaves 1500 − 1000 = 500 and saves PoliceCar2
	/// as owned, and Next then stores it as NowCar on the way to LevelSelect.
	/// </summary>
	[Fact]
	public void CarSelectBuysTheNextCarWithCoinsAndGoesOn()
	{
		PlayerPrefs.SetInt("Coins", 1500);
		Load("CarSelect");
		Run("click Right", "wait 1");
		// The last argument is a count of decimal places: both sides are rounded to 3 places
		// before they are compared.
		Assert.Equal(-8, Find("Cars").transform.localPosition.x, 3);
		Assert.Equal(63, Get<tk2dTiledSprite>("SpeedBar").dimensions.x, 3);
		Assert.Equal(" 1000", Text("NeedMoney"));
		// Scale reads localScale.x, and these tests take 1 as shown and 0 as hidden, so the lock
		// panel is up and Next is down until the car is bought.
		Assert.Equal(1, Scale("LockRealMoneyAndCoin"));
		Assert.Equal(0, Scale("Next"));
		Run("click UnlockCoin", "click Yes", "wait 0.5");
		Assert.Equal(500, Pref("Coins"));
		Assert.Equal(1, Pref("PoliceCar2"));
		Assert.Equal(0, Scale("Lock"));
		Run("click Next", "wait 1.1");
		Assert.Equal("LevelSelect", Scene);
		Assert.Equal("PoliceCar2", PlayerPrefs.GetString("NowCar"));
	}

	/// <summary>
	/// Level 2 is saved as open and level 1 holds its first star; the checks then walk the button
	/// grid, the target card and the hand-off to Loading.
	/// </summary>
	[Fact]
	public void LevelSelectShowsSavedLevelsAndPlaysTheChosenOne()
	{
		PlayerPrefs.SetInt("Level2", 1);
		PlayerPrefs.SetInt("Level1Star1", 1);
		Load("LevelSelect");
		Run("wait 0.1");
		LevelButton first = Get<LevelButton>("LevelButton1"), third = Get<LevelButton>("LevelButton3");
		// Buttons stand 0.87 apart going down from y = 2, so the third, two steps down, sits at 2
		// − 1.74 = 0.26.
		Assert.Equal(2 - 0.87f * 2, third.transform.localPosition.y, 3);
		Assert.Equal("03", third.leveltxt.shown);
		// A red channel of 1 marks an earned star and 0.5 marks one not earned.
		Assert.Equal(1, first.stars[0].color.r);
		Assert.Equal(0.5f, first.stars[1].color.r);
		// The lock shows at scale 1 on level 3, which is not saved as open, and at 0 on level 2,
		// which is.
		Assert.Equal(1, third.lockObj.localScale.x);
		Assert.Equal(0, Get<LevelButton>("LevelButton2").lockObj.localScale.x);
		Assert.Equal("c1", Get<tk2dSprite>("TargetPhoto").spriteName);
		Run("click LevelButton2");
		Assert.Equal("c2", Get<tk2dSprite>("TargetPhoto").spriteName);
		Assert.Equal("$2000", Get<tk2dTextMesh>("TargetMoney").shown);
		// Play saves the chosen level as NowLevel before Loading takes over, and 2.1 s later the
		// game scene holds the Level2 clone.
		Run("click Play");
		Assert.Equal(2, Pref("NowLevel"));
		Assert.Equal("Loading", Scene);
		Run("wait 2.1");
		Assert.Equal("Demo3_Mobile2", Scene);
		Assert.NotNull(Find("Level2(Clone)"));
	}

	/// <summary>
	/// 5000 coins less the 2000 cost leave 3000; the cost text carries a leading space and the
	/// balance text has none.
	/// </summary>
	[Fact]
	public void ShopSellsAnItemForCoins()
	{
		PlayerPrefs.SetInt("Coins", 5000);
		Load("Shop");
		Assert.Equal(" 2000", Get<tk2dTextMesh>("EmpCost").shown);
		Run("click EmpBuy", "click Yes");
		Assert.Equal(1, Pref("Emp"));
		Assert.Equal(3000, Pref("Coins"));
		Assert.Equal("3000", Text("CoinsText"));
	}

	/// <summary>
	/// Ctrl3 starts highlighted with settingbg2, and Ctrl1 takes the highlight once clicked, saving
	/// Ctrl as 1. Two seconds after those clicks the Shop is open, its Back button goes to
	/// CarSelect, and Play on a freshly loaded Cover reaches CarSelect too.
	/// </summary>
	[Fact]
	public void CoverLinksAndSettings()
	{
		Load("Cover");
		Assert.Equal("settingbg2", Get<tk2dSprite>("Ctrl3Sprite").spriteName);
		Run("click Facebook", "click MoreGames", "click Ctrl1", "click RemoveAds");
		Assert.True(Logged("Application.OpenURL https://social.example/"));
		Assert.True(Logged("MoreGames: shown"));
		Assert.True(Logged("Analytics: Moregames Cover"));
		Assert.True(Logged("Analytics: RemoveAds Cover"));
		Assert.Equal(1, Pref("Ctrl"));
		Assert.Equal("settingbg2", Get<tk2dSprite>("Ctrl1Sprite").spriteName);
		Assert.Equal("settingbg1", Get<tk2dSprite>("Ctrl3Sprite").spriteName);
		Run("wait 2");
		Assert.Equal("Shop", Scene);
		Run("click Back", "wait 0.1");
		Assert.Equal("CarSelect", Scene);
		Load("Cover");
		Run("click Play", "wait 0.1");
		Assert.Equal("CarSelect", Scene);
	}

	/// <summary>
	/// One second in, the spinner reads 50 degrees on z, compared to 1 decimal place; the game
	/// scene is loaded by 2.1 s.
	/// </summary>
	[Fact]
	public void LoadingSpinsThenLoadsTheGame()
	{
		Load("Loading");
		Run("wait 1");
		Assert.Equal(50, Find("Spinner").transform.localEulerAngles.z, 1);
		Assert.Equal("Loading", Scene);
		Run("wait 1.1");
		Assert.Equal("Demo3_Mobile2", Scene);
	}

	/// <summary>
	/// The saved prefs choose 2 boosts, no oil, PoliceCar3, level 2, lights off and control 0. The
	/// asserts read each one back from the built scene: the item counts, the siren off, the touch
	/// pad shown instead of the Gas button, the police car at (0, 1, 0) as the camera's target, and
	/// Criminal2 at z 150 with 100 HP.
	/// </summary>
	[Fact]
	public void LevelStartBuildsTheChase()
	{
		PlayerPrefs.SetInt("Boost", 2);
		PlayerPrefs.SetString("NowCar", "PoliceCar3");
		PlayerPrefs.SetInt("NowLevel", 2);
		PlayerPrefs.SetInt("IsLightOn", 0);
		PlayerPrefs.SetInt("Ctrl", 0);
		Chase();
		Assert.Equal("x2", Text("BoostButtonCount"));
		Assert.Equal("x0", Text("OilButtonCount"));
		Assert.True(Logged("Music: bgm"));
		Assert.False(Find("SirenLights").activeSelf);
		Assert.True(Find("TouchPad").activeSelf);
		Assert.False(Find("Gas").activeSelf);
		Assert.Equal(11, Get<TrafficTest>("TrafficTest").makeList.Count);
		Assert.Equal(new Vector3(0, 0, 90), Find("3").transform.position);
		Transform police = Find("PoliceCar3(Clone)").transform;
		Assert.Equal(new Vector3(0, 1, 0), police.position);
		Assert.Equal(police, Get<SmoothFollow>("CameraCtrl").target);
		Assert.Equal(new Vector3(0, 0, 150), Find("Criminal2(Clone)").transform.position);
		Assert.Equal(100, Get<CriminalCar>("Criminal2(Clone)").HP);
		Assert.Equal("c2", Get<tk2dSprite>("CardPhoto").spriteName);
		// The mission card's text is filled by 2.5 s more, which is 2.7 s after load, and SkipCard
		// hides the card at once.
		Run("wait 2.5");
		Assert.Equal("Stop the getaway car 1!", Text("CardText"));
		Assert.Equal(1, Scale("Card"));
		Run("click SkipCard");
		Assert.Equal(0, Scale("Card"));
	}

	/// <summary>
	/// Control 2 drives with on-screen buttons: holding Gas and SteerLeft gives full throttle and
	/// full left steer. From the pause menu, Ctrl1 hides the steer buttons and tilt then steers,
	/// and Ctrl2 hands steering and throttle to the touch pad.
	/// </summary>
	[Fact]
	public void DrivingInputFromButtonsTiltAndTouchPad()
	{
		PlayerPrefs.SetInt("Ctrl", 2);
		Chase("wait 2");
		// Chase's 0.2 s plus 2 s is 2.2 s since load, which the clock shows as 2s.
		Assert.Equal("2s", Text("Time"));
		CarControllerV1_9 car = Get<CarControllerV1_9>("PoliceCar1(Clone)");
		Run("hold Gas", "hold SteerLeft", "wait 0.2");
		Assert.Equal(1, car.motorInput);
		Assert.Equal(-1, car.targetStreet, 3);
		Run("release SteerLeft", "key Escape", "wait 0.4", "click Ctrl1", "click Continue", "tilt 0.4");
		Assert.False(Find("SteerLeft").activeSelf);
		Assert.Equal(0.4f, car.targetStreet, 3);
		// With PcEditor on, the Horizontal axis at -0.5 drives the steer; it is turned off again
		// before the touch-pad steps, which assert touch input.
		Main.Sington().PcEditor = true;
		Engine.Axis("Horizontal", -0.5f);
		Run("wait 0.1");
		Assert.Equal(-0.5f, car.targetStreet, 3);
		Main.Sington().PcEditor = false;
		Run("release Gas", "key Escape", "wait 0.4", "click Ctrl2", "click Continue");
		Assert.Equal(0, car.motorInput);
		Run("hold TouchPad 20 0", "wait 0.5");
		Assert.Equal(10, Find("TouchPoint").transform.position.x, 3);
		Assert.Equal(1, car.targetStreet, 3);
		Run("hold TouchPad 6 8", "wait 0.1");
		Assert.Equal(0.8f, car.motorInput, 3);
	}

	/// <summary>
	/// One of the two oils is spent and dropped at (0, 1, -4). A second click straight after spends
	/// none, and 2.5 s on the button mask's height is still between 25 and 32. Boost sets the
	/// police car's forward speed to 20 and uses up the only boost. The EMP is launched but never
	/// enters a criminal, so EmpFail is logged within 5 s.
	/// </summary>
	[Fact]
	public void ItemsSpendOneAndBoostOilOrEmp()
	{
		PlayerPrefs.SetInt("Boost", 1);
		PlayerPrefs.SetInt("Oil", 2);
		PlayerPrefs.SetInt("Emp", 1);
		Chase("click OilButton");
		Assert.Equal(1, Pref("Oil"));
		Assert.Equal("x1", Text("OilButtonCount"));
		Assert.Equal(new Vector3(0, 1, -4), Find("Oil").transform.position);
		Run("click OilButton", "wait 2.5");
		Assert.Equal(1, Pref("Oil"));
		Assert.InRange(Get<tk2dTiledSprite>("OilButtonMask").dimensions.y, 25, 32);
		Run("click BoostButton", "click EmpButton");
		Assert.Equal(20, Find("PoliceCar1(Clone)").rigidbody.velocity.z, 3);
		Assert.Equal(0, Pref("Boost"));
		Assert.NotNull(Find("EmpDevice(Clone)"));
		// A criminal driving into the oil loses its AI and steers at full lock, either left or
		// right.
		Run("enter Oil Criminal1(Clone)");
		SmartAICar2_3 car = Get<SmartAICar2_3>("Criminal1(Clone)");
		Assert.False(car.isUseAI);
		Assert.Equal(1, Mathf.Abs(car.inputSteer));
		Run("wait 5");
		Assert.True(Logged("Sound: EmpFail"));
	}

	/// <summary>
	/// Level 2 puts out two criminals. The EMP enters Criminal2 first, so only Criminal2 takes the
	/// strike, dropping from 100 to 75 HP, and the device is gone by 5.1 s.
	/// </summary>
	[Fact]
	public void EmpLocksOnTheFirstCriminalAndStrikesIt()
	{
		PlayerPrefs.SetInt("Emp", 1);
		PlayerPrefs.SetInt("NowLevel", 2);
		Chase("click EmpButton", "enter EmpDevice(Clone) Criminal2(Clone)", "enter EmpDevice(Clone) Criminal1(Clone)", "wait 5.1");
		Assert.Equal(75, Get<CriminalCar>("Criminal2(Clone)").HP);
		Assert.Equal(100, Get<CriminalCar>("Criminal1(Clone)").HP);
		Assert.True(Logged("Sound: EmpHit"));
		Assert.Null(Find("EmpDevice(Clone)"));
		// Sound lines read "Sound: name volume v pitch p …", as the keyborad line further down
		// shows, so after splitting on spaces item 5 is the pitch. The invariant culture keeps the
		// dot a decimal point in any locale. The test expects between 11 and 20 beeps, with the
		// last higher than the first.
		float[] pitch = Engine.log.Where(l => l.StartsWith("Sound: EmpBeep"))
			.Select(l => float.Parse(l.Split(' ')[5], CultureInfo.InvariantCulture)).ToArray();
		Assert.InRange(pitch.Length, 11, 20);
		Assert.True(pitch.Last() > pitch.First());
	}

	/// <summary>
	/// A 700 knock on the tank at 2.2 s drops the criminal from 100 to 10 HP, and 1.1 s later the
	/// police ram at 20 takes 14 more, to -4. The last criminal's death sets the win, slows time to
	/// 0.3 and empties the minimap. 10.5 s on, time runs at 1 again and the win screen is up.
	/// </summary>
	[Fact]
	public void CriminalTakesHitsDiesAndTheLastDeathWins()
	{
		Chase("wait 2", "crash Criminal1(Clone) Tank 700");
		CriminalCar criminal = Get<CriminalCar>("Criminal1(Clone)");
		Assert.Equal(10, criminal.HP, 3);
		Assert.Equal(0.125f, Get<tk2dSprite>("HpSprite").scale.x, 3);
		Run("wait 1.1", "crash PoliceCar1(Clone) Criminal1(Clone) 20");
		Assert.Equal(-4, criminal.HP, 3);
		Assert.True(criminal.isdead);
		Assert.Empty(Get<MiniMap>("MiniMap").otherPlayers);
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(Get<GameRunCtrl>("GameRunCtrl").iswin);
		Run("wait 10.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Get<SmoothFollow>("CameraCtrl").cameraType);
		Assert.True(Logged("Sound: Win"));
		Assert.Equal(1, Scale("GameWin"));
	}

	/// <summary>
	/// With chance 1, trigger 1 spawns a traffic car, and hitting it at 8 counts one accident.
	/// Ramming the criminal at 30 takes it to 100 − 41 = 59 HP, while the police car is hurt but
	/// still alive. Two tank crashes of 400 wreck the police car; the lose text follows within 3.5
	/// s and GameOver 2 s after that.
	/// </summary>
	[Fact]
	public void PoliceCarCountsAccidentsAndWrecksOnce()
	{
		Chase();
		Get<TrafficTest>("TrafficTest").chance = 1;
		Run("enter 1 CameraCtrl", "crash PoliceCar1(Clone) NpcCar(Clone) 8", "wait 2", "crash PoliceCar1(Clone) Criminal1(Clone) 30");
		PoliceCar police = Get<PoliceCar>("PoliceCar1(Clone)");
		Assert.Equal(1, Get<GameRunCtrl>("GameRunCtrl").hircarTims);
		Assert.Equal(59, Get<CriminalCar>("Criminal1(Clone)").HP, 3);
		Assert.InRange(police.HP, 1, 99);
		Run("crash PoliceCar1(Clone) Tank 400", "crash PoliceCar1(Clone) Tank 400");
		Assert.True(police.isdead);
		Assert.Equal(0, Scale("InUI"));
		Run("wait 3.5");
		Assert.Equal("Your police car crashed!", Text("LoseText"));
		Run("wait 2");
		Assert.Equal(1, Scale("GameOver"));
		// The keyborad sound is logged exactly once over the whole run, though the wrecking crash
		// was sent twice.
		Assert.Equal(1, Count("Sound: keyborad volume 1 pitch 1 delay 1.2"));
	}

	/// <summary>
	/// From 1000 coins, a win gives 1000 + 1000 reward + 45000 for 3 stars = 47000 and opens level
	/// 2. The stars go from 0.3 to 1 red one at a time, 1.2 s, then 0.8 s, then 0.8 s apart, each
	/// with its line of text. 2.2 s after the third star, the rating prompt is logged and WinNext
	/// shows; WinNext leads to CarSelect with level 2 current.
	/// </summary>
	[Fact]
	public void WinScreenPaysAndRevealsTheStars()
	{
		PlayerPrefs.SetInt("Coins", 1000);
		Win();
		Assert.Equal(1, Pref("Level2"));
		Assert.Equal(47000, Pref("Coins"));
		Assert.Equal("+1000", Text("RewardText"));
		Assert.Equal("x3", Text("StarCount"));
		Assert.Equal("+45000", Text("StarBonusText"));
		Assert.Equal(0.3f, Get<tk2dSprite>("WinStar1").color.r);
		Run("wait 1.2");
		Assert.Equal(1, Get<tk2dSprite>("WinStar1").color.r);
		Assert.Equal(0.3f, Get<tk2dSprite>("WinStar2").color.r);
		Assert.StartsWith("TIME:", Text("WinTime"));
		Run("wait 0.8");
		Assert.Equal(1, Get<tk2dSprite>("WinStar2").color.r);
		Assert.Equal(0.3f, Get<tk2dSprite>("WinStar3").color.r);
		Assert.StartsWith("ACCIDENT:", Text("WinAccident"));
		Run("wait 0.8");
		Assert.Equal(1, Get<tk2dSprite>("WinStar3").color.r);
		Assert.Equal(0, Scale("WinNext"));
		Run("wait 2.2");
		Assert.True(Logged("Rateme: level 1 completed"));
		Assert.Equal(1, Scale("WinNext"));
		Run("click WinNext", "wait 2.1");
		Assert.Equal(2, Main.Sington().nowLevel);
		Assert.Equal("CarSelect", Scene);
	}

	/// <summary>
	/// Escape pauses with time at 0, the blur on and the in-game UI hidden, and Continue undoes
	/// each of these. Siren saves IsLightOn as 0 and hides the lights. Levels from the pause menu
	/// restores time to 1 before Loading takes over.
	/// </summary>
	[Fact]
	public void PauseContinueSirenAndLeaveThroughTheLoader()
	{
		Chase("key Escape", "wait 0.4");
		BlurEffect blur = Get<BlurEffect>("MainCamera");
		Assert.Equal(0, Time.timeScale);
		Assert.True(blur.enabled);
		Assert.Equal(1, Scale("Pause"));
		Assert.Equal(0, Scale("InUI"));
		Run("click Continue", "wait 0.4");
		Assert.Equal(1, Time.timeScale);
		Assert.False(blur.enabled);
		Assert.Equal(0, Scale("Pause"));
		Run("click Siren");
		Assert.Equal(0, Pref("IsLightOn"));
		Assert.False(Find("SirenLights").activeSelf);
		Run("key Escape", "wait 0.4", "click Levels");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("Loading").activeSelf);
		Run("wait 2.1");
		Assert.Equal("LevelSelect", Scene);
	}

	/// <summary>
	/// Chance 1 makes trigger 1 spawn a car on road 0 at z 40 to 41. The later triggers and a
	/// direct CreatCars call leave that car the only live one. Junction1 puts it on road 1 or 2,
	/// aimed at that road's first control point, and Junction2 parks it in nousecar. The camera
	/// entering StreetLight shows Block.
	/// </summary>
	[Fact]
	public void TrafficSpawnsDrivesTurnsAndParks()
	{
		Chase();
		TrafficTest traffic = Get<TrafficTest>("TrafficTest");
		traffic.chance = 1;
		Run("enter 1 CameraCtrl", "enter 1 CameraCtrl", "wait 1");
		NpcCarAI car = Get<NpcCarAI>("NpcCar(Clone)");
		Assert.Equal(traffic.roads[0], car.trafficWay);
		Assert.InRange(car.transform.position.z, 40, 41);
		Run("enter 5 Tank", "enter 5 Crate", "leave 5 Tank", "enter 5 CameraCtrl");
		traffic.CreatCars(Vector3.forward, Vector3.zero, null);
		Assert.Equal(1, Live("NpcCar(Clone)"));
		Run("enter Junction1 NpcCar(Clone)");
		Assert.Contains(car.trafficWay, new[] { traffic.roads[1], traffic.roads[2] });
		Assert.Equal(car.trafficWay.ControlPoints[0].transform, car.nowTarget);
		Run("enter Junction2 NpcCar(Clone)");
		Assert.False(car.gameObject.activeSelf);
		Assert.Equal(car.gameObject, traffic.nousecar.Single());
		Assert.False(Find("Block").activeSelf);
		Run("enter StreetLight CameraCtrl");
		Assert.True(Find("Block").activeSelf);
	}

	/// <summary>
	/// After 1.2 s the camera sits straight behind at z -14.1 with a 60 degree view. Once the EMP
	/// strikes Criminal1, the camera switches to type 1 on that car with a 35 degree view, and 2 s
	/// later it goes back to type 0 at 68 degrees.
	/// </summary>
	[Fact]
	public void CameraFollowsBehindAndTurnsToAStruckCar()
	{
		PlayerPrefs.SetInt("Emp", 1);
		Chase("wait 1");
		SmoothFollow follow = Get<SmoothFollow>("CameraCtrl");
		Camera camera = Get<Camera>("MainCamera");
		Assert.Equal(0, follow.transform.position.x, 3);
		Assert.Equal(-14.1f, follow.transform.position.z, 3);
		Assert.Equal(60, camera.fieldOfView);
		Run("click EmpButton", "enter EmpDevice(Clone) Criminal1(Clone)", "wait 5.7");
		Assert.Equal(1, follow.cameraType);
		Assert.Equal(Find("Criminal1(Clone)").transform, follow.target2);
		Assert.Equal(35, camera.fieldOfView, 3);
		Run("wait 2");
		Assert.Equal(0, follow.cameraType);
		Assert.Equal(68, camera.fieldOfView, 3);
	}

	[Fact]
	public void OneDialogAtATimeAndTheExitPrompt()
	{
		Load("CarSelect");
		Run("click Right", "click UnlockCoin", "click UnlockCoin");
		Assert.Equal(1, Live("Dialog(Clone)"));
		Dialog dialog = Get<Dialog>("Dialog(Clone)");
		Assert.Equal(1, dialog.yes.transform.localScale.x);
		Assert.Equal(0, dialog.ok.transform.localScale.x);
		Run("click No");
		Assert.Equal(0, Live("Dialog(Clone)"));
		Assert.Equal(0, Pref("PoliceCar2"));
		Run("key Escape", "click ExitNo");
		Assert.Equal(0, Live("ExitGame(Clone)"));
		Assert.False(Logged("Application.Quit"));
		Run("key Escape", "click ExitYes", "click Back", "wait 1.1");
		Assert.True(Logged("Application.Quit"));
		Assert.Equal("Cover", Scene);
	}

	/// <summary>
	/// The crate's hit frees the hydrant, sends it up at 15 and starts its water, which is detached
	/// from it; the crate itself is asleep after the hit.
	/// </summary>
	[Fact]
	public void SmallPartsOfTheGameScene()
	{
		Chase("wait 2", "crash Hydrant Crate 5", "crash Criminal1(Clone) Tank 100");
		Rigidbody hydrant = Find("Hydrant").rigidbody;
		Assert.False(hydrant.isKinematic);
		Assert.Equal(15, hydrant.velocity.y);
		Assert.True(Get<ParticleSystem>("Water").isPlaying);
		Assert.Null(Find("Water").transform.parent);
		Assert.True(Find("Crate").rigidbody.sleeping);
		Assert.True(Get<CarControllerV1_9>("PoliceCar1(Clone)").engineStarted);
		Assert.Equal(new Vector3(0, 0, 90), Find("HpBar").transform.position);
		Assert.InRange(Scale("SkipCard"), 1.01f, 1.2f);
		float heading = Find("Birds").transform.eulerAngles.y;
		Run("wait 1");
		// Mathf.Repeat wraps the turn into 0 to 360 degrees, so a heading that goes from 350 to 20
		// counts as 30, not -330; precision 0 compares whole degrees.
		Assert.Equal(30, Mathf.Repeat(Find("Birds").transform.eulerAngles.y - heading, 360), 0);
		// After 9.1 s more, the struck hydrant and crate are gone, while the tank stays.
		Run("wait 9.1");
		Assert.Null(Find("Hydrant"));
		Assert.Null(Find("Crate"));
		Assert.NotNull(Find("Tank"));
	}
}
