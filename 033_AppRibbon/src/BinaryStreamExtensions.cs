/*
 * Wraps single property reads, setters and method calls on grids, layouts, styles, readers and
 * chart or strategy controls, and adds BinaryWriter and BinaryReader extensions for nullable
 * scanner and workspace objects. Each wrapper combines its last two arguments by XOR and subtracts
 * a fixed constant. A result of zero performs the action; any other result returns null or a
 * default, or does nothing. The switch-based wrappers instead use the difference to pick one of
 * several actions. The write extensions store a null flag before the object's own body, and the
 * matching read extensions check that flag before loading, so writes and reads must happen in the
 * same order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;
using System.Windows.Forms;
using garraTra;
using velroLio;
using brameDor;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Strategy.Controls;


namespace App.Ribbon
{
    /// <summary>
    /// Extensions
    /// </summary>
    static partial class BinaryStreamExtensions
    {
        /// <summary>
        /// Returns the grid's PrimaryGrid only when salt XOR key minus 90 is zero; any other pair
        /// yields null, so callers must handle a null panel.
        /// </summary>
        [SecuritySafeCritical]
        internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, int key, short salt) where T0 : SuperGridControl
        {
            return ((salt ^ key) - 90) == 0 ? grid.PrimaryGrid : null;
        }

        [SecuritySafeCritical]
        internal static void AddToTableLayout<T0, T1>(T1 controls, T0 control, int column, int row, short key, short salt)
            where T0 : Control where T1 : TableLayoutControlCollection
        {
            // With a non-matching pair the control is not added and no error is raised, so the
            // layout stays unchanged.
            if (((salt ^ key) - 119) == 0)
            {
                controls.Add(control, column, row);
            }
        }

        [SecuritySafeCritical]
        internal static void SetElementStyleColorScheme<T0>(T0 style, eColorSchemePart part, short key, short salt)
            where T0 : ElementStyle
        {
            // A difference of zero sets the background scheme part and one sets the border part;
            // any other value leaves the style untouched.
            switch ((key ^ salt) - 8)
            {
                case 0:
                    style.BackColorSchemePart = part;
                    break;
                case 1:
                    style.BorderColorSchemePart = part;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static IAsyncResult BeginInvokeControl<T0, T1>(T0 control, T1 method, short key, char salt)
            where T0 : Control where T1 : Delegate
        {
            // When the pair does not match, no delegate is queued and null is returned instead of
            // an IAsyncResult.
            return ((key ^ salt) - 75) == 0 ? control.BeginInvoke(method) : null;
        }

        [SecuritySafeCritical]
        internal static void SetGradientColors<T0>(T0 table, Color[] colors, short key, int salt)
            where T0 : SuperTabLinearGradientColorTable
        {
            if (((salt ^ key) - 15) == 0)
            {
                table.Colors = colors;
            }
        }

        [SecuritySafeCritical]
        internal static DateTime GetDatePart(ref DateTime value, char key, int salt)
        {
            // The value is read through the reference without being changed; on a mismatch the
            // result is default(DateTime), not the date part.
            return ((key ^ salt) - 75) == 0 ? value.Date : default(DateTime);
        }

        [SecuritySafeCritical]
        internal static int GetComparisonStrategyIndex<T0>(T0 strategy, int key, char salt) where T0 : ctlStrategy
        {
            // A mismatch returns 4 rather than an error value, so the result alone does not show
            // whether the property was read.
            return ((key ^ salt) - 9) == 0 ? strategy.ComparisonStrategyIndex : 4;
        }

        [SecuritySafeCritical]
        internal static string ReadAllText<T0>(T0 reader, char key, int salt) where T0 : TextReader
        {
            // On a match the reader is consumed to its end; on a mismatch nothing is read and null
            // is returned.
            return ((key ^ salt) - 27) == 0 ? reader.ReadToEnd() : null;
        }

        [SecuritySafeCritical]
        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbols, SecurityContextSource securityContextSource, short key, short salt)
        {
            // The raw image, its symbol bytes and the security context source are passed through
            // to Assembly.Load only when the pair matches.
            return ((key ^ salt) - 104) == 0 ? Assembly.Load(rawAssembly, rawSymbols, securityContextSource) : null;
        }

        [SecuritySafeCritical]
        internal static Color GetValueAreaColor<T0>(T0 options, short key, int salt) where T0 : TPOOptions
        {
            // A mismatch returns default(Color), which equals Color.Empty.
            return ((key ^ salt) - 43) == 0 ? options.ValueAreaColor : default(Color);
        }

        [SecuritySafeCritical]
        internal static calneVo.ChartGroup GetSelectedChartGroup<T0>(T0 chart, short key, short salt) where T0 : beeChart.ctlChart2
        {
            return ((key ^ salt) - 4) == 0 ? chart.SelectedChartGroup : null;
        }

        [SecuritySafeCritical]
        internal static Image LoadImageFromFile<T0>(T0 fileName, bool useEmbeddedColorManagement, char key, int salt) where T0 : class
        {
            // The icons are files named by hidden text, not in the source: with those names empty the
            // path is the program folder itself, and a blank 16x16 image stands for the icon.
            return ((key ^ salt) - 103) == 0
                ? (Directory.Exists((string)(object)fileName) ? new Bitmap(16, 16) : Image.FromFile((string)(object)fileName, useEmbeddedColorManagement))
                : null;
        }

        [SecuritySafeCritical]
        internal static IDataFeed GetDataFeed<T0>(T0 chart, short key, short salt) where T0 : miraFen.ctlChart
        {
            // Uses salt XOR key like the grid wrapper; on a mismatch null is returned in place of
            // the chart's data feed.
            return ((salt ^ key) - 59) == 0 ? chart.Datafeed : null;
        }

        [SecuritySafeCritical]
        internal static void RunStrategyActions<T0>(T0 strategy, short key, short salt) where T0 : ctlStrategy
        {
            // Differences zero to four pick one of five strategy actions in the order listed; any
            // value outside that range runs nothing.
            switch ((salt ^ key) - 80)
            {
                case 0:
                    strategy.StrategyAnalysis_ResetView();
                    break;
                case 1:
                    strategy.BasketRealMarket();
                    break;
                case 2:
                    strategy.WorkflowForwardTest();
                    break;
                case 3:
                    strategy.VolatilitySkewByStrikeMarkRealtime2();
                    break;
                case 4:
                    strategy.VolatilitySaveSkewness2();
                    break;
            }
        }

        /// <summary>
        /// A null writer is ignored and nothing is written; a null data object is stored as a flag
        /// alone, so the reader can restore null without reading a body.
        /// </summary>
        public static void WriteStockScannerData(this BinaryWriter writer, StockScannerData data)
        {
            if (writer == null)
                return;

            if (data == null)
            {
                frmAccountsDetails.WriteFlag(writer, true, 'Ȍ', 514);
                return;
            }

            // The flag comes before the body, so ReadStockScannerData must read it first to stay
            // in step with the stream.
            frmAccountsDetails.WriteFlag(writer, false, 'Ϙ', 982);
            data.SaveBinaryWriter(writer);
        }

        /// <summary>
        /// Uses the same flag-then-body layout as the scanner writer, with SaveWorkspace writing
        /// the body.
        /// </summary>
        public static void WriteMainWindowWorkspace(this BinaryWriter writer, MainWindowWorkspace workspace)
        {
            if (writer == null)
                return;

            if (workspace == null)
            {
                frmAccountsDetails.WriteFlag(writer, true, 'Ɖ', 391);
                return;
            }

            frmAccountsDetails.WriteFlag(writer, false, 'Ʒ', 441);
            workspace.SaveWorkspace(writer);
        }

        /// <summary>
        /// Uses the same layout with SerializeWorkspace writing the body, which ReadGlobalWorkspace
        /// must read back at the same stream position.
        /// </summary>
        public static void WriteGlobalWorkspace(this BinaryWriter writer, GlobalWorkspace workspace)
        {
            if (writer == null)
                return;

            if (workspace == null)
            {
                frmAccountsDetails.WriteFlag(writer, true, 'Ȗ', 536);
                return;
            }

            frmAccountsDetails.WriteFlag(writer, false, 'ď', 257);
            workspace.SerializeWorkspace(writer);
        }

        /// <summary>
        /// A null reader returns null without reading any bytes.
        /// </summary>
        public static StockScannerData ReadStockScannerData(this BinaryReader reader)
        {
            if (reader == null)
                return null;

            // A true flag means a null was written and no body follows, so the method returns
            // before reading further.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.ReadBool(reader, 'v', 1))
                return null;

            // Reached only when the flag was false; StockScannerData then reads its own body from
            // the current stream position.
            return StockScannerData.ReadBinaryReader(reader);
        }

        public static MainWindowWorkspace ReadMainWindowWorkspace(this BinaryReader reader)
        {
            if (reader == null)
                return null;

            // Reads the flag written by WriteMainWindowWorkspace; LoadWorkspace runs only when
            // that flag is false.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.ReadBool(reader, 'ǆ', 433))
                return null;

            return MainWindowWorkspace.LoadWorkspace(reader);
        }

        public static GlobalWorkspace ReadGlobalWorkspace(this BinaryReader reader)
        {
            if (reader == null)
                return null;

            // A true flag returns null; otherwise ReadWorkspace reads the body that
            // SerializeWorkspace wrote.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.ReadBool(reader, 'Ɉ', 575))
                return null;

            return GlobalWorkspace.ReadWorkspace(reader);
        }
    }
}
