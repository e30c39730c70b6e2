/*
 * Turns a delimited text file into an .xlsx workbook using NPOI. Main reads the arguments and
 * picks the separator, then ConvertFile does the work. The first line of the input holds one type
 * per column, the second holds the headers, and every later line is a data row. Each data cell is
 * written as a date, number, boolean or text, depending on its column's type entry. The result is
 * 0 on success or a negative code that shows which step stopped the conversion.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace AssemblyLoading
{
    /// <summary>
    /// Converts a delimited text file into an Excel workbook.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Shared character buffer.
        /// </summary>
        internal static char[] CharBuffer;

        /// <summary>
        /// Entry point: csvpath excelpath [separator]
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        [SecuritySafeCritical]
        [STAThread]
        static int Main(string[] args)
        {
            // This runs before the arguments are checked, so it happens even when Main returns -1.
            ResourceDecoder.ReflectionHelpers.InitializeResolver();
            // This is the default separator, used unless a third argument replaces it.
            char separator = '§';
            // The input and output paths are both required, so fewer than two arguments returns
            // -1.
            if (args == null || args.Length < 2)
                return -1;
            string csvPath = args[0];
            // A string is an IConvertible, so the cast back to string at the call below gives the
            // same path.
            IConvertible excelPath = args[1];
            if (args.Length > 2)
            {
                object separatorArg = args[2];
                // Only the character at index 0 of the third argument is used, and only when
                // GetStringLength reports more than zero.
                if (ResourceDecoder.GetStringLength<string>(separatorArg as string, '\u001E', 122) > 0)
                    separator = ResourceDecoder.AssemblyResolver.GetCharAt<string>(separatorArg as string, 0, 's', 96);
            }
            return ConvertFile(csvPath, (object)excelPath as string, separator);
        }

        /// <summary>
        /// Writes the rows of the delimited file to a new workbook.
        /// </summary>
        /// <param name="csvPath"></param>
        /// <param name="excelPath"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        static int ConvertFile(string csvPath, string excelPath, char separator)
        {
            // A true result from ValidatePath rejects the path. Note that -3 is also returned
            // below when the input file does not exist.
            if (ResourceDecoder.ValidatePath<string>(csvPath, 'ϔ', 1001))
                return -2;
            if (ResourceDecoder.ValidatePath<string>(excelPath, 'Ϗ', 1010))
                return -3;
            if (!File.Exists(csvPath))
                return -3;
            object lines = ResourceDecoder.AssemblyResolver.ReadFileLines<string>(csvPath, 805, '\u0336');
            // At least three lines are needed: the type row, the header row and one data row.
            if (!(lines is string[] allLines) || allLines.Length < 3)
                return -4;
            // The same single-character array splits every line.
            char[] separators = new char[] { separator };
            object typeRow = AssemblyResolveHelper.SplitText<string>(allLines[0], separators, StringSplitOptions.None, 486, 422);
            if (!(typeRow is string[] types) || types.Length < 1)
                return -5;
            try
            {
                IWorkbook workbook = new XSSFWorkbook();
                // The sheet name comes from the output file's name without its extension.
                ISheet sheet = workbook.CreateSheet(AssemblyResolveHelper.TypeAssemblyHelper.NormalizeFileName<string>(Path.GetFileNameWithoutExtension(excelPath), 24, 86));
                int rowIndex = 0;
                string[] headers = AssemblyResolveHelper.SplitText<string>(allLines[1], separators, StringSplitOptions.None, 828, 892) as string[];
                if (headers == null)
                    return -6;
                // The header takes row 0, and rowIndex then points at the first data row.
                IRow headerRow = sheet.CreateRow(rowIndex++);
                if (headerRow == null)
                    return -7;
                int columnIndex = 0;
                foreach (string header in headers)
                {
                    // columnIndex advances even when no cell is returned, so each header keeps its
                    // own column.
                    ICell headerCell = headerRow.CreateCell(columnIndex++);
                    if (headerCell != null)
                        headerCell.SetCellValue(AssemblyResolveHelper.TypeAssemblyHelper.NormalizeFileName<string>(header, 457, 390));
                }
                for (int lineIndex = 2; lineIndex < allLines.Length; lineIndex++)
                {
                    string[] values = AssemblyResolveHelper.SplitText<string>(allLines[lineIndex], separators, StringSplitOptions.None, 744, 680) as string[];
                    if (values == null || values.Length < 1)
                        continue;
                    IRow row = sheet.CreateRow(rowIndex++);
                    int cellIndex = 0;
                    // The number of cells written comes from GetMinimum on the type count and the
                    // value count.
                    int count = ResourceDecoder.AssemblyResolver.GetMinimum(types.Length, values.Length, 'ˌ', '˃');
                    for (int i = 0; i < count; i++)
                    {
                        // cellIndex moves before the null check, so a missing cell leaves a gap
                        // instead of shifting later values left.
                        ICell cell = row.CreateCell(cellIndex++);
                        if (cell == null)
                            continue;
                        string value = AssemblyResolveHelper.TypeAssemblyHelper.NormalizeFileName<string>(values[i], 1023, 944);
                        // The type entry passes through NormalizeFileName twice before it is
                        // compared.
                        string type = AssemblyResolveHelper.TypeAssemblyHelper.NormalizeFileName<string>(
                            AssemblyResolveHelper.TypeAssemblyHelper.NormalizeFileName<string>(types[i], 528, 607), 1016, 936);
                        // The first match that succeeds picks how the value is stored, and any
                        // type that matches none is stored as text.
                        if (ResourceDecoder.AreStringsEqual<string, string>(type, ResourceDecoder.DecodeString('z', 6, 11, 1786084254), 1003, 943))
                        {
                            DateTime date = default(DateTime);
                            // The date is set only when parsing succeeds and both
                            // AreDatesDifferent checks against DateTime.MinValue and
                            // DateTime.MaxValue pass. Otherwise the cell stays blank.
                            if (ResourceDecoder.ReflectionHelpers.TryParseDate<string, IFormatProvider, string>(value, ResourceDecoder.DecodeString(separator, 2, 8, 1786084234),
                                    ResourceDecoder.AssemblyResolver.GetInvariantCulture(324, 'ē'), DateTimeStyles.None, ref date, 589, 'Ȳ')
                                && ResourceDecoder.AssemblyResolver.AreDatesDifferent(date, DateTime.MinValue, 794, 794)
                                && ResourceDecoder.AssemblyResolver.AreDatesDifferent(date, DateTime.MaxValue, 115, 115))
                                cell.SetCellValue(date);
                        }
                        else if (ResourceDecoder.AreStringsEqual<string, string>(type, ResourceDecoder.DecodeString('£', 2, 5, 1786084254), 852, 784))
                        {
                            double number = 0;
                            // The parse uses NumberStyles.Any with the invariant culture. NaN and
                            // infinite results leave the cell blank.
                            if (ResourceDecoder.AssemblyResolver.TryParseDouble<string, IFormatProvider>(value, NumberStyles.Any,
                                    ResourceDecoder.AssemblyResolver.GetInvariantCulture(1015, 'Π'), ref number, 'Ǘ', 'Ǚ')
                                && !double.IsNaN(number)
                                && !double.IsInfinity(number))
                                cell.SetCellValue(number);
                        }
                        else if (ResourceDecoder.AreStringsEqual<string, string>(type, ResourceDecoder.DecodeString(separator, 6, 8, 1786084230), 911, 971))
                        {
                            // ToUpper uses the current culture. Any value that does not match
                            // gives false, so boolean cells are never left blank.
                            bool flag = value.ToUpper() == ResourceDecoder.DecodeString('4', 3, 0, 1786084285);
                            cell.SetCellValue(flag);
                        }
                        else
                        {
                            cell.SetCellValue(value);
                        }
                    }
                }
                // File.Create replaces any existing file, and it runs only after every row is
                // built.
                FileStream stream = File.Create(excelPath);
                try
                {
                    workbook.Write(stream);
                }
                finally
                {
                    // The stream is disposed even if Write throws, and that exception then leads
                    // to -8.
                    if (stream != null)
                        stream.Dispose();
                }

                return 0;
            }
            catch { return -8; }
        }
    }
}
