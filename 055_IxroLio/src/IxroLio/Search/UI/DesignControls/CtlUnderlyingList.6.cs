/*
 * Static generic helpers on the list control, each of which reads or assigns one property of a
 * toolbar style, editor, chart or search-engine object and returns the value read, if any. The
 * generic constraint fixes the library type each helper accepts, so a caller may pass a derived
 * control while the helper touches only the base member. No helper keeps state; only the
 * auto-brief helper does more than a property access, handing the save of that collection to the
 * engine.
 */
using DevComponents.AdvTree;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Metro;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleDesign;
using IxroLio.Search.UI.Controls;
using renlaVel;
using beeSettings;
using galdaLio;
using DataFeed;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq.Expressions;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Web;

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList : UserControl
    {
        /// <summary>
        /// Reads BackColor2 of the style, not its primary BackColor, and returns it as the
        /// DotNetBar ColorEx type, not a System.Drawing.Color.
        /// </summary>
        internal static DevComponents.DotNetBar.ColorEx FetchBackColor<T0>(T0 style, short key1, short key2) where T0 : DevComponents.DotNetBar.ItemStyle
        {
            return style.BackColor2;
        }

        internal static DevComponents.DotNetBar.ElementStyle FetchTextBoxBorder<T0>(T0 textBox, short key1, char key2) where T0 : DevComponents.DotNetBar.Controls.TextBoxX
        {
            return textBox.Border;
        }

        /// <summary>
        /// The size counts months, not pixels: width is columns and height is rows, so new Size(2,
        /// 1) shows two months side by side.
        /// </summary>
        internal static void ApplyCalendarDimensions<T0>(T0 calendar, System.Drawing.Size dimensions, int key1, short key2) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
        {
            calendar.CalendarDimensions = dimensions;
        }

        internal static void ApplyButtonOptions<T0>(T0 button, bool autoExpandOnClick, short key1, short key2) where T0 : DevComponents.DotNetBar.ButtonX
        {
            button.AutoExpandOnClick = autoExpandOnClick;
        }

        /// <summary>
        /// Returns whatever the engine's Save reports for the whole auto-brief collection; nothing
        /// here catches exceptions, so a failing save reaches the caller.
        /// </summary>
        internal static bool SaveAutoBriefs(int key1, int key2)
        {
            return IxroLio.Search.Engine.AutoBrief.AutoBriefCollection.Save();
        }

        internal static void ApplySplitterStyle<T0>(T0 splitter, DevComponents.DotNetBar.eSplitterStyle style, int key1, short key2) where T0 : DevComponents.DotNetBar.ExpandableSplitter
        {
            splitter.Style = style;
        }

        /// <summary>
        /// Uses the leg's effective quantity as a double, so fractional amounts pass through
        /// unchanged.
        /// </summary>
        internal static double GetEffectiveQuantity<T0>(T0 leg, short key1, int key2) where T0 : IxroLio.Search.Engine.SearchResultLeg
        {
            return leg.EffectiveQuantity;
        }

        internal static string GetSymbolIdentifier<T0>(T0 selection, short key1, char key2) where T0 : DataFeed.SymbolSelection
        {
            return selection.Identifier;
        }

        internal static void ApplyListViewCheckBoxes<T0>(T0 listView, bool checkBoxes, char key1, int key2) where T0 : System.Windows.Forms.ListView
        {
            listView.CheckBoxes = checkBoxes;
        }

        /// <summary>
        /// Returns the chart's own ChartAreas collection, so areas added or removed through it
        /// change the chart.
        /// </summary>
        internal static System.Windows.Forms.DataVisualization.Charting.ChartAreaCollection GetChartAreas<T0>(T0 chart, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            return chart.ChartAreas;
        }

        /// <summary>
        /// Sets the text colour of the labels this LabelStyle governs, such as those on one axis.
        /// </summary>
        internal static void ApplyLabelForeColor<T0>(T0 labelStyle, System.Drawing.Color color, short key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.LabelStyle
        {
            labelStyle.ForeColor = color;
        }
    }
}
