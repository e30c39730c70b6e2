/*
 * A WinForms user control for editing a SearchOptionMoneynessCompare, with a combo box offering
 * ATM, ITM and OTM and a numeric input for the percent distance. Assigning Moneyness copies the
 * object's values into the controls. The resetBtn handler copies the controls back into that same
 * object and raises Changed. The other button, and resetBtn when no object is set, raise
 * PreviewChanged instead. The combo's item order (ATM, ITM, OTM at indices 0 to 2) is relied on by
 * the constructor, ResultChanged and resetBtn_Click, so all three must change together.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Search.Engine;
using galdaLio.Options;

namespace SearchPanels
{
    internal sealed partial class MoneynessSearchPanel : UserControl
    {
        private SearchOptionMoneynessCompare ResultEvents;

        public MoneynessSearchPanel() 
        {
            InitializeComponent();

            // Items are added in index order 0 ATM, 1 ITM, 2 OTM, and selecting index 0 makes ATM
            // the starting choice.
            cbEvent.BeginUpdate();
            cbEvent.Items.Clear();
            cbEvent.Items.Add(OptionMoneyness.ATM);
            cbEvent.Items.Add(OptionMoneyness.ITM);
            cbEvent.Items.Add(OptionMoneyness.OTM);
            cbEvent.SelectedIndex = 0;
            cbEvent.EndUpdate();

            // Called once directly so the distance label and input start disabled to match the
            // initial ATM selection.
            SearchInstrumentTypeChanged(null, EventArgs.Empty);
        }

        public event EventHandler PreviewChanged;

        public event EventHandler Changed;

        private void SearchInstrumentTypeChanged(object sender, EventArgs e)
        {
            // Index 0 (ATM) disables the distance label and input, while index 1 or 2 enables
            // them.
            if (cbEvent.SelectedIndex == 0)
            {
                strategyLabel.Enabled = false;
                dnPercentDistance.Enabled = false;
            }
            else
            {
                strategyLabel.Enabled = true;
                dnPercentDistance.Enabled = true;
            }
        }

        #region Result

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchOptionMoneynessCompare Moneyness
        {
            get => ResultEvents;
            set
            {
                // The given object itself is stored, so resetBtn_Click later writes into this same
                // instance.
                ResultEvents = value;
                ResultChanged();
            }
        }

        private void ResultChanged()
        {
            // A null object leaves the controls as they are.
            if (Moneyness == null)
            {
                return;
            }

            switch (Moneyness.Moneyness)
            {
                case OptionMoneyness.ATM:
                    cbEvent.SelectedIndex = 0;
                    break;
                case OptionMoneyness.ITM:
                    cbEvent.SelectedIndex = 1;
                    break;
                case OptionMoneyness.OTM:
                    cbEvent.SelectedIndex = 2;
                    break;
                // Any other enum value keeps the current selection, but the distance below is
                // still copied.
                default:
                    break;
            }

            dnPercentDistance.Value = (double)Moneyness.MoneynessPercentDistance;
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            // With no object to write into, it raises PreviewChanged rather than Changed.
            if (Moneyness == null)
            {
                PreviewChanged?.Invoke(this, EventArgs.Empty);
                return;
            }

            // With no selection (index -1) the object is left untouched, but Changed is still
            // raised.
            if (cbEvent.SelectedIndex >= 0)
            {
                if (cbEvent.SelectedIndex == 0)
                {
                    Moneyness.Moneyness = OptionMoneyness.ATM;
                }
                else if (cbEvent.SelectedIndex == 1)
                {
                    Moneyness.Moneyness = OptionMoneyness.ITM;
                }
                else if (cbEvent.SelectedIndex == 2)
                {
                    Moneyness.Moneyness = OptionMoneyness.OTM;
                }
                Moneyness.MoneynessPercentDistance = dnPercentDistance.Value;
            }

            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void editResultTemplateBtn_Click(object sender, EventArgs e)
        {
            // Only raises the event, and reads or writes nothing in the controls.
            PreviewChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
