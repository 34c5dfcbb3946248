// Stand-in for Unity's time, input, application, saved prefs, audio and quality settings
// (UnityEngine): not Unity's code. No sound plays and no page opens: PlayOneShot prints the clip's
// name, OpenURL the address. PlayerPrefs are saved to PlayerPrefs.txt in the working directory, so
// settings and progress survive the next start, as on the phone.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode
    {
        Escape,
        End,
        Home,
    }

    // What the host sets holds for one frame.
    public static class Input
    {
        internal static KeyCode? key;
        internal static bool mouseUp;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode code) => key == code;

        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        internal static void Clear() => (key, mouseUp) = (null, false);
    }

    public enum RuntimePlatform
    {
        Android,
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// Always Android in this stub, while Unity reports the platform the player runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        /// <summary>
        /// In this stub Quit only prints and sets Engine.quit, while Unity's Quit closes the
        /// player.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static SortedDictionary<string, string> values;

        internal static IDictionary<string, string> saved => values;

        internal static void Reload()
        {
            values = new SortedDictionary<string, string>();
            if (File.Exists(path))
            {
                foreach (var line in File.ReadAllLines(path))
                {
                    var parts = line.Split('\t', 2);
                    values[parts[0]] = parts[1];
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) && int.TryParse(value, out int number) ? number : defaultValue;

        public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        /// <summary>
        /// Every set rewrites the whole file at once here, while Unity keeps changes until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;

        public static int GetQualityLevel() => level;
    }
}
