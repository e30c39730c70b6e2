using System;
using System.IO;

namespace calneVo
{
    /// <summary>
    /// Build facts of this assembly, named by the symbol manager's connection request.
    /// </summary>
    internal static class Misc
    {
        /// <summary>
        /// When this assembly's file was last written (its build time), in UTC.
        /// </summary>
        internal static DateTime ThisAssemblyWrite()
        {
            return File.GetLastWriteTimeUtc(typeof(Misc).Assembly.Location);
        }
    }
}

namespace SymbolManagerConnector
{
    internal static class Tools
    {
        /// <summary>
        /// The revision number of this assembly's version.
        /// </summary>
        internal static int CurrentRevision()
        {
            return typeof(Tools).Assembly.GetName().Version.Revision;
        }
    }
}
