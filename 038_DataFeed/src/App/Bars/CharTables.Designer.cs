using System;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Bars
{
    internal sealed partial class CharTables
    {
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.PanelEx pnlNavigator;
        private System.Windows.Forms.Label lblRealMarket;
        private DevComponents.DotNetBar.ButtonX btnExecute;
        private beeDoubleInput nudQty;
        private DevComponents.DotNetBar.ButtonX btnMode;
        private beeTableLayoutPanel tableLayoutPanel;

        private event EventHandler QtyValueChanged;
        private event EventHandler QtySubmitted;
        private Side orderSide;

        public void SetSide(Side side)
        {
            SetOrderSide(side);
        }

        public double GetQuantity()
        {
            return nudQty.Value;
        }

        public void SetQuantity(double quantity)
        {
            quantity = Math.Max(quantity, nudQty.MinValue);
            quantity = Math.Min(quantity, nudQty.MaxValue);
            nudQty.Value = quantity;
        }

        public void AddValueChanged(EventHandler handler)
        {
            QtyValueChanged += handler;
        }

        public void RemoveValueChanged(EventHandler handler)
        {
            QtyValueChanged -= handler;
        }

        public void AddInvalidated(EventHandler handler)
        {
            QtySubmitted += handler;
        }

        public void RemoveInvalidated(EventHandler handler)
        {
            QtySubmitted -= handler;
        }
    }
}
