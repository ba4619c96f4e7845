// Stand-in for Xam.Plugins.Settings, which is not served here. The values are kept in a JSON file
// under the user's LocalApplicationData folder, so they survive a restart as on the phone.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    /// <summary>
    /// Only the string overloads of ISettings are declared here; the interface in
    /// Xam.Plugins.Settings also has overloads for other value types and takes an optional file
    /// name argument on each call.
    /// </summary>
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
        void Remove(string key);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> current = new Lazy<ISettings>(() => new FileSettings(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            "Plugin.Settings", "settings.json")));

        public static ISettings Current => current.Value;

        internal class FileSettings : ISettings
        {
            readonly string file;
            readonly Dictionary<string, string> values;

            public FileSettings(string file)
            {
                this.file = file;
                values = File.Exists(file)
                    ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file))
                    : new Dictionary<string, string>();
            }

            public string GetValueOrDefault(string key, string defaultValue)
            {
                lock (values)
                    return values.TryGetValue(key, out var value) ? value : defaultValue;
            }

            public bool AddOrUpdateValue(string key, string value)
            {
                lock (values)
                {
                    values[key] = value;
                    Save();
                }
                return true;
            }

            public void Remove(string key)
            {
                lock (values)
                {
                    values.Remove(key);
                    Save();
                }
            }

            void Save()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, JsonConvert.SerializeObject(values));
            }
        }
    }
}
