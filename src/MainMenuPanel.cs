/*
 * Main menu button handlers: each plays the click sound, then pushes a panel, opens more apps or
 * toggles sound.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel {

	public GameObject musicOn, musicOff;
	void Start () {
		GoogleAnalytics.LogScreenView ("MainMenu Screen");
	}

	public void CatSound() {
		Singleton<SoundManager>.Instance.PlaycharacterSound();
	}

	public void OnClickPrivacyPolicy(){
		Debug.Log("privacy");
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}

	public void OnClickPlay(){
		Singleton<SoundManager>.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);

	}

	public void OnClickMoreGames () {
		Singleton<SoundManager>.Instance.PlayButtonSound ();
		Singleton<GameManager> .Instance.ShowMoreApps ();
	}
	public void OnClickFeedBack(){
		Singleton<SoundManager>.Instance.PlayButtonSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUs);
	}

	/// <summary>
	/// Toggles the global volume: exactly 0 becomes 1 and shows the on icon, and any other value
	/// mutes and shows the off icon. The click sound is requested before the volume changes.
	/// </summary>
	public void SoundOnBtnCallBack(){
		Singleton<SoundManager>.Instance.PlayButtonSound ();

		if (AudioListener.volume == 0) {
			AudioListener.volume = 1f;
			musicOff.SetActive (false);
			musicOn.SetActive (true);

		} else {
			AudioListener.volume = 0f;
			musicOff.SetActive (true);
			musicOn.SetActive (false);
		}
	}
}
