/*
 * Loads a rewarded video on start through the shared ad instance, shows it on demand once loaded,
 * and reacts to its events by changing game objects found by name. A failed load shows a warning
 * popup. A granted reward shows a popup, sets lives to 4, marks the video as viewed and swaps the
 * reward button for the retry button. resetVideoAds can be called again to request another video.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class GVideoRewardBased : MonoBehaviour
{	
	private RewardBasedVideoAd rewardBasedVideo;
	
	void Start(){

		rewardBasedVideo = RewardBasedVideoAd.Instance;
		
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		
		RequestRewardedVideo ();
	}

	public void resetVideoAds(){
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		
		// Removing the handlers before adding them keeps each one subscribed once on the shared
		// instance, however often this runs.
		rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		
		RequestRewardedVideo ();
	}
	
	private void RequestRewardedVideo()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";

		AdRequest request = new AdRequest.Builder().Build();
		rewardBasedVideo.LoadAd(request, adUnitId);
	
	}
	
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleRewardBasedVideoFailedToLoad event received with message: "
				+ args.Message);
		GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).GetComponent<PopUpArchiviement>().showTrophieWarning("video not disponible retry!");
	}
	
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		string type = args.Type;
		double amount = args.Amount;
		MonoBehaviour.print(
			"HandleRewardBasedVideoRewarded event received for "
				+ amount.ToString()+ " " + type);
		GameObject.Find(GameConstants.OBJ_ARCHIVIEMENT_POPUP).GetComponent<PopUpArchiviement>().showTrophie("New lives!");
		GameObject.Find (GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl> ().isADSvideoView = true;
		GameObject.Find (GameConstants.OBJ_PANEL_ARCHIVIEMENT).GetComponent<ArchiviementControl> ().numberLives = 4;
		GameObject.Find (GameConstants.OBJ_BTNRETRY).transform.localScale = new Vector3(1,1,1);
		GameObject.Find (GameConstants.BTN_VIDEOREWARD).transform.localScale = new Vector3(0,0,0);
	}
	
	/// <summary>
	/// Returns false and shows nothing when no video has finished loading.
	/// </summary>
	public bool videoGameOver(){

		bool isShown = false;
		if (rewardBasedVideo.IsLoaded())
		{
			rewardBasedVideo.Show();
			isShown = true;
		}
		return isShown;
	}

	// Update is called once per frame
	void Update(){

	}
}
