using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using galdaLio.Analysis;
using NPOI.SS.UserModel;

namespace ExcelReport
{
    /// <summary>
    /// Writes the report tables into a sheet. WorkbookExporter calls it for the main grid, for each
    /// child and for each child's unscaled copy, and adds the column widths it collects.
    /// </summary>
    internal static class SheetHelpers
    {
        /// <summary>
        /// Writes the title lines when withTitle is set, then one grid per selected measure (AtNow when
        /// none is selected): the row input's values down the first column, the column input's values
        /// across the header row, and each point's measure value where its two inputs meet. Returns false
        /// when the data has no points or inputs. Every caller passes -1 for the last two arguments.
        /// </summary>
        internal static bool CreateTable(ref ISheet sheet, ref int rowIndex, int column, ref Dictionary<int, int> columnWidths, StrategyEvaluatorSimpleGridExportData data, bool withTitle, int unusedA, int unusedB)
        {
            if (sheet == null || data == null || data.CalculatedPoints == null || data.CalculatedRowsInput == null || data.CalculatedColumnsInput == null)
                return false;
            InputParameterType rowType = data.CalculatedRowsInput.InputParameter;
            InputParameterType columnType = data.CalculatedColumnsInput.InputParameter;
            Dictionary<Tuple<double, double>, AnalysisPointData> points = data.CalculatedPoints.Where(p => p != null)
                .GroupBy(p => Tuple.Create(p.GetInput(rowType), p.GetInput(columnType))).ToDictionary(g => g.Key, g => g.First());
            List<double> rowValues = points.Keys.Select(k => k.Item1).Distinct().OrderBy(v => v).ToList();
            List<double> columnValues = points.Keys.Select(k => k.Item2).Distinct().OrderBy(v => v).ToList();
            if (withTitle)
            {
                SetCell(sheet.CreateRow(rowIndex++), column, data.Title, ReportStyles.CenteredHeaderStyle, columnWidths);
                SetCell(sheet.CreateRow(rowIndex++), column, data.SubTitle, ReportStyles.CenteredSubtitleStyle, columnWidths);
                IRow nameRow = sheet.CreateRow(rowIndex++);
                SetCell(nameRow, column, data.UnderlyingName, ReportStyles.CenteredFontStyle, columnWidths);
                SetCell(nameRow, column + 1, data.UnderlyingCurrentPrice, ReportStyles.RightAlignedFontStyle, columnWidths);
            }
            foreach (AnalysisMeasureType measure in data.SelectedOutputsOrdered ?? new List<AnalysisMeasureType> { AnalysisMeasureType.AtNow })
            {
                IRow header = sheet.CreateRow(rowIndex++);
                SetCell(header, column, AnalysisPointData.GetAnalysisMeasureString(measure), ReportStyles.YellowFillCenteredStyle, columnWidths);
                for (int i = 0; i < columnValues.Count; i++)
                    SetCell(header, column + 1 + i, InputValue(columnType, columnValues[i]), ReportStyles.BlueFillCenteredStyle, columnWidths);
                foreach (double rowValue in rowValues)
                {
                    IRow row = sheet.CreateRow(rowIndex++);
                    SetCell(row, column, InputValue(rowType, rowValue), ReportStyles.PaleBlueCenteredStyle, columnWidths);
                    for (int i = 0; i < columnValues.Count; i++)
                        if (points.TryGetValue(Tuple.Create(rowValue, columnValues[i]), out AnalysisPointData point))
                            SetCell(row, column + 1 + i, point[measure], ReportStyles.RightAlignedStyle, columnWidths);
                }
                sheet.CreateRow(rowIndex++);
            }
            return true;
        }

        /// <summary>
        /// Writes the Monte Carlo changes as two label and value rows.
        /// </summary>
        internal static bool CreateInfoTable(ref ISheet sheet, ref int rowIndex, int column, ref Dictionary<int, int> columnWidths, double maxProfitChange, double maxRiskChange, string currencyFormat)
        {
            if (sheet == null)
                return false;
            IRow profitRow = sheet.CreateRow(rowIndex++);
            SetCell(profitRow, column, "Max profit change", ReportStyles.CenteredBorderedStyle, columnWidths);
            SetCell(profitRow, column + 1, maxProfitChange, ReportStyles.RightAlignedTopBorderStyle, columnWidths);
            IRow riskRow = sheet.CreateRow(rowIndex++);
            SetCell(riskRow, column, "Max risk change", ReportStyles.CenteredBorderedStyle, columnWidths);
            SetCell(riskRow, column + 1, maxRiskChange, ReportStyles.RightAlignedTopBorderStyle, columnWidths);
            return true;
        }

        internal static int ReadStream<T>(T stream, byte[] buffer, int offset, int count, int a, int b) where T : Stream
        {
            return stream.Read(buffer, offset, count);
        }

        internal static int GetImageSize<T>(T image, char a, int b) where T : Image
        {
            return image.Width;
        }

        /// <summary>
        /// A date input is an OLE date and is shown as a date; other inputs stay numbers.
        /// </summary>
        private static object InputValue(InputParameterType type, double value)
        {
            if (type == InputParameterType.AnalisysDate)
                return DateTime.FromOADate(value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>
        /// A NaN or infinite number leaves the cell empty. The column keeps the widest text, in pixels
        /// of ReportStyles.BaseFont.
        /// </summary>
        private static void SetCell(IRow row, int column, object value, ICellStyle style, Dictionary<int, int> columnWidths)
        {
            ICell cell = row.CreateCell(column);
            if (style != null)
                cell.CellStyle = style;
            string text = value as string ?? string.Empty;
            if (value is double number)
            {
                if (double.IsNaN(number) || double.IsInfinity(number))
                    return;
                cell.SetCellValue(number);
                text = number.ToString(CultureInfo.InvariantCulture);
            }
            else
                cell.SetCellValue(text);
            int width = text.Length * 8;
            if (ReportStyles.BaseFont != null)
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    width = (int)Math.Ceiling(graphics.MeasureString(text, ReportStyles.BaseFont).Width);
            if (columnWidths != null && (!columnWidths.TryGetValue(column, out int current) || current < width))
                columnWidths[column] = width;
        }
    }
}
