using UnityEngine;

/// <summary>
/// Spa: the chosen pet and its tools, one at a time; each tool hands on to the next by name, and
/// the pet reacts to each finished step. After the germ game is won the germs go and Next shows.
/// </summary>
public class SpaPanel : BasePanel {

	public GameObject[] petPanels;
	public UITexture[] catFeatures;
	public UITexture[] dogFeatures;

	/// <summary>
	/// Tools switched on in turn, each named as the apply scripts send it.
	/// </summary>
	public GameObject[] tools;
	public GameObject[] germs;
	public GameObject nextButton;

	public GameObject[] catEars;
	public GameObject[] Dogsears;
	public GameObject CatTail;
	public GameObject DogTail;

	static readonly string[] catFeatureNames = { "body", "head", "tail", "blink-1", "lips", "ear1", "ear2" };
	static readonly string[] dogFeatureNames = { "body", "head", "tail", "blink1", "ear1", "ear2" };

	void Start () {
		GoogleAnalytics.LogScreenView ("Spa Screen");

		// 0 and 2 are cats, 1 and 3 dogs; 0 and 1 take the first set of features, 2 and 3 the second.
		int pet = Singleton<GameManager>.Instance.CharacterNumber;
		bool cat = pet == 0 || pet == 2;
		petPanels [0].SetActive (cat);
		petPanels [1].SetActive (!cat);
		UITexture[] features = cat ? catFeatures : dogFeatures;
		string[] names = cat ? catFeatureNames : dogFeatureNames;
		for (int i = 0; i < features.Length; i++) {
			features[i].mainTexture = Resources.Load<Texture> ((cat ? "CatFeatures/Cat" : "DogFeatures/Dog") + (pet / 2 + 1) + "/" + names[i]);
		}

		// Back from a won germ game, the germs on the pet are killed and the spa is done.
		if (Singleton<GameManager>.Instance.becteriaKilling) {
			foreach (GameObject germ in germs) {
				germ.GetComponent<KillingGerms> ().RemoveBecteria ();
			}
			nextButton.SetActive (true);
		}
	}

	public void EnableNextItemFirstScene(string itemName) {
		foreach (GameObject tool in tools) {
			if (tool.name == itemName) {
				tool.SetActive (true);
			}
		}
	}

	public void NextButtonClick() {
		Singleton<SoundManager>.Instance.PlayButtonSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.FinalScreen);
	}

	#region pet reactions
	void startCatEars() {
		catEars [0].GetComponent<TweenRotation> ().PlayForward ();
		catEars [0].GetComponent<TweenScale> ().PlayForward ();

		catEars [1].GetComponent<TweenRotation> ().PlayForward ();
		catEars [1].GetComponent<TweenScale> ().PlayForward ();

		Invoke ("StopCatEars", 1.2f);
	}

	void StopCatEars() {
		catEars [0].GetComponent<TweenRotation> ().enabled = false;
		catEars [0].GetComponent<TweenScale> ().enabled = false;

		catEars [1].GetComponent<TweenRotation> ().enabled = false;
		catEars [1].GetComponent<TweenScale> ().enabled = false;
	}

	void DogEarsMovement() {
		Dogsears [0].GetComponent<TweenRotation> ().PlayForward ();
		Dogsears [1].GetComponent<TweenRotation> ().PlayForward ();

		Invoke ("stopDogsEarMovement", 0.6f);
	}

	void stopDogsEarMovement() {
		Dogsears [0].GetComponent<TweenRotation> ().enabled = false;
		Dogsears [1].GetComponent<TweenRotation> ().enabled = false;
	}

	void StartCatTailMovement() {
		CatTail.GetComponent<TweenRotation> ().PlayForward ();

		Invoke ("ResetTailMovement", 3);
	}

	void ResetTailMovement() {
		CatTail.GetComponent<TweenRotation> ().PlayReverse ();
	}

	void DogTailMovement() {
		DogTail.GetComponent<TweenRotation> ().PlayForward ();
		DogTail.GetComponent<TweenScale> ().PlayForward ();
		Invoke ("StopDogTail", 1.5f);
	}

	void StopDogTail() {
		DogTail.GetComponent<TweenRotation> ().enabled = false;
		DogTail.GetComponent<TweenScale> ().enabled = false;
	}
	#endregion
}
