/*
 * Animates the pet choices on the selection screen and hands the chosen number to GameManager.
 * Start schedules every animation on Unity's Invoke timers. Ear, tail and cat blink cycles repeat
 * at fixed rates. Head turns and dog blinks reschedule themselves by invoking each other in turn.
 * A tap stores the pet number, plays a sound and particles, and switches to the spa panel 1.5
 * seconds later.
 */
using UnityEngine;

public class PetSelectionScreen : BasePanel {

    public GameObject selectionGrid;


    /// <summary>
    /// Index 0 and 1 are the two ears; each needs TweenRotation, and the Kiky and Mittens ears also
    /// need TweenScale.
    /// </summary>
    public GameObject[] earsOfKiky;
    public GameObject[] earsOfMittens;

    public GameObject[] earsOfArnold;
    public GameObject[] earsOfJuno;

    /// <summary>
    /// KikkyBlink[i] takes kikkyCloseLidTexture[i] or kikkyOpenLidTexture[i], so the three arrays
    /// must line up and hold at least two entries.
    /// </summary>
    public UITexture[] KikkyBlink;
    public Texture[] kikkyCloseLidTexture;
    public Texture[] kikkyOpenLidTexture;

    public UITexture[] DogBlink;
    public Texture[] DogCloseLidTexture;
    public Texture[] DogOpenLidTexture;

    /// <summary>
    /// Each head object needs two TweenRotation components: the first is played at the start of the
    /// cycle, the second five seconds later.
    /// </summary>
    public GameObject[] kikkyHead;
    public GameObject[] kikkyTail;

    public GameObject[] DogTail;
    public GameObject[] DogHead;

    // Use this for initialization
    void Start () {

        GoogleAnalytics.LogScreenView("Pet Selection Screen");

        //making this bool false so as bacteria appear in next scene if they were reloaded in previous scene
        GameManager.Instance.becteriaKilling = false;

        //Kiky Head Movement Calls
        InvokeRepeating ("startKikyEarsMovement", 1f, 2.4f);
        // Every repeating call starts 1 second in. Ears run every 2.4 s, blinks every 10 s and the
        // cat tail every 6 s; dog ears run every 3.6 s and the dog tail every 3 s.
        InvokeRepeating ("startKikyBlinking", 1f, 10f);
        Invoke ("StartDogBlinking", 1f);
        // Head movement and dog blinking use a single Invoke because each reschedules itself
        // through its partner method.
        Invoke ("startKikyHeadMovement", 1f);
        InvokeRepeating ("kikkyTailMovement", 1, 6f);
        //dog movement function calls
        InvokeRepeating("DogEarsMovement", 1f, 3.6f);
        InvokeRepeating("DogTailMovement", 1f, 3f);

    }

    /// <summary>
    /// The stop call comes 1.2 s later, half of the 2.4 s period, so the ears move for half of each
    /// cycle.
    /// </summary>
    private void startKikyEarsMovement(){
        
        earsOfKiky [0].GetComponent<TweenRotation> ().PlayForward ();
        earsOfKiky [0].GetComponent<TweenScale> ().PlayForward ();

        earsOfKiky [1].GetComponent<TweenRotation> ().PlayForward ();
        earsOfKiky [1].GetComponent<TweenScale> ().PlayForward ();

        earsOfMittens [0].GetComponent<TweenRotation> ().PlayForward ();
        earsOfMittens [0].GetComponent<TweenScale> ().PlayForward ();

        earsOfMittens [1].GetComponent<TweenRotation> ().PlayForward ();
        earsOfMittens [1].GetComponent<TweenScale> ().PlayForward ();

        Invoke ("stopKikyEarsMovement", 1.2f);
    }


    /// <summary>
    /// Turning the tweens off halts them where they are until the next cycle plays them forward
    /// again.
    /// </summary>
    private void stopKikyEarsMovement(){

        earsOfKiky [0].GetComponent<TweenRotation> ().enabled = false;
        earsOfKiky [0].GetComponent<TweenScale> ().enabled = false;

        earsOfKiky [1].GetComponent<TweenRotation> ().enabled = false;
        earsOfKiky [1].GetComponent<TweenScale> ().enabled = false;

        earsOfMittens [0].GetComponent<TweenRotation> ().enabled = false;
        earsOfMittens [0].GetComponent<TweenScale> ().enabled = false;

        earsOfMittens [1].GetComponent<TweenRotation> ().enabled = false;
        earsOfMittens [1].GetComponent<TweenScale> ().enabled = false;
        
    } 

    /// <summary>
    /// Starts a blink chain that takes 0.15 + 2 + 0.15 + 0.15 + 0.15 + 2 + 0.15 = 4.75 s, which
    /// ends before the next 10 s repeat.
    /// </summary>
    void startKikyBlinking(){

        KikkyBlink[0].mainTexture = kikkyCloseLidTexture[0];
        KikkyBlink[0].MakePixelPerfect ();
        KikkyBlink[1].mainTexture = kikkyCloseLidTexture[1];
        KikkyBlink[1].MakePixelPerfect ();
        Invoke ("OpenKikkyEyes", 0.15f);

    }

