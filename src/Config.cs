/*
 * Keeps one Config object alive across scenes and, in its Awake, loads the settings file and the
 * save profiles that other components read through Config.Instance. ConfigFile maps the settings
 * to XML with XmlSerializer. Load and Save use config.xml under the streaming assets folder.
 * WEBLoad and LoadFromText parse XML already held as text, with DTDs ignored and no external
 * resolver. ParseXML picks between the two, downloading first when the path is a URL.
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

using System.Collections;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Xml;
using System.IO;

public class Config : UnityEngine.MonoBehaviour {
	private static Config instance = null;
	public static Config Instance {
		get {
			return instance;
		}
	}

	/// <summary>
	/// A second Config, such as one in a scene loaded later, destroys its own object, so the first
	/// instance and the data it loaded stay in place.
	/// </summary>
	private void Awake() {
		if (instance != null && instance != this) {
			UnityEngine.Object.Destroy(this.gameObject);
			return;
		}
		
		instance = this;
		cfg = new ConfigFile();
		cfg = ConfigFile.Load();
		profiles = SaveProfiles.Load();
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}
	
	public static string filePath;
	public ConfigFile cfg;
	public SaveProfiles profiles;

	/// <summary>
	/// Runs as a coroutine. For a path containing "://" it yields until the WWW request finishes
	/// and then parses the returned text; any other path goes to the file-based Load.
	/// </summary>
	IEnumerator ParseXML() {
		// hack na načtení XML
		if (filePath.Contains("://")) {
			UnityEngine.WWW www = new UnityEngine.WWW(filePath);
			yield return www;
			
			cfg = ConfigFile.WEBLoad(www);
		}
		else {
			cfg = ConfigFile.Load();
		}
	}
	
	void Start() {
	}
}

/// <summary>
/// XmlSerializer builds the object with these field initializers before reading, so an element
/// missing from the file keeps the default shown here.
/// </summary>
[XmlRoot("Config")]
public class ConfigFile
{
	[XmlArray("locFiles")]
	[XmlArrayItem("langCode")]
	public string[] locFiles = { "en" };
	public string defaultLocFile = "en"; // toto je jazyk, ktery se ma pouzit, kdyz vse ostatni selze
	
	public bool langDefaultOS = true; // na prvni start nastavit puvodni jazyk
	public bool langSelectOption = true; // mozne menit jazyk
	
	[XmlArray("splashScreens")]
	[XmlArrayItem("splashImage")]
	public string[] splashScreens = { "splash1.jpg", "splash2.jpg" };
	
	public void Save()
	{
		var path = Path.Combine(UnityEngine.Application.streamingAssetsPath,"./config.xml");
		var serializer = new XmlSerializer(typeof(ConfigFile));
		using(var stream = new FileStream(path, FileMode.Create))
		{
			serializer.Serialize(stream, this);
		}
	}
	
	public static ConfigFile Load()
	{
		var path = Path.Combine(UnityEngine.Application.streamingAssetsPath,"./config.xml");
		var serializer = new XmlSerializer(typeof(ConfigFile));
		using(var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
		{
			return serializer.Deserialize(stream) as ConfigFile;
		}
	}
	
	public static ConfigFile WEBLoad(UnityEngine.WWW www)
	{
		using(TextReader reader = new StringReader(www.text))
		{
			var serializer = new XmlSerializer(typeof(ConfigFile));
			return serializer.Deserialize(XmlReader.Create(reader, SafeReaderSettings())) as ConfigFile;
		}
	}
	
	//Loads the xml directly from the given string. Useful in combination with www.text.
	public static ConfigFile LoadFromText(string text) 
	{
		var serializer = new XmlSerializer(typeof(ConfigFile));
		return serializer.Deserialize(XmlReader.Create(new StringReader(text), SafeReaderSettings())) as ConfigFile;
	}
	
	static XmlReaderSettings SafeReaderSettings()
	{
		var settings = new XmlReaderSettings();
		settings.DtdProcessing = DtdProcessing.Ignore;
		settings.XmlResolver = null;
		return settings;
	}
}
