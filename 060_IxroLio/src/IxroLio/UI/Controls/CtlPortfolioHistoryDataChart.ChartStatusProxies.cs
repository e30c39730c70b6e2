/*
 * Wraps single property reads, writes and comparisons on chart, grid, ribbon, drag-and-drop and
 * portfolio history objects in static generic helpers that take extra key arguments. ChartStatus
 * also holds the chart's enabled series and its time frame. SetGreekValues is the one helper whose
 * result depends on its keys, which choose the field that receives the value. The helpers share no
 * state, so they can be called in any order.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
    {
        public partial class ChartStatus
        {
            private HistoryChartSeries enabledSeries;

            /// <summary>
            /// TimeFrame reads and writes go straight to this holder's Periodicity, so it must be
            /// non-null before TimeFrame is used, or a NullReferenceException follows.
            /// </summary>
            private App.OptionStrategyEditors.UnderlyingEditorControl.PeriodicityHolder timeFrameState;

            public DataFeed.PeriodicityPair TimeFrame
            {
                get
                {
                    return timeFrameState.Periodicity;
                }
                set
                {
                    timeFrameState.Periodicity = value;
                }
            }

            public HistoryChartSeries EnabledSeries
            {
                get
                {
                    return enabledSeries;
                }
                set
                {
                    enabledSeries = value;
                }
            }

            /// <summary>
            /// Calling Underlying on a null future throws NullReferenceException; nothing is caught
            /// here.
            /// </summary>
            internal static Underlying GetUnderlying<T0>(T0 future, int keyA, int keyB) where T0 : UnderlyingFuture
            {
                return future.Underlying;
            }

            internal static void SetRowHeaderIndexOffset<T0>(T0 panel, int offset, int keyA, short keyB) where T0 : GridPanel
            {
                panel.RowHeaderIndexOffset = offset;
            }

            internal static bool GetGlobalHedgeEnable<T0>(T0 settings, int keyA, int keyB) where T0 : galdaLio.Strategies.StrategySettings
            {
                return settings.GlobalHedgeEnable;
            }

            internal static IDataObject GetDragData<T0>(T0 args, int keyA, int keyB) where T0 : DragEventArgs
            {
                return args.Data;
            }

            /// <summary>
            /// IntPtr values are compared by value, so two handles with the same address count as
            /// equal.
            /// </summary>
            internal static bool IsNotEqualHandle(IntPtr handle, IntPtr other, short keyA, char keyB)
            {
                return handle != other;
            }

            internal static void SetToolTip<T0, T1>(T1 label, T0 toolTip, short keyA, int keyB) where T0 : class where T1 : CustomLabel
            {
                // The cast through object compiles for any class T0 but throws
                // InvalidCastException at run time unless toolTip is a string or null.
                label.ToolTip = (string)(object)toolTip;
            }

            internal static void SetControlSize<T0>(T0 control, System.Drawing.Size size, int keyA, int keyB) where T0 : Control
            {
                control.Size = size;
            }

            internal static System.Drawing.Size GetClientSize<T0>(T0 control, int keyA, int keyB) where T0 : Control
            {
                return control.ClientSize;
            }

            internal static void SetBorderDashStyle<T0>(T0 properties, ChartDashStyle style, int keyA, int keyB) where T0 : DataPointCustomProperties
            {
                properties.BorderDashStyle = style;
            }
        }

        /// <summary>
        /// The same cast rule applies: source must be a string or null, and option is passed
        /// through unchanged to TrimExt.
        /// </summary>
        internal static string ExtractTrimmedText<T0>(T0 source, bool option, char keyA, int keyB) where T0 : class
        {
            return ((string)(object)source).TrimExt(option);
        }

        internal static SubItemsCollection GetQuickToolbarItems<T0>(T0 ribbon, char keyA, char keyB) where T0 : RibbonControl
        {
            // The as cast returns null instead of throwing when QuickToolbarItems is not a
            // SubItemsCollection, so callers must check for null.
            return (object)ribbon.QuickToolbarItems as SubItemsCollection;
        }

        internal static void SetGreekValues<T0>(T0 data, double value, char keyA, int keyB) where T0 : PortfolioHistoryData
        {
            // The key pair picks the target field: for example, keyA 'a' (97) XOR keyB 112 gives
            // 17, and 17 - 17 = 0 sets Gamma; any result outside 0 to 5, negatives included,
            // leaves data unchanged.
            switch ((keyA ^ keyB) - 17)
            {
            case 0:
                data.Gamma = value;
                break;
            case 1:
                data.UnAccounted_AssetCurrency = value;
                break;
            case 2:
                data.Gamma_AssetCurrency = value;
                break;
            case 3:
                data.MarkToMarket_AssetCurrency = value;
                break;
            case 4:
                data.Rho_AssetCurrency = value;
                break;
            case 5:
                data.Theta_AssetCurrency = value;
                break;
            }
        }

        internal static bool IsLessOrEqual(decimal left, decimal right, char keyA, short keyB)
        {
            // Decimal comparison is exact, so 0.1m + 0.2m <= 0.3m is true.
            return left <= right;
        }

        internal static void SetHeaderStyle<T0>(T0 listView, System.Windows.Forms.ColumnHeaderStyle style, short keyA, short keyB) where T0 : ListView
        {
            listView.HeaderStyle = style;
        }
    }
}
