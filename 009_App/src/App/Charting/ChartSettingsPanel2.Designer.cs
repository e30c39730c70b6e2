// Written: no file of the source holds this class's InitializeComponent (its constructor calls it). It creates the
// declared controls and adds them to their containers, with no texts, sizes or layout beyond Dock.
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace App.Charting
{
    internal sealed partial class ChartSettingsPanel2
    {
        private void InitializeComponent()
        {
            layoutPanel = new beeTableLayoutPanel();
            firstLabel = new Label();
            secondLabel = new Label();
            ClearButton = new ButtonX();
            StyleComboBox = new ComboBoxEx();
            PeriodInput = new IntegerInput();
            SourceComboBox = new ComboBoxEx();
            firstSourceItem = new DevComponents.Editors.ComboItem();
            secondSourceItem = new DevComponents.Editors.ComboItem();
            ShowGridCheck = new CheckBoxX();
            OverlayComboBox = new ComboBoxEx();
            overlayItem = new DevComponents.Editors.ComboItem();
            ShowLegendCheck = new CheckBoxX();
            ShowTitleCheck = new CheckBoxX();
            ShowAxisCheck = new CheckBoxX();
            ShowVolumeCheck = new CheckBoxX();
            ShowPriceLabelsCheck = new CheckBoxX();
            ShowTimeLabelsCheck = new CheckBoxX();
            ShowPocCheck = new CheckBoxX();
            ShowValueAreaCheck = new CheckBoxX();
            ShowSplitsCheck = new CheckBoxX();
            EnableAlertsCheck = new CheckBoxX();
            EnableSoundCheck = new CheckBoxX();
            selectionControls.components = new System.ComponentModel.Container();
            selectionControls.comboBox = new ComboBoxEx();
            layoutPanel.Dock = DockStyle.Fill;
            SourceComboBox.Items.Add(firstSourceItem);
            SourceComboBox.Items.Add(secondSourceItem);
            OverlayComboBox.Items.Add(overlayItem);
            // Each of the three choice combos holds two items (the form reads and sets indexes 0 and 1; 008's twin
            // panel, Charting/OptimizationPanel.2.cs, holds two items in each); no field holds the others.
            OverlayComboBox.Items.Add(new DevComponents.Editors.ComboItem());
            StyleComboBox.Items.Add(new DevComponents.Editors.ComboItem());
            StyleComboBox.Items.Add(new DevComponents.Editors.ComboItem());
            layoutPanel.Controls.Add(firstLabel);
            layoutPanel.Controls.Add(secondLabel);
            layoutPanel.Controls.Add(ClearButton);
            layoutPanel.Controls.Add(StyleComboBox);
            layoutPanel.Controls.Add(PeriodInput);
            layoutPanel.Controls.Add(SourceComboBox);
            layoutPanel.Controls.Add(ShowGridCheck);
            layoutPanel.Controls.Add(OverlayComboBox);
            layoutPanel.Controls.Add(ShowLegendCheck);
            layoutPanel.Controls.Add(ShowTitleCheck);
            layoutPanel.Controls.Add(ShowAxisCheck);
            layoutPanel.Controls.Add(ShowVolumeCheck);
            layoutPanel.Controls.Add(ShowPriceLabelsCheck);
            layoutPanel.Controls.Add(ShowTimeLabelsCheck);
            layoutPanel.Controls.Add(ShowPocCheck);
            layoutPanel.Controls.Add(ShowValueAreaCheck);
            layoutPanel.Controls.Add(ShowSplitsCheck);
            layoutPanel.Controls.Add(EnableAlertsCheck);
            layoutPanel.Controls.Add(EnableSoundCheck);
            layoutPanel.Controls.Add(selectionControls.comboBox);
            Controls.Add(layoutPanel);
        }
    }
}
