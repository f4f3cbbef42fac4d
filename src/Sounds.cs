/*
 * Plays game audio gated by PlayerPrefs flags. One-shot effects check only "Sound" (default 1,
 * meaning on) and are played with PlayClipAtPoint at the main camera's position. Music tracks also
 * require "Music" to be 1 and run on this object's own AudioSource, replacing its clip.
 * Stop_Background stops that source regardless of the settings.
 */
using UnityEngine;

public class Sounds : MonoBehaviour {

	public AudioClip Bark;
	public AudioClip PhotonClicked;
	public AudioClip Button;
	public AudioClip UnLockedButton;
	public AudioClip ObjectThrow;
	
	public AudioClip[] Levels;
	
	public AudioClip LevelComplete;
	public AudioClip Intro;
	public AudioClip LevelsMenu;
	public AudioClip Collect;
	public AudioClip LevelFail;
	
	public AudioClip BackGround;
	public AudioClip VideoSound;
	public AudioClip [] MatchCardSound;
	public Texture2D [] MatchCard;
	public AudioClip Blast;
	
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
public void PlayBlast(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1){
		// PlayClipAtPoint plays on a temporary source at the camera, so effects do not interrupt
		// the music source.
		AudioSource.PlayClipAtPoint(Blast,Camera.main.transform.position);		
		}
		
}	
	
public void Play_Collect(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1){
		AudioSource.PlayClipAtPoint(Collect,Camera.main.transform.position);		
				
		
		}
		
}
	
public void Play_LevelFail(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1){
		AudioSource.PlayClipAtPoint(LevelFail,Camera.main.transform.position);		
				
		
		}
		
}	
	
	
public void Play_Bark(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1){
		AudioSource.PlayClipAtPoint(Bark,Camera.main.transform.position);		
				
		
		}
		
}
public void Play_PhotonClicked(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1){
		AudioSource.PlayClipAtPoint(PhotonClicked,Camera.main.transform.position);		
				
		
		}
		
}
public void Play_LockedButton(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1){
		AudioSource.PlayClipAtPoint(Button,Camera.main.transform.position);		
				
		
		}
		
}
public void Play_UnLockedButton(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1){
		AudioSource.PlayClipAtPoint(UnLockedButton,Camera.main.transform.position);		
		}
	
}
	
	
	public void Play_ObjectThrow(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1){
		AudioSource.PlayClipAtPoint(ObjectThrow,Camera.main.transform.position);		
		}
		
}
public void Play_Levels(int l){
		
		
// Both flags default to 1, so music plays when neither key has been saved.
if(PlayerPrefs.GetInt("Sound",1)==1 && PlayerPrefs.GetInt("Music",1)==1){
				
				// l must be a valid index into Levels; unlike the intro and menu methods, Stop is
				// not called before the clip is swapped.
				GetComponent<AudioSource>().clip =this.Levels[l];
		GetComponent<AudioSource>().Play();
		
		}
		
}


public void Play_IntroDialogue(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1 && PlayerPrefs.GetInt("Music",1)==1){
		
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip =this.Intro;
		GetComponent<AudioSource>().Play();
		
		}
		
}

public void Play_LevelComplete(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1 && PlayerPrefs.GetInt("Music",1)==1){
		
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip =LevelComplete;
		GetComponent<AudioSource>().Play();
		
		}
		
}

public void Play_LevelsMenu(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1 && PlayerPrefs.GetInt("Music",1)==1){
		
				GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip =LevelsMenu;
		GetComponent<AudioSource>().Play();
		
		}
		
}
public void Play_Video(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1 && PlayerPrefs.GetInt("Music",1)==1){
		
				GetComponent<AudioSource>().clip =VideoSound;
		GetComponent<AudioSource>().Play();
		
		}
		
}



public void Play_LoseHeart(){
	
	if(PlayerPrefs.GetInt("Sound",1)==1){
		// Uses the Collect clip, so losing a heart sounds the same as collecting.
		AudioSource.PlayClipAtPoint(Collect,Camera.main.transform.position);		
		}
	
}
	
	
	
	
	
public void Play_Background(){
		
		
if(PlayerPrefs.GetInt("Sound",1)==1 && PlayerPrefs.GetInt("Music",1)==1){
		GetComponent<AudioSource>().Stop();
				GetComponent<AudioSource>().clip =BackGround;
		GetComponent<AudioSource>().Play();		
		
		}
}
public void Stop_Background(){

// Stops without checking the flags, so it also works if sound was switched off after the music
// started.
GetComponent<AudioSource>().Stop();
}	

/// <summary>
/// Finds the sound by matching the texture's name against MatchCard at the same index, so MatchCard
/// and MatchCardSound must stay in parallel order. The loop is bounded by MatchCardSound, so
/// MatchCard needs at least as many entries. Only the first match plays, and with no match nothing
/// plays.
/// </summary>
public void Play_MatchCardSound(Texture UT){

if(PlayerPrefs.GetInt("Sound",1)==1){
for(int i=0; i< MatchCardSound.Length;i++){

	if(UT.name == MatchCard[i].name){
		AudioSource.PlayClipAtPoint(MatchCardSound[i],Camera.main.transform.position);	
	return;}
	
	}
}
}


	
}
