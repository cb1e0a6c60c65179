/*
 * A start-up scene whose only work is to load the Menu scene as soon as it starts; objects kept
 * with DontDestroyOnLoad carry over into Menu.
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

using UnityEngine.SceneManagement;

public class Loading : UnityEngine.MonoBehaviour {
	void Start() {
		SceneManager.LoadScene("Menu");
	}

	void Update () {
	}
}
