/*
 * Keeps the puppy name in PlayerPrefs under "YourPuppyName" and mirrors it in a static field,
 * which is loaded in Start and refreshed by SetPuppyName.
 */
using UnityEngine;

public class PersistentValues : MonoBehaviour {
	
	public static string YourPuppyName;
	
	
	void Start () {
	YourPuppyName = PlayerPrefs.GetString("YourPuppyName","Supper Puppy");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static void SetPuppyName(string name){
	PlayerPrefs.SetString("YourPuppyName",name);
	YourPuppyName = PlayerPrefs.GetString("YourPuppyName","Supper Puppy");
	}
	
	public static string GetPuppyName(){
	return  PlayerPrefs.GetString("YourPuppyName","Supper Puppy");
	}
}
