/*
 * Shows and edits a strategy's hedge frequency in minutes. INT_FullRedraw copies the stored value
 * into the numeric input, and ApplyHedgeFrequency writes the input back and calls RaiseCompleted
 * only when the value changed. Both do nothing unless a strategy with settings exists and its
 * frequency mode is Minutes.
 */
using System;
using System.Windows.Forms;
using IxroLio.UI;
using galdaLio;
using beeUI;
using IxroLio.Hedging.Resources;
using galdaLio.Strategies;
using IxroLio.Hedging.SubViews;
using zalneBex;
using DevComponents.Editors;

namespace Hedging.Controls
{
    sealed partial class HedgeFrequencyPanel : ControlHelpers
    {
        #region " INITIALIZATION & DISPOSE "
        public HedgeFrequencyPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion " INITIALIZATION & DISPOSE "


        #region " IMPLEMENTATION "

        protected override void INT_FullRedraw()
        {
            // If any guard returns early, the input keeps whatever it last showed, which is 1
            // after InitializeComponent.
            if (strategy == null)
                return;
            else if (strategy.Settings == null)
                return;
            else if (strategy.Settings.HedgeFrequency != HedgeFrequency.Minutes)
                return;

            hedgeFreqInput.Value = strategy.Settings.HedgeFrequencyValue;
        }

        public void ApplyHedgeFrequency()
        {
            double hedgeFrequency;

            if (strategy == null)
                return;
            else if (strategy.Settings == null)
                return;
            else if (strategy.Settings.HedgeFrequency != HedgeFrequency.Minutes)
                return;

            hedgeFrequency = hedgeFreqInput.Value;

            // A difference above double.Epsilon means any change at all. For example, stored 5 and
            // input 5 does nothing, while input 6 stores 6 and raises.
            if (Math.Abs(strategy.Settings.HedgeFrequencyValue - hedgeFrequency) > double.Epsilon)
            {
                strategy.Settings.HedgeFrequencyValue = hedgeFrequency;
                RaiseCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starting or stopping has no effect on this panel.
        /// </summary>
        public override void Start()
        {
        }

        public override void Stop()
        {
        }
        #endregion " IMPLEMENTATION "


    }

}
