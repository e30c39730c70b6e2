/*
 * Static generic helpers that each do one member access on a grid, date picker, option calculator,
 * strategy context, chart axis or label, tab item, style, colour picker or settings object: they
 * set or read one property, detach a volatility handler, or clear a trade list. The target always
 * comes first as a constrained type parameter, and for setters the new value comes second. The
 * type's static constructor runs before any of these helpers.
 */
using System.Drawing;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.UI.Forms.Securities;

using elbeRen;
using galdaLio.Strategies;
using galdaLio.Trades;

using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using System.Windows.Forms;


namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl
    {
        /// <summary>
        /// The runtime runs this once, before the first static member is used or the first instance
        /// is created, so frmSetSettlement.RegisterResourceResolver is called before any helper
        /// below.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static CtlFuturesTermStructure()
        {
            frmSetSettlement.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectionGranularity<T0>(T0 d, SelectionGranularity e, char m, char t) where T0 : GridPanel
        {
            d.SelectionGranularity = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDateTimePickerFormat<T0>(T0 d, DateTimePickerFormat e, short m, char t) where T0 : DateTimePicker
        {
            d.Format = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCalcEnabled<T0>(T0 d, bool e, short m, int t) where T0 : OptionCalc
        {
            d.CalcEnabled = e;
        }

        /// <summary>
        /// The handler arrives as a general Delegate and is cast with as, so a delegate of any
        /// other type becomes null before the unsubscribe.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void RemoveVolatilityHandler<T0, T1>(T1 d, T0 e, int m, char t) where T0 : System.Delegate where T1 : StrategyContext
        {
            d.OnOptionSetVolatility -= e as StrategyContext.OnOptionSetVolatilityDelegate;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCellAllowEdit<T0>(T0 d, bool e, short m, char t) where T0 : GridCell
        {
            d.AllowEdit = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ClearTradeList<T0>(T0 d, int e, short m) where T0 : TradeList
        {
            d.Clear();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLabelToPosition<T0>(T0 d, double e, int m, short t) where T0 : CustomLabel
        {
            d.ToPosition = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static Color GetGridColor<T0>(T0 d, short e, char m) where T0 : PortfolioViewHistoryDataSettings
        {
            return d.GridColor;
        }

        /// <summary>
        /// The title is cast with as, so any non-string object sets the axis title to null rather
        /// than throwing.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetAxisTitle<T0, T1>(T1 d, T0 e, char m, int t) where T0 : class where T1 : Axis
        {
            d.Title = e as string;
        }

        [System.Security.SecuritySafeCritical]
        internal static SubItemsCollection GetSubItems<T0>(T0 d, int e, int m) where T0 : BaseItem
        {
            return d.SubItems;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAttachedControl<T0, T1>(T1 d, T0 e, char m, short t) where T0 : Control where T1 : SuperTabItem
        {
            d.AttachedControl = e;
        }

        /// <summary>
        /// Because of the as cast, a value that is not a GridContainer comes back as null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static GridContainer GetGridContainer<T0>(T0 d, int e, short m) where T0 : GridAfterExpandEventArgs
        {
            return d.GridContainer as GridContainer;
        }

        /// <summary>
        /// As with the axis title, a non-string argument sets the style class to null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetElementStyleClass<T0, T1>(T0 d, T1 e, int m, char t) where T0 : ElementStyle where T1 : class
        {
            d.Class = e as string;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetVolatility<T0>(T0 d, double e, short m, short t) where T0 : OptionCalc
        {
            d.Volatility = e;
        }

        [System.Security.SecuritySafeCritical]
        internal static Color GetSelectedColor<T0>(T0 d, int e, int m) where T0 : ColorPickerButton
        {
            return d.SelectedColor;
        }
    }
}
