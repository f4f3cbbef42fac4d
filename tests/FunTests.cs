using UnityEngine;
using Xunit;

public class FunTests : GameTest
{
	static int Strength { get { return Utilities.Get_Pet_CurrentStrength(1); } }

	// A named puppy in the park, once the loading panel is gone.
	void ToThePark()
	{
		AdoptAndName();
		Run("call MainMenu.PlayLevel_Fun_Park", "wait 2.1");
	}

	[Fact]
	public void TheParkStartsWithThePetItsNameStrengthAndWhatItOwns()
	{
		AdoptAndName();
		Run("call PurchasesStrategy.Sleep_1", "call PurchasesStrategy.Collar_3", "call MainMenu.PlayLevel_Fun_Park", "wait 2.1");
		Assert.True(Active("Puppy1"));
		Assert.Equal("Rex", Text("PetName"));
		Assert.True(Active("Cross") && !Active("Tick"));
		Assert.Equal(10, Strength);
		Assert.Equal(1, Find<UITexture>("StrengthBar").fillAmount);
		Assert.False(Active("HousePrice1"));
		Assert.True(Active("HousePrice2"));
		Assert.False(Active("LeashPrice3"));
		Assert.True(Active("SmallerPetCollar3"));
		Assert.Equal("" + Cash, Text("Cash"));
		Assert.False(GameManager.Paused);
	}

	[Fact]
	public void FoodIsBoughtEatenAndCleared()
	{
		ToThePark();
		Utilities.Update_Pet_CurrentStrength(4);
		Run("call ItemsGenerator.Food");
		Assert.Equal(0, Y("FoodPanel"));
		Assert.True(GameManager.Paused);
		Assert.Equal(800, Y("PausePanel"));
		Run("call ItemsGenerator.Food_1");
		Assert.Equal(490, Cash);
		Assert.Equal(800, Y("FoodPanel"));
		Assert.False(GameManager.Paused);
		GameObject bowl = Obj("Bowl1(Clone)");
		Assert.Equal(0.5f, bowl.transform.localScale.x);
		Assert.Equal(bowl.transform.position.z, Obj("Puppy1").transform.position.z);
		Assert.Equal(10, Strength);
		Assert.True(Active("ActionBar"));
		Run("wait 3");
		Assert.Equal(0.5f, Find<UITexture>("ActionBar").fillAmount, 1);
		Run("wait 3.1");
		Assert.False(Active("ActionBar"));
		Run("wait 2.5");
		Assert.Null(Obj("Bowl1(Clone)"));
		Assert.NotNull(Obj("Puff(Clone)"));
	}

	[Fact]
	public void BowlSizesFollowThePetAndTooLittleCashShakesThePrice()
	{
		ToThePark();
		Run("call ItemsGenerator.Food_2");
		Assert.Equal(0.8f, Obj("Bowl2(Clone)").transform.localScale.x);
		Run("call ItemsGenerator.Food_1");
		Assert.Null(Obj("Bowl2(Clone)"));
		Utilities.Set_Pet_Age(2, 1);
		Run("call ItemsGenerator.Food_1");
		Assert.Equal(0.86f, Obj("Bowl1(Clone)").transform.localScale.x);

		Utilities.WithDraw_CashINAccount(Cash - 25);
		Run("call ItemsGenerator.Food_3");
		Assert.True(Printed("[shake] FoodPrice3"));
		Assert.Equal(25, Cash);
	}

