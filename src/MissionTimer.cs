using UnityEngine;

/// <summary>
/// A mission's countdown, shared by the mission timers: it runs while the game is not paused,
/// shows the whole seconds left, and loses the level once when it runs out.
/// </summary>
public class MissionTimer : MonoBehaviour {

	public GameManager GM;
	public UILabel TimeLabel;
	public float MissionTime = 90;

	private float TimeLeft;
	private bool TimedOut;

	void Start()
	{
		TimeLeft = MissionTime;
		TimeLabel.text = "" + TimeLeft;
	}

	void FixedUpdate()
	{
		if(GameManager.Paused || TimedOut)
			return;

		TimeLeft -= Time.deltaTime;
		if(TimeLeft <= 0)
		{
			TimeLeft = 0;
			TimedOut = true;
			GM.Lose(true);
		}
		TimeLabel.text = "" + Mathf.Ceil(TimeLeft);
	}

	/// <summary>
	/// Gives the full mission time back, after a rewarded video.
	/// </summary>
	public void INCTimer()
	{
		TimeLeft = MissionTime;
		TimedOut = false;
		TimeLabel.text = "" + TimeLeft;
	}
}
