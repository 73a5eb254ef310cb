using UnityEngine;

/// <summary>
/// Plays the sound effects; one instance lasts across scene loads.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioSource efxSource;
	public static SoundManager instance = null;
	public float lowPitchRange = .95f;
	public float highPitchRange = 1.05f;

	void Awake () {
		if (instance == null)
			instance = this;
		else if (instance != this)
			Destroy(gameObject);
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Plays one of the clips at a slightly random pitch.
	/// </summary>
	public void RandomizeSfx (params AudioClip[] clips) {
		int randomIndex = Random.Range(0, clips.Length);
		efxSource.pitch = Random.Range(lowPitchRange, highPitchRange);
		efxSource.clip = clips[randomIndex];
		efxSource.Play();
	}
}
