/*
 * Builds each of the game's scenes in code and registers it with Engine by name. Small part
 * builders make the objects and components, and the scene builders then wire those objects into
 * the public fields of the game scripts. Level builds the frame that every level scene shares and
 * returns its GameManager. The mission, training and fun builders extend that frame with timers,
 * obstacles and shop items. Later builders reach the level's UI Root through the parent of the
 * GameManager's cash label.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code with just the objects, components and field links their
/// scripts use. "MainMenu" comes first: the game starts there.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenuScene);
		Engine.AddScene("Fun", FunScene);
		// Training gets the same obstacles as the agility mission, but with no timer, so the first
		// gate of every obstacle starts on.
		Engine.AddScene("Training", () => { Level("Training"); Obstacles(null); });
		Engine.AddScene("InHouseTraining", () => Level("InHouseTraining"));
		Engine.AddScene("AgilityMission", AgilityScene);
		// The in-house mission is a plain level plus an in-house timer, while in-house training is
		// the level alone.
		Engine.AddScene("InHouseMissions", () => Timer<InHousetimer>(Level("InHouseMissions"), "HouseTimer"));
		Engine.AddScene("CityMission", CityScene);
	}

	#region Parts

	static GameObject Obj(string name, GameObject parent = null, float y = 0, bool active = true)
	{
		// The parent is set before localPosition, so y is measured from the parent. Activity is
		// set last. Panels built at y 800 or -800 sit away from y 0, which is where
		// Intro.CloseIntro tweens a panel back to.
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0, y, 0);
		go.SetActive(active);
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static GameObject Button(string name, GameObject parent, float y = 0)
	{
		// The Collider is what CityTimer.EnableDisableHUD switches on and off for HUD buttons.
		GameObject go = Obj(name, parent, y);
		go.AddComponent<Collider>();
		return go;
	}

	// A settings button whose "OFF" child shows when its setting is off.
	static GameObject Toggle(string name, GameObject parent)
	{
		// Settings toggles sit at y -334 with their collider off, and their OFF child starts
		// hidden.
		GameObject go = Button(name, parent, -334);
		go.GetComponent<Collider>().enabled = false;
		Obj("OFF", go, 0, false);
		return go;
	}

	static GameObject[] Many(string prefix, int count, GameObject parent, bool active = true)
	{
		// Names count from 1, so Many("Age", 5, ...) makes Age1 to Age5.
		return Enumerable.Range(1, count).Select(i => Obj(prefix + i, parent, 0, active)).ToArray();
	}

	static Sounds MakeSounds(string name)
	{
		GameObject go = Obj(name);
		// The AudioSource goes on the same object as Sounds.
		go.AddComponent<AudioSource>();
		Sounds s = go.AddComponent<Sounds>();
		// Blank clips, named after the field that holds them, and one a level.
		foreach (FieldInfo field in typeof(Sounds).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(s, new AudioClip(field.Name));
		// Ten level clips, named Level1 to Level10.
		s.Levels = Enumerable.Range(1, 10).Select(i => new AudioClip("Level" + i)).ToArray();
		return s;
	}

	static Camera MainCamera(Vector3 position)
	{
		GameObject cam = Obj("Main Camera");
		// Unity's Camera.main finds the camera by this tag.
		cam.tag = "MainCamera";
		cam.transform.position = position;
		return cam.AddComponent<Camera>();
	}

	static Material[] Materials(string prefix)
	{
		// One material per pet, TotalPets in all, so the prefix PuppyFur gives PuppyFur1 to
		// PuppyFur3.
		return Enumerable.Range(1, Utilities.TotalPets).Select(i => new Material(prefix + i)).ToArray();
	}

	// A prefab: out of the scene until instantiated.
	static GameObject Prefab(string name, string tag, Vector3 itemPos, GameObject puff)
	{
		GameObject go = Engine.Prefab(name);
		go.tag = tag;
		// Items is added only when a puff is given, so the puff prefab itself and the fetch
		// objects carry none.
		if (puff != null)
		{
			Items item = go.AddComponent<Items>();
			item.MyPos = itemPos;
			item.MyDieExpo = puff;
		}
		return go;
	}

	#endregion

	#region MainMenu

	static void MainMenuScene()
	{
		Camera camera = MainCamera(new Vector3(164.62f, 7.5f, 67.97f));
		// The camera object holds both ScreenAdjust and MainMenu.
		camera.gameObject.AddComponent<ScreenAdjust>().Cam = camera;
		MainMenu mm = camera.gameObject.AddComponent<MainMenu>();
		mm.S = MakeSounds("Sounds");

		GameObject ui = Obj("UI Root");
		mm.Menu = Obj("Menu", ui);
		mm.LoadingPanel = Obj("LoadingPanel", ui, 0, false);

		mm.Store = Obj("Store", ui, 800);
		mm.CashInAccount = Label("Cash", mm.Store);
		mm.GrowLogo = Label("GrowLogo", mm.Store, "Adopt");
		// "$500" matches the default that Utilities.get_Price returns for a pet with no saved
		// price.
		mm.PetPrices = Enumerable.Range(1, 3).Select(i => Label("Price" + i, mm.Store, "$500")).ToArray();
		mm.AdoptionButtonsLabels = Enumerable.Range(1, 3).Select(i =>
		{
			GameObject button = Button("AdoptButton" + i, mm.Store);
			// Each adopt button starts with its UIButton disabled, and the array keeps the
			// buttons' labels rather than the buttons.
			button.AddComponent<UIButton>().enabled = false;
			return Label("AdoptLabel" + i, button, "Adopt Me");
		}).ToArray();

		mm.Details = Obj("Details", ui, 800);
		mm.NameDisplay = Label("PetName", mm.Details);
		mm.BackButton = Button("BackButton", mm.Details);
		mm.NameThePetBtn = Button("NameThePetBtn", mm.Details);
		mm.Age = Many("Age", 5, mm.Details);
		mm.Strength = Many("Strength", 5, mm.Details);
		mm.Speed = Many("Speed", 5, mm.Details);

		mm.NamePanel = Obj("NamePanel", ui, -800);
		mm.NameInput = Label("NameInput", mm.NamePanel);
		mm.InAppPAnel = Obj("InAppPanel", ui, 0, false);
		mm.IntroPanel = Obj("IntroPanel", ui, 0, false);

		mm.SettingBtn = Button("SettingBtn", ui);
		// Intro needs the settings button that CloseIntro shows again.
		mm.IntroPanel.AddComponent<Intro>().SettingBtn = mm.SettingBtn;
		mm.SettingBar = Obj("SettingBar", ui);
		// The settings bar starts with zero scale on x.
		mm.SettingBar.transform.localScale = new Vector3(0, 1, 1);
		mm.HelpBtn = Toggle("HelpBtn", ui);
		mm.MusicBtn = Toggle("MusicBtn", ui);
		mm.SoundBtn = Toggle("SoundBtn", ui);

		mm.ModePanel = Obj("ModePanel", ui, 800);
		mm.TrainingPanel = Obj("TrainingPanel", ui, 800);
		mm.EnvironmentPanel = Obj("EnvironmentPanel", ui, 800);
		mm.LevelsPanel = Obj("LevelsPanel", ui, 800);
		LevelsButton levels = mm.LevelsPanel.AddComponent<LevelsButton>();
		levels.LoadingPanel = mm.LoadingPanel;
		levels.LevelButtons = Enumerable.Range(1, 10).Select(i =>
		{
			GameObject button = Button("Level" + i, mm.LevelsPanel);
			button.AddComponent<UIButton>().normalSprite = "level circle";
			Label("Label", button, "" + i);
			return button.transform;
		}).ToArray();

		GameObject notice = Obj("Notice", ui, 0, false);
		// Notify.NotifyText calls GetComponent<SelfDisable> on its own object, so SelfDisable has
		// to sit on the notice.
		notice.AddComponent<SelfDisable>();
		mm.N = notice.AddComponent<Notify>();
		mm.N.Message = Label("NoticeText", notice);

		mm.myAds = Obj("Ads").AddComponent<TestAds>();
		// TestAds calls MM.AdsSuccess after a rewarded video is watched to the end.
		mm.myAds.MM = mm;
		mm.MAH = Obj("MoreApps").AddComponent<MoreAppsHandler>();
		GameObject promo = Obj("CrossPromo", ui);
		promo.AddComponent<CrossPromotion>().Pic = Obj("PromoPic", promo);
		Obj("Share").AddComponent<SocialSharing>();
		Obj("TTS").AddComponent<DemoEasyTTS>();
		Obj("PuppyName").AddComponent<PersistentValues>();
		Obj("Cloud").AddComponent<MoveArround>();

		mm.SmallestPets = new GameObject[3];
		mm.TeenPets = new GameObject[3];
		mm.AdultPets = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// ToArray runs inside this pass of the loop, so the lambda reads the current i. Left
			// lazy, it would read i after the loop ended. For slot i, the waypoints are k=1 at
			// (160+i, 6, 63), k=2 at (166+i, 6, 66) and k=3 at (160+i, 6, 69).
			Transform[] waypoints = Enumerable.Range(1, 3).Select(k =>
			{
				GameObject point = Button("Waypoint" + (i + 1) + "_" + k, null);
				point.transform.position = new Vector3(160 + i + (k == 2 ? 6 : 0), 6, 60 + 3 * k);
				return point.transform;
			}).ToArray();
			GameObject ball = Obj("Ball" + (i + 1));
			// The three age models of one slot share its waypoints and its ball, and the ball
			// starts on the first waypoint.
			ball.transform.position = waypoints[0].position;
			mm.SmallestPets[i] = MenuPet("Puppy" + (i + 1), i, waypoints, ball);
			mm.TeenPets[i] = MenuPet("Teen" + (i + 1), i, waypoints, ball);
			mm.TeenPets[i].GetComponent<IntroAnims>().isTeen = true;
			mm.AdultPets[i] = MenuPet("Adult" + (i + 1), i, waypoints, ball);
			mm.AdultPets[i].GetComponent<IntroAnims>().isAdult = true;
		}
		// Clone gives CurrentPets its own array holding the same three puppies, so replacing its
		// entries leaves SmallestPets unchanged.
		mm.CurrentPets = (GameObject[])mm.SmallestPets.Clone();

		mm.GrowPurchasePanel = Obj("GrowPanel", ui, 800);
		PurchasesStrategy ps = mm.GrowPurchasePanel.AddComponent<PurchasesStrategy>();
		mm.PS = ps;
		ps.MM = mm;
		// One label serves both as MainMenu's second cash display and as the panel's own cash
		// label.
		mm.CashInAccount2 = ps.CashInAccount = Label("GrowCash", mm.GrowPurchasePanel);
		ps.GrowTeenBtn = Button("GrowTeen", mm.GrowPurchasePanel);
		ps.GrowTeenBtn.AddComponent<UIButton>();
		ps.GrowAdultBtn = Button("GrowAdult", mm.GrowPurchasePanel);
		ps.GrowAdultBtn.AddComponent<UIButton>();
		Obj("Lock", ps.GrowAdultBtn);
		ps.Tick = new Texture("Tick");
		ps.UnTick = new Texture("UnTick");
		ps.keepbtn = Many("Keep", 3, mm.GrowPurchasePanel);
		ps.keepTexture = ps.keepbtn.Select(b => b.AddComponent<UITexture>()).ToArray();
		ps.KeepText = ps.keepbtn.Select(b => Label(b.name + "Text", b, "Keep")).ToArray();
		// These prices match the house and leash price constants in Utilities.
		ps.HousePrices = new[] { 300, 500, 800 }.Select((p, i) => Label("HousePrice" + (i + 1), mm.GrowPurchasePanel, "$" + p)).ToArray();
		ps.CollarPrices = new[] { 100, 150, 200 }.Select((p, i) => Label("CollarPrice" + (i + 1), mm.GrowPurchasePanel, "$" + p)).ToArray();
		// The nine models come in order: puppies at 0 to 2, teens at 3 to 5 and adults at 6 to 8,
		// so AllCollars1[4] is Teen2's first collar. The child names searched below must stay as
		// MenuPet builds them.
		GameObject[] models = mm.SmallestPets.Concat(mm.TeenPets).Concat(mm.AdultPets).ToArray();
		ps.AllCollars1 = models.Select(m => m.transform.Find(m.name + "Collar1").gameObject).ToArray();
		ps.AllCollars2 = models.Select(m => m.transform.Find(m.name + "Collar2").gameObject).ToArray();
		ps.AllCollars3 = models.Select(m => m.transform.Find(m.name + "Collar3").gameObject).ToArray();
	}

	static GameObject MenuPet(string name, int index, Transform[] waypoints, GameObject ball)
	{
		GameObject pet = Obj(name);
		// Each pet starts at the same point as its OutSideLoction, (150, 6, 50).
		pet.transform.position = new Vector3(150, 6, 50);
		pet.AddComponent<Rigidbody>();
		pet.AddComponent<Animation>();
		pet.AddComponent<Collider>();
		for (int k = 1; k <= 3; k++) Obj(name + "Collar" + k, pet, 0, false);
		IntroAnims anims = pet.AddComponent<IntroAnims>();
		anims.MyWayPoints = waypoints;
		anims.MyBall = ball;
		// AdoptLocation x is 163.8 for slot 0, 165.0 for slot 1 and 166.2 for slot 2.
		anims.AdoptLocation = new Vector3(163.8f + 1.2f * index, 6.1f, 70.6f);
		anims.ActCuteAngle = 160;
		anims.ShowingSpecsLocation = new Vector3(165.2f, 6.0f, 70.9f);
		anims.OutSideLoction = new Vector3(150, 6, 50);
		return pet;
	}

	#endregion

	#region Levels

	// What every level scene has: the GameManager with the pets of each age, their joysticks,
	// the HUD and the pause, win, lose and settings panels.
	static GameManager Level(string scene)
	{
		MainCamera(new Vector3(0, 5, -8));
		GameManager gm = Obj("GameManager").AddComponent<GameManager>();
		gm.S = MakeSounds("Sounds");
		gm.SmallestPetMat = Materials("PuppyFur");
		gm.TeenPetMat = Materials("TeenFur");
		gm.AdultPetMat = Materials("AdultFur");
		// Only the Fun scene gives pets PuppyInteractions; every other level gives them
		// JoystickEvent.
		gm.SmallerPet = LevelPet("SmallerPet", scene == "Fun");
		gm.TeenPet = LevelPet("TeenPet", scene == "Fun");
		gm.AdultPet = LevelPet("AdultPet", scene == "Fun");
		gm.SmallerPetControlls = Joysticks("SmallerPetControls");
		gm.TeenPetControlls = Joysticks("TeenPetControls");
		gm.AdultPetControlls = Joysticks("AdultPetControls");
		// Ten locations for i from 0 to 9: (0,0,0), (10,0,5) and so on up to (90,0,45).
		gm.Locations = Enumerable.Range(0, 10).Select(i => new Vector3(10 * i, 0, 5 * i)).ToArray();

		GameObject ui = Obj("UI Root");
		gm.NameLabel = Label("PetName", ui);
		// Timer and FunScene find the UI Root as this label's parent, so the cash label must stay
		// a direct child of it.
		gm.CashInAcc = Label("Cash", ui);
		gm.LoadingPanel = Obj("LoadingPanel", ui, 0, false);
		gm.Tick = Obj("Tick", ui);
		gm.Cross = Obj("Cross", ui);
		gm.PauseBtn = Button("PauseBtn", ui);
		gm.PausePanel = Obj("PausePanel", ui, 800);
		gm.HelpPanel = Obj("HelpPanel", ui, 0, false);
		gm.WinPanel = Obj("WinPanel", ui, 800);
		gm.LosePanel = Obj("LosePanel", ui, 800);
		gm.SettingBar = Obj("SettingBar", ui);
		gm.HelpBtn = Toggle("HelpBtn", ui);
		gm.MusicBtn = Toggle("MusicBtn", ui);
		gm.SoundBtn = Toggle("SoundBtn", ui);
		gm.HBall = Label("BallsFound", ui);
		gm.HBone = Label("BonesFound", ui);
		gm.HFrisbee = Label("FrisbeesFound", ui);
		gm.CoinAnim = Engine.Prefab("CoinAnim");
		gm.CParent = Obj("Coins", ui).transform;
		gm.myAds = Obj("Ads").AddComponent<TestAds>();
		// TestAds sends a finished rewarded video to GM.AdsSuccess.
		gm.myAds.GM = gm;
		return gm;
	}

	static GameObject LevelPet(string name, bool fun)
	{
		// Level pets and their joystick sets start inactive.
		GameObject pet = Obj(name, null, 0, false);
		pet.tag = "Player";
		pet.AddComponent<Collider>();
		pet.AddComponent<Animation>();
		Obj("Body", pet).AddComponent<Renderer>();
		// The three collars start hidden and are passed to whichever pet script the scene uses.
		GameObject[] collars = Enumerable.Range(1, 3).Select(k => Obj(name + "Collar" + k, pet, 0, false)).ToArray();
		if (fun) pet.AddComponent<PuppyInteractions>().MyCollars = collars;
		else pet.AddComponent<JoystickEvent>().MyCollars = collars;
		return pet;
	}

	static GameObject Joysticks(string name)
	{
		GameObject set = Obj(name, null, 0, false);
		Obj(name + "Move", set).AddComponent<EasyJoystick>();
		Obj(name + "Turn", set).AddComponent<EasyJoystick>();
		return set;
	}

	static T Timer<T>(GameManager gm, string name) where T : MissionTimer, new()
	{
		T timer = Obj(name).AddComponent<T>();
		timer.GM = gm;
		// The time label goes under the level's UI Root, reached through the cash label's parent.
		timer.TimeLabel = Label(name + "Label", gm.CashInAcc.transform.parent.gameObject);
		// The timer also lands in the GameManager field of its own type. At most one check
		// matches, since these timer classes each derive from MissionTimer separately.
		if (timer is AgilityTimer) gm.AGT = timer as AgilityTimer;
		if (timer is CityTimer) gm.CT = timer as CityTimer;
		if (timer is InHousetimer) gm.HT = timer as InHousetimer;
		return timer;
	}

	static void CityScene()
	{
		GameManager gm = Level("CityMission");
		// HUD buttons built with Button carry the Collider that EnableDisableHUD toggles.
		Timer<CityTimer>(gm, "CityTimer").HUD = new[] { Button("SmashBtn", null), Button("JumpBtn", null) };
	}

	static void AgilityScene()
	{
		AgilityTimer timer = Timer<AgilityTimer>(Level("AgilityMission"), "AgiltiyTimer");
		// AgilityTimer.CrossedObj wins once its count reaches TotalObstacles, so 3 matches the
		// three obstacles that Obstacles builds.
		timer.TotalObstacles = 3;
		Obstacles(timer);
	}

	// Three obstacles of two gates each. In a mission they are run in order, so only the first
	// gate of the first obstacle starts on; in training every first gate does.
	static void Obstacles(AgilityTimer chain)
	{
		ObstacleCompletion[] obstacles = Enumerable.Range(1, 3).Select(k =>
		{
			GameObject o = Obj("Obstacle" + k);
			// The obstacles stand at z 10, 20 and 30.
			o.transform.position = new Vector3(0, 0, 10 * k);
			ObstacleCompletion oc = o.AddComponent<ObstacleCompletion>();
			oc.EntryPoints = 2;
			oc.MyChildColliders = Enumerable.Range(1, 2).Select(j =>
			{
				GameObject gate = Button("Obstacle" + k + "Gate" + j, o);
				// In a mission, where chain is set, only Obstacle1Gate1 starts on. In training,
				// where chain is null, Obstacle1Gate1, Obstacle2Gate1 and Obstacle3Gate1 start on.
				// Second gates always start off.
				gate.SetActive(j == 1 && (chain == null || k == 1));
				gate.AddComponent<ChildCollider>().OC = oc;
				return gate;
			}).ToArray();
			oc.Confetti = Obj("Obstacle" + k + "Confetti", o, 0, false);
			oc.Confetti.AddComponent<ParticleSystem>();
			return oc;
		}).ToArray();
		// Linking waits until all three exist. Each obstacle gets the other two, plus the next one
		// in order, and the last gets null.
		for (int k = 0; k < obstacles.Length; k++)
		{
			obstacles[k].OtherObstacles = obstacles.Where(o => o != obstacles[k]).ToArray();
			obstacles[k].NextObstacles = k + 1 < obstacles.Length ? obstacles[k + 1] : null;
		}
	}

	#endregion

	#region Fun

	static void FunScene()
	{
		GameManager gm = Level("Fun");
		// The UI Root is reached through the cash label's parent, as Timer does.
		GameObject ui = gm.CashInAcc.transform.parent.gameObject;

		GameTimer gt = Obj("GameTimer").AddComponent<GameTimer>();
		gm.GT = gt;
		gt.GM = gm;
		gt.S = MakeSounds("CountDownSound");
		gt.ScoreLabel = Label("Score", ui);
		gt.CountDownLabel = Label("CountDown", ui);
		gt.CurrentTimeLabel = Label("Time", ui);
		gt.FinalL = Label("Final", ui);
		// The action bar starts inactive, while the strength bar starts visible.
		gt.TimerBar = Obj("ActionBar", ui, 0, false).AddComponent<UITexture>();
		gt.StrengthBar = Obj("StrengthBar", ui).AddComponent<UITexture>();
		gt.ScoreWin = Label("ScoreWin", gm.WinPanel);
		gt.ScoreBestWin = Label("ScoreBestWin", gm.WinPanel);
		gt.TimerWin = Label("TimerWin", gm.WinPanel);
		gt.TimerBestWin = Label("TimerBestWin", gm.WinPanel);
		gt.HUD = new[] { "FoodBtn", "HouseBtn", "LeashBtn", "FetchBtn", "CallBtn" }.Select(n => Button(n, ui)).ToArray();

		ItemsGenerator ig = Obj("ItemsGenerator").AddComponent<ItemsGenerator>();
		ig.GM = gm;
		ig.GT = gt;
		ig.CashInAcc = gm.CashInAcc;
		ig.FoodPanel = Obj("FoodPanel", ui, 800);
		ig.HousePanel = Obj("HousePanel", ui, 800);
		ig.LeashPanel = Obj("LeashPanel", ui, 800);
		ig.FetchPanel = Obj("FetchPanel", ui, 800);
		// One EnergyPrompt object is both the ItemsGenerator prompt and the GameManager's
		// LessEnergyPanel.
		ig.EnergyPrompt = gm.LessEnergyPanel = Obj("EnergyPrompt", ui, 800);
		ig.EnergyPromptText = Label("EnergyPromptText", ig.EnergyPrompt, "Your puppy is tired");
		ig.FoodPrices = Many("FoodPrice", 3, ig.FoodPanel);
		ig.HousePrices = Many("HousePrice", 3, ig.HousePanel);
		ig.LeashPrices = Many("LeashPrice", 3, ig.LeashPanel);
		ig.FetchPrices = Many("FetchPrice", 3, ig.FetchPanel);

		GameObject puff = Prefab("Puff", "Untagged", Vector3.zero, null);
		// Bowls carry the Food tag, the item position (1.5, 0, 2) and the puff.
		ig.FoodBowls = Enumerable.Range(1, 3).Select(i => Prefab("Bowl" + i, "Food", new Vector3(1.5f, 0, 2), puff)).ToArray();
		ig.Houses = Enumerable.Range(1, 3).Select(i => Prefab("House" + i, "House", Vector3.zero, puff)).ToArray();
		// ObjectThrow.StartSpawning(kind) takes FetchObjects[kind - 1], so kind 1 is the Ball and
		// kind 3 the Frisbee.
		ig.FetchObjects = new[] { "Ball", "Bone", "Frisbee" }.Select(n => Prefab(n, "Fetch", Vector3.zero, null)).ToArray();

		ig.OT = Obj("Thrower").AddComponent<ObjectThrow>();
		ig.OT.FetchObjects = ig.FetchObjects;
		ig.OT.S = gm.S;
		// Throws cycle through these spots by Throws modulo 3: first, second, third, then the
		// first again.
		ig.OT.ThrowSpots = new[] { new Vector3(4, 0, 6), new Vector3(-4, 0, 5), new Vector3(0, 0, 9) };

		// All three pets are wired the same way, because which one is shown is left to the
		// GameManager.
		foreach (GameObject pet in new[] { gm.SmallerPet, gm.TeenPet, gm.AdultPet })
		{
			PuppyInteractions pi = pet.GetComponent<PuppyInteractions>();
			pi.GM = gm;
			pi.GT = gt;
			pi.S = gm.S;
			pi.CallPosition = new Vector3(0, 0, -3);
		}
		// ItemsGenerator gets only the smaller pet's interactions.
		ig.PI = gm.SmallerPet.GetComponent<PuppyInteractions>();
	}

	#endregion
}
