using UnityEngine;

/// <summary>
/// Magnifier step: touching a germ while held plays a sound and opens the germ-killing panel one
/// second later.
/// </summary>
public class ApplyMegnify : MonoBehaviour 
{
	bool pressed;
	public GameObject Gesture;
	public bool jump;
	public GameObject progressBar;

	// Use this for initialization
	void Start () 
	{
		jump=false;
	}
	
	public void  OnParentPressed()
	{
	   Gesture.SetActive(false);
		pressed = true;
	}

	public void  ParentRelease()
	{
		pressed = false;
	}

	void OnTriggerEnter(Collider other)
	{
		// Both conditions must hold, and jump is set once the jump is scheduled, so only the first
		// germ touched while held schedules it.
		if(other.gameObject.tag == "Germ" && pressed )
		if(jump==false)
		{
            Singleton<SoundManager>.Instance.PlayMegnifysound();
			progressBar.SetActive(false);
				Invoke("JumpToBecteria",1.0f); 
				jump=true;
		}
	}

	public void JumpToBecteria()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.GermKillingScene);
		this.gameObject.SetActive(false);
	}
}
