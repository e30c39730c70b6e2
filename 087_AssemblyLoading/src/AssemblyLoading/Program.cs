using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security;
using System.Text;
using NPOI.SS.UserModel;

namespace AssemblyLoading
{
    internal static class Converter
    {
        [SecuritySafeCritical]
        [STAThread]
        private static int Main(string[] args)
        {
            AssemblyResolver.ResolverSetup.EnsureHandlerRegistered();
            if (args == null)
            {
                return -1;
            }

            if (args.Length < 2)
            {
                return -1;
            }

            string inputFilename = args[0];
            string outputFilename = args[1];
            bool allSheets = false;
            if (args.Length > 2)
            {
                allSheets = ResourceStringDecoder.AreStringsEqual<string, string>(AssemblyResolver.TransformPathString<string>(AssemblyResolver.TransformPathString<string>(args[2], 614, 'Ȗ'), 68, '5'), ResourceStringDecoder.DecodeString('E', 926472700, 3), '\u0304', 848);
            }

            if (!AssemblyResolver.ResourceHelpers.FileExists<string>(inputFilename, 'ˮ', '˘'))
            {
                return -1;
            }

            if (!ConvertWorkbook(inputFilename, outputFilename, allSheets))
            {
                return -1;
            }

            return 0;
        }

        private static bool ConvertWorkbook(string inputFilename, string outputFilename, bool allSheets)
        {
            IWorkbook workbook = null;
            try
            {
                using (FileStream stream = new FileStream(inputFilename, FileMode.Open, FileAccess.Read))
                {
                    workbook = AssemblyResolver.OpenWorkbook<Stream>(stream, 533, 524) as IWorkbook;
                }

                if (workbook == null)
                {
                    return false;
                }

                bool result = false;
                if (allSheets)
                {
                    if (workbook.NumberOfSheets <= 0)
                    {
                        return result;
                    }

                    result = true;
                    for (int i = 0; i < workbook.NumberOfSheets; i++)
                    {
                        ISheet sheet = workbook.GetSheetAt(i);
                        if (sheet == null)
                        {
                            continue;
                        }

                        string directory = AssemblyResolver.TransformPathString<string>(Path.GetDirectoryName(outputFilename), 748, 'ʞ');
                        string fileName = AssemblyResolver.TransformPathString<string>(Path.GetFileNameWithoutExtension(outputFilename), 38, 'U');
                        string sheetFileName = AssemblyResolver.ResourceHelpers.FormatString<object, string, object>(ResourceStringDecoder.DecodeString('*', 926472701, 6), sheet.SheetName, fileName, 946, 'ϴ') as string;
                        string sheetPath = ResourceStringDecoder.PathStreamHelpers.CombinePaths<string, string>(directory, sheetFileName, 'à', 'Á');
                        if (!IsInsideDirectory(directory, sheetPath))
                        {
                            result = false;
                            continue;
                        }

                        result &= WriteSheet(sheet, sheetPath);
                    }

                    return result;
                }

                ISheet firstSheet = workbook.GetSheetAt(0);
                if (firstSheet == null)
                {
                    return false;
                }

                result = WriteSheet(firstSheet, outputFilename);
                for (int i = 1; i < workbook.NumberOfSheets; i++)
                {
                    ISheet sheet = workbook.GetSheetAt(i);
                    if (sheet == null)
                    {
                        continue;
                    }

                    string directory = AssemblyResolver.TransformPathString<string>(Path.GetDirectoryName(outputFilename), 186, 'È');
                    string fileName = AssemblyResolver.TransformPathString<string>(Path.GetFileNameWithoutExtension(outputFilename), 665, '˪');
                    string sheetFileName = AssemblyResolver.ResourceHelpers.FormatString<object, string, object>(ResourceStringDecoder.DecodeString('¾', 926472698, 1), sheet.SheetName, fileName, 58, '|') as string;
                    string sheetPath = ResourceStringDecoder.PathStreamHelpers.CombinePaths<string, string>(directory, sheetFileName, 'ì', 'Í');
                    if (!IsInsideDirectory(directory, sheetPath))
                    {
                        continue;
                    }

                    WriteSheet(sheet, sheetPath);
                }

                return result;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (workbook != null)
                {
                    workbook.Close();
                }
            }
        }

