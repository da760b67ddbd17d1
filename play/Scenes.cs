// The game's scenes. Their engine files are not written, so each is made here from the game's own
// classes with the fields that the editor would set: the menu scene "UI" and the crane levels
// "theme_01SR" and "theme_01kk".
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code and ties some taps to the controls behind them; Register
/// must run before the first SceneManager.LoadScene, because Engine.Load calls the builder stored
/// under the scene's name. The menu and both crane levels share Canvas, so pages, popups and the
/// config object have the same names in every scene, and the commands reach them by those names.
/// </summary>
public static class Scenes
{
	/// <summary>The control behind a tap that the scene ties to one, such as "UpgradePage OnGoClick" to the Go button.</summary>
	public static Dictionary<string, GameObject> Controls = new Dictionary<string, GameObject> ();

	/// <summary>
	/// Both crane levels use the same builder, so they differ only in the scene name that the
	/// engine records.
	/// </summary>
	public static void Register ()
	{
		Engine.Register ("UI", Menu);
		Engine.Register ("theme_01SR", Level);
		Engine.Register ("theme_01kk", Level);
	}

	/// <summary>
	/// With worldPositionStays false the child keeps its default local transform; without a parent
	/// the object is a root, which Engine.Load removes on the next scene load unless it is kept.
	/// </summary>
	static GameObject Make (string name, Component parent = null)
	{
		var made = new GameObject (name);
		if (parent) made.transform.SetParent (parent.transform, false);
		return made;
	}

	/// <summary>
	/// The object takes the given name, which is what GameObject.Find and the typed commands look
	/// for.
	/// </summary>
	static T Add<T> (string name, Component parent = null) where T : Component, new() => Make (name, parent).AddComponent<T> ();

	static Text Label (string name, Component parent) => Add<Text> (name, parent);

	/// <summary>
	/// Numbering starts at 1: Many with "Level" and 10 makes Level1 to Level10, so index i holds
	/// the object numbered i + 1.
	/// </summary>
	static GameObject[] Many (string name, Component parent, int count) =>
		Enumerable.Range (1, count).Select (i => Make (name + i, parent)).ToArray ();

	static void Hidden (Component page) => page.gameObject.SetActive (false);

