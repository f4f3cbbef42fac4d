using UnityEngine;

/// <summary>
/// The notice: shows the message for a key, and SelfDisable on the same object hides it again.
/// </summary>
public class Notify : MonoBehaviour {

	public UILabel Message;

	public void NotifyText(string key)
	{
		if(key == "LessCash")
			Message.text = "Not enough cash!";
		GetComponent<SelfDisable>().SetEnable();
	}
}
