/*
 * Thin static helpers each do one property write, one property read or one library call on a typed
 * argument, so that code in ChartPartControl2 can reach grid, chart, slider, file and security
 * members through a generic method bound to the needed base type. None of them keep state or need
 * a call order: each returns right after its single assignment, or with the member's value.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using galdaLio;
using galdaLio.BloombergImport;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using Nevron.Chart;
using Nevron.Chart.WinForm;

using IxroLio.UI; 


using System.IO;
using galdaLio.Options;
using galdaLio.Strategies;


namespace PortfolioCharts
{ 
    internal sealed partial class ChartPartControl2 : IxroLio.UI.AbstractPartControl
    {
        internal static void ApplyVisibility<T0>(T0 element, bool visible, short key1, int key2) where T0 : GridElement
        {
            element.Visible = visible;
        }

        internal static void ApplyAxisInversion<T0>(T0 configurator, bool invert, char key1, int key2) where T0 : NScaleConfigurator
        {
            configurator.Invert = invert;
        }

        internal static void ApplyExpandButtonType<T0>(T0 panel, DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, char key1, short key2) where T0 : GridPanel
        {
            panel.ExpandButtonType = buttonType;
        }

        /// <summary>
        /// Restart sets the elapsed time to zero and starts timing again in one call, so a
        /// stopwatch that was stopped is running afterwards.
        /// </summary>
        internal static void RestartTimer<T0>(T0 stopwatch, char key1, short key2) where T0 : Stopwatch
        {
            stopwatch.Restart();
        }

        /// <summary>
        /// The title comes in as any reference type and is cast through object, so a non-string
        /// argument throws InvalidCastException at run time, while null is assigned as it is.
        /// </summary>
        internal static void ApplyAxisTitle<T0, T1>(T1 axis, T0 title, int key1, short key2) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            axis.Title = (string)(object)title;
        }

        internal static string GetTradingClass<T0>(T0 option, int key1, char key2) where T0 : Option
        {
            return option.TradingClass;
        }

        internal static string GetLegendSeriesName<T0>(T0 legendItem, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            return legendItem.SeriesName;
        }

        /// <summary>
        /// The second type parameter is the source path and comes first in the argument list; both
        /// paths are cast to string the same way as in ApplyAxisTitle. With overwrite false,
        /// File.Copy throws IOException when the destination file already exists.
        /// </summary>
        internal static void CopyFile<T0, T1>(T1 sourceFileName, T0 destFileName, bool overwrite, int key1, short key2) where T0 : class where T1 : class
        {
            File.Copy((string)(object)sourceFileName, (string)(object)destFileName, overwrite);
        }

        internal static void ApplyMargin<T0>(T0 control, System.Windows.Forms.Padding margin, char key1, char key2) where T0 : Control
        {
            control.Margin = margin;
        }

        internal static int ReadSliderValue<T0>(T0 slider, int key1, char key2) where T0 : DevComponents.DotNetBar.Controls.Slider
        {
            return slider.Value;
        }

        internal static void ApplyConfidenceLevel<T0>(T0 settings, VARConfidenceLevel confidenceLevel, short key1, int key2) where T0 : StrategySettings
        {
            settings.ConfidenceLevel = confidenceLevel;
        }

        /// <summary>
        /// The same cast through object applies here, so a name that is not a string throws
        /// InvalidCastException before Name is set.
        /// </summary>
        internal static void ApplySecurityName<T0, T1>(T1 security, T0 name, int key1, short key2) where T0 : class where T1 : Security
        {
            security.Name = (string)(object)name;
        }

        internal static void ApplyFilterImageVisibility<T0>(T0 row, DevComponents.DotNetBar.SuperGrid.ImageVisibility visibility, int key1, char key2) where T0 : GridGroupByRow
        {
            row.FilterImageVisibility = visibility;
        }

        internal static void ApplyButtonImage<T0, T1>(T0 buttonSettings, T1 image, char key1, int key2) where T0 : DevComponents.Editors.InputButtonSettings where T1 : Image
        {
            buttonSettings.Image = image;
        }

        internal static DbBloombergNoHistory[] GetBloombergNoHistory<T0>(T0 data, short key1, int key2) where T0 : DbBloombergData
        {
            return data.BloombergNoHistory;
        }

        /// <summary>
        /// Passes the panel and the column array unchanged to StrategyContext.CreateGridColumns,
        /// which decides what is built from the array.
        /// </summary>
        internal static void InitializeGridColumns<T0>(T0 panel, object[] columns, char key1, int key2) where T0 : GridPanel
        {
            StrategyContext.CreateGridColumns(panel, columns);
        }

        /// <summary>
        /// MouseEventArgs.Location is in the client coordinates of the control that raised the
        /// event, not in screen coordinates.
        /// </summary>
        internal static Point GetMouseLocation<T0>(T0 args, int key1, char key2) where T0 : MouseEventArgs
        {
            return args.Location;
        }
    }
}
