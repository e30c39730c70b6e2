// The member of LanguageSettings that 033's language selector calls and no file held: the user's language saved (the
// CurrentLanguageID setter writes it to the language file and applies it).
namespace calneVo
{
    public static partial class LanguageSettings
    {
        /// <summary>Saves the language the user chose.</summary>
        public static void SaveUserLanguage(Language language)
        {
            CurrentLanguageID = language;
        }
    }
}
