/*
 * Plays the whole game through Host, which starts the example scene and runs text commands such as
 * click, key, touch, press and wait. The checks read the engine's printed lines, PlayerPrefs, and
 * the textures, activity and tween state of objects found by path. Play resets everything through
 * EngineTests.Fresh before starting, so each test begins with empty prefs. ToPetSelection, ToSpa
 * and ToGermGame chain commands to reach later scenes. The tests follow the game in order: menus
 * and rating, princess and dress-up, item locks and rewarded videos, pet choice, spa tools, the
 * germ game and the final screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game, played through the example's scene and commands as a player would.
/// </summary>
public class GameTests
{
	static void Play(params string[] commands)
	{
		// Fresh must run before Host.Start so the scene starts on cleared prefs with its output
		// captured.
		EngineTests.Fresh();
		Host.Start();
		foreach (string command in commands) Host.Do(command);
	}

	static string Printed()
	{
		// Joins all output into one string, so a check can match a fragment of a long line.
		return string.Join("\n", EngineTests.printed);
	}

	static string Texture(string path)
	{
		Texture t = Host.Find(path).GetComponent<UITexture>().mainTexture;
		// Returns null when no texture is set, otherwise the texture's asset name.
		return t == null ? null : t.name;
	}

	static bool Active(string path)
	{
		// activeSelf reads only the object's own flag, so an object under an inactive parent still
		// counts as active.
		return Host.Find(path).activeSelf;
	}

	[Fact]
	public void StartSeedsThePrefsBuildsThePanelTableAndShowsTheMainMenu()
	{
		Play();
		Assert.Equal(60, Application.targetFrameRate);
		// Start writes a True entry for Neclace3 but none for Neclace4.
		Assert.Equal("True", PlayerPrefs.GetString("Neclace3_Neclace3"));
		Assert.Equal("", PlayerPrefs.GetString("Neclace4_Neclace4"));
		Assert.Equal(10, GameManager.Instance.crownDictionary.Count);
		Assert.Contains("Creating Menu WatchVideo", EngineTests.printed);
		Assert.Contains("state: MainMenu", EngineTests.printed);
		// A plain name finds the cloned panel, whose name ends in (Clone).
		Assert.Equal("MainMenu(Clone)", Host.Find("MainMenu").name);
		Assert.True(Host.Find("MainMenu").activeInHierarchy);
	}

	[Fact]
	public void MainMenuButtons()
	{
		Play("click MainMenu OnClickPrivacyPolicy", "click PrivacyPolicy OnOkButtonClicked", "click MainMenu OnClickMoreGames",
			"click MainMenu SoundOnBtnCallBack", "click MainMenu CatSound");
		// Skip(1) drops the initial MainMenu state, leaving the popup opening and then closing.
		Assert.Equal(new[] { "state: PrivacyPolicy", "state: MainMenu" }, EngineTests.printed.Where(l => l.StartsWith("state: ")).Skip(1));
		Assert.Contains("ad: more apps at Default", EngineTests.printed);
		// The first toggle shows MusicOff and hides MusicOn. With sound off, the cat button prints
		// no character sound.
		Assert.True(Active("MusicOff"));
		Assert.False(Active("MusicOn"));
		Assert.DoesNotContain("sound: character", EngineTests.printed);

		// Toggling again turns sound back on, so the cat button now prints its sound as the last
		// line.
		Host.Do("click MainMenu SoundOnBtnCallBack");
		Host.Do("click MainMenu CatSound");
		Assert.True(Active("MusicOn"));
		Assert.Equal("sound: character", EngineTests.printed.Last());

		Host.Do("click MainMenu OnClickFeedBack");
		Assert.Equal("state: RateUs", EngineTests.printed.Last());
		// Not now closes the rating panel, so Play can open SelectionScene.
		Host.Do("click RateUs btnNotNow");
		Host.Do("click MainMenu OnClickPlay");
		Assert.Equal("state: SelectionScene", EngineTests.printed.Last(l => l.StartsWith("state: ")));
	}

	[Fact]
	public void RateUsMailsAtTwoStarsOpensTheStoreAtFour()
	{
		Play("click MainMenu OnClickFeedBack", "click RateUs btnStarClicked 2");
		// Choosing two stars fills stars 1 and 2 and leaves stars 3 to 5 empty.
		Assert.Equal(new[] { "fullStar", "fullStar", "emptyStar", "emptyStar", "emptyStar" }, new[] { "1", "2", "3", "4", "5" }.Select(s => Texture("Stars/" + s)));
		// At two stars, Rate logs an analytics event and opens a mail link instead of the store.
		Host.Do("click RateUs btnRate");
		Assert.Contains("analytics: event Feedback/Rate/Email/0", EngineTests.printed);
		Assert.Contains("open URL: mailto:info@games.example?subject=Deficiencies%20in%20Princess%20Pet%20Party&body=Hello%21%20Following%20is", Printed());

		Host.Do("click MainMenu OnClickFeedBack");
		// At four stars, Rate opens the store link, and the main menu stays as the panel below.
		Host.Do("click RateUs btnStarClicked 4");
		Host.Do("click RateUs btnRate");
		Assert.Equal("open URL: market://details?id=com.example.android.princess.pet", EngineTests.printed.Last());
		Assert.Equal("MainMenu(Clone)", Host.Find("MainMenu").name);
	}

	[Fact]
	public void BackKeyPopsThenQuits()
	{
		// As in a new process, where nothing has asked for the navigation's instance yet.
		GameNavigationController.Instance = null;
		// With only the main menu on the stack, Escape quits at once.
		Play("key Escape");
		Assert.True(Engine.quitting);

		// Play resets the engine, so quitting starts false again. From SelectionScene, Escape only
		// pops back to MainMenu.
		Play("click MainMenu OnClickPlay", "key Escape");
		Assert.Equal("state: MainMenu", EngineTests.printed.Last(l => l.StartsWith("state: ")));
		Assert.False(Engine.quitting);
		Host.Do("key Escape");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void PrincessSelectionOpensTheDressUpWithHerFaceAndHair()
	{
		Play("click MainMenu OnClickPlay", "click SelectionScene OnCharacterSelection 3");
		// Princess 3 sets princessNumber, shows a face texture named 3 at width 300, and starts
		// both hair layers on Hairs3.
		Assert.Equal(3, GameManager.Instance.princessNumber);
		Assert.Equal("state: MakeOver", EngineTests.printed.Last(l => l.StartsWith("state: ")));
		Assert.Equal("3", Texture("Princess"));
		Assert.Equal(300, Host.Find("Princess").GetComponent<UITexture>().width);
		Assert.Equal("Hairs3", Texture("HairFront"));
		Assert.Equal("Hairs3", Texture("HairBack"));
	}

	[Fact]
	public void DressUp()
	{
		// Table item 1 opens the dresses menu over its background while the hairs menu stays
		// hidden.
		Play("click MainMenu OnClickPlay", "click SelectionScene OnCharacterSelection 1", "click MakeOver OnClickTableItem 1");
		Assert.True(Active("DressesMenu"));
		Assert.False(Active("HairsMenu"));
		Assert.True(Active("MenuBackground"));
		// Dress3 is free and Dress4 locked, following the first-three rule.
		Assert.False(Active("Dress3/Lock"));
		Assert.True(Active("Dress4/Lock"));

		// Dress3 is clicked twice, yet the outfit still shows it, so a repeated click does not
		// take the dress off.
		foreach (string click in new[] { "HairItemClicked Hairs2", "DressesItemClicked Dress3", "ShoesItemClicked Shoes1", "NecklaceItemClicked Neclace2", "CrownItemClicked Crown3", "WandItemClicked Wand1", "DressesItemClicked Dress3" })
			Host.Do("click MakeOver " + click);
		// Each slot name pairs with the expected texture at the same index. Choosing Hairs2 sets
		// HairFront and leaves HairBack empty.
		Assert.Equal(new[] { "Dress3", "Hairs2", null, "Neclace2", "Shoes1", "Wand1", "Crown3" }, new[] { "Dress", "HairFront", "HairBack", "Necklace", "Shoes", "Wand", "Crown" }.Select(Texture));
		Assert.Equal("Dress3", GameManager.Instance.dressName);
		// After these clicks the dresses grid sits at x -400, while the shoes grid stays at 0.
		Assert.Equal(-400, Host.Find("DressesGrid").transform.localPosition.x);
		Assert.Equal(0, Host.Find("ShoesGrid").transform.localPosition.x);

		// The dress bin falls back to Dress10 and clears dressName, and the hair bin puts Hairs1
		// on HairBack.
		Host.Do("click MakeOver DressesItemClicked bin");
		Host.Do("click MakeOver HairItemClicked bin");
		Assert.Equal("Dress10", Texture("Dress"));
		Assert.Equal("Hairs1", Texture("HairBack"));
		Assert.Null(GameManager.Instance.dressName);

		// A locked item opens the WatchVideo popup and leaves Shoes1 on.
		Host.Do("click MakeOver ShoesItemClicked Shoes4");
		Assert.Equal("state: WatchVideo", EngineTests.printed.Last());
		Assert.Equal("Shoes1", Texture("Shoes"));
		// Closing without watching keeps Shoes4 locked.
		Host.Do("click WatchVideo Close");
		Assert.True(Active("Shoes4/Lock"));
		Host.Do("click MakeOver NextButtonClick");
		Assert.Equal("state: PetSelectionScene", EngineTests.printed.Last(l => l.StartsWith("state: ")));
	}

	[Fact]
	public void AWatchedVideoUnlocksTheCategoryForGood()
	{
		// Watching the video for the locked Crown6 prints the reward and returns to MakeOver.
		Play("click MainMenu OnClickPlay", "click SelectionScene OnCharacterSelection 0", "click MakeOver CrownItemClicked Crown6", "click WatchVideo Watch");
		Assert.Contains("ad: rewarded video watched", EngineTests.printed);
		Assert.Equal("state: MakeOver", EngineTests.printed.Last(l => l.StartsWith("state: ")));
		// The reward unlocks all ten crowns, while other categories such as wands stay locked.
		Assert.All(Enumerable.Range(1, 10), i => Assert.False(Active("Crown" + i + "/Lock")));
		Assert.True(Active("Wand4/Lock"));

		// Starting the host again without Fresh keeps the prefs, so the unlock survives a restart
		// and Crown10 can be worn.
		Host.Start();
		Host.Do("click MainMenu OnClickPlay");
		Host.Do("click SelectionScene OnCharacterSelection 0");
		Assert.False(Active("Crown10/Lock"));
		Host.Do("click MakeOver CrownItemClicked Crown10");
		Assert.Equal("Crown10", Texture("Crown"));
	}

	[Fact]
	public void ViewportFollowsItsAnchors()
	{
		Play();
		Camera camera = Host.Find("ViewportCamera").GetComponent<Camera>();
		Assert.Equal(new Rect(0.21875f, 0.25f, 0.421875f, 0.5f), camera.rect);
		Host.Find("BottomRight").transform.position = new Vector3(1, -1);
		// One frame lets the viewport recompute its rect and orthographic size from the moved
		// anchor.
		Host.Frames(1);
		Assert.Equal(new Rect(0.21875f, 0, 0.5625f, 0.75f), camera.rect);
		Assert.Equal(0.75f, camera.orthographicSize);
		// With an anchor inactive, the camera is switched off.
		Host.Find("TopLeft").SetActive(false);
		Host.Frames(1);
		Assert.False(camera.enabled);
	}

	static string[] ToPetSelection(int princess)
	{
		// Plays, picks the princess, and presses Next to reach pet selection.
		return new[] { "click MainMenu OnClickPlay", "click SelectionScene OnCharacterSelection " + princess, "click MakeOver NextButtonClick" };
	}

	static void ToSpa(int pet, params string[] dressUp)
	{
		// Takes the first two steps with princess 0 and puts the dress-up clicks before Next. It
		// then picks the pet and waits 1.5 s, the delay after which the pet-selection test sees
		// the spa open.
		Play(ToPetSelection(0).Take(2).Concat(dressUp).Concat(new[] { "click MakeOver NextButtonClick", "click PetSelectionScene OnCharacterSelection " + pet, "wait 1.5" }).ToArray());
	}

	static float Alpha(string path)
	{
		return Host.Find(path).GetComponent<UITexture>().alpha;
	}

	static float Progress(string path)
	{
		return Host.Find(path).GetComponent<UIProgressBar>().value;
	}

	static bool Playing<T>(string path) where T : UITweener
	{
		// A tweener counts as playing while it is enabled.
		return Host.Find(path).GetComponent<T>().enabled;
	}

	[Fact]
	public void PetSelectionPlaysTheSoundOfThePetAndOpensTheSpaAfterTheParticles()
	{
		foreach (int pet in new[] { 0, 1, 2, 3 })
		{
			Play(ToPetSelection(0));
			// After 1.1 s the first rotation tween on Kiky's head is running.
			Host.Do("wait 1.1");
			Assert.True(Host.Find("Kiky/head").GetComponents<TweenRotation>()[0].enabled);
			Host.Do("click PetSelectionScene OnCharacterSelection " + pet);
			// Even pets play the character sound and odd pets the dog sound. That line is second
			// to last in the output.
			Assert.Equal(pet % 2 == 0 ? "sound: character" : "sound: dog", EngineTests.printed[EngineTests.printed.Count - 2]);
			Assert.True(Host.Find("SelectionParticles").GetComponent<ParticleEmitter>().emit);
			int heard = EngineTests.printed.Count;
			// A second choice is ignored: nothing is printed and CharacterNumber keeps the first
			// pet.
			Host.Do("click PetSelectionScene OnCharacterSelection " + (3 - pet));
			Assert.Equal(heard, EngineTests.printed.Count);
			Assert.Equal(pet, GameManager.Instance.CharacterNumber);
			// The spa opens between 1.4 s and 1.5 s after the choice, and only once.
			Host.Do("wait 1.4");
			Assert.DoesNotContain("state: SpaPanel", EngineTests.printed);
			Host.Do("wait 0.1");
			Assert.Single(EngineTests.printed, "state: SpaPanel");
			Assert.Equal("state: SpaPanel", EngineTests.printed.Last(l => l.StartsWith("state: ")));
		}
	}

	[Fact]
	public void SpaToolsFillTheirBarsAndHandOnInTurn()
	{
		// Pet 2 shows the cat with Cat2 textures, and later tools start hidden.
		ToSpa(2);
		Assert.True(Active("Cat"));
		Assert.False(Active("Dog"));
		Assert.Same(Resources.Load<Texture>("CatFeatures/Cat2/lips"), Host.Find("Cat/lips").GetComponent<UITexture>().mainTexture);
		Assert.False(Active("Shampu"));

		// Pressing the shower and then rubbing it 260 times over the cat fills its bar and the
		// drops. It also hides the shower, starts the ear tween and reveals the shampoo.
		Host.Do("click ShowerHead showerPressed");
		Host.Do("touch ShowerHead CatDummy 260");
		Assert.True(Progress("ShowerBar") > 0.99f);
		Assert.True(Alpha("CatDrops") > 0.99f);
		Assert.False(Active("Shower"));
		Assert.True(Playing<TweenScale>("Cat/ear1"));
		Assert.True(Active("Shampu"));

		// Shampoo needs a press, a touch and then about 4 s before the sponge appears.
		Host.Do("press Shampu");
		Host.Do("touch Shampu ShampuDummy");
		Host.Do("wait 4.1");
		Assert.False(Active("Shampu"));
		Assert.True(Active("Sponge"));

		Host.Do("press Sponge");
		// 220 sponge rubs fill its bar, push the dirt alpha below 0 and hide the sponge.
		Host.Do("touch Sponge CatSoap 220");
		Assert.Equal(1, Progress("SpongeBar"));
		Assert.True(Alpha("CatDirt") < 0);
		Assert.False(Active("Sponge"));

		Host.Do("click Shower1Head showerPressed");
		Host.Do("touch Shower1Head CatSoap 260");
		Assert.True(Alpha("CatSoap") < 0.009f);
		Assert.False(Active("Shower1"));

		// The towel clears the drops and fills its bar past 0.95 before hiding.
		Host.Do("press Towel");
		Host.Do("touch Towel CatDrops 220");
		Assert.True(Alpha("CatDrops") < 0.009f);
		Assert.True(Progress("TowelBar") > 0.95f);
		Assert.False(Active("Towel"));

		Host.Do("click BrushHead OnParentPressed");
		// Twig1 is touched twice but counts once. Six distinct twigs give 0.9, which is 0.15 each,
		// and the seventh twig finishes the brush.
		foreach (int twig in new[] { 1, 1, 2, 3, 4, 5, 6 }) Host.Do("touch BrushHead Twig" + twig);
		Assert.Equal(0.9f, Progress("BrushBar"), 3);
		// A brushed twig falls under gravity.
		Assert.True(Host.Find("Twig1").GetComponent<Rigidbody>().useGravity);
		Assert.False(Active("Megnify"));
		Host.Do("touch BrushHead Twig7");
		Assert.False(Active("Brush"));
		Assert.True(Active("Megnify"));
		Assert.Equal("sound: shine", EngineTests.printed.Last());

		// Touching a germ before pressing the magnifier does nothing. After the press, touching
		// both germs opens the germ game once, 1.1 s later, with the spa left active.
		Host.Do("touch Megnify PetGerm1");
		Host.Do("wait 1.1");
		Assert.DoesNotContain("state: GermKillingScene", EngineTests.printed);
		Host.Do("click Megnify OnParentPressed");
		Host.Do("touch Megnify PetGerm1");
		Host.Do("touch Megnify PetGerm2");
		Host.Do("wait 1.1");
		Assert.Single(EngineTests.printed, "state: GermKillingScene");
		Assert.True(Active("SpaPanel"));
		Assert.False(Active("Megnify"));
	}

	[Fact]
	public void TheSpaWashesTheDogsLayersForADog()
	{
		// Pet 1 is a dog, so only the dog layers get washed while the cat's stay at their start
		// alpha.
		ToSpa(1);
		Assert.True(Active("Dog"));
		Assert.Same(Resources.Load<Texture>("DogFeatures/Dog1/body"), Host.Find("Dog/body").GetComponent<UITexture>().mainTexture);
		Host.Do("click ShowerHead showerPressed");
		Host.Do("touch ShowerHead DogDummy 260");
		Assert.True(Alpha("DogDrops") > 0.99f);
		Assert.Equal(0, Alpha("CatDrops"));
		Assert.True(Playing<TweenRotation>("Dog/ear1"));
		// The dog's ear tween stops within 0.6 s.
		Host.Do("wait 0.6");
		Assert.False(Playing<TweenRotation>("Dog/ear1"));
		Host.Do("press Shampu");
		Host.Do("touch Shampu ShampuDummy");
		Host.Do("wait 4.1");
		Host.Do("press Sponge");
		// 100 rubs take the dog's dirt alpha from 1 to 0.5, which is 0.005 each. This matches 220
		// rubs pushing the cat's below 0.
		Host.Do("touch Sponge DogSoap 100");
		Assert.Equal(0.5f, Alpha("DogDirt"), 3);
		Assert.Equal(1, Alpha("CatDirt"));
	}

	static void ToGermGame(int pet)
	{
		// Reaches the spa, forces the magnifier on and touches one germ; 1.1 s later the germ game
		// is open.
		ToSpa(pet);
		Host.Find("Megnify").SetActive(true);
		Host.Do("click Megnify OnParentPressed");
		Host.Do("touch Megnify PetGerm2");
		Host.Do("wait 1.1");
	}

	// Runs frames until a germ that is up (its collider on) can be tapped, and taps it.
	static GameObject TapAGermThatIsUp(GameObject[] germs)
	{
		for (int i = 0; i < 100; i++)
		{
			// An enabled collider marks a germ that is up and can be tapped.
			GameObject up = germs.FirstOrDefault(g => g.GetComponent<BoxCollider>().enabled);
			if (up != null)
			{
				Host.Do("click GermKillingScene BecteriaClick " + up.name);
				return up;
			}
			// Gives up after 100 waits of 0.1 s and returns null.
			Host.Do("wait 0.1");
		}
		return null;
	}

	[Fact]
	public void GermsTakeTapsOnlyWhileUpAndNineKilledReturnToTheSpaWithNextShown()
	{
		ToGermGame(2);
		// With pet 2 the fur uses the white hair textures at width 128.
		Assert.All(Enumerable.Range(1, 6), i => Assert.Same(Resources.Load<Texture>("HairsWhite/" + i), Host.Find("Fur" + i).GetComponent<UITexture>().mainTexture));
		Assert.All(Enumerable.Range(1, 6), i => Assert.Equal(128, Host.Find("Fur" + i).GetComponent<UITexture>().width));
		GameObject[] germs = Enumerable.Range(1, 12).Select(i => Host.Find("Germ" + i)).ToArray();
		// Tapping a germ that is down does nothing.
		Host.Do("click GermKillingScene BecteriaClick Germ1");
		Assert.Equal(0, Progress("GermBar"));

		// The first germ up is left alone: its play takes it back down and switches its collider off.
		Host.Do("wait 1");
		GameObject alone = germs.First(g => g.GetComponent<BoxCollider>().enabled);
		for (int i = 0; i < 100 && alone.GetComponent<TweenPosition>().enabled; i++) Host.Do("wait 0.1");
		Assert.False(alone.GetComponent<BoxCollider>().enabled);
		// Once back down, the germ rests at local y -2.
		Assert.Equal(-2, alone.transform.localPosition.y, 3);

		GameObject killed = TapAGermThatIsUp(germs);
		Assert.Equal("germdead", killed.GetComponent<UITexture>().mainTexture.name);
		// A second tap on the dead germ adds nothing: the bar holds one kill at 0.11.
		Host.Do("click GermKillingScene BecteriaClick " + killed.name);
		Assert.Equal(0.11f, Progress("GermBar"), 3);
		// Seven more kills make eight, and 8 x 0.11 = 0.88. The scene stays open even after 2 s.
		for (int i = 2; i <= 8; i++) TapAGermThatIsUp(germs);
		Assert.Equal(0.88f, Progress("GermBar"), 3);
		Host.Do("wait 2");
		Assert.Equal("state: GermKillingScene", EngineTests.printed.Last(l => l.StartsWith("state: ")));

		// The ninth kill ends the game. PetGerm1 still shows at 1.3 s, and by 1.7 s the spa is
		// back with Next shown and the pet germ destroyed.
		TapAGermThatIsUp(germs);
		Host.Do("wait 1.3");
		Assert.True(Active("PetGerm1"));
		Host.Do("wait 0.4");
		Assert.Equal("state: SpaPanel", EngineTests.printed.Last(l => l.StartsWith("state: ")));
		Assert.True(Active("Next"));
		Assert.Null(Host.Find("PetGerm1"));
		Host.Do("click SpaPanel NextButtonClick");
		Assert.Equal("state: FinalScreen", EngineTests.printed.Last(l => l.StartsWith("state: ")));
	}

	[Fact]
	public void FinalScreenShowsThePetAndTheDressedPrincess()
	{
		// Pet 3 is a dog with Dog2 textures. The dress-up adds Shoes2 and Crown1 to the fallback
		// Dress10 and Hairs0, with no necklace or wand.
		ToSpa(3, "click MakeOver ShoesItemClicked Shoes2", "click MakeOver CrownItemClicked Crown1");
		Host.Do("click SpaPanel NextButtonClick");
		Assert.True(Active("Dog"));
		Assert.False(Active("Cat"));
		Assert.Same(Resources.Load<Texture>("DogFeatures/Dog2/tail"), Host.Find("Dog/tail").GetComponent<UITexture>().mainTexture);
		Assert.Equal(new[] { "Dress10", "Hairs0", "Hairs0", null, "Shoes2", null, "Crown1" }, new[] { "Dress", "HairFront", "HairBack", "Necklace", "Shoes", "Wand", "Crown" }.Select(Texture));
		Assert.True(Host.Find("CelebrationParticles").GetComponent<ParticleEmitter>().emit);
		// After one second the game-over ad prints, the dog's lids close and the tail tween plays.
		Host.Do("wait 1");
		Assert.Contains("ad: GAMEOVER", EngineTests.printed);
		Assert.Equal("dog2ClosedLids", Texture("Dog/blink"));
		Assert.True(Playing<TweenScale>("Dog/tail"));
		// By about 16.3 s the head rotation tween has started.
		Host.Do("wait 15.3");
		Assert.True(Host.Find("Dog/head").GetComponents<TweenRotation>()[0].enabled);

		Host.Do("click FinalScreen SharingClicked");
		Assert.StartsWith("share: screenshot with", EngineTests.printed.Last());
		Host.Do("click FinalScreen MoreFunClicked");
		Assert.Equal("ad: more apps at Default", EngineTests.printed.Last());
		// The character button goes back to SelectionScene.
		Host.Do("click FinalScreen characterbuttonClicked");
		Assert.Equal("state: SelectionScene", EngineTests.printed.Last(l => l.StartsWith("state: ")));

		// A fresh run checks that Home returns to an active main menu.
		ToSpa(0);
		Host.Do("click SpaPanel NextButtonClick");
		Host.Do("click FinalScreen HomeFunctionClicked");
		Assert.Equal("state: MainMenu", EngineTests.printed.Last(l => l.StartsWith("state: ")));
		Assert.True(Active("MainMenu"));
	}
}
