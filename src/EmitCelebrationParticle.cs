/*
 * Plays a two-second burst of particles and audio on demand. Instance searches the scene on first
 * use, and Start makes each instance claim the static reference.
 */
using UnityEngine;

public class EmitCelebrationParticle : MonoBehaviour {

	private static EmitCelebrationParticle instance;
	public static EmitCelebrationParticle Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<EmitCelebrationParticle>();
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

		instance = this;
	}
	
	public void EmitTheParticles()
	{

		GetComponent<ParticleEmitter>().emit=true;
		GetComponent<AudioSource>().Play();
		// Each call schedules its own stop two seconds later.
		Invoke ("StopEmittingParticles", 2.0f);
	}
	void StopEmittingParticles()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<ParticleEmitter>().emit=false;
	}
}
