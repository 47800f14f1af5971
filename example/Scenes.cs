// The scenes and prefabs the scripts load by name, built in code in their plainest working form:
// the objects, the game's own components and the field values a Unity scene would hold. No art.
using UnityEngine;

/// <summary>
/// Scene builders are registered by name and prefab builders as delegates; each wires the
/// components' fields directly, the way a saved scene would hold them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Layer numbers named in Register; Body puts police cars, criminals and traffic cars on them,
	/// and Host.Show prints the name.
	/// </summary>
	public const int Player = 8, Criminal = 9, Npc = 10, EyeCam = 11;

	public static void Register()
	{
		Engine.layers[Player] = "Player";
		Engine.layers[Criminal] = "Criminal";
		Engine.layers[Npc] = "NPC";
		Engine.layers[EyeCam] = "EyeCamLayer";
		Engine.scenes["Cover"] = Cover;
		Engine.scenes["CarSelect"] = CarSelectScene;
		Engine.scenes["LevelSelect"] = LevelSelect;
		Engine.scenes["Shop"] = Shop;
		Engine.scenes["Loading"] = () => LoadingScreen(null);
		Engine.scenes["Demo3_Mobile2"] = Game;
		Engine.prefabs["Dialog"] = DialogPrefab;
		Engine.prefabs["ExitGame"] = ExitPrefab;
		// n is copied into level because every lambda would otherwise share the loop variable and,
		// called after the loop, build Level5.
		for (int n = 1; n <= 4; n++) { int level = n; Engine.prefabs["Level" + n] = () => Level(level); }
		foreach (string car in new[] { "PoliceCar1", "PoliceCar2", "PoliceCar3", "PoliceCar4" })
		{
			string name = car;
			Engine.prefabs[car] = () => PoliceCarPrefab(name);
		}
		Engine.prefabs["Criminal1"] = () => CriminalPrefab("Criminal1");
		Engine.prefabs["Criminal2"] = () => CriminalPrefab("Criminal2");
		// Traffic cars are NPC-layer bodies driven by NpcCarAI; markers carry a Collider and a
		// CarMakerPoint.
		Engine.prefabs["NpcCar"] = () => Body("NpcCar", Npc).AddComponent<NpcCarAI>().gameObject;
		Engine.prefabs["Marker"] = () => Add<Collider>("Marker").gameObject.AddComponent<CarMakerPoint>().gameObject;
		Engine.prefabs["Oil"] = () => Add<Collider>("OilSlick").gameObject;
		Engine.prefabs["EMP"] = EmpPrefab;
		Engine.prefabs["MapMarker"] = () => Obj("MapMarker").AddComponent<tk2dSprite>().gameObject;
		Engine.prefabs["HitEffect"] = () => Obj("HitEffect");
	}

	// Builders for objects, texts, sprites and buttons.
	static GameObject Obj(string name, Component parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// Position is set after parenting, so x, y and z are local to the parent when there is
		// one.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, Component parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	static GameObject Hidden(GameObject go)
	{
		// Zero scale makes Host.Tap report the object and every child as hidden until something
		// scales it up again.
		go.transform.localScale = Vector3.zero;
		return go;
	}

	/// <summary>
	/// Down and up default to empty, so most buttons name only a click; the driving buttons pass an
	/// empty click and name down and up instead.
	/// </summary>
	static tk2dUIItem Button(string name, Component parent, Component target, string click, string down = "", string up = "")
	{
		tk2dUIItem item = Add<tk2dUIItem>(name, parent);
		// A null target leaves sendMessageTarget null, as for the siren toggle.
		item.sendMessageTarget = target == null ? null : target.gameObject;
		item.SendMessageOnClickMethodName = click;
		item.SendMessageOnDownMethodName = down;
		item.SendMessageOnUpMethodName = up;
		return item;
	}

	static EasyFontTextMesh Text(string name, Component parent) { return Add<EasyFontTextMesh>(name, parent); }
	static tk2dTextMesh TextMesh(string name, Component parent) { return Add<tk2dTextMesh>(name, parent); }
	static tk2dSprite Sprite(string name, Component parent) { return Add<tk2dSprite>(name, parent); }

	static GameObject Body(string name, int layer)
	{
		GameObject go = Obj(name);
		// Props use layer 0; Body also adds the Rigidbody that Props later reads through
		// rigidbody.
		go.layer = layer;
		go.AddComponent<Rigidbody>();
		go.AddComponent<Collider>();
		return go;
	}

	static Transform Camera2d()
	{
		return Obj("tk2dCamera", null, 0, 0, -10).AddComponent<Camera>().transform;
	}

	static void CoinsPanel()
	{
		Coins coins = Add<Coins>("Coins");
		coins.text = Text("CoinsText", coins);
		coins.addtext = Text("CoinsAdd", coins);
		// The shop button sends OnShop to the same Coins object that owns both texts.
		Button("CoinsShop", coins, coins, "OnShop");
	}

	static Setting SettingPanel(Component parent)
	{
		Setting setting = Add<Setting>("Setting", parent);
		setting.ctrl1 = Sprite("Ctrl1Sprite", setting);
		setting.ctrl2 = Sprite("Ctrl2Sprite", setting);
		setting.ctrl3 = Sprite("Ctrl3Sprite", setting);
		// Each button sends SetCtrl1, SetCtrl2 or SetCtrl3 to the one Setting that holds the three
		// sprites.
		Button("Ctrl1", setting, setting, "SetCtrl1");
		Button("Ctrl2", setting, setting, "SetCtrl2");
		Button("Ctrl3", setting, setting, "SetCtrl3");
		return setting;
	}

	// A button that loads car select through a ChangeScene, as the cover's Play and the shop's Back do.
	static void ToCarSelect(string button)
	{
		// Clicking the button sends Change to this ChangeScene, which loads its scene, here
		// CarSelect.
		ChangeScene change = Add<ChangeScene>("ChangeScene");
		change.scene = "CarSelect";
		Button(button, change, change, "Change");
	}

	static void Cover()
	{
		Camera2d();
		GameLinks links = Add<GameLinks>("GameLinks");
		links.isRemoveAds = true;
		Button("Facebook", links, links, "FaceBookButton");
		Button("Twitter", links, links, "TwitterButton");
		Button("MoreGames", links, links, "MoreGameButton");
		// The RemoveAds button also carries the sprite stored as removeAdsSprite.
		links.removeAdsSprite = Button("RemoveAds", links, links, "RemoveAdButton").gameObject.AddComponent<tk2dSprite>();
		// The settings panel is a root here, and SettingBack sends OnCover to it.
		Setting setting = SettingPanel(null);
		Button("SettingBack", setting, setting, "OnCover");
		ToCarSelect("Play");
	}

	static void CarSelectScene()
	{
		Camera2d();
		GameObject ui = Obj("UI");
		UITweenCtrl tween = Add<UITweenCtrl>("UITweenCtrl");
		// The lock panel starts at zero scale, so both unlock buttons inside it cannot be tapped
		// until it is scaled up.
		GameObject lockPanel = Hidden(Obj("Lock", ui.transform));
		GameObject both = Obj("LockRealMoneyAndCoin", lockPanel.transform);
		GameObject coinPanel = Obj("LockCoin", both.transform), realPanel = Obj("LockRealMoney", both.transform);
		// Panels are listed from outer to inner: the lock panel, the panel holding both unlock
		// choices, then the coin and real money panels.
		tween.panels = new[] { lockPanel.transform, both.transform, coinPanel.transform, realPanel.transform };
		CarSelect select = Add<CarSelect>("CarSelect");
		select.cars = Obj("Cars").transform;
		// PoliceCar1 is the only car built unlocked.
		select.carLists = new[] {
			Car(select.cars, 0, "PoliceCar1", 0, -1, false),
			Car(select.cars, 1, "PoliceCar2", 1000, 1.99f, true),
			Car(select.cars, 2, "PoliceCar3", -1, 2.99f, true),
			Car(select.cars, 3, "PoliceCar4", 5000, -1, true) };
		select.rightButton = Button("Right", ui.transform, select, "OnRight").gameObject;
		select.leftButton = Button("Left", ui.transform, select, "OnLeft").gameObject;
		select.nextButton = Button("Next", ui.transform, select, "OnNext").gameObject;
		Button("Back", ui.transform, select, "OnBack");
		select.coinUnlockButton = Button("UnlockCoin", coinPanel.transform, select, "UnlockCar").transform;
		select.realUnlockButton = Button("UnlockReal", realPanel.transform, select, "UnlockCarRealMoney").transform;
		select.needMoneyText = Text("NeedMoney", select.coinUnlockButton);
		select.needRealMoneyText = Text("NeedRealMoney", select.realUnlockButton);
		select.carinfobar = new Transform[3];
		string[] bars = { "SpeedBar", "DefenseBar", "HpBar" };
		// The bars are made in the order speed, defense, hp, which fixes each one's index in
		// carinfobar.
		for (int i = 0; i < 3; i++) select.carinfobar[i] = Add<tk2dTiledSprite>(bars[i], ui.transform).transform;
		CoinsPanel();
	}

	static CarSelectButton Car(Transform cars, int index, string name, int money, float realMoney, bool locked)
	{
		// Cars are spread 8 units apart along x under Cars: PoliceCar3, index 2, sits at x 16.
		CarSelectButton car = Add<CarSelectButton>(name, cars, index * 8);
		car.carName = name;
		car.needMoney = money;
		car.needRealMoney = realMoney;
		car.needRealMoneyKey = name.ToLower();
		// Stats rise or fall with index: index 2 gives speed 0.7, defense 0.5 and hp 0.6, and its
		// key is policecar3.
		car.speed = 0.3f + 0.2f * index;
		car.deFense = 0.7f - 0.1f * index;
		car.hp = 0.4f + 0.1f * index;
		car.islock = locked;
		car.carModel = Obj(name + "Model", car);
		car.carModel.AddComponent<Renderer>();
		// The light is a LensFlare child of the model and the car's only entry in carlights.
		car.carlights = new[] { Add<LensFlare>(name + "Light", car.carModel.transform) };
		return car;
	}

	static void LevelSelect()
	{
		Camera2d();
		LevelSelectCtrl levels = Add<LevelSelectCtrl>("LevelSelectCtrl");
		levels.lockLevelCount = 1;
		levels.content = Obj("Content").transform;
		levels.area = Add<tk2dUIScrollableArea>("ScrollArea");
		levels.bar = Add<tk2dUIScrollbar>("ScrollBar");
		levels.levelButtonList = new LevelButton[4];
		for (int i = 0; i < 4; i++)
		{
			// All four level buttons sit at local (0, 2, 0) under content, with levels 1 to 4
			// matching the names LevelButton1 to LevelButton4.
			LevelButton button = Add<LevelButton>("LevelButton" + (i + 1), levels.content, 0, 2);
			button.gameObject.AddComponent<tk2dUIItem>();
			button.level = i + 1;
			button.noOpen = Add<MailAnimator>("MailClosed" + (i + 1), button);
			button.open = Add<MailAnimator>("MailOpen" + (i + 1), button);
			button.lockObj = Obj("Lock" + (i + 1), button).transform;
			// Each level button gets three star sprites named by level, for example Level2Star1 to
			// Level2Star3.
			button.stars = new[] { Sprite("Level" + (i + 1) + "Star1", button), Sprite("Level" + (i + 1) + "Star2", button), Sprite("Level" + (i + 1) + "Star3", button) };
			button.leveltxt = TextMesh("Number" + (i + 1), button);
			levels.levelButtonList[i] = button;
		}
		levels.targetpaper = Add<TargetPaper>("TargetPaper");
		levels.targetpaper.photo = Sprite("TargetPhoto", levels.targetpaper);
		levels.targetpaper.moneytxt = TextMesh("TargetMoney", levels.targetpaper);
		// These buttons are roots that send OnPlay, OnShop and OnBack to the level select
		// controller.
		Button("Play", null, levels, "OnPlay");
		Button("Shop", null, levels, "OnShop");
		Button("Back", null, levels, "OnBack");
	}

	static void Shop()
	{
		Camera2d();
		string[] items = { "Boost", "Oil", "Emp" };
		for (int i = 0; i < 3; i++)
		{
			ShopItemButton item = Add<ShopItemButton>(items[i]);
			item.itemname = items[i];
			// Items 0, 1 and 2 cost 1000, 1500 and 2000 coins and get the keys boostpack, oilpack
			// and emppack; only Boost has removeAd set.
			item.cost = 1000 + 500 * i;
			item.realMoneyPrice = 0.99f;
			item.purchaseKey = items[i].ToLower() + "pack";
			item.removeAd = i == 0;
			item.text = TextMesh(items[i] + "Cost", item);
			item.priceText = TextMesh(items[i] + "Price", item);
			// Buy sends OnBuy and Real sends ClickBuy, both to the item itself.
			Button(items[i] + "Buy", item, item, "OnBuy");
			Button(items[i] + "Real", item, item, "ClickBuy");
		}
		for (int i = 0; i < 2; i++)
		{
			BuyCoinsButton coins = Add<BuyCoinsButton>("CoinPack" + (i + 1));
			// Pack 1 gives 5000 coins for 0.99 with key coins5000; pack 2 gives 30000 for 4.99
			// with key coins30000 and removeAd set.
			coins.needmoney = i == 0 ? 0.99f : 4.99f;
			coins.addCoins = i == 0 ? 5000 : 30000;
			coins.key = "coins" + coins.addCoins;
			coins.removeAd = i == 1;
			coins.needmoneytxt = TextMesh("CoinPackPrice" + (i + 1), coins);
			coins.addCoinstxt = TextMesh("CoinPackCoins" + (i + 1), coins);
			Button("CoinPackBuy" + (i + 1), coins, coins, "ClickBuy");
		}
		CoinsPanel();
		ToCarSelect("Back");
	}

	static Loading LoadingScreen(Component parent)
	{
		Loading loading = Add<Loading>("Loading", parent);
		loading.loader = Obj("Spinner", loading).transform;
		return loading;
	}

	static void Game()
	{
		// The 2D camera's Camera is shared by InGameUI and the touch pad as their UI camera.
		Camera uiCamera = Camera2d().GetComponent<Camera>();
		SmoothFollow follow = Add<SmoothFollow>("CameraCtrl");
		follow.gameObject.AddComponent<SphereCollider>();
		// The tagged main camera is a child of CameraCtrl, and its blur starts disabled.
		follow.scamera = Obj("MainCamera", follow).transform;
		follow.scamera.gameObject.tag = "MainCamera";
		follow.scamera.gameObject.AddComponent<Camera>();
		follow.cameraBlur = follow.scamera.gameObject.AddComponent<BlurEffect>();
		follow.cameraBlur.enabled = false;
		follow.image = new Texture();
		follow.nowalpha = 1;

		// The item buttons start before GameRunCtrl, which then sets their counts.
		InGameUI ui = Add<InGameUI>("InGameUI");
		ui.uicamera = uiCamera;
		ui.inUI = Obj("InUI").transform;
		Transform items = Obj("Items", ui.inUI).transform;
		ItemButton boost = Item("BoostButton", items), oil = Item("OilButton", items), emp = Item("EmpButton", items);
		GameRunCtrl run = Add<GameRunCtrl>("GameRunCtrl");
		run.mainCamera = follow;
		run.ui = ui;
		run.buttonTransfrom = items;
		run.boostButton = boost;
		run.oliButton = oil;
		run.empButton = emp;
		ui.pause = Button("PauseButton", null, run, "Pause").transform;
		ui.timeTxt = Text("Time", ui.inUI);
		// The driving buttons name no click, only Down and Up messages, which suits the hold and
		// release commands.
		ui.gasButton = Button("Gas", ui.inUI, ui, "", "DownGas", "UpGas");
		ui.breakButton = Button("Brake", ui.inUI, ui, "", "DownBreak", "UpBreak");
		ui.leftButton = Button("SteerLeft", ui.inUI, ui, "", "DownLeft", "UpLeft");
		ui.rightButton = Button("SteerRight", ui.inUI, ui, "", "DownRight", "UpRight");
		// The siren is a toggle with no message target.
		ui.lightButton = Button("Siren", ui.inUI, null, "").gameObject.AddComponent<tk2dUIToggleButton>();
		CarUICtrl pad = ui.carDir = Add<CarUICtrl>("TouchPad", ui.inUI);
		pad.touchzone = pad.gameObject.AddComponent<tk2dUIItem>();
		pad.touchPoint = Sprite("TouchPoint", pad);
		pad.touchDir = Sprite("TouchDir", pad);
		pad.uicamera = uiCamera;
		ui.minimap = Add<MiniMap>("MiniMap", ui.inUI);
		// MiniMap clones this marker once per tracked object in AddOtherPlayer.
		ui.minimap.marker = Engine.Prefab("MapMarker");
		ui.card = Add<Card>("Card");
		// The mission card starts at zero scale, so SkipCard, its child, cannot be tapped until
		// the card is scaled up.
		Hidden(ui.card.gameObject);
		ui.card.txt = Text("CardText", ui.card);
		ui.card.photos = Sprite("CardPhoto", ui.card);
		Button("SkipCard", ui.card, run, "SkipMissionInfo").gameObject.AddComponent<TweenScale2>().targetScale = Vector3.one * 0.2f;
		ui.loseinfo = Add<LoseInfo>("LoseInfo");
		ui.loseinfo.txt = Text("LoseText", ui.loseinfo);

		UITweenCtrl tween = Add<UITweenCtrl>("UITweenCtrl");
		// Pause, GameOver and GameWin start hidden; all their buttons target GameRunCtrl, and the
		// restart, menu and levels buttons repeat across panels.
		GameObject pause = Hidden(Obj("Pause"));
		Button("Continue", pause.transform, run, "Continue");
		Button("Restart", pause.transform, run, "PlayAgain");
		Button("Menu", pause.transform, run, "MainMenu");
		Button("Levels", pause.transform, run, "SelectLevel");
		SettingPanel(pause.transform);
		GameObject over = Hidden(Obj("GameOver"));
		Button("OverRestart", over.transform, run, "PlayAgain");
		Button("OverMenu", over.transform, run, "MainMenu");
		Button("OverLevels", over.transform, run, "SelectLevel");
		GameObject win = Hidden(Obj("GameWin"));
		GameObject place1 = Hidden(Obj("WinPosition1", win.transform)), place2 = Hidden(Obj("WinPosition2", win.transform));
		// tween.panels holds pause, game over, win and the two win positions, in that order.
		tween.panels = new[] { pause.transform, over.transform, win.transform, place1.transform, place2.transform };
		WinMenu menu = ui.winmenu = Add<WinMenu>("WinMenu", win.transform);
		menu.levelinfotxt = new[] { Text("WinTime", menu), Text("WinAccident", menu), Text("WinDamage", menu) };
		menu.rewardtxt = Text("RewardText", Obj("Reward", menu).transform);
		menu.stars = new[] { Sprite("WinStar1", menu), Sprite("WinStar2", menu), Sprite("WinStar3", menu) };
		menu.iss = new int[3];
		menu.hit = Obj("Hit", menu).transform;
		menu.starBonusParent = Obj("StarBonus", menu).transform;
		menu.starGradeCounttxt = Text("StarCount", menu.starBonusParent);
		menu.starGradeRatiotxt = Text("StarRatio", menu.starBonusParent);
		menu.starGradeTotalBonustxt = Text("StarBonusText", menu.starBonusParent);
		// The win menu's three buttons send NextLevel, PlayAgain and SelectLevel, each with a
		// TweenScale2 that does not play by itself.
		menu.rateOverObj = new[] { RateOver("WinNext", menu, run, "NextLevel"), RateOver("WinRestart", menu, run, "PlayAgain"), RateOver("WinLevels", menu, run, "SelectLevel") };
		// The loading screen for leaving the game is built inactive and kept on GameRunCtrl.
		run.leaveGameLoading = LoadingScreen(null);
		run.leaveGameLoading.gameObject.SetActive(false);

		Roads();
		Props(follow);
	}

	static ItemButton Item(string name, Transform parent)
	{
		ItemButton item = Add<ItemButton>(name, parent);
		item.gameObject.AddComponent<tk2dUIItem>();
		// Each item button carries a tk2dUIItem, a tiled mask sprite and a count text named after
		// it, for example BoostButtonCount.
		item.mask = Add<tk2dTiledSprite>(name + "Mask", item);
		item.numbertext = Text(name + "Count", item);
		return item;
	}

	static TweenScale2 RateOver(string name, Component parent, Component target, string click)
	{
		TweenScale2 scale = Button(name, parent, target, click).gameObject.AddComponent<TweenScale2>();
		scale.autoPlay = false;
		return scale;
	}

	// Three roads: RoadA runs north into Junction1, which leads on to RoadB (north) and RoadC
	// (east); RoadB ends at Junction2, which has no exit.
	static void Roads()
	{
		// TrafficTest gets the marker and NpcCar prefabs, maxCars 3 and, below, all three roads.
		TrafficTest traffic = Add<TrafficTest>("TrafficTest");
		traffic.makeCarPoint = Engine.Prefab("Marker");
		traffic.car = new[] { Engine.Prefab("NpcCar") };
		traffic.maxCars = 3;
		// Each road is a straight two-point line on the ground, given in x and z: RoadA from (0,0)
		// to (0,100), RoadB from (0,120) to (0,220), RoadC from (10,110) to (100,110).
		CurvySpline a = Road("RoadA", 0, 0, 0, 100), b = Road("RoadB", 0, 120, 0, 220), c = Road("RoadC", 10, 110, 100, 110);
		traffic.roads = new[] { a, b, c };
		// Junction1 sits at z 110, in the gap between RoadA's end and the starts of RoadB and
		// RoadC.
		TrafficCube j1 = Add<TrafficCube>("Junction1", null, 0, 0, 110);
		j1.gameObject.AddComponent<Collider>();
		// In the junction lists IN marks the arriving road and OUT the leaving ones; NpcCarAI asks
		// ReturnCanUseRoad for its choices when it enters the collider.
		j1.down.Add(new RoadData { road = a, roadType = RoadData.RoadType.IN });
		j1.up.Add(new RoadData { road = b, roadType = RoadData.RoadType.OUT });
		j1.right.Add(new RoadData { road = c, roadType = RoadData.RoadType.OUT });
		// Junction2 sits at z 230, just past RoadB's end at 220.
		TrafficCube j2 = Add<TrafficCube>("Junction2", null, 0, 0, 230);
		j2.gameObject.AddComponent<Collider>();
		j2.down.Add(new RoadData { road = b, roadType = RoadData.RoadType.IN });
	}

	static CurvySpline Road(string name, float x0, float z0, float x1, float z1)
	{
		CurvySpline road = Add<CurvySpline>(name);
		// The segments are the road's two control points, which NpcCarAI steps through by index.
		Add<CurvySplineSegment>(name + "0", road, x0, 0, z0);
		Add<CurvySplineSegment>(name + "1", road, x1, 0, z1);
		return road;
	}

	// The small parts a level holds around the roads.
	static void Props(SmoothFollow follow)
	{
		GameObject hydrant = Body("Hydrant", 0);
		hydrant.transform.localPosition = new Vector3(5, 0, 40);
		// The hydrant is kinematic, so physics does not move it; its particle system is the water.
		hydrant.rigidbody.isKinematic = true;
		hydrant.AddComponent<HydrantCtrl>().par = Add<ParticleSystem>("Water", hydrant.transform);
		Body("Crate", 0).AddComponent<ItemBody>().transform.localPosition = new Vector3(-5, 0, 60);
		Add<IsInCamera>("Billboard", null, 8, 0, 20);
		Add<SwarmCenter>("Birds", null, 0, 20, 50).speed = 30;
		GameObject tank = Body("Tank", 0);
		TankBeltControl belt = Add<TankBeltControl>("TankBelt", tank.transform);
		// The belt reads the tank's Rigidbody, which Body added.
		belt.body = tank.rigidbody;
		belt.beltMaterial = new Material();
		// The helicopter camera is aimed at Junction1, found by name, so Roads has to run before
		// Props.
		Add<HeliCamera>("Helicopter", null, 20, 30, 110).target = GameObject.Find("Junction1").transform;
		// The street light is a child of Block, at the block's origin (-10, 0, 80).
		Add<AIOP>("StreetLight", Obj("Block", null, -10, 0, 80).transform);
	}

	static GameObject DialogPrefab()
	{
		Dialog dialog = Add<Dialog>("Dialog");
		dialog.body = Obj("DialogBody", dialog).transform;
		dialog.info = Text("DialogText", dialog.body);
		// The dialog's buttons are tk2dButtons, which Host.Tap presses in place of sending clicks.
		dialog.yes = Add<tk2dButton>("Yes", dialog.body);
		dialog.no = Add<tk2dButton>("No", dialog.body);
		dialog.ok = Add<tk2dButton>("OK", dialog.body);
		dialog.otherButton = Add<tk2dButton>("DialogFrame", dialog.body);
		return dialog.gameObject;
	}

	static GameObject ExitPrefab()
	{
		ExitGame exit = Add<ExitGame>("ExitGame");
		// Yes and No send their own names as messages to the ExitGame itself.
		Button("ExitYes", exit, exit, "Yes");
		Button("ExitNo", exit, exit, "No");
		return exit.gameObject;
	}

	static GameObject Level(int n)
	{
		MissionCtrl mission = Add<MissionCtrl>("Level" + n);
		// Rewards and targets grow with n: Level3 pays 3000 with a best time of 150.
		mission.money = 1000 * n;
		mission.bestTime = 60 + 30 * n;
		mission.bestAccidant = 2;
		mission.bestHp = 0.5f;
		mission.policePoint = 0;
		// Only Level2 has two missions; the others have one.
		mission.missionList = new MissionCtrl.Mission[n == 2 ? 2 : 1];
		for (int i = 0; i < mission.missionList.Length; i++)
			mission.missionList[i] = new MissionCtrl.Mission {
				photoname = "c" + (n + i), info = "Stop the getaway car " + (i + 1) + "!",
				criminal = Engine.Prefab("Criminal" + (i + 1)), point = 2 + 3 * i, hp = 60 + 20 * n };
		return mission.gameObject;
	}

	static GameObject PoliceCarPrefab(string name)
	{
		// Police cars are on the Player layer and carry the car controller, the start component
		// and siren lights.
		GameObject go = Body(name, Player);
		PoliceCar police = go.AddComponent<PoliceCar>();
		police.car = go.AddComponent<CarControllerV1_9>();
		go.AddComponent<CarStart>();
		police.siren = Obj("SirenLights", go.transform);
		// The Oil and EMP prefabs are fetched while the car is built and kept on PoliceCar.
		police.oil = Engine.Prefab("Oil");
		police.emp = Engine.Prefab("EMP");
		WheelRotationControl wheel = Add<WheelRotationControl>("WheelMesh", go.transform);
		wheel.wheelCollider = Add<WheelCollider>("Wheel", go.transform);
		wheel.speedScale = 0.1f;
		return go;
	}

	static GameObject CriminalPrefab(string name)
	{
		// Criminal cars sit on the Criminal layer and are driven by SmartAICar2_3, with four named
		// wheel colliders.
		GameObject go = Body(name, Criminal);
		go.AddComponent<Renderer>();
		go.AddComponent<MeshFilter>();
		SmartAICar2_3 ai = go.AddComponent<SmartAICar2_3>();
		ai.Wheel_FL = Add<WheelCollider>("Wheel_FL", go.transform);
		ai.Wheel_FR = Add<WheelCollider>("Wheel_FR", go.transform);
		ai.Wheel_RL = Add<WheelCollider>("Wheel_RL", go.transform);
		ai.Wheel_RR = Add<WheelCollider>("Wheel_RR", go.transform);
		ChangeColor color = go.AddComponent<ChangeColor>();
		// ChangeColor holds three dented meshes, named Dented1 to Dented3.
		color.carHitMesh = new[] { new Mesh { name = "Dented1" }, new Mesh { name = "Dented2" }, new Mesh { name = "Dented3" } };
		CriminalCar car = go.AddComponent<CriminalCar>();
		car.car = ai;
		car.effect = color;
		car.smoke = Add<ParticleSystem>("Smoke", go.transform);
		car.hpbar = Add<CarHpCtrl>("HpBar", go.transform);
		car.hpbar.target = go.transform;
		car.hpbar.hpsprite = Sprite("HpSprite", car.hpbar);
		// DOWNCOM is a child one unit below the car's origin.
		car.DOWNCOM = Obj("DOWNCOM", go.transform, 0, -1, 0).transform;
		CircleEffect circle = Add<CircleEffect>("Circle", go.transform);
		// The circle effect and the HP bar both follow the car's own transform.
		circle.target = go.transform;
		car.circleEffect = circle.gameObject;
		car.hitCarEffect = Engine.Prefab("HitEffect");
		return go;
	}

	static GameObject EmpPrefab()
	{
		GameObject go = Body("EmpDevice", 0);
		EMP emp = go.AddComponent<EMP>();
		// The two EMP targets are Renderer children of the device.
		emp.uitarget = Add<Renderer>("EmpTarget", go.transform).transform;
		emp.uitarget2 = Add<Renderer>("EmpTarget2", go.transform).transform;
		return go;
	}
}
