/*
 * Holds the preview form's nested helper types. BarValueSelectors keeps one shared Instance, built
 * by its static constructor, and its two methods read values from a feed bar. FormControls and
 * EventHandlerSet group references to form controls and feed handler delegates. TagPerPoints holds
 * static wrappers that get or set one chart property each.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace MetaStockDataFeed
{
    public partial class MetastockDataPreview : global::DevComponents.DotNetBar.Metro.MetroForm
    {
        [Serializable]
        internal sealed class BarValueSelectors
        {
            static BarValueSelectors()
            {
                // The static constructor runs before any static member is first used, so Instance
                // is already set when it is read.
                global::MetaStockDataFeed.MetastockDataPreview.BarValueSelectors.Instance = new global::MetaStockDataFeed.MetastockDataPreview.BarValueSelectors();
            }

            public BarValueSelectors()
            {
            }

            /// <summary>
            /// The bar is passed to ReadBarValue with a fixed char and number pair.
            /// SelectSecondValue differs only in that pair, so the two methods read different
            /// values from the same bar.
            /// </summary>
            internal double SelectFirstValue(BarInterface e)
            {
                return global::MetaStockDataFeed.My.MyComputer.ReadBarValue<global::DataFeed.BarInterface>(e, 'Ϋ', 940);
            }

            internal double SelectSecondValue(BarInterface e)
            {
                return global::MetaStockDataFeed.My.MyComputer.ReadBarValue<global::DataFeed.BarInterface>(e, 'ϋ', 963);
            }

            /// <summary>
            /// Assigned only by the static constructor, and readonly, so every caller shares this
            /// one object.
            /// </summary>
            public static readonly MetastockDataPreview.BarValueSelectors Instance;
            public static Func<BarInterface, double> FirstValueSelector;
            public static Func<BarInterface, double> SecondValueSelector;
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields. A copy of this struct copies only the
        /// references, so every copy points at the same controls.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct FormControls
        {
            // Fields
            public IContainer Components;
            public global::System.Windows.Forms.FolderBrowserDialog FolderBrowser;
            public global::DevComponents.DotNetBar.ButtonX ActionButton;
            public global::System.Windows.Forms.Label StatusLabel;
            public global::DevComponents.DotNetBar.Controls.TextBoxX PathTextBox;
        }

        internal sealed class PropertyGridHolder
        {
            // Methods
            internal PropertyGridHolder()
            {
            }

            // Fields
            internal PropertyGrid Properties;
        }

        public partial class TagPerPoints
        {
            /// <summary>
            /// Copying this struct copies the delegate and control references, not the objects
            /// behind them.
            /// </summary>
            [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
            internal struct EventHandlerSet
            {
                // Fields
                internal global::MetaStockDataFeed.MetaStockLoginControl LoginControl;
                internal global::DataFeed.NewQuoteHandler NewQuoteHandler;
                internal global::DataFeed.PortfolioChangedDelegate PortfolioChangedHandler;
                internal global::System.EventHandler GeneralHandler;
                internal global::DataFeed.NewMultiLegQuoteHandler MultiLegQuoteHandler;
                internal global::DataFeed.UpdateMultiLegMarketDepthHandler MultiLegDepthHandler;
            }

            internal static void SetCursorUserEnabled<T0>(T0 e, bool v, char tagA, short tagB) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Cursor
            {
                e.IsUserEnabled = v;
            }

            internal static ChartArea3DStyle GetArea3DStyle<T0>(T0 e, char tagA, int tagB) where T0 : ChartArea
            {
                return e.Area3DStyle;
            }

            /// <summary>
            /// The value is cast through object to string. A null value clears LegendText, and a
            /// non-string T1 throws InvalidCastException when the method runs.
            /// </summary>
            internal static void SetLegendText<T0, T1>(T0 e, T1 v, short tagA, int tagB) where T0 : DataPointCustomProperties where T1 : class
            {
                e.LegendText = (string)(object)v;
            }

            /// <summary>
            /// string.Concat joins the elements with no separator and treats null elements as
            /// empty.
            /// </summary>
            internal static string JoinStrings(string[] e, char tagA, char tagB)
            {
                return string.Concat(e);
            }

            internal static void SetGridLineColor<T0>(T0 e, Color v, int tagA, short tagB) where T0 : Grid
            {
                e.LineColor = v;
            }

            internal static void SetAxisColors<T0>(T0 e, Color v, short keyA, char keyB) where T0 : Axis
            {
                // XOR the two keys and subtract 100 to pick the property. For example, keyA 101
                // and keyB 1 give 100, then 0, so LineColor is set. A result of 1 sets
                // TitleForeColor, and any other result changes nothing.
                switch ((keyA ^ keyB) - 100)
                {
                    case 0:
                        e.LineColor = v;
                        break;
                    case 1:
                        e.TitleForeColor = v;
                        break;
                }
            }

            internal static Grid GetMajorGrid<T0>(T0 e, short tagA, int tagB) where T0 : Axis
            {
                return e.MajorGrid;
            }

            internal static Assembly GetOwnAssembly(int tagA, short tagB)
            {
                // Returns the assembly that holds this code, not the assembly of the caller.
                return Assembly.GetExecutingAssembly();
            }
        }
    }
}
