namespace Common.Base.Dependencies.Preferences
{
    /// <summary>
    /// Key/value store of the device; a missing key reads as false, 0 or an empty string.
    /// </summary>
    public interface IUserPreferencesDependency
    {
        bool GetStoreBoolValue(string key);
        int GetStoredIntValue(string key);
        string GetStoredStringValue(string key);
        void StoreBoolValue(string key, bool value);
        void StoreIntValue(string key, int value);
        void StoreStringValue(string key, string value);
    }
}
