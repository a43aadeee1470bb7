/*
 * While the shower is held over the dummy, each physics step of contact fills a progress bar by
 * 0.004, fades the dummy texture and raises the pet's water drops. showerPressed and
 * showerReleased are called from outside and turn the particles, the loop sound and the pressed
 * flag on and off. When the dummy is nearly transparent, it celebrates and animates the pet. It
 * then asks parent objects to enable the shampoo item, resets the particle emitter and hides its
 * parent.
 */
using UnityEngine;

public class ApplyShower : MonoBehaviour 
{
  public GameObject waterDropsforDog;
  public GameObject waterDropsforCat;
  bool pressed;
  public ParticleEmitter showerParticles;
  Vector3 particleLeft,particleRight;
  public GameObject guesture;
  public GameObject progressBar;
	public bool applyFirstTime;
	public GameObject soapForCat;
	public GameObject soapForDog;

   Vector3 showerParentPosition;
   Vector3 ParticlePosition;
     
	// Use this for initialization
	void Start () 
	{
	  showerParticles.emit=false;

	   applyFirstTime = false;

	 	progressBar.transform.parent.parent.gameObject.SetActive(true);

      // The particle emitter is put back to this local position when the step finishes.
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
	 if(pressed==true && other.gameObject.tag == "DummyForShower")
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

			// The alpha falls in steps of 0.004 and may never land exactly on 0, so anything under
			// 0.009 counts as done. Starting from 1.0, that takes about 248 steps.
			if(other.gameObject.GetComponent<UITexture>().alpha<0.009f)
			{
			   Singleton<SoundManager>.Instance.StopInGameLoop();
			    progressBar.transform.parent.gameObject.SetActive(false);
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



			   this.SendMessageUpwards("EnableNextItemFirstScene","Shampu");
			   // Clearing pressed keeps any further stay from adding progress.
			   pressed=false;
			    showerParticles.transform.localPosition = ParticlePosition;
			    showerParticles.emit=false;
				this.transform.parent.gameObject.SetActive(false);

			}

		    		 
		  }
    }
}
