/*
 * Chain-preview filter handling: it reads the strikes shown in the grid, opens modeless forms for
 * picking custom expiries or strikes, and stores the chosen lists in columnInfo. Every filter
 * change only updates state and sets m_fullRedrawRequired, so nothing is redrawn inside these
 * methods. Menu handlers turn a clicked item's Tag into an expiry or strike count, or reset to the
 * default filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using beeUI;
using galdaLio;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar;
using renlaVel;
using beeTheoreticals;
using DataFeed;
using TextBox = System.Windows.Forms.TextBox;
using IxroLio.UI.Forms.Chain;
using IxroLio.UI.Resources;
using beeBook;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls
{
    public partial class ctlChainPreview : AbstractPartControl
    {
        /// <summary>
        /// Walks the two grid levels, group rows then strike rows, and reads each strike row's Tag
        /// as a call/put pair. The result is distinct and ascending, e.g. rows at 105, 100, 105
        /// give [100, 105].
        /// </summary>
        public List<double> GetVisibleStrikes()
        {
            List<double> result = new List<double>();
            foreach (GridRow strikeGroup in superGrid.PrimaryGrid.Rows.OfType<GridRow>())
            {
                foreach (GridRow strikeRow in strikeGroup.Rows.OfType<GridRow>())
                {
                    Tuple<Option, Option> tpl = strikeRow.Tag as Tuple<Option, Option>;
                    // Rows whose Tag is not such a pair, or whose call and put are both null, add
                    // nothing.
                    if (tpl != null && (tpl.Item1 != null || tpl.Item2 != null))
                    {
                        // Can be either Call or Put, both would have the same strike in mixed chains
                        double strike = tpl.Item1 != null ? tpl.Item1.Strike : tpl.Item2.Strike;
                        // Contains is a linear scan, so duplicate checking grows with the square
                        // of the number of rows.
                        if (!result.Contains(strike))
                            result.Add(strike);
                    }
                }
            }
            
            result.Sort();
            return result;
        }

        public void SetCustomFilterExpiries(List<OptionChainTradingClassExpirySelection> expiries)
        {
            // Replaces the stored expiry list as given and only sets the redraw flag.
            columnInfo.VisibleExpiries = expiries;
            m_fullRedrawRequired = true;
        }

        public void SetCustomFilterStrikes(List<double> strikes)
        {
            columnInfo.VisibleStrikes = strikes;
            m_fullRedrawRequired = true;
        }

        public void CustomFilterExpiries()
        {
            // Uses the underlying field first and falls back to the strategy's selected security;
            // without either it returns quietly.
            Security sec = underlying;
            if (sec == null)
            {
                if (strategy == null)
                    return;
                sec = strategy.SelectedSecurity;
            }
            Underlying currentUnderlying = sec as Underlying;
            if (currentUnderlying == null)
                return;
            // Only option chains get the form; any other chain type leaves the method with no
            // feedback.
            if(currentUnderlying.Chain as OptionChain != null)
            {
                OptionChain oc = currentUnderlying.Chain as OptionChain;
                var test = GetVisibleExpiries();
                FrmCustomFilterExpiries frmChainExpiries = new FrmCustomFilterExpiries(oc, test);
                // The lambda captures the form, so the form's own VisibleExpiries is read at
                // submit time. Show is modeless, so this method returns before any choice is made.
                frmChainExpiries.OnSubmit += (se, ev) => SetCustomFilterExpiries(frmChainExpiries.VisibleExpiries); 
                frmChainExpiries.Show();
            }
            return;

        }

        public void CustomFilterStrikes()
        {
            Security sec = underlying;
            if (sec == null)
            {
                if (strategy == null)
                    return;
                sec = strategy.SelectedSecurity;
            }
            Underlying currentUnderlying = sec as Underlying;
            if (currentUnderlying == null)
                return;
            if(currentUnderlying.Chain as OptionChain != null)
            {
                OptionChain oc = currentUnderlying.Chain as OptionChain;
                var test = GetVisibleStrikes();
                // Unlike the expiry form, this form also receives the strategy.
                frmCustomFilterStrikes frmChainStrikes = new frmCustomFilterStrikes(strategy, oc, test as List<double>);
                frmChainStrikes.OnSubmit += (se, ev) => SetCustomFilterStrikes(frmChainStrikes.VisibleStrikes);
                frmChainStrikes.Show();
            }
            return;
        }
        /// <summary>
        /// Null lists mean no custom filter. The counts return to 6 expiries and 17 strikes. The
        /// redraw flag is set only if something changed, so calling this again does not force
        /// another redraw.
        /// </summary>
        public void SetDefaultFilters()
        {
            bool changed = false;
            if (columnInfo.VisibleExpiries != null)
            {
                columnInfo.VisibleExpiries = null;
                changed = true;
            }
            if (columnInfo.VisibleStrikes != null)
            {
                columnInfo.VisibleStrikes = null;
                changed = true;
            }
            if (defaultNumExpiries != 6)
            {
                defaultNumExpiries = 6;
                changed = true;
            }
            if (defaultNumStrikes != 17)
            {
                defaultNumStrikes = 17;
                changed = true;
            }
            if (changed)
                m_fullRedrawRequired = true;
        }
        private void OnExpiriesMenuItemClick(object sender, EventArgs e){
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
                return;
            // Tag must hold a boxed int, otherwise the cast throws.
            int numOfExpiriesSelection = (int)item.Tag;
            NumExpiries = numOfExpiriesSelection;
        }
        private void OnStrikesMenuItemClick(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripMenuItem;
            // Senders that are not menu items are ignored.
            if (!(item is ToolStripMenuItem))
                return;
            int numOfstrikes = (int)item.Tag;
            NumStrikesFromATM = numOfstrikes;
        }
        private void OnDefaultFiltersClicked(object sender, EventArgs e)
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
    }
}
