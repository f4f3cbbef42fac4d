using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ad calls for a scene: interstitials between levels, and a rewarded video whose reward goes to
/// the scene's GameManager or MainMenu (whichever the scene set) when it was watched to the end.
/// </summary>
public class TestAds : MonoBehaviour {

	public GameManager GM;
	public MainMenu MM;

	public void Interstitials()
	{
		if(Advertisement.IsReady("video"))
			Advertisement.Show("video", new ShowOptions());
	}

	public void RewardedVideo()
	{
		if(Advertisement.IsReady("rewardedVideo"))
			Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	// Skipped or failed videos give nothing.
	void HandleShowResult(ShowResult result)
	{
		if(result != ShowResult.Finished)
			return;
		if(GM)
			GM.AdsSuccess();
		if(MM)
			MM.AdsSuccess();
	}
}
