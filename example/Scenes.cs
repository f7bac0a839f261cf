// The host's part of the scenes: what the Unity editor would hold. Each builder creates a scene's
// objects with the game's real components and wires their fields; art is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register maps scene names to builders and resource names to factories on Host; builders assign
/// the fields each component reads, so a field left unassigned here stays at its default.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Levels fixes the resources Level_1 to Level_15 and the new menu's level buttons; Bikes fixes
	/// DevilsBike_NEW_0 to _3, the showroom bikes and the prices taken from StoreManager.BikeCost.
	/// </summary>
	public const int Levels = 15, Bikes = 4;

	public static void Register()
	{
		Host.AddScene("MenuScene", MenuScene);
		// Two names share the old menu builder, as InGame and InGameNew share the race builder.
		Host.AddScene("u5bike_MainMenu", MenuScene);
		Host.AddScene("LoadingScene", LoadingScene);
		Host.AddScene("InGame", RaceScene);
		Host.AddScene("InGameNew", RaceScene);
		Host.AddScene("Menu", NewMenuScene);
		Host.AddScene("Pay", PayScene);
		// Copying n into level gives each factory its own number; a for loop's variable is shared,
		// so lambdas capturing n itself would all see 16 after the loop.
		for (int n = 1; n <= Levels; n++) { int level = n; Host.AddResource("Level_" + n, () => Level(level)); }
		for (int n = 0; n < Bikes; n++) { int bike = n; Host.AddResource("DevilsBike_NEW_" + n, () => Bike(bike)); }
	}

	// ---- helpers ----
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null, float z = 0)
	{
		// The parent is set before the local position so z is measured from the parent; activation
		// comes last, and pages pass active false to start hidden.
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0, 0, z);
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

	static Text Label(string name, GameObject parent, string text = "")
	{
		var t = Add<Text>(Obj(name, parent));
		t.text = text;
		return t;
	}

	/// <summary>
	/// Builds a hidden object carrying a page's effect component, which the console's hidden check
	/// and page listing look for.
	/// </summary>
	static GameObject Page<T>(string name, GameObject parent) where T : Component, new()
	{
		var go = Obj(name, parent, false);
		Add<T>(go);
		return go;
	}

	/// <summary>
	/// Builds a particle system with duration 1 plus CFX_AutoDestructShuriken, hands it to
	/// Host.MakePrefab and returns that result for scripts to spawn.
	/// </summary>
	static GameObject Effect(string name)
	{
		var go = Obj(name);
		Add<ParticleSystem>(go).duration = 1;
		Add<CFX_AutoDestructShuriken>(go);
		return Host.MakePrefab(go);
	}

	static BoxCollider Trigger(GameObject go)
	{
		// Returns the collider, so callers can chain back to its object, as Level does with
		// AutoMoveTrigger.
		var c = Add<BoxCollider>(go);
		c.isTrigger = true;
		return c;
	}

	/// <summary>The services every scene has: the ad manager (created once and kept), sounds, listener.</summary>
	static void Common()
	{
		// Created only when none exists: its Awake calls DontDestroyOnLoad, so one AdManager and
		// its Requests list last across scene loads, while every other service here is rebuilt
		// with each scene.
		if (!AdManager.instance) Add<AdManager>(Obj("AdManager"));
		var sm = Add<SoundManager>(Obj("SoundManager"));
		// Each clip gets its own child AudioSource, which SoundManager's play methods need
		// assigned.
		sm.ButtonClip = Add<AudioSource>(Obj("ButtonClip", sm.gameObject));
		sm.WinClip = Add<AudioSource>(Obj("WinClip", sm.gameObject));
		sm.FailClip = Add<AudioSource>(Obj("FailClip", sm.gameObject));
		sm.CoinClip = Add<AudioSource>(Obj("CoinClip", sm.gameObject));
		Add<AudioListenerCheck>(Obj("AudioListener"));
	}

	// ---- old menu ----
	static void MenuScene()
	{
		Common();
		// The canvas holds MenuUI_canvas, the old menu's button router; each page below is built
		// hidden with MenuPopupAnimationEffect, and its labels and buttons are children so they
		// hide with it.
		var canvas = Obj("MenuUI_canvas");
		var ui = Add<MenuUI_canvas>(canvas);
		ui.Enviorionmnet = Obj("Environment");

		ui._goMainmenu = Page<MenuPopupAnimationEffect>("MainMenu", canvas);
		ui.mtMenuGemsCount = Label("MenuCoins", ui._goMainmenu);
		ui.SignInTxt = Label("SignInText", ui._goMainmenu, "Sign In");
		ui.MoreGamesText = Label("MoreGamesText", ui._goMainmenu, "More Games");

		ui._GoLevelSelction = Page<MenuPopupAnimationEffect>("LevelSelection", canvas);
		ui.mtLevelSeleGemsCount = Label("LevelSelectionCoins", ui._GoLevelSelction);
		ui.btn_LsUnlockLevels = Obj("LsUnlockLevels", ui._GoLevelSelction);

		// The bike page is kept in a local because the showroom section below also places its
		// buttons and price label on it.
		var bikePage = ui._goBikeSelection = Page<MenuPopupAnimationEffect>("BikeSelection", canvas);
		ui.mtBikeSelGEmCount = Label("BikeSelectionCoins", bikePage);
		ui.btn_BSUnlockBikes = Obj("BSUnlockBikes", bikePage);
		ui.txt_VideoAdsCount = Label("VideoAdsCount", bikePage);

		ui._goGemsPage = Page<MenuPopupAnimationEffect>("GemsPage", canvas);
		ui.mtGemsPageGemsCount = Label("GemsPageCoins", ui._goGemsPage);
		// GemsManager_m sits on the gems page itself and gets one label per coin pack.
		var gems = Add<GemsManager_m>(ui._goGemsPage);
		gems.Pack1 = Label("Pack1", ui._goGemsPage);
		gems.Pack2 = Label("Pack2", ui._goGemsPage);
		gems.Pack3 = Label("Pack3", ui._goGemsPage);

		var store = ui._goStorePage = Page<MenuPopupAnimationEffect>("StorePage", canvas);
		ui.mtStorePageGemsCount = Label("StorePageCoins", store);
		ui.btn_StoreUnlockBike = Obj("StoreUnlockBike", store);
		ui.btn_StoreUnlockLevels = Obj("StoreUnlockLevels", store);
		ui.btn_StoreUnlockNoAds = Obj("StoreUnlockNoAds", store);
		ui.btn_StoreUnlockAll = Obj("StoreUnlockAll", store);
		// StoreManager_m shares the store page with its unlock buttons and gets the four price
		// labels.
		var storeManager = Add<StoreManager_m>(store);
		storeManager.mtNoAds = Label("NoAdsPrice", store);
		storeManager.mtUnlockAllbike = Label("UnlockAllBikesPrice", store);
		storeManager.mtUnlockAllLevels = Label("UnlockAllLevelsPrice", store);
		storeManager.mtUnlockAll = Label("UnlockAllPrice", store);

		ui._goSettings = Page<MenuPopupAnimationEffect>("Settings", canvas);
		ui.mtSoundText = Label("SoundText", ui._goSettings, "Sound Off");

		var showroom = Obj("Showroom");
		var sel = Add<BikeSelection_m>(showroom);
		sel.stand = Obj("Stand", showroom);
		sel.mycam = Add<Camera>(Obj("ShowroomCamera", showroom));
		sel.bgpointlight = Add<Light>(Obj("BackLight", showroom));
		sel.bikelight = Add<Light>(Obj("BikeLight", showroom));
		// The bikes container starts inactive under the stand; Bike0 to Bike3 inside it carry the
		// Bike tag.
		ui._goBIkes = Obj("Bikes", sel.stand, false);
		sel._myBikes = Enumerable.Range(0, Bikes).Select(i => Obj("Bike" + i, ui._goBIkes, tag: "Bike")).ToArray();
		// Prices come from the first Bikes entries of StoreManager.BikeCost, one per showroom
		// bike.
		sel.msBikeprice = StoreManager.BikeCost.Take(Bikes).ToArray();
		sel.mtAmount = Label("BikePrice", bikePage);
		sel._goNext = Obj("Next", bikePage);
		sel._goPrev = Obj("Previous", bikePage);
		sel._goPlayButton = Obj("Play", bikePage);
		sel._goBuyButton = Obj("Buy", bikePage);
		sel._goPriceTAg = Obj("PriceTag", bikePage);
		sel.Adbutton = Obj("UnlockWithAd", bikePage);

		var icons = Obj("LevelIcons");
		// One icon per StaticVariables_m.TotalLevels, named LevelIcon1 upward;
		// Example3DObjectCharacter1 treats icon i as level i+1 when setting opacity.
		Add<Example3DObjectCharacter1>(icons).LevelIcons =
			Enumerable.Range(1, StaticVariables_m.TotalLevels).Select(i => (Renderer)Add<MeshRenderer>(Obj("LevelIcon" + i, icons))).ToArray();

		var cam = Obj("MenuSceneCamera", tag: "MainCamera");
		Add<Camera>(cam);
		var intro = Add<MenuSceneCamera>(cam);
		// Camera markers sit on the z axis at 20 and 30, the second turned 90 degrees about y,
		// with the gate at 25 between them.
		intro._goPos1 = Obj("CameraMarker1", z: 20);
		intro._goPos2 = Obj("CameraMarker2", z: 30);
		intro._goPos2.transform.eulerAngles = new Vector3(0, 90, 0);
		intro._goGate = Obj("Gate", z: 25);
		intro._ImShadow = Add<Image>(Obj("Overlay"));
		intro._ImShadow.color = new Color(0, 0, 0, 1);
	}

	static void LoadingScene()
	{
		// The loading scene calls no Common, so it builds no sound services and has an AdManager
		// only if one survived from an earlier scene.
		var page = Add<LoadingPage>(Obj("LoadingPage"));
		page._progressBar = Add<Image>(Obj("ProgressBar", page.gameObject));
		page._LoadingText = Label("LoadingText", page.gameObject);
		// An empty array, not null, for _FootArray.
		page._FootArray = new Image[0];
	}

	// ---- race ----
	static void RaceScene()
	{
		Common();
		Add<controlHub>(Obj("gameScenario"));
		var sc = Add<SoundController>(Obj("SoundController"));
		// Every public AudioSource field of SoundController gets a child object named after it, so
		// a new clip field needs no change here.
		foreach (var f in typeof(SoundController).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			f.SetValue(sc, Add<AudioSource>(Obj(f.Name, sc.gameObject)));
		Add<LevelMananger_m>(Obj("LevelManager"));

		var canvas = Obj("InGameCanvas");
		var drive = Obj("InGameUI", canvas);
		// InGameUI carries PopUpAnimationEffects, so the console treats it as a page; the
		// accelerator and brake are told apart by their tags.
		Add<PopUpAnimationEffects>(drive);
		var accelerator = Obj("Accelerator", drive, tag: "Accelerator");
		Add<MobileControl_m>(accelerator);
		var brake = Obj("Brake", drive, tag: "Brake");
		Add<MobileControl_m>(brake);

		var bikes = Add<Bike_Manager_m>(Obj("BikeManager"));
		bikes._goInGameUI = drive;
		bikes.BikeBlastEffect = Effect("BlastEffect");

		// UI_Manager_m sets its Instance in Start, so it comes before GameManager_m, whose Start uses it.
		var ui = Add<UI_Manager_m>(Obj("UI_Manager"));
		ui._goInGameUI = drive;
		ui._goAccelerator = accelerator;
		ui._goBrake = brake;
		ui._goPause = Obj("PauseButton", drive);
		ui._goGemsBtn = Obj("CoinsButton", drive);
		ui._goTime = Obj("Time", drive);
		// The help image and booster popup start hidden under the canvas.
		ui.helpimage = Obj("HelpImage", canvas, false);
		ui.boosterpopup = Obj("BoosterPopup", canvas, false);

		var win = Page<PopUpAnimationEffects>("LevelWin", canvas);
		// The win page carries both LevelCompletePage and LevelWin_m, each with its own set of
		// labels; UI_Manager_m keeps the page and a saved-coins label.
		var complete = Add<LevelCompletePage>(win);
		complete.mtCollectedGems = Label("CompleteCoins", win);
		complete.mtMytime = Label("CompleteTime", win);
		complete.mtTargetTime = Label("CompleteTarget", win);
		var winM = Add<LevelWin_m>(win);
		winM.mtTotalGems = Label("WinTotal", win);
		winM.mtCollectedGems = Label("WinCoins", win);
		winM.mtMytime = Label("WinTime", win);
		winM.mtTargetTime = Label("WinTarget", win);
		winM.AddButton = Obj("DoubleCoins", win);
		ui._goLevelWin = win;
		ui.LevelWinText = Label("WinSavedCoins", win);

		var fail = Page<PopUpAnimationEffects>("LevelFailed", canvas);
		// The failed page likewise carries LevelFailPage and LevelFailed_m with separate labels.
		var failPage = Add<LevelFailPage>(fail);
		failPage.mtCollectedGems = Label("FailCoins", fail);
		failPage.mtMytime = Label("FailTime", fail);
		failPage.mtTargetTime = Label("FailTarget", fail);
		var failM = Add<LevelFailed_m>(fail);
		failM.mtTotalGems = Label("FailedTotal", fail);
		failM.mtCollectedGems = Label("FailedCollected", fail);
		failM.mtMytime = Label("FailedTime", fail);
		ui._goLevelFailed = fail;
		ui.LevelFailedText = Label("FailedSavedCoins", fail);

		// The continue offer holds the red bar and the permanent-resume labels set below.
		ui._goLevelFailedAdd = Page<PopUpAnimationEffects>("ContinueOffer", canvas);
		ui.redbar = Add<Image>(Obj("RedBar", ui._goLevelFailedAdd));
		ui._goGamePaused = Page<PopUpAnimationEffects>("PausePopup", canvas);
		ui.MySoundText = Label("PauseSoundText", ui._goGamePaused, "Sound Off");
		ui._goGemsPage = Page<PopUpAnimationEffects>("GemsPopup", canvas);
		ui._mtGemstext = Label("GemsPopupCoins", ui._goGemsPage);
		ui.mtext_permanentResume = Label("PermanentResume", ui._goLevelFailedAdd, "Resume");
		ui.mtext_permanentResumeAmount = Label("PermanentResumeAmount", ui._goLevelFailedAdd);

		var gm = Add<GameManager_m>(Obj("GameManager_m"));
		gm._coinParticle = Effect("CoinEffect");
		gm._ImShadow = Add<Image>(Obj("Shadow", canvas));
		gm.mtTaptoplay = Label("TapToPlay", canvas, "Tap to play");
		gm.mtGemsText = Label("RunCoins", drive);
		gm.mtTimeText = Label("TimeText", ui._goTime);

		// These pages start inactive; GameManager and InGameUIManager are given the same
		// instances, so either one opening a page shows the same object.
		var store = Add<StorePage>(Obj("Store", canvas, false));
		var loading = Add<LoadingPageNew>(Obj("Loading", canvas, false));
		var pause = Add<PausePage>(Obj("PausePage", canvas, false));
		var resume = Add<Resumepage>(Obj("ResumePage", canvas, false));
		resume.FillImage = Add<Image>(Obj("ResumeBar", resume.gameObject));
		var manager = Add<GameManager>(Obj("GameManager"));
		manager._levelcompletepage = complete;
		manager._levelfailpage = failPage;
		manager._storepage = store;
		manager._loadingpage = loading;
		manager._pausepage = pause;
		manager._resumepage = resume;
		manager.TimeText = Label("ClockText", canvas);
		manager.TimeUpPage = Obj("TimeUp", canvas, false);
		manager.HelpPage = Obj("Help", canvas, false);
		var pages = Add<InGameUIManager>(Obj("InGameUIManager"));
		pages._levelcompletepage = complete;
		pages._levelfailpage = failPage;
		pages._loadingpage = loading;
		pages._pausepage = pause;

		// Camera at z -10, with SmoothFollowCs damping 5 for position and 3 for rotation.
		var cam = Obj("MainCamera", tag: "MainCamera", z: -10);
		Add<Camera>(cam);
		var follow = Add<SmoothFollowCs>(cam);
		follow.mfDamping = 5;
		follow.mfRotationDamping = 3;

		var follower = Add<CameraFollower_m>(Obj("CameraFollower"));
		follower._goCameraPOS = Obj("CameraPositions");
		string[] views = { "SideView", "BackView", "StartView", "ZoomView" };
		for (int i = 0; i < views.Length; i++)
		{
			var v = Obj(views[i], follower._goCameraPOS, tag: "Side");
			// Views sit at x = i*3-4, so SideView -4, BackView -1, StartView 2 and ZoomView 5,
			// each 2 up and 6 back, all tagged Side.
			v.transform.localPosition = new Vector3(i * 3 - 4, 2, -6);
		}
		// The follow target is a separate empty object, not the bike.
		follower._Target = Obj("CameraTarget").transform;

		Add<toMainMenu>(Obj("BackKey"));
	}

	/// <summary>
	/// Builds one level root returned to Host as resource Level_n; its pieces are spaced along z
	/// from the start at 0 to the finish at 250.
	/// </summary>
	static GameObject Level(int n)
	{
		var root = Obj("Level_" + n);
		var data = Add<LevelData_m>(root);
		data._goStartpos = Obj("StartPos", root);
		data._goMidpoint = Obj("MidPoint", root, z: 100);
		// The time grows by 30 per level: level 1 gets 90 and level 15 gets 510.
		data.mfGameTime = 60 + 30 * n;
		string[] tags = { "Start", "CheckPoint", "ZoomIn", "ZoomOut", "Levelfail", "End" };
		for (int i = 0; i < tags.Length; i++)
		{
			// Six tagged triggers at z = 10+40i: Start 10, CheckPoint 50, ZoomIn 90, ZoomOut 130,
			// Levelfail 170 and End 210, each with GameWinStartConditions_m.
			var t = Obj(tags[i] + "Trigger", root, tag: tags[i], z: 10 + 40 * i);
			Trigger(t);
			Add<GameWinStartConditions_m>(t);
		}
		for (int i = 1; i <= 2; i++)
		{
			// Two coins at z 20 and 40, each a trigger with Coin and a Shine child renderer.
			var coin = Obj("Coin" + i, root, z: 20 * i);
			Add<MeshRenderer>(coin);
			Trigger(coin);
			Add<Coin>(coin);
			Add<MeshRenderer>(Obj("Shine", coin));
		}
		var blade = Obj("Blade", root, z: 150);
		Trigger(blade);
		Add<ObstacleLEvelFAiled>(blade);

		var spikes = Add<Spikes_m>(Obj("Spikes", root, z: 60));
		spikes._Spikes = Obj("SpikeBlade", spikes.gameObject);
		spikes.mfSpeed = 0.5f; spikes.mfDelay = 1;
		var hammer = Add<HammerScript>(Obj("Hammer", root, z: 70));
		hammer._Spikes = Obj("HammerHead", hammer.gameObject);
		hammer.mfSpeed = 0.5f; hammer.mfDelay = 2; hammer.mfdist = 2; hammer.mfStratDelay = 0.5f;
		var spear = Add<Speare_m>(Obj("Spear", root, z: 80));
		spear._Spikes = Obj("SpearHead", spear.gameObject);
		spear.mfSpeed = 0.5f; spear.mfDelay = 2; spear.mfdist = 2; spear.mfStratDelay = 0.5f;
		var axe = Add<Axe_m>(Obj("Axe", root, z: 90));
		axe.mfSpeed = 1; axe.mfAngle = 60;
		var pendulum = Add<Pendulam>(Obj("Pendulum", root, z: 100));
		pendulum.isPendulam = true; pendulum.PendulamAngle = 45; pendulum.mfSpeed = 1;
		var swing = Add<Pendulam>(Obj("Swing", root, z: 105));
		swing.transform.localEulerAngles = new Vector3(0, 0, 30);
		swing.mfSpeed = 1;
		var bricks = Obj("Bricks", root, z: 110);
		// This overrides the position given to Obj, keeping z 110 but raising the bricks 10 above
		// the road.
		bricks.transform.localPosition = new Vector3(0, 10, 110);
		Trigger(bricks);
		var fall = Add<FallingBricks>(bricks);
		fall.moveDis = 5;
		var heavyBricks = Obj("HeavyBricks", root, z: 115);
		Trigger(heavyBricks);
		// The heavy bricks set rigidBodyEffect instead of moveDis.
		Add<FallingBricks>(heavyBricks).rigidBodyEffect = true;
		Add<RollingWheel>(Obj("RollingWheel", root, z: 120)).mfSpeed = 90;
		var turner = Add<RotatingObjects>(Obj("RotatingObject", root, z: 125));
		turner.yDir = true; turner._val = 90; turner.time = 1; turner.loopType = iTween.LoopType.loop; turner.effectType = iTween.EaseType.linear;
		var spinner = Add<RotatingObjects>(Obj("Spinner", root, z: 126));
		spinner.rotateAround = true; spinner.yDir = true;

		var mover = Obj("MoveTrigger", root, z: 130);
		Trigger(mover);
		// MoveTrigger is wired to MovingBlock with distance 5, time 1 and xDir, and a zombie is
		// built as its child.
		var move = Add<TriggerToMove>(mover);
		move._targetObj = Obj("MovingBlock", root, z: 135);
		move.moveDis = 5; move.moveTime = 1; move.xDir = true;
		Zombie("MoveZombie", mover);
		// Trigger returns the collider, so .gameObject leads back to the new trigger object; this
		// one sets move rather than xDir.
		var autoMove = Add<TriggerToMove>(Trigger(Obj("AutoMoveTrigger", root, z: 132)).gameObject);
		autoMove._targetObj = Obj("AutoMovingBlock", root, z: 137);
		autoMove.moveDis = 5; autoMove.moveTime = 1; autoMove.move = true;
		Zombie("AutoMoveZombie", autoMove.gameObject);
		// Zombie returns its object, whose position is then reset to z 140.
		Zombie("Zombie", root).transform.localPosition = new Vector3(0, 0, 140);

		var road = Obj("Road", root);
		Add<MeshRenderer>(road);
		var rt = Add<RotateTexture>(road);
		rt.xAxis = true; rt.scrollSpeed = 0.5f;
		var water = Obj("Water", root);
		Add<MeshRenderer>(water);
		Add<ShaderMovement>(water).Yaxis = true;
		var arrows = Obj("Arrows", root);
		Add<MeshRenderer>(arrows);
		Add<ArrowPanelAnimation>(arrows);

		var character = Obj("Character", root);
		Add<Animation>(character);
		var anim = Add<CharacterAnimController>(character);
		anim.characterSelction = true; anim._delay = 2;
		// The clips are created empty and only given the names Idle and Cheer.
		anim._clip1 = new AnimationClip { name = "Idle" };
		anim._clip2 = new AnimationClip { name = "Cheer" };

		var car = Add<carScript>(Obj("Car", root));
		car.wheelRR = Add<WheelCollider>(Obj("WheelRR", car.gameObject));
		car.wheelRL = Add<WheelCollider>(Obj("WheelRL", car.gameObject));
		car.enginePower = 100;

		var finish = Obj("FinishTrigger", root, z: 250);
		// The finish collider is left solid, so the console's enter sends it a collision with the
		// rider rather than a trigger event.
		Add<BoxCollider>(finish);
		Add<FinishTrigger>(finish);
		return root;
	}

	/// <summary>
	/// Builds a trigger with ZombieeTrigger, its own effect prefab named after it, a Bullet child,
	/// and a body 5 ahead that carries a renderer and serves as ZombieeRenderer; two blank textures
	/// fill _textures.
	/// </summary>
	static GameObject Zombie(string name, GameObject parent)
	{
		var go = Obj(name, parent);
		Trigger(go);
		var z = Add<ZombieeTrigger>(go);
		z._particle = Effect(name + "Effect");
		z._bullet = Obj("Bullet", go);
		z._zombiee = Obj(name + "Body", go, z: 5);
		Add<MeshRenderer>(z._zombiee);
		z.ZombieeRenderer = z._zombiee;
		z._textures = new[] { new Texture(), new Texture() };
		return go;
	}

	static GameObject Bike(int n)
	{
		// The root carries the Rigidbody and the collider used for trigger events; the Rider child
		// tagged Player is what solid obstacles collide with.
		var bike = Obj("DevilsBike_NEW_" + n, tag: "Bike");
		bike.transform.localPosition = new Vector3(0, 1, 0);
		Add<Rigidbody>(bike);
		Add<BoxCollider>(bike);
		Add<MeshRenderer>(Obj("DevilsBike", bike));
		Add<BoxCollider>(Obj("Rider", bike, tag: "Player"));
		return bike;
	}

	// ---- new pages ----
	static void NewMenuScene()
	{
		// The new menu is driven by UIManager's pages; every page except MenuPage starts inactive.
		Common();
		var ui = Add<UIManager>(Obj("UIManager"));
		ui._menupage = Add<MenuPage>(Obj("MenuPage"));
		ui._menupage.MenuCam = Obj("MenuCamera");
		var coins = Obj("CoinLabel", ui._menupage.gameObject);
		Add<Text>(coins);
		// The coin label pairs a Text with UpdateCoinCount on the same object.
		Add<UpdateCoinCount>(coins);

		var levels = Obj("LevelSelectionPage", active: false);
		var page = ui._levelselectionpage = Add<LevelselectionPage>(levels);
		page.HorizontalBar = Add<Scrollbar>(Obj("LevelScrollbar", levels));
		// UnlockLevles starts empty; AllLevels holds buttons Level1 to Level15, each with Lock,
		// Unlock and Flame children.
		page.UnlockLevles = new List<GameObject>();
		page.UnlockAllBtn = Obj("UnlockAllLevels", levels);
		page.AllLevels = Enumerable.Range(1, Levels).Select(i =>
		{
			var button = Obj("Level" + i, levels);
			Obj("Lock", button); Obj("Unlock", button); Obj("Flame", button);
			return button;
		}).ToArray();

		ui._settingpage = Add<SettingPage>(Obj("SettingPage", active: false));
		ui._settingpage.SoundTxt = Label("SettingSoundText", ui._settingpage.gameObject);
		// This StorePage is built but not assigned to UIManager.
		Add<StorePage>(Obj("StorePage", active: false));
		ui._loadingpage = Add<LoadingPageNew>(Obj("LoadingPage", active: false));
	}

	static void PayScene()
	{
		// The Pay component is looked up by its assembly-qualified name; the true argument makes a
		// missing type throw instead of returning null.
		Obj("PayMenu").AddComponent(Type.GetType("Facebook.Unity.Example.Pay, Assembly-CSharp", true));
	}
}
