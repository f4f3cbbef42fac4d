/*
 * Runs the in-game shop for the pet's food bowls, houses, leashes and fetch toys, spending the
 * balance held by Utilities and saving ownership in PlayerPrefs. Each category opener calls
 * GM.Pause_withoutPanel and slides its panel in. Each buy method checks ownership or balance,
 * withdraws cash, slides the panel out through RemovePanel (which calls GM.Resume_withoutPanel)
 * and then spawns or equips the item. Houses and leashes are bought once and kept under keys
 * House1-3 and Leashe1-3, so their price tags are hidden on Start; food and fetch items are paid
 * for on every use. A failed buy leaves the panel open and shakes the matching price tag.
 */
using UnityEngine;

public class ItemsGenerator : MonoBehaviour
{
    public GameManager GM;
	/// <summary>
	/// Bowl prefabs; index 0 to 2 are spawned by Food_1 to Food_3.
	/// </summary>
	public GameObject[] FoodBowls;
	public GameObject FoodPanel;
	/// <summary>
	/// House prefabs; index 0 to 2 are spawned by Sleep_1 to Sleep_3.
	/// </summary>
	public GameObject[] Houses;
	public GameObject HousePanel;
	public GameObject LeashPanel;
	public GameObject[] FetchObjects;
	public GameObject FetchPanel;
	public PuppyInteractions PI;
	/// <summary>
	/// Price tag objects, index 0 to 2 for items 1 to 3 of each category. Tags of owned houses and
	/// leashes are deactivated, and a failed buy shakes the tag.
	/// </summary>
	public GameObject[] HousePrices;
	public GameObject[] FetchPrices;
	public GameObject[] LeashPrices;
	public GameObject[] FoodPrices;
	/// <summary>
	/// Slid in by the Fetch buys when strength is too low; hidden again by Back_FromItems.
	/// </summary>
	public GameObject EnergyPrompt;
	
	public ObjectThrow OT;
	//Cash
	public UILabel EnergyPromptText;
	/// <summary>
	/// Refreshed by UpdateCash after every withdrawal and once on Start.
	/// </summary>
	public UILabel CashInAcc;

	public GameTimer GT;
	
