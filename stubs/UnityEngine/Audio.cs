// Stand-in for the Unity engine: sound and the WWW loader. Nothing is heard: a source plays on the
// loop's clock for its clip's length and keeps a record of what it started, which the start prints.
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Every clip any source started, in order; the start takes them out as it prints them.
        /// </summary>
        public static readonly List<AudioClip> record = new List<AudioClip>();
        public bool loop;
        public AudioClip clip;
        bool playing;
        float startedAt;

        public bool isPlaying {
            get {
                return playing && clip != null && (loop || Engine.time < startedAt + clip.length);
            }
        }

        public void Play()
        {
            if (clip == null) {
                return;
            }
            playing = true;
            startedAt = Engine.time;
            record.Add(clip);
        }

        public void Stop()
        {
            playing = false;
        }

        /// <summary>
        /// Nothing pauses a source here, so there is nothing to resume.
        /// </summary>
        public void UnPause()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
            record.Add(clip);
        }
    }

    /// <summary>
    /// Loads a file:// address from disk and any other address over HTTP, at once.
    /// </summary>
    public class WWW
    {
        public readonly string text;
        public readonly bool isDone = true;

        public WWW(string url)
        {
            System.Uri uri = new System.Uri(url);
            if (uri.IsFile) {
                text = File.ReadAllText(uri.LocalPath);
            }
            else {
                using (HttpClient client = new HttpClient()) {
                    text = client.GetStringAsync(uri).Result;
                }
            }
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// Keeps the exposed parameters that are set, in decibels.
    /// </summary>
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return parameters.TryGetValue(name, out value);
        }
    }
}