    void OpenKikkyEyes(){

        KikkyBlink [0].mainTexture = kikkyOpenLidTexture [0];
        KikkyBlink[0].MakePixelPerfect ();
        KikkyBlink [1].mainTexture = kikkyOpenLidTexture [1];
        KikkyBlink[1].MakePixelPerfect ();
        Invoke ("BlinkKikyTwoTime", 2f);
    }

    /// <summary>
    /// Second blink of the chain, after the eyes have stayed open for 2 s.
    /// </summary>
    void BlinkKikyTwoTime(){

        KikkyBlink[0].mainTexture = kikkyCloseLidTexture[0];
        KikkyBlink[0].MakePixelPerfect ();
        KikkyBlink[1].mainTexture = kikkyCloseLidTexture[1];
        KikkyBlink[1].MakePixelPerfect ();
        Invoke ("OpenForTwoTime", 0.15f);
    }

    void OpenForTwoTime(){

        KikkyBlink [0].mainTexture = kikkyOpenLidTexture [0];
        KikkyBlink [0].MakePixelPerfect ();
        KikkyBlink[1].mainTexture = kikkyOpenLidTexture[1];
        KikkyBlink[1].MakePixelPerfect ();
        Invoke ("shutForTwoTime", 0.15f);
    }

    void shutForTwoTime(){

        KikkyBlink[0].mainTexture = kikkyCloseLidTexture[0];
        KikkyBlink[0].MakePixelPerfect ();
        KikkyBlink[1].mainTexture = kikkyCloseLidTexture[1];
        KikkyBlink[1].MakePixelPerfect ();
        Invoke ("OpenAgain", 0.15f);
    }

    void OpenAgain(){

        KikkyBlink [0].mainTexture = kikkyOpenLidTexture [0];
        KikkyBlink [0].MakePixelPerfect ();
        KikkyBlink [1].mainTexture = kikkyOpenLidTexture [1];
        KikkyBlink [1].MakePixelPerfect ();
        Invoke ("shutAgainForTwoTime", 2f);
    }

    void shutAgainForTwoTime(){

        KikkyBlink[0].mainTexture = kikkyCloseLidTexture[0];
        KikkyBlink[0].MakePixelPerfect ();
        KikkyBlink[1].mainTexture = kikkyCloseLidTexture[1];
        KikkyBlink[1].MakePixelPerfect ();
        Invoke ("OpenLastTime", 0.15f);

    }

    /// <summary>
    /// Last step: it schedules nothing, and the next chain starts from the InvokeRepeating in
    /// Start.
    /// </summary>
    void OpenLastTime(){

        KikkyBlink [0].mainTexture = kikkyOpenLidTexture [0];
        KikkyBlink [0].MakePixelPerfect ();
        KikkyBlink [1].mainTexture = kikkyOpenLidTexture [1];
        KikkyBlink [1].MakePixelPerfect ();

    }


    /// <summary>
    /// The tail swings forward now and is reversed 3 s later, halfway through its 6 s repeat.
    /// </summary>
    private void kikkyTailMovement(){

        kikkyTail[0].GetComponent<TweenRotation> ().PlayForward ();
        kikkyTail[1].GetComponent<TweenRotation> ().PlayForward ();

        Invoke ("ResetTailMovement",3f);
    }

    private void ResetTailMovement(){

        kikkyTail[0].GetComponent<TweenRotation> ().PlayReverse ();
        kikkyTail[1].GetComponent<TweenRotation> ().PlayReverse ();
    }

    /// <summary>
    /// Plays each head's first rotation from the start. RestartKikyHeadMovement follows 5 s later
    /// and calls this again 10 s after that, giving a 15 s loop.
    /// </summary>
    void startKikyHeadMovement(){

        kikkyHead[0].GetComponents<TweenRotation> ()[0].ResetToBeginning ();
        kikkyHead[0].GetComponents<TweenRotation> ()[0].PlayForward();

        kikkyHead[1].GetComponents<TweenRotation> ()[0].ResetToBeginning ();
        kikkyHead[1].GetComponents<TweenRotation> ()[0].PlayForward();

        DogHead[0].GetComponents<TweenRotation> ()[0].ResetToBeginning ();
        DogHead[0].GetComponents<TweenRotation> ()[0].PlayForward ();

        DogHead[1].GetComponents<TweenRotation> ()[0].ResetToBeginning ();
        DogHead[1].GetComponents<TweenRotation> ()[0].PlayForward ();

        Invoke ("RestartKikyHeadMovement", 5f);

    }

