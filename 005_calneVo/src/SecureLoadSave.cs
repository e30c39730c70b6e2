using System.IO;

namespace calneVo
{
    /// <summary>
    /// String table reader and call wrappers its callers name. The string table itself is not in
    /// the source, so the two readers return no text.
    /// </summary>
    internal static class SecureLoadSave
    {
        internal static string ConvertIEnumerableToString(int token, char check, int seed)
        {
            return string.Empty;
        }

        internal static string Ⴅ(int token, char check, int seed)
        {
            return string.Empty;
        }

        internal static void Write<T>(T writer, bool value, int salt, char key) where T : BinaryWriter
        {
            writer.Write(value);
        }

        internal static int GetLength<T>(T text, int salt, char key) where T : class
        {
            return (text as string).Length;
        }
    }
}
