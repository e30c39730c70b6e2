/*
 * Walks the primary grid's two-level row tree: top-level rows hold child rows whose tag is a pair
 * of options, with either side possibly null. StartRealTimeStrategyLegs resolves each side of a
 * pair against the current strategy and underlying and processes the child row for each side that
 * resolves to a visible option. StopRealTime processes every child row unconditionally.
 * GetConnectedOptions gathers the planner elements for connected options, and passes the work to
 * the GUI thread when it is called from elsewhere. All three rely on the shared planner, strategy,
 * underlying and superGrid fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio.Options;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        public void StartRealTimeStrategyLegs()
        {
            // Nothing happens unless the planner is loaded and both strategy and underlying are
            // set, because the lookups below need all three.
            if (planner.IsLoaded)
            {
                if (strategy == null) { return; }

                if (underlying == null) { return; }

                foreach (var item in ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 957, 1023), 'ʷ', 668))
                {
                    var row = item as GridRow;
                    if (row == null) continue;
                    // Parent rows without a tag or not expanded are skipped, so child rows under
                    // collapsed groups are not processed here.
                    if (OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(row, 850, '̼') == null) continue;
                    if (!IxroLio.Chain.Properties.Resources.IsExpanded<GridContainer>(row, 549, 590)) continue;
                    foreach (var cell in ctlQuickComparison.GetGridRows<GridContainer>(row, 'Ǫ', 449))
                    {
                        var childRow = cell as GridRow;
                        if (childRow == null) continue;
                        // Each side of the pair is handled on its own, so one child row can
                        // receive both ProcessLeftRow and ProcessUnderlyingRow, or neither.
                        var values = OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(childRow, 908, 'Ϣ') as Tuple<Option, Option>;
                        if (values == null) continue;
                        if (values.Item1 != null)
                        {
                            // The first option is matched in the strategy by trading class,
                            // series, strike and expiry; a null Symbol passes a null trading class
                            // instead of throwing.
                            galdaLio.Security call = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.FindOptionSeries<galdaLio.Strategies.StrategyContext, galdaLio.Underlyings.Underlying, string>(strategy, underlying, values.Item1.Symbol?.TradingClass, values.Item1.Series, ctlWhatIfPlanner.GetOptionStrike<Option>(values.Item1, 124, 117), IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<galdaLio.Security>(values.Item1, 'ϴ', 'Ϡ'), 628, 'ȉ');
                            if ((Option)call != null && !IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.IsOptionHidden<Option>((Option)call, 77, 87))
                            {
                                ProcessLeftRow(childRow);
                            }
                        }
                        if (values.Item2 != null)
                        {
                            // The second option is matched through strategy.FindOption with the
                            // same four keys; the is-check below rejects both a null result and a
                            // non-Option security.
                            var put = strategy.FindOption(underlying, values.Item2.Symbol?.TradingClass, values.Item2.Series, values.Item2.Strike, values.Item2.ExpiryDate);
                            if (put is Option && !put.Hidden)
                            {
                                ProcessUnderlyingRow(childRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the start path, there is no planner, tag or expansion check: every child row of
        /// every top-level row gets ProcessPutRow and then ProcessStrikeRow, in that order.
        /// </summary>
        public void StopRealTime()
        {
            foreach (var item in ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 985, 923), 'Ɗ', 417))
            {
                var row = item as GridRow;
                if (row == null) continue;
                foreach (var cell in ctlQuickComparison.GetGridRows<GridContainer>(row, 'd', 79))
                {
                    var childRow = cell as GridRow;
                    if (childRow == null) continue;
                    ProcessPutRow(childRow);
                    ProcessStrikeRow(childRow);
                }
            }
        }

        public List<OptionChainElement> GetConnectedOptions()
        {
            // The capture object carries the owner and the result list, so the delegate passed to
            // another thread can fill the same list.
            var values = new ConnectedOptionsCapture { owner = this, options = null, };
            // Returns null, not an empty list, when either IsControlActive check succeeds, so
            // callers must handle null.
            if (CtlSimpleChain.IsControlActive<Control>(this, 791, 779))
            {
                return values.options;
            }
            if (CtlSimpleChain.IsControlActive<Control>(this, 637, 615))
            {
                return values.options;
            }
            // Off the GUI thread, LoadConnectedOptions is invoked on the control, and this method
            // returns whatever values.options holds once that call returns.
            if (IxroLio.Chain.Resources.Images.GetCurrentThread('¼', 211).ManagedThreadId != m_guiThreadID)
            {
                IxroLio.Chain.Resources.ctlWhatIfPlanner.InvokeOnControl<Control, Delegate>(this, new MethodInvoker(values.LoadConnectedOptions), 277, 273);
                return values.options;
            }
            // The list is created only on this GUI-thread path, so an empty list here means the
            // grid was scanned and no connected options were found.
            values.options = new List<OptionChainElement>();
            foreach (var item in ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 697, 763), 'Ö', 253))
            {
                var row = item as GridRow;
                if (row == null) continue;
                foreach (var cell in ctlQuickComparison.GetGridRows<GridContainer>(row, 'Ʈ', 389))
                {
                    var childRow = cell as GridRow;
                    if (childRow == null) continue;
                    var tuple = OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(childRow, 120, '\u0016') as Tuple<Option, Option>;
                    if (tuple == null) continue;
                    OptionChainElement element;
                    if (tuple.Item1 != null && IxroLio.Chain.Forms.FrmExtendedChain.IsSecurityConnected<galdaLio.Security>(tuple.Item1, 159, 129))
                    {
                        // An id missing from ElementsById leaves the element null, and that option
                        // is skipped.
                        if (!planner.ElementsById.TryGetValue(ChainHelpers.GetSecurityId<galdaLio.Security>(tuple.Item1, 'ȼ', 586), out element))
                        {
                            element = null;
                        }
                        // The Contains check keeps each element once, so an element reached from
                        // two different child rows is added a single time.
                        if (element != null && !values.options.Contains(element)) { values.options.Add(element); }
                    }
                    if (tuple.Item2 != null && IxroLio.Chain.Forms.FrmExtendedChain.IsSecurityConnected<galdaLio.Security>(tuple.Item2, 934, 952))
                    {
                        if (!planner.ElementsById.TryGetValue(ChainHelpers.GetSecurityId<galdaLio.Security>(tuple.Item2, '9', 79), out element))
                        {
                            element = null;
                        }
                        if (element != null && !values.options.Contains(element)) { values.options.Add(element); }
                    }
                }
            }

            return values.options;
        }
    }
}
