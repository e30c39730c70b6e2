/*
 * A static helper class with no state of its own. Six writer methods store forward curve and
 * generator curve objects in a binary stream, each behind a one-byte null flag, and six matching
 * reader methods turn that flag back into either null or a call to the type's own
 * ReadBinaryReader. The other methods are thin wrappers that read or set a single property, or
 * make a single call, on WinForms, chart, DotNetBar, grid and strategy objects, and take trailing
 * key arguments. In several wrappers, the XOR of the two keys minus a fixed offset chooses which
 * property is set or which value is returned. A key pair that falls outside the listed cases
 * changes nothing. GridHost is a nested holder that groups a panel, a grid and two columns with
 * two flags.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using beeTheoreticalsUI.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow;
using IxroLio.Workflow.Diagram;
using PrinoTec.EasyScript;

namespace App.ForwardCurves
{
    /// <summary>
    /// The class has no fields, so its methods can be called in any order from any caller. The one
    /// order the code requires is on a stream: each Read call must come at the same position, and
    /// for the same type, as the Write call that produced the data.
    /// </summary>
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Stores the item as a flag followed by a payload. False means an item follows and its own
        /// SaveBinaryWriter writes the payload; true means null and nothing follows.
        /// ReadGeneratorCurveItem reverses this, so the flag value is tied to that reader and
        /// cannot be flipped in one method alone.
        /// </summary>
        public static void WriteGeneratorCurveItem(this BinaryWriter writer, IxroLio.WhatIf.GeneratorCurveItemData item)
        {
            // With a null writer the method returns at once and nothing, not even the flag,
            // reaches any stream.
            if (writer != null)
            {
                if (item != null)
                {
                    // The flag is written before the payload so that a reader can decide from one
                    // byte whether to call ReadBinaryReader at all.
                    writer.Write(false);
                    item.SaveBinaryWriter(writer);
                }
                else
                {
                    // BinaryWriter stores true as a single byte of value 1. A null item therefore
                    // costs exactly one byte, and the matching reader returns null after consuming
                    // only that byte.
                    writer.Write(true);
                }
            }
        }

        /// <summary>
        /// Uses the same flag-then-payload layout as WriteGeneratorCurveItem and pairs with
        /// ReadGeneratorCurveSegment.
        /// </summary>
        public static void WriteGeneratorCurveSegment(this BinaryWriter writer, IxroLio.WhatIf.GeneratorCurveSegment segment)
        {
            if (writer != null)
            {
                if (segment != null)
                {
                    writer.Write(false);
                    segment.SaveBinaryWriter(writer);
                }
                else
                {
                    writer.Write(true);
                }
            }
        }

        /// <summary>
        /// Uses the same null flag layout and pairs with ReadGeneratorCurve. Any change to
        /// GeneratorCurve.SaveBinaryWriter must be matched in GeneratorCurve.ReadBinaryReader, or
        /// every value read after it shifts.
        /// </summary>
        public static void WriteGeneratorCurve(this BinaryWriter writer, IxroLio.WhatIf.GeneratorCurve curve)
        {
            if (writer != null)
            {
                if (curve != null)
                {
                    writer.Write(false);
                    curve.SaveBinaryWriter(writer);
                }
                else
                {
                    writer.Write(true);
                }
            }
        }

        /// <summary>
        /// Uses the same null flag layout and pairs with ReadForwardCurveSegment.
        /// </summary>
        public static void WriteForwardCurveSegment(this BinaryWriter writer, IxroLio.WhatIf.ForwardCurveSegment segment)
        {
            if (writer != null)
            {
                if (segment != null)
                {
                    writer.Write(false);
                    segment.SaveBinaryWriter(writer);
                }
                else
                {
                    writer.Write(true);
                }
            }
        }

        /// <summary>
        /// Uses the same null flag layout and pairs with ReadForwardCurveItem.
        /// </summary>
        public static void WriteForwardCurveItem(this BinaryWriter writer, IxroLio.WhatIf.ForwardCurveItemData item)
        {
            if (writer != null)
            {
                if (item != null)
                {
                    writer.Write(false);
                    item.SaveBinaryWriter(writer);
                }
                else
                {
                    writer.Write(true);
                }
            }
        }

        /// <summary>
        /// Uses the same null flag layout and pairs with ReadForwardCurve.
        /// </summary>
        public static void WriteForwardCurve(this BinaryWriter writer, IxroLio.WhatIf.ForwardCurve curve)
        {
            if (writer != null)
            {
                if (curve != null)
                {
                    writer.Write(false);
                    curve.SaveBinaryWriter(writer);
                }
                else
                {
                    writer.Write(true);
                }
            }
        }

        /// <summary>
        /// Reads the flag that WriteGeneratorCurveItem wrote. True yields null; false passes the
        /// stream, now positioned at the payload, to GeneratorCurveItemData.ReadBinaryReader. If
        /// the stream is already at its end, ReadBoolean throws EndOfStreamException instead of
        /// returning null.
        /// </summary>
        public static IxroLio.WhatIf.GeneratorCurveItemData ReadGeneratorCurveItem(this BinaryReader reader)
        {
            // The null test comes first, and || short-circuits. A null reader therefore returns
            // null without touching any stream, and the flag byte is consumed only when a reader
            // exists.
            if (reader == null || reader.ReadBoolean())
            {
                return null;
            }
            return IxroLio.WhatIf.GeneratorCurveItemData.ReadBinaryReader(reader);
        }

        /// <summary>
        /// Reverses WriteGeneratorCurveSegment. A true flag returns null after reading one byte; a
        /// false flag returns the result of GeneratorCurveSegment.ReadBinaryReader.
        /// </summary>
        public static IxroLio.WhatIf.GeneratorCurveSegment ReadGeneratorCurveSegment(this BinaryReader reader)
        {
            if (reader == null || reader.ReadBoolean())
            {
                return null;
            }
            return IxroLio.WhatIf.GeneratorCurveSegment.ReadBinaryReader(reader);
        }

        /// <summary>
        /// Reverses WriteGeneratorCurve. Calling it where a different Write method put its data
        /// reads the wrong payload type, because the flag byte is the same for all six pairs.
        /// </summary>
        public static IxroLio.WhatIf.GeneratorCurve ReadGeneratorCurve(this BinaryReader reader)
        {
            if (reader == null || reader.ReadBoolean())
            {
                return null;
            }
            return IxroLio.WhatIf.GeneratorCurve.ReadBinaryReader(reader);
        }

        /// <summary>
        /// Reverses WriteForwardCurveSegment with the same flag test.
        /// </summary>
        public static IxroLio.WhatIf.ForwardCurveSegment ReadForwardCurveSegment(this BinaryReader reader)
        {
            if (reader == null || reader.ReadBoolean())
            {
                return null;
            }
            return IxroLio.WhatIf.ForwardCurveSegment.ReadBinaryReader(reader);
        }

        /// <summary>
        /// Reverses WriteForwardCurveItem with the same flag test.
        /// </summary>
        public static IxroLio.WhatIf.ForwardCurveItemData ReadForwardCurveItem(this BinaryReader reader)
        {
            if (reader == null || reader.ReadBoolean())
            {
                return null;
            }
            return IxroLio.WhatIf.ForwardCurveItemData.ReadBinaryReader(reader);
        }

        /// <summary>
        /// Reverses WriteForwardCurve. For a stream holding just a null curve, the single byte 1 is
        /// read as true and null is returned.
        /// </summary>
        public static IxroLio.WhatIf.ForwardCurve ReadForwardCurve(this BinaryReader reader)
        {
            if (reader == null || reader.ReadBoolean())
            {
                return null;
            }
            return IxroLio.WhatIf.ForwardCurve.ReadBinaryReader(reader);
        }

        internal static string GetItemName<T>(T item, char key1, char key2) where T : WorkflowItem
        {
            return item.Name;
        }

        internal static StrategyExtension FindStrategyExtension<T, TType>(T strategy, TType extensionType, char key1, short key2) where T : StrategyContext where TType : Type
        {
            return strategy.FindExtension(extensionType);
        }

        internal static WorkflowManager GetWorkflowManager<T>(T extension, short key1, short key2) where T : WorkflowExtension
        {
            return extension.Manager;
        }

        internal static Control.ControlCollection GetChildControls<T>(T control, char key1, char key2) where T : Control
        {
            return control.Controls;
        }

        /// <summary>
        /// The value (key2 ^ key1) - 26 picks one of six GridPanel flags to receive value. For
        /// example, key1 = 3 and key2 = 25 give 3 ^ 25 = 26 and case 0, which sets AllowEdit. Any
        /// result below 0 or above 5 leaves the panel unchanged.
        /// </summary>
        internal static void ApplyGridPanelOptions<T>(T panel, bool value, short key1, int key2) where T : GridPanel
        {
            switch ((key2 ^ key1) - 26)
            {
                case 0:
                    panel.AllowEdit = value;
                    break;
                case 1:
                    panel.AllowRowHeaderResize = value;
                    break;
                case 2:
                    panel.AllowRowResize = value;
                    break;
                case 3:
                    panel.MultiSelect = value;
                    break;
                case 4:
                    panel.ShowDropShadow = value;
                    break;
                case 5:
                    panel.ShowRowGridIndex = value;
                    break;
            }
        }

        internal static Guid GetWorkflowItemId<T>(T item, int key1, int key2) where T : WorkflowItem
        {
            return item.ID;
        }

        internal static GridCellCollection GetGridRowCells<T>(T row, char key1, int key2) where T : GridRow
        {
            return row.Cells;
        }

        /// <summary>
        /// Chooses a colour by (index ^ key) - 29. For example, index 30 with key 3 gives 30 ^ 3 =
        /// 29 and case 0, PaleGreen. Case 5 returns SystemColors.ControlText, which follows the
        /// Windows colour settings rather than a fixed value. Any unlisted result returns
        /// Color.Empty, which callers can detect with IsEmpty.
        /// </summary>
        internal static Color GetIndicatorColor(int index, char key)
        {
            switch ((index ^ key) - 29)
            {
                case 0:
                    return Color.PaleGreen;
                case 1:
                    return Color.Green;
                case 2:
                    return Color.Lime;
                case 3:
                    return Color.White;
                case 4:
                    return Color.MediumAquamarine;
                case 5:
                    return SystemColors.ControlText;
                default:
                    return Color.Empty;
            }
        }

        internal static void SetVisualStyleTextColor<T>(T style, Color color, short key1, char key2) where T : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            style.TextColor = color;
        }

        /// <summary>
        /// Only two results are handled: offset 28 plus 0 sets FillColor1 and plus 1 sets
        /// FillColor2. To give a node both gradient colours, the method must be called twice with
        /// two key pairs.
        /// </summary>
        internal static void SetRhomboidFillColors<T>(T node, Color color, char key1, int key2) where T : RhomboidNode
        {
            switch ((key2 ^ key1) - 28)
            {
                case 0:
                    node.FillColor1 = color;
                    break;
                case 1:
                    node.FillColor2 = color;
                    break;
            }
        }

        /// <summary>
        /// Uses (key2 ^ key1) - 48; for example, key1 = '0' (48) and key2 = 3 give 51 - 48 = 3,
        /// which calls Update. Cases 0 and 1 both call SuspendLayout, and layout then stays
        /// suspended until ResumeLayout is called on the same control. CreateControl forces the
        /// handle and child controls to be created, Update paints pending invalid areas at once,
        /// and BringToFront moves the control to the top of its parent's z-order.
        /// </summary>
        internal static void PrepareControlForDisplay<T>(T control, char key1, int key2) where T : Control
        {
            switch ((key2 ^ key1) - 48)
            {
                case 0:
                case 1:
                    control.SuspendLayout();
                    break;
                case 2:
                    control.CreateControl();
                    break;
                case 3:
                    control.Update();
                    break;
                case 4:
                    control.BringToFront();
                    break;
            }
        }

        internal static void SetGradientAngle<T>(T style, int angle, char key1, char key2) where T : ItemStyle
        {
            style.GradientAngle = angle;
        }

        internal static GridColumnHeader GetGridColumnHeader<T>(T panel, int key1, short key2) where T : GridPanel
        {
            return panel.ColumnHeader;
        }

        internal static GridGroupByRow GetGridGroupByRow<T>(T panel, int key1, int key2) where T : GridPanel
        {
            return panel.GroupByRow;
        }

        /// <summary>
        /// Uses offset 9, so the XOR must equal 9 for ReadOnly or 10 for ShowCheckBox. For example,
        /// key1 = 9 with key2 = '\0' sets ReadOnly.
        /// </summary>
        internal static void ApplyGridContainerOptions<T>(T container, bool value, short key1, char key2) where T : GridContainer
        {
            switch ((key1 ^ key2) - 9)
            {
                case 0:
                    container.ReadOnly = value;
                    break;
                case 1:
                    container.ShowCheckBox = value;
                    break;
            }
        }

        /// <summary>
        /// Uses offset 121, while ApplySplitterAllColorSchemeParts uses 122 on the same XOR. The
        /// same key pair therefore lands on different properties in the two methods. For example,
        /// an XOR of 122 sets GripLightColorSchemePart here but BackColorSchemePart there.
        /// </summary>
        internal static void ApplySplitterColorScheme<T>(T splitter, eColorSchemePart part, int key1, short key2) where T : ExpandableSplitter
        {
            switch ((key1 ^ key2) - 121)
            {
                case 0:
                    splitter.BackColor2SchemePart = part;
                    break;
                case 1:
                    splitter.GripLightColorSchemePart = part;
                    break;
                case 2:
                    splitter.HotExpandFillColorSchemePart = part;
                    break;
                case 3:
                    splitter.HotGripLightColorSchemePart = part;
                    break;
            }
        }

        /// <summary>
        /// Covers eight scheme-part properties: an XOR from 122 through 129 maps to cases 0 to 7.
        /// Values outside that range leave the splitter unchanged.
        /// </summary>
        internal static void ApplySplitterAllColorSchemeParts<T>(T splitter, eColorSchemePart part, int key1, short key2) where T : ExpandableSplitter
        {
            switch ((key1 ^ key2) - 122)
            {
                case 0:
                    splitter.BackColorSchemePart = part;
                    break;
                case 1:
                    splitter.ExpandFillColorSchemePart = part;
                    break;
                case 2:
                    splitter.ExpandLineColorSchemePart = part;
                    break;
                case 3:
                    splitter.GripDarkColorSchemePart = part;
                    break;
                case 4:
                    splitter.HotBackColor2SchemePart = part;
                    break;
                case 5:
                    splitter.HotBackColorSchemePart = part;
                    break;
                case 6:
                    splitter.HotExpandLineColorSchemePart = part;
                    break;
                case 7:
                    splitter.HotGripDarkColorSchemePart = part;
                    break;
            }
        }

        internal static DateTime GetOptionChainExpiry<T>(T selection, char key1, int key2) where T : OptionChainTradingClassExpirySelection
        {
            return selection.Expiry;
        }

        /// <summary>
        /// Uses offset 5: an XOR of 5 sets InitialDirectory and 6 sets FileName. Because of the as
        /// cast, a TValue that is not a string is stored as null rather than throwing.
        /// </summary>
        internal static void SetFileDialogPaths<TValue, TDialog>(TDialog dialog, TValue path, short key1, char key2) where TValue : class where TDialog : FileDialog
        {
            switch ((key2 ^ key1) - 5)
            {
                case 0:
                    dialog.InitialDirectory = path as string;
                    break;
                case 1:
                    dialog.FileName = path as string;
                    break;
            }
        }

        /// <summary>
        /// The rectangle is passed by ref because Rectangle is a struct; without ref, the
        /// assignment would change only a local copy. An XOR of 78 sets Y, 79 sets Height and 80
        /// sets X. Width has no case.
        /// </summary>
        internal static void SetRectangleBounds(ref Rectangle rectangle, int value, int key1, char key2)
        {
            switch ((key2 ^ key1) - 78)
            {
                case 0:
                    rectangle.Y = value;
                    break;
                case 1:
                    rectangle.Height = value;
                    break;
                case 2:
                    rectangle.X = value;
                    break;
            }
        }

        internal static DataFeed.Periodicity GetPeriodicity<T>(T pair, short key1, short key2) where T : PeriodicityPair
        {
            return pair.Periodicity;
        }

        /// <summary>
        /// AddXY adds one point with x as its X value and the array as its Y values, and returns
        /// the index of the new point in the collection.
        /// </summary>
        internal static int AddDataPoint<TX, TPoints>(TPoints points, TX x, object[] y, short key1, short key2) where TPoints : DataPointCollection
        {
            return points.AddXY(x, y);
        }

        /// <summary>
        /// NaN compares unequal to everything, itself included, so double.IsNaN is the reliable
        /// test.
        /// </summary>
        internal static bool IsNotANumber(double value, char key1, short key2)
        {
            return double.IsNaN(value);
        }

        internal static AnnotationCollection GetChartAnnotations<T>(T chart, char key1, char key2) where T : Chart
        {
            return chart.Annotations;
        }

        /// <summary>
        /// Form.ActiveForm is null when no form of this application is active, for example while
        /// another program has focus.
        /// </summary>
        internal static Form GetActiveForm(short key1, short key2)
        {
            return Form.ActiveForm;
        }

        internal static Color GetInverseColor(Color color, char key1, int key2)
        {
            return calneVo.Extensions.Inverse(color);
        }

        internal static void SetChartBackSecondaryColor<T>(T chart, Color color, int key1, short key2) where T : Chart
        {
            chart.BackSecondaryColor = color;
        }

        /// <summary>
        /// Uses offset 22: 22 colours the axis line and 23 colours the axis title text.
        /// </summary>
        internal static void SetAxisColors<T>(T axis, Color color, char key1, short key2) where T : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            switch ((key1 ^ key2) - 22)
            {
                case 0:
                    axis.LineColor = color;
                    break;
                case 1:
                    axis.TitleForeColor = color;
                    break;
            }
        }

        internal static System.Windows.Forms.DataVisualization.Charting.LabelStyle GetAxisLabelStyle<T>(T axis, int key1, int key2) where T : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.LabelStyle;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.TickMark GetAxisMajorTickMark<T>(T axis, int key1, short key2) where T : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.MajorTickMark;
        }

        internal static void SetGridLineColor<T>(T grid, Color color, char key1, char key2) where T : System.Windows.Forms.DataVisualization.Charting.Grid
        {
            grid.LineColor = color;
        }

        internal static void SetTitleForeColor<T>(T title, Color color, int key1, short key2) where T : System.Windows.Forms.DataVisualization.Charting.Title
        {
            title.ForeColor = color;
        }

        internal static AxisScaleView GetAxisScaleView<T>(T axis, char key1, int key2) where T : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.ScaleView;
        }

        internal static AxisScrollBar GetAxisScrollBar<T>(T axis, short key1, char key2) where T : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            return axis.ScrollBar;
        }

        internal static void SetStripLineBorderColor<T>(T stripLine, Color color, int key1, char key2) where T : StripLine
        {
            stripLine.BorderColor = color;
        }

        /// <summary>
        /// The as cast assigns null when title is not a string, so a non-string argument clears the
        /// title instead of throwing.
        /// </summary>
        internal static void SetAxisTitle<T, TValue>(T axis, TValue title, int key1, int key2) where T : System.Windows.Forms.DataVisualization.Charting.Axis where TValue : class
        {
            axis.Title = title as string;
        }

        internal static void SetChartAreaBackSecondaryColor<T>(T area, Color color, int key1, int key2) where T : ChartArea
        {
            area.BackSecondaryColor = color;
        }

        internal static void SetCursorUserSelection<T>(T cursor, bool enabled, short key1, short key2) where T : System.Windows.Forms.DataVisualization.Charting.Cursor
        {
            cursor.IsUserSelectionEnabled = enabled;
        }

        /// <summary>
        /// Blocks the calling thread for the given number of milliseconds. When called on the UI
        /// thread, the window stops repainting for that time.
        /// </summary>
        internal static void SleepThread(int milliseconds, int key1, short key2)
        {
            Thread.Sleep(milliseconds);
        }

        internal static void AppendBar<TSerie, TBar>(TSerie serie, TBar bar, short key1, char key2) where TSerie : BarSerieInterface where TBar : BarInterface
        {
            serie.Append(bar);
        }

        internal static TaSdkField CalculateHistoricalVolatilityField<T>(T field, int periods, int barHistory, double factor, char key1, char key2) where T : TaSdkField
        {
            return TechnicalAnalysis.HistoricalVolatility(field, periods, barHistory, factor);
        }

        internal static bool AreSymbolSelectionsEqual<TRight, TLeft>(TLeft left, TRight right, short key1, int key2) where TRight : SymbolSelection where TLeft : SymbolSelection
        {
            return left == right;
        }

        /// <summary>
        /// BinaryWriter stores a bool as one byte, so this must be matched by exactly one
        /// ReadBooleanValue at the same position.
        /// </summary>
        internal static void WriteBooleanValue<T>(T writer, bool value, short key1, short key2) where T : BinaryWriter
        {
            writer.Write(value);
        }

        /// <summary>
        /// Reads one byte and returns true for any non-zero value.
        /// </summary>
        internal static bool ReadBooleanValue<T>(T reader, int key1, char key2) where T : BinaryReader
        {
            return reader.ReadBoolean();
        }

        internal static void SetGridPanelRowDirtyMarker<T>(T panel, bool value, int key1, int key2) where T : GridPanel
        {
            panel.ShowRowDirtyMarker = value;
        }

        internal static void BuildGridRowCells<TRow, TPanel>(TRow row, TPanel panel, char key1, char key2) where TRow : GridRow where TPanel : GridPanel
        {
            GenericColumnTag.CreateRowCells(row, panel);
        }

        internal static SelectedElementCollection GetSelectedGridElements<T>(T grid, short key1, char key2) where T : SuperGridControl
        {
            return grid.GetSelectedCells();
        }

        /// <summary>
        /// For double, Math.Abs cannot overflow. NaN stays NaN, and negative infinity becomes
        /// positive infinity.
        /// </summary>
        internal static double GetAbsoluteValue(double value, int key1, int key2)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// With this culture, numbers format and parse without the user's locale settings. For
        /// example, 1234.5 always gives "1234.5" with a point as the separator.
        /// </summary>
        internal static CultureInfo GetInvariantCulture(short key1, int key2)
        {
            return CultureInfo.InvariantCulture;
        }

        internal static DevComponents.DotNetBar.SuperGrid.Style.Background GetVisualStyleBackground<T>(T style, short key1, char key2) where T : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.Background;
        }

        /// <summary>
        /// When T is a reference type, a null value throws NullReferenceException.
        /// </summary>
        internal static string ConvertToString<T>(T value, int key1, short key2)
        {
            return value.ToString();
        }

        internal static void CloseVolatilitySurfaceForStrategy<T>(T strategy, int key1, short key2) where T : StrategyContext
        {
            frmVolatilitySurface.CloseByStrategy(strategy);
        }

        internal static void SetStrategySuspended<T>(T strategy, bool suspended, int key1, char key2) where T : StrategyContext
        {
            strategy.Suspended = suspended;
        }

        internal static void SetStrategyHedgingPlaceMode<T>(T settings, AutoOrdersPlaceMode mode, char key1, short key2) where T : galdaLio.Strategies.StrategySettings
        {
            settings.HedgingPlaceMode = mode;
        }

        internal static void SetStrategyMarketSessionTimesMode<T>(T settings, StrategyMarketSessionTimesMode mode, char key1, int key2) where T : galdaLio.Strategies.StrategySettings
        {
            settings.MarketSessionTimesMode = mode;
        }

        internal static bool GetThreadSafeBoolValue<T>(T value, int key1, int key2) where T : ThreadSafeBool
        {
            return value.Value;
        }

        /// <summary>
        /// Waits at most timeout milliseconds. It returns true if the handle was signalled and
        /// false on time-out; Timeout.Infinite (-1) waits without limit.
        /// </summary>
        internal static bool WaitForHandle<T>(T handle, int timeout, short key1, short key2) where T : WaitHandle
        {
            return handle.WaitOne(timeout);
        }

        /// <summary>
        /// Uses offset 104: an XOR of 104 writes the price to Last and 105 writes it to Bid.
        /// Setting both requires two calls with different key pairs.
        /// </summary>
        internal static void SetSecurityPrices<T>(T security, double price, int key1, short key2) where T : galdaLio.Security
        {
            switch ((key2 ^ key1) - 104)
            {
                case 0:
                    security.Last = price;
                    break;
                case 1:
                    security.Bid = price;
                    break;
            }
        }

        /// <summary>
        /// Returns null when the future's underlying is not a galdaLio.Underlyings.Underlying. Compare
        /// GetOptionUnderlying, whose direct cast throws instead.
        /// </summary>
        internal static galdaLio.Underlyings.Underlying GetFutureUnderlying<T>(T future, short key1, int key2) where T : UnderlyingFuture
        {
            return future.Underlying;
        }

        internal static double CalculateNetPrice<T>(T underlying, DateTime from, DateTime to, double price, short key1, short key2) where T : galdaLio.Underlyings.Underlying
        {
            return underlying.GetNetPrice(from, to, price);
        }

        internal static double GetFutureConstant<T>(T future, short key1, short key2) where T : UnderlyingFuture
        {
            return future.FutureConstant;
        }

        internal static galdaLio.Underlyings.Underlying GetOptionUnderlying<T>(T option, short key1, char key2) where T : galdaLio.Options.Option
        {
            return option.Underlying;
        }

        internal static int GetSelectedTabIndex<T>(T tabControl, char key1, int key2) where T : SuperTabControl
        {
            return tabControl.SelectedTabIndex;
        }

        internal static StrategyRedrawMode GetStrategyRedrawMode<T>(T strategy, int key1, char key2) where T : StrategyContext
        {
            return strategy.RedrawMode;
        }

        internal static int GetPriceDecimalDigits<T>(T security, short key1, short key2) where T : galdaLio.Security
        {
            return security.PriceDecimalDigits;
        }

        /// <summary>
        /// Uses offset 97. Invalidate only marks the control for repainting, and the paint happens
        /// later through the message loop. Show makes the control visible.
        /// </summary>
        internal static void RefreshControl<T>(T control, short key1, int key2) where T : Control
        {
            switch ((key1 ^ key2) - 97)
            {
                case 0:
                    control.Invalidate();
                    break;
                case 1:
                    control.Show();
                    break;
            }
        }

        internal static bool IsItemEditing<T>(T item, int key1, short key2) where T : WorkflowItem
        {
            return item.Editing;
        }

        internal static void SetBaseItemName<TValue, TItem>(TItem item, TValue name, char key1, char key2) where TValue : class where TItem : BaseItem
        {
            item.Name = name as string;
        }

        /// <summary>
        /// Uses offset 98: an XOR of 98 sets GlobalItem and 99 sets Enabled.
        /// </summary>
        internal static void SetBaseItemFlags<T>(T item, bool value, int key1, short key2) where T : BaseItem
        {
            switch ((key2 ^ key1) - 98)
            {
                case 0:
                    item.GlobalItem = value;
                    break;
                case 1:
                    item.Enabled = value;
                    break;
            }
        }

        internal static void SetPanelCanvasColor<T>(T panel, Color color, int key1, char key2) where T : PanelControl
        {
            panel.CanvasColor = color;
        }

        internal static void SetGroupPanelDisabledBackColor<T>(T panel, Color color, int key1, short key2) where T : DevComponents.DotNetBar.Controls.GroupPanel
        {
            panel.DisabledBackColor = color;
        }

        /// <summary>
        /// Uses offset 43: 0 returns the normal style and 1 returns the mouse-over style. Any other
        /// key pair returns null, so callers must not dereference the result without a check.
        /// </summary>
        internal static ElementStyle GetPanelElementStyle<T>(T panel, int key1, short key2) where T : PanelControl
        {
            switch ((key2 ^ key1) - 43)
            {
                case 0:
                    return panel.Style;
                case 1:
                    return panel.StyleMouseOver;
                default:
                    return null;
            }
        }

        internal static AppDomain GetCurrentAppDomain(char key1, short key2)
        {
            return AppDomain.CurrentDomain;
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than count and returns 0 at the end of the stream.
        /// Callers that need exactly count bytes must loop.
        /// </summary>
        internal static int ReadStreamBytes<T>(T stream, byte[] buffer, int offset, int count, char key1, short key2) where T : Stream
        {
            return stream.Read(buffer, offset, count);
        }

        internal static Size GetFormSize<T>(T form, char key1, int key2) where T : Form
        {
            return form.Size;
        }

        internal static bool OpenSurfaceFromFile<T>(T form, char key1, short key2) where T : frmVolatilitySurface
        {
            return form.OpenFromFile();
        }

        internal static void SuspendRibbonLayout<T>(T ribbon, char key1, char key2) where T : RibbonControl
        {
            ribbon.SuspendLayout();
        }

        internal static ElementStyle GetRibbonBackgroundStyle<T>(T ribbon, short key1, char key2) where T : RibbonControl
        {
            return ribbon.BackgroundStyle;
        }

        internal static void SetRibbonAutoOverflow<T>(T ribbonBar, bool enabled, int key1, int key2) where T : RibbonBar
        {
            ribbonBar.AutoOverflowEnabled = enabled;
        }

        internal static void SetItemControlDragDrop<T>(T control, bool enabled, int key1, int key2) where T : ItemControl
        {
            control.DragDropSupport = enabled;
        }

        internal static Assembly GetTypeAssembly<T>(T type, short key1, short key2) where T : Type
        {
            return type.Assembly;
        }

        internal static Assembly GetRequestingAssembly<T>(T args, int key1, char key2) where T : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        /// <summary>
        /// ToArray copies the whole contents of the stream, whatever its current Position, into a
        /// new array.
        /// </summary>
        internal static byte[] ToByteArray<T>(T stream, char key1, int key2) where T : MemoryStream
        {
            return stream.ToArray();
        }

        /// <summary>
        /// A plain holder with no behaviour. The empty constructor leaves both flags false and all
        /// four references null until a caller assigns them.
        /// </summary>
        internal sealed class GridHost
        {
            internal bool IsActive;
            internal bool IsSuspended;
            internal PanelEx Panel;
            internal beeSuperGrid SuperGrid;
            internal GridColumn PrimaryColumn;
            internal GridColumn SecondaryColumn;

            internal GridHost()
            {
            }
        }
    }
}
