/*
 * Stores and reads bool, int and string values in Xamarin.Essentials Preferences by key. A missing
 * key reads as false, 0 or an empty string.
 */
using Common.Base.Dependencies.Preferences;
using Xamarin.Essentials;

namespace LibraryShared.Classes.DependencyClients
{
    public class UserPreferencesDependency : IUserPreferencesDependency
    {
        public bool GetStoreBoolValue(string key)
        {
            return Preferences.Get(key, false);
        }

        public int GetStoredIntValue(string key)
        {
            return Preferences.Get(key, 0);
        }

        public string GetStoredStringValue(string key)
        {
            return Preferences.Get(key, "");
        }

        public void StoreBoolValue(string key, bool value)
        {
            // Each type uses its own Set overload; reading with a different type's getter does not
            // return this value.
            Preferences.Set(key, value);
        }

        public void StoreIntValue(string key, int value)
        {
            Preferences.Set(key, value);
        }

        public void StoreStringValue(string key, string value)
        {
            Preferences.Set(key, value);
        }
    }
}
