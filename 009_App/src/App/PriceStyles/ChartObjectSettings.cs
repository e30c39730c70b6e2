/*
 * Holds the editable settings of one chart object: visibility, selection, kind, name, identifier,
 * notes and state flags. The constructor fills in defaults: a kind, a display name read from
 * resources and a new identifier. Static generic helpers each read, set or call one member of a
 * chart, dialog or strategy object. The generic constraints fix the target type at compile time. A
 * nested class groups the controls of a chart dialog.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace App.PriceStyles
{
    internal sealed class ChartObjectSettings
    {
        public bool IsHidden;
        public bool IsSelectable;
        public StockChartDX.ObjectType Kind;
        public string DisplayName;
        public bool IsEnabled;
        public string Identifier;
        public string Notes;
        public bool IsDirty;
        public bool IsReadOnly;
        public bool IsDefault;

        public ChartObjectSettings()
        {
            // Kind starts as the enum member whose underlying value is 1.
            Kind = (StockChartDX.ObjectType)1;
            // The Guid is passed by reference to the resource lookup, which uses it as the key for
            // the default display name.
            Guid key = SignalColorPanel.CreateGuid(644, 714);
            DisplayName = ResourceLookup.GetValue<string>(ref key, RenkoSettingsControl.DecodeString(1, 5L, 1868265790), 246, 213);
            // The same variable is then overwritten with a second Guid. Its formatted text becomes
            // the object's identifier, so the lookup key and the identifier are separate values.
            key = SignalColorPanel.CreateGuid(881, 831);
            Identifier = key.ToString(RenkoSettingsControl.DecodeString(1, 0L, 1868265790));
            // Notes starts empty rather than null.
            Notes = string.Empty;
        }

        /// <summary>
        /// The name goes through object to string, so at runtime T0 must really be a string or the
        /// cast throws InvalidCastException. A null name reaches ResourceManager.GetObject, which
        /// throws ArgumentNullException.
        /// </summary>
        internal static object LoadResourceObject<T0, T1>(T1 manager, T0 name, char key1, int key2)
            where T0 : class
            where T1 : ResourceManager
        {
            return manager.GetObject((string)(object)name);
        }

        internal static int GetPointFigureSetting<T0>(T0 parameters, char key1, short key2)
            where T0 : StockChartDX.PointAndFigureParameters
        {
            // The branch needs key1 XOR key2 to equal 52. For example, '0' (48) XOR 4 gives 52,
            // and 52 minus 51 is 1, so ReversalSize is returned. Any other pair returns
            // ATRPeriods.
            if ((key1 ^ key2) - 51 == 1)
                return parameters.ReversalSize;
            return parameters.ATRPeriods;
        }

        internal static int GetHeatmapLevelCount<T0>(T0 parameters, char key1, char key2)
            where T0 : StockChartDX.PriceStyles.Settings.HeatmapParameters
        {
            return parameters.NumDOMLevels;
        }

        internal static unvell.D2DLib.D2DColor GetUpColor<T0>(T0 parameters, short key1, short key2)
            where T0 : StockChartDX.HeikinAshiParameters
        {
            return parameters.UpColor;
        }

        internal static string FormatAreaOpacity(StockChartDX.AreaOpacityEnum opacity, short key1, int key2)
        {
            return StockChartDX.AreaOpacityEnumExtensions.AsText(opacity);
        }

        internal static string GetChartTitle<T0>(T0 selection, int key1, short key2)
            where T0 : DataFeed.ChartSelection
        {
            return selection.GetTitle();
        }

        /// <summary>
        /// The date is passed by reference but only read; the caller's value is left unchanged.
        /// </summary>
        internal static int GetYearValue(ref DateTime value, int key1, char key2)
        {
            return value.Year;
        }

        internal static void SetBacktestTrailMode<T0>(T0 settings, calneVo.BacktestTrailingMode mode, char key1, char key2)
            where T0 : calneVo.StrategySettings
        {
            settings.BacktestTrailMode = mode;
        }

        internal static void ApplyWarningVisibility<T0>(T0 book, bool visible, int key1, char key2)
            where T0 : DataFeed.CtlBaseBook
        {
            book.SetWarningVisibility(visible);
        }

        internal static Point ConvertToClientPoint<T0>(T0 control, Point point, short key1, short key2)
            where T0 : Control
        {
            // Converts a point in screen coordinates into coordinates relative to this control's
            // client area.
            return control.PointToClient(point);
        }

        internal static void SetBackColor<T0>(T0 item, Color color, short key1, char key2)
            where T0 : ToolStripItem
        {
            item.BackColor = color;
        }

        internal static void SetMousePointer<T0>(T0 chart, StockChartDX.MouseCursorEnum cursor, char key1, char key2)
            where T0 : StockChartDX.StockChartControl
        {
            chart.MousePointer = cursor;
        }

        internal static void SetSweepAngle<T0>(T0 scale, float angle, short key1, char key2)
            where T0 : DevComponents.Instrumentation.GaugeCircularScale
        {
            scale.SweepAngle = angle;
        }

        /// <summary>
        /// The empty constructor leaves every field at its default, so each control reference, the
        /// history parameters and the handler are null until assigned.
        /// </summary>
        internal sealed class ChartDialogControls
        {
            internal Color LineColor;
            internal DataFeed.CtlHistoryParameters HistoryParameters;
            /// <summary>
            /// As a plain delegate field, it must be checked for null before it is invoked.
            /// </summary>
            internal EventHandler<int> ValueChanged;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label DescriptionLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
            internal Label MinLabel;
            internal Label MaxLabel;
            internal Label UnitLabel;
            internal DevComponents.DotNetBar.ButtonX ApplyButton;
            internal Label HintLabel;
            internal Label ValueLabel;
            internal Label StatusLabel;
            internal Label CaptionLabel;
            internal DevComponents.DotNetBar.PanelEx ContentPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel OptionsGroup;

            internal ChartDialogControls()
            {
            }
        }
    }
}
