// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.SocialPlatforms):
// Resources with prefabs registered by the player and blank art, scenes built by the player's scene builder,
// and PlayerPrefs kept in PlayerPrefs.txt in the working directory. Unity itself does not run here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Makes the object a prefab loaded by this path: it leaves the scene and is never found.</summary>
        public static void Register(string path, GameObject prefab)
        {
            Engine.RemoveFromScene(prefab);
            s_Assets[path] = prefab;
        }

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (s_Assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset)) return asset;
            if (systemTypeInstance == typeof(Sprite)) return new Sprite { name = path };
            if (asset == null)
            {
                // Art that is not here: a blank object named by the path's last part, kept for the next load.
                GameObject blank = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                Register(path, blank);
                asset = blank;
            }
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> s_Values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values != null) return s_Values;
                s_Values = new Dictionary<string, object>();
                if (!File.Exists(FileName)) return s_Values;
                foreach (string line in File.ReadAllLines(FileName))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length != 3) continue;
                    s_Values[parts[0]] = parts[1] switch
                    {
                        "int" => int.Parse(parts[2], CultureInfo.InvariantCulture),
                        "float" => float.Parse(parts[2], CultureInfo.InvariantCulture),
                        _ => parts[2],
                    };
                }
                return s_Values;
            }
        }

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => s_Values = new Dictionary<string, object>();

        public static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene s_Active;
        static string s_Pending;

        public static void LoadScene(string sceneName) => s_Pending = sceneName;

        public static Scene GetActiveScene() => s_Active;

        internal static void LoadPending()
        {
            if (s_Pending != null) Load(s_Pending);
        }

        // Every scene object goes, the scene becomes active and the player's scene builder makes its objects.
        internal static void Load(string sceneName)
        {
            s_Pending = null;
            foreach (GameObject go in Engine.SceneObjects.ToList()) { Engine.RemoveFromScene(go); go.Kill(); }
            s_Active = new Scene { name = sceneName };
            Engine.SceneBuilder?.Invoke(sceneName);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Two scripts say "using UnityEngine.SocialPlatforms" and use nothing from it: the namespace only has to exist.
    public interface ISocialPlatform
    {
    }
}
