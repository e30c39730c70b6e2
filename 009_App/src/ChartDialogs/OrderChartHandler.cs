/*
 * Wraps one RealMarketOrder for chart display. Accessor methods expose its identifier, readiness,
 * quantity, side, fee and prices, each returning a neutral default when no order is attached, and
 * setters pass status and comment changes on to the order. One FrmChartOrderQuantity dialog is
 * created lazily, seeded with the order's requested quantity, held in a DialogHost, and closed and
 * disposed by Dispose. The static generic helpers below each do one property read, property write
 * or call on a control, chart, grid cell, database command, alert, settings object or order.
 */
using DataFeed;
using DataFeed.ChartSources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using MetaStockDataFeed;
using StockChartDX;
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;

namespace ChartDialogs
{
    internal sealed class OrderChartHandler : IDisposable
    {
        /// <summary>
        /// May be null; every instance accessor checks it first, so a handler without an order
        /// still answers with defaults instead of throwing.
        /// </summary>
        public RealMarketOrder Order;
        /// <summary>
        /// Holds the single dialog for this handler; ChartForm fills it on first use and
        /// ReleaseChartForm empties it.
        /// </summary>
        private ColoredAreaEditor.DialogHost dialogHost = new ColoredAreaEditor.DialogHost();
        public OrderChartHandler(RealMarketOrder order)
        {
            this.Order = order;
        }
        [SpecialName]
        internal FrmChartOrderQuantity ChartForm()
        {
            // The form is built once, so later calls return the same instance; with no order and
            // no form yet, the method returns null.
            if (this.dialogHost.form == null && this.Order != null)
                this.dialogHost.form = new FrmChartOrderQuantity(GetRequestQuantity(this.Order, '\u0357', 862));
            return this.dialogHost.form;
        }
        [SpecialName]
        public Guid OrderId()
        {
            // Guid.Empty stands for "no order", so callers can compare ids without a null check.
            if (this.Order == null)
                return Guid.Empty;
            else
                return miraFen.frmSelectChartGroup.GetOrderId(this.Order, 668, '˚');
        }
        [SpecialName]
        public bool IsReady()
        {
            // A missing order counts as ready (true), unlike the value accessors, which fall back
            // to zero.
            if (this.Order == null)
                return true;
            else
                return miraFen.Resources.frmSelectChart.IsOrderReady(this.Order, 294, 354);
        }
        [SpecialName]
        public double Quantity()
        {
            if (this.Order == null)
                return 0;
            else
                return GetRequestQuantity(this.Order, 'Ō', 325);
        }
        [SpecialName]
        public DataFeed.Side Side()
        {
            if (this.Order == null)
                return default(DataFeed.Side);
            else
                return ProgressPanel.GetRequestSide(this.Order, 568, 'Ƞ');
        }
        [SpecialName]
        public double StopPrice()
        {
            // Falls back to zero when no order is attached, like Quantity and Fee.
            if (this.Order == null)
                return 0;
            else
                return EquiVolumeShadowForm.GetFilledQuantity(this.Order, '\u009b', '»');
        }
        [SpecialName]
        public double Fee()
        {
            if (this.Order == null)
                return 0;
            else
                return miraFen.Resources.CtlPriceStyleCandlesFootprint.GetOrderFee(this.Order, 898, 927);
        }
        [SpecialName]
        public void Status(DataFeed.OrderStatus a)
        {
            // With no order the new status is dropped silently; Comment behaves the same way.
            if (this.Order != null)
                ObjectPropertiesForm.SetOrderStatus(this.Order, a, 'Ƌ', 462);
        }
        [SpecialName]
        public void Comment(string a)
        {
            if (this.Order != null)
                StrategySettingsPresenter.OrderAccessor.SetComment<RealMarketOrder, string>(this.Order, a, 852, 825);
        }
        public void Dispose()
        {
            // Passes true so the form is actually released; with false ReleaseChartForm does
            // nothing.
            this.ReleaseChartForm(true);
        }
        protected void ReleaseChartForm(bool a)
        {
            // Releases only when the flag is set, a form exists, it is not yet disposed, and
            // TradeContext.IsControlReady reports false; otherwise the form is left as it is.
            if (a && this.dialogHost.form != null
                && !IsControlDisposed(this.dialogHost.form, 393, 502)
                && !TradeContext.IsControlReady(this.dialogHost.form, 890, 840))
            {
                // The field is cleared before Close so that a later ChartForm call builds a fresh
                // dialog instead of returning this closed one.
                FrmChartOrderQuantity frmChartOrderQuantity = this.dialogHost.form;
                this.dialogHost.form = null;
                frmChartOrderQuantity.Close();
                ((Component)frmChartOrderQuantity).Dispose();
            }
        }
        public override string ToString()
        {
            // With no order this gives the default object text, the type's full name.
            if (this.Order == null)
                return base.ToString();
            else
                return ObjectFormatter.GetText<object>(this.Order, 231, 160);
        }
        public double RequestPrice()
        {
            // NaN, not zero, marks a missing order, so a missing price cannot pass for a real
            // price of zero.
            return this.Order?.GetRequestPrice() ?? double.NaN;
        }
        [SecuritySafeCritical]
        internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, short key, short check) where T0 : Control
        {
            control.AccessibleRole = role;
        }
        [SecuritySafeCritical]
        internal static void SetShowUpDown<T0>(T0 input, bool showUpDown, char key, char check) where T0 : NumericInputBase
        {
            input.ShowUpDown = showUpDown;
        }
        [SecuritySafeCritical]
        internal static bool IsControlDisposed<T0>(T0 control, int key, short check) where T0 : Control
        {
            return control.IsDisposed;
        }
        [SecuritySafeCritical]
        internal static BarInterface GetLastBar<T0>(T0 series, short key, short check) where T0 : BarSerieInterface
        {
            // The "as" cast yields null when the last item is not a BarInterface, so callers must
            // check the result.
            object lastItem = series.GetLastItem();
            return lastItem as BarInterface;
        }
        [SecuritySafeCritical]
        internal static void AttachImportHandler<T0, T1>(T1 importer, T0 handler, char key, int check) where T0 : class where T1 : MetastockImporter_
        {
            // The double cast compiles for any class type, but at run time handler must be an
            // ImportCompletedEventHandler or an InvalidCastException is thrown; a null handler
            // converts to null.
            importer.ImportCompleted += (MetastockImporter_.ImportCompletedEventHandler)(object)handler;
        }
        [SecuritySafeCritical]
        internal static void SetCellValue<T0, T1>(T0 cell, T1 value, int key, char check) where T0 : GridCell
        {
            cell.Value = value;
        }
        [SecuritySafeCritical]
        internal static int GetStartRecord<T0, T1>(T0 chart, T1 objectName, int key, int check) where T0 : StockChartControl where T1 : class
        {
            // objectName is cast to string at run time; any other non-null type throws
            // InvalidCastException.
            return chart.GetObjectStartRecord((string)(object)objectName);
        }
        [SecuritySafeCritical]
        internal static void SetControlHeight<T0>(T0 control, int height, int key, char check) where T0 : Control
        {
            control.Height = height;
        }
        [SecuritySafeCritical]
        internal static string GetItemText<T0>(T0 item, char key, short check) where T0 : BaseItem
        {
            return item.Text;
        }
        [SecuritySafeCritical]
        internal static bool GetAlertChecked<T0>(T0 alert, char key, char check) where T0 : PrinoTec.EasyScript.Alert
        {
            return alert.Checked;
        }
        [SecuritySafeCritical]
        internal static double GetRequestQuantity<T0>(T0 order, char key, short check) where T0 : RealMarketOrder
        {
            return order.RequestQuantity;
        }
        [SecuritySafeCritical]
        internal static bool GetNotifyViaEmail<T0>(T0 settings, int key, int check) where T0 : miraFen.ChartStrategySettings
        {
            return settings.NotifyViaEmail;
        }
        [SecuritySafeCritical]
        internal static int ExecuteCommand<T0>(T0 command, char key, short check) where T0 : DbCommand
        {
            // Returns the count that ExecuteNonQuery reports, the rows affected by the command.
            return command.ExecuteNonQuery();
        }
        [SecuritySafeCritical]
        internal static void SetInputAlignment<T0>(T0 control, DevComponents.Editors.eHorizontalAlignment alignment, int key, int check) where T0 : VisualControlBase
        {
            control.InputHorizontalAlignment = alignment;
        }
        /// <summary>
        /// Groups references to the controls of an order-entry layout: price, side, type, quantity,
        /// colour and account. The constructor sets none of them, so each field is null until
        /// assigned.
        /// </summary>
        internal sealed class OrderQuantityControls
        {
            internal TableLayoutPanel MainLayout;

            internal System.Windows.Forms.Label PriceLabel;

            internal ComboBoxEx SideComboBox;

            internal System.Windows.Forms.Label SideLabel;

            internal ComboBoxEx TypeComboBox;

            internal System.Windows.Forms.Label TypeLabel;

            internal DevComponents.Editors.IntegerInput QuantityInput;

            internal ColorPickerButton ColorButton;

            internal ComboBoxEx AccountComboBox;

            internal OrderQuantityControls()
            {
            }
        }
    }
}
