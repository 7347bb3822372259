using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the rewarded video and tells listeners when it was watched to the end.
/// </summary>
public class UnityAds : MonoBehaviour {

	public static event System.Action SendRewardVideo = delegate() {};

	//Video button of the change-colour popup
	public void ShowRewardedVideo ()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			SendRewardVideo();
		}
	}
}
