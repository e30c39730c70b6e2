/*
 * Builds an Excel .xlsx workbook from strategy analysis data loaded from the file named in the
 * first command-line argument, and writes it to the path in the second. Main checks the arguments,
 * sets up the shared report fonts and calls CallEvaluator, which loads the data into the static
 * m_pExportData field before doTheTask reads it to build a measures sheet, two child sheets and
 * chart image sheets. Each failing stage returns its own negative code, so the exit code shows
 * where the export stopped. Several helpers pick their behaviour from the XOR of two key arguments
 * minus a constant, so callers select a branch through those arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using galdaLio.Analysis;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Drawing;
using System.Windows.Forms;


namespace ExcelReport
{
    static partial class WorkbookExporter
    {
        /// <summary>
        /// Assigned by CallEvaluator and read by doTheTask and WriteImageAsSheet, so those must run
        /// only after a successful load.
        /// </summary>
        private static StrategyEvaluatorSimpleGridExportData m_pExportData;
        /// <summary>
        /// Windows Forms expects the entry thread to use a single-threaded apartment.
        /// </summary>
        [STAThread]
        [System.Security.SecuritySafeCritical]
        static int Main(string[] args)
        {
            // Visual styles are enabled only when the two key arguments select that branch, and
            // this must happen before any control is created.
            ApplyVisualStyles(48, 66);
            ResourceHelpers.SetTextRenderingCompatibility(false, 399, 470);
            if (args == null)
                return -1;
            // Two arguments are needed: the data file path and the output workbook path.
            if (args != null && args.Length >= 2)
            {
                object pObject = args[0];
                object pObject1 = args[1];              // target filename to return
                // Returns -2 when the input-file check selected by these key characters rejects
                // the first argument.
                if (!IsMissingFile<string>(pObject as string, 'α', 'ώ'))
                    return -2;
                // The fonts are published through ReportStyles and disposed when these using
                // blocks end, so they are valid only during the CallEvaluator call.
                using (Font pNormalFont = ReportStyles.BaseFont = new Font(global::ExportStrategyAnalysisToExcel.Properties.Resources.String1, 9.25f, FontStyle.Regular))
                using (Font pBoldFont = ReportStyles.LabelFont = new Font(global::ExportStrategyAnalysisToExcel.Properties.Resources.String2, 14, FontStyle.Bold))
                using (Font pRegularFont = ReportStyles.NoteFont = new Font(global::ExportStrategyAnalysisToExcel.Properties.Resources.String3, 14, FontStyle.Regular))
                    try
                    {
                        // CallEvaluator's own code passes through unchanged (0 on success), and
                        // any exception it lets escape becomes -3.
                        return 0 + CallEvaluator(pObject as string, pObject1 as string);
                    }
                    catch
                    {
                        return -3;
                    }

            }
            return -2;
        }

        /// <summary>
        /// The mapping parameter is the output workbook path handed to doTheTask; -4 means loading
        /// produced null and -5 means doTheTask threw.
        /// </summary>
        static int CallEvaluator(string jsonfile, string mapping )
        {
            m_pExportData = global::ExportStrategyAnalysisToExcel.Properties.Resources.
                LoadExportData<string>(jsonfile, 58, '\u001F');
            if (m_pExportData == default(StrategyEvaluatorSimpleGridExportData))
                return -4; 
            try
            {
                return doTheTask(mapping);
            }
            catch
            {
                return -5;
            }
        }


        /// <summary>
        /// Returns -6 for missing input data, -7 when any table helper reported failure but the
        /// file was still written, -8 on an exception, and 0 otherwise.
        /// </summary>
        private static int doTheTask(String pFilename)
        {
            bool bStatus = true;
            IWorkbook pWorkbook;
            int iRowIndex = 0;
            Dictionary<int, int> pClmWidth;
            ISheet pSheet;
            int iRowIndex3 = 0;
            Dictionary<int, int> pClmWidth3;
            ISheet pSheet3;

            // All three calculated collections are required; Childs and ChartImages are optional
            // and only add sheets.
            if (m_pExportData == null
                || m_pExportData.CalculatedRowsInput == null
                || m_pExportData.CalculatedColumnsInput == null
                || m_pExportData.CalculatedPoints == null)
                return -6;

            try
            {
                bStatus = true;
                pWorkbook = new XSSFWorkbook();
                // Styles are built before any sheet exists so the table helpers can apply them.
                ReportStyles.BuildStyles(ref pWorkbook, m_pExportData.CurrencyFormat);
                iRowIndex = 0;
                pClmWidth = new Dictionary<int, int>();
                pSheet = pWorkbook.CreateSheet(global::ExportStrategyAnalysisToExcel.Properties.Resources.Measures);
                // CreateTable advances iRowIndex past the rows it writes and fills pClmWidth; a
                // false result clears bStatus without stopping the export.
                bStatus &= SheetHelpers.CreateTable(ref pSheet, ref iRowIndex, 0, ref pClmWidth, m_pExportData, true, -1, -1);
                foreach (KeyValuePair<int, int> pKeyValue in pClmWidth)
                    pSheet.SetColumnWidth(pKeyValue.Key, pKeyValue.Value * 40);
                if (m_pExportData.Childs != null)
                {
                    iRowIndex3 = 0;
                    pClmWidth3 = new Dictionary<int, int>();
                    pSheet3 = pWorkbook.CreateSheet(global::ExportStrategyAnalysisToExcel.Properties.Resources.Children);
                    // Children are ordered by Title, then UnderlyingName; the null-conditional
                    // keys let null entries sort without throwing, and they are skipped below.
                    foreach (StrategyEvaluatorSimpleGridExportData child in m_pExportData.Childs.OrderBy(item => item?.Title).ThenBy(item => item?.UnderlyingName))
                    {
                        if (child != null)
                            bStatus &= SheetHelpers.CreateTable(ref pSheet3, ref iRowIndex3, 0, ref pClmWidth3, child, true, -1, -1);
                        // Two blank rows follow every child, null ones included: if CreateTable
                        // leaves iRowIndex3 at 10, rows 10 and 11 stay empty and the next table
                        // starts at 12.
                        pSheet3.CreateRow(iRowIndex3++);
                            pSheet3.CreateRow(iRowIndex3++);
                    }
                    // The Monte Carlo info table is appended once, below all child tables on the
                    // same sheet.
                    bStatus &= SheetHelpers.CreateInfoTable(ref pSheet3, ref iRowIndex3, 0, ref pClmWidth3, m_pExportData.MontecarloMaxProfitChange, m_pExportData.MontecarloMaxRiskChange, m_pExportData.CurrencyFormat);
                    foreach (KeyValuePair<int, int> pKeyValue in pClmWidth3)
                        pSheet3.SetColumnWidth(pKeyValue.Key, pKeyValue.Value * 40);
                }
                if (m_pExportData.Childs != null)
                {
                    // Row index and widths start over because this is a new sheet holding the
                    // unscaled variants.
                    iRowIndex3 = 0;
                    pClmWidth3 = new Dictionary<int, int>();
                    pSheet3 = pWorkbook.CreateSheet(global::ExportStrategyAnalysisToExcel.Properties.Resources.UnderlyingChildren);
                    foreach (StrategyEvaluatorSimpleGridExportData child in m_pExportData.Childs.OrderBy(item => item?.Title).ThenBy(item => item?.UnderlyingName))
                    {
                        // Children without an UnScaled variant are skipped and get no spacer rows.
                        if (child is StrategyEvaluatorSimpleGridExportData 
                            && child.UnScaled != null)
                        {
                            bStatus &= SheetHelpers.CreateTable(ref pSheet3, ref iRowIndex3, 0, ref pClmWidth3, child.UnScaled, true, -1, -1);
                            pSheet3.CreateRow(iRowIndex3++);
                            pSheet3.CreateRow(iRowIndex3++);
                        }
                    }
                    foreach (KeyValuePair<int, int> pKeyValue in pClmWidth3)
                        pSheet3.SetColumnWidth(pKeyValue.Key, pKeyValue.Value * 40);
                }
                // With an ordered selection, chart sheets follow that order and cover only
                // measures whose image file passes the check; otherwise every dictionary entry is
                // written in enumeration order.
                if (m_pExportData.ChartImages != null && m_pExportData.SelectedOutputsOrdered != null)
                {
                    foreach (AnalysisMeasureType aType in m_pExportData.SelectedOutputsOrdered)
                    {
                        if (!m_pExportData.ChartImages.TryGetValue(aType, out string strChartImageFile))
                            strChartImageFile = string.Empty;
                        if (!IsMissingFile<string>(strChartImageFile, 'ė', 'ũ'))
                        {
                            WriteImageAsSheet(pWorkbook, aType, strChartImageFile);
                        }
                    }
                }
                else if (m_pExportData.ChartImages != null)
                {
                    foreach (var chart in m_pExportData.ChartImages)
                    {
                        WriteImageAsSheet(pWorkbook, chart.Key, chart.Value);
                    }
                }

                // The stream is disposed right after the workbook is written, which completes the
                // file before bStatus is reported.
                using (Stream file = global::ExportStrategyAnalysisToExcel.Properties.Resources.CreateFile<string>(pFilename, 146, '\u0092'))
                    pWorkbook.Write(file);
                return bStatus ? 0 : -7;
            }
            catch
            {
                return -8;
            }
        }

        /// <summary>
        /// Reads the whole image file into memory to measure it, then anchors it at the sheet's
        /// top-left cell. Every exception is swallowed so one bad chart cannot stop the export, but
        /// a sheet created before the failure stays in the workbook, empty.
        /// </summary>
        private static void WriteImageAsSheet(IWorkbook pWorkbook, AnalysisMeasureType type, string chart)
        {

            try
            {
                // Two file checks with different key pairs guard the read, and either can end the
                // method before a sheet is created.
                if (IsMissingFile<string>(chart, 'ɝ', 'ȣ'))
                    return;
                if (!IsMissingFile<string>(chart, '³', 'Ì'))
                    return;
                if (pWorkbook == null)
                    return;
                var pSheet = pWorkbook.CreateSheet(GetMeasureName(type, 690, '˗'));
                if (pSheet == null)
                    return;
                var drawing = pSheet.CreateDrawingPatriarch();
                if (drawing == null)
                    return;

                int width = 0, height = 0; 
                byte[] bytes;
                using (Stream stream = new FileStream(chart, FileMode.Open, FileAccess.Read))
                {
                    bytes = new byte[ResourceHelpers.GetStreamLength<Stream>(stream as FileStream, '˲', 652)];
                    SheetHelpers.ReadStream<Stream>(stream as FileStream, bytes, 0, (int)ResourceHelpers.GetStreamLength<Stream>(stream as FileStream, 'Σ', 989), 560, 520);
                    using (System.Drawing.Image image = LoadImage<Stream>(new System.IO.MemoryStream(bytes), 196, 137))
                    {
                        width = SheetHelpers.GetImageSize<System.Drawing.Image>(image, 'ƚ', 496);
                        height = image.Height;
                    }
                }
                // The picture is inserted only when both pixel dimensions are positive; they are
                // converted to points first.
                if (width >= 1 && height >= 1)
                {
                    PictureInserter.InsertPicture(0, 0, pSheet, drawing, chart, ColumnWidthConverter.PixelsToPoints(width), ColumnWidthConverter.PixelsToPoints(height), 7);
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Selector (a ^ b) - 126: 0 tests the name for null or empty, 1 returns true when the file
        /// exists, and any other value returns false.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool IsMissingFile<T0>(T0 fileName, char a, char b) where T0 : class
        {
            switch ((a ^ b) - 126)
            {
                case 0:
                    return string.IsNullOrEmpty((string)(object)fileName);
                case 1:
                    return System.IO.File.Exists((string)(object)fileName);
                default:
                    return false;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Globalization.CultureInfo GetCulture(char fct, short aaa)
        {
            // Returns the invariant culture when the selector is zero, otherwise null.
            return (aaa ^ fct) - 102 == 0 ? System.Globalization.CultureInfo.InvariantCulture : null;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsValidValue(double d, short nMax, short a)
        {
            // Selector 0 applies the price validity check, 1 tests for NaN, 2 tests for infinity,
            // and any other value accepts every number.
            switch ((a ^ nMax) - 22)
            {
                case 0:
                    return calneVo.Extensions.IsValidPrice(d);
                case 1:
                    return Double.IsNaN(d);
                case 2:
                    return Double.IsInfinity(d);
                default:
                    return true;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyVisualStyles(int b, short aaa)
        {
            if ((aaa ^ b) - 114 == 0)
                System.Windows.Forms.Application.EnableVisualStyles();
        }

        [System.Security.SecuritySafeCritical]
        internal static string FormatDate<T0>(ref DateTime testDate, T0 format, char b, char a) where T0 : class
        {
            // Formats the date with the given format string when the selector is zero, otherwise
            // returns null.
            return (a ^ b) - 113 == 0 ? testDate.ToString((string)(object)format) : null;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetMeasureName(AnalysisMeasureType type, short b, char a)
        {
            // Returns the display text for the measure when the selector is zero, otherwise null;
            // WriteImageAsSheet uses this text as the sheet name.
            return (b ^ a) - 101 == 0 ? AnalysisPointData.GetAnalysisMeasureString(type) : null;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Image LoadImage<T>(T thisStream, short aaa, short c) where T : System.IO.Stream
        {
            System.Drawing.Image ChartAsImage = null;
            // The image is decoded only when the selector is zero; otherwise null is returned and
            // the stream is left unread.
            if ((aaa ^ c) - 77 == 0)
                ChartAsImage = System.Drawing.Image.FromStream(thisStream);
            return ChartAsImage;
        }
    }
}
