/*
 * Builds every object the game reads at startup, in dependency order: the managers and particle
 * emitters, the two cameras and the UI viewport, then the navigation controller and one panel per
 * game state. The static navigation field links these steps. Build sets it before the first panel
 * builder runs, and Panel appends every panel to its array. Each panel builder makes an inactive
 * root through Panel, hangs textures, colliders, disabled tweens and child objects under it, and
 * writes them into the panel script's public fields. Cloning remaps only references inside a root,
 * so everything a panel points at lives under its root, while textures from Art are shared by all
 * clones.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameState = GameNavigationController.GameState;

/// <summary>
/// Builds in code the scene that Unity would load: the managers, the cameras, the particle
/// emitters, and every panel as an inactive prefab that GameNavigationController clones.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Holds the panel roots in the order Build creates them, ten in all, every one inactive.
	/// </summary>
	public static readonly List<GameObject> prefabs = new List<GameObject>();
	/// <summary>
	/// Null until Build creates the controller; Panel reads it, so calling a panel builder before
	/// that throws a NullReferenceException.
	/// </summary>
	static GameNavigationController navigation;

	public static void Build()
	{
		prefabs.Clear();
		// The tag lets the object be found through FindGameObjectWithTag, which only returns
		// objects active in the hierarchy.
		Obj("GameManager", null, "GameManager").AddComponent<GameManager>();
		Sounds();
		// Each emitter gets a ParticleEmitter and an AudioSource whose clip is named by the second
		// argument; the script comes last, so both are already there whenever it wakes.
		Emitter<EmitCelebrationParticle>("CelebrationParticles", "celebration");
		Emitter<EmitSlectionParticle>("SelectionParticles", "selection");
		Emitter<EmitShineParticles>("ShineParticles", "shine");

		Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
		GameObject uiRoot = Obj("UI Root", null, "Camera");
		UIViewport viewport = Obj("ViewportCamera", uiRoot.transform).AddComponent<UIViewport>();
		viewport.gameObject.AddComponent<Camera>();
		viewport.topLeft = Obj("TopLeft", uiRoot.transform).transform;
		// With the corners at local (-1, 0.5) and (0.5, -0.5), the viewport spans 1.5 units across
		// and 1 unit down under UI Root.
		viewport.topLeft.localPosition = new Vector3(-1, 0.5f);
		viewport.bottomRight = Obj("BottomRight", uiRoot.transform).transform;
		viewport.bottomRight.localPosition = new Vector3(0.5f, -0.5f);

		navigation = Obj("GameNavigationController", null, "GameNavigationController").AddComponent<GameNavigationController>();
		navigation.mode = GameNavigationController.Mode.Prefabs;
		navigation.initialState = GameState.MainMenu;
		navigation.GameStateChanged += g => Engine.Print("state: " + g);
		// Starts empty; each Panel call below appends one, so panels keeps the order of these
		// calls.
		navigation.panels = new BasePanel[0];
		MainMenu();
		Panel<PrivacyPolicyPanel>(GameState.PrivacyPolicy, true);
		RateUs();
		Panel<SelectionScreen>(GameState.SelectionScene);
		MakeOver();
		Panel<WatchVideoPanel>(GameState.WatchVideo, true);
		PetSelection();
		Spa();
		GermGame();
		Final();
	}

	static GameObject Obj(string name, Transform parent = null, string tag = "Untagged", bool active = true)
	{
		// The parent is set before SetActive, so an object made with active true under an inactive
		// panel stays asleep: SetActive wakes it only when it is active through the whole
		// hierarchy.
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static UITexture Texture(string name, Transform parent, string tag = "Untagged", bool active = true)
	{
		return Obj(name, parent, tag, active).AddComponent<UITexture>();
	}

	static Texture2D Art(string name)
	{
		// Art textures belong to no object in any panel, so clones of a panel share them instead
		// of getting copies.
		return new Texture2D(120, 80) { name = name };
	}

	// A tween waits, switched off, until a script plays it.
	static T Tween<T>(GameObject go, Vector3 from, Vector3 to, float duration = 1) where T : UITweener, new()
	{
		T tween = go.AddComponent<T>();
		tween.from = from;
		tween.to = to;
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	static T Panel<T>(GameState state, bool popup = false) where T : BasePanel, new()
	{
		// The root is inactive, so the prefab itself never gets Start or Update; state and isPopup
		// are set on it so that every clone carries them.
		GameObject go = Obj(state.ToString(), null, "Untagged", false);
		prefabs.Add(go);
		T panel = go.AddComponent<T>();
		panel.state = state;
		panel.isPopup = popup;
		// Append and ToArray build a new array one element longer on every call, ten times over
		// one Build.
		navigation.panels = navigation.panels.Append(panel).ToArray();
		return panel;
	}

	static void Sounds()
	{
		SoundManager sounds = Obj("SoundManager").AddComponent<SoundManager>();
		sounds.effects = sounds.gameObject.AddComponent<AudioSource>();
		sounds.inGameLoop = sounds.gameObject.AddComponent<AudioSource>();
		// Every public AudioClip field gets a clip named after the field with "Sound" removed, so
		// buttonSound gives button and becteriaSound1 gives becteria1; a new clip field needs no
		// change here.
		foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(sounds, new AudioClip(field.Name.Replace("Sound", "")));
	}

	static void Emitter<T>(string name, string sound) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name);
		go.AddComponent<ParticleEmitter>();
		go.AddComponent<AudioSource>().clip = new AudioClip(sound);
		go.AddComponent<T>();
	}

	static void MainMenu()
	{
		MainMenuPanel menu = Panel<MainMenuPanel>(GameState.MainMenu);
		menu.musicOn = Obj("MusicOn", menu.transform);
		menu.musicOff = Obj("MusicOff", menu.transform, "Untagged", false);
	}

	static void RateUs()
	{
		RateScript rate = Panel<RateScript>(GameState.RateUs, true);
		rate.emptyStar = Art("emptyStar");
		rate.fullStar = Art("fullStar");
		rate.starsRoot = Obj("Stars", rate.transform);
		for (int i = 1; i <= 5; i++) Texture(i.ToString(), rate.starsRoot.transform).mainTexture = rate.emptyStar;
	}

	/// <summary>
	/// The princess and her seven item slots: dress, front hair, back hair, necklace, shoes, wand,
	/// crown.
	/// </summary>
	static UITexture[] Body(Transform panel, out UITexture character)
	{
		character = Texture("Princess", panel);
		Transform body = Obj("Body", panel).transform;
		return new[] { "Dress", "HairFront", "HairBack", "Necklace", "Shoes", "Wand", "Crown" }.Select(slot => Texture(slot, body)).ToArray();
	}

	static void MakeOver()
	{
		MakeOver makeOver = Panel<MakeOver>(GameState.MakeOver);
		Transform panel = makeOver.transform;
		makeOver.bodyItems = Body(panel, out makeOver.character);
		makeOver.mainGrid = Obj("Categories", panel);
		makeOver.subscrollViewbg = Obj("MenuBackground", panel, "Untagged", false);
		makeOver.nextButton = Obj("Next", panel);
		var menus = new List<GameObject>();
		// Builds a hidden menu holding a scroll that tweens from y -600 to 0 over half a second,
		// plus a grid of count slots named item plus 1 to count, each with a Lock child; the menu
		// is added to menus.
		GameObject[] Category(string category, string item, int count, out GameObject grid)
		{
			GameObject menu = Obj(category + "Menu", panel, "Untagged", false);
			menus.Add(menu);
			GameObject scroll = Obj(category + "Scroll", menu.transform);
			Tween<TweenPosition>(scroll, new Vector3(0, -600), new Vector3(0, 0), 0.5f);
			grid = Obj(category + "Grid", scroll.transform);
			grid.AddComponent<MyScrollView1>();
			Transform parent = grid.transform;
			return Enumerable.Range(1, count).Select(i =>
			{
				GameObject slot = Obj(item + i, parent);
				Obj("Lock", slot.transform);
				return slot;
			}).ToArray();
		}
		// The call order fixes subScrollViews as hairs, dresses, shoes, necklaces, crowns and
		// wands, with 8, 9, 9, 8, 10 and 8 slots.
		makeOver.hairsInGrid = Category("Hairs", "Hairs", 8, out makeOver.hairsGrid);
		makeOver.dressesInGrid = Category("Dresses", "Dress", 9, out makeOver.dressesGrid);
		makeOver.shoesInGrid = Category("Shoes", "Shoes", 9, out makeOver.shoesGrid);
		makeOver.necklacesInGrid = Category("Necklaces", "Neclace", 8, out makeOver.necklaceGrid);
		makeOver.crownInGrid = Category("Crowns", "Crown", 10, out makeOver.crownGrid);
		makeOver.wandInGrid = Category("Wands", "Wand", 8, out makeOver.wandGrid);
		makeOver.subScrollViews = menus.ToArray();
	}

	/// <summary>
	/// A cat or a dog, each feature a texture: cats have body, head, tail, blink, lips and two
	/// ears; dogs the same without lips. The head has two tilts; the ears and tail move.
	/// </summary>
	public class Pet
	{
		public GameObject panel, head, tail;
		public GameObject[] ears;
		/// <summary>
		/// Kept in MakePet's name order, so 1 is the head, 2 the tail and 3 the blink for both
		/// kinds; the cat's lips at 4 push its ears to 5 and 6, where a dog's are at 4 and 5.
		/// </summary>
		public UITexture[] features;
		public UITexture blink;
	}

	static Pet MakePet(string name, Transform parent, bool cat)
	{
		Pet pet = new Pet { panel = Obj(name, parent) };
		string[] names = cat ? new[] { "body", "head", "tail", "blink", "lips", "ear1", "ear2" } : new[] { "body", "head", "tail", "blink", "ear1", "ear2" };
		pet.features = names.Select(n => Texture(n, pet.panel.transform)).ToArray();
		pet.head = pet.features[1].gameObject;
		// The head gets two one-second rotation tweens in this order: 0 to 10 degrees, then 10 to
		// -10 degrees about z.
		Tween<TweenRotation>(pet.head, new Vector3(), new Vector3(0, 0, 10));
		Tween<TweenRotation>(pet.head, new Vector3(0, 0, 10), new Vector3(0, 0, -10));
		pet.tail = pet.features[2].gameObject;
		// The tail swings to 30 degrees over 3 s; a dog's tail also scales to 110% in x and y over
		// 1.5 s.
		Tween<TweenRotation>(pet.tail, new Vector3(), new Vector3(0, 0, 30), 3);
		if (!cat) Tween<TweenScale>(pet.tail, Vector3.one, new Vector3(1.1f, 1.1f, 1), 1.5f);
		pet.blink = pet.features[3];
		// Ears are picked by name rather than by index, because their index differs between cats
		// and dogs.
		pet.ears = pet.features.Where(f => f.name.StartsWith("ear")).Select(f => f.gameObject).ToArray();
		foreach (GameObject ear in pet.ears)
		{
			// Cat ears turn 15 degrees over 1.2 s and stretch to 110% height; dog ears turn in 0.6
			// s and do not scale.
			Tween<TweenRotation>(ear, new Vector3(), new Vector3(0, 0, 15), cat ? 1.2f : 0.6f);
			if (cat) Tween<TweenScale>(ear, Vector3.one, new Vector3(1, 1.1f, 1), 1.2f);
		}
		return pet;
	}

	static void PetSelection()
	{
		PetSelectionScreen screen = Panel<PetSelectionScreen>(GameState.PetSelectionScene);
		screen.selectionGrid = Obj("Pets", screen.transform);
		screen.selectionGrid.AddComponent<UICenterOnChild>().enabled = false;
		Pet kiky = MakePet("Kiky", screen.selectionGrid.transform, true);
		Pet arnold = MakePet("Arnold", screen.selectionGrid.transform, false);
		Pet mittens = MakePet("Mittens", screen.selectionGrid.transform, true);
		Pet juno = MakePet("Juno", screen.selectionGrid.transform, false);
		screen.earsOfKiky = kiky.ears;
		screen.earsOfMittens = mittens.ears;
		screen.earsOfArnold = arnold.ears;
		screen.earsOfJuno = juno.ears;
		// The paired arrays share one index rule: 0 is Kiky for cats and Arnold for dogs, and 1 is
		// Mittens and Juno, so KikkyBlink[1] goes with the Mittens lid textures.
		screen.KikkyBlink = new[] { kiky.blink, mittens.blink };
		screen.kikkyCloseLidTexture = new[] { Art("kikyClosedLids"), Art("mittensClosedLids") };
		screen.kikkyOpenLidTexture = new[] { Art("kikyOpenLids"), Art("mittensOpenLids") };
		screen.DogBlink = new[] { arnold.blink, juno.blink };
		screen.DogCloseLidTexture = new[] { Art("arnoldClosedLids"), Art("junoClosedLids") };
		screen.DogOpenLidTexture = new[] { Art("arnoldOpenLids"), Art("junoOpenLids") };
		screen.kikkyHead = new[] { kiky.head, mittens.head };
		screen.kikkyTail = new[] { kiky.tail, mittens.tail };
		screen.DogHead = new[] { arnold.head, juno.head };
		screen.DogTail = new[] { arnold.tail, juno.tail };
	}

	static GameObject Touchable(string name, Transform parent, string tag = "Untagged", float alpha = 1, bool active = true)
	{
		// With alpha 0 the texture is invisible while its BoxCollider stays, as the drop and soap
		// layers below use it.
		UITexture texture = Texture(name, parent, tag, active);
		texture.alpha = alpha;
		texture.gameObject.AddComponent<BoxCollider>();
		return texture.gameObject;
	}

	// A tool's progress bar, under a frame of its own, under the spa's bars.
	static GameObject Bar(string name, Transform bars)
	{
		// For Shower this makes ShowerBarFrame under bars with ShowerBar inside; the inner bar
		// carries the UIProgressBar and is what gets returned.
		GameObject bar = Obj(name + "Bar", Obj(name + "BarFrame", bars).transform);
		bar.AddComponent<UIProgressBar>();
		return bar;
	}

	/// <summary>
	/// The pet in the spa with its layers (dirt, water drops, shampoo, the dry coat the first
	/// shower rinses), the tools in turn, their bars, the twigs and the germs.
	/// </summary>
	static void Spa()
	{
		SpaPanel spa = Panel<SpaPanel>(GameState.SpaPanel);
		Transform panel = spa.transform;
		// Cat is built first, so in petPanels, dirt and drops index 0 is the cat and 1 is the dog.
		Pet cat = MakePet("Cat", panel, true), dog = MakePet("Dog", panel, false);
		spa.petPanels = new[] { cat.panel, dog.panel };
		spa.catFeatures = cat.features;
		spa.dogFeatures = dog.features;
		spa.catEars = cat.ears;
		spa.Dogsears = dog.ears;
		spa.CatTail = cat.tail;
		spa.DogTail = dog.tail;
		UITexture[] dirt = new UITexture[2], drops = new UITexture[2];
		for (int i = 0; i < 2; i++)
		{
			Transform pet = spa.petPanels[i].transform;
			// Under each pet go dirt at full alpha, then drops and soap at alpha 0 tagged
			// WaterDrops and Shampu, then a visible DummyForShower target.
			dirt[i] = Texture(pet.name + "Dirt", pet);
			drops[i] = Touchable(pet.name + "Drops", pet, "WaterDrops", 0).GetComponent<UITexture>();
			Touchable(pet.name + "Soap", pet, "Shampu", 0);
			Touchable(pet.name + "Dummy", pet, "DummyForShower");
		}
		Touchable("ShampuDummy", panel, "ShampuDummy").transform.localPosition = new Vector3(0, -0.2f);
		for (int i = 1; i <= 7; i++) Touchable("Twig" + i, panel, "Twigs").AddComponent<Rigidbody>();
		spa.germs = Enumerable.Range(1, 3).Select(i => Touchable("PetGerm" + i, panel, "Germ")).ToArray();
		foreach (GameObject germ in spa.germs) germ.AddComponent<KillingGerms>();
		spa.nextButton = Obj("Next", panel, "Untagged", false);
		Transform bars = Obj("Bars", panel, "Untagged", false).transform;

		// Only the first shower starts active; the others start inactive, the second shower and
		// the brush through their holder objects.
		ApplyShower shower = Touchable("ShowerHead", Obj("Shower", panel).transform).AddComponent<ApplyShower>();
		shower.guesture = Obj("Gesture", shower.transform);
		shower.showerParticles = Obj("ShowerParticles", shower.transform).AddComponent<ParticleEmitter>();
		shower.progressBar = Bar("Shower", bars);

		ApplyShampu shampu = Touchable("Shampu", panel, "Untagged", 1, false).AddComponent<ApplyShampu>();
		shampu.gameObject.AddComponent<UIDragObject>();
		Tween<TweenRotation>(shampu.gameObject, new Vector3(), new Vector3(0, 0, 120));
		shampu.guesture = Obj("Gesture", shampu.transform);
		shampu.shampuParticles = Obj("ShampuParticles", shampu.transform).AddComponent<ParticleEmitter>();
		shampu.shampuHead = Obj("ShampuHead", shampu.transform);
		Tween<TweenPosition>(shampu.shampuHead, new Vector3(), new Vector3(0, 0.1f));

		ApplyShampuSpongue sponge = Touchable("Sponge", panel, "Untagged", 1, false).AddComponent<ApplyShampuSpongue>();
		shampu.ShampuSpongue = sponge.gameObject;
		sponge.guesture = Obj("Gesture", sponge.transform);
		sponge.soapparticle = Obj("SoapParticles", sponge.transform).AddComponent<ParticleEmitter>();
		sponge.progressBar = Bar("Sponge", bars);

		ApplyShower1 shower1 = Touchable("Shower1Head", Obj("Shower1", panel, "Untagged", false).transform).AddComponent<ApplyShower1>();
		shower1.guesture = Obj("Gesture", shower1.transform);
		shower1.showerParticles = Obj("Shower1Particles", shower1.transform).AddComponent<ParticleEmitter>();
		shower1.progressBar = Bar("Shower1", bars);

		ApplyTowel towel = Touchable("Towel", panel, "Untagged", 1, false).AddComponent<ApplyTowel>();
		towel.guesture = Obj("Gesture", towel.transform);
		towel.progressBar = Bar("Towel", bars);

		ApplyBrush brush = Touchable("BrushHead", Obj("Brush", panel, "Untagged", false).transform).AddComponent<ApplyBrush>();
		brush.Gesture = Obj("Gesture", brush.transform);
		brush.holdingbrush = Art("holdingBrush");
		brush.tableBrush = Art("tableBrush");
		brush.progressBar = Bar("Brush", bars);

		ApplyMegnify megnify = Touchable("Megnify", panel, "Untagged", 1, false).AddComponent<ApplyMegnify>();
		megnify.Gesture = Obj("Gesture", megnify.transform);
		megnify.progressBar = Bar("Megnify", bars);

		sponge.dirtforCat = dirt[0];
		sponge.dirtforDog = dirt[1];
		sponge.WaterDropsForCat = drops[0];
		sponge.WaterDropsForDog = drops[1];
		// Both showers point at the same two drop objects, so a change made by one is what the
		// other finds.
		shower.waterDropsforCat = shower1.waterDropsforCat = drops[0].gameObject;
		shower.waterDropsforDog = shower1.waterDropsforDog = drops[1].gameObject;
		// Five roots in order: shampoo, second shower, towel, brush, Megnify. For the second
		// shower and the brush these are the holders, not the scripted heads, and neither the
		// first shower nor the sponge is listed.
		spa.tools = new[] { shampu.gameObject, shower1.transform.parent.gameObject, towel.gameObject, brush.transform.parent.gameObject, megnify.gameObject };
	}

	static void GermGame()
	{
		GermKillingScreen game = Panel<GermKillingScreen>(GameState.GermKillingScene, true);
		Transform panel = game.transform;
		game.Furs = Enumerable.Range(1, 6).Select(i => Texture("Fur" + i, panel)).ToArray();
		for (int i = 1; i <= 12; i++)
		{
			GameObject germ = Touchable("Germ" + i, panel);
			germ.GetComponent<BoxCollider>().enabled = false;
			// One play takes the germ up, keeps it up and takes it back down, then switches its
			// collider off.
			TweenPosition popUp = Tween<TweenPosition>(germ, new Vector3(i * 0.1f, -2), new Vector3(i * 0.1f, 0), 1.5f);
			// The curve climbs over the first fifth, holds 1 and falls over the last fifth: t 0.1
			// gives 0.5, t 0.5 gives 1 and t 0.9 gives 0.5, so the germ is fully up from 0.3 s to
			// 1.2 s.
			popUp.curve = t => t < 0.2f ? t * 5 : t > 0.8f ? (1 - t) * 5 : 1;
			popUp.onFinished = game;
			popUp.onFinishedMethod = "RemoveCollider";
			popUp.finishedWith = germ;
			germ.transform.localPosition = popUp.from;
			Tween<TweenRotation>(germ, new Vector3(), new Vector3(0, 0, 360), 0.3f);
			// germs is not created here, so the screen must already hold a list or this Add
			// throws.
			game.germs.Add(germ);
		}
		game.progressBar = Obj("GermBar", panel);
		game.progressBar.AddComponent<UIProgressBar>();
	}

	static void Final()
	{
		FinalScreen final = Panel<FinalScreen>(GameState.FinalScreen);
		Transform panel = final.transform;
		Pet cat = MakePet("Cat", panel, true), dog = MakePet("Dog", panel, false);
		final.petPanels = new[] { cat.panel, dog.panel };
		final.catFeatures = cat.features;
		final.dogFeatures = dog.features;
		final.catBlink = cat.blink;
		final.catCloseLidTexture = Art("catClosedLids");
		final.catOpenLidTexture = Art("catOpenLids");
		final.cat2CloseLidTexture = Art("cat2ClosedLids");
		final.cat2OpenLidTexture = Art("cat2OpenLids");
		final.DogBlink = dog.blink;
		final.DogCloseLidTexture = Art("dogClosedLids");
		final.DogOpenLidTexture = Art("dogOpenLids");
		final.Dog2CloseLidTexture = Art("dog2ClosedLids");
		final.Dog2OpenLidTexture = Art("dog2OpenLids");
		final.catEars = cat.ears;
		final.Dogsears = dog.ears;
		final.CatTail = cat.tail;
		final.DogTail = dog.tail;
		final.catHead = cat.head;
		final.DogHead = dog.head;
		final.bodyItems = Body(panel, out final.character);
	}
}
