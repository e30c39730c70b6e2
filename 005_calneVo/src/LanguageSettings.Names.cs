namespace calneVo
{
    public static partial class LanguageSettings
    {
        private const string _default_culture_name = "en-US";
        private const string _language_file_name = "language.dat";
    }
}
