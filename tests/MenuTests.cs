/*
 * Checks the main menu scene step by step: adopting and naming pets, growing and keeping them,
 * buying houses and collars, earning cash from ads and in-app packs, settings, the level list with
 * its locks, and the small scripts in the scene. Each test begins at a new start with 1000 cash
 * and no pet, and presses menu buttons through the player's commands. Panel moves are checked by
 * their y positions and purchases by cash, labels and PlayerPrefs, some of them across a scene
 * reload.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Both the menu music and the sound settings are checked through this single AudioSource.
	/// </summary>
	static AudioSource Music { get { return Find<AudioSource>("Sounds"); } }

	[Fact]
	public void FirstStartShowsTheMainMenuWithNoPetAndMusic()
	{
		// A new start shows the menu with current pet 0 (none) and the BackGround clip playing.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, Y("Menu"));
		Assert.Equal(0, Utilities.Get_CurrentPet());
		Assert.True(Music.isPlaying);
		Assert.Equal("BackGround", Music.clip.name);
	}

	[Fact]
	public void PlayOpensTheStoreAndThePuppiesRunToTheirSpots()
	{
		// After two seconds the store has replaced the menu, and each puppy has reached its
		// AdoptLocation and is playing its idle animation.
		Run("call MainMenu.Play", "wait 2");
		Assert.Equal(0, Y("Store"));
		Assert.Equal(-800, Y("Menu"));
		Assert.Equal("1000", Text("Cash"));
		Assert.All(new[] { "AdoptLabel1", "AdoptLabel2", "AdoptLabel3" }, l => Assert.Equal("Adopt Me", Text(l)));
		Assert.True(Find<UIButton>("AdoptButton1").enabled);
		IntroAnims puppy = Find<IntroAnims>("Puppy2");
		Assert.Equal(puppy.AdoptLocation.x, puppy.transform.position.x);
		Assert.True(Find<Animation>("Puppy2").IsPlaying("IdlePlayful"));
	}

	[Fact]
	public void AdoptingTheFirstPuppyRepricesTheOthersAndShowsItsDetails()
	{
		// Adopting puppy 1 costs 500 (1000 to 500). Puppy 2 is then priced at 1000, and the
		// details panel shows the default name.
		Run("call MainMenu.Play", "call MainMenu.AdoptMe_Puppy1");
		Assert.Equal(500, Cash);
		Assert.Equal(1, Utilities.Get_CurrentPet());
		Assert.Equal(1000, Utilities.get_Price(2));
		Assert.Equal("$1000", Text("Price3"));
		Assert.False(Active("Price1"));
		Assert.Equal(0, Y("Details"));
		Assert.Equal("Supper Puppy", Text("PetName"));
		Assert.True(Active("Age1") && Active("Strength1") && Active("Speed1"));
		Assert.False(Active("Age2") || Active("Strength2") || Active("Speed2"));
	}

	[Fact]
	public void AdoptingWithTooLittleCashTakesNothingAndNotifies()
	{
		// Puppy 2 costs 1000 and only 500 is left, so no cash is taken, the pet is not collected,
		// and the notice hides again within three seconds.
		Run("call MainMenu.Play", "call MainMenu.AdoptMe_Puppy1", "call MainMenu.AdoptMe_Puppy2");
		Assert.Equal(500, Cash);
		Assert.Equal(0, Utilities.Is_InCollection(2));
		Assert.True(Active("Notice"));
		Assert.Equal("Not enough cash!", Text("NoticeText"));
		Run("wait 3");
		Assert.False(Active("Notice"));
	}

	[Fact]
	public void APetWithTheDefaultNameIsNamedBeforeModesOrTheStore()
	{
		// A pet that still has the default name gets the name panel instead of the modes.
		// Cancelling goes back to the details.
		Run("call MainMenu.Play", "call MainMenu.AdoptMe_Puppy1", "call MainMenu.OpenMode");
		Assert.Equal(0, Y("NamePanel"));
		Run("call MainMenu.CancelName");
		Assert.Equal(0, Y("Details"));
		Assert.Equal(-800, Y("NamePanel"));

		// Once a name is set it is saved for pet 1, the store shows, and OpenMode then reaches the
		// mode panel.
		Run("call MainMenu.Play", "type NameInput Rex", "call MainMenu.SetName");
		Assert.Equal("Rex", Text("PetName"));
		Assert.Equal("Rex", Utilities.Get_Pet_Name(1));
		Assert.Equal(0, Y("Store"));

		Run("call MainMenu.OpenMode");
		Assert.Equal(0, Y("ModePanel"));
	}

	[Fact]
	public void ASecondAdoptionJoinsTheCollection()
	{
		AdoptAndName();
		// 500 plus 1000 gives 1500. The 1000 paid for puppy 2 leaves 500, and its label turns to
		// Grow, while the current pet stays puppy 1.
		Utilities.ADD_CashINAccount(1000);
		Run("call MainMenu.Play", "call MainMenu.AdoptMe_Puppy2");
		Assert.Equal(500, Cash);
		Assert.Equal(1, Utilities.Is_InCollection(2));
		Assert.Equal("Grow", Text("AdoptLabel2"));
		Assert.Equal(1, Utilities.Get_CurrentPet());
	}

	[Fact]
	public void GrowingAndKeepingAPet()
	{
		AdoptAndName();
		// 500 plus 2500 gives 3000. Teen costs 1000 (3000 to 2000) and adult costs 2000 (2000 to
		// 0). The adult button stays disabled and locked until the pet is a teen.
		Utilities.ADD_CashINAccount(2500);
		Run("call MainMenu.Play", "call MainMenu.AdoptMe_Puppy1");
		Assert.Equal(0, Y("GrowPanel"));
		Assert.True(Active("Keep1") && !Active("Keep2") && !Active("Keep3"));
		Assert.True(Active("Lock"));
		Assert.False(Find<UIButton>("GrowAdult").enabled);

		Run("call PurchasesStrategy.GrowTeen");
		Assert.Equal(2000, Cash);
		Assert.Equal(2, Utilities.Get_Pet_Age(1));
		Assert.False(Active("Lock") || Active("GrowTeen"));
		Assert.True(Active("Keep2"));
		Assert.Equal("Tick", Find<UITexture>("Keep2").mainTexture.name);

		Run("call PurchasesStrategy.GrowAdult");
		Assert.Equal(0, Cash);
		Assert.Equal(3, Utilities.Get_Pet_Age(1));
		Assert.Equal(1, PlayerPrefs.GetInt(Utilities.Ach_Adult));

		// Keeping the puppy stage sets the shown age back to 1, while the collection still records
		// age 3. Only the kept stage gets the tick texture.
		Run("call PurchasesStrategy.KeepPet1");
		Assert.Equal(1, Utilities.Get_Pet_Age(1));
		Assert.Equal(3, Utilities.Get_Pet_Age_InCollection(1));
		Assert.Equal("Tick", Find<UITexture>("Keep1").mainTexture.name);
		Assert.Equal("UnTick", Find<UITexture>("Keep3").mainTexture.name);

		Run("call MainMenu.BackFromGrowing");
		Assert.Equal(0, Y("Store"));
		Assert.Equal(800, Y("GrowPanel"));
	}

	[Fact]
	public void GrowingWithTooLittleCashShowsTheNotice()
	{
		AdoptAndName();
		// With 500 left, growing to teen is refused, the pet stays at age 1 and the notice shows.
		Run("call MainMenu.Play", "call MainMenu.AdoptMe_Puppy1", "call PurchasesStrategy.GrowTeen");
		Assert.Equal(500, Cash);
		Assert.Equal(1, Utilities.Get_Pet_Age(1));
		Assert.Equal("Not enough cash!", Text("NoticeText"));
	}

	[Fact]
	public void HousesAndCollarsAreBoughtOnceAndComeBackOnTheNextLoad()
	{
		// Houses 1 and 2 together take 800 (1000 to 200). The newest bought house is Active and
		// the other is labelled Keep.
		Run("call PurchasesStrategy.Sleep_1", "call PurchasesStrategy.Sleep_2");
		Assert.Equal(200, Cash);
		Assert.Equal("Keep", Text("HousePrice1"));
		Assert.Equal("Active", Text("HousePrice2"));
		// House 1 is already owned, so choosing it costs nothing and makes it Active. House 3
		// still shows $800, so it was not bought, and the 150 drop to 50 is the collar.
		Run("call PurchasesStrategy.Sleep_1", "call PurchasesStrategy.Sleep_3", "call PurchasesStrategy.Collar_2");
		Assert.Equal(50, Cash);
		Assert.Equal("Active", Text("HousePrice1"));
		Assert.Equal("$800", Text("HousePrice3"));
		Assert.True(Active("Teen3Collar2"));
		Assert.False(Active("Teen3Collar1"));

		// Reloading the scene must read the house and collar choices back and put collar 2 on the
		// puppy.
		Application.LoadLevel("MainMenu");
		Run("wait 0.04");
		Assert.Equal("Active", Text("HousePrice1"));
		Assert.Equal("Keep", Text("HousePrice2"));
		Assert.Equal("Active", Text("CollarPrice2"));
		Assert.True(Active("Puppy1Collar2"));
	}

	[Fact]
	public void AWatchedAdPays300()
	{
		// An ad pays 300, and both the store and grow cash labels show the new 1300.
		Run("call MainMenu.WatchAdForCash");
		Assert.Equal(1300, Cash);
		Assert.Equal("1300", Text("Cash"));
		Assert.Equal("1300", Text("GrowCash"));
	}

	[Fact]
	public void InAppPacksCreditOnce()
	{
		Run("call MainMenu.OpenInAppPurchases");
		Assert.True(Active("InAppPanel"));
		Assert.Equal(800, Y("Menu"));
		Run("call MainMenu.CancelInAppPurchases");
		Assert.False(Active("InAppPanel"));
		Assert.Equal(0, Y("Menu"));

		// Setting the three purchase flags credits the packs on the next frame, adding 16000 in
		// total to the 1000 start.
		MainMenu.ExtremePurchase = true;
		MainMenu.UltraPurchase = true;
		MainMenu.SuperPurchase = true;
		Run("wait 0.1");
		Assert.Equal(17000, Cash);
	}

	[Fact]
	public void SettingsOpenCloseAndSwitchMusicAndSound()
	{
		Run("call MainMenu.MoreSettings");
		// The settings buttons slide out with their colliders disabled and are enabled again 0.4
		// seconds later. A second press slides the sound button further and disables its collider.
		Assert.Equal(new float[] { -104, -176, -248 }, new[] { Y("HelpBtn"), Y("MusicBtn"), Y("SoundBtn") });
		Assert.False(Find<Collider>("MusicBtn").enabled);
		Run("wait 0.4");
		Assert.True(Find<Collider>("MusicBtn").enabled);
		Run("call MainMenu.MoreSettings");
		Assert.Equal(-334, Y("SoundBtn"));
		Assert.False(Find<Collider>("SoundBtn").enabled);

		// Music plays only while both music and sound are on: music switched off stops it, it
		// stays off while sound is off, and it resumes once both are on.
		Run("call MainMenu.Music");
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
		Assert.True(Obj("MusicBtn").transform.Find("OFF").gameObject.activeSelf);
		Assert.False(Music.isPlaying);
		Run("call MainMenu.Music", "call MainMenu.Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.False(Music.isPlaying);
		Run("call MainMenu.Sound");
		Assert.True(Music.isPlaying);
	}

	[Fact]
	public void TheIntroSlidesTheOpenPanelAwayAndBack()
	{
		Run("call MainMenu.OpenIntro");
		Assert.True(Active("IntroPanel"));
		Assert.Equal(800, Y("Menu"));
		Run("call Intro.CloseIntro");
		Assert.False(Active("IntroPanel"));
		Assert.Equal(0, Y("Menu"));
		Assert.True(Active("SettingBtn"));
	}

	[Fact]
	public void TrainingsAndTheFunParkLoadTheirScenes()
	{
		AdoptAndName();
		Run("call MainMenu.OpenTrainingPanel");
		Assert.Equal(0, Y("TrainingPanel"));
		Run("call MainMenu.Agility_Training");
		Assert.Equal("Training", Application.loadedLevelName);
		Run("call GameManager.Home", "call MainMenu.OpenMode", "call MainMenu.OpenTrainingPanel", "call MainMenu.InHouse_Training");
		Assert.Equal("InHouseTraining", Application.loadedLevelName);
		Run("call GameManager.Home", "call MainMenu.PlayLevel_Fun_Park");
		Assert.Equal("Fun", Application.loadedLevelName);
	}

	[Fact]
	public void TheLevelListShowsLocksAndOnlyOpenLevelsLoad()
	{
		AdoptAndName();
		// With two city levels open, level 2 shows as open and level 3 as locked with its label
		// hidden. Pressing level 3 only shakes the button and stays in the menu.
		PlayerPrefs.SetInt("UnLockedLevelsCity", 2);
		Run("call MainMenu.OpenEnvironmentPanel", "call MainMenu.PlayLevel_City");
		Assert.Equal(0, Y("LevelsPanel"));
		Assert.Equal("level circle", Find<UIButton>("Level2").normalSprite);
		Assert.Equal("lock circle", Find<UIButton>("Level3").normalSprite);
		Assert.False(Obj("Level3").transform.Find("Label").gameObject.activeSelf);

		Run("call LevelsButton.PlayLevel_3");
		Assert.True(Printed("[shake] Level3"));
		Assert.Equal("MainMenu", Application.loadedLevelName);

		Run("call MainMenu.BackFromLevels_Environment");
		Assert.Equal(0, Y("ModePanel"));
		Assert.Equal(800, Y("LevelsPanel"));
		// Agility has nothing unlocked, so its level 2 does not load, while city level 2 loads
		// with six smashable objects.
		Run("call MainMenu.PlayLevel_Agility", "call LevelsButton.PlayLevel_2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Run("call MainMenu.PlayLevel_City", "call LevelsButton.PlayLevel_2");
		Assert.Equal("CityMission", Application.loadedLevelName);
		Assert.Equal(6, Utilities.SmashableObjects);

		// Raising the unlock count to 11 and returning through Levels shows level 10 as open.
		PlayerPrefs.SetInt("UnLockedLevelsCity", 11);
		Run("call GameManager.Levels");
		Assert.Equal("level circle", Find<UIButton>("Level10").normalSprite);
	}

	[Fact]
	public void BackButtonsReturnToTheMenuOrTheDetails()
	{
		Run("call MainMenu.Play", "call MainMenu.BackFromAdopt");
		Assert.Equal(0, Y("Menu"));
		Assert.Equal(800, Y("Store"));

		// Once a pet is adopted, BackToMain after cancelling the name goes back to the details
		// rather than the menu.
		Run("call MainMenu.Play", "call MainMenu.AdoptMe_Puppy1", "call MainMenu.Play", "call MainMenu.CancelName", "call MainMenu.BackToMain");
		Assert.Equal(0, Y("Details"));
	}

	[Fact]
	public void ThePuppiesChaseTheBallBetweenWaypoints()
	{
		Vector3 start = Obj("Puppy1").transform.position;
		// MoveToNext puts the ball at the next waypoint. The puppy moves toward it, and two
		// seconds later it is further right than where it started.
		Run("call IntroAnims.MoveToNext");
		Assert.Equal(Obj("Waypoint1_2").transform.position.x, Obj("Ball1").transform.position.x);
		Run("wait 2");
		Assert.True(Obj("Puppy1").transform.position.x > start.x);
	}

	[Fact]
	public void CrossPromotionOpensStorePagesAndPulses()
	{
		// The button prints the store page address. The picture's scale is 0.3 after one second
		// and 1 after two seconds.
		Run("call CrossPromotion.Cross_Cat");
		Assert.True(Printed("[url] https://play.google.com/store/apps/details?id=com.example.supercat3d"));
		Run("wait 1");
		Assert.Equal(0.3f, Obj("PromoPic").transform.localScale.x);
		Run("wait 1");
		Assert.Equal(1f, Obj("PromoPic").transform.localScale.x);
		Run("call CrossPromotion.CancelPromo");
		Assert.False(Active("CrossPromo"));
	}

	[Fact]
	public void TheMenuSceneSmallParts()
	{
		Assert.Equal(1.6f, Camera.main.aspect);
		Run("call SocialSharing.FBSharing");
		Assert.True(Printed("FB"));
		Assert.Equal("en-US", EasyTTSUtil.Locale);
		PersistentValues.SetPuppyName("Bolt");
		Assert.Equal("Bolt", PersistentValues.GetPuppyName());
		Vector3 cloud = Obj("Cloud").transform.position;
		// The cloud moves one unit in x over this 0.02-second wait. Quitting stops the
		// text-to-speech utility.
		Run("wait 0.02");
		Assert.Equal(cloud.x + 1, Obj("Cloud").transform.position.x);
		Run("quit");
		Assert.False(EasyTTSUtil.Running);
	}

	[Fact]
	public void ComingBackFromALevelReopensTheLevelListOrTheModes()
	{
		PlayLevel("City");
		// Levels leaves the mission for the menu with the level list open, while OtherLevel opens
		// the mode panel instead.
		Run("call GameManager.Levels");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, Y("LevelsPanel"));
		Run("call MainMenu.PlayLevel_City", "call LevelsButton.PlayLevel_1", "call GameManager.OtherLevel");
		Assert.Equal(0, Y("ModePanel"));
	}
}
