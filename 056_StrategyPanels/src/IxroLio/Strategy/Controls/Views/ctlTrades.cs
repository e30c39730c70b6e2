/*
 * A strategy view that places a horizontal properties strip docked at the top above a trades grid
 * that fills the rest. Setting Strategy hands the same context to both child controls, and full
 * and fast redraw requests go to each child in turn, trades first. RemoveSelectedTrades asks for
 * confirmation in a task dialog and forwards the removal to the trades grid only when the dialog
 * returns 100.
 */
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;


using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;

using DataFeed;



using IxroLio.UI.Controls.Parts;
using IxroLio.UI;

namespace IxroLio.Strategy.Controls.Views
{
    public partial class ctlTrades : AbstractPartControl
    {
        /// <summary>
        /// Disposed in Dispose only when disposing is true and the container is not null.
        /// </summary>
        private System.ComponentModel.IContainer cc = null;
        public CtlStrategyTrades trades;
        public CtlStrategyPropertiesHorizontal properties;

        public ctlTrades()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                return strategy;
            }
            set
            {
                // Stored before the children are updated, so the getter already returns the new
                // context while they refresh.
                strategy = value;
                {
                    trades.Strategy = value;
                    properties.Strategy = value;
                }
            }
        }

        protected override void INT_FullRedraw()
        {
            trades.FullRedraw();
            properties.FullRedraw();
        }

        protected override void INT_Redraw()
        {
            trades.FastRedraw();
            properties.FastRedraw();
        }

        public virtual void RemoveSelectedTrades()
        {
            // With no strategy attached, the confirmation dialog is never shown.
            if (strategy == null)
                return;

            switch (ctlPayoff.ShowTaskDialog<string, string, string, string, string, IWin32Window>(
                IxroLio.Strategy.Resources.ctlTrades.GetResourceLabel(),
                IxroLio.Strategy.Resources.ctlTrades.GetResourceString(),
                new string[] { IxroLio.Strategy.Resources.ctlTrades.GetResourceMessage(), IxroLio.Strategy.Resources.ctlTrades.GetResourceText() },
                null,
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735064, 15L, 12, 7),
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735070, 1L, 8, 1),
                false,
                IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735064, 0L, 9, 7),
                '\u0082',
                197))
            {
                // Only a result of 100 removes trades; any other dialog result leaves the
                // selection as it was.
                case 100:
                    if (trades != null)
                        trades.RemoveSelectedTrades();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            {
                if (disposing)
                {
                    if (cc != null)
                    {
                        cc.Dispose();
                    }
                }
            }
            // Runs on every path, including when disposing is false.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Trades is added before properties because WinForms docks the last-added control first,
        /// so the Top strip takes its 63 pixels and Fill gets the remaining 327.
        /// </summary>
        private void InitializeComponent()
        {
            trades = new CtlStrategyTrades();
            properties = new CtlStrategyPropertiesHorizontal();
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl(this, 479, 481);
            // 
            // trades
            // 
            trades.Dock = DockStyle.Fill;
            trades.Font = new Font(StrategyPanels.StrategySettingsForm.DecodeString(10, 7, 274859563), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            trades.Location = new Point(0, 63);
            trades.Name = StrategyPanels.PriceFilterDialog.DecodeString(null, 652988292, 3, 1);
            trades.Size = new Size(716, 327);
            trades.TabIndex = 2;
            // 
            // properties
            // 
            properties.Dock = DockStyle.Top;
            IxroLio.Strategy.Resources.ctlBasket.SetContextMenuEnabled(properties, true, '\u0006', '*');
            properties.Font = new Font(StrategyPanels.StrategySettingsForm.DecodeString(4, 5, 274859561), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            IxroLio.Strategy.Properties.Resources.SetHighlight(properties, false, 164, 166);
            properties.Location = new Point(0, 0);
            properties.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(7, 'ã', 9663507);
            properties.Size = new Size(716, 63);
            properties.TabIndex = 3;
            // 
            // ctlTrades
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(trades);
            Controls.Add(properties);
            Font = new Font(StrategyPanels.StrategySettingsForm.DecodeString(2, 6, 274859562), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735159, 7L, 7, 3);
            Size = new Size(716, 390);
            ResumeLayout(false);
        }

        internal sealed class PayoffInputs
        {
            internal System.ComponentModel.IContainer Components;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label UnitLabel;
            internal beeUI.beeDoubleInput VolatilityInput;

            /// <summary>
            /// Every field stays null until assigned from outside.
            /// </summary>
            internal PayoffInputs()
            {
            }
        }
    }
}
