using UnityEngine;

/// <summary>
/// The pet in the mission scenes; GameManager shows the collar in use from MyCollars.
/// </summary>
public class JoystickEvent : MonoBehaviour {

	public GameObject[] MyCollars;
}
