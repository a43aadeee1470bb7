/*
 * Holding the shower over the object tagged "Shampu" fades that texture by 0.004 per physics step
 * of contact, fills the progress bar and raises the pet's water drops. showerPressed and
 * showerReleased toggle the particles, the sound and the pressed flag. A near-zero alpha ends the
 * step: the script celebrates, animates the pet, asks for the towel item, resets the particles and
 * hides its parent.
 */
using UnityEngine;

public class ApplyShower1 : MonoBehaviour 
{
  public GameObject waterDropsforDog;
  public GameObject waterDropsforCat;
  bool pressed;
  public ParticleEmitter showerParticles;
  Vector3 particleLeft,particleRight;
  public GameObject guesture;
  public GameObject progressBar;
	public bool applyFirstTime;

   Vector3 showerParentPosition;
   Vector3 ParticlePosition;
     
	// Use this for initialization
	void Start () 
	{
	  showerParticles.emit=false;

	   applyFirstTime = false;

	 	progressBar.transform.parent.parent.gameObject.SetActive(true);

      ParticlePosition = new Vector3(32.0f,-132.0f,0.0f);
            
	}


   public void showerPressed()
   {
     guesture.SetActive(false);
     
      showerParticles.emit=true;
	  Singleton<SoundManager>.Instance.PlayShowerApplySound();

     pressed=true;
   }

   public void showerReleased()
   {
   Singleton<SoundManager>.Instance.StopInGameLoop();
        showerParticles.emit=false;
     pressed=false;
   }


	
	void OnTriggerStay(Collider other)
	{
	 // This washes off the same tagged texture whose alpha ApplyShampuSpongue raised.
	 if(pressed==true && other.gameObject.tag == "Shampu")
		 {
			 progressBar.gameObject.GetComponent<UIProgressBar>().value+=0.004f;
			 other.gameObject.GetComponent<UITexture>().alpha-=0.004f;


			 if(Singleton<GameManager>.Instance.CharacterNumber==0 || Singleton<GameManager>.Instance.CharacterNumber==2)
			{
				  waterDropsforCat.gameObject.GetComponent<UITexture>().alpha +=0.004f;
			
			}

			else
			{
			waterDropsforDog. gameObject.GetComponent<UITexture>().alpha +=0.004f;
			}
		 
			// Any alpha below 0.009 counts as gone, because steps of 0.004 need not hit 0 exactly.
			// Starting from 1.0, that takes about 248 steps.
			if(other.gameObject.GetComponent<UITexture>().alpha<0.009f)
			{
			   Singleton<SoundManager>.Instance.StopInGameLoop();
			   EmitShineParticles.Instance.EmitTheParticles();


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


			   this.SendMessageUpwards("EnableNextItemFirstScene","Towel");
			   pressed=false;
			   progressBar.transform.parent.gameObject.SetActive(false);
			    // The emitter goes back to the local position stored in Start.
			    showerParticles.transform.localPosition = ParticlePosition;
			    showerParticles.emit=false;
				this.transform.parent.gameObject.SetActive(false);

			}
		  }
    }
}
