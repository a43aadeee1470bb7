using UnityEngine;

/// <summary>
/// The shine burst and its sound for two seconds, after an item is put on or a spa step is done;
/// a third particle singleton beside EmitCelebrationParticle and EmitSlectionParticle.
/// </summary>
public class EmitShineParticles : MonoBehaviour {

	private static EmitShineParticles instance;
	public static EmitShineParticles Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<EmitShineParticles>();
			}
			return instance;
		}
	}

	void Start () {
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
