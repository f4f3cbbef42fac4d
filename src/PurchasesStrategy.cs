/*
 * Runs a shop screen for growing pets and for buying sleeping houses and collars, keeping
 * ownership in PlayerPrefs and showing state through label text. Start reads the owned flags
 * ("House1..3", "Leashe1..3", set to 1 on purchase) and the active slots ("ActiveHouse",
 * "LeashInUse", 1-based, 0 for none) to set labels to "Keep" or "Active" and to show the worn
 * collar models. SetUP must be called with a pet number before GrowTeen, GrowAdult or the KeepPet
 * methods, which all act on DogUnderConsideration. Cash and pet ages live in Utilities, and MM
 * receives the success and failure callbacks.
 */
using UnityEngine;

public class PurchasesStrategy : MonoBehaviour {

	public MainMenu MM;
	public GameObject GrowTeenBtn;
	public GameObject GrowAdultBtn;
	public UILabel CashInAccount;
	/// <summary>
	/// Pet number set by SetUP, which every grow and keep call applies to; it stays 0 until SetUP
	/// runs.
	/// </summary>
	int DogUnderConsideration;
	/// <summary>
	/// Index 0..2 matches House1..House3, and the label text itself ("Keep" or "Active") is read
	/// later as the ownership and selection state.
	/// </summary>
	public UILabel[] HousePrices;
	public UILabel[] CollarPrices;

	/// <summary>
	/// Collar models for collar 1. Collar_N shows its own group and hides the other two, while
	/// Start only shows the active group.
	/// </summary>
	public GameObject[] AllCollars1;
	public GameObject[] AllCollars2;
	public GameObject[] AllCollars3;


	/// <summary>
	/// Per-age rows, with index 0..2 for ages 1..3. keepbtn shows a row, keepTexture holds Tick or
	/// UnTick, and KeepText is hidden on the ticked row.
	/// </summary>
	public GameObject[] keepbtn;
	public UILabel[] KeepText;
	public Texture Tick;
	public Texture UnTick;
	public UITexture[] keepTexture;

