// Stand-in for the Unity engine: the frame loop that the start drives, scene loading and the
// application's folders. Scenes are not files here: the start registers one builder per scene name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The loop's clock advances one sixtieth of a second a frame.
        /// </summary>
        public const float frameTime = 1f / 60f;
        public static int frame;

        public static float time {
            get {
                return frame * frameTime;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string activeScene = string.Empty;
        internal static string pendingScene;
        internal static AsyncOperation pendingAsync;
        public static bool quit;
        public static event Action<string> sceneOpened;

        public static IEnumerable<GameObject> Objects {
            get {
                return objects.Where(go => go.activeInHierarchy);
            }
        }

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>
        /// Destroys the objects of the scene before but those kept on load, builds the new scene
        /// and wakes its behaviours in the order they were made.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects) {
                if (!go.keptOnLoad) {
                    Object.Destroy(go);
                }
            }
            objects.RemoveAll(go => go.destroyed);
            coroutines.RemoveAll(co => co.owner.destroyed);
            activeScene = name;
            int first = objects.Count;
            builders[name]();
            sceneOpened?.Invoke(name);
            foreach (MonoBehaviour b in Behaviours(objects.Skip(first))) {
                Wake(b);
            }
        }

        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour b in Behaviours(objects)) {
                Wake(b);
                if (b.awoken && !b.started && !b.destroyed && b.gameObject.activeInHierarchy) {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Behaviours(objects)) {
                if (b.started && !b.destroyed && b.gameObject.activeInHierarchy) {
                    Call(b, "Update");
                }
            }
            foreach (Coroutine co in coroutines.ToList()) {
                if (!co.finished && !co.owner.destroyed && co.owner.gameObject.activeInHierarchy && co.Ready()) {
                    co.Step();
                }
            }
            coroutines.RemoveAll(co => co.finished || co.owner.destroyed);
            Input.EndFrame();
            objects.RemoveAll(go => go.destroyed);
            if (pendingAsync != null) {
                AsyncOperation op = pendingAsync;
                if (op.progress >= 0.9f) {
                    pendingAsync = null;
                    LoadScene(op.scene);
                    op.progress = 1f;
                    op.isDone = true;
                }
                else {
                    op.progress = Math.Min(0.9f, op.progress + 0.3f);
                }
            }
            if (pendingScene != null) {
                string next = pendingScene;
                pendingScene = null;
                LoadScene(next);
            }
        }

        /// <summary>
        /// Runs a piece of game code; an exception is printed to the error stream, as the engine's
        /// console would log it, and the loop goes on.
        /// </summary>
        public static bool Guard(Action action)
        {
            try {
                action();
                return true;
            }
            catch (Exception e) {
                Exception inner = e is TargetInvocationException t ? t.InnerException : e;
                Console.Error.WriteLine(inner.GetType().Name + ": " + inner.Message);
                return false;
            }
        }

        /// <summary>
        /// The behaviours of these objects as they are now; objects made while they run are not in it.
        /// </summary>
        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> list)
        {
            return list.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null) {
                Guard(() => m.Invoke(b, null));
            }
        }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool isDone;
        public float progress;
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
        ChineseTraditional, Unknown
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");

        /// <summary>
        /// A per-user folder; the start and tests may point it elsewhere.
        /// </summary>
        public static string persistentDataPath {
            get {
                return dataPath;
            }
            set {
                dataPath = value;
            }
        }

        /// <summary>
        /// The StreamingAssets folder beside the built program.
        /// </summary>
        public static string streamingAssetsPath {
            get {
                return Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            }
        }

        /// <summary>
        /// The language of the current UI culture, by its English name; Unknown for any other.
        /// </summary>
        public static SystemLanguage systemLanguage {
            get {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (!culture.IsNeutralCulture && !culture.Parent.Equals(CultureInfo.InvariantCulture)) {
                    culture = culture.Parent;
                }
                SystemLanguage language;
                if (Enum.TryParse(culture.EnglishName, out language) && Enum.IsDefined(language)) {
                    return language;
                }
                return SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// Ends the loop; stored preferences are written, as on the engine's quit.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
        }
    }

    /// <summary>
    /// Stored in a file in persistentDataPath, one "key TAB value" a line; read again whenever that
    /// folder changes.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath {
            get {
                return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            }
        }

        static Dictionary<string, string> Values {
            get {
                if (loadedFrom != FilePath) {
                    loadedFrom = FilePath;
                    values = new Dictionary<string, string>();
                    if (File.Exists(loadedFrom)) {
                        foreach (string line in File.ReadAllLines(loadedFrom)) {
                            string[] pair = line.Split('\t', 2);
                            values[pair[0]] = pair[1];
                        }
                    }
                }
                return values;
            }
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v;
            return Values.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>
    /// A load takes effect at the end of the frame in which it is asked for; an asynchronous one
    /// a few frames later.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Engine.pendingAsync = new AsyncOperation { scene = sceneName };
            return Engine.pendingAsync;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}
