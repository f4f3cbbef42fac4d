using UnityEngine;

/// <summary>
/// Fetch: one object of the bought kind, thrown again every few seconds while the pet has
/// strength; each throw costs the pet 1 strength.
/// </summary>
public class ObjectThrow : MonoBehaviour {

	public GameObject[] FetchObjects;
	public Sounds S;
	public Vector3[] ThrowSpots;
	public float ThrowEvery = 4f;

	private GameObject Thrown;
	private int Throws;

	public void StartSpawning(int kind)
	{
		Thrown = (GameObject)Instantiate(FetchObjects[kind-1], transform.position, Quaternion.identity);
		Throw();
		InvokeRepeating("Throw", ThrowEvery, ThrowEvery);
	}

	public void StopSpawning()
	{
		CancelInvoke("Throw");
	}

	void Throw()
	{
		int strength = Utilities.Get_Pet_CurrentStrength(Utilities.Get_CurrentPet());
		if(strength <= 0 || !Thrown)
			return;

		Utilities.Update_Pet_CurrentStrength(strength - 1);
		S.Play_ObjectThrow();
		iTween.MoveTo(Thrown, iTween.Hash("position", ThrowSpots[Throws % ThrowSpots.Length], "easetype", iTween.EaseType.linear, "time", 1f));
		Throws++;
	}
}