	// Use this for initialization
	void Start () {
	
		// Any nonzero House key means owned, and an owned item shows "Keep" instead of its price.
		if(PlayerPrefs.GetInt("House1",0)>0){
		HousePrices[0].text = "Keep";
		}
		if(PlayerPrefs.GetInt("House2",0)>0){
		HousePrices[1].text = "Keep";
		}
		if(PlayerPrefs.GetInt("House3",0)>0){
		HousePrices[2].text = "Keep";
		}
		
		
		if(PlayerPrefs.GetInt("Leashe1",0)>0){
		CollarPrices[0].text = "Keep";
		}
		if(PlayerPrefs.GetInt("Leashe2",0)>0){
		CollarPrices[1].text = "Keep";
		}
		if(PlayerPrefs.GetInt("Leashe3",0)>0){
		CollarPrices[2].text = "Keep";
		}
		
		// ActiveHouse is 1-based, so 2 marks HousePrices[1]; this overwrites the "Keep" set above.
		int inUse = PlayerPrefs.GetInt("ActiveHouse",0);
		if(inUse!=0){
		HousePrices[inUse-1].text = "Active";
		}
		
		inUse = PlayerPrefs.GetInt("LeashInUse",0);
		if(inUse!=0){
		CollarPrices[inUse-1].text = "Active";
			// Any value other than 1 or 2 falls to the else branch, so 3 shows AllCollars3; the
			// other groups are left as set in the scene.
			if(inUse-1==0){
				foreach(GameObject collar in AllCollars1)
				{		
					collar.SetActive(true);
				}
			}
			else if(inUse-1==1){
					foreach(GameObject collar in AllCollars2)
					{		
						collar.SetActive(true);
					}
			}
			else{
					foreach(GameObject collar in AllCollars3)
					{		
						collar.SetActive(true);
					}
			}
		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Buys age 2 for the pet from SetUP. It withdraws Teens_Price, stores age 2, unlocks the adult
	/// button and reveals the age-2 keep row. Without enough cash only MM.PurchaseFail is called.
	/// </summary>
	public void GrowTeen(){
		if(Utilities.GET_CashINAccount() >= Utilities.Teens_Price){
			Utilities.WithDraw_CashINAccount(Utilities.Teens_Price);
			CashInAccount.text = ""+Utilities.GET_CashINAccount();
			Utilities.Set_Pet_Age(2,DogUnderConsideration);
			MM.GrowSuccess();
			GrowAdultBtn.transform.Find("Lock").gameObject.SetActive(false);
			GrowAdultBtn.GetComponent<UIButton>().enabled = true;
			
			
			GrowTeenBtn.SetActive(false);
		keepbtn[1].SetActive(true);
		
			// If this pet is the current one, the new age-2 row is ticked and the others are
			// unticked. Otherwise every row below TotalPets is unticked, so keepTexture and
			// KeepText need at least TotalPets entries.
			if(DogUnderConsideration==Utilities.Get_CurrentPet())
			{
				keepTexture[1].mainTexture = Tick;
				KeepText[1].gameObject.SetActive(false);
				keepTexture[0].mainTexture = UnTick;
				KeepText[0].gameObject.SetActive(true);
				keepTexture[2].mainTexture = UnTick;
				KeepText[2].gameObject.SetActive(true);
			}
			else{
				for(int i=0;i<Utilities.TotalPets;i++){
				
				
				keepTexture[i].mainTexture = UnTick;
				
				KeepText[i].gameObject.SetActive(true);
				
				}
				
			}
		}
		 else{
			MM.PurchaseFail();
		}
	
	}
	
/// <summary>
/// Same flow as GrowTeen for age 3 at Adults_Price, except that it hides the adult button instead
/// of unlocking one.
/// </summary>
public void GrowAdult(){
		if(Utilities.GET_CashINAccount() >= Utilities.Adults_Price){
			Utilities.WithDraw_CashINAccount(Utilities.Adults_Price);
			CashInAccount.text = ""+Utilities.GET_CashINAccount();
			Utilities.Set_Pet_Age(3,DogUnderConsideration);
			MM.GrowSuccess();
			GrowAdultBtn.SetActive(false);
		keepbtn[2].SetActive(true);
			
			if(DogUnderConsideration==Utilities.Get_CurrentPet())
			{
				keepTexture[2].mainTexture = Tick;
				KeepText[2].gameObject.SetActive(false);
				keepTexture[0].mainTexture = UnTick;
				KeepText[0].gameObject.SetActive(true);
				keepTexture[1].mainTexture = UnTick;
				KeepText[1].gameObject.SetActive(true);
			}
			else{
				for(int i=0;i<Utilities.TotalPets;i++){
				
				
				keepTexture[i].mainTexture = UnTick;
				
				KeepText[i].gameObject.SetActive(true);
				
				
				}
				
			}
		}
		 else{
			MM.PurchaseFail();
		}
	
	
	
	}
	
	/// <summary>
	/// Prepares the panel for pet Number. It shows both grow buttons, then hides or locks them and
	/// shows keep rows by the age from Get_Pet_Age_InCollection; for example, age 2 hides the teen
	/// button, unlocks the adult button and shows rows 0 and 1.
	/// </summary>
	public void SetUP(int Number){
		DogUnderConsideration = Number;
		GrowTeenBtn.SetActive(true);
		GrowAdultBtn.SetActive(true);
		
		
		// Ages below 2, including 0 or negatives, keep the adult button locked and show only the
		// age-1 row.
		if(Utilities.Get_Pet_Age_InCollection(DogUnderConsideration)<2)
		{
			GrowAdultBtn.transform.Find("Lock").gameObject.SetActive(true);
			GrowAdultBtn.GetComponent<UIButton>().enabled = false;
			
			keepbtn[0].SetActive(true);
			keepbtn[1].SetActive(false);
			keepbtn[2].SetActive(false);
			
			
		}
		else if(Utilities.Get_Pet_Age_InCollection(DogUnderConsideration)==2)
		{
			GrowAdultBtn.transform.Find("Lock").gameObject.SetActive(false);
			GrowAdultBtn.GetComponent<UIButton>().enabled = true;
			GrowTeenBtn.SetActive(false);
			
			keepbtn[0].SetActive(true);
			keepbtn[1].SetActive(true);
			keepbtn[2].SetActive(false);
		
		}
		else if(Utilities.Get_Pet_Age_InCollection(DogUnderConsideration)==3)
		{
			
			GrowTeenBtn.SetActive(false);
			GrowAdultBtn.SetActive(false);
			
			keepbtn[0].SetActive(true);
			keepbtn[1].SetActive(true);
			keepbtn[2].SetActive(true);
		
		}
		
		
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
			
		// For the current pet, the ticked row is Get_Pet_Age minus 1, so age 3 ticks row 2; this
		// reads Get_Pet_Age, a different call from the collection age checked above.
		if(DogUnderConsideration==Utilities.Get_CurrentPet())
		{
			keepTexture[Utilities.Get_Pet_Age(DogUnderConsideration)-1].mainTexture = Tick;
			KeepText[Utilities.Get_Pet_Age(DogUnderConsideration)-1].gameObject.SetActive(false);
		}
		else{
			for(int i=0;i<Utilities.TotalPets;i++){
			
			
			keepTexture[i].mainTexture = UnTick;
			
			KeepText[i].gameObject.SetActive(true);
			
			
			}
			
		}
	}
	
	
	//############### KEEP
	public void KeepPet1(){
		// Each keep button stores the chosen age for the pet, makes that pet current, then ticks
		// row age minus 1 through KeepPet.
		Utilities.Set_Pet_Age(1,DogUnderConsideration);
		Utilities.Set_CurrentPet(DogUnderConsideration);
		KeepPet(0);
	}
	public void KeepPet2(){
		Utilities.Set_Pet_Age(2,DogUnderConsideration);
		Utilities.Set_CurrentPet(DogUnderConsideration);
		KeepPet(1);
	}
	
	public void KeepPet3(){
		Utilities.Set_Pet_Age(3,DogUnderConsideration);
		Utilities.Set_CurrentPet(DogUnderConsideration);
		KeepPet(2);
	}
	
	/// <summary>
	/// Ticks row number and hides its label, then unticks and labels every other row below
	/// TotalPets.
	/// </summary>
	void KeepPet(int number){
		keepTexture[number].mainTexture = Tick;
		KeepText[number].gameObject.SetActive(false);
		for(int i=0;i<Utilities.TotalPets;i++){
			
			if(i!=number)
			{
			
				keepTexture[i].mainTexture = UnTick;
			
				KeepText[i].gameObject.SetActive(true);
			}
			
		}
		MM.GrowSuccess();
	
	}
//##############
	
	
	//################# Sleeping House
	
	public void Sleep_1(){
		// A label of "Keep" means owned but not active, so this only switches the selection and
		// returns without any purchase.
		if(HousePrices[0].text == "Keep"){
		HousePrices[0].text = "Active";
			if(HousePrices[1].text == "Active"){
			HousePrices[1].text = "Keep";
			}
			if(HousePrices[2].text == "Active"){
			HousePrices[2].text = "Keep";
			}
		// Saves the 1-based slot that Start reads back.
		PlayerPrefs.SetInt("ActiveHouse",1);
		return;
		}
		
		// Proceeds if the house is owned or affordable. Cash is withdrawn only while the House1
		// key is still 0, so an owned house is not charged again. For example, with House1 at 0
		// and cash below House1_Price, nothing changes.
		if(PlayerPrefs.GetInt("House1",0)>0 || Utilities.GET_CashINAccount() >= Utilities.House1_Price){
		if(PlayerPrefs.GetInt("House1",0)==0)
		{
			Utilities.WithDraw_CashINAccount(Utilities.House1_Price);
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		}
		HousePrices[0].text = "Active";
			if(HousePrices[1].text == "Active"){
			HousePrices[1].text = "Keep";
			}
			if(HousePrices[2].text == "Active"){
			HousePrices[2].text = "Keep";
			}
		PlayerPrefs.SetInt("House1",1);
		
		PlayerPrefs.SetInt("ActiveHouse",1);
		}
		else{
		
		}
	}
	
	public void Sleep_2(){
		// Same logic as Sleep_1 for slot 2, using House2 and House2_Price.
		if(HousePrices[1].text == "Keep"){
		HousePrices[1].text = "Active";
			if(HousePrices[0].text == "Active"){
			HousePrices[0].text = "Keep";
			}
			if(HousePrices[2].text == "Active"){
			HousePrices[2].text = "Keep";
			}
		PlayerPrefs.SetInt("ActiveHouse",2);
		return;
		}
		
		
		if(PlayerPrefs.GetInt("House2",0)>0 || Utilities.GET_CashINAccount() >= Utilities.House2_Price){
		if(PlayerPrefs.GetInt("House2",0)==0)
		{
			Utilities.WithDraw_CashINAccount(Utilities.House2_Price);
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		}
		HousePrices[1].text = "Active";
			if(HousePrices[0].text == "Active"){
			HousePrices[0].text = "Keep";
			}
			if(HousePrices[2].text == "Active"){
			HousePrices[2].text = "Keep";
			}
		PlayerPrefs.SetInt("House2",1);
		
		PlayerPrefs.SetInt("ActiveHouse",2);
		}
		else{
		
		}
	
	}
	
	
	public void Sleep_3(){
	
		// Same logic as Sleep_1 for slot 3, using House3 and House3_Price.
		if(HousePrices[2].text == "Keep"){
		HousePrices[2].text = "Active";
			if(HousePrices[1].text == "Active"){
			HousePrices[1].text = "Keep";
			}
			if(HousePrices[0].text == "Active"){
			HousePrices[0].text = "Keep";
			}
		PlayerPrefs.SetInt("ActiveHouse",3);
		return;
		}
		
		
		if(PlayerPrefs.GetInt("House3",0)>0 || Utilities.GET_CashINAccount() >= Utilities.House3_Price){
			
		if(PlayerPrefs.GetInt("House3",0)==0)
		{	
			Utilities.WithDraw_CashINAccount(Utilities.House3_Price);
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		}
		HousePrices[2].text = "Active";
			if(HousePrices[1].text == "Active"){
			HousePrices[1].text = "Keep";
			}
			if(HousePrices[0].text == "Active"){
			HousePrices[0].text = "Keep";
			}
		PlayerPrefs.SetInt("House3",1);
		
		PlayerPrefs.SetInt("ActiveHouse",3);
		}
		else{
		
		}
	
	
	}
	
	//#####################
	
	//#################### Collar
	
	public void Collar_1(){
		// Follows the same selection and purchase rules as Sleep_1, keyed by Leashe1 and
		// LeashInUse, but also shows AllCollars1 and hides the other two groups so that only one
		// collar is worn.
		if(CollarPrices[0].text == "Keep"){
		CollarPrices[0].text = "Active";
			if(CollarPrices[1].text == "Active"){
			CollarPrices[1].text = "Keep";
			}
			if(CollarPrices[2].text == "Active"){
			CollarPrices[2].text = "Keep";
			}
			
			foreach(GameObject collar in AllCollars1)
			{		
				collar.SetActive(true);
			}
			
			foreach(GameObject collar in AllCollars2)
			{		
				collar.SetActive(false);
			}
			
			foreach(GameObject collar in AllCollars3)
			{		
				collar.SetActive(false);
			}
			PlayerPrefs.SetInt("LeashInUse",1);
		return;
		}
		
		// When the collar is unowned and unaffordable, neither labels, models nor PlayerPrefs
		// change.
		if(PlayerPrefs.GetInt("Leashe1",0)>0 || Utilities.GET_CashINAccount() >= Utilities.Leash1_Price){
		if(PlayerPrefs.GetInt("Leashe1",0)==0)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Leash1_Price);
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		}
		CollarPrices[0].text = "Active";
			if(CollarPrices[1].text == "Active"){
			CollarPrices[1].text = "Keep";
			}
			if(CollarPrices[2].text == "Active"){
			CollarPrices[2].text = "Keep";
			}
		
		foreach(GameObject collar in AllCollars1)
			{		
				collar.SetActive(true);
			}
			
			foreach(GameObject collar in AllCollars2)
			{		
				collar.SetActive(false);
			}
			
			foreach(GameObject collar in AllCollars3)
			{		
				collar.SetActive(false);
			}
		PlayerPrefs.SetInt("Leashe1",1);
		PlayerPrefs.SetInt("LeashInUse",1);
		}
		else{
		
		}
	}
	
