using UnityEngine;

/// <summary>
/// Forwards a Player tag entering this trigger to the owning obstacle.
/// </summary>
public class ChildCollider : MonoBehaviour {

	// Use this for initialization
	
	public ObstacleCompletion OC;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter  ( Collider  Col  ){
		
		if(Col.tag == "Player")
		{
			OC.ChildGotHit(gameObject);
		
			
		}
		
	}
	
}
