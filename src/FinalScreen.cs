/*
 * Builds the closing screen from the choices stored on the GameManager singleton and keeps the pet
 * animated. Start logs the screen and plays the final sound. It then schedules the ad and every
 * animation loop for one second later, picks the cat or dog panel and loads its textures from
 * Resources, dresses the princess layer by layer through bodyItems, and fires the celebration
 * particles. Each animation is a chain of Invoke calls: a scheduled method starts NGUI tweens or
 * swaps an eyelid texture, then schedules the method that stops, reverses or continues it. The
 * public methods are button handlers that play a sound and then navigate, share or open more apps.
 */
using UnityEngine;

public class FinalScreen : BasePanel {

	/// <summary>
	/// Index 0 is the cat panel and index 1 the dog panel; Start shows one and hides the other.
	/// </summary>
	public GameObject[] petPanels;
	/// <summary>
	/// Slots in order: body, head, tail, blink, lips, ear1, ear2, so Start needs at least seven
	/// entries.
	/// </summary>
	public UITexture[] catFeatures;
	/// <summary>
	/// Same slots as catFeatures without lips: body, head, tail, blink, ear1, ear2, so six entries.
	/// </summary>
	public UITexture[] dogFeatures;
	/// <summary>
	/// Eyelid widget that the cat blink chain swaps; the cat textures serve CharacterNumber 0 and
	/// the cat2 ones CharacterNumber 2.
	/// </summary>
	public UITexture catBlink;
	public Texture catCloseLidTexture;
	public Texture catOpenLidTexture;
	public Texture cat2CloseLidTexture;
	public Texture cat2OpenLidTexture;

	/// <summary>
	/// Dog counterpart of catBlink: the Dog textures serve CharacterNumber 1 and the Dog2 ones
	/// CharacterNumber 3.
	/// </summary>
	public UITexture DogBlink;
	public Texture DogCloseLidTexture;
	public Texture DogOpenLidTexture;
	public Texture Dog2CloseLidTexture;
	public Texture Dog2OpenLidTexture;
	
	/// <summary>
	/// Two ears, each needing a TweenRotation and a TweenScale; Dogsears needs only a TweenRotation
	/// on each of its two.
	/// </summary>
	public GameObject[] catEars;
	public GameObject[] Dogsears;

	public GameObject CatTail;
	public GameObject DogTail;
	/// <summary>
	/// catHead and DogHead each need at least two TweenRotation components, used by index in the
	/// head movement loops.
	/// </summary>
	public GameObject catHead;
	public GameObject DogHead;
	public UITexture character;
	/// <summary>
	/// Princess layers by index: 0 dress, 1 front hair, 2 back hair, 3 necklace, 4 shoes, 5 wand, 6
	/// crown.
	/// </summary>
	public UITexture[] bodyItems;

