using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using beeUI;

namespace StrategyAlertEditors
{
    // Written: the panel's designer is in no file. Its plainest working form: the declared controls (its own and
    // the condition editor's that the code reads) are created and placed in their tables and group panels, and the
    // check boxes and the mode combo are hooked to the handlers that read them. No texts, no sizes.
    internal sealed partial class StrategyAlertPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelCanvas = new DevComponents.DotNetBar.PanelEx();
            this.tableRoot = new beeTableLayoutPanel();
            this.groupMain = new GroupPanel();
            this.tableMain = new beeTableLayoutPanel();
            this.statusLabel = new Label();
            this.captionLabel = new Label();
            this.iconBox = new PictureBox();
            this.firstLimitInput = new IntegerInput();
            this.conditionLabel2 = new Label();
            this.placeModeCombo = new ComboBoxEx();
            this.groupOptions = new GroupPanel();
            this.tableOptions = new beeTableLayoutPanel();
            this.optionLabelOne = new Label();
            this.noteLabel = new Label();
            this.expandPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.tableFilters = new beeTableLayoutPanel();
            this.filtersLabel = new Label();
            this.lastPriceLabel = new Label();
            this.bidAskLabel = new Label();
            this.bidAskCheck = new CheckBoxX();
            this.tableTimeout = new beeTableLayoutPanel();
            this.conditionLabel = new Label();
            this.priceLabel = new Label();
            this.percentLabel = new Label();
            this.secondsLabel = new Label();
            this.quantityInput = new IntegerInput();
            this.maxSpreadInput = new IntegerInput();
            this.conditionEditor.NameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.conditionEditor.OnScreenCheckBox = new CheckBoxX();
            this.conditionEditor.VisibleCheckBox = new CheckBoxX();
            this.conditionEditor.EnabledCheckBox = new CheckBoxX();
            this.conditionEditor.ReadOnlyCheckBox = new CheckBoxX();
            this.conditionEditor.MaximumLabel = new Label();
            this.conditionEditor.OptionsGroupPanel = new GroupPanel();
            this.conditionEditor.FooterGroupPanel = new GroupPanel();
            this.SuspendLayout();

            this.tableMain.Controls.Add(this.statusLabel);
            this.tableMain.Controls.Add(this.captionLabel);
            this.tableMain.Controls.Add(this.iconBox);
            this.tableMain.Controls.Add(this.conditionEditor.NameTextBox);
            this.tableMain.Controls.Add(this.firstLimitInput);
            this.tableMain.Controls.Add(this.conditionLabel2);
            this.tableMain.Controls.Add(this.placeModeCombo);
            this.tableMain.Dock = DockStyle.Fill;
            this.groupMain.Controls.Add(this.tableMain);

            this.tableOptions.Controls.Add(this.optionLabelOne);
            this.tableOptions.Controls.Add(this.noteLabel);
            this.tableOptions.Dock = DockStyle.Fill;
            this.groupOptions.Controls.Add(this.tableOptions);

            this.tableFilters.Controls.Add(this.filtersLabel);
            this.tableFilters.Controls.Add(this.conditionEditor.OnScreenCheckBox);
            this.tableFilters.Controls.Add(this.conditionEditor.MaximumLabel);
            this.tableFilters.Controls.Add(this.conditionEditor.EnabledCheckBox);
            this.tableFilters.Controls.Add(this.percentLabel);
            this.tableFilters.Controls.Add(this.conditionEditor.ReadOnlyCheckBox);
            this.tableFilters.Controls.Add(this.lastPriceLabel);
            this.tableFilters.Controls.Add(this.bidAskCheck);
            this.tableFilters.Controls.Add(this.bidAskLabel);
            this.tableFilters.Dock = DockStyle.Fill;
            this.conditionEditor.OptionsGroupPanel.Controls.Add(this.tableFilters);

            this.tableTimeout.Controls.Add(this.conditionEditor.VisibleCheckBox);
            this.tableTimeout.Controls.Add(this.conditionLabel);
            this.tableTimeout.Controls.Add(this.quantityInput);
            this.tableTimeout.Controls.Add(this.secondsLabel);
            this.tableTimeout.Controls.Add(this.priceLabel);
            this.tableTimeout.Controls.Add(this.maxSpreadInput);
            this.tableTimeout.Dock = DockStyle.Fill;
            this.conditionEditor.FooterGroupPanel.Controls.Add(this.tableTimeout);

            this.expandPanel.Controls.Add(this.conditionEditor.OptionsGroupPanel);
            this.expandPanel.Controls.Add(this.conditionEditor.FooterGroupPanel);

            this.tableRoot.Controls.Add(this.groupMain);
            this.tableRoot.Controls.Add(this.groupOptions);
            this.tableRoot.Controls.Add(this.expandPanel);
            this.tableRoot.Dock = DockStyle.Fill;
            this.panelCanvas.Controls.Add(this.tableRoot);
            this.panelCanvas.Dock = DockStyle.Fill;
            this.Controls.Add(this.panelCanvas);

            this.placeModeCombo.SelectedIndexChanged += new System.EventHandler(this.OnPlaceModeSelected);
            this.conditionEditor.VisibleCheckBox.CheckedChanged += new System.EventHandler(this.RefreshConditionLabelColor);
            this.bidAskCheck.CheckedChanged += new System.EventHandler(this.RefreshPriceLabelColor);
            this.conditionEditor.OnScreenCheckBox.CheckedChanged += new System.EventHandler(this.ApplyStateColor);
            this.conditionEditor.EnabledCheckBox.CheckedChanged += new System.EventHandler(this.RefreshVolumeLabelColor);
            this.conditionEditor.ReadOnlyCheckBox.CheckedChanged += new System.EventHandler(this.RefreshTimeLabelColor);

            this.ResumeLayout(false);
        }
    }
}
