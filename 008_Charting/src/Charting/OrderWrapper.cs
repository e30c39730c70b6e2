/*
 * Wraps one RealMarketOrder for chart display. Its properties expose the order's id, quantity,
 * side, prices and label, and fall back to Guid.Empty, zero, empty text or NaN when no order is
 * attached. The wrapper also owns an optional quantity form, which Dispose closes. Each static
 * helper forwards to one control, chart or library call, but only when two key arguments combined
 * by XOR, minus the constant in its test, give zero. Otherwise the helper does nothing or returns
 * a fixed default, so callers must pass matching keys to get the real result.
 */
using AxSTOCKCHARTXLib;

using beeChart;

using jallaLix;

using DataFeed;
using DataFeed.ChartSources;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;

using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

namespace Charting
{
    internal sealed class OrderWrapper : IDisposable
    {
        /// <summary>
        /// Quantity form owned by this wrapper; Dispose closes and releases it and resets the field
        /// to null.
        /// </summary>
        private FrmChartOrderQuantity m_FormQty;
        /// <summary>
        /// Public and mutable; every property reads it on each call, so replacing it changes all
        /// later results, and null makes them return their fallbacks.
        /// </summary>
        public RealMarketOrder Order;

        public Guid OrderId
        {
            get
            {
                if (Order == null)
                    return Guid.Empty;

                return Order.XtraID;
            }
        }

        public double Quantity
        {
            get
            {
                if (Order == null)
                    return 0d;

                return (double)Order.Quantity;
            }
        }

        public DataFeed.Side OrderSide
        {
            get
            {
                // Side has no named fallback here, so the enum's zero value is returned.
                if (Order == null)
                    return 0;

                return Order.Side;
            }
        }

        public double Price
        {
            get
            {
                if (Order == null)
                    return 0d;

                // The price comes from the ParamEditorForm helper rather than a field of the
                // order; the two integers are passed through unchanged.
                return ParamEditorForm.GetFilledQuantity(Order, 880, 873);
            }
        }

        public double StopPrice
        {
            get
            {
                if (Order == null)
                    return 0d;

                Double? dblPrice;
                dblPrice = Order.AtPrice;
                // A missing AtPrice gives NaN, while a missing order gives 0, so callers can tell
                // the two cases apart. Otherwise the value is rounded to four decimals, e.g.
                // 12.34567 becomes 12.3457.
                return dblPrice != null ? Math.Round(dblPrice.GetValueOrDefault(), 4, MidpointRounding.AwayFromZero) : Double.NaN;
            }
        }

        public string Label
        {
            get
            {
                if (Order == null)
                    return String.Empty;

                return ControllerSelectDialog.GetOrderHeaderText(Order, 477, 421);
            }
        }

        public OrderWrapper(RealMarketOrder ord)
        {
            Order = ord;
        }

        /// <summary>
        /// There is no finalizer, so the form is released only through this explicit call.
        /// </summary>
        public void Dispose()
        {
            Dispose2(true);
        }

        protected void Dispose2(bool isDisposing)
        {
            if (isDisposing)
            {
                if (m_FormQty != null && !m_FormQty.IsDisposed)
                {
                    // The field is cleared before Close so that a second Dispose, including one
                    // reached from the close itself, finds null and skips.
                    FrmChartOrderQuantity temp0 = m_FormQty;
                    m_FormQty = null;
                    temp0.Close();
                    temp0.Dispose();
                }
            }
        }

        public override string ToString()
        {
            if (Order == null)
                return base.ToString();

            return Order.ToString();
        }

        public double RequestPrice()
        {
            if (Order == null)
                return Double.NaN;

            Double? price = Order.GetRequestPrice();
            // NaN covers both no order and no request price; comparisons with NaN are always
            // false, so check with double.IsNaN.
            return price != null ? price.GetValueOrDefault() : Double.NaN;
        }

        [SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 control, ExpandButtonType value, char c, short s) where T0 : SuperGridControl
        {
            // Assigns only when c XOR s, minus the constant, is zero; any other key pair leaves
            // the grid unchanged.
            if (((c ^ s) - 27) == 0)
            {
                control.ExpandButtonType = value;
            }
        }

        [SecuritySafeCritical]
        internal static void SetMaximizeRibbonText<T0, T1>(T0 control, T1 value, int i, char c) where T0 : RibbonLocalization where T1 : class
        {
            if (((c ^ i) - 18) == 0)
            {
                // The cast through object throws InvalidCastException if value is not a string at
                // run time.
                control.MaximizeRibbonText = (string)(object)value;
            }
        }

