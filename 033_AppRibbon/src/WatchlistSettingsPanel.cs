/*
 * Builds the watchlist settings panel. The constructor sets up the designer controls, fills the
 * strategy list with two items and loads the stored strategy index, quantity, option flag and
 * highlight flag. Only after that does it attach the change handlers, so loading the values does
 * not fire them. SaveHighlightSetting writes the four values back and passes the highlight state
 * to ctlWatchlist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class WatchlistSettingsPanel : UserControl
    {
        public WatchlistSettingsPanel()
        {
            // Must run first, because every control used below is created there.
            InitializeComponent();

            // Replaces the designer's Control canvas color so the panels show the host background.
            strategyGroupPanel.CanvasColor = Color.Transparent;
            strategyGroupPanel.BackColor = Color.Transparent;
            optionsGroupPanel.CanvasColor = Color.Transparent;
            optionsGroupPanel.BackColor = Color.Transparent;
            strategyTableLayout.BackColor = Color.Transparent;
            optionsTableLayout.BackColor = Color.Transparent;

            strategyCombo.Items.Add(brameDor.Resources.Forms.FrmSettings.ႳႣႨ());
            strategyCombo.Items.Add(brameDor.Resources.Forms.FrmSettings.ႥႣ());
            strategyCombo.SelectedIndex = brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy.Ⴍ('\u0280', 697);
            // The handler is not attached yet, so it is called directly to set the quantity label.
            // The stored quantity on the next line then replaces the default the handler sets.
            StrategyCombo_SelectedIndexChanged(null, null);
            quantityInput.Value = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.Ⴅ('\u0241', '\u0264');
            optionCheckBox.Checked = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴐ('\u0229', 580);
            disableHighlightCheckBox.Checked = beeSettings.Watchlist.DisableHighlight;

            // A luminance above 127 counts as a light canvas, so 200 gives MidnightBlue and 100
            // gives Yellow.
            int luminance = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor);
            highlightWarningLabel.ForeColor = luminance > 127 ? Color.MidnightBlue : Color.Yellow;
            highlightWarningLabel.Visible = !disableHighlightCheckBox.Checked;

            strategyCombo.SelectedIndexChanged += StrategyCombo_SelectedIndexChanged;
            disableHighlightCheckBox.CheckedChanged += DisableHighlightCheckBox_CheckedChanged;

            // These three controls end up hidden whatever the stored setting is, which overrides
            // the visibility set above.
            highlightLabel.Visible = false;
            disableHighlightCheckBox.Visible = false;
            highlightWarningLabel.Visible = false;
        }

        private void StrategyCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and SelectedItem would then be null.
            if (strategyCombo.SelectedIndex < 0)
            {
                return;
            }
            // Index 0 sets the quantity to 1, and any other index sets it to 100000.
            if (strategyCombo.SelectedIndex == 0)
            {
                quantityInput.Value = 1;
            }
            else
            {
                quantityInput.Value = 100000;
            }
            quantityLabel.Text = strategyCombo.SelectedItem.ToString();
        }

        private void DisableHighlightCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            highlightWarningLabel.Visible = !disableHighlightCheckBox.Checked;
        }

        public void SaveHighlightSetting()
        {
            brameDor.Resources.Forms.Ribbon.RibbonChart.ႨႰ(strategyCombo.SelectedIndex, '\u0334', '\u033D');
            brameDor.Forms.Subviews.CtlSettingsMessages.Ⴃ(quantityInput.Value, 286, '\u012F');
            brameDor.Resources.Forms.Ribbon.RibbonHelp.Ⴅ(optionCheckBox.Checked, 503, 400);
            beeSettings.Watchlist.DisableHighlight = disableHighlightCheckBox.Checked;
            // The watchlist receives the inverse of the checkbox, so highlighting is on when the
            // box is unchecked.
            dalmeRel.ctlWatchlist.SetHighlightSetting(!disableHighlightCheckBox.Checked);
        }
    }
}
