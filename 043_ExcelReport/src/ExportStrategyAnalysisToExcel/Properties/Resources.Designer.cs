namespace ExportStrategyAnalysisToExcel.Properties
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using galdaLio.Analysis;

    /// <summary>
    /// The report's font and sheet names, read from Resources.resx beside this file, and the file
    /// helpers WorkbookExporter calls (their trailing arguments are obfuscation and are ignored).
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ExportStrategyAnalysisToExcel.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string String1 => ResourceManager.GetString("String1", resourceCulture);

        internal static string String2 => ResourceManager.GetString("String2", resourceCulture);

        internal static string String3 => ResourceManager.GetString("String3", resourceCulture);

        internal static string Measures => ResourceManager.GetString("Measures", resourceCulture);

        internal static string Children => ResourceManager.GetString("Children", resourceCulture);

        internal static string UnderlyingChildren => ResourceManager.GetString("UnderlyingChildren", resourceCulture);

        internal static StrategyEvaluatorSimpleGridExportData LoadExportData<T>(T fileName, int a, char b) where T : class
        {
            return StrategyEvaluatorSimpleGridExportData.LoadFromFile((string)(object)fileName);
        }

        internal static Stream CreateFile<T>(T fileName, int a, char b) where T : class
        {
            return File.Create((string)(object)fileName);
        }
    }
}
