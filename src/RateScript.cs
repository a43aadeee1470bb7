/*
 * Lets the player fill a row of stars and routes the rating: two stars or fewer opens a pre-filled
 * feedback email, and more opens the store page. Either choice pops the panel and logs an
 * analytics event, as does the dismiss button.
 */
using System.Collections.Generic;

using UnityEngine;

public class RateScript : BasePanel {

    public Texture emptyStar;
    public Texture fullStar;
    List<GameObject> stars;
    public GameObject starsRoot;

    string rateUsURL = "market://details?id=com.example.android.princess.pet";
    /// <summary>
    /// Starts at 1, so pressing Rate without touching a star takes the email path.
    /// </summary>
    int currentStars = 1;

    // Use this for initialization
    void Start () {

        stars = new List<GameObject> ();
        // The stars are collected in the order of starsRoot's children, which Enable relies on
        // when filling from the left.
        foreach (Transform item in starsRoot.transform) {
            stars.Add (item.gameObject);
        }
        currentStars = 1;

    }

    private void DisableAll()
    {
        foreach (var item in stars) {
            item.GetComponent<UITexture> ().mainTexture = emptyStar;
        }
    }

    private void Enable(int count)
    {
        DisableAll ();

        for(int i=0; i<count; i++){
            stars [i].GetComponent<UITexture> ().mainTexture = fullStar;
        }
    }

    /// <summary>
    /// The star object's name is the count: a star named "3" fills the first three. A name above
    /// the number of stars throws in Enable.
    /// </summary>
    public void btnStarClicked(GameObject star){
        int count = int.Parse(star.gameObject.name);        
        Enable (count);
        currentStars = count;
    }


    public void btnNotNow()
    {
        GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_NOTNOW, Constants.GA_LABEL_NO_FEEDBACK, 0);
        GameNavigationController.Instance.PopMenu();
    }

    public void btnRate()
    {
        GameNavigationController.Instance.PopMenu();

        // For example, 2 stars sends the email and 3 stars opens the store page.
        if(currentStars <= 2)
        {
            GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_RATE, Constants.GA_LABEL_EMAIL, 0);
            SendEmail();
        }
        else
        {
            GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_RATE, Constants.GA_LABEL_STORE, 0);
            Application.OpenURL(rateUsURL);
        }
    }

    void SendEmail()
    {
        string email = "info@games.example";
        string subject = MyEscapeURL("Deficiencies in Princess Pet Party");
        string body = MyEscapeURL("Hello! Following is what you think can improve the game Princess Pet Party\n");

        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    /// <summary>
    /// EscapeURL turns spaces into '+'. Replacing those with %20 keeps the spaces in the mailto
    /// subject and body.
    /// </summary>
    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
