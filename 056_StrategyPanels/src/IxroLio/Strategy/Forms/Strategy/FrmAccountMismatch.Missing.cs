// The account-mismatch form, which no file holds (only the static
// proxy holders under its name stand; their declarations lose "static" so the form can be made). ctlStrategy.StrategyBinding shows it
// for the strategy with the strategy's accounts and the broker's accounts that do not match: it lists the two sets side
// by side. Only the constructor it calls; its texts are hidden (no table in the source), so it shows no captions.
using galdaLio.Strategies;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroLio.Strategy.Forms.Strategy
{
    internal partial class FrmAccountMismatch : Form
    {
        private readonly StrategyContext strategy;

        public FrmAccountMismatch(StrategyContext strategy, HashSet<string> strategyAccounts, HashSet<string> brokerAccounts)
        {
            this.strategy = strategy;
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            ListBox strategyList = new ListBox { Dock = DockStyle.Fill };
            ListBox brokerList = new ListBox { Dock = DockStyle.Fill };
            if (strategyAccounts != null)
                foreach (string account in strategyAccounts)
                    strategyList.Items.Add(account);
            if (brokerAccounts != null)
                foreach (string account in brokerAccounts)
                    brokerList.Items.Add(account);
            layout.Controls.Add(strategyList, 0, 0);
            layout.Controls.Add(brokerList, 1, 0);
            Controls.Add(layout);
        }
    }
}
