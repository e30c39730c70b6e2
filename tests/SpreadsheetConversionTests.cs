using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using galdaLio.Analysis;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace Tests.SpreadsheetConversion
{
    public class SpreadsheetConversionTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "spreadsheet_" + Guid.NewGuid().ToString("N"));

        public SpreadsheetConversionTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static int RunMain(string assembly, string type, params string[] args)
        {
            MethodInfo main = Assembly.Load(assembly).GetType(type, true).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (int)main.Invoke(null, new object[] { args });
        }

        private string WriteCsv(string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void CsvConverterWritesHeaderAndTrimmedRowsToSheetNamedAfterFile()
        {
            string csv = WriteCsv("in.csv", "S§F", "Name§Value", " Alpha §1.5", "Beta§-2");
            string xlsx = Path.Combine(dir, "report.xlsx");

            Assert.Equal(0, RunMain("042_AssemblyLoading", "AssemblyLoading.Program", csv, xlsx));

            using (FileStream stream = File.OpenRead(xlsx))
            {
                ISheet sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                Assert.Equal("report", sheet.SheetName);
                Assert.Equal(2, sheet.LastRowNum);
                Assert.Equal("Name", sheet.GetRow(0).GetCell(0).ToString());
                Assert.Equal("Alpha", sheet.GetRow(1).GetCell(0).ToString());
                Assert.Equal("1.5", sheet.GetRow(1).GetCell(1).ToString());
                Assert.Equal("-2", sheet.GetRow(2).GetCell(1).ToString());
            }
        }

        [Theory]
        [InlineData(-1, "none")]
        [InlineData(-2, "empty csv path")]
        [InlineData(-3, "empty xlsx path")]
        [InlineData(-3, "missing csv")]
        [InlineData(-4, "two lines")]
        [InlineData(-8, "unwritable xlsx")]
        public void CsvConverterReturnsErrorCodeForBadInput(int expected, string input)
        {
            string good = WriteCsv("good.csv", "S", "Name", "x");
            string xlsx = Path.Combine(dir, "out.xlsx");
            string[] args;
            switch (input)
            {
                case "none": args = new string[0]; break;
                case "empty csv path": args = new[] { "", xlsx }; break;
                case "empty xlsx path": args = new[] { good, "" }; break;
                case "missing csv": args = new[] { Path.Combine(dir, "missing.csv"), xlsx }; break;
                case "two lines": args = new[] { WriteCsv("short.csv", "S", "Name"), xlsx }; break;
                default: args = new[] { good, Path.Combine(dir, "no", "out.xlsx") }; break;
            }

            Assert.Equal(expected, RunMain("042_AssemblyLoading", "AssemblyLoading.Program", args));
            Assert.False(File.Exists(xlsx));
        }

        [Fact]
        public void XlsConverterWritesFirstSheetAsTextWithSemicolonsReplaced()
        {
            string xlsx = Path.Combine(dir, "book.xlsx");
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("First");
            IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("Name");
            header.CreateCell(1).SetCellValue("Value");
            IRow row = sheet.CreateRow(1);
            row.CreateCell(0).SetCellValue("a;b");
            row.CreateCell(1).SetCellValue(1.5);
            using (FileStream stream = File.Create(xlsx))
                workbook.Write(stream);
            string csv = Path.Combine(dir, "book.csv");

            Assert.Equal(0, RunMain("087_AssemblyLoading", "AssemblyLoading.Converter", xlsx, csv));

            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("Name", lines[0]);
            Assert.EndsWith("Value", lines[0]);
            Assert.StartsWith("a\\b", lines[1]);
            Assert.EndsWith("1.5", lines[1]);
        }

        [Fact]
        public void XlsConverterWritesCachedTextAndBooleanResultsOfFormulaCells()
        {
            string xlsx = Path.Combine(dir, "formulas.xlsx");
            IWorkbook workbook = new XSSFWorkbook();
            IRow row = workbook.CreateSheet("First").CreateRow(0);
            ICell text = row.CreateCell(0);
            text.SetCellFormula("\"a;b\"");
            text.SetCellValue("a;b");
            ICell flag = row.CreateCell(1);
            flag.SetCellFormula("TRUE()");
            flag.SetCellValue(true);
            using (FileStream stream = File.Create(xlsx))
                workbook.Write(stream);
            string csv = Path.Combine(dir, "formulas.csv");

            Assert.Equal(0, RunMain("087_AssemblyLoading", "AssemblyLoading.Converter", xlsx, csv));

            string[] lines = File.ReadAllLines(csv);
            Assert.Single(lines);
            Assert.StartsWith("a\\b", lines[0]);
            Assert.EndsWith("True", lines[0]);
        }
        private string WriteGrid(string name, bool withRowInput)
        {
            var points = new List<AnalysisPointData>();
            foreach (double price in new[] { 90.0, 100.0, 110.0 })
                foreach (double date in new[] { 45000.0, 45010.0 })
                    points.Add(new AnalysisPointData { UnderlyingPrice = price, AnalysisDate = date, Payoff = price - 100 + (date - 45000) });
            var data = new StrategyEvaluatorSimpleGridExportData
            {
                CalculatedPoints = points,
                CalculatedRowsInput = withRowInput ? new OptionEvaluatorInput { InputParameter = InputParameterType.UnderlyingPrice } : null,
                CalculatedColumnsInput = new OptionEvaluatorInput { InputParameter = InputParameterType.AnalisysDate },
                SelectedOutputsOrdered = new List<AnalysisMeasureType> { AnalysisMeasureType.AtNow }
            };
            string path = Path.Combine(dir, name);
            Assert.True(data.SaveToFile(path));
            return path;
        }

        [Fact]
        public void ExcelReportWritesEachPointWhereItsRowAndColumnInputsMeet()
        {
            string xlsx = Path.Combine(dir, "report.xlsx");

            Assert.Equal(0, RunMain("043_ExcelReport", "ExcelReport.WorkbookExporter", WriteGrid("grid.dat", true), xlsx));

            using (FileStream stream = File.OpenRead(xlsx))
            {
                ISheet sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                IRow header = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).First(r => r != null && r.GetCell(0)?.ToString() == "Price");
                Assert.Equal("2023-03-15", header.GetCell(1).ToString());
                Assert.Equal("2023-03-25", header.GetCell(2).ToString());
                IRow last = sheet.GetRow(header.RowNum + 3);
                Assert.Equal(110, last.GetCell(0).NumericCellValue);
                Assert.Equal(10, last.GetCell(1).NumericCellValue);
                Assert.Equal(20, last.GetCell(2).NumericCellValue);
            }
        }

        [Fact]
        public void ExcelReportFontsAreSizedInPoints()
        {
            string xlsx = Path.Combine(dir, "report.xlsx");

            Assert.Equal(0, RunMain("043_ExcelReport", "ExcelReport.WorkbookExporter", WriteGrid("grid.dat", true), xlsx));

            using (FileStream stream = File.OpenRead(xlsx))
            {
                var workbook = new XSSFWorkbook(stream);
                var sizes = Enumerable.Range(0, workbook.NumberOfFonts).Select(i => workbook.GetFontAt((short)i).FontHeightInPoints).ToList();
                Assert.Contains(14.0, sizes);
                Assert.All(sizes, size => Assert.True(size >= 8, "font of " + size + " points"));
            }
        }

        [Theory]
        [InlineData(-2, "missing file")]
        [InlineData(-4, "not a grid file")]
        [InlineData(-6, "no row input")]
        public void ExcelReportReturnsErrorCodeForBadInput(int expected, string input)
        {
            string path = Path.Combine(dir, "missing.dat");
            if (input == "not a grid file")
                path = WriteCsv("grid.dat", "S", "Name", "x");
            else if (input == "no row input")
                path = WriteGrid("grid.dat", false);
            string xlsx = Path.Combine(dir, "report.xlsx");

            Assert.Equal(expected, RunMain("043_ExcelReport", "ExcelReport.WorkbookExporter", path, xlsx));
            Assert.False(File.Exists(xlsx));
        }

        [Fact]
        public void HistoryImportNamesColumnsInBijectiveBase26()
        {
            MethodInfo columnName = Assembly.Load("088_HistoricalDataImport").GetType("HistoricalDataImport.ImportLauncher", true).GetMethod("ColumnName");
            string[] names = new[] { 0, 3, 25, 26, 27, 701, 702 }.Select(i => (string)columnName.Invoke(null, new object[] { i })).ToArray();

            Assert.Equal(new[] { "A", "D", "Z", "AA", "AB", "ZZ", "AAA" }, names);
        }
    }
}
