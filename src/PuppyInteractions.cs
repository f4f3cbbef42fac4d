using UnityEngine;

/// <summary>
/// The pet in the fun park: goes to the food bowl or house it is given, and comes when called.
/// </summary>
public class PuppyInteractions : MonoBehaviour {

	public GameObject[] MyCollars;
	public GameManager GM;
	public GameTimer GT;
	public Sounds S;
	// Where the pet runs to when called.
	public Vector3 CallPosition;

	/// <summary>
	/// Eating or sleeping starts the action bar and fills the pet's strength again.
	/// </summary>
	public void GoToItem_Food(Vector3 position)
	{
		transform.LookAt(position);
		transform.position = position;

		if(Utilities.FoodType == 4)
		{
			GetComponent<Animation>().CrossFade("Sleep");
			GT.StartEB(Utilities.SleepingTime);
		}
		else
		{
			GetComponent<Animation>().CrossFade("Eating");
			GT.StartEB(Utilities.EatingTime);
		}

		Utilities.Update_Pet_CurrentStrength(Utilities.Get_Pet_MAXStrength(Utilities.Get_CurrentPet()));
	}

	public void GetCalled()
	{
		transform.LookAt(CallPosition);
		transform.position = CallPosition;
		S.Play_Bark();
		GetComponent<Animation>().CrossFade("IdleExcited");
		Invoke("BackToPlay", 2f);
	}

	void BackToPlay()
	{
		GM.Resume_withoutPanel();
	}
}
