using System.IO;
using System.Reflection;

namespace IxroLio.Portfolio.Resources.Controls
{
    // The holder ctlReportsPortfolios names for its export and converter paths (three
    // parts joined, and this assembly whose folder holds the converter), which no file holds in this namespace.
    internal static partial class ctlExpositionByExpiryHistogram
    {
        internal static string CombineThreePaths<T0, T1, T2>(T0 first, T1 second, T2 third, int key1, char key2) where T0 : class where T1 : class where T2 : class
            => Path.Combine(first as string, second as string, third as string);

        internal static Assembly GetCurrentAssembly(char key1, char key2) => Assembly.GetExecutingAssembly();
    }
}
