namespace beeImportExport
{
    // Holds the obfuscated build's start-up hook and text decoders; their tables are not in the source.
    // GetFileUserPassword reads the password a script file was saved with (the editor, 015, asks for it).
    public static class Importer
    {
        internal static void Ⴐ()
        {
        }

        public static string GetFileUserPassword(string path)
        {
            using (var stream = System.IO.File.OpenRead(path))
            {
                dynamic file = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
                return file.Get_UserPassword_Password();
            }
        }
    }
}

namespace beeImportExport.My
{
    /// <summary>The My.Application of this library, which MyProject hands out.</summary>
    internal sealed class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}
