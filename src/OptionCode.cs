using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

/// <summary>
/// Drives the options screen: volume sliders, language choice, fullscreen toggle and next-track
/// button. Slider values and the chosen language are stored in PlayerPrefs, so they persist across
/// sessions.
/// </summary>
public class OptionCode : MonoBehaviour
{
    public AudioMixer mixer;
    public Slider masterSlider;
    public Slider musicSlider;
    public Slider soundSlider;
    public Dropdown languageDropdown;
    private bool muteSoundOnce;

    void Awake()
    {
        // Set while the sliders are filled from PlayerPrefs. Assigning a slider's value can raise
        // its change event and call SetMasterVolume or SetSoundVolume; this flag keeps them from
        // playing the click, so opening the screen plays no click.
        muteSoundOnce = true;
        // Setting prefferences
        masterSlider.value = PlayerPrefs.GetFloat("MasterVolume", 1.0f);
        musicSlider.value = PlayerPrefs.GetFloat("MusicVolume", 1.0f);
        soundSlider.value = PlayerPrefs.GetFloat("SoundVolume", 1.0f);
        muteSoundOnce = false;
        // The options are rebuilt from the configured localization files on every load. Index 0
        // stays selected when no stored language matches any file.
        languageDropdown.ClearOptions();
        languageDropdown.value = 0;
        for (int i=0; i < Config.Instance.cfg.locFiles.Length; i++)
        {
            Language data = Language.Load(Config.Instance.cfg.locFiles[i]);
            languageDropdown.options.Add(new Dropdown.OptionData(data.textLang));
            // Check existing preferences
            if (PlayerPrefs.GetString("currentLanguage") == Config.Instance.cfg.locFiles[i])
            {
                // The dropdown index follows the position in locFiles, so the two lists must stay
                // in the same order.
                languageDropdown.value = i;
                // Override the text
                Text panelText = GameObject.Find("LabelSelected").GetComponent<Text>();
                panelText.text = data.textLang;
            }
        }
        // When language selection is turned off in the config, the dropdown is only hidden; the
        // stored language still applies.
        if (!Config.Instance.cfg.langSelectOption) {
            languageDropdown.gameObject.SetActive(false);
        }
        // Setting fullscreen toggle text
        Text fullscreenText = GameObject.Find("FullscreenText").GetComponent<Text>();
        if (fullscreenText != null)
        {
            // The label names the mode the button switches to, not the current mode: a windowed
            // screen shows the fullscreen text.
            if (Screen.fullScreenMode == FullScreenMode.Windowed)
            {
                fullscreenText.text = Localization.Instance.lang.textFullscreen;
            }
            else
            {
                fullscreenText.text = Localization.Instance.lang.textWindowed;
            }
        }
    }

   // Update is called once per frame
   void Update()
   {
   }

   /// <summary>
   /// Called by the dropdown. Nothing happens when the same language is picked again.
   /// </summary>
   public void LanguageChange()
   {
        if (Config.Instance.cfg.locFiles[languageDropdown.value] != PlayerPrefs.GetString("currentLanguage")) {
            // Change current preference
            PlayerPrefs.SetString("currentLanguage", Config.Instance.cfg.locFiles[languageDropdown.value]);
            // Change localization instance
            Localization.Instance.lang = Language.Load(PlayerPrefs.GetString("currentLanguage"));
            // Reload
            SceneManager.LoadScene("Options");
        }
   }

   /// <summary>
   /// Converts the linear slider value to decibels for the mixer. For example, 1 gives 0 dB, 0.5
   /// gives about -6 dB and 0.1 gives -20 dB. The raw slider value is what gets stored.
   /// </summary>
   public void SetMasterVolume(float sliderValue) {
        mixer.SetFloat("MasterVolume", Mathf.Log10(sliderValue) * 20);
        PlayerPrefs.SetFloat("MasterVolume", sliderValue);
        // The click plays at the new master level, so the player hears the change right away.
        // Music volume gives no such feedback.
        if (muteSoundOnce) {
            return;
        }
        SoundButton.Instance.ButtonPlay();
   }

   public void SetMusicVolume(float sliderValue) {
        mixer.SetFloat("MusicVolume", Mathf.Log10(sliderValue) * 20);
        PlayerPrefs.SetFloat("MusicVolume", sliderValue);
   }

   public void SetSoundVolume(float sliderValue) {
        mixer.SetFloat("SoundVolume", Mathf.Log10(sliderValue) * 20);
        PlayerPrefs.SetFloat("SoundVolume", sliderValue);
        // Holds only for the value assigned in Awake. Every later change plays the click at the
        // new effects level.
        if (muteSoundOnce) {
            return;
        }
        SoundButton.Instance.ButtonPlay();
   }

   public void PlayNext() {
        SoundButton.Instance.ButtonPlay();
        MusicPlayer.Instance.PlayNext();
   }

   /// <summary>
   /// Switches between windowed and borderless fullscreen-window mode. Both use a fixed 1280x768
   /// resolution.
   /// </summary>
   public void ToggleFullScreen() {
        SoundButton.Instance.ButtonPlay();
        Text fullscreenText = GameObject.Find("FullscreenText").GetComponent<Text>();
        if (Screen.fullScreenMode == FullScreenMode.Windowed)
        {
            // Setting fullscreen
            Screen.SetResolution(1280, 768, FullScreenMode.FullScreenWindow);
            fullscreenText.text = Localization.Instance.lang.textWindowed;
        }
        else
        {
            // Setting window
            Screen.SetResolution(1280, 768, FullScreenMode.Windowed);
            fullscreenText.text = Localization.Instance.lang.textFullscreen;
        }
    }
}
