/*
 * Chooses the interface language once at start and loads it into lang, which screens read through
 * Localization.Instance. Like Config, it keeps a single instance alive across scene loads. The
 * config can lock the language to its default. Otherwise a choice saved in PlayerPrefs wins, then
 * the operating-system language if the config allows it, and last the config default. A detected
 * or default code is saved back to PlayerPrefs, so later runs take the saved branch.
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


using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class Localization : MonoBehaviour
{
    private static Localization instance = null;
    public static Localization Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// A duplicate from a reloaded scene destroys its whole object, which leaves the first instance
    /// and its chosen lang in place.
    /// </summary>
    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Set only in Start; the screens read their label texts from it.
    /// </summary>
    public Language lang;

    /// <summary>
    /// Runs in Start rather than Awake, so Config's Awake, which loads cfg, has already run if both
    /// objects start in the same scene.
    /// </summary>
    void Start() {
        // Receives a language code such as "cs". The code names the file
        // Loc/Localization-<code>.xml under streaming assets, as the existence check below shows.
        string newLocFile = string.Empty;
        
        // napřed kouknu do nastavení
        if (!Config.Instance.cfg.langSelectOption) {
            newLocFile = Config.Instance.cfg.defaultLocFile;
        }
        else {
            // jestli nastavení povoluje výběr jazyka, tak napřed zkusíme uložený jazyk
            if (PlayerPrefs.HasKey("currentLanguage") && PlayerPrefs.GetString("currentLanguage") != string.Empty) {
				// An empty saved string counts as no saved choice, so that case falls through to
				// detection instead.
				newLocFile = PlayerPrefs.GetString("currentLanguage");
			}
            // Když není uložený jazyk, tak zkusíme detekci OS, ale jen když je to povoleno v konfigu
            else if (Config.Instance.cfg.langDefaultOS) {
                if (Application.systemLanguage == SystemLanguage.Afrikaans) {
                    newLocFile = "af";
                }
                else if (Application.systemLanguage == SystemLanguage.Arabic) {
                    newLocFile = "ar";
                }
                else if (Application.systemLanguage == SystemLanguage.Basque) {
                    newLocFile = "eu";
                }
                else if (Application.systemLanguage == SystemLanguage.Belarusian) {
                    newLocFile = "be";
                }
                else if (Application.systemLanguage == SystemLanguage.Bulgarian) {
                    newLocFile = "bg";
                }
                else if (Application.systemLanguage == SystemLanguage.Catalan) {
                    newLocFile = "ca";
                }
                else if (Application.systemLanguage == SystemLanguage.Chinese) {
                    newLocFile = "zh";
                }
                else if (Application.systemLanguage == SystemLanguage.Czech) {
                    newLocFile = "cs";
                }
                else if (Application.systemLanguage == SystemLanguage.Danish) {
                    newLocFile = "da";
                }
                else if (Application.systemLanguage == SystemLanguage.Dutch) {
                    newLocFile = "nl";
                }
                else if (Application.systemLanguage == SystemLanguage.English) {
                    newLocFile = "en";
                }
                else if (Application.systemLanguage == SystemLanguage.Estonian) {
                    newLocFile = "et";
                }
                else if (Application.systemLanguage == SystemLanguage.Faroese) {
                    newLocFile = "fo";
                }
                else if (Application.systemLanguage == SystemLanguage.Finnish) {
                    newLocFile = "fi";
                }
                else if (Application.systemLanguage == SystemLanguage.French) {
                    newLocFile = "fr";
                }
                else if (Application.systemLanguage == SystemLanguage.German) {
                    newLocFile = "de";
                }
                else if (Application.systemLanguage == SystemLanguage.Greek) {
                    newLocFile = "el";
                }
                else if (Application.systemLanguage == SystemLanguage.Hebrew) {
                    newLocFile = "he";
                }
                else if (Application.systemLanguage == SystemLanguage.Hungarian) {
                    newLocFile = "hu";
                }
                else if (Application.systemLanguage == SystemLanguage.Icelandic) {
                    newLocFile = "is";
                }
                else if (Application.systemLanguage == SystemLanguage.Indonesian) {
                    newLocFile = "id";
                }
                else if (Application.systemLanguage == SystemLanguage.Italian) {
                    newLocFile = "it";
                }
                else if (Application.systemLanguage == SystemLanguage.Japanese) {
                    newLocFile = "ja";
                }
                else if (Application.systemLanguage == SystemLanguage.Korean) {
                    newLocFile = "ko";
                }
                else if (Application.systemLanguage == SystemLanguage.Latvian) {
                    newLocFile = "lv";
                }
                else if (Application.systemLanguage == SystemLanguage.Lithuanian) {
                    newLocFile = "lt";
                }
                else if (Application.systemLanguage == SystemLanguage.Norwegian) {
                    newLocFile = "no";
                }
                else if (Application.systemLanguage == SystemLanguage.Polish) {
                    newLocFile = "pl";
                }
                else if (Application.systemLanguage == SystemLanguage.Portuguese) {
                    newLocFile = "pt";
                }
                else if (Application.systemLanguage == SystemLanguage.Romanian) {
                    newLocFile = "ro";
                }
                else if (Application.systemLanguage == SystemLanguage.Russian) {
                    newLocFile = "ru";
                }
                else if (Application.systemLanguage == SystemLanguage.SerboCroatian) {
                    newLocFile = "sh";
                }
                else if (Application.systemLanguage == SystemLanguage.Slovak) {
                    newLocFile = "sk";
                }
                else if (Application.systemLanguage == SystemLanguage.Slovenian) {
                    newLocFile = "sl";
                }
                else if (Application.systemLanguage == SystemLanguage.Spanish) {
                    newLocFile = "es";
                }
                else if (Application.systemLanguage == SystemLanguage.Swedish) {
                    newLocFile = "sv";
                }
                else if (Application.systemLanguage == SystemLanguage.Thai) {
                    newLocFile = "th";
                }
                else if (Application.systemLanguage == SystemLanguage.Turkish) {
                    newLocFile = "tr";
                }
                else if (Application.systemLanguage == SystemLanguage.Ukrainian) {
                    newLocFile = "uk";
                }
                else if (Application.systemLanguage == SystemLanguage.Vietnamese) {
                    newLocFile = "vi";
                }
                else if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
                    newLocFile = "zh-Hans";
                }
                else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
                    newLocFile = "zh-Hant";
                }
                else {
                    newLocFile = Config.Instance.cfg.defaultLocFile;
                }

                // detekovali jsme, ale nemusí existovat všechny překlady
                // takže musíme zkontrolovat, jestli soubor existuje
                if (!System.IO.File.Exists(System.IO.Path.Combine(Application.streamingAssetsPath, "./Loc/Localization-" + newLocFile + ".xml"))) {
                    // Reached when no Localization-<code>.xml exists for the detected code, for
                    // example Thai with no th file, so the config default is used instead.
                    newLocFile = Config.Instance.cfg.defaultLocFile;
                }

                // Saving the result makes the next start take the saved-language branch. Detection
                // and the file check then run only on a first start, or after the key is cleared
                // or emptied.
                PlayerPrefs.SetString("currentLanguage", newLocFile);
                PlayerPrefs.Save();
            }
            // když není povoleno autodetekce a není ani uložený jazyk
            else {
                // With detection off and nothing saved, the default is stored the same way, so
                // later starts reuse this stored code even if the config default changes.
                newLocFile = Config.Instance.cfg.defaultLocFile;
                PlayerPrefs.SetString("currentLanguage", newLocFile);
                PlayerPrefs.Save();
            }
        }

        // Receives the code from whichever branch ran; lang is assigned only here, so it stays
        // unset until this Start runs.
        lang = Language.Load(newLocFile);
    }
}
