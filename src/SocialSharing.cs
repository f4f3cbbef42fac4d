using UnityEngine;

/// <summary>
/// Share hooks for buttons. Only FBSharing does anything, logging to the console.
/// </summary>
public class SocialSharing : MonoBehaviour {

	// Use this for initialization
	public Texture2D Icon;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
public void FBSharing(){
	 Debug.Log("FB");
}
public void TwTSharing(){
	
}
}
