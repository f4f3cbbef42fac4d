using UnityEngine;

[ExecuteInEditMode]

public class DemoEasyTTS : MonoBehaviour {
	
	private string stringToEdit = "Thank you for purchasing our Easy TTS plugin. Please enjoy!!";

	void OnGUI() {
	
	}
	
	void Start() {
		// Initialize Text-To-Speech here, so that it can be used from any other class or file.
		EasyTTSUtil.Initialize("en-US", null);
	}
	
	void OnApplicationQuit() {
		EasyTTSUtil.Stop ();
	}
}
