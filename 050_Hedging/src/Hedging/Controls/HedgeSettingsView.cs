using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;

namespace Hedging.Controls
{
    /// <summary>
    /// Proxy holder of the hedging controls (the class is not in the source). Its
    /// string decoder reads a table that is not in the source, so it returns no text.
    /// </summary>
    internal static partial class HedgeSettingsView
    {
        internal static string GetColumnHeaderText(char key1, int key2)
        {
            return string.Empty;
        }

        internal static void AddToTableLayout<T0, T1>(T1 controls, T0 control, int column, int row, char key1, int key2) where T0 : Control where T1 : TableLayoutControlCollection
        {
            controls.Add(control, column, row);
        }

        internal static void AssignStrategy<T0>(T0 security, StrategyContext strategy, char key1, int key2) where T0 : Security
        {
            security.Strategy = strategy;
        }

        internal static bool EqualsAsStrings(string a, string b, int key1, int key2)
        {
            return string.Equals(a, b);
        }

        internal static DataPointCollection GetDataPoints<T0>(T0 series, int key1, int key2) where T0 : Series
        {
            return series.Points;
        }

        internal static void SetGradientColors<T0>(T0 table, Color[] colors, int key1, int key2) where T0 : DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable
        {
            table.Colors = colors;
        }

        internal static void SetLabelAlignment<T0>(T0 label, ContentAlignment alignment, int key1, char key2) where T0 : Label
        {
            label.TextAlign = alignment;
        }
    
        internal static void SetLabelFont<T0>(T0 labelStyle, Font font, char key1, char key2) where T0 : LabelStyle
        {
            labelStyle.Font = font;
        }

        // Named only as a decoder token (typeof) by the hedging files; no file holds it.
        internal sealed class PredicateCache { }
}
}
