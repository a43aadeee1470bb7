using UnityEngine;
using System.Collections;

/// <summary>
/// Stack of panels keyed by GameState; pushing hides the top panel unless the new one is a popup,
/// and Escape pops or quits.
/// </summary>
public class GameNavigationController : MonoBehaviour
{
	
	// Static singleton property
	private static GameNavigationController instance;

	/// <summary>
	/// Each panel's state must be unique, since Hashtable.Add throws on a duplicate key.
	/// </summary>
	public BasePanel[] panels;

	public Mode mode;
	private Hashtable panelsTable;
	public delegate void OnGameStateChange(GameState g);
	
	public event OnGameStateChange GameStateChanged;
	
	private Stack navigationStack;
	private Hashtable createdPanels;
	public bool isBackBtnPressed;

	public enum GameState
	{
		 MainMenu,
		 SelectionScene,
		 PetSelectionScene,
		 MakeOver,
 	     GermKillingScene,
		 SpaPanel,
		 FinalScreen,
	     PrivacyPolicy,
		 LevelSelection,
		 ExitPopUp,
		RateUs,
		WatchVideo,
		TryLaterVideoPopup
	}

	public GameState initialState;

	// Static singleton instance
	public static GameNavigationController Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<GameNavigationController>();
			}
			return instance;
		}
		
		set
		{
			instance=value;
		}
	}


	public void ChangeGameStateTo(GameState g)
	{
		// Calling this with no subscribers would throw, but Awake always adds
		// HandleGameStateChanged first.
		GameStateChanged(g);
	}


	void Awake()
	{

		// The handler is subscribed before the duplicate check, so a copy about to be destroyed is
		// subscribed too.
		GameStateChanged+=HandleGameStateChanged;

		// If there is more than one, destroy the other one
		if(GameObject.FindGameObjectsWithTag("GameNavigationController").Length > 1)
		{
			Destroy(gameObject);
		}
		
		// Else, set this one to not be destroyed when reloading scene
		else
		{
			DontDestroyOnLoad(gameObject);
		}


	}
	void Start () 
	{
		PopulatePanelsHashTable ();
		InitializeNavigationStack ();
		// All panels are hidden first so only the one for the initial or top state is shown.
		HideAllPanels();
		if (navigationStack.Count == 0) 
		{
			PushPanel (initialState);		
		}else
		{
			ShowPanel(GetMenuForState(NavigationStackPeek()));	
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape is ignored while isBackBtnPressed is set or the game is paused.
		if(Input.GetKeyDown(KeyCode.Escape))
		if(!isBackBtnPressed)
		if(!Singleton<GameManager>.Instance.isPaused)
		{
		Singleton<GameManager>.Instance.becteriaKilling=false;

		// With one entry left, popping would empty the stack and make Peek throw, so the app quits
		// instead.
		if(Instance.navigationStack.Count>1)
		{
				Instance.PopMenu();
		}
		else
		{
			Application.Quit();
		}

		}
	}


    void PopulatePanelsHashTable()
    {

        panelsTable = new Hashtable();
        createdPanels = new Hashtable();
        for (int i = 0; i < panels.Length; i++)
        {

            // Get the Menu component
            BasePanel currentPanel = panels[i];

            Debug.Log("Creating Menu " + currentPanel.state);

            // Add the BaseMenu at the key of its state property
            // so that it allows for an easy way to retrieve it
            panelsTable.Add(currentPanel.state, currentPanel);
            // Turning each panel on and then off makes Unity run its Awake before it is first
            // shown.
            currentPanel.gameObject.SetActive(true);
            currentPanel.gameObject.SetActive(false);
        }

    }

	void InitializeNavigationStack()
	{
		this.navigationStack = new Stack();
	}

	void HandleGameStateChanged(GameState g)
	{
	}

	public void PushPanel(GameState g)
	{
			// A popup is pushed on top without hiding the panel under it, so both stay visible.
			if(!GetMenuForState(g).isPopup)
			{
				if(navigationStack.Count!=0)
				   HideMenuAtState(NavigationStackPeek());
			}
			navigationStack.Push(g);
			// Listeners are told the new state before the panel is shown.
			InformStateHandler(g);
			ShowMenuAtState(g);
	}


	public void PopMenu()
	{


	   if(navigationStack.Count!=0)
		HideMenuAtState(NavigationStackPeek());	
		
		// If the stack has zero or one entries, this Pop or the Peek after it throws
		// InvalidOperationException.
		navigationStack.Pop();
		GameState currentgame=NavigationStackPeek();
		InformStateHandler(currentgame);
		ShowMenuAtState(currentgame);
	}

	public void  PopMenuToState(GameState g)
	{
			if(navigationStack.Count!=0)
		        HideMenuAtState(NavigationStackPeek());
				
			// If g is not on the stack, this loop pops until the stack is empty and then Peek
			// throws.
			while(NavigationStackPeek()!=g)
					{
						navigationStack.Pop();
						// Each panel uncovered on the way down is hidden, so only g is shown at
						// the end.
						HideMenuAtState(NavigationStackPeek());
						
					}
		
			InformStateHandler(g);
			ShowMenuAtState(g);
	}

	public GameState NavigationStackPeek()
	{
		return (GameState)navigationStack.Peek();
	}

	public void  PurgeNavigationStack()
	{
		navigationStack.Clear();
	}

	private void  InformStateHandler(GameState g)
	{
	    ChangeGameStateTo(g);

	}


	
	void ShowMenuAtState(GameState g)
	{
		// Get the necessary menu that we want to show at certain state
		BasePanel p = GetMenuForState(g);
		ShowPanel(p);

	}

	void HideMenuAtState(GameState g)
	{
		BasePanel p = GetMenuForState(g);
		HideMenu(p);

	}



	void HideAllPanels()
	{
		IDictionaryEnumerator enumerator=panelsTable.GetEnumerator();
		while(enumerator.MoveNext())
		{
			BasePanel p=enumerator.Value as BasePanel;
			HideMenu(p);
		}

	}

	void ShowPanel(BasePanel  bm)
	{


		// In Prefabs mode panels are cloned on first show and destroyed on hide, while in Objects
		// mode the scene objects are only toggled.
		if(mode==Mode.Prefabs)
		{

			// Hashtable returns null for a missing key, which is what sends a first show into the
			// instantiate branch.
			BasePanel preExistPanel = createdPanels[bm.state] as BasePanel;

			// Check if this ui is already in the stack
			// if it is, make it visible and don't need to create
			// another instance of it since it already exists
			if(preExistPanel != null)
			{
				// GameObject was already created
				preExistPanel.MenuWillAppear();
				preExistPanel.gameObject.SetActive(true);
				preExistPanel.MenuDidAppear();
			}else
			{

				BasePanel go = Instantiate(bm);
				
				// Set the menu to show as a child of the UI Root object
				// so that the menu is visible. You can even create submenus
				// by parenting them to other Panels
				GameObject uiRoot=GameObject.FindGameObjectWithTag("Camera");
				go.transform.parent = uiRoot.transform;
				
				// Not really necessary but just doing this to make sure
				// the UI Panel has it's scale properly set
				go.transform.localScale = Vector3.one;
				
				// Inform of events
				go.MenuWillAppear();
				
				// Activate the UI
				go.gameObject.SetActive(true);
				
				// Inform of Event
				go.MenuDidAppear();


				// The clone is stored under its state so HideMenu can find and destroy it later.
				createdPanels.Add(bm.state,go);
				
			}



		}else if(mode==Mode.Objects)
		{
			 
			bm.MenuWillAppear();
			
			
			bm.gameObject.SetActive(true);
			
			bm.MenuDidAppear();

		}
	}

	void HideMenu(BasePanel bm)
	{
		if(mode==Mode.Prefabs)
		{
			BasePanel go = createdPanels[bm.state] as BasePanel;
			
			if(go != null)
			{
				go.MenuWillDisappear();
				go.gameObject.SetActive(false);
				go.MenuDidDisappear();
				// The clone is removed from the table before it is destroyed, so the next show
				// makes a fresh one.
				createdPanels.Remove(bm.state);
				Destroy(go.gameObject);
				
			}
		}else if(mode==Mode.Objects)
		{
			 
			bm.MenuWillDisappear();
			
			
			bm.gameObject.SetActive(false);
			
			bm.MenuDidDisappear();


		}

	}




	BasePanel GetMenuForState(GameState g)
	{
		// This returns null for a state with no registered panel, and callers then throw a
		// NullReferenceException.
		return panelsTable[g] as BasePanel;
	}

	public enum Mode
	{
		Prefabs,
		Objects
	}
}
