// No file of the source holds this panel: the chart's strategy panel, from its callers: StrategyEditorPanel's
// "apply to strategy" copies a signal, its quantity mode and amount, its settings and its parameter values into it, and
// ctlChart.ReloadAllSignals reloads the signal lists of all of them. Only the members those callers use. Nothing in the
// tree creates one (MainTabsControl.ChartHandle gives the strategy tab's panel, a StrategyEditorPanel), so the copy
// finds none and RefreshAll reaches none.
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using jallaLix;
using beeUI;

namespace App.Charting
{
    internal sealed class StrategySettingsPanel : UserControl
    {
        private static readonly List<StrategySettingsPanel> instances = new List<StrategySettingsPanel>();

        public StrategyRunner Controller;
        public ComboBoxEx SignalCombo;
        public SuperGridControl ParametersGrid;

        public StrategySettingsPanel(StrategyRunner controller)
        {
            Controller = controller;
            SignalCombo = new ComboBoxEx { Dock = DockStyle.Top };
            ParametersGrid = new beeSuperGrid { Dock = DockStyle.Fill };
            Controls.Add(ParametersGrid);
            Controls.Add(SignalCombo);
            instances.Add(this);
        }

        public string StrategyName()
        {
            return Controller.GetStrategyName();
        }

        public void UpdateQuantityMode(QuantityAmountMode mode)
        {
            StrategySettings settings = Controller.GetStrategySettings();
            if (settings != null)
                settings.QuantityAmountMode = mode;
        }

        public void ApplyQuantityLimit(double quantity)
        {
            StrategySettings settings = Controller.GetStrategySettings();
            if (settings != null)
                settings.QuantityAmount = quantity;
        }

        // Every panel's signal list is loaded again from the editor's signals, as StrategyEditorPanel.ReloadSignals does,
        // and the signal shown before is selected again.
        public static void RefreshAll()
        {
            foreach (StrategySettingsPanel panel in instances)
            {
                string previousText = panel.SignalCombo.Text;
                panel.SignalCombo.Items.Clear();
                foreach (KeyValuePair<string, beeScripts.StrategyScript> signal in EditorFileList.signals)
                    panel.SignalCombo.Items.Add(new TextWrapper(signal.Key));
                for (int index = 0; index < panel.SignalCombo.Items.Count; index++)
                {
                    if (panel.SignalCombo.Items[index].ToString() == previousText)
                        panel.SignalCombo.SelectedIndex = index;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                instances.Remove(this);
            base.Dispose(disposing);
        }
    }
}
