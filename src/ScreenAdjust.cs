/*
 * Forces the assigned camera to a 1.6 width-to-height aspect on Awake.
 */
using UnityEngine;

public class ScreenAdjust : MonoBehaviour {
	
	
	public Camera Cam;
	
	void Awake () {
	
		Cam.aspect = 1.6f;
		
	}
}
