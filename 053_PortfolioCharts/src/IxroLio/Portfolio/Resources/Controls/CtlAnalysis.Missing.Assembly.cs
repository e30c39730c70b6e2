using System.Reflection;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The assembly SecurityImporterBase finds the Bloomberg downloader beside: this part's own, in the program's folder.
    internal static partial class CtlAnalysis
    {
        internal static Assembly GetAssembly(char key1, int key2)
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
