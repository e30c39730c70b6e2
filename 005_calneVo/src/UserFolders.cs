/*
 * Works out three per-user folder paths once, in the static constructor, and exposes them as
 * get-only properties. It first builds defaults from the operating system's user profile, personal
 * documents and application data folders, with fixed subfolder names appended. It then tries to
 * derive a different base folder from information about the executing assembly. If that base
 * folder is found, UserProfile, Documents and AppData are rebuilt beneath it. If any step yields
 * an empty or unusable path, the defaults stay. In every case the Documents and AppData
 * directories are created before the constructor finishes.
 */
namespace calneVo
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;

    /// <summary>Contains properties for generic application file access.</summary>
    public static class UserFolders
    {
        /// <summary>Initializes static members of the <see cref="UserFolders"/> class.</summary>
        [System.Security.SecuritySafeCritical]
        static UserFolders()
        {
            // Defaults are assigned before the try so that every early return below leaves usable
            // paths.
            UserProfile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            Documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), PlanningSerializationSupport.DecryptString(typeof(PlanningWeeksSelection), 419595135, typeof(Shared.KeyHolder), 3), SecureLoadSave.ConvertIEnumerableToString(1091357487, '\u0013', 1));
            AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), PlanningSerializationSupport.DecryptString(typeof(UserPermissions), 419595131, typeof(PlanningWeeklySettings), 7), SecureLoadSave.ConvertIEnumerableToString(1091357486, '\u008F', 0));

            // The finally block runs on each early return and on any exception, so the directories
            // are created for whichever paths were set last.
            try
            {
                string basisADR;
                object assembly = Assembly.GetExecutingAssembly();
                if (assembly != null)
                {
                    basisADR = LoadSave.GetWrappedError<string, string>(Spline.ApplyFilter<string>(PlanningDailySettings.GetAssemblyInfo<Assembly>((Assembly)assembly, 934, 1011), 613, 'ɦ'), SecureLoadSave.ConvertIEnumerableToString(1091357499, 'Ë', 1), '̒', '͕');
                }
                else
                {
                    // Without an assembly, a fixed string is used as the base instead.
                    basisADR = SecureLoadSave.ConvertIEnumerableToString(1091357501, 'ì', 7);
                }

                // An empty base ends the override and keeps the defaults.
                if (Spline.IsEmpty<string>(basisADR, '͕', '̔'))
                {
                    return;
                }

                string companyVAR = PlanningSerializationSupport.ExpandPath<string>(basisADR, 742, 667);
                if (Spline.IsEmpty<string>(companyVAR, 'e', '%'))
                {
                    return;
                }

                // The FileInfo is used only to test whether companyVAR is a valid path. Its
                // constructor throws for malformed, too long or unsupported paths, and each of
                // those cases leaves it null.
                FileInfo companyADR = null;
                try
                {
                    companyADR = new FileInfo(companyVAR);
                }
                catch (ArgumentException)
                {
                }
                catch (PathTooLongException)
                {
                }
                catch (NotSupportedException)
                {
                }

                if (companyADR == null)
                {
                    return;
                }

                object headerSEX = LoadSave.Call(46, 9);
                string errIAM = LoadSave.GetWrappedError<string, string>(new string(SerializationSupport.ConvertCase('ƫ', 'ƌ')), new string(SerializationSupport.ConvertCase('è', 'À')), 'ǲ', 'ƺ');
                Regex filterRGX = new Regex(PlanningMonthlySettingsItem.ProcessJSON<string, object>(SecureLoadSave.ConvertIEnumerableToString(1091357640, '!', 1), Spline.ApplyFilter<string>(errIAM, 458, 'ǎ'), 124, 89));
                // Every match of the built pattern is removed from the text returned by
                // LoadSave.Call. What remains becomes the folder name under companyVAR.
                string pathMAS = filterRGX.Replace(headerSEX as string, string.Empty);
                // UserProfile is replaced first because Documents and AppData are built beneath
                // it.
                UserProfile = Path.Combine(companyVAR, pathMAS);
                Documents = Path.Combine(UserProfile, SecureLoadSave.ConvertIEnumerableToString(1091357641, 'c', 8), PlanningSerializationSupport.DecryptString(typeof(LanguageSettings.Language), 419595124, typeof(StrategyExecMode), 8), SecureLoadSave.ConvertIEnumerableToString(1091357482, '\u0090', 4));
                AppData = Path.Combine(UserProfile, SecureLoadSave.ConvertIEnumerableToString(1091357658, '\u001D', 7), PlanningSerializationSupport.DecryptString(typeof(PlanningWeeklySettings.WeekInfo), 419595124, typeof(PlanningSettings), 8), SecureLoadSave.ConvertIEnumerableToString(1091357487, 'Ç', 1));
            }
            finally
            {
                // Directory.CreateDirectory also creates missing parent folders and does nothing
                // if the folder already exists.
                Directory.CreateDirectory(Documents);
                Directory.CreateDirectory(AppData);
            }
        }

        /// <summary>Gets Documents path.</summary>
        /// <value><code>Documents</code>property value.</value>
        public static string Documents { get; }

        /// <summary>Gets application data path.</summary>
        /// <value><code>AppData</code>property value.</value>
        public static string AppData { get; }

        /// <summary>Gets user profile path.</summary>
        /// <value><code>UserProfile</code>property value.</value>
        public static string UserProfile { get; }
    }
}
