/*
 * Drives the game's components on scenes built in code, through the Engine harness. Each test
 * calls Fresh to reset the engine, point PlayerPrefs at a wiped temp folder and capture
 * Engine.Print output into printed. It then builds objects, calls Engine.Load and advances time
 * with Run. Navigation builds a three-panel GameNavigationController with PrivacyPolicy as a
 * popup, and Shown reports which children of the UI root are active, so tests can see panels
 * cloned, destroyed, hidden or shown. The engine and printed are static, so test parallelization
 * is switched off for the assembly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's scripts on hand-built scenes: item locks, navigation and pause.
/// </summary>
public class EngineTests
{
	/// <summary>
	/// Collects every line the engine prints, in output order. Fresh clears it and routes
	/// Engine.Print into it, and GameTests reads it as well.
	/// </summary>
	internal static readonly List<string> printed = new List<string>();

	/// <summary>A new start with empty prefs in a folder of the tests' own.</summary>
	internal static void Fresh()
	{
		Engine.Reset();
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-prefs");
		// Deleting the folder is what empties the prefs: Engine.Reset alone keeps them, which the
		// restart in the item-lock test relies on.
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		System.Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", dir);
		printed.Clear();
		// Output is captured from here on, so anything printed before Fresh is lost.
		Engine.Print = printed.Add;
	}

	internal static void Run(float seconds)
	{
		// Steps whole 1/60 s frames: 0.05 s gives round(3.0000001) = 3 frames and 5 s gives 300.
		// Rounding stops float error from adding a frame, since i < 3.0000001 would also run for i
		// = 3.
		for (int i = 0; i < System.Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
	}

	[Fact]
	public void ItemsPastTheThirdAreLockedUntilSavedAndStayFreeAfterARestart()
	{
		Fresh();
		GameManager gm = new GameObject("GameManager") { tag = "GameManager" }.AddComponent<GameManager>();
		Engine.Load();
		// Loading the scene applies the 60 fps target frame rate.
		Assert.Equal(60, Application.targetFrameRate);
		foreach (Dictionary<string, BaseItem> items in new[] { gm.hairsDictionary, gm.dressesDictionary, gm.shoesDictionary, gm.necklacesDictionary, gm.crownDictionary, gm.wandDictionary })
		{
			// ValidateItem returns true for a locked item, so in every category the first three
			// items are free and the rest are locked.
			Assert.All(items.Values.Take(3), item => Assert.False(item.ValidateItem()));
			Assert.All(items.Values.Skip(3), item => Assert.True(item.ValidateItem()));
		}
		// Saving unlocks only that item: Crown7 reads free while Crown8 stays locked.
		gm.crownDictionary["Crown7"].SaveData();
		Assert.False(gm.crownDictionary["Crown7"].ValidateItem());

		// Reset drops the scene but keeps the prefs folder, so a fresh read through DataProvider
		// still finds Crown7 saved.
		Engine.Reset();
		Assert.False(DataProvider.GetCrownDictionary()["Crown7"].ValidateItem());
		Assert.True(DataProvider.GetCrownDictionary()["Crown8"].ValidateItem());
	}

	/// <summary>
	/// Parent of the panels in Objects mode and of the clones in Prefabs mode; Shown lists its
	/// active children. It carries the Camera tag, the one Prefabs-mode clones appear under.
	/// </summary>
	static GameObject uiRoot;

	static GameNavigationController Navigation(GameNavigationController.Mode mode)
	{
		Fresh();
		uiRoot = new GameObject("UI Root") { tag = "Camera" };
		GameNavigationController nav = new GameObject("Navigation") { tag = "GameNavigationController" }.AddComponent<GameNavigationController>();
		nav.mode = mode;
		nav.initialState = GameNavigationController.GameState.MainMenu;
		nav.panels = new[] { GameNavigationController.GameState.MainMenu, GameNavigationController.GameState.SelectionScene, GameNavigationController.GameState.PrivacyPolicy }
			.Select(state => Panel(state, mode)).ToArray();
		// Index 2 is PrivacyPolicy. As a popup it opens over the panel below without removing it.
		nav.panels[2].isPopup = true;
		Engine.Load();
		// A short run lets the navigation show the initial MainMenu panel before any test step.
		Run(0.05f);
		return nav;
	}

	static BasePanel Panel(GameNavigationController.GameState state, GameNavigationController.Mode mode)
	{
		GameObject go = new GameObject(state.ToString());
		// In Objects mode the panels themselves sit under the UI root. In Prefabs mode they stay
		// unparented templates, and only their clones appear there.
		if (mode == GameNavigationController.Mode.Objects) go.transform.parent = uiRoot.transform;
		// Panels start inactive, so only the navigation's switching shows them.
		go.SetActive(false);
		// The child lets tests check that a clone copies the template's hierarchy.
		new GameObject("Button").transform.parent = go.transform;
		BasePanel panel = go.AddComponent<BasePanel>();
		panel.state = state;
		return panel;
	}

	static string[] Shown()
	{
		// Lists the names of the UI root's direct active children in sibling order; inactive ones
		// are left out.
		return uiRoot.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
	}

	[Fact]
	public void PrefabPanelsAreClonedUnderTheCameraAndDestroyedUnderANonPopup()
	{
		GameNavigationController nav = Navigation(GameNavigationController.Mode.Prefabs);
		Assert.Equal(new[] { "MainMenu(Clone)" }, Shown());
		Transform mainMenu = uiRoot.transform.GetChild(0);
		Assert.Equal("Button", mainMenu.GetChild(0).name);

		nav.PushPanel(GameNavigationController.GameState.SelectionScene);
		Run(0.05f);
		// Pushing a non-popup destroys the clone below it. Unity's overloaded == reports the
		// destroyed object as null.
		Assert.True(mainMenu.gameObject == null);
		Assert.Equal(new[] { "SelectionScene(Clone)" }, Shown());
		GameObject selection = uiRoot.transform.GetChild(0).gameObject;

		nav.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
		Run(0.05f);
		Assert.Equal(new[] { "SelectionScene(Clone)", "PrivacyPolicy(Clone)" }, Shown());

		nav.PopMenu();
		Run(0.05f);
		Assert.Equal(new[] { "SelectionScene(Clone)" }, Shown());
		// Popping the popup reveals the same SelectionScene instance, not a new clone.
		Assert.True(selection == uiRoot.transform.GetChild(0).gameObject);

		nav.PopMenu();
		Run(0.05f);
		Assert.Equal(new[] { "MainMenu(Clone)" }, Shown());
		// Popping back to MainMenu makes a new clone rather than reviving the destroyed one.
		Assert.False(mainMenu.gameObject == uiRoot.transform.GetChild(0).gameObject);

		nav.PushPanel(GameNavigationController.GameState.SelectionScene);
		nav.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
		// Two pushes and a pop-to-state issued before any frame runs settle to MainMenu alone, at
		// the top of the stack.
		nav.PopMenuToState(GameNavigationController.GameState.MainMenu);
		Run(0.05f);
		Assert.Equal(new[] { "MainMenu(Clone)" }, Shown());
		Assert.Equal(GameNavigationController.GameState.MainMenu, nav.NavigationStackPeek());
	}

	[Fact]
	public void ObjectPanelsAreOnlySwitchedOffAndOn()
	{
		GameNavigationController nav = Navigation(GameNavigationController.Mode.Objects);
		Assert.Equal(new[] { "MainMenu" }, Shown());
		nav.PushPanel(GameNavigationController.GameState.SelectionScene);
		nav.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
		Run(0.05f);
		Assert.Equal(new[] { "SelectionScene", "PrivacyPolicy" }, Shown());
		nav.PopMenuToState(GameNavigationController.GameState.MainMenu);
		Run(0.05f);
		Assert.Equal(new[] { "MainMenu" }, Shown());
		// Nothing is created or destroyed in this mode: all three panels remain children of the
		// root.
		Assert.Equal(3, uiRoot.transform.childCount);
	}

	[Fact]
	public void EscapePopsTheTopPanelQuitsOnTheLastAndWaitsWhilePaused()
	{
		GameNavigationController nav = Navigation(GameNavigationController.Mode.Prefabs);
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
		Run(0.05f);
		// While the game is paused, Escape is ignored and SelectionScene stays shown.
		GameManager.Instance.PauseGame();
		Engine.PressKey(KeyCode.Escape);
		Run(0.05f);
		Assert.Equal(new[] { "SelectionScene(Clone)" }, Shown());

		GameManager.Instance.UnPauseGame();
		Engine.PressKey(KeyCode.Escape);
		Run(0.05f);
		Assert.Equal(new[] { "MainMenu(Clone)" }, Shown());
		Assert.False(Engine.quitting);

		// With MainMenu as the last panel, Escape quits and prints quit.
		Engine.PressKey(KeyCode.Escape);
		Run(0.05f);
		Assert.True(Engine.quitting);
		Assert.Contains("quit", printed);
	}

	[Fact]
	public void PauseHoldsAGermsRemovalUntilUnpaused()
	{
		Fresh();
		KillingGerms germ = new GameObject("Germ").AddComponent<KillingGerms>();
		Engine.Load();
		GameManager.Instance.PauseGame();
		// Pausing holds the removal even across 5 s. After unpausing, it finishes between 0.25 s
		// and 0.35 s, that is between 15 and 21 frames.
		germ.RemoveBecteria();
		Run(5);
		Assert.False(germ == null);

		GameManager.Instance.UnPauseGame();
		Run(0.25f);
		Assert.False(germ == null);
		Run(0.1f);
		Assert.True(germ == null);
	}
}