	/// <summary>
	/// Reads the GameManager choices once, so later changes to them don't redraw the body or items;
	/// only the blink methods read CharacterNumber again.
	/// </summary>
	void Start () {
		GoogleAnalytics.LogScreenView ("Final Screen");
		Singleton<SoundManager>.Instance.PlayFinalSound ();
		Invoke ("ShowAds", 1);

		// Both the cat and the dog loops are scheduled whatever pet was chosen, even though only
		// one panel is shown.
		Invoke ("startCatHeadMovement", 1);
		Invoke ("startDogsHeadMovement", 1);
		// Cat ears move for 1.2s of every 2.4s and dog ears for 0.6s of every 3.6s.
		InvokeRepeating ("startCatEars", 1, 2.4f);
		InvokeRepeating ("DogEarsMovement", 1, 3.6f);

		// The cat blink sequence ends 4.83s after it starts, so the 10s repeat never overlaps it.
		// The dog blink is started only once because StartDogBlinking and OpenDogEyes reschedule
		// each other.
		InvokeRepeating ("startCatBlinking", 1, 10);
		Invoke ("StartDogBlinking", 1);

		// Cat tail: 3s forward then 3s reverse fill each 6s cycle. Dog tail: moves for 1.5s of
		// every 3s.
		InvokeRepeating ("StartCatTailMovement", 1, 6);
		InvokeRepeating ("DogTailMovement", 1, 3);


		//choosed the pet character here
		
		//cat
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {	//cat
			// CharacterNumber 0 and 2 use the cat panel with the Cat1 or Cat2 set, and 1 and 3 use
			// the dog panel with Dog1 or Dog2. Any other value leaves both panels as they are in
			// the scene. The file names differ between the sets: blink-1 for cats, blink1 for
			// dogs.
			petPanels [0].SetActive (true);
			petPanels[1].SetActive(false);
			catFeatures[0].mainTexture = Resources.Load<Texture>("CatFeatures/Cat1/body");
			catFeatures[1].mainTexture = Resources.Load<Texture>("CatFeatures/Cat1/head");
			catFeatures[2].mainTexture = Resources.Load<Texture>("CatFeatures/Cat1/tail");
			catFeatures[3].mainTexture = Resources.Load<Texture>("CatFeatures/Cat1/blink-1");
			catFeatures[4].mainTexture = Resources.Load<Texture>("CatFeatures/Cat1/lips");
			catFeatures[5].mainTexture = Resources.Load<Texture>("CatFeatures/Cat1/ear1");
			catFeatures[6].mainTexture = Resources.Load<Texture>("CatFeatures/Cat1/ear2");

		} else if (Singleton<GameManager>.Instance.CharacterNumber == 1) {	//dog
			petPanels [1].SetActive (true);
			petPanels[0].SetActive(false);
			// The dog set has no lips, so its ears sit at indices 4 and 5 rather than 5 and 6.
			dogFeatures[0].mainTexture = Resources.Load<Texture>("DogFeatures/Dog1/body");
			dogFeatures[1].mainTexture = Resources.Load<Texture>("DogFeatures/Dog1/head");
			dogFeatures[2].mainTexture = Resources.Load<Texture>("DogFeatures/Dog1/tail");
			dogFeatures[3].mainTexture = Resources.Load<Texture>("DogFeatures/Dog1/blink1");
			dogFeatures[4].mainTexture = Resources.Load<Texture>("DogFeatures/Dog1/ear1");
			dogFeatures[5].mainTexture = Resources.Load<Texture>("DogFeatures/Dog1/ear2");
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {	//cat
			petPanels [0].SetActive (true);
			petPanels[1].SetActive(false);
			catFeatures[0].mainTexture = Resources.Load<Texture>("CatFeatures/Cat2/body");
			catFeatures[1].mainTexture = Resources.Load<Texture>("CatFeatures/Cat2/head");
			catFeatures[2].mainTexture = Resources.Load<Texture>("CatFeatures/Cat2/tail");
			catFeatures[3].mainTexture = Resources.Load<Texture>("CatFeatures/Cat2/blink-1");
			catFeatures[4].mainTexture = Resources.Load<Texture>("CatFeatures/Cat2/lips");
			catFeatures[5].mainTexture = Resources.Load<Texture>("CatFeatures/Cat2/ear1");
			catFeatures[6].mainTexture = Resources.Load<Texture>("CatFeatures/Cat2/ear2");
			
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 3) {	//dog
			petPanels [1].SetActive (true);
			petPanels[0].SetActive(false);
			dogFeatures[0].mainTexture = Resources.Load<Texture>("DogFeatures/Dog2/body");
			dogFeatures[1].mainTexture = Resources.Load<Texture>("DogFeatures/Dog2/head");
			dogFeatures[2].mainTexture = Resources.Load<Texture>("DogFeatures/Dog2/tail");
			dogFeatures[3].mainTexture = Resources.Load<Texture>("DogFeatures/Dog2/blink1");
			dogFeatures[4].mainTexture = Resources.Load<Texture>("DogFeatures/Dog2/ear1");
			dogFeatures[5].mainTexture = Resources.Load<Texture>("DogFeatures/Dog2/ear2");
		}


		//choosed the character here

		//0 norarully brown hairs with princess normal dress, 1 blondy Hair with princess brown gown, 
		//2 for redish Pink wig with princess white lace Gown, 3 for Platinum hair with princess red gown
		if (Singleton<GameManager>.Instance.princessNumber == 0) {
			// The default hair shares the princess number. For example, princessNumber 1 with no
			// hair chosen loads DefaultHairs/Front/Hairs1 and Back/Hairs1. A princessNumber
			// outside 0 to 3 sets neither the body nor any hair.
			character.mainTexture = Resources.Load<Texture>("Princess/0");
			character.MakePixelPerfect();

			// A null hairName means no hair was picked, so the princess's own default hair is
			// drawn.
			if (Singleton<GameManager>.Instance.hairName == null) {		//deafult hairs
				bodyItems [1].mainTexture = Resources.Load<Texture> ("DefaultHairs/Front/Hairs0");
				bodyItems[2].mainTexture = Resources.Load<Texture>("DefaultHairs/Back/Hairs0");
				bodyItems [1].MakePixelPerfect ();
				bodyItems[2].MakePixelPerfect();
			} else if (Singleton<GameManager>.Instance.hairName == "Hairs2" || Singleton<GameManager>.Instance.hairName == "Hairs5") {		//two special hairs
				bodyItems [1].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Front/" + Singleton<GameManager>.Instance.hairName);
				bodyItems[2].mainTexture = null;
			} else {
				// Any other name loads matching front and back files; for example, Hairs3 loads
				// Front/Hairs3 and Back/Hairs3.
				bodyItems[1].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Front/" + Singleton<GameManager>.Instance.hairName);
				bodyItems[2].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Back/" + Singleton<GameManager>.Instance.hairName);
				bodyItems [1].MakePixelPerfect ();
				bodyItems[2].MakePixelPerfect();
			}
			
		} else if (Singleton<GameManager>.Instance.princessNumber == 1) {
			// The hair rules match princess 0, with Hairs1 as the default.
			character.mainTexture = Resources.Load<Texture>("Princess/1");
			character.MakePixelPerfect();
			
			if (Singleton<GameManager>.Instance.hairName == null) {
				bodyItems [1].mainTexture = Resources.Load<Texture> ("DefaultHairs/Front/Hairs1");
				bodyItems[2].mainTexture = Resources.Load<Texture>("DefaultHairs/Back/Hairs1");
				bodyItems [1].MakePixelPerfect ();
				bodyItems[2].MakePixelPerfect();
			} else if (Singleton<GameManager>.Instance.hairName == "Hairs2" || Singleton<GameManager>.Instance.hairName == "Hairs5") {
				bodyItems [1].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Front/" + Singleton<GameManager>.Instance.hairName);
				bodyItems[2].mainTexture = null;
			} else {
				bodyItems[1].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Front/" + Singleton<GameManager>.Instance.hairName);
				bodyItems[2].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Back/" + Singleton<GameManager>.Instance.hairName);
				bodyItems [1].MakePixelPerfect ();
				bodyItems[2].MakePixelPerfect();
			}
		} else if (Singleton<GameManager>.Instance.princessNumber == 2) {
			character.mainTexture = Resources.Load<Texture>("Princess/2");
			character.MakePixelPerfect();
			if (Singleton<GameManager>.Instance.hairName == null) {
				bodyItems [1].mainTexture = Resources.Load<Texture> ("DefaultHairs/Front/Hairs2");
				bodyItems[2].mainTexture = Resources.Load<Texture>("DefaultHairs/Back/Hairs2");
				bodyItems [1].MakePixelPerfect ();
				bodyItems[2].MakePixelPerfect();
			} else if (Singleton<GameManager>.Instance.hairName == "Hairs2" || Singleton<GameManager>.Instance.hairName == "Hairs5") {
				bodyItems [1].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Front/" + Singleton<GameManager>.Instance.hairName);
				bodyItems[2].mainTexture = null;
			} else {
				bodyItems[1].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Front/" + Singleton<GameManager>.Instance.hairName);
				bodyItems[2].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Back/" + Singleton<GameManager>.Instance.hairName);
				bodyItems [1].MakePixelPerfect ();
				bodyItems[2].MakePixelPerfect();
			}
		} else if (Singleton<GameManager>.Instance.princessNumber == 3) {
			character.mainTexture = Resources.Load<Texture>("Princess/3");
			character.MakePixelPerfect();
			if (Singleton<GameManager>.Instance.hairName == null) {
				bodyItems [1].mainTexture = Resources.Load<Texture> ("DefaultHairs/Front/Hairs3");
				bodyItems[2].mainTexture = Resources.Load<Texture>("DefaultHairs/Back/Hairs3");
				bodyItems [1].MakePixelPerfect ();
				bodyItems[2].MakePixelPerfect();
			} else if (Singleton<GameManager>.Instance.hairName == "Hairs2" || Singleton<GameManager>.Instance.hairName == "Hairs5") {
				bodyItems [1].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Front/" + Singleton<GameManager>.Instance.hairName);
				bodyItems[2].mainTexture = null;
			} else {
				bodyItems[1].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Front/" + Singleton<GameManager>.Instance.hairName);
				bodyItems[2].mainTexture = Resources.Load <Texture>("BodyItems/Hair/Back/" + Singleton<GameManager>.Instance.hairName);
				bodyItems [1].MakePixelPerfect ();
				bodyItems[2].MakePixelPerfect();
			}
		}

		// With no dress chosen, Dress10 is used.
		if (Singleton<GameManager>.Instance.dressName == null) {
			bodyItems[0].mainTexture = Resources.Load<Texture>("BodyItems/Dresses/Dress10");
			bodyItems[0].MakePixelPerfect();
		}else {
			bodyItems[0].mainTexture = Resources.Load<Texture>("BodyItems/Dresses/" + Singleton<GameManager>.Instance.dressName);
			bodyItems[0].MakePixelPerfect();
		}

		// These four items have no null fallback, and a null name leaves only the folder path
		// after concatenation. Only shoes and crown are resized below; necklace and wand keep
		// their size from the scene.
		bodyItems[3].mainTexture = Resources.Load<Texture>("BodyItems/Necklace/" + Singleton<GameManager>.Instance.necklaceName);
		bodyItems[4].mainTexture = Resources.Load <Texture>("BodyItems/Shoes/" + Singleton<GameManager>.Instance.shoesName);
		bodyItems[5].mainTexture = Resources.Load<Texture>("BodyItems/Wands/" + Singleton<GameManager>.Instance.wandName);
		bodyItems[6].mainTexture = Resources.Load<Texture>("BodyItems/Crowns/" + Singleton<GameManager>.Instance.crownName);
		bodyItems[4].MakePixelPerfect();
		bodyItems[6].MakePixelPerfect();
		// Fired last, once every texture is in place.
		EmitCelebrationParticle.Instance.EmitTheParticles();
	}

	private void ShowAds() {
		Singleton<AdvertisementManager>.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}

	public void CatSound() {
		Singleton<SoundManager>.Instance.PlaycharacterSound();
	}

	public void DogSound() {
		Singleton<SoundManager>.Instance.PlaydogSound ();
	}

	public void HomeFunctionClicked() {
		Singleton<SoundManager>.Instance.PlayButtonSound ();
		// Returns to the MainMenu state through the navigation controller; characterbuttonClicked
		// does the same for SelectionScene.
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void characterbuttonClicked() {
		Singleton<SoundManager> .Instance.PlayButtonSound ();
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}

	#region SharingClicked
	public void SharingClicked() {
		Singleton<SoundManager>.Instance.PlayButtonSound ();
		// Shares a screenshot with a fixed message after the click sound.
		NativeShare.Instance.ShareScreenshotWithText ("Hey, Checkout this awesome game, its just amazing.");
	}
	#endregion SharingClicked

	#region MoreFun

	public void MoreFunClicked() {
		Singleton<SoundManager>.Instance.PlayButtonSound ();
		Singleton<GameManager>.Instance.ShowMoreApps ();
	}
	#endregion MoreFun

	#region blinking
	/// <summary>
	/// First step of the cat blink chain, repeated every 10s from Start. Each step sets the lid for
	/// CharacterNumber 0 or 2 and schedules the next step. The lid closes at 0s, opens at 0.17s,
	/// closes at 2.17s, opens at 2.34s, closes at 2.51s, opens at 2.68s, closes at 4.68s and opens
	/// at 4.83s: a single blink, a quick double blink, then a single blink. For a dog, the texture
	/// stays unchanged and only the resize runs.
	/// </summary>
	void startCatBlinking() {

		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			catBlink.mainTexture = catCloseLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			catBlink.mainTexture = cat2CloseLidTexture;
		}

		// Resizes the widget to whichever lid texture is now set.
		catBlink.MakePixelPerfect ();

		Invoke ("OpenCatEyesFirstTime", 0.17f);
	}

	void OpenCatEyesFirstTime() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			catBlink.mainTexture = catOpenLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			catBlink.mainTexture = cat2OpenLidTexture;
		}

