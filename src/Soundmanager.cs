using UnityEngine;

/// <summary>
/// Plays the game's sounds through this object's AudioSource. The bubble and rub sounds are asked
/// for every frame while the soap or the scrubber works, so they loop until StopSounds.
/// </summary>
public class Soundmanager : MonoBehaviour {

	public AudioClip injectionSound;
	public AudioClip bubbleSound;
	public AudioClip rubSound;
	public AudioClip pluckerSound;
	public AudioClip completionSound;

	public void PlayinjectionSound () {
		GetComponent<AudioSource>().PlayOneShot(injectionSound);
	}

	public void PlaybubbleSound () {
		PlayLoop(bubbleSound);
	}

	public void PlayRubSound () {
		PlayLoop(rubSound);
	}

	public void PlayPluckerSound () {
		GetComponent<AudioSource>().PlayOneShot(pluckerSound);
	}

	public void PlayCompletionSound () {
		GetComponent<AudioSource>().PlayOneShot(completionSound);
	}

	public void StopSounds () {
		GetComponent<AudioSource>().Stop();
	}

	void PlayLoop (AudioClip clip) {
		AudioSource source = GetComponent<AudioSource>();
		// Started only once, so the clip does not restart on every frame of the rub.
		if (source.isPlaying && source.clip == clip) {
			return;
		}
		source.clip = clip;
		source.loop = true;
		source.Play();
	}
}
