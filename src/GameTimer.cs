/*
 * Drives a level's HUD: the pet strength bar, a bar that empties during eating, sleeping or
 * resting, the starting countdown and the win screen's score and time records. FixedUpdate checks
 * GameManager.Paused so both bars hold while play is paused. StartEB starts the emptying bar,
 * which FixedUpdate advances until it reaches zero and calls StopEB. GameManager calls
 * EnableDisableHUD and INCTimer here.
 */
using UnityEngine;


public class GameTimer : MonoBehaviour 
{
	public GameManager GM;

	public float timer;
	
	public UILabel ScoreLabel;
	public UILabel CountDownLabel;
	private float startTime;
	public float CurrentTime = 180;
	
	public UITexture TimerBar;
	public UILabel CurrentTimeLabel;

	public GameObject[] HUD;	



	public UITexture StrengthBar;

	float EBTimer;
	private bool TimerStart;
	private float TimerValToReach;

	// Use this for initialization
	void Start () 
	{
		StrengthBar.fillAmount=1;
	}
	

	void FixedUpdate()
	{
		if(!GameManager.Paused)
		{
			// Strength is counted out of 10: a strength of 7 fills the bar to 0.7.
			StrengthBar.fillAmount=(Utilities.Get_Pet_CurrentStrength(Utilities.Get_CurrentPet()))/10.0f;
		}


		if(TimerStart && !GameManager.Paused)
		{
			EBTimer +=Time.deltaTime;
			
			// A 5 s target after 2 s gives 0.4, so the bar shows 0.6; at 5 s it reaches 0 and
			// StopEB resets it.
			float normalized = EBTimer/TimerValToReach;
			
			TimerBar.fillAmount=1-normalized;

			if(TimerBar.fillAmount <=0)
			{
				StopEB();
			}
		}
	}

	public void EnableDisableHUD(bool val)
	{
		foreach(GameObject obj in HUD)
		{
			obj.GetComponent<Collider>().enabled=val;
		}
	}

	public void StartEB(float MaxVal)
	{
		TimerStart=true;
		TimerBar.gameObject.SetActive(true);

		TimerBar.fillAmount=0;

		// Eating and sleeping last the given time; resting lasts 1.5 s per point of maximum
		// strength, so 10 gives 15 s. Any other value keeps the previous target.
		if(MaxVal==Utilities.EatingTime || MaxVal==Utilities.SleepingTime)
		{
			TimerValToReach=MaxVal;
		}
		else if(MaxVal==Utilities.RestingTime)
		{
			TimerValToReach=Utilities.Get_Pet_MAXStrength(Utilities.Get_CurrentPet())*1.5f;
		}

	}
	
	public void StopEB()
	{
		TimerStart=false;
		EBTimer=0;
		TimerBar.gameObject.SetActive(false);
	}



	public UILabel FinalL;
	
	public Sounds S;

	public void StartGame()
	{
		
		int Played=PlayerPrefs.GetInt("GamePlayed",0);
		
		// The first two games only raise the count; from the third game on the countdown starts
		// here, otherwise GotIt has to start it.
		if(Played <2)
		{
			Played+=1;
			
			PlayerPrefs.SetInt("GamePlayed",Played);
		}
		else
		{
			GotIt();
		}
	}

	public void GotIt()
	{
		InvokeRepeating("CountDown",0.5f,1);
	}
	
	int Counts=3;
	
	/// <summary>
	/// Shows 3, 2, 1 and 0 one second apart; the tick after 0 records startTime, turns off the
	/// Sounds object and stops repeating.
	/// </summary>
	void CountDown()
	{

		if(Counts<0)
		{
			startTime=Time.time;
			S.gameObject.SetActive(false);
			
			CountDownLabel.text=string.Empty;
			
			CancelInvoke("CountDown");
			return;
		}

		CountDownLabel.text=""+Counts;
		Counts-=1;
	}

	public void INCTimer()
	{
		Utilities.Update_Pet_CurrentStrength(Utilities.Get_Pet_MAXStrength(Utilities.Get_CurrentPet()));
		
		StrengthBar.fillAmount=1;
		EBTimer=0;
	}
	
	void Update () 
	{

	}
	
	public int TotalCPs;
	int CPNumber;
	public UILabel ScoreWin;
	public UILabel ScoreBestWin;
	public UILabel TimerWin;
	public UILabel TimerBestWin;
	float Scores;
	public void GameWin(int scores)
	{
		Scores=scores;
		
		float BestCash= PlayerPrefs.GetFloat("BestCash",0);
		if(Scores>BestCash)
		{
			PlayerPrefs.SetFloat("BestCash",Scores);
			BestCash=PlayerPrefs.GetFloat("BestCash",0);
		}


		ScoreBestWin.text=""+BestCash.ToString("F0");
		ScoreWin.text=Scores.ToString("F0");

		// Hours, then minutes within the hour: 3700 s shows 01:01:40.
		float hours=Mathf.Floor(CurrentTime/3600);
		float minutes = Mathf.Floor(CurrentTime/60)%60; 

		float seconds = CurrentTime % 60;
		
		TimerWin.text = string.Format("{0:00}:{1:00}:{2:00}",hours,minutes,seconds);
		
		float BestTime= PlayerPrefs.GetFloat("BestTime",0);
		// Lower is better, and a stored 0 means no record yet.
		if(CurrentTime<BestTime || BestTime ==0)
		{
			PlayerPrefs.SetFloat("BestTime",CurrentTime);
			
			BestTime=CurrentTime;
		}

		hours=Mathf.Floor(BestTime/3600);
		minutes = Mathf.Floor(BestTime/60)%60; 
		seconds = BestTime % 60;
		TimerBestWin.text = string.Format("{0:00}:{1:00}:{2:00}",hours,minutes,seconds);			
	}

	public int TotalCP()
	{
		return TotalCPs;
	}
}
