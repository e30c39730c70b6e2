/*
 * Lets the user choose which strategy grid columns are shown and narrow the chain by expiry and
 * strike, then recomputes strategies. Each filter setter writes the value to the control's own
 * chain first, copies it to the detached chain and the comparison form when those exist, and ends
 * with StartRecalculateStrategies. The count setters do nothing when the value is unchanged, while
 * the custom and default setters always run. The two custom-filter methods open non-modal forms
 * whose submit handler sends the result back through the matching setter. Every method pairs
 * PushDebug with PopDebug in try/finally, so the pop also runs on early returns.
 */
using System;
using DevComponents.DotNetBar;
using IxroLio.UI;
using DevComponents.DotNetBar.SuperGrid;
using System.Collections.Generic;
using beeUI;
using galdaLio;
using galdaLio.Strategies;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxroLio.Chain.Forms;
using IxroLio.UI.Forms.Chain;
using elbeRen;
using DataFeed;
using static IxroLio.Chain.Forms.FrmSelectChainViewMode;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : AbstractPartControl
    {
        private void ChooseStrategyColumns(object sender, EventArgs e)
        {
            try
            {
                PushDebug();
                m_rightClickStrategy = null;

                // Keyed by DisplayIndex so the dialog gets the shown columns in on-screen order:
                // columns at display positions 3, 0 and 1 arrive as 0, 1, 3. Add throws if two
                // visible columns share a DisplayIndex.
                SortedDictionary<int, StrategyContext.Properties> columnsIndex = new SortedDictionary<int, StrategyContext.Properties>();
                foreach (GridColumn colHeader in grdStrategies.PrimaryGrid.Columns)
                {
                    if (!colHeader.Visible) continue;
                    // Only columns tagged with a GenericColumnTag that has a non-null columnID
                    // count as strategy property columns. Any other column is skipped.
                    if (!((colHeader.Tag is GenericColumnTag) && (colHeader.Tag as GenericColumnTag).columnID != null))
                        continue;
                    StrategyContext.Properties colID = (StrategyContext.Properties)(colHeader.Tag as GenericColumnTag).columnID;
                    columnsIndex.Add(colHeader.DisplayIndex, colID);
                }
            
                using (frmChoosePropertiesCategory<StrategyContext.Properties> cat = new frmChoosePropertiesCategory<StrategyContext.Properties>
                    (columnsIndex.Values.ToList(),
                     StrategyContext.Categories,
                     StrategyContext.PropertiesHeaders,
                     StrategyContext.PropertiesTooltips))
                {
                    cat.HasDefault = true;
                    DialogResult result = cat.ShowDialog();
                    switch (result)
                    {
                        // Cancel leaves the columns untouched.
                        case DialogResult.Cancel:

                            return;
                        // Retry is the result this dialog uses to ask for the default column set.
                        case DialogResult.Retry:
                            SetDefaultColumns();
                            break;
                        case DialogResult.OK:
                            // No strategy, or a strategy without a column list, means the dialog's
                            // choice is dropped.
                            if (strategy == null)
                                return;
                            if (strategy.StrategyViewColumns == null)
                                break;

                            // The whole list is replaced, in the dialog's result order, using the
                            // first item of each result tuple.
                            strategy.StrategyViewColumns.Clear();
                            foreach (var columnName in cat.result)
                                strategy.StrategyViewColumns.Add(columnName.Item1);

                            // The columns are rebuilt before the forced repaint, so the grid draws
                            // the new set. Listeners are notified after that, and the widths are
                            // fitted last because they need the final columns.
                            DisplayStrategyColumns();

                            grdStrategies.Invalidate();
                            grdStrategies.Update();
                            strategy.FireOnPropertiesColumnsChanged(this);
                            GridStyle.AutoSizeColumns(grdStrategies.PrimaryGrid, this.Font);
                            break;
                    }
                }
            }
            finally
            {
                PopDebug();
            }
        }

        
        /// <summary>
        /// The change check only looks at this control's chain. If the chain already holds
        /// numExpiries, nothing is copied to the detached chain or the form, and nothing is
        /// recalculated.
        /// </summary>
        public void SetExpiriesFilter(int numExpiries)
        {
            try
            {
                PushDebug();
                if (this.chain.NumExpiries != numExpiries)
                {
                    this.chain.NumExpiries = numExpiries;
                    if (m_detachedChain != null)
                        this.m_detachedChain.chain.NumExpiries = numExpiries;
                    if (comparisonForm != null)
                        comparisonForm.NumExpiries = numExpiries;
                    StartRecalculateStrategies();
                }
            }
            finally
            {
                PopDebug();
            }
        }
        /// <summary>
        /// Same flow as SetExpiriesFilter, for the count of strikes from ATM.
        /// </summary>
        public void SetStrikesFilter(int numStrikes)
        {
            try
            {
                PushDebug();
                if (this.chain.NumStrikesFromATM != numStrikes)
                {
                    this.chain.NumStrikesFromATM = numStrikes;
                    if (m_detachedChain != null)
                        m_detachedChain.chain.NumStrikesFromATM = numStrikes;
                    if (comparisonForm != null)
                        comparisonForm.NumStrikesFromATM = numStrikes;
                    StartRecalculateStrategies();
                }
            }
            finally
            {
                PopDebug();
            }
        }
        
        /// <summary>
        /// There is no change check, so every call recalculates, even one with the current filter.
        /// The same list object is handed to all three targets.
        /// </summary>
        public void SetCustomExpiriesFilter(List<OptionChainTradingClassExpirySelection> filter)
        {
            try
            {
                PushDebug();

                this.chain.SetCustomFilterExpiries(filter);
                if (m_detachedChain != null)
                    m_detachedChain.chain.SetCustomFilterExpiries(filter);
                if (comparisonForm != null)
                    comparisonForm.CustomFilterExpiries = filter;
                StartRecalculateStrategies();
            }
            finally
            {
                PopDebug();
            }
        }
        /// <summary>
        /// Works like SetCustomExpiriesFilter, but for a strike list.
        /// </summary>
        public void SetCustomStrikesFilter(List<double> filter)
        {
            try
            {
                PushDebug();
                this.chain.SetCustomFilterStrikes(filter);
                if(this.m_detachedChain != null)
                    this.m_detachedChain.chain.SetCustomFilterStrikes(filter);
                if(this.comparisonForm != null)
                    this.comparisonForm.CustomFilterStrikes = filter;
                StartRecalculateStrategies();
            }
            finally
            {
                PopDebug();
            }
        }

        public void CustomExpiriesFilter()
        {
            try
            {
                PushDebug();
                // Leaves quietly when there is no working strategy or its main underlying has no
                // options chain.
                if (CurrentWorkingStrategy == null || CurrentWorkingStrategy?.MainUnderlying?.OptionsChain == null)
                    return;

                object underlyingOptionChain;
                // Only an OptionChain instance goes on to the form. Any other chain type returns
                // without showing anything.
                switch (CurrentWorkingStrategy?.MainUnderlying?.OptionsChain)
                {
                    case OptionChain _:
                        underlyingOptionChain = CurrentWorkingStrategy?.MainUnderlying?.OptionsChain;
                        break;
                    default:
                        return;
                }


                // The form gets the chain together with the expiries that are visible now.
                var visibleExpiries = chain.GetVisibleExpiries();
                var form = new IxroLio.UI.Forms.Chain.FrmCustomFilterExpiries(
                    underlyingOptionChain as OptionChain,
                    visibleExpiries);

                // The form is non-modal, so this method returns, and PopDebug runs, before any
                // submit. The filter is applied later, from this handler.
                form.OnSubmit += (ss, ee) =>
                {
                    SetCustomExpiriesFilter(form.Result);
                    form.Close();
                };

                form.Show();
            }
            finally
            {
                PopDebug();
            }
        }
        public void CustomStrikesFilter()
        {
            try
            {
                PushDebug();
                // Same guard and type check as CustomExpiriesFilter.
                if (CurrentWorkingStrategy == null || CurrentWorkingStrategy?.MainUnderlying?.OptionsChain == null)
                    return;

                object underlyingOptionChain;
                switch (CurrentWorkingStrategy?.MainUnderlying?.OptionsChain)
                {
                    case OptionChain _:
                        underlyingOptionChain = CurrentWorkingStrategy?.MainUnderlying?.OptionsChain;
                        break;
                    default:
                        return;
                }


                var visibleStrikes = chain.GetVisibleStrikes();
                // Unlike the expiry form, this one also gets the working strategy. Its result is
                // read from SelectedStrikes.
                var form = new frmCustomFilterStrikes(
                    CurrentWorkingStrategy, 
                    underlyingOptionChain as OptionChain,
                visibleStrikes);

                form.OnSubmit += (ss, ee) =>
                {
                    SetCustomStrikesFilter(form.SelectedStrikes);
                    form.Close();
                };

                form.Show();
            }
            finally
            {
                PopDebug();
            }
        }
        /// <summary>
        /// Resets the filters on all three targets and always recalculates, with no check for
        /// whether anything was changed.
        /// </summary>
        public void SetDefaultFilters()
        {
            try
            {
                PushDebug();

                this.chain.SetDefaultFilters();
                if (this.m_detachedChain != null)
                    this.m_detachedChain.chain.SetDefaultFilters();
                if(comparisonForm != null)
                    this.comparisonForm.SetDefaultFilters();
                StartRecalculateStrategies();
            }
            finally
            {
                PopDebug();
            }
        }
    }
}
