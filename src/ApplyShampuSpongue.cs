/*
 * While the sponge is pressed and touching the shampoo texture, each physics step of contact
 * raises that texture's opacity, fades the pet's dirt and water drops, and fills a progress bar.
 * When the shampoo texture's alpha passes 1.0, it tells parent objects to enable the shower item,
 * animates the pet, emits shine particles and hides itself. OnPress toggles the soap particles,
 * the loop sound and the pressed flag.
 */
using UnityEngine;

public class ApplyShampuSpongue : MonoBehaviour 
{
  public UITexture dirtforDog;
  public UITexture dirtforCat;
  public GameObject progressBar;
  public ParticleEmitter soapparticle;
  public UITexture WaterDropsForCat;
  public UITexture WaterDropsForDog;
  bool pressed;
  public GameObject guesture;

  void Start()
  {
   soapparticle.emit =false;
   progressBar.transform.parent.parent.gameObject.SetActive(true);
      
  }

	void OnPress(bool isPressed)
	{
			if(isPressed)
			{
		    Singleton<SoundManager>.Instance.PlayCreamApplySound();
			soapparticle.emit=true;
			guesture.SetActive(false);
			pressed=true;
			}
			else
			{
			soapparticle.emit=false;
		    Singleton<SoundManager>.Instance.StopInGameLoop();
			pressed=false;
			}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "Shampu" && pressed==true)
		{
		  // Every value moves by 0.005 per stay, so about 200 steps carry one of them from 0 to 1.
		  progressBar.gameObject.GetComponent<UIProgressBar>().value+=0.005f;
		  other.gameObject.GetComponent<UITexture>().alpha+=0.005f;

			if(Singleton<GameManager>.Instance.CharacterNumber==0 || Singleton<GameManager>.Instance.CharacterNumber==2)
			{
				dirtforCat.alpha-=0.005f;
				WaterDropsForCat.alpha-=0.005f;
			}

			else
			{
			// Every character other than 0 or 2 takes this dog branch, while the animations below
			// only cover 1 and 3.
			dirtforDog.alpha-=0.005f;
			WaterDropsForDog.alpha-=0.005f;
			}

			// The step ends on the shampoo texture's alpha, not on the progress bar's value.
			if(other.gameObject.GetComponent<UITexture>().alpha>1.0f)
			{
                Singleton<SoundManager>.Instance.StopInGameLoop();

				this.SendMessageUpwards("EnableNextItemFirstScene","Shower1");
				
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
				this.gameObject.SetActive(false);
			}
		}
	}
}
