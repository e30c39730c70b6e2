using System.Windows.Forms;
using galdaLio.Strategies;

namespace IxroLio.WhatIf.Forms
{
    // The what-if simulation window (in no file), written from its one built caller: 066's workflow list opens it for a
    // strategy (CreateSimulationWindow), shows it again while it is open and forgets it when it closes. The strategy's
    // simulation panel (App.ForwardCurves.SimulationPanel) is left out of this part, so the window opens without it.
    public partial class frmSimulation : Form
    {
        public static Form CreateSimulationWindow(StrategyContext strategy)
        {
            frmSimulation form = new frmSimulation();
            form.Show();
            return form;
        }
    }
}