	public void Collar_2(){
		// Mirror of Collar_1 for slot 2, showing only AllCollars2.
		if(CollarPrices[1].text == "Keep"){
		CollarPrices[1].text = "Active";
			if(CollarPrices[0].text == "Active"){
			CollarPrices[0].text = "Keep";
			}
			if(CollarPrices[2].text == "Active"){
			CollarPrices[2].text = "Keep";
			}
			
			foreach(GameObject collar in AllCollars1)
			{		
				collar.SetActive(false);
			}
			
			foreach(GameObject collar in AllCollars2)
			{		
				collar.SetActive(true);
			}
			
			foreach(GameObject collar in AllCollars3)
			{		
				collar.SetActive(false);
			}
			PlayerPrefs.SetInt("LeashInUse",2);
		return;
		}
		
		
		if(PlayerPrefs.GetInt("Leashe2",0)>0 || Utilities.GET_CashINAccount() >= Utilities.Leash2_Price){
		if(PlayerPrefs.GetInt("Leashe2",0)==0)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Leash2_Price);
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		}
		CollarPrices[1].text = "Active";
			if(CollarPrices[0].text == "Active"){
			CollarPrices[0].text = "Keep";
			}
			if(CollarPrices[2].text == "Active"){
			CollarPrices[2].text = "Keep";
			}
			
			
			foreach(GameObject collar in AllCollars1)
			{		
				collar.SetActive(false);
			}
			
