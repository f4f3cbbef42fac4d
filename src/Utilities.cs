using UnityEngine;

/// <summary>
/// Game-wide values. Everything that lasts between sessions lives in PlayerPrefs; the per-pet keys
/// are "CurrentDog" + pet number + field, the same prefix ItemsGenerator writes the strength under.
/// The scene-flow statics only carry choices from one scene to the next.
/// </summary>
public static class Utilities
{
	public const int TotalPets = 3;
	public const string DefaultName = "Supper Puppy";

	// Scene flow: the chosen mode ("", "City", "Agility" or "House") and its 1-based mission.
	public static string Mode = string.Empty;
	public static int MissionNumber = 1;
	public static int SmashableObjects;
	public static bool OpenLevels;
	public static bool OpenMode;
	public static bool RemeberLanguage;
	// 1 to 3 are the food bowls, 4 a house.
	public static int FoodType;

	public const int EatingTime = 6;
	public const int SleepingTime = 10;
	public const int RestingTime = 15;

	public const int Teens_Price = 1000;
	public const int Adults_Price = 2000;
	public const int House1_Price = 300, House2_Price = 500, House3_Price = 800;
	public const int Leash1_Price = 100, Leash2_Price = 150, Leash3_Price = 200;
	public const int Fetch1_Price = 10, Fetch2_Price = 20, Fetch3_Price = 30;
	public const int Food1_Price = 10, Food2_Price = 20, Food3_Price = 30;

	public const string Ach__City_Missions = "Ach__City_Missions";
	public const string Ach__Agility_Missions = "Ach__Agility_Missions";
	public const string Ach__InHouse_Missions = "Ach__InHouse_Missions";
	public const string Ach_Training_Agility = "Ach_Training_Agility";
	public const string Ach_Training_InHouse = "Ach_Training_InHouse";
	public const string Ach_Teen = "Ach_Teen";
	public const string Ach_Adult = "Ach_Adult";

	// One count per in-house mission, filled by SetHiddenObjects.
	public static int[] HiddenBalls = new int[10];
	public static int[] HiddenBones = new int[10];
	public static int[] HiddenFrisbees = new int[10];

	static string Pet(int number)
	{
		return "CurrentDog" + number;
	}

	#region Pets

	/// <summary>0 until the first adoption.</summary>
	public static int Get_CurrentPet()
	{
		return PlayerPrefs.GetInt("CurrentPet", 0);
	}

	public static void Set_CurrentPet(int number)
	{
		PlayerPrefs.SetInt("CurrentPet", number);
		Set_InCollection(number);
	}

	public static int Is_InCollection(int number)
	{
		return PlayerPrefs.GetInt(Pet(number) + "InCollection", 0);
	}

	public static void Set_InCollection(int number)
	{
		PlayerPrefs.SetInt(Pet(number) + "InCollection", 1);
	}

	public static string Get_Pet_Name(int number)
	{
		return PlayerPrefs.GetString(Pet(number) + "Name", DefaultName);
	}

	public static void Set_Pet_Name(string name)
	{
		PlayerPrefs.SetString(Pet(Get_CurrentPet()) + "Name", name);
	}

	public static int Get_Pet_Age(int number)
	{
		return PlayerPrefs.GetInt(Pet(number) + "Age", 1);
	}

	/// <summary>Also remembers the highest age reached, so keeping a younger stage loses no growth.</summary>
	public static void Set_Pet_Age(int age, int number)
	{
		PlayerPrefs.SetInt(Pet(number) + "Age", age);
		if(age > Get_Pet_Age_InCollection(number))
			PlayerPrefs.SetInt(Pet(number) + "AgeInCollection", age);
	}

	public static int Get_Pet_Age_InCollection(int number)
	{
		return PlayerPrefs.GetInt(Pet(number) + "AgeInCollection", 1);
	}

	/// <summary>Strength runs from 0 to 10, the scale of GameTimer's strength bar.</summary>
	public static int Get_Pet_MAXStrength(int number)
	{
		return 10;
	}

	public static int Get_Pet_CurrentStrength(int number)
	{
		return PlayerPrefs.GetInt(Pet(number) + "CurrentStrength", Get_Pet_MAXStrength(number));
	}

	public static void Update_Pet_CurrentStrength(int value)
	{
		PlayerPrefs.SetInt(Pet(Get_CurrentPet()) + "CurrentStrength", value);
	}

	/// <summary>Speed icons: 1, 3 and 5 for ages 1, 2 and 3.</summary>
	public static int Get_Pet_Speed(int number)
	{
		return Get_Pet_Age(number) * 2 - 1;
	}

	#endregion

	#region Cash

	public static int GET_CashINAccount()
	{
		return PlayerPrefs.GetInt("CashInAccount", 1000);
	}

	public static void ADD_CashINAccount(int amount)
	{
		PlayerPrefs.SetInt("CashInAccount", GET_CashINAccount() + amount);
	}

	public static void WithDraw_CashINAccount(int amount)
	{
		PlayerPrefs.SetInt("CashInAccount", GET_CashINAccount() - amount);
	}

	// The adoption prices are saved, so the price charged is always the price shown.
	public static int Puppy1_Price { get { return get_Price(1); } set { set_Price(1, value); } }
	public static int Puppy2_Price { get { return get_Price(2); } set { set_Price(2, value); } }
	public static int Puppy3_Price { get { return get_Price(3); } set { set_Price(3, value); } }

	public static int get_Price(int number)
	{
		return PlayerPrefs.GetInt(Pet(number) + "Price", 500);
	}

	public static void set_Price(int number, int price)
	{
		PlayerPrefs.SetInt(Pet(number) + "Price", price);
	}

	#endregion

	/// <summary>
	/// At least one of each hidden object per in-house mission, more as the missions go on.
	/// </summary>
	public static void SetHiddenObjects()
	{
		for(int i=0;i<HiddenBalls.Length;i++)
		{
			HiddenBalls[i] = 1 + i / 2;
			HiddenBones[i] = 1 + i / 3;
			HiddenFrisbees[i] = 1 + i / 4;
		}
	}
}
