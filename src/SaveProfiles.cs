/*
 * Stores the selected profile index and six profile name fields as XML in
 * StreamingAssets/profiles.xml under the persistent data path. Load creates that folder and
 * returns empty defaults if no file exists. Save does not create the folder, so it needs a prior
 * Load.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;


[XmlRoot("Profiles")]
public class SaveProfiles
{
    public int SelectedProfile;
    public string Profile1 = string.Empty;
    public string Profile2 = string.Empty;
    public string Profile3 = string.Empty;
    public string Profile4 = string.Empty;
    public string Profile5 = string.Empty;
    public string ProfileActive = string.Empty;

    /// <summary>
    /// A profile's saves live in the folder of its name, so the name must be one folder name inside
    /// the profile area: not empty, no separator, and not made only of dots.
    /// </summary>
    public static bool IsFolderName(string name)
    {
        // GetFileName drops everything up to the last separator, so "a/b" gives "b" and fails;
        // trimming dots rejects "", "." and "..".
        return Path.GetFileName(name) == name && name.Trim('.') != string.Empty;
    }

    public void Save()
    {
        string path = Path.Combine(Application.persistentDataPath, "./StreamingAssets/profiles.xml");
        var serializer = new XmlSerializer(typeof(SaveProfiles));

        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("UTF-8");

        // The second argument, false, truncates any existing file instead of appending to it.
        using (var stream = new StreamWriter(path, false, enc))
        {
            serializer.Serialize(stream, this);
        }
    }
    public static SaveProfiles Load()
    {
        string path = Path.Combine(Application.persistentDataPath, "./StreamingAssets/profiles.xml");

        if(!Directory.Exists(Path.Combine(Application.persistentDataPath, "./StreamingAssets/")))
        {
            Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "./StreamingAssets/"));

        }

        if (File.Exists(path))
        {
            var serializer = new XmlSerializer(typeof(SaveProfiles));
            using (var stream = new FileStream(path, FileMode.Open))
            {
                return serializer.Deserialize(stream) as SaveProfiles;
            }
        }

        // With no file yet, SelectedProfile is 0 and every name is empty.
        return new SaveProfiles();


    }

    public static SaveProfiles LoadFromText(string text)
    {
        var serializer = new XmlSerializer(typeof(SaveProfiles));
        // Parses XML already in memory; nothing is read from or created on disk.
        return serializer.Deserialize(new StringReader(text)) as SaveProfiles;
    }
}
