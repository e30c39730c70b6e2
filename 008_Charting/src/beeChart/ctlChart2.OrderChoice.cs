/*
 * Chart event handler that, unless settings are fixed, shows an error below two pending orders,
 * otherwise lets the user choose among them.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using beeChart.Resources;
using lorreRia;
using beeUserFunctionManager;
using Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using STOCKCHARTXLib;


namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        private void HandleChartAction(object sender, EventArgs e)
        {
            // When FixedSettings is true, no dialog is shown.
            if (FixedSettings) return;

            // Zero or one pending order yields only the error dialog.
            if (pendingOrders.Count < 2) TextWrapper.ShowErrorDialog<IWin32Window, string, string>(beeChart.Resources.ctlChart.LocalizedText45(), beeChart.Resources.ctlChart.LocalizedText44(), true, null, 322, 345);
            else
            {
                // The form receives a new list of the pending orders' values and is disposed on
                // close; the task dialog follows only on OK.
                using (var itemsdlg = new ChartSelectionForm(pendingOrders.Values.ToList())) if (itemsdlg.ShowDialog() == DialogResult.OK) ProgressPanel.ShowTaskDialog<string, IWin32Window, string>(beeChart.Resources.ctlChart.LocalizedText47(), beeChart.Resources.ctlChart.LocalizedText46(), true, null, 165, 198);
            }
        }
    }




}