	// Use this for initialization
	void Start () 
	{
		// The current pet's number is appended, so each pet has its own strength entry.
		string PetKey = "CurrentDog" + Utilities.Get_CurrentPet();
		
		// Overwrites the saved strength of the current pet with 10 on every Start.
		PlayerPrefs.SetInt(PetKey + "CurrentStrength", 10);
		
		
		UpdateCash();
		
		Disable_PriceTags();
		
		// Looked up by the object name Puppy1, so the scene needs such an object carrying a
		// PuppyInteractions component.
		PI = GameObject.Find("Puppy1").GetComponent<PuppyInteractions>();
			
		
		
		// Any saved value above zero counts as owned.
		if(PlayerPrefs.GetInt("House1",0) > 0)
		{
			HousePrices[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("House2",0) > 0)
		{
			HousePrices[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("House3",0) > 0)
		{
			HousePrices[2].SetActive(false);
		}
		
		
		
		if(PlayerPrefs.GetInt("Leashe1",0) > 0)
		{
			LeashPrices[0].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Leashe2",0) > 0)
		{
			LeashPrices[1].SetActive(false);
		}
		if(PlayerPrefs.GetInt("Leashe3",0) > 0)
		{
			LeashPrices[2].SetActive(false);
		}
	}

	
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Hides tags for owned items and re-equips the saved collar. LeashInUse 1 to 3 maps to
	/// MyCollars index 0 to 2, and 0 (nothing saved) activates none. Houses test != 0 while leashes
	/// test &gt; 0; the two tests differ only for negative saved values.
	/// </summary>
	void Disable_PriceTags()
	{
		if(PlayerPrefs.GetInt("House1",0) != 0)
		{HousePrices[0].SetActive(false);}
		if(PlayerPrefs.GetInt("House2",0) != 0)
		{HousePrices[1].SetActive(false);}
		if(PlayerPrefs.GetInt("House3",0) != 0)
		{HousePrices[2].SetActive(false);}
		
		if(PlayerPrefs.GetInt("Leashe1",0) > 0)
		{LeashPrices[0].SetActive(false);}
		if(PlayerPrefs.GetInt("Leashe2",0) > 0)
		{LeashPrices[1].SetActive(false);}
		if(PlayerPrefs.GetInt("Leashe3",0) > 0)
		{LeashPrices[2].SetActive(false);}
		
		
		if(PlayerPrefs.GetInt("LeashInUse", 0) == 1)
		{
			PI.MyCollars[0].SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LeashInUse", 0) == 2)
		{
			PI.MyCollars[1].SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LeashInUse", 0) == 3)
		{
			PI.MyCollars[2].SetActive(true);
		}
		
	}
	
	//*********************************************************************PANELS*********************************************************************
	public void Fetch()
	{
	    
        // Every panel opener pairs this call with Resume_withoutPanel in RemovePanel, so the game
        // stays paused until a buy succeeds or Back_FromItems runs.
        GM.Pause_withoutPanel();
	    
		// Slides the panel to local y 0 over 0.5 s; RemovePanel sends it back to y 800.
		iTween.MoveTo(FetchPanel.gameObject, iTween.Hash("y", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
	}
	
	public void Fetch_1()
	{
		
		// Strength is checked before cash, so a tired pet costs nothing: the panel closes,
		// GM.TIMEOUT is set and the energy prompt slides in instead.
		if(LessStrengthThanRequired())
		{
			RemovePanel(FetchPanel);
			GM.TIMEOUT = true;
			iTween.MoveTo(EnergyPrompt.gameObject, iTween.Hash("y", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
			return;
		}
		
		if(Utilities.GET_CashINAccount() >= Utilities.Fetch1_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Fetch1_Price);
			UpdateCash();
			RemovePanel(FetchPanel);
			// Clears any fetch object or food bowl already in the scene, which also stops earlier
			// spawning, before spawn type 1 starts.
			RemoveOtherItems();
			OT.StartSpawning(1);

		}
		else
		{iTween.ShakeScale(FetchPrices[0].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
	}
	/// <summary>
	/// Same flow as Fetch_1, with Fetch2_Price, tag index 1 and spawn type 2.
	/// </summary>
	public void Fetch_2()
	{
		
		if(LessStrengthThanRequired())
		{
			RemovePanel(FetchPanel);
			GM.TIMEOUT = true;
			iTween.MoveTo(EnergyPrompt.gameObject, iTween.Hash("y", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
			return;
		}
		
		if(Utilities.GET_CashINAccount() >= Utilities.Fetch2_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Fetch2_Price);
			UpdateCash();
			RemovePanel(FetchPanel);
			RemoveOtherItems();
			OT.StartSpawning(2);
		}
		else
		{iTween.ShakeScale(FetchPrices[1].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
	}
	/// <summary>
	/// Same flow as Fetch_1, with Fetch3_Price, tag index 2 and spawn type 3.
	/// </summary>
	public void Fetch_3()
	{
		
		if(LessStrengthThanRequired())
		{
			RemovePanel(FetchPanel);
			GM.TIMEOUT = true;
			iTween.MoveTo(EnergyPrompt.gameObject, iTween.Hash("y", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
			return;
		}
		
		if(Utilities.GET_CashINAccount() >= Utilities.Fetch3_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Fetch3_Price);
			UpdateCash();
			RemovePanel(FetchPanel);
			RemoveOtherItems();
			OT.StartSpawning(3);
		}
		else
		{iTween.ShakeScale(FetchPrices[2].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
	}
	
	/// <summary>
	/// True when current strength is under a third of the maximum. With a maximum of 90 the
	/// threshold is 30, so a strength of 29 blocks fetch and 30 allows it.
	/// </summary>
	bool LessStrengthThanRequired()
	{
		return Utilities.Get_Pet_CurrentStrength(Utilities.Get_CurrentPet()) < (Utilities.Get_Pet_MAXStrength(Utilities.Get_CurrentPet())/3);
	}
	public void Sleep()
	{
		
		
        GM.Pause_withoutPanel();
        
		iTween.MoveTo(HousePanel.gameObject, iTween.Hash("y", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
	}
	public void Sleep_1()
	{
		// An owned house is free to place again. Only the first purchase withdraws cash and saves
		// House1 as 1; every placing makes it the ActiveHouse.
		if(PlayerPrefs.GetInt("House1", 0) > 0 || Utilities.GET_CashINAccount() >= Utilities.House1_Price)
		{
			if(PlayerPrefs.GetInt("House1", 0) == 0)
			{
				HousePrices[0].SetActive(false);
				Utilities.WithDraw_CashINAccount(Utilities.House1_Price);
				UpdateCash();
				PlayerPrefs.SetInt("House1", 1);			
			}
			PlayerPrefs.SetInt("ActiveHouse", 1);
			RemovePanel(HousePanel);
			RemoveOtherItems();
			
			// A placed house sets FoodType 4; the food buys set 1 to 3.
			Utilities.FoodType = 4;
			
			// At most one object tagged House is destroyed: the house placed before this one.
			if(PlayerPrefs.GetInt("ActiveHouse", 0) == 1)
			{Destroy(GameObject.FindGameObjectWithTag("House"));}
			
			// Each house prefab spawns at the origin, turned 146 degrees about y.
			Instantiate(Houses[0], Vector3.zero, Quaternion.Euler(new Vector3(0,146,0)));
		}
		else
		{iTween.ShakeScale(HousePrices[0].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
		
	}
	/// <summary>
	/// Same flow as Sleep_1, for House2, saving ActiveHouse as 2.
	/// </summary>
	public void Sleep_2()
	{
		
		if(PlayerPrefs.GetInt("House2", 0) > 0 || Utilities.GET_CashINAccount() >= Utilities.House2_Price)
		{
			if(PlayerPrefs.GetInt("House2", 0) == 0)
			{
				HousePrices[1].SetActive(false);
				Utilities.WithDraw_CashINAccount(Utilities.House2_Price);
				UpdateCash();
				PlayerPrefs.SetInt("House2", 1);
			}
			PlayerPrefs.SetInt("ActiveHouse", 2);
			RemovePanel(HousePanel);
			RemoveOtherItems();
			
			Utilities.FoodType = 4;
			
			if(PlayerPrefs.GetInt("ActiveHouse", 0) == 2)
			{Destroy(GameObject.FindGameObjectWithTag("House"));}
			
			Instantiate(Houses[1], Vector3.zero, Quaternion.Euler(new Vector3(0,146,0)));
			
		}
		else
		{iTween.ShakeScale(HousePrices[1].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
		
	}
	/// <summary>
	/// Same flow as Sleep_1, for House3, saving ActiveHouse as 3.
	/// </summary>
	public void Sleep_3()
	{
		
		if(PlayerPrefs.GetInt("House3", 0) > 0 || Utilities.GET_CashINAccount() >= Utilities.House3_Price)
		{
			if(PlayerPrefs.GetInt("House3", 0) == 0)
			{
				HousePrices[2].SetActive(false);
				Utilities.WithDraw_CashINAccount(Utilities.House3_Price);
				UpdateCash();
				PlayerPrefs.SetInt("House3", 1);
			}
			PlayerPrefs.SetInt("ActiveHouse", 3);
			RemovePanel(HousePanel);
			RemoveOtherItems();
			
			Utilities.FoodType = 4;
			
			if(PlayerPrefs.GetInt("ActiveHouse", 0) == 3)
			{Destroy(GameObject.FindGameObjectWithTag("House"));}
			
			Instantiate(Houses[2], Vector3.zero, Quaternion.Euler(new Vector3(0,146,0)));			
		}
		else
		{iTween.ShakeScale(HousePrices[2].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
		
	}
	
	public void Leash()
	{
        GM.Pause_withoutPanel();
        
		iTween.MoveTo(LeashPanel.gameObject, iTween.Hash("y", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
	}
	/// <summary>
	/// An owned leash equips for free; only the first buy withdraws Leash1_Price. Unlike the other
	/// buys, it does not call RemoveOtherItems, and it turns the HUD back on.
	/// </summary>
	public void Leash_1()
	{
		if(PlayerPrefs.GetInt("Leashe1", 0) > 0 || Utilities.GET_CashINAccount() >= Utilities.Leash1_Price)
		{
			if(PlayerPrefs.GetInt("Leashe1", 0) == 0)
			{
				Utilities.WithDraw_CashINAccount(Utilities.Leash1_Price);
				UpdateCash();
				PlayerPrefs.SetInt("Leashe1", 1);
			}
			
			RemovePanel(LeashPanel);
			GT.EnableDisableHUD(true);
			
			// All collars are switched off before one is switched on, so only the chosen collar
			// stays active.
			foreach(GameObject g in PI.MyCollars)
			{g.SetActive(false);}
			
			// Saved so that Disable_PriceTags re-equips collar index 0 on the next Start.
			PlayerPrefs.SetInt("LeashInUse", 1);
			PI.MyCollars[0].SetActive(true);	
			LeashPrices[0].SetActive(false);
		}
		else
		{iTween.ShakeScale(LeashPrices[0].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
		
	}
	/// <summary>
	/// Same flow as Leash_1, for Leashe2, collar index 1 and LeashInUse 2.
	/// </summary>
	public void Leash_2()
	{
		
		if(PlayerPrefs.GetInt("Leashe2", 0) > 0 || Utilities.GET_CashINAccount() >= Utilities.Leash2_Price)
		{
			if(PlayerPrefs.GetInt("Leashe2", 0) == 0)
			{
				Utilities.WithDraw_CashINAccount(Utilities.Leash2_Price);
				UpdateCash();
				PlayerPrefs.SetInt("Leashe2", 1);
			}
			
			RemovePanel(LeashPanel);
			GT.EnableDisableHUD(true);
			
			foreach(GameObject g in PI.MyCollars)
			{g.SetActive(false);}
			
			PlayerPrefs.SetInt("LeashInUse", 2);
			PI.MyCollars[1].SetActive(true);
			LeashPrices[1].SetActive(false);
		}
		else
		{iTween.ShakeScale(LeashPrices[1].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
		
	}
	/// <summary>
	/// Same flow as Leash_1, for Leashe3, collar index 2 and LeashInUse 3.
	/// </summary>
	public void Leash_3()
	{
		
		if(PlayerPrefs.GetInt("Leashe3", 0) > 0 || Utilities.GET_CashINAccount() >= Utilities.Leash3_Price)
		{
			if(PlayerPrefs.GetInt("Leashe3", 0) == 0)
			{
				Utilities.WithDraw_CashINAccount(Utilities.Leash3_Price);
				UpdateCash();
				PlayerPrefs.SetInt("Leashe3", 1);
			}
			
			RemovePanel(LeashPanel);
			GT.EnableDisableHUD(true);
			
			foreach(GameObject g in PI.MyCollars)
			{g.SetActive(false);}
			
			PlayerPrefs.SetInt("LeashInUse", 3);
			PI.MyCollars[2].SetActive(true);
			LeashPrices[2].SetActive(false);
		}
		else
		{iTween.ShakeScale(LeashPrices[2].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
		
	}
	public void Food()
	{
        GM.Pause_withoutPanel();
        
		iTween.MoveTo(FoodPanel.gameObject, iTween.Hash("y", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
	}
	
	/// <summary>
	/// Food has no owned flag, so every bowl is paid for again.
	/// </summary>
	public void Food_1()
	{
		if(Utilities.GET_CashINAccount() >= Utilities.Food1_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Food1_Price);
			UpdateCash();
			RemovePanel(FoodPanel);
			RemoveOtherItems();
			Utilities.FoodType = 1;
			
			// Bowl 1 is tilted 90 degrees about x and sized by pet age. Age 1 gives 0.5, age 2 or
			// more gives 0.86, and any other age keeps the prefab's scale.
			GameObject g = (GameObject)Instantiate(FoodBowls[0], Vector3.zero, Quaternion.Euler(90,0,0));		

			if(Utilities.Get_Pet_Age(Utilities.Get_CurrentPet()) == 1)
			{
				g.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			}
			else if(Utilities.Get_Pet_Age(Utilities.Get_CurrentPet()) >= 2)
			{
				g.transform.localScale = new Vector3(0.86f, 0.86f, 0.86f);
			}
		}
		else
		{iTween.ShakeScale(FoodPrices[0].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
	}
	public void Food_2()
	{
		if(Utilities.GET_CashINAccount() >= Utilities.Food2_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Food2_Price);
			UpdateCash();
			RemovePanel(FoodPanel);
			RemoveOtherItems();
			Utilities.FoodType = 2;
			
			// Bowls 2 and 3 keep the prefab rotation and are sized by the current pet number: pet
			// 1 gets 0.8 and every other pet gets 1.
			GameObject g = (GameObject)Instantiate(FoodBowls[1], Vector3.zero, Quaternion.identity);
			if(Utilities.Get_CurrentPet() == 1)
			{
				g.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
			else if(Utilities.Get_CurrentPet() == 2)
			{
				g.transform.localScale = Vector3.one;
			}
			else
			{
				g.transform.localScale = Vector3.one;
			}
		}
		else
		{iTween.ShakeScale(FoodPrices[1].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
	}
	public void Food_3()
	{
		if(Utilities.GET_CashINAccount() >= Utilities.Food3_Price)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Food3_Price);
			UpdateCash();
			RemovePanel(FoodPanel);
			RemoveOtherItems();
			Utilities.FoodType = 3;
			
			// Same sizing rule as bowl 2.
			GameObject g = (GameObject)Instantiate(FoodBowls[2], Vector3.zero, Quaternion.identity);
			if(Utilities.Get_CurrentPet() == 1)
			{
				g.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
			else if(Utilities.Get_CurrentPet() == 2)
			{
				g.transform.localScale = Vector3.one;
			}
			else
			{
				g.transform.localScale = Vector3.one;
			}
		}
		else
		{iTween.ShakeScale(FoodPrices[2].gameObject, iTween.Hash("scale", 5, "time", 1f, "amount", new Vector3(0.1f, 0.1f, 0f)));}
	}
	
	
	
	/// <summary>
	/// FindGameObjectWithTag returns a single object, so each call destroys at most one
	/// Fetch-tagged and one Food-tagged object. Spawning is stopped before the fetch object goes,
	/// and GT.StopEB runs every time.
	/// </summary>
	void RemoveOtherItems()
	{
		if(GameObject.FindGameObjectWithTag("Fetch"))
		{OT.StopSpawning();
		Destroy(GameObject.FindGameObjectWithTag("Fetch"));}
		
		if(GameObject.FindGameObjectWithTag("Food"))
		{Destroy(GameObject.FindGameObjectWithTag("Food"));}
		
		GT.StopEB();
	}
	
	/// <summary>
	/// Slides the panel up to local y 800 and resumes the game; every successful buy and the back
	/// button go through here.
	/// </summary>
	void RemovePanel(GameObject Panel)
	{
		iTween.MoveTo(Panel.gameObject, iTween.Hash("y", 800, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
        GM.Resume_withoutPanel();
	}
	
	/// <summary>
	/// Concatenating with an empty string turns the balance into label text.
	/// </summary>
	void UpdateCash()
	{CashInAcc.text = string.Empty + Utilities.GET_CashINAccount();}
	
	/// <summary>
	/// Closes all four shop panels and the energy prompt, whichever is open, so Resume_withoutPanel
	/// is called five times, then restores the HUD.
	/// </summary>
	public void Back_FromItems()
	{
		RemovePanel(FoodPanel);
		RemovePanel(FetchPanel);
		RemovePanel(HousePanel);
		RemovePanel(LeashPanel);
		RemovePanel(EnergyPrompt);
		
		GT.EnableDisableHUD(true);
	}

}
