/*
 * Tracks one trailing-stop setup: amount, risk percent, last order price and order ID. NotifyOrder
 * and Clear reset it, and IsValid checks it, each while locked on the instance.
 */
namespace DataFeed
{
    using System;

    public partial class ChartTrailingStop
    {
        public double Amount;
        public double RiskPercent;

        public void NotifyOrder(Guid key)
        {
            // The reset happens only when the given key equals the stored OrderID; other keys
            // leave the state unchanged.
            if (this.OrderID == key)
            {
                lock (this)
                {
                    this.OrderID = Guid.Empty;
                    this.RiskPercent = this.Amount = 0.0;
                    this.LastOrderPrice = double.NaN;
                }
            }
        }

        public bool IsValid()
        {
            bool flag;
            lock (this)
            {
                // After a reset, Amount and RiskPercent are 0 and LastOrderPrice is NaN, so this
                // returns false until all three are set again.
                flag = ControlHelper.ValidatePrice(this.Amount) && ControlHelper.ValidatePrice(this.RiskPercent) && (this.Amount > double.Epsilon) && (this.RiskPercent > double.Epsilon) && !double.IsInfinity(this.LastOrderPrice) && !double.IsNaN(this.LastOrderPrice);
            }
            return flag;
        }

        public void Clear()
        {
            lock (this)
            {
                this.OrderID = Guid.Empty;
                this.RiskPercent = this.Amount = 0.0;
                this.LastOrderPrice = double.NaN;
            }
        }

        /// <summary>
        /// NaN means no order price is known.
        /// </summary>
        public double LastOrderPrice = double.NaN;

        public Guid OrderID = Guid.Empty;

        internal sealed class ChartControlHolder
        {
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.PanelEx PanelHost;

            internal ChartControlHolder()
            {
            }
        }
    }
}
