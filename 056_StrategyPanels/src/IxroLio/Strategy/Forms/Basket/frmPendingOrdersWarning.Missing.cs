// The pending-orders warning form, which no file holds (its text
// holder IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning stands: title, message, OK, cancel and warning texts).
// ctlStrategy.Redraw/.FormHandlers keep it as the load form's ParentHost: it is made for the strategy, told the ids of the strategy's
// non-finalized trades (AddNewGuids: true when an id is new, so the caller brings it forward), and raises SettingsChanged
// with the user's answer, which ctlStrategy.FormHandlers reads as 0 (go on) and 2 (stored in ShowPendingOrdersWarning: warn no
// more). Only those members; the texts are hidden (their resource table is not in the source), so the controls show none.
using galdaLio.Strategies;
using StrategyPanels;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxroLio.Strategy.Forms.Basket
{
    internal sealed partial class frmPendingOrdersWarning : Form
    {
        private readonly StrategyContext strategy;
        private readonly HashSet<Guid> tradeIds = new HashSet<Guid>();
        private readonly Label messageLabel;
        private readonly CheckBox warningCheck;
        private readonly Button okButton;
        private readonly Button cancelButton;

        public event EventHandler<StrategySettingsForm.SettingsChangedArgs> SettingsChanged;

        public frmPendingOrdersWarning(StrategyContext strategy)
        {
            this.strategy = strategy;
            messageLabel = new Label { Dock = DockStyle.Fill };
            warningCheck = new CheckBox { Dock = DockStyle.Bottom };
            okButton = new Button { DialogResult = DialogResult.OK };
            cancelButton = new Button { DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(messageLabel);
            Controls.Add(warningCheck);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            okButton.Click += OnOkClicked;
            cancelButton.Click += OnCancelClicked;
        }

        internal bool AddNewGuids(List<Guid> ids)
        {
            bool added = false;
            foreach (Guid id in ids)
            {
                if (tradeIds.Add(id))
                    added = true;
            }
            return added;
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            SettingsChanged?.Invoke(this, (StrategySettingsForm.SettingsChangedArgs)(warningCheck.Checked ? 2 : 0));
            Close();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            SettingsChanged?.Invoke(this, (StrategySettingsForm.SettingsChangedArgs)1);
            Close();
        }
    }
}
