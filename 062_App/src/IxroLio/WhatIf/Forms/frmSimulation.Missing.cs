using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio.Strategies;

namespace IxroLio.WhatIf.Forms
{
    // From its callers in 033 (MainTabbedForm, StartProxies.Missing.14): when a strategy goes, its
    // simulation windows close, as frmWhatIfPlanner.CloseByStrategy (047) does for the planner's windows.
    public partial class frmSimulation
    {
        private StrategyContext simulatedStrategy;

        public static void CloseByStrategy(StrategyContext strategy)
        {
            List<Form> list = new List<Form>();
            foreach (Form form in Application.OpenForms)
                if (form is frmSimulation && (form as frmSimulation).simulatedStrategy == strategy)
                    list.Add(form);

            foreach (Form f in list)
                f.Close();
        }
    }
}
