using UnityEngine;

/// <summary>
/// The intro panel remembers the panel MainMenu.OpenIntro slid away, and brings it back on close
/// with the settings button that OpenIntro hid.
/// </summary>
public class Intro : MonoBehaviour {

	public GameObject SettingBtn;
	private GameObject OpenedPanel;

	public void OpeningPanel(GameObject panel)
	{
		OpenedPanel = panel;
	}

	public void CloseIntro()
	{
		gameObject.SetActive(false);
		SettingBtn.SetActive(true);
		iTween.MoveTo(OpenedPanel, iTween.Hash("y", 0, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
	}
}
