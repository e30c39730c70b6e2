// Written from its callers (ctlComparison opens it: Show/BringToFront/Focus/Close, FormClosed, the comparison's
// strategy, working strategies and chain filters, SetDefaultFilters, Full/FastRedraw): the window that hosts a
// ctlQuickComparison and hands each value on to it. No file of the source held the form itself.
using System.Collections.Generic;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using IxroLio.Chain.Controls;

namespace IxroLio.Chain.Forms
{
    internal sealed partial class frmQuickComparison : Form
    {
        private readonly ctlQuickComparison comparison = new ctlQuickComparison { Dock = DockStyle.Fill };

        public frmQuickComparison()
        {
            Controls.Add(comparison);
        }

        public StrategyContext Strategy
        {
            get => comparison.Strategy;
            set => comparison.Strategy = value;
        }

        public List<StrategyContext> WorkingStrategies
        {
            get => comparison.WorkingStrategies;
            set => comparison.WorkingStrategies = value;
        }

        public int NumExpiries
        {
            get => comparison.NumExpiries;
            set => comparison.NumExpiries = value;
        }

        public int NumStrikesFromATM
        {
            get => comparison.NumStrikesFromATM;
            set => comparison.NumStrikesFromATM = value;
        }

        public List<OptionChainTradingClassExpirySelection> CustomFilterExpiries
        {
            get => comparison.CustomFilterExpiries;
            set => comparison.CustomFilterExpiries = value;
        }

        public List<double> CustomFilterStrikes
        {
            get => comparison.CustomFilterStrikes;
            set => comparison.CustomFilterStrikes = value;
        }

        public void SetDefaultFilters() => comparison.SetDefaultFilters();

        public void FullRedraw() => comparison.FullRedraw();

        public void FastRedraw() => comparison.FastRedraw();
    }
}
