using System.Windows.Forms;
using galdaLio.Strategies;

namespace IxroLio.WhatIf.Forms
{
    // The what-if simulation window (in no file), written from its one built caller: 066's workflow list opens it for a
    // strategy (CreateSimulationWindow), shows it again while it is open and forgets it when it closes. It holds the
    // forward test panel (ctlForwardTest, ForwardTestUi.ControlHelpers), which takes the strategy (a copy that its
    // ContextHolder loads).
    public partial class frmSimulation : Form
    {
        public static Form CreateSimulationWindow(StrategyContext strategy)
        {
            frmSimulation form = new frmSimulation();
            form.simulatedStrategy = strategy;
            form.Controls.Add(new ForwardTestUi.ControlHelpers { Dock = DockStyle.Fill, Strategy = strategy });
            form.Show();
            return form;
        }
    }
}
