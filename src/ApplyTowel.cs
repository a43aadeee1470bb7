/*
 * Rubbing the towel over a water-drops texture while pressed fades it by 0.005 per physics step of
 * contact and fills the progress bar. Once the texture is nearly clear, the towel celebrates,
 * animates the pet, asks parent objects to enable the brush item and hides itself. OnPress toggles
 * the towel sound and the pressed flag.
 */
using UnityEngine;

public class ApplyTowel : MonoBehaviour 
{
 bool pressed;
 public GameObject guesture;
 public GameObject progressBar;
	// Use this for initialization
	void Start () 
	{
 
	}

void OnPress(bool isPressed)
	{
			if(isPressed)
			{

				Singleton<SoundManager>.Instance.PlayTowelApplySound();
				guesture.SetActive(false);
				pressed=true;
			}
			else
			{
				Singleton<SoundManager>.Instance.StopInGameLoop();
				pressed=false;
			}
	}

void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "WaterDrops" && pressed==true)
		{
			
			progressBar.gameObject.GetComponent<UIProgressBar>().value+=0.005f;
			other.gameObject.GetComponent<UITexture>().alpha-=0.005f;
			
			// Starting from an alpha of 1.0, about 199 steps bring it under 0.009.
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

			
			this.SendMessageUpwards("EnableNextItemFirstScene","Brush");
				
				progressBar.transform.parent.gameObject.SetActive(false);
				this.gameObject.SetActive(false);
			}
		}
	}
}
