using UnityEngine;

/// <summary>
/// Plays the game's sounds: one-shot effects and the looping wind.
/// </summary>
public class SoundManager : MonoBehaviour {
	public AudioSource effectSource;
	public AudioSource windSource;
	public AudioClip ammoFullClip;
	public AudioClip clickClip;

	public void AmmoFull()
	{
		PlayOnce (ammoFullClip);
	}
	public void clickSound()
	{
		PlayOnce (clickClip);
	}
	void PlayOnce(AudioClip clip)
	{
		effectSource.clip = clip;
		effectSource.loop = false;
		effectSource.Play ();
	}
	public void WindPower(bool play)
	{
		if (play) {
			windSource.loop = true;
			windSource.Play ();
		} else {
			windSource.Stop ();
		}
	}
}
