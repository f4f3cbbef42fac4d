using UnityEngine;

/// <summary>
/// Moves one unit in both x and z every frame, so speed depends on frame rate.
/// </summary>
public class MoveArround : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
	transform.position=new Vector3(transform.position.x+1f,transform.position.y,transform.position.z+1f);
	}
}
