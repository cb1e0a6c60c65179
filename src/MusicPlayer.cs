/*
 * Keeps one music player alive across scenes, plays the clips list from its AudioSource and
 * applies the saved volumes to the mixer at start. Update watches for the end of a clip and, after
 * a gap counted in frames, starts a random clip. PlayNext skips to the next clip in list order.
 * Both share currentclip, so PlayNext continues from whichever clip played last.
 */
using char16 = System.Char;
using char32 = System.Int32;
using wchar_t = System.Char;
using short8 = System.SByte;
using unsigned_short8 = System.Byte;
using short16 = System.Int16;
using unsigned_short16 = System.UInt16;
using int32 = System.Int32;
using unsigned_int32 = System.UInt32;
using long64 = System.Int64;
using unsigned_long64 = System.UInt64;
using float32 = System.Single;
using float64 = System.Double;
using bool8 = System.Boolean;


using UnityEngine.Audio;

public class MusicPlayer : UnityEngine.MonoBehaviour {
	private static MusicPlayer instance = null;
	public static MusicPlayer Instance {
		get {
			return instance;
		}
	}

	private void Awake() {
		if (instance != null && instance != this) {
			UnityEngine.Object.Destroy(this.gameObject);
			return;
		}
		
		instance = this;
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}
	
	public UnityEngine.AudioClip[] clips;
	public AudioMixer mixer;

	UnityEngine.AudioSource audioSource;
	int noMusicCounter;
    int currentclip;

	void Start() {
		noMusicCounter = 0;
		audioSource = UnityEngine.GameObject.Find("MusicPlayer").GetComponent<UnityEngine.AudioSource>();
		audioSource.loop = false;

		if(!audioSource.isPlaying) {
            currentclip = 0;
            // clips must hold at least one clip here, and the same holds in PlayNext and
            // GetRandomClip.
            audioSource.clip = clips[currentclip];
			audioSource.Play();
		}
		
		// musíme nastavit přímo zde, jinak nefunguje
		if (mixer != null) {
			// Converts a saved slider value from 0 to 1 into decibels: a value of 1 gives 0 dB,
			// and 0.5 gives about -6 dB.
			mixer.SetFloat("MasterVolume",UnityEngine.Mathf.Log10(UnityEngine.PlayerPrefs.GetFloat("MasterVolume",1f)) * 20);
			mixer.SetFloat("MusicVolume",UnityEngine.Mathf.Log10(UnityEngine.PlayerPrefs.GetFloat("MusicVolume",1f)) * 20);
			mixer.SetFloat("SoundVolume",UnityEngine.Mathf.Log10(UnityEngine.PlayerPrefs.GetFloat("SoundVolume",1f)) * 20);
		}
	}
	
    UnityEngine.AudioClip GetRandomClip() {
        // The integer upper bound is exclusive, so the index stays inside clips; the same clip can
        // be picked twice in a row.
        currentclip = UnityEngine.Random.Range(0, clips.Length);
        return clips[currentclip];
    }

    public void PlayNext() {
        audioSource.Stop();
        currentclip++;
        if (currentclip >= clips.Length) {
            currentclip = 0;
        }
        audioSource.clip = clips[currentclip];
        audioSource.Play();
        noMusicCounter = 0;
    }
    
	void Update () {
		// Musim se ujistit že po prvním spuštění hudby zůstane nejaka pauza.
		if(!audioSource.isPlaying) {
			// The first silent frame tries UnPause, and then the counter runs up to 300 frames
			// before a new clip starts, about five seconds at 60 frames per second.
			if (noMusicCounter == 0) {
				audioSource.UnPause();
				noMusicCounter++;
			}
			else if (noMusicCounter < 300) {
				noMusicCounter++;
			}
			else {
                audioSource.clip = GetRandomClip();
                audioSource.Play();
				noMusicCounter = 0;
			}
		}
		else {
			noMusicCounter = 0;
		}
	}
}
