using DataFeed;
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
    /// <summary>
    /// Binary serialization extensions for the volatility chart data and
    /// shared helpers that apply chart, grid and control settings.
    /// </summary>
    internal static partial class SerializationExtensions
    {
        static SerializationExtensions()
        {
            // Runs once, before the first use of any member of this class, so the resolver is
            // registered before any extension here executes.
            UiPropertyHelpers.RegisterResourceResolver();
        }

        /// <summary>
        /// Writes the block payload.
        /// </summary>
        /// <param name="d">Destination (`this`).</param>
        /// <param name="m">Value to store.</param>
        internal static void WriteStrikeSkewChartData(this System.IO.BinaryWriter d, IxroLio.Volatility.Classes.TStrikeSkewChartData m)
        {
            if (d == null)
            {
                return;
            }
            // Same layout as the skew writer: a lone true flag for null, otherwise a false flag
            // followed by the payload.
            if (m == null)
            {
                ColorPickerForm.WriteFlag(d, true, 424, '\u0192');
                return;
            }
            ColorPickerForm.WriteFlag(d, false, 554, '\u0210');
            m.SaveBinaryWriter(d);
        }

        /// <summary>
        /// Reads the block payload.
        /// </summary>
        /// <param name="d">Source (`this`).</param>
        /// <returns>The stored value, or null when none was written.</returns>
        internal static IxroLio.Volatility.Classes.TStrikeSkewChartData ReadStrikeSkewChartData(this System.IO.BinaryReader d)
        {
            if (d == null)
            {
                return null;
            }
            // A true flag marks a null that was written without payload; reading on would consume
            // the following block.
            if (IxroLio.Volatility.Controls.VolatilityViewSettings.ReadBooleanValue(d, 483, 472))
            {
                return null;
            }
            return IxroLio.Volatility.Classes.TStrikeSkewChartData.ReadBinaryReader(d);
        }

        /// <summary>
        /// Returns the series collection of the chart.
        /// </summary>
        /// <param name="d">Chart instance.</param>
        /// <returns>Chart series collection.</returns>
        internal static System.Windows.Forms.DataVisualization.Charting.SeriesCollection GetSeriesCollection<T0>(T0 d, int m, short @as) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            return d.Series;
        }

        /// <summary>
        /// Resolves the message code from the window message structure.
        /// </summary>
        /// <param name="d">Current window message.</param>
        /// <returns>Current message code.</returns>
        internal static int GetMessageCode(ref System.Windows.Forms.Message d, int m, short @as)
        {
            return d.Msg;
        }

        /// <summary>
        /// Sets the thread safe boolean.
        /// </summary>
        /// <param name="d">The thread safe boolean.</param>
        /// <param name="m">Value to set.</param>
        /// <returns>Result of the set operation.</returns>
        internal static bool SetThreadSafeFlag<T0>(T0 d, bool m, int @as, int br) where T0 : calneVo.ThreadSafeBool
        {
            return d.Set(m);
        }

        /// <summary>
        /// Returns the marker border width of the chart point.
        /// </summary>
        /// <param name="d">Chart point properties.</param>
        /// <returns>Marker border width.</returns>
        internal static int GetMarkerBorderWidth<T0>(T0 d, int m, char @as) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            return d.MarkerBorderWidth;
        }

        /// <summary>
        /// Applies the shared metro style to the range slider.
        /// </summary>
        /// <param name="d">Range slider to style.</param>
        internal static void ApplyMetroStyle<T0>(T0 d, char m, int @as) where T0 : Nevron.UI.WinForm.Controls.NHRangeSlider
        {
            beeUI.UIStyler.SetMetroStyle(d);
        }

        /// <summary>
        /// Attaches a paint handler to the control.
        /// </summary>
        /// <param name="d">Control to paint.</param>
        /// <param name="m">Paint event handler.</param>
        internal static void AttachPaintHandler<T0, T1>(T1 d, T0 m, int @as, char br) where T0 : System.Delegate where T1 : System.Windows.Forms.Control
        {
            // A delegate that is not a PaintEventHandler becomes null through the cast, and adding
            // null to the event leaves the handler list unchanged.
            d.Paint += m as System.Windows.Forms.PaintEventHandler;
        }

        /// <summary>
        /// Retrieves the grid cell of the given column.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0, T1>(T0 d, T1 m, short @as, int br) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellCollection where T1 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            // The indexer result is cast with as, so a cell of another type comes back as null
            // rather than throwing.
            return d[m] as DevComponents.DotNetBar.SuperGrid.GridCell;
        }

        /// <summary>
        /// Resets the highlight of the price grid cell.
        /// </summary>
        internal static void ResetHighlight<T0>(T0 d, int m, short @as) where T0 : beeUI.PriceGridCell
        {
            d.TestResetHighligh();
        }

        /// <summary>
        /// Retrieves a metric of the rectangle selected by the key.
        /// </summary>
        /// <param name="d">Current rectangle.</param>
        /// <returns>Height or left edge of the rectangle.</returns>
        internal static int GetRectangleMetric(ref System.Drawing.Rectangle d, char m, short @as)
        {
            // The key is the XOR of the two trailing arguments minus 65: zero selects the height,
            // one the left edge, and any other key yields a fixed 7 rather than a rectangle value.
            switch ((@as ^ m) - 65)
            {
                case 0:
                    return d.Height;
                case 1:
                    return d.Left;
                default:
                    return 7;
            }
        }

        /// <summary>
        /// Returns the smaller of two values.
        /// </summary>
        /// <param name="d">First value.</param>
        /// <param name="m">Second value.</param>
        /// <returns>Computed result.</returns>
        internal static int GetMinimumValue(int d, int m, short @as, short br)
        {
            // Plain Math.Min on two ints; the remaining arguments are not used.
            return System.Math.Min(d, m);
        }

        /// <summary>
        /// Retrieves the control that owns the given window handle.
        /// </summary>
        /// <param name="d">Window handle.</param>
        /// <returns>Matching control.</returns>
        internal static System.Windows.Forms.Control GetControlFromHandle(System.IntPtr d, short m, short @as)
        {
            // Returns null when the handle does not belong to a control created in this process.
            return System.Windows.Forms.Control.FromHandle(d);
        }

        /// <summary>
        ///  Sets the chart auto fit style.
        /// </summary>
        /// <param name="d">The axis.</param>
        /// <param name="m">The auto fit style.</param>
        internal static void SetAxisLabelAutoFit<T0>(T0 d, System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles m, short @as, char br) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            d.LabelAutoFitStyle = m;
        }

        /// <summary>
        /// Applies the border dash style to the chart element.
        /// </summary>
        /// <param name="d">Chart element properties.</param>
        /// <param name="m">New style to apply.</param>
        internal static void SetBorderDashStyle<T0>(T0 d, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle m, int @as, short br) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            d.BorderDashStyle = m;
        }

        /// <summary>
        /// Retrieves the identifier of the symbol selection.
        /// </summary>
        /// <param name="d">Symbol selection.</param>
        /// <returns>Symbol identifier.</returns>
        internal static string GetSymbolIdentifier<T0>(T0 d, int m, int @as) where T0 : DataFeed.SymbolSelection
        {
            return d.Identifier;
        }

        /// <summary>
        /// Retrieves the option chain elements for the given expiry and strike.
        /// </summary>
        /// <param name="d">Option chain.</param>
        internal static void LoadOptionChainElements<T0, T1>(T1 d, T0 m, System.DateTime @as, double br, ref DataFeed.OptionChainElement bw, ref DataFeed.OptionChainElement by, short de, int df) where T0 : class where T1 : DataFeed.OptionChain
        {
            // Both elements are taken as out values, so whatever the caller passed in is
            // overwritten; a non-string key reaches the chain as null.
            d.GetElements(m as string, @as, br, out bw, out by);
        }

        /// <summary>
        /// Retrieves the series symbol size of the legend cell.
        /// </summary>
        /// <param name="d">Legend cell.</param>
        /// <returns>Series symbol size.</returns>
        internal static System.Drawing.Size GetSeriesSymbolSize<T0>(T0 d, int m, char @as) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendCell
        {
            return d.SeriesSymbolSize;
        }

        /// <summary>
        /// Reads bytes from the stream.
        /// </summary>
        /// <param name="d">Source stream.</param>
        /// <returns>Number of bytes read.</returns>
        internal static int ReadBytes<T0>(T0 d, byte[] m, int @as, int br, short bw, int by) where T0 : System.IO.Stream
        {
            // Stream.Read may return fewer bytes than asked for, and zero at the end of the
            // stream, so callers must loop to fill the buffer.
            return d.Read(m, @as, br);
        }

        /// <summary>
        /// Attaches a mouse down handler to the control.
        /// </summary>
        /// <param name="d">Target control.</param>
        /// <param name="m">Mouse event handler.</param>
        internal static void AttachMouseDownHandler<T0, T1>(T0 d, T1 m, char @as, int br) where T0 : System.Windows.Forms.Control where T1 : System.Delegate
        {
            // A delegate that is not a MouseEventHandler becomes null through the cast, and adding
            // null to the event leaves the handler list unchanged.
            d.MouseDown += m as System.Windows.Forms.MouseEventHandler;
        }

        /// <summary>
        /// Enables or disables the series.
        /// </summary>
        /// <param name="d">Chart series.</param>
        /// <param name="m">True to enable the series.</param>
        internal static void SetSeriesEnabled<T0>(T0 d, bool m, short @as, short br) where T0 : System.Windows.Forms.DataVisualization.Charting.Series
        {
            d.Enabled = m;
        }

        /// <summary>
        /// Writes the symbol selection to the binary writer.
        /// </summary>
        /// <param name="d"> BinaryWriter class </param>
        internal static void WriteSymbolSelection<T0, T1>(T1 d, T0 m, int @as, int br) where T0 : DataFeed.SymbolSelection where T1 : System.IO.BinaryWriter
        {
            d.Write(m);
        }

        /// <summary>
        /// Indicates whether the awaited task has completed.
        /// </summary>
        /// <param name="d">Task awaiter.</param>
        /// <returns>True when the task has completed.</returns>
        internal static bool IsAwaiterCompleted(ref System.Runtime.CompilerServices.TaskAwaiter d, int m, int @as)
        {
            // True once the task has finished, whether it succeeded, faulted or was cancelled.
            return d.IsCompleted;
        }

        /// <summary>
        /// Retrieves the control width.
        /// </summary>
        /// <param name="d">Primary input control.</param>
        /// <returns>Control width.</returns>
        internal static int GetControlWidth<T0>(T0 d, char m, int @as) where T0 : System.Windows.Forms.Control
        {
            return d.Width;
        }

        /// <summary>
        /// Retrieves the strategy context of the security.
        /// </summary>
        /// <param name="d">Security.</param>
        /// <returns>Strategy context.</returns>
        internal static galdaLio.Strategies.StrategyContext GetSecurityStrategy<T0>(T0 d, int m, short @as) where T0 : galdaLio.Security
        {
            return d.Strategy;
        }

        /// <summary>
        /// Combines three path parts.
        /// </summary>
        /// <param name="d">First part.</param>
        /// <param name="m">Second part.</param>
        /// <param name="as">Third part.</param>
        /// <returns>Combined path.</returns>
        internal static string CombinePaths<T0, T1, T2>(T0 d, T1 m, T2 @as, short br, short bw) where T0 : class where T1 : class where T2 : class
        {
            // Each part is cast with as, so a non-string part becomes null, and Path.Combine
            // throws on a null part; a rooted later part drops the parts before it.
            return System.IO.Path.Combine(d as string, m as string, @as as string);
        }

        /// <summary>
        /// Adds a sort on the given column to the grid panel.
        /// </summary>
        internal static void AddGridSort<T0, T1>(T1 d, T0 m, DevComponents.DotNetBar.SuperGrid.SortDirection @as, int br, char bw) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            d.AddSort(m, @as);
        }

        /// <summary>
        /// Writes the flag with volatile semantics.
        /// </summary>
        /// <param name="d">Flag to write.</param>
        /// <param name="m">New value.</param>
        internal static void WriteVolatileFlag(ref bool d, bool m, char @as, int br)
        {
            // Volatile.Write keeps earlier writes from being reordered after this store, so a
            // thread reading the flag with a volatile read sees the data set before it.
            System.Threading.Volatile.Write(ref d, m);
        }

        /// <summary>
        /// Sets the price type of the trigger levels calculator.
        /// </summary>
        internal static void SetPriceType<T0>(T0 d, IxroLio.Tools.TriggerLevelsCalculator.PriceTypeEnum m, int @as, short br) where T0 : IxroLio.Tools.TriggerLevelsCalculator
        {
            d.PriceType = m;
        }

        /// <summary>
        /// Sets the item tag.
        /// </summary>
        internal static void SetItemTag<T0, T1>(T1 d, T0 m, int @as, int br) where T1 : DevComponents.DotNetBar.BaseItem
        {
            d.Tag = m;
        }

        /// <summary>
        /// Sets the text color scheme part of the element style.
        /// </summary>
        internal static void SetTextColorSchemePart<T0>(T0 d, DevComponents.DotNetBar.eColorSchemePart m, char @as, short br) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            d.TextColorSchemePart = m;
        }

        /// <summary>
        /// Sets the text line alignment of the element style.
        /// </summary>
        /// <param name="d">Element style.</param>
        /// <param name="m">New alignment.</param>
        internal static void SetTextLineAlignment<T0>(T0 d, DevComponents.DotNetBar.eStyleTextAlignment m, int @as, int br) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            d.TextLineAlignment = m;
        }

        /// <summary>
        /// Sets the tab layout type of the super tab control.
        /// </summary>
        /// <param name="d">Super tab control.</param>
        /// <param name="m">New layout type.</param>
        internal static void SetTabLayoutType<T0>(T0 d, DevComponents.DotNetBar.eSuperTabLayoutType m, short @as, char br) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            d.TabLayoutType = m;
        }

        /// <summary>
        /// Sets the border or line color of the tree button style, selected by the key.
        /// </summary>
        /// <param name="d">Tree button style.</param>
        /// <param name="m">New color.</param>
        internal static void SetTreeButtonColors<T0>(T0 d, System.Drawing.Color m, short @as, int br) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle
        {
            // The key is the XOR of the two trailing arguments minus 73: zero sets the border
            // color, one sets the line color, and any other key changes nothing.
            switch ((@as ^ br) - 73)
            {
                case 0:
                    d.BorderColor = m;
                    break;
                case 1:
                    d.LineColor = m;
                    break;
            }
        }

        /// <summary>
        /// Holds the per-chart state while option volatility data loads: spot and current price,
        /// the strike list with its index map, strip lines, labels and actions queued until the
        /// data is ready.
        /// </summary>
        internal sealed class ChartLoadState
        {
            internal calneVo.ThreadSafeDouble SpotPrice;
            internal DataFeed.OptionChainTradingClassExpirySelection ExpirySelection;
            /// <summary>
            /// Plain field with no volatile access, so a reader on another thread is not guaranteed
            /// to see a fresh value without other synchronization.
            /// </summary>
            internal bool IsReady;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine LowerStripLine;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine UpperStripLine;
            internal beeUI.CrossHairHelper CrossHair;
            internal double CurrentPrice;
            internal galdaLio.Strategies.StrategyContext Strategy;
            /// <summary>
            /// A manual-reset event stays signalled until it is reset, so every thread waiting on
            /// it is released, not just one.
            /// </summary>
            internal System.Threading.ManualResetEvent DataReadyEvent;
            /// <summary>
            /// Maps a strike price to its index, so it should match the positions in Strikes.
            /// </summary>
            internal System.Collections.Generic.Dictionary<double, int> StrikeIndexes;
            internal System.Collections.Generic.List<double> Strikes;
            internal beeUI.HorizontalValueMarker PriceMarker;
            internal double MinValue;
            internal double MaxValue;
            internal System.DateTime ExpiryDate;
            /// <summary>
            /// Actions kept here wait to be run later, so the list order is the order they run in.
            /// </summary>
            internal System.Collections.Generic.List<System.Action> PendingActions;
            internal System.Drawing.Color LineColor;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Panel ChartPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label SpotLabel;
            internal System.Windows.Forms.Label StrikeLabel;
            internal System.Windows.Forms.Label VolatilityLabel;
            internal System.Windows.Forms.PictureBox LogoBox;
            internal System.Windows.Forms.ToolStripMenuItem ContextMenuItem;

            internal ChartLoadState()
            {
            }
        }
    }
}
