using UnityEngine;

public class JBird : MonoBehaviour {
	
    public AudioClip[] sounds;
    AudioSource audioSource;
	/// <summary>
	/// One generator for all instances, so birds created in the same tick do not get identical
	/// sequences.
	/// </summary>
	static System.Random rnd = new System.Random(); // Random is seeded by time;
    // Use this for initialization
	void Start () {
        audioSource = (AudioSource) GetComponent(typeof(AudioSource));
    }
	
	// When nothing is playing, occasionally play a random sound
	void FixedUpdate () {
        if (!audioSource.isPlaying)
        {
            int r = rnd.Next(1000);
            // Only 998 or 999 pass: 2 in 1000 per physics step, about one sound per 10 s of
            // silence at 50 steps per second.
            if (r > 997) // small chance per step to play a sound
            {
                r = rnd.Next(sounds.Length);
                if (sounds[r].isReadyToPlay)
                    audioSource.PlayOneShot(sounds[r]);
            }
        }
    }
}
