/*
 * Remembers a login user name and password in the shared Settings instance. Reads give empty
 * strings when no instance exists, and writes are then dropped. The password is encrypted with
 * Windows DPAPI for the current user and base64-encoded before storing, and that is reversed on
 * read.
 */
using zalneBex;
using brameDor;
using System;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Text;

namespace beeSettings
{
    public static class BarChart
    {
        public static string LastLoginUserName
        {
            get
            {
                return Settings.Instance is Settings settings ? settings.GetStringSetting("barchart_logon_username", string.Empty) : string.Empty;
            }

            set
            {
                // The null-conditional call drops the write without error when there is no
                // Settings instance.
                Settings.Instance?.SetStringSetting("barchart_logon_username", value);
            }
        }

        public static string LastLoginPassword
        {
            get
            {
                // Same fallback as the user name, under its own key, where the password is kept
                // protected for the current Windows user.
                return Settings.Instance is Settings settings ? Unprotect(settings.GetStringSetting("barchart_logon_password", string.Empty)) : string.Empty;
            }

            set
            {
                Settings.Instance?.SetStringSetting("barchart_logon_password", Protect(value));
            }
        }

        private static string Protect(string password)
        {
            // Null or empty input passes through unchanged, so clearing the password stores no
            // encrypted blob.
            return string.IsNullOrEmpty(password) ? password : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        private static string Unprotect(string stored)
        {
            try
            {
                // Text that is not base64, or was protected under another Windows account, makes
                // this line throw and falls into the catch.
                return string.IsNullOrEmpty(stored) ? stored : Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                // A password saved before it was kept protected reads as it was stored.
                return stored;
            }
        }
    }
}
