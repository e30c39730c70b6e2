using System.Windows.Forms;
using galdaLio.Strategies;

namespace IxroLio.WhatIf.Forms
{
    // The what-if simulation window (in no file), written from its one built caller: 066's workflow list opens it for a
    // strategy (CreateSimulationWindow), shows it again while it is open and forgets it when it closes. It holds the
    // forward test panel (ctlForwardTest, ForwardTestUi.ControlHelpers); the panel's way of taking the strategy (a copy
    // that its ContextHolder loads) is in no file, so the strategy is not handed on yet.
    public partial class frmSimulation : Form
    {
        public static Form CreateSimulationWindow(StrategyContext strategy)
        {
            frmSimulation form = new frmSimulation();
            form.Controls.Add(new ForwardTestUi.ControlHelpers { Dock = DockStyle.Fill });
            form.Show();
            return form;
        }
    }
}
