/*
 * Keeps one click-sound player alive across scenes; the menu handlers call ButtonPlay through
 * Instance, usually just before a scene change.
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

public class SoundButton : UnityEngine.MonoBehaviour {
	private static SoundButton instance = null;
	public static SoundButton Instance {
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

	UnityEngine.AudioSource soundButtonSource;
	
	/// <summary>
	/// Must run before any ButtonPlay call, because ButtonPlay uses soundButtonSource.
	/// </summary>
	void Start() {
		// zvuk po kliknuti
		soundButtonSource = UnityEngine.GameObject.Find("SoundButton").GetComponent<UnityEngine.AudioSource>();
		soundButtonSource.loop = false;
	}
	
	void Update () {
	}
	
	/// <summary>
	/// Play restarts the source's assigned clip from the beginning, so rapid clicks cut the
	/// previous click short rather than overlapping it as PlayOneShot does in GameSound.
	/// </summary>
	public void ButtonPlay() {
		soundButtonSource.Play();
	}
}
