/*
 * Runs the dress-up panel. On start it draws the princess picked earlier with her default hair,
 * clears the outfit names kept in GameManager, and hides the first child of each grid entry whose
 * item's ValidateItem returns false. A category tap opens one sub scroll view. An item tap then
 * does one of three things: for "bin" it clears the slot; when ValidateItem returns false it puts
 * the item's texture on a bodyItems layer and stores its name in GameManager; otherwise it pushes
 * the WatchVideo panel. Each item handler stores its category dictionary in itemsToUnlock, which
 * RewardUser later saves before refreshing every grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class MakeOver : BasePanel   {

    /// <summary>
    /// Points at the dictionary of whichever category was clicked last; it is only assigned inside
    /// the item handlers, so RewardUser needs at least one item click first.
    /// </summary>
    private Dictionary<string, BaseItem> itemsToUnlock;

    public UITexture character;
    /// <summary>
    /// Layer slots used by the handlers: 0 dress, 1 front hair, 2 back hair, 3 necklace, 4 shoes, 5
    /// wand, 6 crown.
    /// </summary>
    public UITexture[] bodyItems;

    /// <summary>
    /// Indexed by the number parsed in OnClickTableItem, so the scene order of these views fixes
    /// which category each table button opens.
    /// </summary>
    public GameObject[] subScrollViews;
    public GameObject subscrollViewbg;

    /// <summary>
    /// Each is set to true when an item of its category is put on, and Start resets all of them to
    /// false.
    /// </summary>
    bool hairUsed ;
    bool dressUsed ;
    bool shoesUsed ;
    bool NecklaceUsed ;
    bool crownUsed ;
    bool wandUsed;

    public GameObject nextButton;

    /* Subscroll Views Grids GameObjects*/
    public GameObject[] hairsInGrid ;
    public GameObject[] dressesInGrid ;
    public GameObject[] shoesInGrid;
    public GameObject[] necklacesInGrid ;
    public GameObject[] crownInGrid;
    public GameObject[] wandInGrid;

    public GameObject mainGrid;
    /// <summary>
    /// Each grid gets NextPage sent upward, and has its MyScrollView1 turned off, the first time
    /// item 3 of its category is put on.
    /// </summary>
    public GameObject dressesGrid;
    public GameObject hairsGrid;
    public GameObject shoesGrid;
    public GameObject necklaceGrid;
    public GameObject crownGrid;
    public GameObject wandGrid;

    /*var to check if scroll view already scrolled once or not*/
    bool dressesScrollcheck;
    bool hairsScrollcheck;
    bool shoesScrollcheck;
    bool necklaceScrollcheck;
    bool crownScrollcheck;
    bool wandScrollcheck;


	/// <summary>
	/// Order matters here: the character and hair textures are set first, then the stored names and
	/// flags are cleared, then the grids are refreshed from the dictionaries.
	/// </summary>
	void Start () {

        GoogleAnalytics.LogScreenView("DressUp Screen");

        dressesScrollcheck = false;
        hairsScrollcheck = false;
        shoesScrollcheck = false;
        necklaceScrollcheck = false;
        crownScrollcheck = false;
        wandScrollcheck = false;

        //Setting character according to current player selected
        if (GameManager.Instance.princessNumber == 0){
            //setting princess character face accordingly with same character hair
            character.mainTexture = Resources.Load<Texture> ("Princess/0");
            // MakePixelPerfect sizes the widget to the texture just assigned, so it has to follow
            // the assignment.
            character.MakePixelPerfect();
            bodyItems [1].mainTexture = Resources.Load<Texture> ("DefaultHairs/Front/Hairs0");
            bodyItems [2].mainTexture = Resources.Load<Texture> ("DefaultHairs/Back/Hairs0");
            bodyItems [1].MakePixelPerfect ();
            bodyItems [2].MakePixelPerfect ();
        }
        else if (GameManager.Instance.princessNumber == 1) {
            //setting princess character face accordingly with same character hair
            character.mainTexture = Resources.Load<Texture> ("Princess/1");
            character.MakePixelPerfect();
            bodyItems [1].mainTexture = Resources.Load<Texture> ("DefaultHairs/Front/Hairs1");
            bodyItems [2].mainTexture = Resources.Load<Texture> ("DefaultHairs/Back/Hairs1");
            bodyItems [1].MakePixelPerfect ();
            bodyItems [2].MakePixelPerfect ();
        }
        else if (GameManager.Instance.princessNumber == 2) {
            //setting princess character face accordingly with same character hair
            character.mainTexture = Resources.Load<Texture> ("Princess/2");
            character.MakePixelPerfect();
            bodyItems [1].mainTexture = Resources.Load<Texture> ("DefaultHairs/Front/Hairs2");
            bodyItems [2].mainTexture = Resources.Load<Texture> ("DefaultHairs/Back/Hairs2");
            bodyItems [1].MakePixelPerfect ();
            bodyItems [2].MakePixelPerfect ();
        }
        else if (GameManager.Instance.princessNumber == 3) {
            //setting princess character face accordingly with same character hair
            character.mainTexture = Resources.Load<Texture> ("Princess/3");
            character.MakePixelPerfect();
            bodyItems [1].mainTexture = Resources.Load<Texture> ("DefaultHairs/Front/Hairs3");
            bodyItems [2].mainTexture = Resources.Load<Texture> ("DefaultHairs/Back/Hairs3");
            bodyItems [1].MakePixelPerfect ();
            bodyItems [2].MakePixelPerfect ();
        }
        // When princessNumber is not 0 to 3, none of the branches above runs and the scene's own
        // textures stay. Clearing the names makes each visit start with no outfit recorded.
        GameManager.Instance.dressName = null;
        GameManager.Instance.hairName = null;
        GameManager.Instance.shoesName = null;
        GameManager.Instance.necklaceName = null;
        GameManager.Instance.crownName = null;
        GameManager.Instance.wandName = null;
        hairUsed = false;
        dressUsed = false;
        shoesUsed = false;
        NecklaceUsed = false;
        crownUsed = false;
        wandUsed = false;

        // Each call pairs one grid array with its dictionary; see InitializeHairsArray for the
        // pairing rule.
        InitializeHairsArray();
        InitializeDressesArray();
        InitializeShoesArray ();
        InitializeShoesArray();
        InitializeNacklacesArray();
        InitializeCrownArray();
        InitializeWandArray();
    }

    /// <summary>
    /// Pairs the i-th key in the dictionary's enumeration order with hairsInGrid[i], so the array
    /// must follow the same order and be at least as long as the dictionary. Items whose
    /// ValidateItem is false get child 0 hidden, and this method does not re-activate it.
    /// </summary>
    public void InitializeHairsArray()
    {

        int i = 0;
        foreach (string key in GameManager.Instance.hairsDictionary.Keys)
        {
            if (!GameManager.Instance.hairsDictionary[key].ValidateItem())
            {
                hairsInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Same index pairing as InitializeHairsArray, between dressesDictionary and dressesInGrid.
    /// </summary>
    public void InitializeDressesArray()
    {

        int i = 0;
        foreach (string key in GameManager.Instance.dressesDictionary.Keys)
        {
            if (!GameManager.Instance.dressesDictionary[key].ValidateItem())
            {
                dressesInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Same index pairing, between shoesDictionary and shoesInGrid.
    /// </summary>
    public void InitializeShoesArray()
    {

        int i = 0;
        foreach (string key in GameManager.Instance.shoesDictionary.Keys)
        {
            if (!GameManager.Instance.shoesDictionary[key].ValidateItem())
            {
                shoesInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Same index pairing, between necklacesDictionary and necklacesInGrid.
    /// </summary>
    public void InitializeNacklacesArray()
    {

        int i = 0;
        foreach (string key in GameManager.Instance.necklacesDictionary.Keys)
        {
            if (!GameManager.Instance.necklacesDictionary[key].ValidateItem())
            {
                necklacesInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Same index pairing, between crownDictionary and crownInGrid.
    /// </summary>
    public void InitializeCrownArray()
    {

        int i = 0;
        foreach (string key in GameManager.Instance.crownDictionary.Keys)
        {
            if (!GameManager.Instance.crownDictionary[key].ValidateItem())
            {
                crownInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// Same index pairing, between wandDictionary and wandInGrid.
    /// </summary>
    public void InitializeWandArray()
    {

        int i = 0;
        foreach (string key in GameManager.Instance.wandDictionary.Keys)
        {
            if (!GameManager.Instance.wandDictionary[key].ValidateItem())
            {
                wandInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }
    }

    /// <summary>
    /// itemName must be a number: "2" shows subScrollViews[2]. Text that is not a number throws
    /// FormatException, and a number past the array throws IndexOutOfRangeException.
    /// </summary>
    public void OnClickTableItem(string itemName){
        SoundManager.Instance.PlayButton1Sound();
        int itemCode = int.Parse (itemName);

        //hiding all subscroll view 
        for(int iterator=0 ; iterator<subScrollViews.Length ; iterator++){
            subScrollViews[iterator].SetActive (false);
        }

        subscrollViewbg.SetActive (true);
        //enabling specific subscroll view
        subScrollViews [itemCode].SetActive (true);

        //sliding subscroll view to top from bottom
        subScrollViews [itemCode].transform.GetChild (0).GetComponent<TweenPosition> ().ResetToBeginning ();
        // Resetting the tween on the view's first child before PlayForward restarts the slide from
        // its start on every tap, even if it already played.
        subScrollViews [itemCode].transform.GetChild (0).GetComponent<TweenPosition> ().PlayForward ();
    }
        

    /// <summary>
    /// Shared pattern of all six item handlers: store the category in itemsToUnlock, then handle
    /// "bin", a wearable item, or a WatchVideo push. A name that is neither "bin" nor a dictionary
    /// key throws KeyNotFoundException on the lookup.
    /// </summary>
    public void DressesItemClicked(string ItemName)
    {
        itemsToUnlock = GameManager.Instance.dressesDictionary;

        // Instead of emptying the dress layer, "bin" loads the Dress10 texture into it.
        if (ItemName == "bin")
        {
            SoundManager.Instance.PlayTrashSound();
            GameManager.Instance.dressName = null;
            bodyItems[0].mainTexture = Resources.Load<Texture>("BodyItems/Dresses/Dress10");


        }
        else if (!GameManager.Instance.dressesDictionary[ItemName].ValidateItem())
        {

            // Reached only when ValidateItem returned false, which is the case in which the item
            // is worn.
            SoundManager.Instance.PlayButton1Sound();

            //performing scroll action to show locked items 
            if (ItemName == "Dress3" && !dressesScrollcheck) {
                // The flag is set before NextPage is sent, so later picks of Dress3 in this
                // panel's lifetime skip the page turn and leave the scroll view disabled.
                dressesScrollcheck = true;
                dressesGrid.SendMessageUpwards ("NextPage");
                dressesGrid.GetComponent<MyScrollView1> ().enabled = false;
            }

            GameManager.Instance.dressName = ItemName;
            dressUsed = true;
            bodyItems[0].mainTexture = Resources.Load<Texture>("BodyItems/Dresses/" + ItemName);
            bodyItems[0].MakePixelPerfect();
            EmitShineParticles.Instance.EmitTheParticles();

        }
        else
        {
            // ValidateItem returned true, so the dress is not applied and the WatchVideo panel is
            // pushed.
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideo);
        }
    }

    public void HairItemClicked(string ItemName)
    {
        itemsToUnlock = GameManager.Instance.hairsDictionary;
        if (ItemName == "bin")
        {
            SoundManager.Instance.PlayTrashSound();
            GameManager.Instance.hairName = null;
            // "bin" restores the princess's own hair. For example, princessNumber 1 loads
            // DefaultHairs/Front/Hairs1 and DefaultHairs/Back/Hairs1.
            bodyItems[1].mainTexture = Resources.Load<Texture>("DefaultHairs/Front/Hairs" + GameManager.Instance.princessNumber);
            bodyItems[2].mainTexture = Resources.Load<Texture>("DefaultHairs/Back/Hairs" + GameManager.Instance.princessNumber);
        }
        else if (!GameManager.Instance.hairsDictionary[ItemName].ValidateItem())
        {

            SoundManager.Instance.PlayButton1Sound();

            //performing scroll action to show locked items 
            if (ItemName == "Hairs3" && !hairsScrollcheck) {
                hairsScrollcheck = true;
                hairsGrid.SendMessageUpwards ("NextPage");
                hairsGrid.GetComponent<MyScrollView1> ().enabled = false;
            }

            GameManager.Instance.hairName = ItemName;
            hairUsed = true;

            //skipping selected heads which ear is closed
            if (ItemName == "Hairs2" || ItemName == "Hairs5") {
                // Hairs2 and Hairs5 use only a front layer. Layer 2 is set to null so the back of
                // a previously worn hair does not stay visible.
                bodyItems[1].mainTexture = Resources.Load<Texture> ("BodyItems/Hair/Front/" + ItemName);
                bodyItems[2].mainTexture = null;
                bodyItems[1].MakePixelPerfect();
                bodyItems[2].MakePixelPerfect();
            } else {
                bodyItems[1].mainTexture = Resources.Load<Texture>("BodyItems/Hair/Front/" + ItemName);
                bodyItems[2].mainTexture = Resources.Load<Texture>("BodyItems/Hair/Back/" + ItemName);
                bodyItems[1].MakePixelPerfect();
                bodyItems[2].MakePixelPerfect();
            }
            EmitShineParticles.Instance.EmitTheParticles();

        }
        else
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideo);
        }
    }

    public void ShoesItemClicked(string ItemName)
    {
        itemsToUnlock = GameManager.Instance.shoesDictionary;
        if (ItemName == "bin")
        {
            SoundManager.Instance.PlayTrashSound();
            GameManager.Instance.shoesName = null;
            // The shoes layer is simply emptied, unlike the dress layer.
            bodyItems[4].mainTexture = null;
        }
        else if (!GameManager.Instance.shoesDictionary[ItemName].ValidateItem())
        {

            SoundManager.Instance.PlayButton1Sound();

            //performing scroll action to show locked items 
            if (ItemName == "Shoes3" && !shoesScrollcheck) {
                shoesScrollcheck = true;
                shoesGrid.SendMessageUpwards ("NextPage");
                shoesGrid.GetComponent<MyScrollView1> ().enabled = false;
            }

            GameManager.Instance.shoesName = ItemName ;
            shoesUsed=true;
            bodyItems[4].mainTexture = Resources.Load<Texture>("BodyItems/Shoes/" + ItemName);
            bodyItems[4].MakePixelPerfect();
            EmitShineParticles.Instance.EmitTheParticles();

        }
        else
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideo);
        }
    }

    public void NecklaceItemClicked(string ItemName)
    {
        itemsToUnlock = GameManager.Instance.necklacesDictionary;
        if (ItemName == "bin")
        {
            SoundManager.Instance.PlayTrashSound();
            GameManager.Instance.necklaceName = null;
            bodyItems[3].mainTexture = null;
        }
        else if (!GameManager.Instance.necklacesDictionary[ItemName].ValidateItem())
        {
            SoundManager.Instance.PlayButton1Sound();

            //performing scroll action to show locked items 
            if (ItemName == "Neclace3" && !necklaceScrollcheck) {
                necklaceScrollcheck = true;
                necklaceGrid.SendMessageUpwards ("NextPage");
                necklaceGrid.GetComponent<MyScrollView1> ().enabled = false;
            }

            GameManager.Instance.necklaceName = ItemName ;
            NecklaceUsed=true;
            // The necklace layer is slot 3.
            bodyItems[3].mainTexture = Resources.Load<Texture>("BodyItems/Necklace/" + ItemName);
            EmitShineParticles.Instance.EmitTheParticles();

        }
        else
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideo);
        }
    }

    public void CrownItemClicked(string ItemName)
    {
        itemsToUnlock = GameManager.Instance.crownDictionary;
        if (ItemName == "bin")
        {
            SoundManager.Instance.PlayTrashSound();
            GameManager.Instance.crownName = null;
            // The crown layer is slot 6.
            bodyItems[6].mainTexture = null;

        }
        else if (!GameManager.Instance.crownDictionary[ItemName].ValidateItem())
        {

            SoundManager.Instance.PlayButton1Sound();

            //performing scroll action to show locked items 
            if (ItemName == "Crown3" && !crownScrollcheck) {
                crownScrollcheck = true;
                crownGrid.SendMessageUpwards ("NextPage");
                crownGrid.GetComponent<MyScrollView1> ().enabled = false;
            }

            GameManager.Instance.crownName = ItemName ;
            crownUsed=true;
            bodyItems[6].mainTexture = Resources.Load<Texture>("BodyItems/Crowns/" + ItemName);
            bodyItems[6].MakePixelPerfect();
            EmitShineParticles.Instance.EmitTheParticles();

        }
        else
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideo);
        }
    }

    public void WandItemClicked(string ItemName)
    {
        itemsToUnlock = GameManager.Instance.wandDictionary;
        if (ItemName == "bin")
        {
            SoundManager.Instance.PlayTrashSound();
            GameManager.Instance.wandName = null;
            // The wand layer is slot 5.
            bodyItems[5].mainTexture = null;

        }
        else if (!GameManager.Instance.wandDictionary[ItemName].ValidateItem())
        {

            SoundManager.Instance.PlayButton1Sound();

            //performing scroll action to show locked items 
            if (ItemName == "Wand3" && !wandScrollcheck) {
                wandScrollcheck = true;
                wandGrid.SendMessageUpwards ("NextPage");
                wandGrid.GetComponent<MyScrollView1> ().enabled = false;
            }

            GameManager.Instance.wandName = ItemName ;
            wandUsed=true;
            bodyItems[5].mainTexture = Resources.Load<Texture>("BodyItems/Wands/" + ItemName);
            EmitShineParticles.Instance.EmitTheParticles();

        }
        else
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideo);
        }
    }
        
    /// <summary>
    /// Moves on to pet selection whatever has been worn; the choices stay in GameManager's name
    /// fields.
    /// </summary>
    public void NextButtonClick(){
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PetSelectionScene);
    }


    /// <summary>
    /// Calls SaveData on every item of the category in itemsToUnlock, then re-runs the grid refresh
    /// so the changed items update their child 0.
    /// </summary>
    private void RewardUser()
    {
        foreach (string item in itemsToUnlock.Keys) {
            itemsToUnlock [item].SaveData ();
            InitializeHairsArray();
            InitializeDressesArray();
            InitializeShoesArray ();
            InitializeShoesArray();
            InitializeNacklacesArray();
            InitializeCrownArray();
            InitializeWandArray();
        }
    }

       
}
