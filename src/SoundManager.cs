/*
 * Plays every game sound through two AudioSources: effects takes one-shots that may overlap, while
 * inGameLoop holds a single looping clip that each apply sound replaces. Both sources and all
 * clips must be assigned before any Play call, since nothing here checks for null.
 */
using UnityEngine;

/// <summary>
/// One clip for each sound. The four apply sounds loop on inGameLoop until StopInGameLoop; the
/// rest play once on effects.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
	public AudioSource effects;
	public AudioSource inGameLoop;

	public AudioClip buttonSound;
	public AudioClip button1Sound;
	public AudioClip trashSound;
	public AudioClip characterSound;
	public AudioClip dogSound;
	public AudioClip finalSound;
	public AudioClip megnifySound;
	public AudioClip becteriaSound;
	public AudioClip becteriaSound1;
	public AudioClip brushApplySound;
	public AudioClip creamApplySound;
	public AudioClip showerApplySound;
	public AudioClip towelApplySound;

	public void PlayButtonSound()
	{
		effects.PlayOneShot(buttonSound);
	}

	public void PlayButton1Sound()
	{
		effects.PlayOneShot(button1Sound);
	}

	public void PlayTrashSound()
	{
		effects.PlayOneShot(trashSound);
	}

	public void PlaycharacterSound()
	{
		effects.PlayOneShot(characterSound);
	}

	public void PlaydogSound()
	{
		effects.PlayOneShot(dogSound);
	}

	public void PlayFinalSound()
	{
		effects.PlayOneShot(finalSound);
	}

	public void PlayMegnifysound()
	{
		effects.PlayOneShot(megnifySound);
	}

	public void PlayBecteriasound()
	{
		effects.PlayOneShot(becteriaSound);
	}

	public void PlayBecteriasound1()
	{
		effects.PlayOneShot(becteriaSound1);
	}

	public void PlayBrushApplySound()
	{
		PlayInGameLoop(brushApplySound);
	}

	public void PlayCreamApplySound()
	{
		PlayInGameLoop(creamApplySound);
	}

	public void PlayShowerApplySound()
	{
		PlayInGameLoop(showerApplySound);
	}

	public void PlayTowelApplySound()
	{
		PlayInGameLoop(towelApplySound);
	}

	/// <summary>
	/// Play restarts the clip from its start even when the same clip was already looping, and the
	/// new clip replaces whatever loop was playing.
	/// </summary>
	void PlayInGameLoop(AudioClip clip)
	{
		inGameLoop.clip = clip;
		inGameLoop.loop = true;
		inGameLoop.Play();
	}

	/// <summary>
	/// This is the only way a loop ends; one-shots on effects are not affected.
	/// </summary>
	public void StopInGameLoop()
	{
		inGameLoop.Stop();
	}
}
