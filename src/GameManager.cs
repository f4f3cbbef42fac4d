/*
 * Sets up a level scene for the player's current pet and runs its pause, win, lose and menu flow.
 * Awake picks one of three pet models by the pet's stored age, gives it the matching material,
 * shows its joystick set outside the Fun scene and applies the stored collar. Start then fills
 * labels and button states, and two seconds later ActivateGame clears the shared static Paused
 * flag. During play, Pause, Resume, Win and Lose switch Paused, panels, HUD colliders and
 * joysticks, while ObjectSmashed and HiddenObjectCollected count City and House goals and call Win
 * when they are reached. Progress, coins and settings are stored through PlayerPrefs and the
 * Utilities statics.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{

	/// <summary>
	/// Shows the current pet's name; Start writes it only in the scene named Fun.
	/// </summary>
	public UILabel NameLabel;
	public Sounds S;

	public GameObject FUN_Park;
	public GameObject FUN_House;
	public Material[] M;

	/// <summary>
	/// Timer components of the level; every method here that uses them tests them for null in a
	/// fixed order and calls only the first one assigned.
	/// </summary>
	public GameTimer GT;
	public AgilityTimer AGT;
	public CityTimer CT;
	public InHousetimer HT;

	/// <summary>
	/// Pause flag shared with other scripts such as GameTimer. Awake sets it true behind the
	/// loading panel, and ActivateGame clears it two seconds after Start.
	/// </summary>
	public static bool Paused=false;

	/// <summary>
	/// Indexed by the pet index minus one, so pet 1 uses element 0; each array needs one material
	/// per pet.
	/// </summary>
	public Material[] SmallestPetMat;
	public Material[] TeenPetMat;
	public Material[] AdultPetMat;

	/// <summary>
	/// Only the model matching the pet's age is activated and renamed Puppy1, the name Items finds
	/// it by.
	/// </summary>
	public GameObject SmallerPet;
	public GameObject TeenPet;
	public GameObject AdultPet;

	/// <summary>
	/// The first two children of each control set carry the EasyJoystick components that Pause and
	/// Resume switch.
	/// </summary>
	public GameObject SmallerPetControlls;
	public GameObject TeenPetControlls;
	public GameObject AdultPetControlls;

	/// <summary>
	/// Set in Awake to whichever pet model is active; it stays unassigned when the stored age is
	/// outside 1 to 3.
	/// </summary>
	private GameObject  CurrentPet;

	public UILabel CashInAcc;

	/// <summary>
	/// City start points, indexed by MissionNumber minus one, so mission 1 uses element 0.
	/// </summary>
	public Vector3[] Locations;
	public GameObject LoadingPanel;
	public GameObject[] MyCollars;
	public GameObject Tick;
	public GameObject Cross;

	public GameObject PauseBtn;
	public GameObject PausePanel;
	public GameObject WinPanel;
	public GameObject Rating;
	public TestAds myAds;


	public GameObject LosePanel;
	/// <summary>
	/// Records whether the last Lose came from running out of time; AdsSuccess reads it to decide
	/// whether to refill the pet through a timer.
	/// </summary>
	public bool TIMEOUT=false;

	public GameObject LessEnergyPanel;

	/// <summary>
	/// Awake runs before any Start in the scene, so the pet and its controls are ready when Start
	/// and other scripts look for them.
	/// </summary>
	void Awake()
	{
		int CompanionIndex=Utilities.Get_CurrentPet();

		// Age 1, 2 or 3 selects the small, teen or adult model; each case repeats the same steps
		// on its own objects.
		switch (Utilities.Get_Pet_Age(CompanionIndex))
		{
		case 1:
			CurrentPet=SmallerPet;
			// The child named Body takes the pet's material, e.g. pet index 2 at age 1 takes
			// SmallestPetMat[1].
			SmallerPet.transform.Find("Body").GetComponent<Renderer>().material=SmallestPetMat[CompanionIndex-1];
			SmallerPet.SetActive(true);
			SmallerPet.name="Puppy1";
			
			// The Fun scene shows no joystick controls.
			if(Application.loadedLevelName!="Fun")
			{
				SmallerPetControlls.SetActive(true);
			}

			// In City mode the pet is moved to the mission's start point; in House mode the hidden
			// objects are placed instead.
			if(Utilities.Mode=="City")
			{
				SmallerPet.transform.position=Locations[Utilities.MissionNumber-1];
			}
			else if(Utilities.Mode=="House")
			{
				Utilities.SetHiddenObjects();
			}
			break;
		case 2:
			CurrentPet=TeenPet;
			TeenPet.transform.Find("Body").GetComponent<Renderer>().material=TeenPetMat[CompanionIndex-1];
			TeenPet.SetActive(true);
			TeenPet.name="Puppy1";

			if(Application.loadedLevelName!="Fun")
			{
				TeenPetControlls.SetActive(true);
			}

			if(Utilities.Mode=="City")
			{
				TeenPet.transform.position=Locations[Utilities.MissionNumber-1];
			}
			else if(Utilities.Mode=="House")
			{
				Utilities.SetHiddenObjects();
			}

			break;
		case 3:
			CurrentPet=AdultPet;
			AdultPet.transform.Find("Body").GetComponent<Renderer>().material=AdultPetMat[CompanionIndex-1];
			AdultPet.SetActive(true);
			AdultPet.name="Puppy1";

			if(Application.loadedLevelName!="Fun")
			{
				AdultPetControlls.SetActive(true);
			}
			
			if(Utilities.Mode=="City")
			{
				AdultPet.transform.position=Locations[Utilities.MissionNumber-1];
			}
			else if(Utilities.Mode=="House")
			{
				Utilities.SetHiddenObjects();
			}

			break;
		}

		// LeashInUse 0 means no collar; a value n turns on element n-1 of the pet's own collar
		// array, taken from PuppyInteractions in the Fun scene and from JoystickEvent elsewhere,
		// and skipped in Agility mode and the Training scene.
		int CollarIndex=PlayerPrefs.GetInt("LeashInUse",0);
		if(CollarIndex>0)
		{
			if(Application.loadedLevelName=="Fun")
			{
				CurrentPet.GetComponent<PuppyInteractions>().MyCollars[CollarIndex-1].SetActive(true);
			}
			else if(Utilities.Mode != "Agility" && Application.loadedLevelName!="Training")
			{
				CurrentPet.GetComponent<JoystickEvent>().MyCollars[CollarIndex-1].SetActive(true);
			}
		}

		// Play stays paused behind the loading panel until ActivateGame runs.
		Paused=true;
		LoadingPanel.SetActive(true);
	}

	// Use this for initialization
	void Start () 
	{
		if(Application.loadedLevelName=="Fun")
		{
			NameLabel.text=Utilities.Get_Pet_Name(Utilities.Get_CurrentPet());
		
			// A saved non-empty Language means the remember-language option is on, shown by Tick;
			// otherwise Cross is shown.
			if(PlayerPrefs.GetString("Language",string.Empty)!=string.Empty)
			{
				Utilities.RemeberLanguage=true;
				Tick.SetActive(true);
				Cross.SetActive(false);
			}
			else
			{
				Utilities.RemeberLanguage=false;

				Cross.SetActive(true);
				Tick.SetActive(false);
				
			}
		}
		else if(Utilities.Mode=="House")
		{
			// House counts come from per-mission tables indexed by MissionNumber minus one, and
			// HiddenObjects is their sum, the goal HiddenObjectCollected counts toward: 2 balls, 3
			// bones and 1 frisbee give 6.
			Total_HBall=Utilities.HiddenBalls[Utilities.MissionNumber-1];
			Total_HBone=Utilities.HiddenBones[Utilities.MissionNumber-1];
			TOtal_HFrisbee=Utilities.HiddenFrisbees[Utilities.MissionNumber-1];
			HiddenObjects=Utilities.HiddenBalls[Utilities.MissionNumber-1]+Utilities.HiddenBones[Utilities.MissionNumber-1]+Utilities.HiddenFrisbees[Utilities.MissionNumber-1];
			
			Collected_HBall=0;
			Collected_HBone=0;
			Collected_HFrisbee=0;
			
			// Labels read collected over total, such as 0/3.
			HBall.text=Collected_HBall+"/"+Total_HBall;
			HBone.text=Collected_HBone+"/"+Total_HBone;
			HFrisbee.text=Collected_HFrisbee+"/"+TOtal_HFrisbee;
		}
		
		// Music and Sound default to on (1); the child named OFF marks a button whose setting is
		// off.
		if(PlayerPrefs.GetInt("Music", 1)==1)
		{
			MusicBtn.transform.Find("OFF").gameObject.SetActive(false);
		}
		else
		{
			MusicBtn.transform.Find("OFF").gameObject.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Sound",1)==1)
		{
			SoundBtn.transform.Find("OFF").gameObject.SetActive(false);
		}
		else
		{
			SoundBtn.transform.Find("OFF").gameObject.SetActive(true);
		}


		S.Play_Background();

		// Ends the loading pause two seconds after Start.
		Invoke("ActivateGame",2);
	}

	/// <summary>
	/// Stops play and hides the pause button, without the pause panel, before the pet's
	/// PuppyInteractions handles the call.
	/// </summary>
	public void GetCalled()
	{
		Pause_withoutPanel();
		CurrentPet.GetComponent<PuppyInteractions>().GetCalled();
	
	}

	void ActivateGame()
	{
		Paused=false;
		LoadingPanel.SetActive(false);
	}

	/// <summary>
	/// Outside Fun the cash label is rewritten every frame from the stored balance, so rewards paid
	/// by Win and ObjectSmashed appear with no other refresh.
	/// </summary>
	void Update()
	{
		if(Application.loadedLevelName!="Fun")
		{
			CashInAcc.text=""+Utilities.GET_CashINAccount();
		}
	}

	/// <summary>
	/// Flips the remember-language flag and swaps Tick and Cross; the Language key itself is not
	/// written here.
	/// </summary>
	public void RemeberSettings()
	{
		if(Utilities.RemeberLanguage)
		{
			Utilities.RemeberLanguage=false;
			Cross.SetActive(true);
			Tick.SetActive(false);
		}
		else
		{
			Utilities.RemeberLanguage=true;
			Tick.SetActive(true);
			Cross.SetActive(false);
		}
	}	

	/// <summary>
	/// Slides PausePanel in to local y 0; Resume moves it back to y 800.
	/// </summary>
	public void Pause()
	{
		// Alternates the stored LevelPauseAd counter between 1 and 0 on each pause.
		int AdCounter=PlayerPrefs.GetInt("LevelPauseAd",0);
		AdCounter=(AdCounter+1)%2;
		PlayerPrefs.SetInt("LevelPauseAd",AdCounter);

		Paused=true;
		
		PauseBtn.SetActive(false);
		iTween.MoveTo(PausePanel.gameObject,iTween.Hash("y",0,"islocal",true,"easetype",iTween.EaseType.easeOutBack,"time",0.5f));

		if(GT)
		{
			GT.EnableDisableHUD(false);
		}
		else if(CT)
		{
			CT.EnableDisableHUD(false);
		}

		// All three control sets are switched, whether active or not, so the change holds
		// whichever pet is in play.
		if(Application.loadedLevelName!="Fun")
		{
			SmallerPetControlls.transform.GetChild(0).GetComponent<EasyJoystick>().isActivated=false;
			SmallerPetControlls.transform.GetChild(1).GetComponent<EasyJoystick>().isActivated=false;
			
			TeenPetControlls.transform.GetChild(0).GetComponent<EasyJoystick>().isActivated=false;
			TeenPetControlls.transform.GetChild(1).GetComponent<EasyJoystick>().isActivated=false;
			
			AdultPetControlls.transform.GetChild(0).GetComponent<EasyJoystick>().isActivated=false;
			AdultPetControlls.transform.GetChild(1).GetComponent<EasyJoystick>().isActivated=false;
		}
	}

	public void Resume()
	{
		Paused=false;

		PauseBtn.SetActive(true);
		iTween.MoveTo(PausePanel.gameObject,iTween.Hash("y",800,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.2f));

		if(GT)
		{
			GT.EnableDisableHUD(true);
		}
		else if(CT)
		{
			CT.EnableDisableHUD(true);
		}

		if(Application.loadedLevelName!="Fun")
		{
			SmallerPetControlls.transform.GetChild(0).GetComponent<EasyJoystick>().isActivated=true;
			SmallerPetControlls.transform.GetChild(1).GetComponent<EasyJoystick>().isActivated=true;
			
			TeenPetControlls.transform.GetChild(0).GetComponent<EasyJoystick>().isActivated=true;
			TeenPetControlls.transform.GetChild(1).GetComponent<EasyJoystick>().isActivated=true;
			
			AdultPetControlls.transform.GetChild(0).GetComponent<EasyJoystick>().isActivated=true;
			AdultPetControlls.transform.GetChild(1).GetComponent<EasyJoystick>().isActivated=true;
		}

		// Re-enables the set of the pet in play only, which a Lose switched off.
		if(Application.loadedLevelName!="Fun")
		{
			SmallerPetControlls.SetActive(CurrentPet==SmallerPet);
			TeenPetControlls.SetActive(CurrentPet==TeenPet);
			AdultPetControlls.SetActive(CurrentPet==AdultPet);
		}
	}
	
	/// <summary>
	/// Unlike Pause, leaves the pause panel and the joysticks as they are.
	/// </summary>
	public void Pause_withoutPanel()
	{
		Paused=true;
		
		PauseBtn.SetActive(false);

		if(GT)
		{
			GT.EnableDisableHUD(false);
		}
		else if(CT)
		{
			CT.EnableDisableHUD(false);
		}

	}
	
	public void Resume_withoutPanel()
	{
		Paused=false;
		
		PauseBtn.SetActive(true);
	}

	/// <summary>
	/// Reloads the current scene; Awake there sets Paused again until the loading delay ends.
	/// </summary>
	public void Restart()
	{
		Paused=false;
		LoadingPanel.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Win()
	{
		// ReviewMe cycles 1, 2, 0, so the rate-us window appears on every third win.
		int ReviewCounter=PlayerPrefs.GetInt("ReviewMe",0);
		ReviewCounter=(ReviewCounter+1)%3;
		PlayerPrefs.SetInt("ReviewMe",ReviewCounter);
		if(ReviewCounter==0)
		{
			AppAdvisory.VSRATE.RateUsManager.ShowRateUsWindows();
		}

		myAds.Interstitials();

		Paused=true;
		PauseBtn.SetActive(false);
		//Next Level
		if(Utilities.Mode=="City" || Utilities.Mode=="Agility" || Utilities.Mode=="House")
		{
			// Unlocked count per mode, stored under UnLockedLevels followed by the mode, e.g.
			// UnLockedLevelsCity, defaulting to 1.
			int UnLockedLevels=PlayerPrefs.GetInt("UnLockedLevels"+Utilities.Mode,1);

			if(Utilities.Mode=="City")
			{
				// The 50-coin bonus is paid only when winning the highest unlocked mission while
				// its achievement record is below it: unlocked 3, mission 3, record 2 pays and
				// records 3; replaying mission 1 pays nothing.
				if(UnLockedLevels==Utilities.MissionNumber && PlayerPrefs.GetInt(Utilities.Ach__City_Missions,0)<Utilities.MissionNumber)
				{
					PlayerPrefs.SetInt(Utilities.Ach__City_Missions,UnLockedLevels);
					
					Utilities.ADD_CashINAccount(50);
					CoinAnimate();
				}
			}
			else if(Utilities.Mode=="Agility")
			{
				if(UnLockedLevels==Utilities.MissionNumber && PlayerPrefs.GetInt(Utilities.Ach__Agility_Missions,0)<Utilities.MissionNumber)
				{
					PlayerPrefs.SetInt(Utilities.Ach__Agility_Missions,UnLockedLevels);
					
					Utilities.ADD_CashINAccount(50);
					CoinAnimate();
				}
			}
			else if(Utilities.Mode=="House")
			{
				if(UnLockedLevels==Utilities.MissionNumber && PlayerPrefs.GetInt(Utilities.Ach__InHouse_Missions,0)<Utilities.MissionNumber)
				{
					PlayerPrefs.SetInt(Utilities.Ach__InHouse_Missions,UnLockedLevels);
					
					Utilities.ADD_CashINAccount(50);
					CoinAnimate();
				}
			}
			
			// First win in the Training scene pays 50 coins once, guarded by its achievement key;
			// InHouseTraining works the same way below.
			if(Application.loadedLevelName=="Training")
			{
				if(PlayerPrefs.GetInt(Utilities.Ach_Training_Agility,0)==0)
				{
					PlayerPrefs.SetInt(Utilities.Ach_Training_Agility,1);
					
					Utilities.ADD_CashINAccount(50);
					CoinAnimate();
				}
			}
			if(Application.loadedLevelName=="InHouseTraining")
			{
				if(PlayerPrefs.GetInt(Utilities.Ach_Training_InHouse,0)==0)
				{
					PlayerPrefs.SetInt(Utilities.Ach_Training_InHouse,1);
					
					Utilities.ADD_CashINAccount(50);
					CoinAnimate();
				}
			}

			// Unlocking only moves forward: winning mission 3 with 3 unlocked stores 4, while
			// replaying mission 1 leaves the count as it is.
			if(UnLockedLevels < Utilities.MissionNumber+1)
			{
				UnLockedLevels=Utilities.MissionNumber+1;
				PlayerPrefs.SetInt("UnLockedLevels"+Utilities.Mode,UnLockedLevels);
			}
		}

		iTween.MoveTo(WinPanel.gameObject,iTween.Hash("y",0,"islocal",true,"easetype",iTween.EaseType.easeOutBack,"time",0.5f));
	}
	
	public void NextLevel()
	{
		// City's goal grows with the mission, so mission 4 needs 12 smashed objects; the scene
		// then reloads and Awake and Start read the new MissionNumber.
		if(Utilities.Mode=="City")
		{
			Utilities.MissionNumber +=1;
			Utilities.SmashableObjects=Utilities.MissionNumber*3;
		}
		if(Utilities.Mode=="Agility")
		{
			Utilities.MissionNumber +=1;
		}
		if(Utilities.Mode=="House")
		{
			Utilities.MissionNumber +=1;
		}

		LoadingPanel.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Home()
	{
		// Home, Levels and OtherLevel differ only in the flag that tells the MainMenu scene which
		// screen to open.
		Utilities.OpenLevels=false;
		LoadingPanel.SetActive(true);
		Application.LoadLevel("MainMenu");
	}	
	public void Levels()
	{
		Utilities.OpenLevels=true;
		LoadingPanel.SetActive(true);
		Application.LoadLevel("MainMenu");
	}

	public void OtherLevel()
	{
		Utilities.OpenMode=true;
		LoadingPanel.SetActive(true);
		Application.LoadLevel("MainMenu");
	}

	public void Lose(bool TimeOUT=false)
	{
		TIMEOUT=TimeOUT;

		// LevelLoseAd alternates 1 and 0, so an interstitial shows on every second loss.
		int AdCounter=PlayerPrefs.GetInt("LevelLoseAd",0);
		AdCounter=(AdCounter+1)%2;
		PlayerPrefs.SetInt("LevelLoseAd",AdCounter);
		if(AdCounter==0)
		{
			myAds.Interstitials();
		}

		Paused=true;
		
		PauseBtn.SetActive(false);

		// Hides every control set while the lose panel is up.
		if(Application.loadedLevelName!="Fun")
		{
			SmallerPetControlls.SetActive(false);
			TeenPetControlls.SetActive(false);
			AdultPetControlls.SetActive(false);
		}

		iTween.MoveTo(LosePanel.gameObject,iTween.Hash("y",0,"islocal",true,"easetype",iTween.EaseType.easeOutBack,"time",0.5f));
	}

	public void Revive()
	{


		myAds.RewardedVideo();

	}

	/// <summary>
	/// Refills only when the loss was a timeout or strength is at or below zero: the first assigned
	/// timer among GT, AGT, CT and HT gets INCTimer, which in GameTimer restores strength to its
	/// maximum. In every case play resumes and the lose and low-energy panels slide away to y 800.
	/// </summary>
	public void AdsSuccess()
	{
		if(TIMEOUT || Utilities.Get_Pet_CurrentStrength(Utilities.Get_CurrentPet())<=0)
		{
			//continue
			
			TIMEOUT=false;
			
			if(GT)
			{
				GT.INCTimer();
			}
			else if(AGT)
			{
				AGT.INCTimer();
			}
			else if(CT)
			{
				CT.INCTimer();
			}
			else if(HT)
			{
				HT.INCTimer();
			}

		}
		
		Resume();
		
		if(LosePanel)
		{
			iTween.MoveTo(LosePanel.gameObject,iTween.Hash("y",800,"islocal",true,"easetype",iTween.EaseType.easeOutBack,"time",0.1f));
		}
		if(LessEnergyPanel)
		{
			iTween.MoveTo(LessEnergyPanel.gameObject,iTween.Hash("y",800,"islocal",true,"easetype",iTween.EaseType.easeOutBack,"time",0.1f));
		}
	}




	/// <summary>
	/// True while the settings bar is open; MoreSettings flips it on each call.
	/// </summary>
	bool SettingsOpened=false;
	public GameObject SettingBar;

	public GameObject HelpBtn;
	public GameObject MusicBtn;
	public GameObject SoundBtn;
	
	/// <summary>
	/// Turns the three settings buttons back on once their slide-out has ended.
	/// </summary>
	void ActivateColliders()
	{
		HelpBtn.GetComponent<Collider>().enabled=true;
		MusicBtn.GetComponent<Collider>().enabled=true;
		SoundBtn.GetComponent<Collider>().enabled=true;
	}
	
	/// <summary>
	/// Closing disables the button colliders at once and cancels any pending ActivateColliders, so
	/// closing within 0.4 s cannot leave them enabled; opening enables them 0.4 s later, after the
	/// 0.3 s moves finish.
	/// </summary>
	public void MoreSettings()
	{
		if(SettingsOpened)
		{
			SettingsOpened=false;
			CancelInvoke("ActivateColliders");
			HelpBtn.GetComponent<Collider>().enabled=false;
			MusicBtn.GetComponent<Collider>().enabled=false;
			SoundBtn.GetComponent<Collider>().enabled=false;
			
			iTween.ScaleTo(SettingBar.gameObject,iTween.Hash("x",0f,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.5f)); 
			iTween.MoveTo(HelpBtn.gameObject,iTween.Hash("y",-334,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.3f));
			iTween.MoveTo(MusicBtn.gameObject,iTween.Hash("y",-334,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.3f));
			iTween.MoveTo(SoundBtn.gameObject,iTween.Hash("y",-334,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.3f));
		}
		else
		{
			SettingsOpened = true;
			
			// The bar scales to 1.2 on x and the buttons stack at y -104, -176 and -248, 72 apart;
			// closing gathers all three at -334.
			iTween.ScaleTo(SettingBar.gameObject,iTween.Hash("x",1.2f,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.2f)); 
			iTween.MoveTo(HelpBtn.gameObject,iTween.Hash("y",-104,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.3f));
			iTween.MoveTo(MusicBtn.gameObject,iTween.Hash("y",-176,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.3f));
			iTween.MoveTo(SoundBtn.gameObject,iTween.Hash("y",-248,"islocal",true,"easetype",iTween.EaseType.linear,"time",0.3f));
			
		
			Invoke("ActivateColliders",0.4f);
		}
	}
	
	public GameObject HelpPanel;
	/// <summary>
	/// OpenHelp and GotIT swap between the help and pause panels.
	/// </summary>
	public void OpenHelp()
	{
		HelpPanel.SetActive(true);
		PausePanel.SetActive(false);
	}
	public void GotIT()
	{
		PausePanel.SetActive(true);
		HelpPanel.SetActive(false);
	}
	
	/// <summary>
	/// Flips the stored Music flag, the OFF overlay and background playback together.
	/// </summary>
	public void Music()
	{
		if(PlayerPrefs.GetInt("Music", 1)==1)
		{
			PlayerPrefs.SetInt("Music",0);
			MusicBtn.transform.Find("OFF").gameObject.SetActive(true);
			
			S.Stop_Background();
			
		}
		else
		{
			PlayerPrefs.SetInt("Music",1);
			MusicBtn.transform.Find("OFF").gameObject.SetActive(false);
			S.Play_Background();
		}
	}
	public void Sound()
	{
		// Flips the stored Sound flag and its OFF overlay.
		if(PlayerPrefs.GetInt("Sound",1)==1)
		{
			PlayerPrefs.SetInt("Sound",0);
			SoundBtn.transform.Find("OFF").gameObject.SetActive(true);
			
			S.Stop_Background();
			
			
		}
		else
		{
			PlayerPrefs.SetInt("Sound",1);
			SoundBtn.transform.Find("OFF").gameObject.SetActive(false);
			S.Play_Background();
		}
	}


	//House
	public UILabel HBone;
	public UILabel HBall;
	public UILabel HFrisbee;
	
	
	
	/// <summary>
	/// Filled by Start in House mode from the mission tables.
	/// </summary>
	public int Total_HBone;
	public int Total_HBall;
	public int TOtal_HFrisbee;
	
	private int Collected_HBall;
	private int Collected_HBone;
	private int Collected_HFrisbee;
	
	public int HiddenObjects;
	/// <summary>
	/// Counts pickups of every kind toward HiddenObjects.
	/// </summary>
	private int HOCounter;
	public GameObject HiddenObjectsCompletePanle;
	
	/// <summary>
	/// Sorts by the sender's name: one containing Ball, else Bone; any other name counts as a
	/// frisbee.
	/// </summary>
	public void HiddenObjectCollected(string Sender)
	{
		if(Sender.Contains("Ball"))
		{
			Collected_HBall+=1;
			HBall.text=Collected_HBall+"/"+Total_HBall;
		}
		else if(Sender.Contains("Bone"))
		{
			Collected_HBone+=1;
			HBone.text=Collected_HBone+"/"+Total_HBone;
		}
		else
		{
			Collected_HFrisbee+=1;
			HFrisbee.text=Collected_HFrisbee+"/"+TOtal_HFrisbee;
		}
		
		HOCounter+=1;
		// With HiddenObjects at 6, the sixth pickup calls Win and then hides the controls.
		if(HOCounter>=HiddenObjects)
		{
			Win();
			if(Application.loadedLevelName!="Fun")
			{
				SmallerPetControlls.SetActive(false);
				TeenPetControlls.SetActive(false);
				AdultPetControlls.SetActive(false);
			}
		}
	}
	
	
	//City
	private int SmashedCounter;
	/// <summary>
	/// Coin effect prefab, spawned under CParent for each coin reward.
	/// </summary>
	public GameObject CoinAnim;
	public Transform CParent;
	/// <summary>
	/// Each smash pays 50 coins; with SmashableObjects at 6, the sixth smash calls Win.
	/// </summary>
	public void ObjectSmashed()
	{
		SmashedCounter+=1;
		
		CoinAnimate();
		
		Utilities.ADD_CashINAccount(50);
		
		if(SmashedCounter>=Utilities.SmashableObjects)
		{
			Win();
			if(Application.loadedLevelName!="Fun")
			{
				SmallerPetControlls.SetActive(false);
				TeenPetControlls.SetActive(false);
				AdultPetControlls.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Spawns a copy of CoinAnim and parents it to CParent.
	/// </summary>
	public void CoinAnimate()
	{
		GameObject TempObj=(GameObject)Instantiate(CoinAnim);
		TempObj.transform.parent=CParent;
	}
}
