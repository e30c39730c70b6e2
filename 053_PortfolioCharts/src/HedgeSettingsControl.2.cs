/*
 * Lets the user choose whether Monte Carlo results use correlation with one strategy's security,
 * and which security. SetPortfolio fills the combo box with security descriptions from the
 * portfolio's strategies and loads the stored choice. ApplyCorrelationSettings later writes the
 * check box and the selection back to that same portfolio object, so SetPortfolio must be called
 * first. The check box enables or disables the combo box and its label.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class HedgeSettingsControl : UserControl
    {
        private galdaLio.Portfolio.PortfolioData Portfolio = null;

        public void SetPortfolio(galdaLio.Portfolio.PortfolioData p) { SetData(p); }

        public HedgeSettingsControl()
        {
            InitializeComponent();
        }

        public void ApplyCorrelationSettings()
        {
            if (Portfolio == null)
                return;

            if (this.chkUseUnderlyingCor.Checked)
            {
                string selected = cboCorrelation.SelectedItem as string;
                if (string.IsNullOrEmpty(selected) == false)
                {
                    Portfolio.CorrelationMainUnderlying = selected;
                    Portfolio.UseCorrelationForMontecarloResults = true;
                    return;
                }
            }

            // Reached when the box is unchecked or nothing is selected, so the flag is true only
            // together with a non-empty description.
            Portfolio.UseCorrelationForMontecarloResults = false;
            Portfolio.CorrelationMainUnderlying = string.Empty;
        }

        private void SetData(galdaLio.Portfolio.PortfolioData m)
        {
            // The field is assigned before the checks below, so ApplyCorrelationSettings uses this
            // object even when filling the list is skipped.
            this.Portfolio = m as galdaLio.PortfolioData;

            if (Portfolio == null)
                return;

            if (Portfolio.Strategies == null)
                return;

            this.cboCorrelation.BeginUpdate();
            this.cboCorrelation.Items.Clear();
            // Because Sorted is on, index 0 is the alphabetically first description, not the first
            // strategy.
            this.cboCorrelation.Sorted = true;

            foreach (var item in Portfolio.Strategies)
                if (item.Value != null)
                    if (item.Value.Security != null)
                        this.cboCorrelation.Items.Add(item.Value.Security.Description);

            // This is only a default; the stored description below replaces it when it is found.
            if (cboCorrelation.Items.Count>0)
                cboCorrelation.SelectedIndex = 0;

            this.cboCorrelation.EndUpdate();

            this.chkUseUnderlyingCor.Checked = Portfolio.UseCorrelationForMontecarloResults;
            this.cboCorrelation.Enabled = this.chkUseUnderlyingCor.Checked;
            this.lblCorrelation.Enabled = this.chkUseUnderlyingCor.Checked;

            if(string.IsNullOrEmpty(Portfolio.CorrelationMainUnderlying)==false)
            { 
                // If the stored description no longer matches any item, the default from above
                // stays selected.
                int index = cboCorrelation.Items.IndexOf(Portfolio.CorrelationMainUnderlying);
                if (index >= 0)
                    cboCorrelation.SelectedIndex = index;
            }
        }

        private void chkUseUnderlyingCor_CheckedChanged(object sender, EventArgs e)
        {
            this.cboCorrelation.Enabled = this.chkUseUnderlyingCor.Checked;
            this.lblCorrelation.Enabled = this.chkUseUnderlyingCor.Checked;
        }
    }
}
