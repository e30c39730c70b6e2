// Written (Step W16): the three members 047's what-if planner proxies call on the payoff (ctlWhatIfPlanner.ResetPayoffChart,
// SetAtNowAnalysisDate). Their full bodies stand in the left-out pieces .2 (AtNowAnalysisDate), .12 (ClearAllExpiriesDates)
// and .15 (SaveAsImage) and read the control's chart state (calculator, redrawSignal, payoffChart, exposure), declared in the
// left-out ctlComparisonPayoff.cs; this file goes out when those pieces come in.
using System;
using System.ComponentModel;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff
    {
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime AtNowAnalysisDate
        {
            // As in .2 with no calculator: the getter gives DateTime.MinValue and the date is not stored.
            get => DateTime.MinValue;
            set { }
        }

        // The built control holds no expiry dates and no chart yet, so there is nothing to clear or save.
        public void ClearAllExpiriesDates()
        {
        }

        public void SaveAsImage()
        {
        }
    }
}