        private static bool IsInsideDirectory(string directory, string path)
        {
            try
            {
                string baseDirectory = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
                if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    baseDirectory += Path.DirectorySeparatorChar;
                }

                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase)
                    && fullPath.Length > baseDirectory.Length;
            }
            catch
            {
                return false;
            }
        }

        private static bool WriteSheet(ISheet sheet, string outputFilename)
        {
            try
            {
                if (sheet == null)
                {
                    return false;
                }

                StringBuilder builder = new StringBuilder();
                for (int rowIndex = sheet.FirstRowNum; rowIndex <= sheet.LastRowNum; rowIndex++)
                {
                    SortedDictionary<int, string> values = new SortedDictionary<int, string>();
                    IRow row = sheet.GetRow(rowIndex);
                    if (row == null)
                    {
                        continue;
                    }

                    foreach (ICell cell in row.Cells)
                    {
                        if (cell == null)
                        {
                            continue;
                        }

                        string text = string.Empty;
                        try
                        {
                            switch (cell.CellType)
                            {
                                case CellType.Numeric:
                                    text = cell.NumericCellValue.ToString((IFormatProvider)AssemblyResolver.ResolverSetup.GetInvariantCulture(210, 166));
                                    break;
                                case CellType.Formula:
                                    switch (cell.CachedFormulaResultType)
                                    {
                                        case CellType.String:
                                            text = AssemblyResolver.ReplaceChars<string>(cell.StringCellValue, ';', '\\', 128, 245);
                                            break;
                                        case CellType.Boolean:
                                            text = cell.BooleanCellValue.ToString();
                                            break;
                                        default:
                                            text = cell.NumericCellValue.ToString((IFormatProvider)AssemblyResolver.ResolverSetup.GetInvariantCulture(210, 166));
                                            break;
                                    }
                                    break;
                                case CellType.String:
                                    text = AssemblyResolver.ReplaceChars<string>(cell.StringCellValue, ';', '\\', 128, 245);
                                    break;
                                case CellType.Boolean:
                                    text = cell.BooleanCellValue.ToString();
                                    break;
                            }
                        }
                        catch
                        {
                            text = string.Empty;
                        }

                        values.Add(cell.ColumnIndex, text);
                    }

                    if (values.Count < 1)
                    {
                        continue;
                    }

                    int maxColumn = values.Keys.Max();
                    string[] cells = new string[maxColumn + 1];
                    for (int i = 0; i < maxColumn; i++)
                    {
                        cells[i] = string.Empty;
                    }

                    foreach (KeyValuePair<int, string> pair in values)
                    {
                        cells[pair.Key] = pair.Value;
                    }

                    AssemblyResolver.ResolverSetup.AppendLine<string, StringBuilder>(builder, ResourceStringDecoder.JoinStrings<string>(ResourceStringDecoder.DecodeString('X', 926472688, 1), cells, 853, 780), 157, 221);
                }

                File.WriteAllText(outputFilename, builder.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

namespace XlsImporter.Properties
{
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
                    resourceMan = new ResourceManager("XlsImporter.Properties.Resources", AssemblyLoading.AssemblyResolver.GetTypeAssembly<Type>(typeof(Resources), 827, 841));
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance;

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        public Settings()
        {
        }

        [SecuritySafeCritical]
        static Settings()
        {
            AssemblyLoading.AssemblyResolver.ResolverSetup.EnsureHandlerRegistered();
            defaultInstance = (Settings)AssemblyLoading.AssemblyResolver.ResolverSetup.SynchronizeSettings<SettingsBase>(new Settings(), 'Ø', 'í');
        }
    }
}
