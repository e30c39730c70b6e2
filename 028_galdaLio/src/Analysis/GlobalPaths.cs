using System.IO;

namespace galdaLio.Analysis
{
    /// <summary>
    /// File names under the user's AppData folder that AnalysisPointData reads and writes.
    /// </summary>
    internal static class GlobalPaths
    {
        internal static readonly string OutputsDefaultConfigFile = Path.Combine("galdaLio", "OutputsDefault.config");
    }
}
