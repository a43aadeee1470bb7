/*
 * Once the held bottle stays over the dummy, it stops dragging and glides for 1 second to a spot
 * above the dummy. It then tilts and pours particles, and 3 seconds later it shows the sponge and
 * hides itself.
 */
using UnityEngine;

public class ApplyShampu : MonoBehaviour 
{
	bool pressed;
	public GameObject guesture;
	public GameObject ShampuSpongue;
	public ParticleEmitter shampuParticles;
	bool rotationcheck;
	public GameObject shampuHead;
	// Use this for initialization
	void Start ()
	{
	rotationcheck=false;
	shampuParticles.emit=false;
	}

	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			guesture.SetActive(false);
			pressed=true;
		}

		else
		{
			pressed=false;
		}
	}

	void OnTriggerStay(Collider other)
	{
		// rotationcheck makes this block run once; every later stay is ignored.
		if(other.gameObject.tag == "ShampuDummy" && pressed && rotationcheck == false)
		{
			this.gameObject.GetComponent<BoxCollider>().enabled=false;
			this.gameObject.GetComponent<UIDragObject>().enabled=false;
			// The target is 0.15 right of and 0.4 above the dummy in world space, with z forced to
			// 0.
			Vector3 newPos=new Vector3(other.transform.position.x+0.15f,other.transform.position.y+0.4f,0);
			TweenPosition.Begin(this.gameObject,1,newPos,true);

			Invoke("StatParticle",1.0f);
		   rotationcheck =true;
		}
	}

	void StatParticle()
	{
	    this.GetComponent<TweenRotation>().PlayForward();
		shampuHead.GetComponent<TweenPosition>().PlayForward();
		shampuParticles.emit=true;
		Invoke("ActiveSpongue",3.0f);
	}

	public void ActiveSpongue()
	{
		ShampuSpongue.SetActive(true);
		shampuParticles.emit=false;
		this.gameObject.SetActive(false);
	}
}
