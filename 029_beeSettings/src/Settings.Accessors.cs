using System;

namespace beeSettings
{
    /// <summary>
    /// The names under which the accessor classes reach the one store: each forwards to the
    /// instance and the typed get and set methods of Settings.
    /// </summary>
    public partial class Settings
    {
        internal static Settings GetInstance() => Instance;
        internal static Settings Sets() => Instance;
        internal static Settings GetCurrent() => Instance;
        internal static Settings Ⴍ() => Instance;

        internal bool ReadSetting(string key, bool defaultValue) => GetBool(key, defaultValue);
        internal int ReadSetting(string key, int defaultValue) => GetInt(key, defaultValue);
        internal string ReadSetting(string key, string defaultValue) => GetString(key, defaultValue);
        internal void SaveSetting(string key, bool value) => SetBool(key, value);
        internal void SaveSetting(string key, int value) => SetInt(key, value);
        internal void SaveSetting(string key, string value) => SetString(key, value);

        internal string GetStringSetting(string key, string defaultValue) => GetString(key, defaultValue);
        internal void SetStringSetting(string key, string value) => SetString(key, value);

        internal bool GetItem(string key, bool defaultValue) => GetBool(key, defaultValue);
        internal int GetItem(string key, int defaultValue) => GetInt(key, defaultValue);
        internal string GetItem(string key, string defaultValue) => GetString(key, defaultValue);
        internal void SetItem(string key, bool value) => SetBool(key, value);
        internal void SetItem(string key, int value) => SetInt(key, value);
        internal void SetItem(string key, string value) => SetString(key, value);

        internal bool Boolean(string key, bool defaultValue) => GetBool(key, defaultValue);
        internal int Number(string key, int defaultValue) => GetInt(key, defaultValue);
        internal string String(string key, string defaultValue) => GetString(key, defaultValue);
        internal double Double(string key, double defaultValue) => GetDouble(key, defaultValue);
        internal void Set(string key, bool value) => SetBool(key, value);
        internal void Set(string key, int value) => SetInt(key, value);
        internal void Set(string key, string value) => SetString(key, value);
        internal void Set(string key, double value) => SetDouble(key, value);

        internal bool Ⴀ(string num, bool num2) => GetBool(num, num2);
        internal int Ⴍ(string num, int num2) => GetInt(num, num2);
        internal void Ⴐ(string num, bool value) => SetBool(num, value);
        internal void Ⴄ(string num, int value) => SetInt(num, value);
        internal string Ⴅ(string num, string num2) => GetString(num, num2);
        internal void Ⴈ(string num, string value) => SetString(num, value);
    }
}