			foreach(GameObject collar in AllCollars2)
			{		
				collar.SetActive(true);
			}
			
			foreach(GameObject collar in AllCollars3)
			{		
				collar.SetActive(false);
			}
		PlayerPrefs.SetInt("Leashe2",1);
		PlayerPrefs.SetInt("LeashInUse",2);
		
		}
		else{
		
		}
	
	
	}
	
	public void Collar_3(){
		// Mirror of Collar_1 for slot 3, showing only AllCollars3.
		if(CollarPrices[2].text == "Keep"){
		CollarPrices[2].text = "Active";
			if(CollarPrices[1].text == "Active"){
			CollarPrices[1].text = "Keep";
			}
			if(CollarPrices[0].text == "Active"){
			CollarPrices[0].text = "Keep";
			}
			
			foreach(GameObject collar in AllCollars1)
			{		
				collar.SetActive(false);
			}
			
			foreach(GameObject collar in AllCollars2)
			{		
				collar.SetActive(false);
			}
			
			foreach(GameObject collar in AllCollars3)
			{		
				collar.SetActive(true);
			}
			PlayerPrefs.SetInt("LeashInUse",3);
		return;
		}
		
		
		if(PlayerPrefs.GetInt("Leashe3",0)>0 || Utilities.GET_CashINAccount() >= Utilities.Leash3_Price){
		if(PlayerPrefs.GetInt("Leashe3",0)==0)
		{
			Utilities.WithDraw_CashINAccount(Utilities.Leash3_Price);
		CashInAccount.text = ""+Utilities.GET_CashINAccount();
		}
		CollarPrices[2].text = "Active";
			if(CollarPrices[1].text == "Active"){
			CollarPrices[1].text = "Keep";
			}
			if(CollarPrices[0].text == "Active"){
			CollarPrices[0].text = "Keep";
			}
		
		foreach(GameObject collar in AllCollars1)
			{		
				collar.SetActive(false);
			}
			
			foreach(GameObject collar in AllCollars2)
			{		
				collar.SetActive(false);
			}
			
			foreach(GameObject collar in AllCollars3)
			{		
				collar.SetActive(true);
			}
		PlayerPrefs.SetInt("Leashe3",1);
		PlayerPrefs.SetInt("LeashInUse",3);
		
		}
		else{
		
		}
	}
	//#######################
}
