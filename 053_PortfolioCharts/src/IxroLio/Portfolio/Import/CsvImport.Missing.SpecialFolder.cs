namespace IxroLio.Portfolio.Import
{
    // The special-folder proxy src/IxroLio/Portfolio/Import/GallalorImport.cs
    // opens its file dialog in, which no file holds; the trailing keys are obfuscation.
    public static partial class CsvImport
    {
        internal static string GetSpecialFolderPath(System.Environment.SpecialFolder folder, char key1, char key2)
        {
            return System.Environment.GetFolderPath(folder);
        }
    }
}