		catBlink.MakePixelPerfect ();

		// The 2s gap is the open-eye pause before the double blink.
		Invoke ("CloseCatEyesSecondTime", 2f);
	}

	void CloseCatEyesSecondTime() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			catBlink.mainTexture = catCloseLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			catBlink.mainTexture = cat2CloseLidTexture;
		}

		catBlink.MakePixelPerfect ();

		Invoke ("OpenCatEyesSecondTime", 0.17f);
	}

	void OpenCatEyesSecondTime() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			catBlink.mainTexture = catOpenLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			catBlink.mainTexture = cat2OpenLidTexture;
		}

		catBlink.MakePixelPerfect ();

		// The short 0.17s gap makes this the second half of the quick double blink.
		Invoke ("CloseCatEyesThirdTime", 0.17f);
	}

	void CloseCatEyesThirdTime() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			catBlink.mainTexture = catCloseLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			catBlink.mainTexture = cat2CloseLidTexture;
		}

		catBlink.MakePixelPerfect ();

		Invoke ("OpenCatEyesThirdTime", 0.17f);
	}

	void OpenCatEyesThirdTime() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			catBlink.mainTexture = catOpenLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			catBlink.mainTexture = cat2OpenLidTexture;
		}

		catBlink.MakePixelPerfect ();

		Invoke ("CloseCatEyesFourthTime", 2f);
	}

	void CloseCatEyesFourthTime() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			catBlink.mainTexture = catCloseLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			catBlink.mainTexture = cat2CloseLidTexture;
		}

		catBlink.MakePixelPerfect ();

		// This last close uses 0.15s instead of 0.17s.
		Invoke ("OpenCatEyesFourthTime", 0.15f);
	}

	void OpenCatEyesFourthTime() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 0) {
			catBlink.mainTexture = catOpenLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 2) {
			catBlink.mainTexture = cat2OpenLidTexture;
		}

		// Ends the chain without scheduling anything, so the next sequence waits for the 10s
		// repeat.
		catBlink.MakePixelPerfect ();
	}

	/// <summary>
	/// Dog blink loop: the lid closes here, OpenDogEyes reopens it 0.15s later and calls this
	/// method again 2s after that. This 2.15s cycle has no stopping point in this class.
	/// </summary>
	void StartDogBlinking() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 1) {
			DogBlink.mainTexture = DogCloseLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 3) {
			DogBlink.mainTexture = Dog2CloseLidTexture;
		} 

		DogBlink.MakePixelPerfect ();

		Invoke ("OpenDogEyes", 0.15f);
	}

	void OpenDogEyes() {
		if (Singleton<GameManager>.Instance.CharacterNumber == 1) {
			DogBlink.mainTexture = DogOpenLidTexture;
		} else if (Singleton<GameManager>.Instance.CharacterNumber == 3) {
			DogBlink.mainTexture = Dog2OpenLidTexture;
		} 
		
		DogBlink.MakePixelPerfect ();
		Invoke ("StartDogBlinking", 2f);
	}
	#endregion blinking

	#region ears movements
	/// <summary>
	/// Called every 2.4s. It starts rotation and scale on both ears, and StopCatEars disables those
	/// tweens 1.2s later. Disabling freezes each tween where it stands, and the next PlayForward
	/// starts it again.
	/// </summary>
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

	/// <summary>
	/// Plays the ear rotation for 0.6s of each 3.6s cycle, then freezes it.
	/// </summary>
	void DogEarsMovement() {
		Dogsears [0].GetComponent<TweenRotation> ().PlayForward ();
		Dogsears [1].GetComponent<TweenRotation> ().PlayForward ();

		Invoke ("stopDogsEarMovement", 0.6f);
	}

	void stopDogsEarMovement() {
		Dogsears [0].GetComponent<TweenRotation> ().enabled = false;
		Dogsears [1].GetComponent<TweenRotation> ().enabled = false;
	}
	#endregion

	#region Tail Movements
	/// <summary>
	/// Starts the cat tail rotation, and ResetTailMovement plays it backwards 3s later, so each 6s
	/// repeat swings the tail out and back.
	/// </summary>
	void StartCatTailMovement() {
		CatTail.GetComponent<TweenRotation> ().PlayForward ();
		CatTail.GetComponent<TweenRotation> ().PlayForward ();

		Invoke ("ResetTailMovement", 3);
	}

	void ResetTailMovement() {
		CatTail.GetComponent<TweenRotation> ().PlayReverse ();
		CatTail.GetComponent<TweenRotation> ().PlayReverse ();
	}

	/// <summary>
	/// Runs every 3s: rotation and scale play for 1.5s, then StopDogTail disables both.
	/// </summary>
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

	#region head movement

	/// <summary>
	/// Cat head loop: tween 0 plays now, tween 1 five seconds later, and this method runs again ten
	/// seconds after that, a 15s cycle. The indices follow the order of the TweenRotation
	/// components on the object, so reordering them in the scene swaps the two motions.
	/// </summary>
	void startCatHeadMovement() {
		// Rewinding first makes each cycle play from the start instead of from where the tween
		// last stopped.
		catHead.GetComponents<TweenRotation> () [0].ResetToBeginning ();
		catHead.GetComponents<TweenRotation> () [0].PlayForward ();

		Invoke ("CatLeftHeadMovement", 5);
	}

	void CatLeftHeadMovement() {
		catHead.GetComponents<TweenRotation> () [1].ResetToBeginning ();
		catHead.GetComponents<TweenRotation> () [1].PlayForward ();
	
		Invoke ("startCatHeadMovement", 10);
	}

	/// <summary>
	/// Dog head uses the same 0s, 5s and 15s pattern with its own two TweenRotation components.
	/// </summary>
	void startDogsHeadMovement() {
		DogHead.GetComponents<TweenRotation> () [0].ResetToBeginning ();
		DogHead.GetComponents<TweenRotation> () [0].PlayForward ();
	
		Invoke ("RestartDogHeadMovement", 5);
	}

	void RestartDogHeadMovement() {
		DogHead.GetComponents<TweenRotation> () [1].ResetToBeginning ();
		DogHead.GetComponents<TweenRotation> () [1].PlayForward ();
	
		Invoke ("startDogsHeadMovement", 10);
	}
	#endregion

}
