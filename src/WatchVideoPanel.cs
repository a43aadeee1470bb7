using UnityEngine;

/// <summary>
/// Popup over the dress-up: a watched rewarded video unlocks the category of the locked item
/// clicked last.
/// </summary>
public class WatchVideoPanel : BasePanel {

	public void Watch(){
		SoundManager.Instance.PlayButtonSound();
		Singleton<AdvertisementManager>.Instance.ShowRewardedVideo(VideoWatched);
	}

	void VideoWatched(){
		GameNavigationController.Instance.PopMenu();
		FindObjectOfType<MakeOver>().SendMessage("RewardUser");
	}

	public void Close(){
		SoundManager.Instance.PlayButtonSound();
		GameNavigationController.Instance.PopMenu();
	}
}