	/// <summary>The config object, once, then the canvas with every page, popup and control.</summary>
	static UIManager Canvas ()
	{
		// GameConfigs2018.Awake sets mee, so only the first scene load builds the config object;
		// later loads find the kept one and add no second copy.
		if (!GameConfigs2018.mee) {
			var config = Make ("GameConfigs2018");
			config.AddComponent<DontDestroyOnLoad> ();
			config.AddComponent<GameConfigs2018> ();
			config.AddComponent<CallBAcksVideoInapps> ();
			config.AddComponent<Zenritro_IABManager> ();
			config.AddComponent<Zenritro_AdmobManager> ();
			config.AddComponent<Zenritro_UnityAdsManager> ();
			config.AddComponent<Zenritro_GPGManager> ().unlockAchievementsInThisLevel = Enumerable.Range (1, 10).ToArray ();
			config.AddComponent<Zenritro_FbManager> ();
			config.AddComponent<Zenritro_Utils2018> ();
			config.AddComponent<Zenritro_InApps_IOSManager> ();
		}
		// The canvas is a root object that every scene builds anew; its direct children are the
		// pages that Commands.Screen lists.
		var ui = Add<UIManager> ("Canvas");
		ui.gameObject.AddComponent<Canvas> ();

		var menu = ui._menupage = Add<MenuPage> ("MenuPage", ui);
		menu.ratebtn = Add<Zenritro_ActionsForAllPrefabs> ("RateButton", menu).gameObject;
		Add<Zenritro_ActionsForAllPrefabs> ("MoreGames", menu).mGamesLabel = Add<Text> ("MoreGamesCount", menu).gameObject;
		var signIn = Add<Zenritro_ActionsForAllPrefabs> ("SignIn", menu);
		// SignIn is the only menu item with a Button, so a tap on it is refused while that Button
		// is disabled or not interactable; the other items are checked only for being active.
		signIn.gameObject.AddComponent<Button> ();
		signIn.googleSignObj = Label ("SignInLabel", signIn);
		Add<Zenritro_ActionsForAllPrefabs> ("GiftBox", menu);
		Add<Zenritro_ActionsForAllPrefabs> ("Share", menu);
		var promo = Add<Zenritro_ActionsForAllPrefabs> ("PromoCode", menu);
		promo.promoCodeBox = promo.gameObject.AddComponent<InputField> ();

		var settings = ui._settingsPage = Add<SettingsPage> ("SettingsPage", ui);
		settings.SoundImg = Add<Image> ("SoundButton", settings);
		settings.SoundOn = new Sprite { name = "SoundOn" };
		settings.SOundOff = new Sprite { name = "SoundOff" };

		var store = ui._storepage = Add<StorePage> ("StorePage", ui);
		store.noadstxt = Label ("NoAdsPrice", store);
		store.pack1txt = Label ("Pack1Price", store);
		store.pack2txt = Label ("Pack2Price", store);
		store.truckstxt = Label ("AllTrucksPrice", store);
		store.levelstxt = Label ("AllLevelsPrice", store);
		store.unlockalltxt = Label ("EverythingPrice", store);

		var levels = ui._selectlevelpage = Add<SelectlevelPage> ("SelectlevelPage", ui);
		levels.unlockalllevels = Make ("UnlockAllLevels", levels);
		levels.LevelsParent = Make ("LevelsParent", levels);
		// Ten buttons, as many as the entries of LevelManagerScript.LevelReward.
		foreach (var button in Many ("Level", levels.LevelsParent.transform, 10)) {
			Add<Image> ("path", button.transform);
			Add<Image> ("lock", button.transform);
		}
		levels.unlockLevelsPopup = Make ("UnlockLevelsPopup", levels);
		levels.TotalCoins = Label ("TotalCoins", levels);

		var upgrade = ui._upgradepage = Add<UpgradePage> ("UpgradePage", ui);
		// Upgrade3D is a root object, not a page under the canvas, so Level has to hide it on its
		// own.
		var view = Add<TruckUpgrade> ("Upgrade3D");
		view.Cam = Make ("UpgradeCam", view);
		upgrade.upgrade3d = view.gameObject;
		upgrade.Trucks = Many ("Truck", view, 5);
		upgrade.nextbtn = Add<Button> ("Next", upgrade);
		upgrade.prevbtn = Add<Button> ("Prev", upgrade);
		upgrade.PlayBtn = Make ("Go", upgrade);
		upgrade.buybtn = Make ("Buy", upgrade);
		upgrade.UnlockAllTrucksBtn = Make ("UnlockAllTrucks", upgrade);
		upgrade.UnlockTrucksPopup = Make ("UnlockTrucksPopup", upgrade);
		upgrade.enginepower = Add<Image> ("EnginePower", upgrade);
		upgrade.gear = Add<Image> ("Gear", upgrade);
		upgrade.axel = Add<Image> ("Axel", upgrade);
		upgrade.torque = Add<Image> ("Torque", upgrade);
		upgrade.BikeCost = Label ("TruckCost", upgrade);
		// A tap such as UpgradePage OnGoClick is refused unless Go is active; for Next and Prev,
		// their Button must also be enabled and interactable.
		Controls ["UpgradePage onNextClick"] = upgrade.nextbtn.gameObject;
		Controls ["UpgradePage onPrevClick"] = upgrade.prevbtn.gameObject;
		Controls ["UpgradePage OnGoClick"] = upgrade.PlayBtn;
		Controls ["UpgradePage OnBuybtnClick"] = upgrade.buybtn;

		var complete = ui._levelcomplete = Add<LevelCompletePage> ("LevelCompletePage", ui);
		// UnlockAllLevels and TotalCoins each appear under several pages, and a lookup by name
		// such as GameObject.Find reaches only one of the same-named objects.
		complete.unlockalllevelsbtn = Make ("UnlockAllLevels", complete);
		complete.LevelScore = Label ("LevelScore", complete);
		complete.CoinsEarned = Label ("CoinsEarned", complete);
		complete.TotalCoins = Label ("TotalCoins", complete);

		var fail = ui._levelfail = Add<LevelFailPage> ("LevelFailPage", ui);
		fail.unlockalllevelsbtn = Make ("UnlockAllLevels", fail);
		fail.TotalCoins = Label ("TotalCoins", fail);
		fail.FailTetx = Label ("FailText", fail);

		ui._pausepage = Add<PausePage> ("PausePage", ui);
		ui._resumepage = Add<ResumePage> ("ResumePage", ui);
		var hud = ui._ingameui = Add<IngameUI> ("IngameUI", ui);
		hud.controls1 = Make ("Controls1", hud);
		hud.controls2 = Make ("Controls2", hud);

		// The task and help pages open themselves in Start and Awake, so they start hidden.
		var task = ui._taskpage = Add<TaskPage> ("TaskPage", ui);
		task.GoodsObj = Make ("GoodsList", task);
		// Eight goods rows, as many as the crane's Goods and the level's TargetGoods.
		foreach (var row in Many ("GoodsRow", task.GoodsObj.transform, 8)) {
			Label ("AMOUNT", row.transform);
			Label ("goodsname", row.transform);
		}
		Hidden (task);
		ui._loadingage = Add<Loadingpopup> ("Loadingpopup", ui);
		var help = ui._helppage = Add<Help> ("Help", ui);
		help.Tittel = Label ("HelpTitle", help);
		help.HelpText = Label ("HelpText", help);
		Hidden (help);
		ui.Instructions = Make ("Instructions", ui);

		// Coinsshow writes the coin count into the Text on its own object, so the Text is added to
		// that same object.
		Add<Text> ("Coinsshow", ui).gameObject.AddComponent<Coinsshow> ();
		var watch = Add<WatchVideoPop> ("WatchVideoPop", ui);
		Add<Zenritro_ActionsForAllPrefabs> ("WatchVideo", watch).thisVideoType = GTARewardType.videoRewardCoins;
		Add<Zenritro_ActionsForAllPrefabs> ("DoubleCoinsVideo", watch).thisVideoType = GTARewardType.videoRewardCoinsDouble;
		var rate = Add<RatePopup> ("RatePopup", ui);
		rate.Title = Label ("RateTitle", rate);
		rate.Message = Label ("RateMessage", rate);
		var discount = Add<DiscountPopup> ("DiscountPopup", ui);
		discount.Title = Label ("DiscountTitle", discount);
		discount.Message = Label ("DiscountMessage", discount);
		discount.gameObject.AddComponent<Zenritro_ActionsForAllPrefabs> ();
		// ExitAdPopup.Awake reads GameConfigs2018.mee, which GameConfigs2018.Awake sets, so the
		// config object must wake before this popup does.
		Add<ExitAdPopup> ("ExitAdPopup", ui).gameObject.AddComponent<Zenritro_ActionsForAllPrefabs> ();
		return ui;
	}

