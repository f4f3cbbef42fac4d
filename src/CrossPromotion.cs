/*
 * Pulses a promotion picture by scaling it between full size and 0.3 size, and offers public
 * handlers that each open a fixed store listing, plus one that hides the whole promotion. The
 * pulse runs on a repeating timer: each tick flips a flag and starts an iTween scale toward the
 * size the flag selects.
 */
using UnityEngine;
using UnityEngine.Advertisements; 

public class CrossPromotion : MonoBehaviour {

	public GameObject Pic; 

	/// <summary>
	/// Starts true, so the first tick flips it to false and shrinks the picture first.
	/// </summary>
	bool alter = true ; 

	// Use this for initialization
	void Start () {
		// Each tween lasts one second, the same as the repeat interval, so one scale ends as the
		// next begins.
		InvokeRepeating("Anim", 1f, 1f);
	}



	void Anim()
	{
		alter = !alter;
		if (alter) {
			iTween.ScaleTo (Pic.gameObject, iTween.Hash ("scale", new Vector3 (1, 1f, 1), "islocal", true, "easetype", iTween.EaseType.easeOutCubic, "time", 1f));
					} else {
			iTween.ScaleTo (Pic.gameObject, iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 1), "islocal", true, "easetype", iTween.EaseType.easeOutCubic, "time", 1f));
				
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	/// <summary>
	/// Each Cross_ handler takes no arguments and only passes one fixed store address to
	/// Application.OpenURL.
	/// </summary>
	public void Cross_Rabbit()
	{

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superrabbitjump"); 
	}

	public void Cross_Cat()
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.supercat3d"); 
	}
	public void Cross_Horse()
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superhorse3d"); 
	}
	public void Cross_HAMRun()
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superhamrun3d"); 
	}
	public void Cross_CartoonBikes()
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.supercartoonbikeracing3d"); 
	}
    public void Cross_BikeRacing()
    {
        
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superfastbikeracer3d"); 
    }
    public void Cross_CarParking()
    {
        
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superdrparking3d"); 
    }
	public void Cross_BoatRacing()
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.superpowerboarracing"); 
	}
    public void Cross_HotPursuitRacing()
    {
        
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.hotpursuit"); 
    }
    public void Cross_CrimeSimulator()
    {
        
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.crimeworld3d"); 
    }


	public void CancelPromo()
	{
		// Deactivates the whole object this component sits on, not just the component.
		this.gameObject.SetActive (false); 
	}
}
