using UnityEngine;

/// <summary>
/// The city mission's timer, which also owns the mission's HUD buttons.
/// </summary>
public class CityTimer : MissionTimer {

	public GameObject[] HUD;

	public void EnableDisableHUD(bool val)
	{
		foreach(GameObject obj in HUD)
		{
			obj.GetComponent<Collider>().enabled=val;
		}
	}
}