    /// <summary>
    /// Plays the second rotation on the same heads, using index 1 of their TweenRotation
    /// components.
    /// </summary>
    void RestartKikyHeadMovement(){

        kikkyHead [0].GetComponents<TweenRotation> () [1].ResetToBeginning ();
        kikkyHead [0].GetComponents<TweenRotation> () [1].PlayForward ();

        kikkyHead [1].GetComponents<TweenRotation> () [1].ResetToBeginning ();
        kikkyHead [1].GetComponents<TweenRotation> () [1].PlayForward ();

        DogHead [0].GetComponents<TweenRotation> () [1].ResetToBeginning ();
        DogHead [0].GetComponents<TweenRotation> () [1].PlayForward ();

        DogHead [1].GetComponents<TweenRotation> () [1].ResetToBeginning ();
        DogHead [1].GetComponents<TweenRotation> () [1].PlayForward ();

        Invoke ("startKikyHeadMovement", 10f);
    }

    /// <summary>
    /// funtions for dogs - Arnold and Juno
    /// </summary>
    private void DogEarsMovement(){

        // The integer Range excludes its upper bound, so the value is 0 or 1 and picks the same
        // ear index on both dogs.
        int randomValue = Random.Range (0, 2);
        if (randomValue == 0) {
            earsOfArnold [0].GetComponent<TweenRotation> ().PlayForward ();
            earsOfJuno [0].GetComponent<TweenRotation> ().PlayForward ();
        } else {
            earsOfArnold [1].GetComponent<TweenRotation> ().PlayForward ();
            earsOfJuno [1].GetComponent<TweenRotation> ().PlayForward ();
        }
        // The ears stop 0.6 s later, a sixth of the 3.6 s period.
        Invoke ("stopDogsEarMovement", 0.6f);
    }

    private void stopDogsEarMovement(){

        earsOfArnold [0].GetComponent<TweenRotation> ().enabled = false;
        earsOfArnold [1].GetComponent<TweenRotation> ().enabled = false;

        earsOfJuno [0].GetComponent<TweenRotation> ().enabled = false;
        earsOfJuno [1].GetComponent<TweenRotation> ().enabled = false;
    }

    /// <summary>
    /// Together with OpenDogEyes this loops forever: eyes closed for 0.15 s, then open for 2 s, a
    /// 2.15 s cycle.
    /// </summary>
    void StartDogBlinking(){

        DogBlink [0].mainTexture = DogCloseLidTexture [0];
        DogBlink[0].MakePixelPerfect ();
        DogBlink [1].mainTexture = DogCloseLidTexture [1];
        DogBlink[1].MakePixelPerfect ();
        Invoke ("OpenDogEyes", 0.15f);

    }

    void OpenDogEyes(){

        DogBlink [0].mainTexture = DogOpenLidTexture [0];
        DogBlink[0].MakePixelPerfect ();
        DogBlink [1].mainTexture = DogOpenLidTexture [1];
        DogBlink[1].MakePixelPerfect ();
        Invoke ("StartDogBlinking", 2f);


    }

    /// <summary>
    /// Tail tweens run for 1.5 s, half of the 3 s repeat, before StopDogTail turns them off.
    /// </summary>
    private void DogTailMovement(){

        DogTail [0].GetComponent<TweenRotation> ().PlayForward ();
        DogTail [0].GetComponent<TweenScale> ().PlayForward ();
        DogTail [1].GetComponent<TweenRotation> ().PlayForward ();
        DogTail [1].GetComponent<TweenScale> ().PlayForward ();

        Invoke ("StopDogTail",1.5f);
    }

    private void StopDogTail(){

        DogTail [0].GetComponent<TweenRotation> ().enabled = false;
        DogTail [0].GetComponent<TweenScale> ().enabled = false;
        DogTail [1].GetComponent<TweenRotation> ().enabled = false;
        DogTail [1].GetComponent<TweenScale> ().enabled = false;
    }
        

    public void OnCharacterSelection(string characterName){

        // A pick that waits for its switch takes no other tap, so the spa panel is pushed once.
        if (IsInvoking ("SwitchPanel"))
            return;

        // characterName must be a number, otherwise int.Parse throws before anything is stored.
        int characterCode = int.Parse (characterName);

        GameManager.Instance.CharacterNumber = characterCode;

        // Codes 0 and 2 play PlaycharacterSound and codes 1 and 3 play PlaydogSound. Any other
        // code plays no sound but is still stored and still switches panel.
        if (GameManager.Instance.CharacterNumber == 0 || GameManager.Instance.CharacterNumber == 2) {
            SoundManager.Instance.PlaycharacterSound ();
        } else if (GameManager.Instance.CharacterNumber == 1 || GameManager.Instance.CharacterNumber == 3) {
            SoundManager.Instance.PlaydogSound ();
        }
        EmitSlectionParticle.Instance.EmitTheParticles ();
        // While this call is pending, the IsInvoking check above returns true.
        Invoke ("SwitchPanel", 1.5f);


    }

    public void SwitchPanel(){
       
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SpaPanel);
    }


    /// <summary>
    /// Turns on UICenterOnChild on the selection grid.
    /// </summary>
    public void ActiveCenterOnChild(){

        selectionGrid.GetComponent<UICenterOnChild> ().enabled = true;
    }   

}