        [SecuritySafeCritical]
        internal static Color GetSelectedColor<T0>(T0 control, short s, int i) where T0 : ColorPickerButton
        {
            if (((s ^ i) - 29) == 0)
            {
                // Mismatched keys return an empty Color rather than the picker's selection.
                return control.SelectedColor;
            }

            return default(Color);
        }

        [SecuritySafeCritical]
        internal static int MaxOf(int a, int b, char c, char d)
        {
            if (((d ^ c) - 12) == 0)
            {
                return Math.Max(a, b);
            }

            // With mismatched keys the result is the fixed 14, not either input.
            return 14;
        }

        [SecuritySafeCritical]
        internal static int AddColumnStyle<T0, T1>(T1 control, T0 item, char c, short s) where T0 : System.Windows.Forms.ColumnStyle where T1 : TableLayoutColumnStyleCollection
        {
            if (((c ^ s) - 89) == 0)
            {
                return control.Add(item);
            }

            // Mismatched keys skip the Add and return 15 instead of the new style's index.
            return 15;
        }

        [SecuritySafeCritical]
        internal static void CycleControlVisibility<T0>(T0 control, int d, int c) where T0 : System.Windows.Forms.Control
        {
            // A key result of 0 hides, 1 shows and 2 calls Update to repaint invalidated areas;
            // any other value does nothing.
            switch ((d ^ c) - 1)
            {
                case 0:
                    control.Hide();
                    break;

                case 1:
                    control.Show();
                    break;

                case 2:
                    control.Update();
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static GridCell FindGridCell<T0, T1>(T0 control, T1 column, int i, char c) where T0 : GridCellCollection where T1 : GridColumn
        {
            if (((i ^ c) - 68) == 0)
            {
                // Null comes back both for mismatched keys and when the entry is not a GridCell.
                return control[column] as GridCell;
            }

            return null;
        }

        [SecuritySafeCritical]
        internal static frmEditor GetEditorInstance(char c, short s)
        {
            if (((c ^ s) - 75) == 0)
            {
                // Gives the shared frmEditor.Instance only for matching keys, null otherwise.
                return frmEditor.Instance;
            }

            return null;
        }

        [SecuritySafeCritical]
        internal static void SetTickMarkLength<T0>(T0 layout, float value, int i, int c) where T0 : TickMarkLayout
        {
            if (((c ^ i) - 102) == 0)
            {
                layout.Length = value;
            }
        }

        [SecuritySafeCritical]
        internal static void SetAutoScrollMinSize<T0>(T0 control, Size size, short s, int i) where T0 : ScrollableControl
        {
            if (((s ^ i) - 3) == 0)
            {
                // Mismatched keys leave the scroll minimum as it was.
                control.AutoScrollMinSize = size;
            }
        }

        [SecuritySafeCritical]
        internal static OrdersFeatures GetOrdersFeatures<T0>(T0 obj, char c, int i) where T0 : IChartSource
        {
            if (((i ^ c) - 119) == 0)
            {
                return obj.GetSupportedOrdersFeatures();
            }

            // Mismatched keys give the default OrdersFeatures value, not the source's features.
            return default(OrdersFeatures);
        }

        [SecuritySafeCritical]
        internal static bool EnumHasFlag<T0, T1>(T0 flags1, T1 flags2, short s, char c) where T0 : System.Enum where T1 : System.Enum
        {
            if (((s ^ c) - 23) == 0)
            {
                return flags1.HasFlag(flags2);
            }

            // Mismatched keys report true whatever the flags hold.
            return true;
        }

        [SecuritySafeCritical]
        internal static bool RemoveOrderFromChart<T0, T1>(T1 control, T0 item, int i, short s) where T0 : class where T1 : AxStockChartX
        {
            // A key result of 0 only queries the item's strike-out font setting, and 1 removes the
            // order with that key; both cast item to string. Any other result returns true without
            // touching the chart.
            switch ((i ^ s) - 19)
            {
                case 0:
                    return control.GetItemFontStrikeOut((string)(object)item);

                case 1:
                    return control.RemoveOrder((string)(object)item);
            }

            return true;
        }

        [SecuritySafeCritical]
        internal static Color ColorFromOle(int element, short s, int i)
        {
            if (((i ^ s) - 127) == 0)
            {
                // FromOle reads an OLE color integer, with red in the low byte.
                return ColorTranslator.FromOle(element);
            }

            return default(Color);
        }

        [SecuritySafeCritical]
        internal static void LoadDefaultColors(bool Chart, ref Color Up, ref Color Down, ref Color Neutral, char c, short s)
        {
            // With mismatched keys, the ref colors keep whatever the caller passed in.
            if (((c ^ s) - 12) == 0)
            {
                ChartSignalsStyle.GetDefaultColors(Chart, ref Up, ref Down, ref Neutral);
            }
        }
    }
}
