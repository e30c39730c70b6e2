/*
 * Settings panel with one numeric input that reads and writes a hedging strategy's frequency
 * value. Both redraw and apply do nothing unless the strategy, its settings and the PortfolioTick
 * mode are all present. Redraw copies the stored value into the input. ApplyFrequency copies the
 * input back and raises a settings-changed notification only when the value differs.
 */
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChartStyling
{
    sealed class HedgeFrequencyControl : ViewBase
    {
        System.ComponentModel.IContainer components;
        beeTableLayoutPanel tlpSetting;
        Label lblFrequency;
        beeDoubleInput dpkFrequencyValue;

        public HedgeFrequencyControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components is not null)
                    components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        protected override void INT_FullRedraw()
        {
            if (strategy is null)
                return;
            if (strategy.Settings is null)
                return;
            if(strategy.Settings.HedgeFrequencyMode is not HedgeFrequency.PortfolioTick)
                return;

            // In other modes the input keeps whatever it last showed, which starts at 1.
            dpkFrequencyValue.Value = strategy.Settings.HedgeFrequencyValue;
        }

        public void ApplyFrequency()
        {
            if (strategy is null)
                return;
            if(strategy.Settings is null)
                return;
            if(strategy.Settings.HedgeFrequencyMode is not HedgeFrequency.PortfolioTick)
                return;

            double v = dpkFrequencyValue.Value;
            // Comparing against double.Epsilon counts any nonzero difference as a change: stored 2
            // with input 2 raises nothing, while input 3 writes 3 and notifies.
            if(Math.Abs(strategy.Settings.HedgeFrequencyValue - v) is > double.Epsilon)
            {
                strategy.Settings.HedgeFrequencyValue = v;
                OnSettingsChanged(this, EventArgs.Empty);
            }
        }

        public override void OnActivate()
        {
        }

        public override void OnDeactivate() { }

        /// <summary>
        /// Layout stays suspended until every control is configured. The input starts at 1, steps
        /// by 1, and commits its value only when it loses focus.
        /// </summary>
        void InitializeComponent()
        {
            {
                var resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeFrequencyControl));

                tlpSetting = new beeTableLayoutPanel();
                lblFrequency = new Label();
                dpkFrequencyValue = new beeDoubleInput();

                tlpSetting.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(dpkFrequencyValue)).BeginInit();
                SuspendLayout();

                {
                    tlpSetting.BackColor = System.Drawing.Color.Transparent;
                    resources.ApplyResources(tlpSetting, "tlpSetting");
                    tlpSetting.Controls.Add(lblFrequency, 1, 1);
                    tlpSetting.Controls.Add(dpkFrequencyValue, 2, 1);
                    this.tlpSetting.Name = "tlpSetting";
                }

                resources.ApplyResources(lblFrequency, "lblFrequency");
                {
                    this.lblFrequency.Name = "lblFrequency";
                }

                {
                    this.dpkFrequencyValue.AllowEmptyState = false;
                    this.dpkFrequencyValue.BackgroundStyle.Class = "";
                    this.dpkFrequencyValue.BackgroundStyle.CornerType = eCornerType.Square;
                    this.dpkFrequencyValue.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
                    this.dpkFrequencyValue.DisplayFormat = "";
                }

                resources.ApplyResources(dpkFrequencyValue, "dpkFrequencyValue");
                {
                    this.dpkFrequencyValue.Increment = 1D;
                    this.dpkFrequencyValue.Name = "dpkFrequencyValue";
                    this.dpkFrequencyValue.ShowUpDown = true;
                    this.dpkFrequencyValue.Value = 1D;
                    this.dpkFrequencyValue.ValueChangedTrigger = eTriggerType.LostFocus;
                }

                resources.ApplyResources(this, "$this");
                AutoScaleMode = AutoScaleMode.Font;
                {
                    this.BackColor = System.Drawing.Color.Transparent;
                    Controls.Add(tlpSetting);
                    this.Name = "ctlViewHedging";
                }

                tlpSetting.ResumeLayout(false);
                tlpSetting.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(dpkFrequencyValue)).EndInit();
                ResumeLayout(false);
            }
        }
    }
}