	[Fact]
	public void AHouseIsBoughtOncePlacedAndSleptIn()
	{
		ToThePark();
		Run("call ItemsGenerator.Sleep", "call ItemsGenerator.Sleep_1");
		Assert.Equal(200, Cash);
		Assert.False(Active("HousePrice1"));
		Assert.Equal(1, PlayerPrefs.GetInt("House1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ActiveHouse"));
		GameObject house = Obj("House1(Clone)");
		Assert.Equal(146, house.transform.eulerAngles.y);
		Assert.Equal(0, house.transform.position.x);
		Run("wait 9.9");
		Assert.True(Active("ActionBar"));
		Run("wait 0.2");
		Assert.False(Active("ActionBar"));
		Run("wait 2.5");
		Assert.Null(Obj("House1(Clone)"));

		Run("call ItemsGenerator.Sleep_1");
		Assert.Equal(200, Cash);
		Assert.NotNull(Obj("House1(Clone)"));
		Run("call ItemsGenerator.Sleep_2");
		Assert.True(Printed("[shake] HousePrice2"));

		PlayerPrefs.SetInt("House2", 1);
		Run("call ItemsGenerator.Sleep_2", "call ItemsGenerator.Sleep_1");
		Assert.Null(Obj("House2(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("ActiveHouse"));
	}

	[Fact]
	public void ACollarIsBoughtOnceAndWornAlone()
	{
		ToThePark();
		Run("call ItemsGenerator.Leash", "call ItemsGenerator.Leash_2");
		Assert.Equal(350, Cash);
		Assert.Equal(1, PlayerPrefs.GetInt("Leashe2"));
		Assert.Equal(2, PlayerPrefs.GetInt("LeashInUse"));
		Assert.True(Active("SmallerPetCollar2"));
		Assert.False(Active("LeashPrice2"));
		Assert.True(Find<Collider>("FoodBtn").enabled);
		Run("call ItemsGenerator.Leash_1", "call ItemsGenerator.Leash_2");
		Assert.Equal(250, Cash);
		Assert.True(Active("SmallerPetCollar2") && !Active("SmallerPetCollar1"));
		Utilities.WithDraw_CashINAccount(100);
		Run("call ItemsGenerator.Leash_3");
		Assert.True(Printed("[shake] LeashPrice3"));
		Assert.Equal(150, Cash);
	}

	[Fact]
	public void FetchTiresThePetAndAWatchedAdRestoresIt()
	{
		ToThePark();
		Run("call ItemsGenerator.Fetch", "call ItemsGenerator.Fetch_3");
		Assert.Equal(470, Cash);
		Assert.Equal("Fetch", Obj("Frisbee(Clone)").tag);
		Assert.Equal(9, Strength);
		Run("wait 4.1");
		Assert.Equal(8, Strength);
		Assert.Equal(0.8f, Find<UITexture>("StrengthBar").fillAmount);

		Utilities.Update_Pet_CurrentStrength(2);
		Run("call ItemsGenerator.Fetch", "call ItemsGenerator.Fetch_1");
		Assert.Equal(470, Cash);
		Assert.Equal(800, Y("FetchPanel"));
		Assert.Equal(0, Y("EnergyPrompt"));
		Assert.True(Find<GameManager>("GameManager").TIMEOUT);
		Run("call GameManager.Revive");
		Assert.Equal(10, Strength);
		Assert.False(GameManager.Paused);
		Assert.Equal(800, Y("EnergyPrompt"));
	}

	[Fact]
	public void ThrowsStopWhenTheStrengthIsGoneOrAnotherItemIsBought()
	{
		ToThePark();
		Utilities.Update_Pet_CurrentStrength(4);
		Run("call ItemsGenerator.Fetch_1", "wait 12.1");
		Assert.Equal(0, Strength);
		Run("call ItemsGenerator.Food_1");
		Assert.Null(Obj("Ball(Clone)"));
		Utilities.Update_Pet_CurrentStrength(5);
		Run("wait 8.1");
		Assert.Equal(5, Strength);
	}

	[Fact]
	public void BackFromItemsClosesEveryPanelAndResumes()
	{
		ToThePark();
		Run("call ItemsGenerator.Leash");
		Assert.False(Find<Collider>("FoodBtn").enabled);
		Run("call ItemsGenerator.Back_FromItems");
		Assert.Equal(800, Y("LeashPanel"));
		Assert.Equal(800, Y("EnergyPrompt"));
		Assert.False(GameManager.Paused);
		Assert.True(Find<Collider>("FoodBtn").enabled);
	}

	[Fact]
	public void ACalledPetComesBarksAndPlayGoesOn()
	{
		ToThePark();
		Run("call GameManager.GetCalled");
		Assert.True(GameManager.Paused);
		Assert.Equal(800, Y("PausePanel"));
		Assert.True(Printed("[audio] play Bark"));
		Assert.True(Find<Animation>("Puppy1").IsPlaying("IdleExcited"));
		Run("wait 2");
		Assert.False(GameManager.Paused);
	}

	[Fact]
	public void RememberingTheLanguageFlipsTheTick()
	{
		ToThePark();
		Run("call GameManager.RemeberSettings");
		Assert.True(Utilities.RemeberLanguage);
		Assert.True(Active("Tick") && !Active("Cross"));
		Run("call GameManager.RemeberSettings");
		Assert.False(Utilities.RemeberLanguage);
		Assert.True(Active("Cross"));
	}

	[Fact]
	public void TheCountdownWaitsForGotItOnTheFirstTwoPlays()
	{
		ToThePark();
		Run("call GameTimer.StartGame", "call GameTimer.StartGame", "wait 1");
		Assert.Equal(2, PlayerPrefs.GetInt("GamePlayed"));
		Assert.Equal("", Text("CountDown"));
		Run("call GameTimer.StartGame", "wait 0.5");
		Assert.Equal("3", Text("CountDown"));
		Run("wait 1");
		Assert.Equal("2", Text("CountDown"));
		Run("wait 2");
		Assert.Equal("0", Text("CountDown"));
		Run("wait 1");
		Assert.Equal("", Text("CountDown"));
		Assert.False(Active("CountDownSound"));
	}

	[Fact]
	public void AWinKeepsTheBestScoreAndTime()
	{
		ToThePark();
		GameTimer timer = Find<GameTimer>("GameTimer");
		timer.CurrentTime = 3700;
		Run("call GameTimer.GameWin 500");
		Assert.Equal("500", Text("ScoreWin"));
		Assert.Equal("01:01:40", Text("TimerWin"));
		timer.CurrentTime = 4000;
		Run("call GameTimer.GameWin 300");
		Assert.Equal("300", Text("ScoreWin"));
		Assert.Equal("500", Text("ScoreBestWin"));
		Assert.Equal("01:06:40", Text("TimerWin"));
		Assert.Equal("01:01:40", Text("TimerBestWin"));
		Assert.Equal(3700, PlayerPrefs.GetFloat("BestTime"));
	}

	[Fact]
	public void SoundsFollowTheSettings()
	{
		ToThePark();
		Run("call GameManager.Sound", "call GameManager.GetCalled", "call ItemsGenerator.Fetch_1");
		Assert.False(Printed("[audio] play Bark"));
		Assert.False(Printed("[audio] play ObjectThrow"));
		Run("call GameManager.Sound", "call GameManager.Music");
		Assert.False(Find<AudioSource>("Sounds").isPlaying);
		Run("call ItemsGenerator.Fetch_1");
		Assert.True(Printed("[audio] play ObjectThrow"));
		Run("call GameManager.Music");
		Assert.True(Find<AudioSource>("Sounds").isPlaying);
		Run("wait 4.1");
		Assert.Equal("BackGround", Find<AudioSource>("Sounds").clip.name);
		Assert.True(Find<AudioSource>("Sounds").isPlaying);
	}
}
