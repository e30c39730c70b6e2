// The path helpers the editor's file lists call on a folder or file path (folder.CheckPath(),
// fileName.FileName()): not in the source, written from those calls.
using System.IO;

namespace jallaLix
{
    internal static class PathExtensions
    {
        /// <summary>Makes sure the folder exists.</summary>
        internal static void CheckPath(this string folder)
        {
            Directory.CreateDirectory(folder);
        }

        /// <summary>The file's name without folder and extension: the name a script is listed under.</summary>
        internal static string FileName(this string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }
    }
}
