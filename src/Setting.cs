/*
 * Keeps login values across app runs: UserName and IDPhone go to the Plugin.Settings store,
 * Password to Xamarin.Essentials SecureStorage. A getter returns an empty string when nothing is
 * stored, and each Remove method deletes its own key.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Essentials;

namespace Demo
{
    public class Setting
    {
        /// <summary>
        /// Resolves CrossSettings.Current on every access.
        /// </summary>
        static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }
        #region Setting Constants

        //Setting Constant
        const string UserNameKey = "UserName";
        const string PassWordKey = "Password";
        const string IDPhoneKey = "IDPhone";

        #endregion
        public static string UserName
        {
            get
            {
                return AppSettings.GetValueOrDefault(UserNameKey, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(UserNameKey, value);
            }
        }

        public static string Password
        {
            get
            {
                // Result blocks the caller until the secure read finishes; a missing value becomes
                // an empty string.
                return SecureStorage.GetAsync(PassWordKey).Result ?? string.Empty;
            }
            set
            {
                // Wait blocks until the write completes, so a later read returns the new value.
                SecureStorage.SetAsync(PassWordKey, value).Wait();
            }
        }
        public static string IDPhone
        {
            get
            {
                return AppSettings.GetValueOrDefault(IDPhoneKey, string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(IDPhoneKey, value);
            }
        }
        public static void RemoveUserName()
        {
            AppSettings.Remove(UserNameKey);
        }
        public static void RemovePassword()
        {
            // Also drops a password that an earlier version kept in the plain settings.
            AppSettings.Remove(PassWordKey);
            // The bool that SecureStorage.Remove returns is not checked.
            SecureStorage.Remove(PassWordKey);
        }

        public static void RemoveIDPhone()
        {
            AppSettings.Remove(IDPhoneKey);
        }
    }
}
