/*
 * Plays the game's effect sounds through the AudioSource found on the object named GameSound; each
 * play method stays silent when its clip is not assigned.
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

public class GameSound : UnityEngine.MonoBehaviour {
	// zvuky
	public UnityEngine.AudioClip fillSound;
	public UnityEngine.AudioClip emptySound;
	public UnityEngine.AudioClip crossSound;
	public UnityEngine.AudioClip levelComplete;
	
	UnityEngine.AudioSource audioSource;
	
	/// <summary>
	/// The play methods use audioSource, so they work only after this Start has run.
	/// </summary>
	void Start() {
		// zvuk po kliknuti
		audioSource = UnityEngine.GameObject.Find("GameSound").GetComponent<UnityEngine.AudioSource>();
		audioSource.loop = false;
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// PlayOneShot lets a new sound overlap one that is still playing instead of cutting it off.
	/// </summary>
	public void playFillSound() {
		if (fillSound != null) {
			audioSource.PlayOneShot(fillSound);
		}
	}
	
	public void playEmptySound() {
		if (emptySound != null) {
			audioSource.PlayOneShot(emptySound);
		}
	}
	
	public void playCrossSound() {
		if (crossSound != null) {
			audioSource.PlayOneShot(crossSound);
		}
	}
	
	public void playCompleteSound() {
		if (levelComplete != null) {
			audioSource.PlayOneShot(levelComplete);
		}
	}
}
