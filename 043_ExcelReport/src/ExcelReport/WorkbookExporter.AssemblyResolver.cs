using System;
using System.Reflection;

namespace ExcelReport
{
    static partial class WorkbookExporter
    {
        internal static class AssemblyResolver
        {
            /// <summary>
            /// The encrypted resources this resolver served are not in the source; the report's
            /// resources are plain ones, so nothing is resolved here.
            /// </summary>
            internal static Assembly ResolveResource(object sender, ResolveEventArgs args)
            {
                return null;
            }
        }
    }
}
