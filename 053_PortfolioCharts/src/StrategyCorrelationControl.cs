/*
 * Lets the user switch on correlation for Monte Carlo results in a PortfolioData and pick the main
 * underlying from a combo box listing the formatted site of every strategy that has one.
 * UpdatePortfolio keeps the portfolio, refills the combo and restores the saved checkbox state and
 * selection. RefreshCorrelationOptions later writes the current choices back into that same kept
 * portfolio, and the checkbox handler enables the combo and its label only while checked.
 */
using galdaLio;
using IxroLio.Portfolio.Import;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class StrategyCorrelationControl : UserControl
    {
        #region private members

        // Campi
        /// <summary>
        /// Borsellino in utilizzo.
        /// </summary>
        private PortfolioData mPortfolioData;

        #endregion private members

        #region public members

        public StrategyCorrelationControl()
        {
            InitializeComponent();
        }

        public void UpdatePortfolio(PortfolioData pd)
        {
            OpenMont(pd);
        }

        public void RefreshCorrelationOptions()
        {
            if (mPortfolioData == null)
                return;

            if (CkUsedMontecarlo.Checked)
            {
                // If the selected item is not a string, the cast yields null and the method falls
                // through to switching correlation off.
                string _text = CbxMainStockUnderlying.SelectedItem as string;

                if (!string.IsNullOrEmpty(_text))
                {
                    mPortfolioData.CorrelationMainUnderlying = _text;
                    mPortfolioData.UseCorrelationForMontecarloResults = true;
                    return;
                }
            }

            // Reached when the box is unchecked or no non-empty underlying is selected; both
            // fields are reset together so no stale underlying stays behind a false flag.
            mPortfolioData.UseCorrelationForMontecarloResults = false;
            mPortfolioData.CorrelationMainUnderlying = string.Empty;
        }

        #endregion public members

        #region private methods

        private void OpenMont(PortfolioData pd)
        {
            // Stored even when pd is null, so a later RefreshCorrelationOptions returns early
            // instead of writing into the previous portfolio.
            mPortfolioData = pd;

            if (pd != null)
                if (pd.Strategies != null)
                {
                    CbxMainStockUnderlying.BeginUpdate();
                    CbxMainStockUnderlying.Items.Clear();
                    GallalorImport.SetUsingDefault(CbxMainStockUnderlying, true);

                    foreach (KeyValuePair<string, StrategyContext> eAS in pd.Strategies)
                    {
                        if (eAS.Value != null)
                            if (eAS.Value.Site != null)
                                CbxMainStockUnderlying.Items.Add(CsvImport.FormatStrategyLegDescriptionTitle(eAS.Value.Site));
                    }

                    // Controllo di stato dei combos di selezione del sottostante.
                    if (CbxMainStockUnderlying.Items.Count > 0)
                        CbxMainStockUnderlying.SelectedIndex = 0;
                    CbxMainStockUnderlying.EndUpdate();

                    // Changing Checked raises CheckedChanged, but when the value is unchanged no
                    // event fires, so the next two lines set the enabled states directly.
                    CkUsedMontecarlo.Checked = pd.UseCorrelationForMontecarloResults;
                    CbxMainStockUnderlying.Enabled = CkUsedMontecarlo.Checked;
                    LblMainStockUnderlying.Enabled = CkUsedMontecarlo.Checked;

                    if (!string.IsNullOrEmpty(pd.CorrelationMainUnderlying))
                    {
                        // The saved underlying must equal a listed item; if it is absent the first
                        // item selected above stays selected.
                        int _mainIdx = CbxMainStockUnderlying.Items.IndexOf(pd.CorrelationMainUnderlying);

                        if (_mainIdx >= 0)
                            CbxMainStockUnderlying.SelectedIndex = _mainIdx;
                    }
                }
        }

        #endregion private methods

        #region events

        // [Events] - CkMonContext ⇒ CheckedChanged().
        private void CkUsedMontecarlo_CheckedChanged(object sender, EventArgs e)
        {
            // Only the enabled state follows the checkbox; nothing reaches the portfolio until
            // RefreshCorrelationOptions is called.
            CbxMainStockUnderlying.Enabled = CkUsedMontecarlo.Checked;
            LblMainStockUnderlying.Enabled = CkUsedMontecarlo.Checked;
        }

        #endregion events
    }
}
