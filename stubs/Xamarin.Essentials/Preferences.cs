// Stand-in for Xamarin.Essentials (the served package throws off-device): preferences kept in preferences.json in
// the app data folder, written on every change; the app data folder is $PELSATO_DATA, else ~/.local/share/PelsaTo.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("PELSATO_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "PelsaTo");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static string CacheDirectory => AppDataDirectory;
    }

    public static class Preferences
    {
        static readonly object Gate = new object();
        static string _file;
        static Dictionary<string, JToken> _values;

        public static bool ContainsKey(string key)
        {
            lock (Gate)
                return Values.ContainsKey(key);
        }

        public static string Get(string key, string defaultValue) => Get<string>(key, defaultValue);

        public static int Get(string key, int defaultValue) => Get<int>(key, defaultValue);

        public static bool Get(string key, bool defaultValue) => Get<bool>(key, defaultValue);

        /// <summary>A null string removes the key.</summary>
        public static void Set(string key, string value) => Put(key, value == null ? null : new JValue(value));

        public static void Set(string key, int value) => Put(key, new JValue(value));

        public static void Set(string key, bool value) => Put(key, new JValue(value));

        public static void Remove(string key) => Put(key, null);

        public static void Clear()
        {
            lock (Gate)
            {
                Values.Clear();
                Save();
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            lock (Gate)
                return Values.TryGetValue(key, out var value) ? value.ToObject<T>() : defaultValue;
        }

        static void Put(string key, JToken value)
        {
            lock (Gate)
            {
                if (value == null)
                    Values.Remove(key);
                else
                    Values[key] = value;
                Save();
            }
        }

        /// <summary>The stored values, read again when the data folder has changed.</summary>
        static Dictionary<string, JToken> Values
        {
            get
            {
                var file = Path.Combine(FileSystem.AppDataDirectory, "preferences.json");
                if (_values == null || file != _file)
                {
                    _file = file;
                    _values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(file)) : new Dictionary<string, JToken>();
                }
                return _values;
            }
        }

        static void Save() => File.WriteAllText(_file, JsonConvert.SerializeObject(_values, Formatting.Indented));
    }
}
