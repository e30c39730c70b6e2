/*
 * Lets the user turn correlation on or off for Monte Carlo results and pick the main underlying it
 * uses, reading from and writing back to one PortfolioData. SetPortfolio fills the combo with each
 * strategy's main underlying name and restores the saved flag and selection. The checkbox handler
 * keeps the combo and its label enabled only while correlation is checked. SyncCorrelationSettings
 * then copies the choice back into that same object.
 */
using System;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioCorrelationPanel : UserControl
    {
        #region Members
        private PortfolioData m_PortfolioData;
        #endregion

        #region Constructor
        public PortfolioCorrelationPanel()
        {
            InitializeComponent();
        }
        #endregion


        public void SetPortfolio(PortfolioData _data)
        {
            LogicalUnderlyingAssetDisplay(_data);
        }

        #region Correlation
        private void LogicalUnderlyingAssetDisplay(PortfolioData _data)
        {
            // Stored even when null, which makes a later SyncCorrelationSettings do nothing.
            m_PortfolioData = _data;
            if (m_PortfolioData is null || m_PortfolioData.Strategies is null) return;

            cmbMainUnderlying.BeginUpdate();
            cmbMainUnderlying.Items.Clear();
            // Names list alphabetically; duplicates are kept, so two strategies on one underlying
            // add two entries.
            cmbMainUnderlying.Sorted = true;

            foreach (var _pair in m_PortfolioData.Strategies)
            {
                if (_pair.Value is null || _pair.Value.MainUnderlying is null) continue;

                cmbMainUnderlying.Items.Add(_pair.Value.MainUnderlying.Name);
            }

            // Defaults to the first sorted name; the saved underlying overrides this below if it
            // is in the list.
            if (cmbMainUnderlying.Items.Count > 0) cmbMainUnderlying.SelectedIndex = 0;
            cmbMainUnderlying.EndUpdate();

            chkUseCorrelation.Checked = m_PortfolioData.UseCorrelationForMontecarloResults;
            cmbMainUnderlying.Enabled = chkUseCorrelation.Checked;
            lblMainUnderlying.Enabled = chkUseCorrelation.Checked;

            if (!string.IsNullOrEmpty(m_PortfolioData.CorrelationMainUnderlying))
            {
                int _idx = cmbMainUnderlying.Items.IndexOf(m_PortfolioData.CorrelationMainUnderlying);
                if (_idx >= 0) cmbMainUnderlying.SelectedIndex = _idx;
            }
        }

        private void chkUseCorrelation_CheckedChanged(object sender, EventArgs e)
        {
            cmbMainUnderlying.Enabled = chkUseCorrelation.Checked;
            lblMainUnderlying.Enabled = chkUseCorrelation.Checked;
        }

        public void SyncCorrelationSettings()
        {
            if (m_PortfolioData is null) return;

            // Only a non-empty selected name keeps correlation on; otherwise both fields are reset
            // together.
            if (chkUseCorrelation.Checked && cmbMainUnderlying.SelectedItem is string _underlying && !string.IsNullOrEmpty(_underlying))
            {
                m_PortfolioData.CorrelationMainUnderlying = _underlying;
                m_PortfolioData.UseCorrelationForMontecarloResults = true;
            }
            else
            {
                m_PortfolioData.UseCorrelationForMontecarloResults = false;
                m_PortfolioData.CorrelationMainUnderlying = string.Empty;
            }
        }
        #endregion
    }
}
