using UnityEngine;

/// <summary>
/// The agility mission's timer; crossing all the scene's obstacles wins the mission.
/// </summary>
public class AgilityTimer : MissionTimer {

	public int TotalObstacles;
	private int Crossed;

	public void CrossedObj()
	{
		Crossed++;
		if(Crossed >= TotalObstacles)
			GM.Win();
	}
}
