using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Chain;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Security_Editors;
using IxroLio.UI.Resources;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using zalneBex;

namespace IxroLio.UI.Controls
{
    /// <summary>
    /// Preview chain control
    /// </summary>
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        #region Public Methods
        /// <summary>
        /// Obtain list of visible strikes
        /// </summary>
        /// <returns></returns>
        public List<double> GetVisibleStrikes()
        {
            // Only second-level rows are read. Top-level rows serve as groups, and a strike is
            // taken from their child rows.
            List<double> result = new List<double>();
            foreach (var element in superGrid.PrimaryGrid.Rows)
            {
                var parentRow = element as GridRow;
                if (parentRow == null) continue;

                foreach (var childElement in parentRow.Rows)
                {
                    var gridRow = childElement as GridRow;
                    if (gridRow == null) continue;

                    // Rows whose Tag is not a ChainRow (as INT_FullRedraw tags them) are skipped. So
                    // are rows where both legs lack a calculator, because such rows have no strike.
                    var optPair = gridRow.Tag as ChainRow;
                    if (optPair == null) continue;
                    if (optPair.CallLeg.Option2 == null && optPair.PutLeg.Option2 == null) continue;

                    // The strike comes from the call leg if it is present, otherwise from the
                    // put. Both legs in a row share one strike.
                    var strike = optPair.CallLeg.Option2 != null ? optPair.CallLeg.Option2.Strike : optPair.PutLeg.Option2.Strike;
                    // The same strike can appear under several groups, so duplicates are dropped.
                    // For example, child strikes 100, 95, 100 give [95, 100] after the sort.
                    if (!result.Contains(strike)) result.Add(strike);
                }
            }
            result.Sort();
            return result;
        }

        /// <summary>
        /// Set the list of custom selected expiries
        /// </summary>
        /// <param name="expiries"></param>
        public void SetCustomFilterExpiries(List<OptionChainTradingClassExpirySelection> expiries)
        {
            customExpiries = expiries;
            // This only flags a full redraw, and the grid is not rebuilt here. A null list clears
            // the custom expiry selection, as in SetDefaultFilters.
            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Set the list of custom selected strikes
        /// </summary>
        /// <param name="strikes"></param>
        public void SetCustomFilterStrikes(List<double> strikes)
        {
            underlyingInfo.CustomSelectedStrikes = strikes;
            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Custom filter expiries method
        /// </summary>
        public void CustomFilterExpiries()
        {
            var closedHandler = new ExpiriesClosedHandler();
            closedHandler.Owner = this;

            // obtain option chain
            var security = underlyingInfo.Underlying;
            // The strategy's underlying is used only when the part has no underlying at all. A
            // non-Underlying security makes the method return without opening a form.
            if (security == null && strategy != null) security = strategy.MainUnderlying;
            if (!(security is Underlying)) return;
            var chain = security.OptionsChain;
            if (chain == null) return;

            // show custom filter expiries form
            var filterExpForm = new FrmCustomFilterExpiries(chain, GetVisibleExpiries());
            closedHandler.ExpiriesForm = filterExpForm;
            // The handler keeps the form and this owner, so the submitted selection can be applied
            // back to this control when the form submits.
            filterExpForm.OnSubmit += closedHandler.OnExpiriesClosed;
            filterExpForm.Show();
        }

        /// <summary>
        /// Custom filter strikes method
        /// </summary>
        public void CustomFilterStrikes()
        {
            var closedHandler = new StrikesClosedHandler();
            closedHandler.Owner = this;

            var security = underlyingInfo.Underlying;
            // Unlike the expiries path, this falls back to the strategy's underlying whenever the
            // part's security is not an Underlying.
            if (!(security is Underlying) && strategy != null) security = strategy.MainUnderlying;
            if (!(security is Underlying)) return;
            var chain = security.OptionsChain;
            if (chain == null) return;

            // show custom filter strikes form
            var filterStrForm = new IxroLio.UI.Forms.Chain.frmCustomFilterStrikes(strategy, chain, GetVisibleStrikes());
            closedHandler.StrikesForm = filterStrForm;
            filterStrForm.OnSubmit += closedHandler.OnStrikesClosed;
            filterStrForm.Show();
        }

        public void SetDefaultFilters()
        {
            bool change = false;

            // reset expiries
            if (this.customExpiries != null)
            {
                this.customExpiries = null;
                change = true;
            }

            // reset strikes
            if (underlyingInfo.CustomSelectedStrikes != null)
            {
                underlyingInfo.CustomSelectedStrikes = null;
                change = true;
            }

            // reset filter mode
            if (filterMode != 6)
            {
                filterMode = 6;
                change = true;
            }

            // reset strikes range
            if (underlyingInfo.TSC_NumStrikesFromATM != 17)
            {
                underlyingInfo.TSC_NumStrikesFromATM = 17;
                change = true;
            }

            // do we need to change?
            if (!change) return;
            // A redraw is requested only when at least one filter actually differed from its
            // default. Calling this again on already-default filters does nothing.
            m_fullRedrawRequired = true;
        }

        #endregion // Public Methods

        #region Private Methods
        private void OnStrikesMenuClicked(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null) return;
            // Tag must hold a boxed int, otherwise the cast throws.
            NumStrikesFromATM = (int)menuItem.Tag;
        }

        private void OnExpiriesMenuClicked(object sender, EventArgs e)
        {
            var menuItem = sender as ToolStripMenuItem;
            if (menuItem == null) return;
            // Tag must hold a boxed int, otherwise the cast throws.
            NumExpiries = (int)menuItem.Tag;
        }

        private void OnSetDefaultFiltersClicked(object sender, EventArgs e)
        {
            SetDefaultFilters();
        }

        private void OnCustomExpiriesClicked(object sender, EventArgs e)
        {
            CustomFilterExpiries();
        }

        private void OnCustomStrikesClicked(object sender, EventArgs e)
        {
            CustomFilterStrikes();
        }
        #endregion // Private Methods
    }
}