	/// <summary>
	/// The menu scene keeps the canvas as Canvas built it and adds the menu's ad tools, the two
	/// truck showcases, the road and the driver.
	/// </summary>
	static void Menu ()
	{
		Canvas ();
		// UIManager asks the menu ad; a tools object of the menu type would ask a second one.
		Add<Zenritro_QuickTools> ("QuickTools").thisPageType = AdsPageType.lc;
		var showroom = Add<Truckpresentation> ("Showroom");
		showroom.Trucks = Many ("ShowroomTruck", showroom, 4);
		showroom.nextbtn = Add<Button> ("ShowroomNext", showroom);
		// The Showroom and Turntable next taps are gated by their own Button, which must be
		// active, enabled and interactable.
		Controls ["Showroom onNextClick"] = showroom.nextbtn.gameObject;
		var turntable = Add<Truckpresentationnew> ("Turntable");
		turntable.Trucks = Many ("TurntableTruck", turntable, 4);
		turntable.nextbtn = Add<Button> ("TurntableNext", turntable);
		Controls ["Turntable onNextClick"] = turntable.nextbtn.gameObject;
		var road = Add<LoopingPath> ("Road");
		road.transform.position = new Vector3 (0, 0, 272.5f);
		road.path2 = Make ("Road2");
		Add<AnimationHandler> ("Driver").anim_Char = Add<Animator> ("DriverModel");
	}

