using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DataFeed;
using galdaLio;

namespace IxroLio.Hedging.Properties
{
    /// <summary>
    /// The part's resource class (not in the source): its resource strings and string decoder,
    /// whose table is not in the source, so each returns no text; and the proxy wrappers the
    /// hedging controls call on it.
    /// </summary>
    public partial class Resources
    {
        internal static string UI_FMT_Gamma { get { return string.Empty; } }
        internal static string UI_FMT_NoData { get { return string.Empty; } }
        internal static string UI_FMT_Notional { get { return string.Empty; } }
        internal static string UI_FMT_Rho { get { return string.Empty; } }
        internal static string UI_FMT_Strike { get { return string.Empty; } }
        internal static string UI_FMT_Theta { get { return string.Empty; } }
        internal static string UI_FMT_Vega { get { return string.Empty; } }
        internal static string sHedge_Header { get { return string.Empty; } }

        internal static string LookupString(int id, int length, int shift, Type owner)
        {
            return string.Empty;
        }

        /// <summary>The controls of a hedge value panel (StrategyHedgePanel).</summary>
        internal sealed class SettingsPanelControls
        {
            internal Color AccentColor;
            internal IContainer ComponentHolder;
            internal DoubleInput ValueInput;
            internal Label TitleLabel;
            internal Label HintLabel;
        }

        /// <summary>Holds a control's designer container.</summary>
        internal sealed class ComponentScope
        {
            internal IContainer Components;
        }

        internal static void ApplyControlFlags<T0>(T0 control, bool value, char key1, int key2) where T0 : Control
        {
            control.AutoSize = value;
        }

        // The handler names pin the two keys: 'ƕ' the mouse move, '\u0083' the mouse wheel.
        internal static void AttachMouseHandlers<T0>(T0 control, MouseEventHandler handler, char key1, char key2) where T0 : Control
        {
            if (key1 == 'ƕ')
                control.MouseMove += handler;
            else if (key1 == '\u0083')
                control.MouseWheel += handler;
        }

        internal static int CompareSymbols(SymbolSelection selection, SymbolSelection other, char key1, char key2)
        {
            return selection.CompareForOrders(other);
        }

        internal static double GetHedgeFrequency<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Strategies.StrategySettings
        {
            return settings.HedgeFrequencyValue;
        }

        internal static galdaLio.Trades.TradeList GetTradeList<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return security.Trades;
        }

        internal static void SetAxisTitleFont<T0>(T0 axis, Font font, char key1, int key2) where T0 : Axis
        {
            axis.TitleFont = font;
        }

        internal static void SetBackGradientStyle<T0>(T0 area, GradientStyle style, char key1, int key2) where T0 : ChartArea
        {
            area.BackGradientStyle = style;
        }

        internal static void SetBorderWidth<T0>(T0 series, int width, char key1, int key2) where T0 : Series
        {
            series.BorderWidth = width;
        }

        internal static void SetTag<T0>(T0 point, object tag, char key1, int key2) where T0 : DataPoint
        {
            point.Tag = tag;
        }

        internal static void SetVirtualRowHeight<T0>(T0 panel, int height, char key1, int key2) where T0 : GridPanel
        {
            panel.VirtualRowHeight = height;
        }

        internal static void SuspendControlLayout<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }
    }
}
