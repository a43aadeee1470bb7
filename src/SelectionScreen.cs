using UnityEngine;

/// <summary>
/// Princess picker: a pick sets the princess the dress-up shows, then opens the dress-up.
/// </summary>
public class SelectionScreen : BasePanel {

	void Start () {
		GoogleAnalytics.LogScreenView("Princess Selection Screen");
	}

	/// <summary>
	/// characterName must parse as an int, 0 to 3, as the dress-up and final screen read it.
	/// </summary>
	public void OnCharacterSelection(string characterName){
		GameManager.Instance.princessNumber = int.Parse (characterName);
		SoundManager.Instance.PlayButtonSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MakeOver);
	}
}
