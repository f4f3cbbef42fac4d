/*
 * Drives each mission and training scene from a new game through the player's commands, checking
 * the loading pause, timers, pause and help, scoring, unlocking and the lose-and-revive path. Most
 * tests reach a level through PlayLevel or AdoptAndName, advance simulated time with wait, then
 * read positions, labels, cash and PlayerPrefs keys. Adoption spends 500 of the starting 1000, so
 * every cash check here counts up from 500.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// True only when both of the first two children (indexes 0 and 1) of the named control set
	/// have an activated EasyJoystick.
	/// </summary>
	static bool Joysticks(string set) { return Enumerable.Range(0, 2).All(i => Obj(set).transform.GetChild(i).GetComponent<EasyJoystick>().isActivated); }

	[Fact]
	public void ALevelStartsWithThePetOfItsAgeAfterTheLoadingPanel()
	{
		// Collar_2 is bought after adoption, so the level should dress the puppy in collar 2
		// instead of the default one.
		AdoptAndName();
		Run("call PurchasesStrategy.Collar_2", "call MainMenu.OpenEnvironmentPanel", "call MainMenu.PlayLevel_City", "call LevelsButton.PlayLevel_1");
		Assert.Equal("CityMission", Application.loadedLevelName);
		Assert.True(Active("Puppy1"));
		Assert.Equal("PuppyFur1", Obj("Puppy1").transform.Find("Body").GetComponent<Renderer>().material.name);
		Assert.True(Active("SmallerPetControls"));
		Assert.Equal(0, Obj("Puppy1").transform.position.x);
		Assert.True(Active("SmallerPetCollar2"));
		// The level is paused while the loading panel shows. The 2.1-second wait outlasts it, so
		// play resumes and the panel hides.
		Assert.True(GameManager.Paused);
		Run("wait 2.1");
		Assert.False(GameManager.Paused);
		Assert.False(Active("LoadingPanel"));
		Assert.Equal("" + Cash, Text("Cash"));
	}

	[Fact]
	public void AHouseMissionCountsFromNothingAndAnAgilityPetWearsNoCollar()
	{
		// Setting the leash flag first checks that, in Agility, no collar is shown even when this
		// flag is set.
		PlayerPrefs.SetInt("LeashInUse", 1);
		PlayLevel("InHouse");
		Run("wait 0.1");
		Assert.Equal("InHouseMissions", Application.loadedLevelName);
		Assert.Equal("0/1", Text("BallsFound"));
		Assert.Equal("0/1", Text("FrisbeesFound"));

		// OtherLevel leaves the level for the menu's mode panel, so the environment panel can be
		// opened again from there.
		Run("call GameManager.OtherLevel", "call MainMenu.OpenEnvironmentPanel", "call MainMenu.PlayLevel_Agility", "call LevelsButton.PlayLevel_1");
		Assert.False(Active("SmallerPetCollar1"));
	}

	[Fact]
	public void PauseStopsTheTimerAndTheJoysticks()
	{
		PlayLevel("City");
		Run("wait 3", "call GameManager.Pause");
		string left = Text("CityTimerLabel");
		// The timer label is read once paused. After two more seconds it must not have changed,
		// while after resuming it must have changed.
		Assert.Equal(0, Y("PausePanel"));
		Assert.False(Active("PauseBtn"));
		Assert.False(Joysticks("SmallerPetControls"));
		Assert.False(Find<Collider>("SmashBtn").enabled);
		Run("wait 2");
		Assert.Equal(left, Text("CityTimerLabel"));

		// Help replaces the pause panel. GotIT and then Resume bring the pause panel back and move
		// it to 800.
		Run("call GameManager.OpenHelp");
		Assert.True(Active("HelpPanel") && !Active("PausePanel"));
		Run("call GameManager.GotIT", "call GameManager.Resume", "wait 2");
		Assert.True(Active("PausePanel") && !Active("HelpPanel"));
		Assert.Equal(800, Y("PausePanel"));
		Assert.True(Active("PauseBtn"));
		// Resuming reactivates the teen set's joysticks, yet the teen and adult sets stay hidden
		// while the smaller-pet set shows.
		Assert.True(Joysticks("TeenPetControls"));
		Assert.True(Active("SmallerPetControls"));
		Assert.False(Active("TeenPetControls") || Active("AdultPetControls"));
		Assert.NotEqual(left, Text("CityTimerLabel"));
	}

	[Fact]
	public void LevelSettingsSwitchMusicAndSound()
	{
		PlayLevel("City");
		Run("call GameManager.MoreSettings");
		Assert.Equal(-176, Y("MusicBtn"));
		Run("call GameManager.Music");
		Assert.False(Find<AudioSource>("Sounds").isPlaying);
		Assert.True(Obj("MusicBtn").transform.Find("OFF").gameObject.activeSelf);
		Run("call GameManager.Music", "call GameManager.Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
		Assert.False(Find<AudioSource>("Sounds").isPlaying);
	}

	[Fact]
	public void ACityMissionIsWonBySmashingAndPaysItsBonusOnce()
	{
		PlayLevel("City");
		// Starting from 500, the first two smashes reach 600 and the third reaches 700 and moves
		// the win panel. That makes 200 earned in the first win.
		Run("wait 2", "call GameManager.ObjectSmashed", "call GameManager.ObjectSmashed");
		Assert.Equal(600, Cash);
		Assert.Equal(800, Y("WinPanel"));
		Run("call GameManager.ObjectSmashed");
		Assert.Equal(0, Y("WinPanel"));
		Assert.Equal(700, Cash);
		Assert.Equal(4, Obj("Coins").transform.childCount);
		Assert.Equal(2, PlayerPrefs.GetInt("UnLockedLevelsCity"));
		Assert.True(Printed("[ad] video"));

		// A replay after Restart earns only 150 (700 to 850). The 50 missing against the first win
		// is the bonus that is paid once.
		Run("call GameManager.Restart", "wait 2");
		for (int i = 0; i < 3; i++) Run("call GameManager.ObjectSmashed");
		Assert.Equal(850, Cash);
		// The rate-us window does not open after the second win, only after the third.
		Assert.False(Printed("[rate-us]"));
		Run("call GameManager.Restart", "wait 2");
		for (int i = 0; i < 3; i++) Run("call GameManager.ObjectSmashed");
		Assert.True(Printed("[rate-us] window opened"));
	}

	[Fact]
	public void AHouseMissionIsWonByFindingEverything()
	{
		PlayLevel("InHouse");
		// Each collected object raises its own label's count. The win panel moves only once the
		// last kind (the stick, counted as frisbees) is found, and then the pet controls hide.
		Run("wait 2", "call GameManager.HiddenObjectCollected Ball1", "call GameManager.HiddenObjectCollected Bone1");
		Assert.Equal("1/1", Text("BallsFound"));
		Assert.Equal("1/1", Text("BonesFound"));
		Assert.Equal(800, Y("WinPanel"));
		Run("call GameManager.HiddenObjectCollected Stick");
		Assert.Equal("1/1", Text("FrisbeesFound"));
		Assert.Equal(0, Y("WinPanel"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnLockedLevelsHouse"));
		Assert.False(Active("SmallerPetControls"));
	}

	[Fact]
	public void AgilityObstaclesAreCrossedInOrder()
	{
		PlayLevel("Agility");
		// A gate of a later obstacle is inactive until the earlier one is crossed, so touch finds
		// nothing and prints that.
		Run("wait 2", "touch Obstacle2Gate1");
		Assert.True(Printed("nothing active named Obstacle2Gate1"));
		Run("touch Obstacle1Gate1");
		Assert.False(Active("Obstacle1Gate1"));
		Assert.True(Active("Obstacle1Gate2"));
		Run("touch Obstacle1Gate2");
		// Crossing both gates of obstacle 1 pays 50 (500 to 550), plays its confetti and opens
		// obstacle 2. The win needs all three obstacles.
		Assert.Equal(550, Cash);
		Assert.True(Find<ParticleSystem>("Obstacle1Confetti").isPlaying);
		Assert.True(Active("Obstacle2Gate1"));
		Assert.Equal(800, Y("WinPanel"));
		Run("touch Obstacle2Gate1", "touch Obstacle2Gate2", "touch Obstacle3Gate1", "touch Obstacle3Gate2");
		Assert.Equal(0, Y("WinPanel"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnLockedLevelsAgility"));
	}

	[Fact]
	public void TrainingPaysPerObstacleAndResetsTheOthers()
	{
		AdoptAndName();
		Run("call MainMenu.OpenTrainingPanel", "call MainMenu.Agility_Training", "wait 2");
		// Entering obstacle 2 after gate 1 of obstacle 1 resets obstacle 1, so its first gate
		// shows again.
		Run("touch Obstacle1Gate1", "touch Obstacle2Gate1");
		Assert.True(Active("Obstacle1Gate1"));
		Run("touch Obstacle2Gate2");
		// Completing obstacle 2 pays 50 and spawns a single coin animation under Coins.
		Assert.Equal(550, Cash);
		Assert.Equal(1, Obj("Coins").transform.childCount);
		Assert.Equal("CoinAnim(Clone)", Obj("Coins").transform.GetChild(0).name);
	}

	[Fact]
	public void ZigzagExitsCountOnTheirOwnAndResetTheOthers()
	{
		AdoptAndName();
		Run("call MainMenu.OpenTrainingPanel", "call MainMenu.Agility_Training", "wait 2", "touch Obstacle2Gate1");
		// An argument that is not a gate is rejected with a printed message, and the game state
		// stays as it was.
		Run("call ObstacleCompletion.ZigZag_ExitHit Nowhere");
		Assert.True(Printed("ObstacleCompletion.ZigZag_ExitHit does not take Nowhere"));
		// A zigzag exit counts on its own: exiting gate 1 of obstacle 1 hides it while gate 2 and
		// obstacle 2's gate stay active, and gate 2 then pays 50.
		Run("call ObstacleCompletion.ZigZag_ExitHit Obstacle1Gate1");
		Assert.False(Active("Obstacle1Gate1"));
		Assert.True(Active("Obstacle1Gate2") && Active("Obstacle2Gate1"));
		Run("call ObstacleCompletion.ZigZag_ExitHit Obstacle1Gate2");
		Assert.Equal(550, Cash);
		Assert.True(Find<ParticleSystem>("Obstacle1Confetti").isPlaying);
	}

	[Fact]
	public void TheInHouseTrainingPausesResumesAndLeaves()
	{
		AdoptAndName();
		Run("call MainMenu.OpenTrainingPanel", "call MainMenu.InHouse_Training", "wait 2.1", "call GameManager.Pause");
		Assert.True(GameManager.Paused);
		Run("call GameManager.Resume");
		Assert.False(GameManager.Paused);
		Run("call GameManager.Home");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, Y("Details"));
	}

	[Fact]
	public void RunningOutOfTimeLosesAndAWatchedAdGivesTheTimeBack()
	{
		PlayLevel("InHouse");
		// The house timer starts at 90, so 91 seconds runs out. The lose panel moves to 800 and
		// then to 0 two seconds later, with no ad video on this first loss.
		Run("wait 91");
		Assert.Equal(800, Y("LosePanel"));
		Run("wait 2");
		Assert.Equal(0, Y("LosePanel"));
		Assert.False(Active("SmallerPetControls"));
		Assert.False(Printed("[ad] video"));

		// A skipped ad leaves the lose panel in place. Only a finished ad revives the pet, moves
		// the panel back, unpauses and restores the timer to 90.
		Advertisement.NextResult = ShowResult.Skipped;
		Run("call GameManager.Revive");
		Assert.Equal(0, Y("LosePanel"));
		Advertisement.NextResult = ShowResult.Finished;
		Run("call GameManager.Revive");
		Assert.Equal(800, Y("LosePanel"));
		Assert.False(GameManager.Paused);
		Assert.Equal("90", Text("HouseTimerLabel"));

		// The second loss shows an ad video, while the first did not.
		Run("wait 91");
		Assert.True(Printed("[ad] video"));
	}

	[Fact]
	public void NextLevelRestartAndTheWayBackToTheMenu()
	{
		PlayLevel("City");
		// NextLevel stays in the same scene as mission 2, with six smashable objects and the puppy
		// starting at x 10 rather than 0. Restart keeps mission 2 and shows the loading panel
		// again.
		Run("call GameManager.NextLevel");
		Assert.Equal(2, Utilities.MissionNumber);
		Assert.Equal(6, Utilities.SmashableObjects);
		Assert.Equal("CityMission", Application.loadedLevelName);
		Assert.Equal(10, Obj("Puppy1").transform.position.x);
		Run("call GameManager.Restart");
		Assert.True(Active("LoadingPanel"));
		Assert.Equal(2, Utilities.MissionNumber);
	}
}
