/*
 * Runs the germ-tapping minigame. Start resets the shared kill counter on GameManager, loads the
 * fur textures for the chosen character, and starts a repeat that shows germs every 1.5s.
 * ShowBecteria replays the slide-in tween of one or two random germs from the germs list and makes
 * them tappable. BecteriaClick takes the tapped germ out of that list, shows it dead, raises the
 * progress bar and schedules KillingBec, which moves to the spa panel a second after the ninth
 * kill.
 */
using UnityEngine;
using System.Collections.Generic;

public class GermKillingScreen : BasePanel {

	public UITexture[] Furs;
	GameObject becteria;
	/// <summary>
	/// Germs still alive; tapped ones are removed, so ShowBecteria never replays them.
	/// </summary>
	public List<GameObject> germs = new List<GameObject> ();
	public GameObject progressBar;

	void Start() {
		// Reset here because the count is kept on GameManager, not on this panel.
		Singleton<GameManager>.Instance.becteriakillednumber = 0;

		// Fur set follows the same character numbering as the pets, 0 to 3. The loop resizes each
		// fur to its texture.
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			Furs[0].mainTexture = Resources.Load<Texture>("HairsPink/1");
			Furs[1].mainTexture = Resources.Load<Texture>("HairsPink/2");
			Furs[2].mainTexture = Resources.Load<Texture>("HairsPink/3");
			Furs[3].mainTexture = Resources.Load<Texture>("HairsPink/4");
			Furs[4].mainTexture = Resources.Load<Texture>("HairsPink/5");
			Furs[5].mainTexture = Resources.Load<Texture>("HairsPink/6");

			for (int i = 0; i < Furs.Length; i++) {
				Furs[i].MakePixelPerfect();
			}
		} 

		if (Singleton<GameManager>.Instance.CharacterNumber == 1) {
			Furs[0].mainTexture = Resources.Load<Texture>("HairsDarkbrown/1");
			Furs[1].mainTexture = Resources.Load<Texture>("HairsDarkbrown/2");
			Furs[2].mainTexture = Resources.Load<Texture>("HairsDarkbrown/3");
			Furs[3].mainTexture = Resources.Load<Texture>("HairsDarkbrown/4");
			Furs[4].mainTexture = Resources.Load<Texture>("HairsDarkbrown/5");
			Furs[5].mainTexture = Resources.Load<Texture>("HairsDarkbrown/6");

			for (int i = 0; i < Furs.Length; i++) {
				Furs[i].MakePixelPerfect();
			}
		}

		if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			Furs[0].mainTexture = Resources.Load<Texture>("HairsWhite/1");
			Furs[1].mainTexture = Resources.Load<Texture>("HairsWhite/2");
			Furs[2].mainTexture = Resources.Load<Texture>("HairsWhite/3");
			Furs[3].mainTexture = Resources.Load<Texture>("HairsWhite/4");
			Furs[4].mainTexture = Resources.Load<Texture>("HairsWhite/5");
			Furs[5].mainTexture = Resources.Load<Texture>("HairsWhite/6");

			for (int i = 0; i < Furs.Length; i++) {
				Furs[i].MakePixelPerfect();
			}
		}

		if (Singleton<GameManager>.Instance.CharacterNumber == 3) {
			Furs[0].mainTexture = Resources.Load<Texture>("HairsBrown/1");
			Furs[1].mainTexture = Resources.Load<Texture>("HairsBrown/2");
			Furs[2].mainTexture = Resources.Load<Texture>("HairsBrown/3");
			Furs[3].mainTexture = Resources.Load<Texture>("HairsBrown/4");
			Furs[4].mainTexture = Resources.Load<Texture>("HairsBrown/5");
			Furs[5].mainTexture = Resources.Load<Texture>("HairsBrown/6");

			for (int i = 0; i < Furs.Length; i++) {
				Furs[i].MakePixelPerfect();
			}
		}

		Singleton<GameManager>.Instance.becteriaKilling = true;
		InvokeRepeating ("ShowBecteria", 1f, 1.5f);

	}

	void ShowBecteria() {
		
		// The integer Random.Range excludes its maximum, so one or two germs appear, and the same
		// index can come up twice.
		int numberOfGerms = Random.Range(1, 3);

		for (int i = 0; i < numberOfGerms; i++) {
			int index = Random.Range (0, germs.Count);
			germs[index].GetComponent<TweenPosition>().ResetToBeginning();
			germs[index].GetComponent<TweenPosition>().PlayForward();
			// Enabling the collider makes the germ tappable again for this pass.
			germs[index].GetComponent<BoxCollider>().enabled = true;
		}
	}

	public void RemoveCollider (GameObject becteria) {

		becteria.GetComponent<BoxCollider> ().enabled = false;
	}

	public void BecteriaClick(GameObject bec) {

		becteria = bec;
		// Removed before anything else, so later ShowBecteria picks skip this germ; the collider
		// is disabled next, so a second tap can't count it twice.
		germs.Remove (becteria.gameObject);

		becteria.gameObject.GetComponent<BoxCollider> ().enabled = false;
		// The kill is counted 0.3s later, in KillingBec.
		Invoke ("KillingBec", 0.3f);
		becteria.gameObject.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("germdead");
		becteria.gameObject.GetComponent<UITexture>().MakePixelPerfect();
		becteria.GetComponent<TweenPosition>().enabled = false;
		// Nine kills add up to 0.99, so the bar sits just short of full when the screen moves on.
		progressBar.gameObject.GetComponent<UIProgressBar> ().value += 0.11f;
		becteria.GetComponent<TweenRotation> ().PlayForward ();
		int soundNumber = Random.Range (0, 2);

		if (soundNumber == 0) {
			Singleton<SoundManager>.Instance.PlayBecteriasound ();
		} else {
			Singleton<SoundManager>.Instance.PlayBecteriasound1 ();
		}
	}

	void KillingBec () {
		//if all the germs are killed
		Singleton<GameManager>.Instance.becteriakillednumber++;
		// Greater than 8 means the ninth kill, matching the nine 0.11 steps. CancelInvoke stops
		// the ShowBecteria repeat and any pending KillingBec; it runs before JumpToSpa is
		// scheduled, so that call survives.
		if (Singleton<GameManager>.Instance.becteriakillednumber > 8) {
			EmitShineParticles.Instance.EmitTheParticles();

			CancelInvoke();
			Invoke("JumpToSpa", 1f);

		}
	}

	void JumpToSpa() {
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SpaPanel);
	}
}
