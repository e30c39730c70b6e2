/*
 * Keeps the user's chosen UI language in a small file under the application data folder and
 * applies the matching culture to the process. SetupLanguage reads that file, or writes the
 * current value when the file is absent, then sets both the default and current-thread cultures.
 * Setting CurrentLanguageID saves the value at once but does not apply the culture again.
 */
using System.Globalization;
using System.IO;
using System.Threading;

namespace calneVo
{
    public static partial class LanguageSettings
    {
        public enum Language
        {
            English = 0,
            Italiano = 1,
            // Named by 060's CtlFuturesTermStructure.Redraw (the help document it opens for Chinese)
            zh_CHS = 2,
            // Named by 024's CointegrationForm (the help document it opens for Spanish)
            Spanish = 3
        }

        private static Language _currentLanguageId = Language.English;

        public static Language CurrentLanguageID 
        { 
            get => _currentLanguageId; 
            set => SetLanguage(value); 
        }
        
        public static void SetupLanguage()
        {
            string languageFileName = GetLanguageFilePath();
            if (!File.Exists(languageFileName))
            {
                SetLanguage(_currentLanguageId);
            }
            else
            {
                // A file that cannot be read or parsed is ignored, leaving the language at its
                // prior value, which is English unless it was set earlier.
                try
                {
                    _currentLanguageId = (Language)LoadSave.LoadFromFile<int>(languageFileName);
                }
                catch { }
            }

            CultureInfo languageCulture;
            if (_currentLanguageId == Language.Italiano)
                languageCulture = new CultureInfo("it-IT", true);
            else
                languageCulture = new CultureInfo(_default_culture_name, true);

            // Only the language changes: number formatting is copied from the culture in effect
            // before this call, so decimal and group separators stay as the system had them.
            languageCulture.NumberFormat = CultureInfo.CurrentCulture.NumberFormat;
            CultureInfo.DefaultThreadCurrentCulture = languageCulture;
            CultureInfo.DefaultThreadCurrentUICulture = languageCulture;
            Thread.CurrentThread.CurrentCulture = languageCulture;
            Thread.CurrentThread.CurrentUICulture = languageCulture;
        }

        private static void SetLanguage(Language newLanguage)
        {
            LoadSave.SaveToFile<int>((int)newLanguage, GetLanguageFilePath());

            _currentLanguageId = newLanguage;
        }

        // return the file path of the saved language
        private static string GetLanguageFilePath()
        {
            string appDataPath = UserFolders.AppData;

            Directory.CreateDirectory(appDataPath);

            return Path.Combine(appDataPath, _language_file_name);
        }
    } // class LanguageSettings
}
