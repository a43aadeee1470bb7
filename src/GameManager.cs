/*
 * Holds game-wide state that persists across scenes: the chosen character and princess,
 * germ-killing counters, the names of worn items, pause flags, and item dictionaries loaded from
 * DataProvider in Awake. Other scripts read CharacterNumber through Singleton<GameManager> to
 * choose between cat and dog behaviour. PauseGame and UnPauseGame freeze and restore game time.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : Singleton<GameManager> 
{
	
   public Player player;
 
   /// <summary>
   /// Other scripts treat 0 and 2 as cat characters and 1 and 3 as dog characters.
   /// </summary>
   public int CharacterNumber;
   public int princessNumber;
   public int becteriakillednumber;
   public bool becteriaKilling;
   public bool NextButtonOnSpa;

  //saving clothes for player
   public string hairName;
   public string dressName;
   public string shoesName;
   public string necklaceName;
   public string crownName;
   public string wandName;
    

   public bool isPaused;
   public bool isSoundPaused;
   
  //Hair Properties
   public Dictionary<string,BaseItem> hairsDictionary;

   //Dress Properties
   public Dictionary<string,BaseItem> dressesDictionary;

   //Shoes Properties
   public Dictionary<string,BaseItem> shoesDictionary;

   //Neclaces Properties
   public Dictionary<string,BaseItem> necklacesDictionary;

  //crowns dictionary
  	public Dictionary<string,BaseItem> crownDictionary;

  //wands dictionary
	public Dictionary<string,BaseItem> wandDictionary;

   public void  PauseGame()
	{
	  isPaused = true;
	  // A time scale of 0 also holds Invoke delays and physics steps until UnPauseGame sets it
	  // back to 1.
	  Time.timeScale = 0;
	}
	
	public void  UnPauseGame()
	{
	  isPaused = false;
	  Time.timeScale = 1;
	}


 	// Awake function from Unity's MonoBehavior
	void Awake ()
	{
	      Application.targetFrameRate =  60 ;
             hairName=null;
             dressName=null;
             shoesName=null;
             necklaceName=null;
			crownName=null;
			wandName=null;

	   	// Make sure there's only 1 across all scenes
		if(GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
		{
			// Destroy takes effect at the end of the frame, so the rest of Awake still runs on the
			// duplicate.
			Destroy(gameObject);
		}
		else
		{
		   // Remember this object across scenes
		   DontDestroyOnLoad(gameObject);
		}

		Singleton<GameManager>.Instance.isSoundPaused=false;
	

		//Set Dictionaries
		 hairsDictionary = DataProvider.GetHairsDictionary();

		 dressesDictionary=DataProvider.GetDressesDictionary();

		 shoesDictionary=DataProvider.GetShoesDictionary();

		 necklacesDictionary=DataProvider.GetNecklaceDictionary();

		 crownDictionary = DataProvider.GetCrownDictionary();

		 wandDictionary=DataProvider.GetWandDictionary();

	
	}

  public void  OnDestroy()
 {
     if(GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
	 {
	   // This flag is set only when no object tagged GameManager is found.
	   Singleton<GameManager>.applicationIsQuitting=true;
	 }
 }

  public void ShowMoreApps()
 {
     // The more-apps view is requested only when Chartboost reports one for the default location.
     if(ChartboostSDK.Chartboost.hasMoreApps(ChartboostSDK.CBLocation.Default))
	 {
	   ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
	 }
 }


}