	static void Level ()
	{
		// Canvas leaves most pages active, so the level hides them next, Upgrade3D included.
		var ui = Canvas ();
		// A level opens with its target page; the other pages wake when the game opens them.
		foreach (Component page in new Component[] { ui._menupage, ui._settingsPage, ui._storepage, ui._selectlevelpage, ui._upgradepage,
			ui._upgradepage.upgrade3d.transform, ui._levelcomplete, ui._levelfail, ui._pausepage, ui._resumepage, ui._ingameui, ui._loadingage })
			Hidden (page);
		Add<Zenritro_QuickTools> ("QuickTools").thisPageType = AdsPageType.ingame;
		var game = Add<IngameManager> ("IngameManager");
		// These labels sit under IngameUI, which was just hidden, so they stay off the printed
		// screen until that page is shown.
		game.GameplayTimer = Label ("Timer", ui._ingameui);
		game.Gametask = Label ("Task", ui._ingameui);
		game.DeductAmount = Label ("Fine", ui._ingameui);
		game.FuelBar = Add<Image> ("FuelBar", ui._ingameui);
		// Made under the canvas, TargetPage is counted as a page in the printed list.
		game.TargetPage = Make ("TargetPage", ui);
		game.SlectGoods = Many ("TargetGoods", game.TargetPage.transform, 8);

		// LevelManagerScript.Awake shows only the truck at UpgradePage.CurrentTruck and indexes
		// this array with it, so the count must cover every value CurrentTruck can take; here it
		// is five, like the upgrade page's trucks.
		var trucks = Many ("PlayerTruck", null, 5);
		Add<LevelManagerScript> ("LevelManager").Trucks = trucks;
		foreach (var truck in trucks) {
			var tyres = truck.AddComponent<TyreRotation> ();
			tyres.Tvehicle = truck.transform;
			tyres._homve = truck.AddComponent<hoMove> ();
			tyres.myTyre.Add (Add<Animator> ("FrontTyre", truck.transform).transform);
			tyres.myTyre.Add (Add<Animator> ("BackTyre", truck.transform).transform);
		}

		var crane = Add<MoveCrane> ("Crane");
		crane.Goods = Many ("Goods", crane, 8);
		crane.Rope = Make ("Rope", crane);
		var physics = crane.gameObject.AddComponent<CranePhysics> ();
		physics.MachineBase = Make ("MachineBase", crane);
		physics.Hydrolics = Make ("Hydrolics", physics.MachineBase.transform);
		Make ("FrontBlocker").transform.position = new Vector3 (0, 0, -10);
		Make ("BackBlocker").transform.position = new Vector3 (0, 0, 10);
		// The crane's touch buttons, 100 pixels square, centred on these screen points.
		var controls = Add<Camera> ("CraneControlsCam");
		// For example, touch 120 280 lands in Up, which spans x 50 to 150 and y 200 to 300, while
		// a touch at 400 100 falls between Down and Left and hits no pad.
		physics.Colliders = new[] { ("Up", 100, 250), ("Down", 100, 100), ("Left", 700, 100), ("Right", 850, 100) }.Select (b => {
			var pad = Add<BoxCollider> (b.Item1, controls);
			pad.transform.localPosition = new Vector3 (b.Item2, b.Item3, 10);
			pad.size = new Vector3 (100, 100, 1);
			return pad.gameObject;
		}).ToArray ();
		var startCam = Add<Animator> ("StartCam").gameObject.AddComponent<StartCam> ();
		startCam.MainCam = Make ("MainCam");
		startCam.Crane = crane.gameObject;
		Add<RCC_MobileButtons> ("RCC_MobileButtons");
		Add<RCC_Camera> ("RCC_Camera");

		var arrow = Add<ArrowMArk> ("ArrowMArk");
		arrow.go_arrow = Make ("Arrow", arrow);
		arrow.Delay = 0.5f;
		// LevelInstruction sits on an object with a MeshRenderer; its panel goes under the canvas
		// and so is counted as a page.
		var instruction = Add<MeshRenderer> ("InstructionTrigger").gameObject.AddComponent<LevelInstruction> ();
		instruction.InstructionObj = Make ("LevelInstructionPanel", ui);
		Add<CheckpointEffect> ("Checkpoint");
		// Because Ramp has a MeshRenderer, the look command prints its _MainTex texture offset.
		Add<MeshRenderer> ("Ramp").gameObject.AddComponent<MaterialOffset> ();
	}
}
