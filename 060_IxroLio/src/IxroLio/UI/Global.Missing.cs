using System.IO;

namespace IxroLio.UI
{
    // The path helper 053's strategies grid (PortfolioGridControl2.23) calls on Global to load and save its expanded rows in the
    // layout folder, which no version holds, written from its callers.
    public static partial class Global
    {
        /// <summary>The file <paramref name="fileName"/> in <paramref name="folder"/>.</summary>
        public static object GetFolderFilePath(string folder, string fileName) => Path.Combine(folder, fileName);
    }
}
