/*
 * Starts the attached particle emitter and audio together and stops both two seconds later. It is
 * reached through a static Instance that falls back to a scene search.
 */
using UnityEngine;

public class EmitSlectionParticle : MonoBehaviour {

	private static EmitSlectionParticle instance;
	public static EmitSlectionParticle Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<EmitSlectionParticle>();
			}
			return instance;
		}
		
		set
		{
			instance=value;
		}
	}
	
	
	// Use this for initialization
	void Start () {
		
		// The last instance to start replaces the stored reference.
		instance = this;
	}
	
	public void EmitTheParticles()
	{
		GetComponent<ParticleEmitter>().emit=true;
		GetComponent<AudioSource>().Play();
		Invoke ("StopEmittingParticles", 2.0f);
	}
	void StopEmittingParticles()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<ParticleEmitter>().emit=false;
	}
}
