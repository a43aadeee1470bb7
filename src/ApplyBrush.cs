/*
 * Counts twig objects the brush touches and fills a progress bar for each one. After the seventh
 * twig it finishes the step: it tells parent objects to enable the next item, animates the pet and
 * hides itself. OnParentPressed and OnParentRelease swap the brush texture and sound between the
 * held and resting states.
 */
using UnityEngine;

public class ApplyBrush : MonoBehaviour 
{
	/// <summary>
	/// Twigs counted so far; it is reset only in Start.
	/// </summary>
	int twigCount;	
	public GameObject Gesture;


  	public Texture holdingbrush;
 	public Texture tableBrush;

	public GameObject progressBar;

	// Use this for initialization
	void Start () 
	{
		twigCount=0;
	}
	
	public void  OnParentPressed()
	{
	   Singleton<SoundManager>.Instance.PlayBrushApplySound();
	   Gesture.SetActive(false);
	   this.gameObject.GetComponent<UITexture>().mainTexture=holdingbrush ;
	   this.gameObject.GetComponent<UITexture>().MakePixelPerfect();
		
	}

	public void  OnParentRelease()
	{
	    Singleton<SoundManager>.Instance.StopInGameLoop();
		this.gameObject.GetComponent<UITexture>().mainTexture=tableBrush ;
		this.gameObject.GetComponent<UITexture>().MakePixelPerfect();
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Twigs")
		{
		    // Each twig adds 0.15, so seven twigs add 1.05 in total. Disabling the twig's collider
		    // and turning on gravity lets it fall and keeps it from being counted twice.
		    progressBar.gameObject.GetComponent<UIProgressBar>().value+=0.15f;
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			other.gameObject.GetComponent<Rigidbody>().useGravity = true;
			twigCount++;
		}
	
		// This check runs on every trigger entry, and the count first exceeds 6 on the seventh
		// twig.
		if(twigCount>6)
		{
		
		    Singleton<SoundManager>.Instance.StopInGameLoop();
			this.SendMessageUpwards("EnableNextItemFirstScene","Megnify");

			// Characters 0 and 2 get the cat animations and 1 and 3 the dog ones; any other number
			// gets neither.
			if(Singleton<GameManager>.Instance.CharacterNumber==0 || Singleton<GameManager>.Instance.CharacterNumber==2)
			{

				this.SendMessageUpwards("startCatEars");
				this.SendMessageUpwards("StartCatTailMovement");
			}
			
			else if(Singleton<GameManager>.Instance.CharacterNumber==1 || Singleton<GameManager>.Instance.CharacterNumber==3)
			{
				this.SendMessageUpwards("DogEarsMovement");
				this.SendMessageUpwards("DogTailMovement");
			}


		EmitShineParticles.Instance.EmitTheParticles();

		progressBar.transform.parent.gameObject.SetActive(false);
		this.transform.parent.gameObject.SetActive(false);
		}
	}
}
