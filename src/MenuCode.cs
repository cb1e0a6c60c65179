/*
 * Drives the menu screens. The same script sits in several scenes, and its Start branches on the
 * active scene's name to fill each screen's Text objects from Localization.Instance.lang, finding
 * them by fixed object names. Static currentPack and currentLevel survive scene loads and carry
 * the player's choice from the pack list to the level list and then to the Game scene. On the
 * level list it marks each level button from the active profile's saved level files. On the main
 * menu it guards entry to the packs behind a profile prompt, and Escape triggers the screen's back
 * button.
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


using UnityEngine;
using UnityEngine.UI;


using UnityEngine.SceneManagement;

public class MenuCode : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Static so the values outlive the MenuCode of the scene that set them; the Pack and Game
	/// scenes read them after a load.
	/// </summary>
	public static int currentLevel = 0;
	public static int currentPack;
	
	public UnityEngine.Sprite btnContinue;
	public UnityEngine.Sprite btnCompleted;
	
	// ukládáme pro klavesu escape, která vrací zpět
	public UnityEngine.UI.Button backButton;
	// popup panel
	public GameObject popupPanel;
	/// <summary>
	/// Part of the profile-name prompt; addingText holds the typed name that AddProfile reads.
	/// </summary>
	public InputField addingField;
	public Text addingText;

	void Start() {
		// The exact "Packs" test must come before StartsWith("Pack"), because "Packs" also starts
		// with "Pack" and would otherwise be treated as a level list.
		if (SceneManager.GetActiveScene().name.Equals("Packs")) {
			GameObject.Find("TextBack").GetComponent<Text>().text = Localization.Instance.lang.textBack;
			GameObject.Find("TextPack1").GetComponent<Text>().text = Localization.Instance.lang.textPack1;
			GameObject.Find("TextPack2").GetComponent<Text>().text = Localization.Instance.lang.textPack2;
			GameObject.Find("TextPack3").GetComponent<Text>().text = Localization.Instance.lang.textPack3;
			GameObject.Find("TextPack4").GetComponent<Text>().text = Localization.Instance.lang.textPack4;
			GameObject.Find("TextPack5").GetComponent<Text>().text = Localization.Instance.lang.textPack5;
			GameObject.Find("TextPack6").GetComponent<Text>().text = Localization.Instance.lang.textPack6;
		}
		else if (SceneManager.GetActiveScene().name.StartsWith("Pack")) {
			GameObject.Find("TextBack").GetComponent<Text>().text = Localization.Instance.lang.textBack;
			
			// One level-list scene serves all packs. currentPack, set by LoadPack, selects the
			// title, and a value outside 1 to 6 leaves the labels as they are in the scene.
			if (currentPack == 1) {
				GameObject.Find("TextPack").GetComponent<Text>().text = Localization.Instance.lang.textPack1;
			}
			else if (currentPack == 2) {
				GameObject.Find("TextPack").GetComponent<Text>().text = Localization.Instance.lang.textPack2;
			}
			else if (currentPack == 3) {
				GameObject.Find("TextPack").GetComponent<Text>().text = Localization.Instance.lang.textPack3;
			}
			else if (currentPack == 4) {
				GameObject.Find("TextPack").GetComponent<Text>().text = Localization.Instance.lang.textPack4;
			}
			else if (currentPack == 5) {
				GameObject.Find("TextPack").GetComponent<Text>().text = Localization.Instance.lang.textPack5;
			}
			else if (currentPack == 6) {
				GameObject.Find("TextPack").GetComponent<Text>().text = Localization.Instance.lang.textPack6;
			}

			// Covers levels 1 to 20, so each textPackNlevels array needs at least 20 entries and
			// the scene needs objects Text1 to Text20.
			for(int i = 1; i < 21; i++) {
				Text textLevel;
				textLevel = GameObject.Find("Text" + i).GetComponent<Text>();
				
				if (currentPack == 1) {
					textLevel.text = Localization.Instance.lang.textPack1levels[i-1];
				}
				else if (currentPack == 2) {
					textLevel.text = Localization.Instance.lang.textPack2levels[i-1];
				}
				else if (currentPack == 3) {
					textLevel.text = Localization.Instance.lang.textPack3levels[i-1];
				}
				else if (currentPack == 4) {
					textLevel.text = Localization.Instance.lang.textPack4levels[i-1];
				}
				else if (currentPack == 5) {
					textLevel.text = Localization.Instance.lang.textPack5levels[i-1];
				}
				else if (currentPack == 6) {
					textLevel.text = Localization.Instance.lang.textPack6levels[i-1];
				}
				
				
				// kontrola jestli tu existuje profil na začátku
				if (!System.IO.Directory.Exists(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "./StreamingAssets/" + Config.Instance.profiles.ProfileActive + "/"))) {
					// Makes sure the active profile's folder,
					// persistentDataPath/./StreamingAssets/<profile>/, exists before the save
					// files in it are looked up. The check repeats on each pass, but the folder is
					// created at most once.
					System.IO.Directory.CreateDirectory(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "./StreamingAssets/" + Config.Instance.profiles.ProfileActive + "/"));
				}
				
				// kontrola jestli tu existují uložené úrovně
				if (System.IO.File.Exists(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "./StreamingAssets/" + Config.Instance.profiles.ProfileActive + "/PlayerPack" + currentPack + "Level" + i + ".xml"))) {
					// je probraná?
					GameLevel loadLevel = GameLevel.Load(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "./StreamingAssets/" + Config.Instance.profiles.ProfileActive + "/PlayerPack" + currentPack + "Level" + i + ".xml"));
					
					// For example, pack 2, level 5 reads PlayerPack2Level5.xml in the profile
					// folder; a level without such a file keeps the button sprite set in the
					// scene.
					UnityEngine.GameObject buttonLevel;
					buttonLevel = UnityEngine.GameObject.Find("Level" + i);
					UnityEngine.UI.Button buttonObj = buttonLevel.GetComponent<UnityEngine.UI.Button>();

					// A completed level gets btnCompleted, and a started level that is not marked
					// empty gets btnContinue. An empty save leaves the scene's own sprite.
					if (loadLevel.levelComplete) {
						buttonObj.image.sprite = this.btnCompleted;
					}
					// neni povazovan za prazdny
					else if (!loadLevel.levelEmpty) {
						buttonObj.image.sprite = this.btnContinue;
					}
				}
			}
		}
		// startujeme hru
		else if (SceneManager.GetActiveScene().name.StartsWith("Game")) {
			GameObject.Find("TextBack").GetComponent<Text>().text = Localization.Instance.lang.textBack;
			GameObject.Find("TextYes").GetComponent<Text>().text = Localization.Instance.lang.textYes;
			GameObject.Find("TextNo").GetComponent<Text>().text = Localization.Instance.lang.textNo;
			GameObject.Find("TextLevelClear").GetComponent<Text>().text = Localization.Instance.lang.textLevelClear;
			GameObject.Find("TextClearLevel").GetComponent<Text>().text = Localization.Instance.lang.textClearLevel;
			GameObject.Find("TextSolve").GetComponent<Text>().text = Localization.Instance.lang.textSolve;
			GameObject.Find("TextLevelName").GetComponent<Text>().text = Localization.Instance.lang.textLevelName;
		}
		// nápověda, zvuk a hudba
		else if (SceneManager.GetActiveScene().name.StartsWith("Help")) {
			GameObject.Find("TextBack").GetComponent<Text>().text = Localization.Instance.lang.textBack;
			GameObject.Find("TextHelp1").GetComponent<Text>().text = Localization.Instance.lang.textHelp1;
			GameObject.Find("TextHelp2").GetComponent<Text>().text = Localization.Instance.lang.textHelp2;
			GameObject.Find("TextHelp3").GetComponent<Text>().text = Localization.Instance.lang.textHelp3;
			GameObject.Find("TextHelp4").GetComponent<Text>().text = Localization.Instance.lang.textHelp4;
		}
		else if (SceneManager.GetActiveScene().name.StartsWith("Options")) {
			GameObject.Find("TextBack").GetComponent<Text>().text = Localization.Instance.lang.textBack;
			// These Options labels are set without a null check, so each of these objects must
			// exist in every Options scene.
			GameObject.Find("TextMasterVolume").GetComponent<Text>().text = Localization.Instance.lang.textMasterVolume;
			GameObject.Find("TextSoundVolume").GetComponent<Text>().text = Localization.Instance.lang.textSoundVolume;
			GameObject.Find("TextMusicVolume").GetComponent<Text>().text = Localization.Instance.lang.textMusicVolume;
			GameObject.Find("TextNextSong").GetComponent<Text>().text = Localization.Instance.lang.textNextSong;
			
			// tento text není pokaždé v UI, proto se musím kouknout přes find jestli existuje
			if (UnityEngine.GameObject.Find("TextLanguage") != null) {
				GameObject.Find("TextLanguage").GetComponent<Text>().text = Localization.Instance.lang.textLanguage;
			}
		}
		else if (SceneManager.GetActiveScene().name.StartsWith("Menu")) {
			GameObject.Find("TextPlay").GetComponent<Text>().text = Localization.Instance.lang.textPlay;
			GameObject.Find("TextHelp").GetComponent<Text>().text = Localization.Instance.lang.textHelp;
			GameObject.Find("TextProfiles").GetComponent<Text>().text = Localization.Instance.lang.textProfiles;
			GameObject.Find("TextOptions").GetComponent<Text>().text = Localization.Instance.lang.textOptions;
			GameObject.Find("TextExit").GetComponent<Text>().text = Localization.Instance.lang.textExit;
			GameObject.Find("TextCopyright").GetComponent<Text>().text = Localization.Instance.lang.textCopyright;
			
			GameObject.Find("TextOk").GetComponent<Text>().text = Localization.Instance.lang.textOk;
			GameObject.Find("TextPlaceholder").GetComponent<Text>().text = Localization.Instance.lang.textPlaceHolder;
			GameObject.Find("TextProfilename").GetComponent<Text>().text = Localization.Instance.lang.textProfileName;
			
			// The profile prompt starts hidden; ChangeScene shows it when Packs is requested with
			// no active profile.
			popupPanel.SetActive(false);
		}
	}

	void Update() {
		// tady vzdy nastavime reakci na esc key
		if(UnityEngine.Input.GetKeyDown(KeyCode.Escape)) {
			// nabindujeme ze zpetneho buttonu
			if (backButton != null) {
				// Invoking onClick runs the same handlers as a real click, such as ChangeScene, so
				// Escape and the button behave alike.
				backButton.onClick.Invoke();
			}
			// kdyz stranka nebude pouzivat onclick na zpetny button, tak tady hledej button podle jmena a nastav ho na backButton
			else {
				// Find runs only while backButton is null. Once a Back button is found it is
				// cached in backButton, so later Escape presses invoke it directly.
				GameObject tmpGo = GameObject.Find("Back");
				if (tmpGo != null)
				{
					backButton = tmpGo.GetComponent<UnityEngine.UI.Button>();
					if (backButton != null)
					{
						backButton.onClick.Invoke();
					}
				}
			}
		}		
	}
	
	/// <summary>
	/// An empty name, or one that is not a single folder name inside the profile area, aborts;
	/// otherwise the name always goes into Profile1, replacing whatever was there, and becomes the
	/// active profile.
	/// </summary>
	public void AddProfile() {
		// The click sound plays before validation, so a rejected name still gives audible
		// feedback.
		SoundButton.Instance.ButtonPlay();
		
		if (!SaveProfiles.IsFolderName(addingText.text))
			return;
			
		// Writes the profile store and saves it, then creates the folder that the level list's
		// save lookup uses, before moving on to the packs.
		Config.Instance.profiles.Profile1 = addingText.text;
		Config.Instance.profiles.SelectedProfile = 1;
		Config.Instance.profiles.ProfileActive = addingText.text;
		Config.Instance.profiles.Save();
		System.IO.Directory.CreateDirectory(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "./StreamingAssets/" + addingText.text + "/"));
		UnityEngine.SceneManagement.SceneManager.LoadScene("Packs");
	}
	
	// prepne scénu na základě jména
	public void ChangeScene (string newScene) {
		SoundButton.Instance.ButtonPlay();
		
		// v tomhle případě zobrazíme popup okno
		if (newScene == "Packs" && Config.Instance.profiles.ProfileActive == string.Empty) {
			// Only the route to Packs needs a profile, because the level list reads and creates
			// files under the active profile's folder.
			popupPanel.SetActive(true);
			return;
		}
		
		UnityEngine.SceneManagement.SceneManager.LoadScene(newScene);
	}
	
	/// <summary>
	/// Keeps currentPack unchanged, so this starts another level of the pack last chosen.
	/// </summary>
	public void LoadGameLevel(int newlevel) {
		SoundButton.Instance.ButtonPlay();
		currentLevel = newlevel;
		SceneManager.LoadScene("Game");
	}

	public void LoadLevel(int newpack, int newlevel) {
		SoundButton.Instance.ButtonPlay();
		currentLevel = newlevel;
		currentPack = newpack;
		SceneManager.LoadScene("Game");
	}

	public void LoadPack(int newpack) {
		SoundButton.Instance.ButtonPlay();
		currentPack = newpack;
		// Every pack opens the Pack1 scene; its Start tells the packs apart by currentPack.
		SceneManager.LoadScene("Pack1");
	}

	public void QuitGame() {
		UnityEngine.Application.Quit();
	}
	
}
