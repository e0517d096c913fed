// Stand-in for the Unity engine's services: PlayerPrefs, WWW, Resources, Social sign-in and the
// Android device calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    /// <summary>
    /// Kept in memory; Save writes them to persistentDataPath/PlayerPrefs.json, which a new process
    /// reads at first use.
    /// </summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        static Store Data
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            DeleteKey(key);
            Data.ints[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Data.floats.TryGetValue(key, out float value) ? value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            DeleteKey(key);
            Data.floats[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            DeleteKey(key);
            Data.strings[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        public static void DeleteAll()
        {
            store = new Store();
        }

        /// <summary>
        /// Nothing reaches disk except through Save, whereas Unity also writes the prefs when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data));
        }
    }

    /// <summary>
    /// A download that finishes in its constructor: http(s) through HttpClient, honouring the
    /// http_proxy variable; file:// from disk.
    /// </summary>
    public class WWW
    {
        public string error { get; }
        public byte[] bytes { get; }

        public WWW(string url)
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    bytes = File.ReadAllBytes(url.Substring("file://".Length));
                    return;
                }
                string proxy = Environment.GetEnvironmentVariable("http_proxy");
                var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
                using (HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult())
                {
                    if (response.IsSuccessStatusCode)
                        bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    else
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string text
        {
            get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); }
        }

        public Texture2D texture
        {
            // Each read wraps the raw downloaded bytes in a new Texture2D without decoding an
            // image, unlike Unity, which loads the image data into the texture.
            get { return bytes == null ? null : new Texture2D { bytes = bytes }; }
        }

        // The stand-in holds no native request; the response is read whole in the constructor.
        public void Dispose()
        {
        }
    }

    public static class Resources
    {
        /// <summary>A new T filled from Resources/&lt;path&gt;.json beside the game's assembly; null when missing.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file))
                return null;
            T asset = JsonConvert.DeserializeObject<T>(File.ReadAllText(file));
            // The name is the whole path passed in, whereas Unity names a loaded asset after its
            // own file name.
            asset.name = path;
            return asset;
        }
    }

    /// <summary>Sign-in stand-in: Authenticate answers Host.SignInSucceeds.</summary>
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = Host.SignInSucceeds;
                Debug.Log("[Social] Authenticate " + (authenticated ? "succeeded" : "failed"));
                callback(authenticated);
            }
        }

        static readonly LocalUser user = new LocalUser();

        public static ILocalUser localUser
        {
            get { return user; }
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("[Social] ShowLeaderboardUI");
        }

        internal static void Reset()
        {
            user.authenticated = false;
        }
    }

    /// <summary>
    /// Device stand-in for the Android calls the game makes: the current activity, its package
    /// manager, and a launch intent only for packages in Host.InstalledPackages.
    /// </summary>
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            throw new NotSupportedException(className + "." + fieldName);
        }

        /// <summary>
        /// Only getPackageManager and getLaunchIntentForPackage are answered, whichever object
        /// receives them; any other name throws NotSupportedException, where Unity would call into
        /// Java. A package missing from Host.InstalledPackages gives null, as Android's
        /// getLaunchIntentForPackage does.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getPackageManager")
                return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
            if (methodName == "getLaunchIntentForPackage")
                return Host.InstalledPackages.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("android.content.Intent") : default(T);
            throw new NotSupportedException(className + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}
