using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// One translation of the game's texts, serialized as the root element "Language". Each pack's
/// level names need at least twenty entries, one for each level button.
/// </summary>
[XmlRoot("Language")]
public class Language
{
	public string textLang = string.Empty; // jméno jazyka v tomto jazyce
	public string textBack = string.Empty;
	public string textPack1 = string.Empty;
	public string textPack2 = string.Empty;
	public string textPack3 = string.Empty;
	public string textPack4 = string.Empty;
	public string textPack5 = string.Empty;
	public string textPack6 = string.Empty;
	public string[] textPack1levels = { };
	public string[] textPack2levels = { };
	public string[] textPack3levels = { };
	public string[] textPack4levels = { };
	public string[] textPack5levels = { };
	public string[] textPack6levels = { };
	public string textYes = string.Empty;
	public string textNo = string.Empty;
	public string textLevelClear = string.Empty;
	public string textClearLevel = string.Empty;
	public string textSolve = string.Empty;
	public string textLevelName = string.Empty;
	public string textHelp1 = string.Empty;
	public string textHelp2 = string.Empty;
	public string textHelp3 = string.Empty;
	public string textHelp4 = string.Empty;
	public string textMasterVolume = string.Empty;
	public string textSoundVolume = string.Empty;
	public string textMusicVolume = string.Empty;
	public string textNextSong = string.Empty;
	public string textLanguage = string.Empty;
	public string textPlay = string.Empty;
	public string textHelp = string.Empty;
	public string textProfiles = string.Empty;
	public string textOptions = string.Empty;
	public string textExit = string.Empty;
	public string textCopyright = string.Empty;
	public string textOk = string.Empty;
	public string textPlaceHolder = string.Empty;
	public string textProfileName = string.Empty;
	public string textFullscreen = string.Empty;
	public string textWindowed = string.Empty;
	public string textAdd = string.Empty;
	public string textSelect = string.Empty;
	public string textDelete = string.Empty;
	public string textDeleteConfirm = string.Empty;
	
	/// <summary>
	/// Reads StreamingAssets/Loc/Localization-code.xml for reading only, so it works where the
	/// folder cannot be written; throws if that translation does not exist.
	/// </summary>
	public static Language Load(string code)
	{
		var path = Path.Combine(UnityEngine.Application.streamingAssetsPath, "./Loc/Localization-" + code + ".xml");
		var serializer = new XmlSerializer(typeof(Language));
		using(var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
		using(var reader = XmlReader.Create(stream, GameLevel.SafeReaderSettings()))
		{
			return serializer.Deserialize(reader) as Language;
		}
	}
}
