/*
 * Wraps one market order for an order-quantity chart, which may be null. Each accessor reads from
 * or writes to that order through static helpers elsewhere, and falls back to a fixed default when
 * no order is set. A single chart form is created on first request, kept in a holder and closed on
 * disposal. A set of static helpers each set or read one property on a control, style, grid, trade
 * or setting object, and a nested class holds a list of bars.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.ChartSettings
{
    internal sealed class OrderQuantityChart : IDisposable
    {
        /// <summary>
        /// May be null, and every instance member checks it before touching the order.
        /// </summary>
        public DataFeed.RealMarketOrder Order;
        /// <summary>
        /// Holds the chart form once GetChartForm has built it; Dispose2 clears it again.
        /// </summary>
        private ActiveChart.ChartFormHolder formHolder = new ActiveChart.ChartFormHolder();

        public OrderQuantityChart(DataFeed.RealMarketOrder order)
        {
            Order = order;
        }

        /// <summary>
        /// Runs once, before the first instance is created or the first static helper is called, so
        /// the resolver is registered before any of them is used.
        /// </summary>
        static OrderQuantityChart()
        {
            EditDataDialog.RegisterResourceResolver();
        }

        /// <summary>
        /// Builds the form on the first call with a non-null order and returns that same form on
        /// later calls; with a null order and no form yet, null is returned.
        /// </summary>
        internal DataFeed.ChartSources.FrmChartOrderQuantity GetChartForm()
        {
            if (formHolder.Ⴗ == null && Order != null)
            {
                formHolder.Ⴗ = new DataFeed.ChartSources.FrmChartOrderQuantity(EditDataForm.GetOrderValue(Order, 857, 801));
            }
            return formHolder.Ⴗ;
        }

        public Guid GetOrderGuid()
        {
            if (Order == null)
            {
                return Guid.Empty;
            }
            return LineOnCloseSettingsPanel.GetOrderId(Order, 708, 668);
        }

        /// <summary>
        /// With no order this reports true, unlike the numeric getters, which fall back to 0.
        /// </summary>
        public bool IsVisible()
        {
            if (Order != null)
            {
                return miraFen.Resources.ctlChartRibbon.ႳႨ(Order, 59, 20);
            }
            return true;
        }

        public double GetQuantity()
        {
            if (Order != null)
            {
                return EditDataForm.GetOrderValue(Order, 452, 444);
            }
            return 0;
        }

        /// <summary>
        /// With no order, default(DataFeed.Side) is the enum's zero value.
        /// </summary>
        public DataFeed.Side GetSide()
        {
            if (Order != null)
            {
                return CandlesFootprintStyleEditor.GetRealMarketOrderSide(Order, 'ǔ', 'Ƹ');
            }
            return default(DataFeed.Side);
        }

        public double GetAmount()
        {
            if (Order != null)
            {
                return ChartSettings2.GetFilledQuantity(Order, 211, 162);
            }
            return 0;
        }

        public double GetTotal()
        {
            if (Order != null)
            {
                return EditDataForm.GetOrderValue(Order, 916, 995);
            }
            return 0;
        }

        /// <summary>
        /// Does nothing when there is no order, so the status change is dropped.
        /// </summary>
        public void UpdateStatus(DataFeed.OrderStatus status)
        {
            if (Order != null)
            {
                PriceStyleAreaDialog.SetOrderStatus(Order, status, '¯', 250);
            }
        }

        public void UpdateText(string text)
        {
            if (Order != null)
            {
                miraFen.Resources.chartBacktest.ႭႣ<string, DataFeed.RealMarketOrder>(Order, text, 'Ī', 310);
            }
        }

        /// <summary>
        /// Passes true, so the branch that closes the form runs.
        /// </summary>
        public void Dispose()
        {
            Dispose2(true);
        }

        protected void Dispose2(bool disposing)
        {
            if (disposing && formHolder.Ⴗ != null)
            {
                // The form is closed only when neither check reports it as already disposed or
                // disposing. The holder is cleared before Close and Dispose, so a second Dispose2
                // call finds null and skips, and a later GetChartForm builds a new form.
                if (!ControlCollectionLookup.Ⴗ<Control>(formHolder.Ⴗ, 573, 560) && !VolumeOverlayEditor2.IsControlDisposing<Control>(formHolder.Ⴗ, 299, 316))
                {
                    DataFeed.ChartSources.FrmChartOrderQuantity form = formHolder.Ⴗ;
                    formHolder.Ⴗ = null;
                    form.Close();
                    form.Dispose();
                }
            }
        }

        /// <summary>
        /// Without an order this falls back to the default object text.
        /// </summary>
        public override string ToString()
        {
            if (Order != null)
            {
                return OcoLinkDialog.ToStringOrNull<object>(Order, 350, 347);
            }
            return base.ToString();
        }

        /// <summary>
        /// Returns NaN when the order is null or yields no price, so callers must test with
        /// double.IsNaN, since NaN never compares equal to itself.
        /// </summary>
        public double GetRequestPrice()
        {
            double? requestPrice = Order?.GetRequestPrice();
            if (requestPrice.HasValue)
            {
                return requestPrice.GetValueOrDefault();
            }
            return double.NaN;
        }

        internal static void SuspendControlLayout<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }

        /// <summary>
        /// The as cast gives null for any non-string className, which then clears Class.
        /// </summary>
        internal static void SetStyleClass<T0, T1>(T1 style, T0 className, short key1, int key2)
            where T0 : class
            where T1 : DevComponents.DotNetBar.ElementStyle
        {
            style.Class = className as string;
        }

        internal static void SetControlEnabled<T0>(T0 control, bool enabled, char key1, short key2) where T0 : Control
        {
            control.Enabled = enabled;
        }

        internal static void SetShowCheckBox<T0>(T0 container, bool show, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            container.ShowCheckBox = show;
        }

        internal static System.Reflection.Assembly ResolveAssembly<T0>(T0 args, short key1, int key2) where T0 : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        /// <summary>
        /// The as cast returns null when MenuBox is not a SuperTabMenuBox.
        /// </summary>
        internal static DevComponents.DotNetBar.SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabControlBox
        {
            return controlBox.MenuBox as DevComponents.DotNetBar.SuperTabMenuBox;
        }

        internal static void SetBottomDisplayItem<T0>(T0 parameters, StockChartDX.TradesAndVolumesTotalCandleDisplayItem item, short key1, short key2) where T0 : StockChartDX.CandlesFootprintParameters
        {
            parameters.BottomDisplayItem = item;
        }

        /// <summary>
        /// Back color and border color take the same scheme part.
        /// </summary>
        internal static void SetColorSchemePart<T0>(T0 style, DevComponents.DotNetBar.eColorSchemePart part, short key1, short key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BackColorSchemePart = part;
            style.BorderColorSchemePart = part;
        }

        internal static void SetBorderBottom<T0>(T0 style, DevComponents.DotNetBar.eStyleBorderType borderType, int key1, short key2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            style.BorderBottom = borderType;
        }

        internal static int GetSpecificUserId<T0>(T0 validator, int key1, int key2) where T0 : PrinoTec.EasyScript.Validator
        {
            return validator.SpecificUserID;
        }

        internal static double GetTradeQuantity<T0>(T0 trade, int key1, int key2) where T0 : PrinoTec.EasyScript.Trade
        {
            return trade.TradeQuantity;
        }

        internal static void SetLongValue<T0>(T0 target, long value, int key1, int key2) where T0 : calneVo.ThreadSafeLong
        {
            target.Value = value;
        }

        /// <summary>
        /// Reads a shared chart setting rather than anything on this instance.
        /// </summary>
        internal static int GetQuantityAmountMode(short key1, char key2)
        {
            return beeSettings.Chart.QuantityAmountMode;
        }

        /// <summary>
        /// Reorders the arguments: the status comes first here, but AppendOrder takes trade, bars
        /// and index.
        /// </summary>
        internal static void AppendOrder<T0, T1, T2>(T2 status, T1 trade, T0 bars, int index, int key1, short key2)
            where T0 : DataFeed.BarSerieInterface
            where T1 : PrinoTec.EasyScript.Trade
            where T2 : PrinoTec.EasyScript.StrategyStatus
        {
            status.AppendOrder(trade, bars, index);
        }

        /// <summary>
        /// Sets BorderColor and Color2 to the same color and leaves the other fill colors as they
        /// are.
        /// </summary>
        internal static void SetGradientColors<T0>(T0 fillColor, System.Drawing.Color color, int key1, int key2) where T0 : DevComponents.Instrumentation.GradientFillColor
        {
            fillColor.BorderColor = color;
            fillColor.Color2 = color;
        }

        internal static ListView.ColumnHeaderCollection GetColumnHeaders<T0>(T0 listView, char key1, int key2) where T0 : ListView
        {
            return listView.Columns;
        }

        /// <summary>
        /// Bars is not initialized by the constructor, so it stays null until a caller assigns a
        /// list.
        /// </summary>
        internal sealed class BarCollectionHolder
        {
            internal List<DataFeed.BarInterface> Bars;

            internal BarCollectionHolder()
            {
            }
        }
    }
}
