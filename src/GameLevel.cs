/*
 * Holds a puzzle grid and its flags in a form that XmlSerializer reads and writes, with the scalar
 * fields stored as attributes and currentLevel as an XML array. currentLevel is indexed
 * [row][column] and holds levelHeight rows of levelWidth values. The three loaders differ only in
 * their source: a file opened with the default access, a file opened read-only, or a string. All
 * three read through the same reader settings.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

[XmlRoot("GameLevel")]
public class GameLevel {
    [XmlAttribute("levelName")]
    public string levelName = string.Empty;
    [XmlAttribute("levelComplete")]
    public bool levelComplete = false;
    [XmlAttribute("levelEmpty")]
    public bool levelEmpty = false;
    [XmlAttribute("levelWidth")]
    public int levelWidth = 0;
    [XmlAttribute("levelHeight")]
    public int levelHeight = 0;
    [XmlArray("currentLevel"), XmlArrayItem("int")]
    public int[][] currentLevel = null;

    public GameLevel() {

    }

    /// <summary>
    /// DTDs are prohibited, so a document containing one throws instead of being parsed, and with a
    /// null resolver no external resource is fetched.
    /// </summary>
    internal static XmlReaderSettings SafeReaderSettings() {
        var settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        return settings;
    }

    /// <summary>
    /// Replaces any existing file at path, since append is false, and writes UTF-8 text.
    /// </summary>
    public void Save(string path) {
        var serializer = new XmlSerializer(typeof(GameLevel));
        var enc = System.Text.Encoding.GetEncoding("UTF-8");
        using (var stream = new StreamWriter(path, false, enc)) {
            serializer.Serialize(stream, this);
        }
    }

    /// <summary>
    /// FileMode.Open without an access argument requests read and write access; LoadRO requests
    /// read access only, which is how the bundled level files are opened.
    /// </summary>
    public static GameLevel Load(string path) {
        XmlSerializer serializer = new XmlSerializer(typeof(GameLevel));
        using (var stream = new FileStream(path, FileMode.Open))
        using (var reader = XmlReader.Create(stream, SafeReaderSettings())) {
            return serializer.Deserialize(reader) as GameLevel;
        }
    }

    public static GameLevel LoadRO(string path) {
        XmlSerializer serializer = new XmlSerializer(typeof(GameLevel));
        using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
        using (var reader = XmlReader.Create(stream, SafeReaderSettings())) {
            return serializer.Deserialize(reader) as GameLevel;
        }
    }

    public static GameLevel LoadFromText(string text) {
        var serializer = new XmlSerializer(typeof(GameLevel));
        using (var reader = XmlReader.Create(new StringReader(text), SafeReaderSettings())) {
            return serializer.Deserialize(reader) as GameLevel;
        }
    }

    /// <summary>
    /// Resets the object to a blank grid of he rows of wi zeros and marks it empty; levelName and
    /// levelComplete keep their values.
    /// </summary>
    public void LoadEmptyLevel(int wi, int he) {
        levelEmpty = true;
        levelWidth = wi;
        levelHeight = he;
        currentLevel = new int[levelHeight][];
        for (int i = 0; i < he; i++) {
            currentLevel[i] = new int[levelWidth];
            for (int j = 0; j < wi; j++) {
                currentLevel[i][j] = 0;
            }
        }
    }
}
