// No file of the source holds this control: the broker-costs tab of the strategy settings dialog
// (StrategySettingsDialog, StrategySettingsForm), from its calls: it is created with the strategy's broker costs
// and the dialog's OK asks it to apply its edits back. It edits the terms of calneVo.BrokerCosts that its orphaned
// proxies name (ImbalanceSettingsPanel.GetPerUnit, ObjectPropertiesForm.SetBrokerMin,
// beeAnalyzerDialogManager.SetMaxCost) and the charge they bound: the charge (Value), whether it is per unit traded
// (PerUnit) or a percent of the traded value (ValueBased), and its Min and Max. Its layout and texts are not in
// the source: the inputs stand in one column, named, without labels.
namespace miraFen
{
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using System.Windows.Forms;

    public partial class ctlStrategySettingsBrokerCosts : System.Windows.Forms.UserControl
    {
        private readonly calneVo.BrokerCosts brokerCosts;
        internal DoubleInput valueInput;
        internal CheckBoxX perUnitCheckBox;
        internal CheckBoxX valueBasedCheckBox;
        internal DoubleInput minInput;
        internal DoubleInput maxInput;

        // The inputs show the costs as given. The second argument (the dialogs pass their end-of-day or enabled
        // flag) is not read: no caller pins what the costs tab does with it.
        public ctlStrategySettingsBrokerCosts(calneVo.BrokerCosts brokerCosts, bool isEOD)
        {
            this.brokerCosts = brokerCosts;
            maxInput = AddInput("maxInput", brokerCosts?.Max ?? 0);
            minInput = AddInput("minInput", brokerCosts?.Min ?? 0);
            valueBasedCheckBox = AddCheckBox("valueBasedCheckBox", brokerCosts?.ValueBased ?? false);
            perUnitCheckBox = AddCheckBox("perUnitCheckBox", brokerCosts?.PerUnit ?? false);
            valueInput = AddInput("valueInput", brokerCosts?.Value ?? 0);
        }

        // Writes the inputs back into the costs the control was made with (the dialog returns that same object).
        public void ApplySettings()
        {
            if (brokerCosts == null)
                return;
            brokerCosts.Value = valueInput.Value;
            brokerCosts.PerUnit = perUnitCheckBox.Checked;
            brokerCosts.ValueBased = valueBasedCheckBox.Checked;
            brokerCosts.Min = minInput.Value;
            brokerCosts.Max = maxInput.Value;
        }

        private DoubleInput AddInput(string name, double value)
        {
            var input = new DoubleInput { Name = name, Dock = DockStyle.Top, MinValue = 0, Value = value };
            Controls.Add(input);
            return input;
        }

        private CheckBoxX AddCheckBox(string name, bool value)
        {
            var checkBox = new CheckBoxX { Name = name, Dock = DockStyle.Top, Checked = value };
            Controls.Add(checkBox);
            return checkBox;
        }
    }
}
