/*
 * Runs the main menu scene of a pet game. It picks which age model of each pet to show, slides UI
 * panels in and out with iTween, and handles adopting, growing, naming, settings and mode choice.
 * Lasting data (pets, cash, names, prices, settings) is kept in Utilities and PlayerPrefs, while
 * this class holds only view state, chiefly CurrentPets and OpenedPanel. Awake picks the first
 * screen through ShowSetup or OpenMode, and button handlers then move between Menu, Store,
 * Details, NamePanel, ModePanel and the sub-panels until a scene load leaves the menu. Update
 * turns static purchase flags into cash; this class only reads and clears them.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// All four arrays are indexed by pet number minus one. CurrentPets[k] points at whichever of
	/// SmallestPets, TeenPets or AdultPets matches pet k+1's age, so code that moves "the current
	/// pet" acts on that age model.
	/// </summary>
	public GameObject[]		SmallestPets, TeenPets, AdultPets, CurrentPets;

	/// <summary>
	/// Static so it can be set without a reference to this instance; Update adds 1000 cash and
	/// clears it.
	/// </summary>
	public static bool				ExtremePurchase = false;

	
	#region GUIDesign

	public GameObject	Store, GrowPurchasePanel, Menu, Details, NamePanel, InAppPAnel;
	public UILabel		CashInAccount, CashInAccount2, GrowLogo;
	public UILabel[]	PetPrices, AdoptionButtonsLabels;

	public Sounds		S;

	/// <summary>
	/// Set when Play sends an unnamed pet to the name panel, so SetName calls Play again after the
	/// name is saved.
	/// </summary>
	private bool		FromRealStoreBtn;
	#endregion
	
	#region AddPaid
	public PurchasesStrategy 	PS;
	public Notify				N;
	public TestAds				myAds;
	/// <summary>
	/// Read by Update like ExtremePurchase: UltraPurchase adds 5000 cash and SuperPurchase adds
	/// 10000, each flag cleared when used.
	/// </summary>
	public static bool			UltraPurchase, SuperPurchase;
	#endregion
	
	#region DetailsPage

	public UILabel		NameDisplay, NameInput;
	
	public GameObject	BackButton, NameThePetBtn;

	public GameObject	IntroPanel;
	/// <summary>
	/// The panel most recently moved to local y 0. BackToMain, the in-app panel and the help intro
	/// move this panel away, so every method that opens a panel must update it.
	/// </summary>
	private GameObject	OpenedPanel;
	/// <summary>
	/// Each array needs at least five icons, because Specs switches icons on up to the count and
	/// then off from the count up to index 4.
	/// </summary>
	public GameObject[] Age,Strength,Speed;

	/// <summary>
	/// Tracks whether the settings bar is expanded; MoreSettings flips it on each press.
	/// </summary>
	private bool			SettingsOpened;
	public GameObject		SettingBtn, SettingBar, HelpBtn, MusicBtn,SoundBtn;
	#endregion
	
	#region ModePage

	public GameObject		ModePanel;
	/// <summary>
	/// Set when OpenMode has to ask for a name first, so SetName continues into OpenMode
	/// afterwards.
	/// </summary>
	private bool			FromPlayBtn;

	public GameObject TrainingPanel, LevelsPanel, EnvironmentPanel;
	#endregion
	
	public MoreAppsHandler	MAH;
	public GameObject LoadingPanel;

	private void Awake() 
	{
		
		// Pet numbers run from 1 to TotalPets. Each pet shows only the model matching its stored
		// age (1, 2 or 3); any other age leaves that CurrentPets slot as assigned in the scene and
		// activates nothing.
		for (int i = 1; i <= Utilities.TotalPets; i++) 
		{
			switch (Utilities.Get_Pet_Age(i)) {
				case 1:
					CurrentPets [i - 1] = SmallestPets [i - 1];
					SmallestPets [i - 1].SetActive (true);
					break;
				case 2:
					CurrentPets [i - 1] = TeenPets [i - 1];
					TeenPets [i - 1].SetActive (true);
					break;
				case 3:
					CurrentPets [i - 1] = AdultPets [i - 1];
					AdultPets [i - 1].SetActive (true);
					break;
			}
			
			// A pet already in the collection has its price label hidden, since it cannot be
			// bought again.
			if(Utilities.Is_InCollection(i)==1)
				PetPrices[i-1].gameObject.SetActive(false);
			
		}
		
		// OpenMode is a one-time request: it is cleared at once so it does not trigger again, and
		// the scene then opens straight on the mode panel rather than the normal start screen.
		if(Utilities.OpenMode)
		{
			Utilities.OpenMode=false;
			Menu.transform.localPosition = new Vector3(0,800,0);
			iTween.MoveTo(gameObject, iTween.Hash( "position",new Vector3(164.98f,6.73f,68.84f),
			                                      "islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			foreach(GameObject go in CurrentPets)
				go.GetComponent<IntroAnims>().StoreOpen();
			
			// Get_CurrentPet() returns a pet number, so minus one gives the array slot; this line
			// expects a pet to be adopted already.
			CurrentPets[Utilities.Get_CurrentPet()-1].transform.eulerAngles = new Vector3(0,140,0);
			CurrentPets[Utilities.Get_CurrentPet()-1].GetComponent<IntroAnims>().GotAdopted();
			
			// Indices 0 to 2 are hard-coded here and in many methods below, so the scene needs at
			// least three pets.
			CurrentPets[0].GetComponent<IntroAnims>().MoveOut();
			CurrentPets[1].GetComponent<IntroAnims>().MoveOut();
			CurrentPets[2].GetComponent<IntroAnims>().MoveOut();
			
			OpenMode();
		}
		else
			ShowSetup();
	}

	void Start () {
		// PlayerPrefs defaults to 1, so music and sound count as on until the player turns them
		// off; the OFF overlay child shows the saved state.
		if(PlayerPrefs.GetInt("Music",1)==1)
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
		// A current pet of 0 means none adopted yet. Price labels are only rewritten once one is,
		// because adopting the first pet changes the other prices.
		if(Utilities.Get_CurrentPet()!=0)
		{
			if(Utilities.Is_InCollection(1)==1)
				PetPrices[0].gameObject.SetActive(false);
			if(Utilities.Is_InCollection(2)==1)
				PetPrices[1].gameObject.SetActive(false);
			if(Utilities.Is_InCollection(3)==1)
				PetPrices[2].gameObject.SetActive(false);
			PetPrices[0].text = "$"+Utilities.get_Price(1);
			PetPrices[1].text = "$"+Utilities.get_Price(2);
			PetPrices[2].text = "$"+Utilities.get_Price(3);
		}
	}
	
	
	
	/// <summary>
	/// Picks the screen to show. With no pet adopted the Menu stays open; otherwise the camera
	/// moves, the adopted pet is turned and played, and either the levels panel (when
	/// Utilities.OpenLevels is set) or the details page opens.
	/// </summary>
	private void ShowSetup()
	{
		if(Utilities.Get_CurrentPet()==0)
		{
			OpenedPanel = Menu;
		}
		else
		{
			Menu.transform.localPosition = new Vector3(0,800,0);
			iTween.MoveTo(gameObject, iTween.Hash( "position",new Vector3(164.98f,6.73f,68.84f),
			                                      "islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			foreach(GameObject go in CurrentPets)
				go.GetComponent<IntroAnims>().StoreOpen();
			
			CurrentPets[Utilities.Get_CurrentPet()-1].transform.eulerAngles = new Vector3(0,140,0);
			CurrentPets[Utilities.Get_CurrentPet()-1].GetComponent<IntroAnims>().GotAdopted();
			
			// Utilities.OpenLevels is read but not cleared here, so it keeps sending the menu to
			// the levels panel while it stays set.
			if(Utilities.OpenLevels)
			{
				CurrentPets[0].GetComponent<IntroAnims>().MoveOut();
				CurrentPets[1].GetComponent<IntroAnims>().MoveOut();
				CurrentPets[2].GetComponent<IntroAnims>().MoveOut();
				OpenLevelsPanel();
				OpenedPanel = LevelsPanel;
			}
			else
			{
				OpenDetails();
				OpenedPanel = Details;
			}
		}
	}


	void Update()
	{
			// The else-if chain handles at most one flag per frame; if two are set, the second is
			// used on the next frame.
			if(ExtremePurchase)
			{
				ExtremePurchase=false;
				Utilities.ADD_CashINAccount(1000);
				CashInAccount.text = ""+Utilities.GET_CashINAccount();
			}
			else if(UltraPurchase)
			{
				UltraPurchase=false;
				Utilities.ADD_CashINAccount(5000);
				CashInAccount.text = ""+Utilities.GET_CashINAccount();
			}
			else if(SuperPurchase)
			{
				SuperPurchase=false;
				Utilities.ADD_CashINAccount(10000);
				CashInAccount.text = ""+Utilities.GET_CashINAccount();
			}
	}

	/// <summary>
	/// Moves the open panel to y 800 and shows the in-app panel; CancelInAppPurchases reverses
	/// this. Both need OpenedPanel to be set.
	/// </summary>
	public void OpenInAppPurchases()
	{
		iTween.MoveTo(OpenedPanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		InAppPAnel.SetActive(true);
	}
	public void CancelInAppPurchases()
	{
		iTween.MoveTo(OpenedPanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		InAppPAnel.SetActive(false);
	}

	#region PRESS_Buttons
	/// <summary>
	/// Opens the store. An adopted pet that still has the default name is sent to the name panel
	/// first, and SetName calls Play again once a name is saved.
	/// </summary>
	public void Play()
	{
		if( Utilities.Get_CurrentPet()!=0 && Utilities.Get_Pet_Name(Utilities.Get_CurrentPet())==Utilities.DefaultName)
		{
			FromRealStoreBtn = true;
			OpenNamePanel();
			return;
		}
		SettingBar.SetActive(false);
		MusicBtn.SetActive(false);
		SoundBtn.SetActive(false);
		HelpBtn.SetActive(false);
		SettingBtn.SetActive(false);
		
		// The label text is the state the AdoptMe_Puppy methods check: "Grow" means owned and
		// opens the grow view, "Adopt Me" means a purchase. The store heading changes to "Store"
		// if any pet is owned.
		if(Utilities.Is_InCollection(1)==1)
		{
			AdoptionButtonsLabels[0].text = "Grow";
			GrowLogo.text= "Store";
		}
		else
		{
			AdoptionButtonsLabels[0].text = "Adopt Me";
		}
		if(Utilities.Is_InCollection(2)==1)
		{
			AdoptionButtonsLabels[1].text = "Grow";
			GrowLogo.text= "Store";
		}
		else
		{
			AdoptionButtonsLabels[1].text = "Adopt Me";
		}
		if(Utilities.Is_InCollection(3)==1)
		{
			AdoptionButtonsLabels[2].text = "Grow";
			GrowLogo.text= "Store";
		}
		else
		{
			AdoptionButtonsLabels[2].text = "Adopt Me";
		}

		// The adoption buttons come back on after 1.2 s, just after the 1.0 s panel tweens end, so
		// presses cannot land mid-slide.
		Invoke("EnableButtons",1.2f);
		
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		iTween.MoveTo(gameObject, iTween.Hash( "position",new Vector3(164.98f,6.73f,68.84f),
		                                      "islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		
		iTween.MoveTo(Details.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(Store.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		OpenedPanel=Store;
		
		
		iTween.MoveTo(Menu.gameObject,iTween.Hash("y", -800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		
		foreach(GameObject go in CurrentPets)
			go.GetComponent<IntroAnims>().StoreOpen();
	}

	/// <summary>
	/// The UIButton sits on the parent of each label, so the buttons are reached through the
	/// labels.
	/// </summary>
	private void EnableButtons()
	{
		AdoptionButtonsLabels[0].transform.parent.GetComponent<UIButton>().enabled=true;
		AdoptionButtonsLabels[1].transform.parent.GetComponent<UIButton>().enabled=true;
		AdoptionButtonsLabels[2].transform.parent.GetComponent<UIButton>().enabled=true;
	}
	private void DisableButtons()
	{
		AdoptionButtonsLabels[0].transform.parent.GetComponent<UIButton>().enabled=false;
		AdoptionButtonsLabels[1].transform.parent.GetComponent<UIButton>().enabled=false;
		AdoptionButtonsLabels[2].transform.parent.GetComponent<UIButton>().enabled=false;
	}

	/// <summary>
	/// Sends every pet model of every age off camera before Play reopens the store, so models shown
	/// for the grow view do not stay in place.
	/// </summary>
	public void BackFromGrowing()
	{
		for(int i=0;i<Utilities.TotalPets;i++)
		{
			CurrentPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
			SmallestPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
			TeenPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
			AdultPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
		}
		
		
		Play();
		iTween.MoveTo(GrowPurchasePanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
	}
	
	
	/// <summary>
	/// With no pet adopted, this returns to the Menu and tells each pet the store closed. Otherwise
	/// it shows only the adopted pet's current model and rebuilds the screen with ShowSetup.
	/// </summary>
	public void BackFromAdopt()
	{
		if(Utilities.Get_CurrentPet()==0)
		{
			iTween.MoveTo(gameObject, iTween.Hash( "position",new Vector3(164.62f,7.5f,67.97f),
			                                      "islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			
			iTween.MoveTo(Store.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			iTween.MoveTo(Menu.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			
			OpenedPanel = Menu;
			foreach(GameObject go in CurrentPets)
				go.GetComponent<IntroAnims>().StoreClosed();
		}
		else
		{
			DisableButtons();
			iTween.MoveTo(GrowPurchasePanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			
			CurrentPets[Utilities.Get_CurrentPet()-1].transform.eulerAngles = new Vector3(0,140,0);
			CurrentPets[Utilities.Get_CurrentPet()-1].GetComponent<IntroAnims>().GotAdopted();
			
			for(int i=0;i<Utilities.TotalPets;i++)
			{
				if(i!=Utilities.Get_CurrentPet()-1)
					CurrentPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
				// Objects are compared by reference, so the age model that is the current pet
				// stays visible while the other two models and all other pets move out.
				if(SmallestPets[i] != CurrentPets[Utilities.Get_CurrentPet()-1])
					SmallestPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
				if(TeenPets[i] != CurrentPets[Utilities.Get_CurrentPet()-1])
					TeenPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
				if(AdultPets[i] != CurrentPets[Utilities.Get_CurrentPet()-1])
					AdultPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
			}
			ShowSetup();
		}
	}
	
	
	/// <summary>
	/// Moves the open panel to y 800 and Details to y 0, then ShowSetup picks the screen again from
	/// the stored pet state.
	/// </summary>
	public void BackToMain()
	{
		iTween.MoveTo(OpenedPanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(Details.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		ShowSetup();
	}
	
	/// <summary>
	/// Handles pet 1's store button. PetPrices, labels and model arrays use slot 0 for pet 1;
	/// AdoptMe_Puppy2 and AdoptMe_Puppy3 repeat this with their own slots and price fields.
	/// </summary>
	public void AdoptMe_Puppy1()
	{
		// Any label other than "Adopt Me" means the pet is owned, so this opens the grow view. It
		// shows the pet's current model and its two other age models, and moves pets 2 and 3 away.
		if(AdoptionButtonsLabels[0].text != "Adopt Me")
		{
			DisableButtons();
			
			if(Utilities.Get_Pet_Age(1)==1)
			{
				TeenPets[0].GetComponent<IntroAnims>().ShowForGrow();
				AdultPets[0].GetComponent<IntroAnims>().ShowForGrow();
			}
			else if(Utilities.Get_Pet_Age(1)==2)
			{
				SmallestPets[0].GetComponent<IntroAnims>().ShowForGrow();
				AdultPets[0].GetComponent<IntroAnims>().ShowForGrow();
			}
			else 
			{
				SmallestPets[0].GetComponent<IntroAnims>().ShowForGrow();
				TeenPets[0].GetComponent<IntroAnims>().ShowForGrow();
			}
			CurrentPets[0].GetComponent<IntroAnims>().ShowForGrow();
			CurrentPets[1].GetComponent<IntroAnims>().MoveOutSideCamera();
			CurrentPets[2].GetComponent<IntroAnims>().MoveOutSideCamera();

			iTween.MoveTo(Store.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			iTween.MoveTo(GrowPurchasePanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			OpenedPanel=GrowPurchasePanel;
			
			PS.SetUP(1);
		}
		else if(Utilities.GET_CashINAccount() >=  Utilities.Puppy1_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Puppy1_Price);
			CashInAccount.text = ""+Utilities.GET_CashINAccount();
			// The first adoption makes this the current pet and sets both other prices to 1000,
			// saved through set_Price and shown on their labels. The other two pets move to one
			// fixed world position and the details page opens.
			if(Utilities.Get_CurrentPet()==0)
			{
				Utilities.Set_CurrentPet(1);
				Utilities.Puppy2_Price = 1000;
				Utilities.Puppy3_Price = 1000;
				Utilities.set_Price(2,Utilities.Puppy2_Price);
				Utilities.set_Price(3,Utilities.Puppy3_Price);
				PetPrices[1].text = "$"+Utilities.Puppy2_Price;
				PetPrices[2].text = "$"+Utilities.Puppy3_Price;
				CurrentPets[0].transform.eulerAngles = new Vector3(0,140,0);
				CurrentPets[0].GetComponent<IntroAnims>().GotAdopted();
				
				iTween.MoveTo(CurrentPets[1].gameObject,iTween.Hash("position",new Vector3(162.8f,6.4f,68.7f),
				                                                    "islocal",false, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
				iTween.MoveTo(CurrentPets[2].gameObject,iTween.Hash("position",new Vector3(162.8f, 6.4f, 68.7f),
				                                                    "islocal",false, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
				
				OpenDetails();
			}
			else
			{
				// For later adoptions, the pet joins the collection and its button switches to
				// "Grow".
				Utilities.Set_InCollection(1);
				AdoptionButtonsLabels[0].text = "Grow";
			}
			
			// Runs after both branches, so the price label of a bought pet is hidden at once, just
			// as Awake hides it on the next load.
			PetPrices[0].gameObject.SetActive(false);
		}
		else
		{
			N.gameObject.SetActive(true);
			N.NotifyText("LessCash");
		}
	}

	/// <summary>
	/// Same flow as AdoptMe_Puppy1 for pet 2, using slot 1 and Puppy2_Price; a first adoption
	/// resets the prices of pets 1 and 3.
	/// </summary>
	public void AdoptMe_Puppy2()
	{
		if(AdoptionButtonsLabels[1].text != "Adopt Me")
		{
			DisableButtons();
			if(Utilities.Get_Pet_Age(2)==1)
			{
				TeenPets[1].GetComponent<IntroAnims>().ShowForGrow();
				AdultPets[1].GetComponent<IntroAnims>().ShowForGrow();
			}
			else if(Utilities.Get_Pet_Age(2)==2)
			{
				SmallestPets[1].GetComponent<IntroAnims>().ShowForGrow();
				AdultPets[1].GetComponent<IntroAnims>().ShowForGrow();
			}
			else 
			{
				SmallestPets[1].GetComponent<IntroAnims>().ShowForGrow();
				TeenPets[1].GetComponent<IntroAnims>().ShowForGrow();
			}
			CurrentPets[1].GetComponent<IntroAnims>().ShowForGrow();
			CurrentPets[0].GetComponent<IntroAnims>().MoveOutSideCamera();
			CurrentPets[2].GetComponent<IntroAnims>().MoveOutSideCamera();
			
			iTween.MoveTo(Store.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			iTween.MoveTo(GrowPurchasePanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			OpenedPanel=GrowPurchasePanel;
			
			PS.SetUP(2);
		}
		else if(Utilities.GET_CashINAccount() >=  Utilities.Puppy2_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Puppy2_Price);
			CashInAccount.text = ""+Utilities.GET_CashINAccount();
			
			if(Utilities.Get_CurrentPet()==0)
			{
				Utilities.Set_CurrentPet(2);
				Utilities.Puppy1_Price = 1000;
				Utilities.Puppy3_Price = 1000;
				Utilities.set_Price(1,Utilities.Puppy1_Price);
				Utilities.set_Price(3,Utilities.Puppy3_Price);
				PetPrices[0].text = "$"+Utilities.Puppy1_Price;
				PetPrices[2].text = "$"+Utilities.Puppy3_Price;
				CurrentPets[1].transform.eulerAngles = new Vector3(0,140,0);
				CurrentPets[1].GetComponent<IntroAnims>().GotAdopted();
				
				iTween.MoveTo(CurrentPets[0].gameObject,iTween.Hash("position",new Vector3(162.8f,6.4f,68.7f),
				                                                    "islocal",false, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
				iTween.MoveTo(CurrentPets[2].gameObject,iTween.Hash("position",new Vector3(162.8f, 6.4f, 68.7f),
				                                                    "islocal",false, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
				OpenDetails();
			}
			else
			{
				Utilities.Set_InCollection(2);
				AdoptionButtonsLabels[1].text = "Grow";
			}
			
			PetPrices[1].gameObject.SetActive(false);
		}
		else
		{
			N.gameObject.SetActive(true);
			N.NotifyText("LessCash");
		}
	}

	/// <summary>
	/// Same flow as AdoptMe_Puppy1 for pet 3, using slot 2 and Puppy3_Price; a first adoption
	/// resets the prices of pets 1 and 2.
	/// </summary>
	public void AdoptMe_Puppy3()
	{
		if(AdoptionButtonsLabels[2].text != "Adopt Me")
		{
			DisableButtons();
			
			if(Utilities.Get_Pet_Age(3)==1)
			{
				TeenPets[2].GetComponent<IntroAnims>().ShowForGrow();
				AdultPets[2].GetComponent<IntroAnims>().ShowForGrow();
			}
			else if(Utilities.Get_Pet_Age(3)==2)
			{
				SmallestPets[2].GetComponent<IntroAnims>().ShowForGrow();
				AdultPets[2].GetComponent<IntroAnims>().ShowForGrow();
			}
			else 
			{
				SmallestPets[2].GetComponent<IntroAnims>().ShowForGrow();
				TeenPets[2].GetComponent<IntroAnims>().ShowForGrow();
			}
			CurrentPets[2].GetComponent<IntroAnims>().ShowForGrow();
			CurrentPets[1].GetComponent<IntroAnims>().MoveOutSideCamera();
			CurrentPets[0].GetComponent<IntroAnims>().MoveOutSideCamera();
			
			iTween.MoveTo(Store.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			iTween.MoveTo(GrowPurchasePanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			OpenedPanel=GrowPurchasePanel;
			
			PS.SetUP(3);
		}
		else if(Utilities.GET_CashINAccount() >=  Utilities.Puppy3_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Puppy3_Price);
			CashInAccount.text = ""+Utilities.GET_CashINAccount();
			
			if(Utilities.Get_CurrentPet()==0)
			{
				Utilities.Set_CurrentPet(3);
				Utilities.Puppy1_Price = 1000;
				Utilities.Puppy2_Price = 1000;
				Utilities.set_Price(1,Utilities.Puppy1_Price);
				Utilities.set_Price(2,Utilities.Puppy2_Price);
				PetPrices[0].text = "$"+Utilities.Puppy1_Price;
				PetPrices[1].text = "$"+Utilities.Puppy2_Price;
				CurrentPets[2].transform.eulerAngles = new Vector3(0,140,0);
				CurrentPets[2].GetComponent<IntroAnims>().GotAdopted();
				iTween.MoveTo(CurrentPets[1].gameObject,iTween.Hash("position",new Vector3(162.8f,6.4f,68.7f),
				                                                    "islocal",false, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
				iTween.MoveTo(CurrentPets[0].gameObject,iTween.Hash("position",new Vector3(162.8f, 6.4f, 68.7f),
				                                                    "islocal",false, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
				OpenDetails();
			}
			else
			{
				Utilities.Set_InCollection(3);
				AdoptionButtonsLabels[2].text = "Grow";
			}
			
			PetPrices[2].gameObject.SetActive(false);
		}
		else
		{
			N.gameObject.SetActive(true);
			N.NotifyText("LessCash");
		}
	}
	
	
	/// <summary>
	/// Refreshes both cash labels and remaps CurrentPets to each pet's stored age. Unlike Awake, no
	/// models are activated here.
	/// </summary>
	public void GrowSuccess()
	{
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		CashInAccount2.text = ""+Utilities.GET_CashINAccount();
		
		for(int i=1;i<=Utilities.TotalPets;i++)
		{
			switch (Utilities.Get_Pet_Age(i)) 
			{
			case 1:
				CurrentPets[i-1] = SmallestPets[i-1];
				break;
			case 2:
				CurrentPets[i-1] = TeenPets[i-1];
				// The teen and adult achievement keys are written only while still 0, so the first
				// pet to reach that age sets them and later growth leaves them unchanged.
				if(PlayerPrefs.GetInt(Utilities.Ach_Teen,0)==0)
				{
					PlayerPrefs.SetInt(Utilities.Ach_Teen,1);
				}
				break;
			case 3:
				CurrentPets[i-1] = AdultPets[i-1];
				if(PlayerPrefs.GetInt(Utilities.Ach_Adult,0)==0)
				{
					PlayerPrefs.SetInt(Utilities.Ach_Adult,1);
				}
				break;
			}
		}
	}
	
	public void PurchaseFail()
	{
		N.gameObject.SetActive(true);
		N.NotifyText("LessCash");
	}

	#region RV

	public void WatchAdForCash()
	{
		myAds.RewardedVideo();
	}

	/// <summary>
	/// A finished rewarded video adds 300 cash and updates both cash labels.
	/// </summary>
	public void AdsSuccess()
	{
		Utilities.ADD_CashINAccount (300);
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		CashInAccount2.text = ""+Utilities.GET_CashINAccount();
	}
	
	#endregion

	#endregion

	#region NAME_PET

	/// <summary>
	/// Slides the name panel in and Details out, and hides the back button until CancelName
	/// restores it.
	/// </summary>
	public void OpenNamePanel()
	{
		iTween.MoveTo(NamePanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(Details.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		BackButton.SetActive(false);
	}
	/// <summary>
	/// Saves the typed name, closes the name panel, then continues whichever flow opened it. Each
	/// flag is cleared before its continuation runs, so if Play or OpenMode sends the player back
	/// here, the same flag is set again.
	/// </summary>
	public void SetName()
	{
		NameDisplay.text = NameInput.text;
		Utilities.Set_Pet_Name(NameInput.text);
		CancelName();
		
		if(FromPlayBtn)
		{
			FromPlayBtn=false;
			OpenMode();
		}
		if(FromRealStoreBtn)
		{
			FromRealStoreBtn=false;
			Play();
		}
	}
	public void CancelName()
	{
		iTween.MoveTo(Details.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(NamePanel.gameObject,iTween.Hash("y", -800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		BackButton.SetActive(true);
	}

	#endregion

	#region DETAILS

	/// <summary>
	/// Shows the details page with the settings controls, sends all three pets out, swaps Store for
	/// Details, and fills the stat icons and name for the current pet.
	/// </summary>
	private void OpenDetails()
	{
		DisableButtons();
		SettingBar.SetActive(true);
		MusicBtn.SetActive(true);
		SoundBtn.SetActive(true);
		HelpBtn.SetActive(true);
		SettingBtn.SetActive(true);

		CurrentPets[0].GetComponent<IntroAnims>().MoveOut();
		CurrentPets[1].GetComponent<IntroAnims>().MoveOut();
		CurrentPets[2].GetComponent<IntroAnims>().MoveOut();
		
		iTween.MoveTo(Store.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(Details.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		OpenedPanel=Details;
		Specs();
		NameDisplay.text = ""+Utilities.Get_Pet_Name(Utilities.Get_CurrentPet());
	}

	public void OpenIntro()
	{
		IntroPanel.SetActive(true);
		SettingBtn.SetActive(false);
		// The help panel gets the panel being hidden, and that panel slides out over 0.5 s instead
		// of the usual 1.0 s.
		IntroPanel.GetComponent<Intro>().OpeningPanel(OpenedPanel);
		iTween.MoveTo(OpenedPanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",0.5f));
	}
	private void Specs()
	{
		// Age icons grow faster than age: age 1 gives 1 icon, age 2 gives 3 and age 3 gives 5.
		int icons = Utilities.Get_Pet_Age(Utilities.Get_CurrentPet());
		if(icons==2)
			icons+=1;
		else if(icons==3)
			icons+=2;

		for(int n=0;n<icons;n++)
			Age[n].SetActive(true);

		if(icons<5)
		{
			for(int n=icons;n<5;n++)
				Age[n].SetActive(false);
		}

		// Strength icons are max strength divided by 10 (integer division), with 3 raised to 4.
		// Example: 25 gives 2, 30 gives 4 and 40 also gives 4.
		icons = Utilities.Get_Pet_MAXStrength(Utilities.Get_CurrentPet())/10;
		if(icons==3)
			icons+=1;

		for(int n=0;n<icons;n++)
			Strength[n].SetActive(true);

		if(icons<5)
		{
			for(int n=icons;n<5;n++)
				Strength[n].SetActive(false);
		}


		// Speed is used as the icon count directly; the loops below expect it to be between 0 and
		// 5.
		icons = Utilities.Get_Pet_Speed (Utilities.Get_CurrentPet ());
		
		for(int n=0;n<icons;n++)
			Speed[n].SetActive(true);	
		
		if(icons<5)	
		{
			for(int n=icons;n<5;n++)
				Speed[n].SetActive(false);	
		}
	}

	public void MoreSettings()
	{
		if(SettingsOpened)
		{
			SettingsOpened=false;

			// Closing cancels any ActivateColliders still pending from a quick open, so the
			// collapsed buttons cannot be switched back on after the bar closes.
			CancelInvoke("ActivateColliders");

			iTween.ScaleTo(SettingBar.gameObject,iTween.Hash("x",0f, "islocal",true, "easetype",iTween.EaseType.linear, "time",0.5f));
			iTween.MoveTo(HelpBtn.gameObject,iTween.Hash("y", -334,"islocal",true, "easetype",iTween.EaseType.linear, "time",0.3f));
			iTween.MoveTo(MusicBtn.gameObject,iTween.Hash("y", -334,"islocal",true, "easetype",iTween.EaseType.linear, "time",0.3f));
			iTween.MoveTo(SoundBtn.gameObject,iTween.Hash("y", -334,"islocal",true, "easetype",iTween.EaseType.linear, "time",0.3f));
			
			HelpBtn.GetComponent<Collider>().enabled=false;
			MusicBtn.GetComponent<Collider>().enabled=false;
			SoundBtn.GetComponent<Collider>().enabled=false;
		}
		else
		{
			Debug.Log("OPEN");
			SettingsOpened=true;
			
			iTween.ScaleTo(SettingBar.gameObject,iTween.Hash("x",1.2f, "islocal",true, "easetype",iTween.EaseType.linear, "time",0.2f));
			// When open, the three buttons are spaced 72 units apart (-104, -176, -248); when
			// closed, all three share y -334.
			iTween.MoveTo(HelpBtn.gameObject,iTween.Hash("y", -104,"islocal",true, "easetype",iTween.EaseType.linear, "time",0.3f));
			iTween.MoveTo(MusicBtn.gameObject,iTween.Hash("y", -176,"islocal",true, "easetype",iTween.EaseType.linear, "time",0.3f));
			iTween.MoveTo(SoundBtn.gameObject,iTween.Hash("y", -248,"islocal",true, "easetype",iTween.EaseType.linear, "time",0.3f));
			
			// Colliders are enabled 0.4 s later, after the 0.3 s move tweens finish, so the
			// buttons only take presses once in place.
			Invoke("ActivateColliders",0.4f);
		}
	}

	void ActivateColliders()
	{
		HelpBtn.GetComponent<Collider>().enabled=true;
		MusicBtn.GetComponent<Collider>().enabled=true;
		SoundBtn.GetComponent<Collider>().enabled=true;
	}

	/// <summary>
	/// Flips the saved Music flag, the OFF overlay and background playback together, so all three
	/// stay in step.
	/// </summary>
	public void Music()
	{
		if(PlayerPrefs.GetInt("Music",1)==1)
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

	/// <summary>
	/// Flips the saved Sound flag and its OFF overlay in the same way Music does.
	/// </summary>
	public void Sound()
	{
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



	#endregion
	
	#region MODES
	
	/// <summary>
	/// Opens mode selection for the current pet, or the name panel first if the pet still has the
	/// default name. After naming, SetName calls this again.
	/// </summary>
	public void OpenMode()
	{
		DisableButtons();
		if(Utilities.Get_Pet_Name(Utilities.Get_CurrentPet())==Utilities.DefaultName)
		{
			FromPlayBtn=true;
			OpenNamePanel();
		}
		else
		{
			// Details and the grow panel are moved away, and only the current pet's active age
			// model stays on screen.
			iTween.MoveTo(Details.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			iTween.MoveTo(GrowPurchasePanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			CurrentPets[Utilities.Get_CurrentPet()-1].transform.eulerAngles = new Vector3(0,140,0);
			CurrentPets[Utilities.Get_CurrentPet()-1].GetComponent<IntroAnims>().GotAdopted();

			for(int i=0;i<Utilities.TotalPets;i++)
			{
				if(i!=Utilities.Get_CurrentPet()-1)
					CurrentPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
				if(SmallestPets[i] != CurrentPets[Utilities.Get_CurrentPet()-1])
					SmallestPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
				if(TeenPets[i] != CurrentPets[Utilities.Get_CurrentPet()-1])
					TeenPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
				if(AdultPets[i] != CurrentPets[Utilities.Get_CurrentPet()-1])
					AdultPets[i].GetComponent<IntroAnims>().MoveOutSideCamera();
			}

			iTween.MoveTo(ModePanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
			OpenedPanel = ModePanel;
		}
	}

	#region TRaining_Mode

	public void OpenTrainingPanel()
	{
		iTween.MoveTo(ModePanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(TrainingPanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		OpenedPanel = TrainingPanel;
	}

	public void Agility_Training()
	{
		// Training scenes run with an empty Mode. The loading panel is turned on before the scene
		// load starts.
		Utilities.Mode = string.Empty;
		LoadingPanel.SetActive(true);
		Application.LoadLevel("Training");
	}
	public void InHouse_Training()
	{
		Utilities.Mode = string.Empty;
		LoadingPanel.SetActive(true);
		Application.LoadLevel("InHouseTraining");
	}

	#endregion

	#region Levels_Mode

	public void OpenEnvironmentPanel()
	{
		iTween.MoveTo(ModePanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(EnvironmentPanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		OpenedPanel = EnvironmentPanel;
	}

	/// <summary>
	/// Moves all three sub-panels to y 800 whichever one is open, then brings ModePanel back and
	/// records it as open.
	/// </summary>
	public void BackFromLevels_Environment()
	{
		iTween.MoveTo(ModePanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(LevelsPanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(EnvironmentPanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(TrainingPanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		OpenedPanel = ModePanel;
	}

	public void PlayLevel_InHouse()
	{
		// Mode is set before OpenLevelsPanel, so it is already in place when
		// LevelsButton.OpenLevels runs.
		Utilities.Mode = "House";
		OpenLevelsPanel();
	}

	public void PlayLevel_Agility()
	{
		Utilities.Mode = "Agility";
		OpenLevelsPanel();
	}
	public void PlayLevel_City()
	{
		Utilities.Mode = "City";
		OpenLevelsPanel();
	}
	/// <summary>
	/// Swaps the environment panel for the levels panel, records it as open, and has its
	/// LevelsButton set up the level buttons.
	/// </summary>
	public void OpenLevelsPanel()
	{
		iTween.MoveTo(EnvironmentPanel.gameObject,iTween.Hash("y", 800,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		iTween.MoveTo(LevelsPanel.gameObject,iTween.Hash("y", 0,"islocal",true, "easetype",iTween.EaseType.easeOutBack, "time",1.0f));
		OpenedPanel = LevelsPanel;
		LevelsPanel.GetComponent<LevelsButton>().OpenLevels();
	}


	public void PlayLevel_Fun_Park()
	{
		// Like the training scenes, the fun park loads with an empty Mode.
		Utilities.Mode = string.Empty;
		LoadingPanel.SetActive(true);
		Application.LoadLevel("Fun");
	}

	#endregion

	#endregion
}
