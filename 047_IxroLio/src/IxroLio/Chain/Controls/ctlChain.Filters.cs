/*
 * Handles the chain control's filters: custom expiry and strike lists, default and bulk settings,
 * and which expiry rows of the grid are expanded. Each setter first calls ResetFilterState, then
 * updates some of planner.ChainSelections, strikePrices, atmStrikeIndex and numStrikes. The custom
 * setters raise change events and, when an underlying is loaded, stop real-time updates and reload
 * the chain. SetDefaultFilters reloads through chainState and a posted window message, while
 * SetAllFilters only marks the filters applied and redraws. The CustomFilter methods open modeless
 * forms whose OnSubmit handlers live on small capture objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

using beeUI;
using DataFeed;

using galdaLio.Underlyings;
using OptionChain = DataFeed.OptionChain;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;

using IxroLio.UI;
using IxroLio.UI.Forms.Chain;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Rebuilds expirySelections from the grid. An expiry is kept only if its row is a GridRow
        /// with a non-null tag, is expanded, and passes CompareExpirySelections against null. Every
        /// setter calls this first, so the expanded rows are recorded before the filters change.
        /// </summary>
        private void ResetFilterState()
        {
            GridRow firstRowObj;
            checked
            {
                // Cleared first so that rows collapsed since the last call do not stay in the
                // list.
                expirySelections.Clear();

                var colEnumerator = ((CustomCollection<GridElement>)ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 235, 169), 'I', 98)).GetEnumerator();
                try
                {
                    while (colEnumerator.MoveNext())
                    {
                        firstRowObj = colEnumerator.Current as GridRow;
                        
                        // The as cast above yields null for elements that are not GridRow, and
                        // this check skips them.
                        if (firstRowObj is not GridRow)
                        {
                            continue;
                        }

                        if (OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(firstRowObj, 537, 'ɷ') == null)
                        {
                            continue;
                        }

                        if (!IxroLio.Chain.Properties.Resources.IsExpanded<GridContainer>(firstRowObj, 778, 865))
                        {
                            continue;
                        }

                        var expiry = OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(firstRowObj, 874, '̄') as OptionChainTradingClassExpirySelection;

                        if (!IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.CompareExpirySelections<OptionChainTradingClassExpirySelection, OptionChainTradingClassExpirySelection>(expiry, null, 'ð', 'Ì'))
                        {
                            continue;
                        }
                        
                        expirySelections.Add(expiry);
                    }
                }
                finally
                {
                    // Disposing in finally matches what foreach does, so the enumerator is
                    // released even if a helper throws partway through the loop.
                    if (colEnumerator is IDisposable)
                    {
                        colEnumerator.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// The caller's list reference is stored, not copied. The event fires even when no
        /// underlying is loaded, but the chain is reloaded only when one is.
        /// </summary>
        public void SetCustomFilterExpiries(List<OptionChainTradingClassExpirySelection> expiries)
        {
            ResetFilterState();
            planner.ChainSelections = expiries;

            FireOnSetCustomExpiriesFilter(planner.ChainSelections);

            if (underlying is null)
                return;
            
            // Real-time updates are stopped before SetChainData rebuilds the grid with the new
            // filter.
            StopRealTime();

            SetChainData(underlying, ctlQuickComparison.GetOptionsChain<Underlying>(underlying, 180, '\u009E'), true);
        }

        /// <summary>
        /// Same flow as SetCustomFilterExpiries, applied to strikePrices. A null list matches the
        /// default that SetDefaultFilters restores.
        /// </summary>
        public void SetCustomFilterStrikes(List<double> strikes)
        {
            ResetFilterState();
            strikePrices = strikes;

            FireOnSetCustomStrikesFilter(strikePrices);

            if (underlying is null)
                return;
            
            StopRealTime();

            SetChainData(underlying, ctlQuickComparison.GetOptionsChain<Underlying>(underlying, 6, ','), true);
        }

        /// <summary>
        /// Returns the expiries of the expanded rows in sorted order, or null when either
        /// IsControlActive check holds. When the current thread id differs from m_guiThreadID, the
        /// work runs through capture.LoadExpandedExpiries via InvokeOnControl, and the method
        /// returns whatever capture.expiries holds afterwards.
        /// </summary>
        public List<OptionChainTradingClassExpirySelection> GetExpandedExpiries()
        {
            var capture = new ExpandedExpiriesCapture();
            capture.owner = this;
            capture.expiries = null;

            if (CtlSimpleChain.IsControlActive<Control>(this, 53, 41) || CtlSimpleChain.IsControlActive<Control>(this, 301, 311))
                return capture.expiries;

            if (IxroLio.Chain.Resources.ctlWhatIfPlanner.GetManagedThreadId<Thread>(IxroLio.Chain.Resources.Images.GetCurrentThread('Ǵ', 411), 954, 955) != m_guiThreadID)
            {
                IxroLio.Chain.Resources.ctlWhatIfPlanner.InvokeOnControl<Control, Delegate>(this, new MethodInvoker(capture.LoadExpandedExpiries), 857, 861);
                return capture.expiries;
            }

            capture.expiries = new List<OptionChainTradingClassExpirySelection>();

            var rows = (CustomCollection<GridElement>)ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 97, 35), '̫', 768);

            foreach (GridElement gridRowObj in rows)
            {
                if (gridRowObj is not GridRow gridRow)
                    continue;

                if (OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(gridRow, 281, 'ŷ') == null)
                    continue;

                if (!IxroLio.Chain.Properties.Resources.IsExpanded<GridContainer>(gridRow, 938, 961))
                    continue;

                // Unlike ResetFilterState, this reads gridRow.Tag with a type pattern, so rows
                // tagged with other types are skipped.
                if (gridRow.Tag is not OptionChainTradingClassExpirySelection expiry)
                    continue;

                capture.expiries.Add(expiry);
            }

            // List.Sort uses the default comparer of OptionChainTradingClassExpirySelection, so
            // the result does not depend on the order of the grid rows.
            capture.expiries.Sort();
            
            return capture.expiries;
        }

        /// <summary>
        /// Returns the stored reference, which is null after SetDefaultFilters.
        /// </summary>
        public List<OptionChainTradingClassExpirySelection> GetCustomFilterExpiries()
        {
            return planner.ChainSelections;
        }

        public List<double> GetCustomFilterStrikes()
        {
            return strikePrices;
        }
        
        /// <summary>
        /// context keeps this control and the form together, so ApplyCustomExpiries can reach both
        /// when the form submits. The method does nothing without an underlying and its options
        /// chain.
        /// </summary>
        public void CustomFilterExpiries()
        {
            var context = new CustomExpiriesContext();
            context.Chain3 = this;

            if (underlying == null || ctlQuickComparison.GetOptionsChain<Underlying>(underlying, 378, 'Ő') == null)
                return;

            // The chain is fetched again after the first check, and this second result is
            // null-checked before use.
            var chain = ctlQuickComparison.GetOptionsChain<Underlying>(underlying, 904, '\u03A2');
            if (chain is null)
                return;

            context.ExpiriesForm = new IxroLio.UI.Forms.Chain.FrmCustomFilterExpiries(chain, GetVisibleExpiries());
            context.ExpiriesForm.OnSubmit += new EventHandler<EventArgs>(context.ApplyCustomExpiries);

            context.ExpiriesForm.Show();
        }
        
        public void CustomFilterStrikes()
        {
            var handler = new FilterStrikesHandler();
            handler.owner = this;

            if (underlying == null || ctlQuickComparison.GetOptionsChain<Underlying>(underlying, 609, 'ɋ') == null)
                return;

            var chain = ctlQuickComparison.GetOptionsChain<Underlying>(underlying, 430, 'Ƅ');
            if (chain is null)
                return;
            
            // The strikes from BuildStrikeSet are sorted ascending before the form sees them, so
            // {105, 95, 100} becomes [95, 100, 105].
            var strikes = BuildStrikeSet().ToList();
            strikes.Sort();

            handler.filterForm = new IxroLio.UI.Forms.Chain.frmCustomFilterStrikes(strategy, chain, strikes);
            handler.filterForm.OnSubmit += new EventHandler<EventArgs>(handler.ApplyCustomFilterStrikes);
            handler.filterForm.Show();
        }

        /// <summary>
        /// Restores the defaults: no custom expiries or strikes, atmStrikeIndex 4 and numStrikes 9.
        /// anyChanged records whether any value differed. For example, with both lists null,
        /// atmStrikeIndex 4 and numStrikes 15, only numStrikes changes, anyChanged becomes true,
        /// and all four events fire.
        /// </summary>
        public void SetDefaultFilters()
        {
            var anyChanged = false;

            checked
            {
                ResetFilterState();

                if (planner.ChainSelections != null)
                {
                    planner.ChainSelections = null;
                    anyChanged = true;
                }

                if (strikePrices is not null)
                {
                    strikePrices = null;
                    anyChanged = true;
                }

                if (atmStrikeIndex != 4)
                {
                    atmStrikeIndex = 4;
                    anyChanged = true;
                }

                if (numStrikes != 9)
                {
                    numStrikes = 9;
                    anyChanged = true;
                }
            }

            // When every value already matched its default, no event fires and the chain is not
            // reloaded.
            if (!anyChanged) 
                return;
            
            // The expiries event receives atmStrikeIndex, the same field that SetAllFilters fills
            // from its numExpiries argument.
            FireOnSetNumExpiriesFilter(atmStrikeIndex);
            FireOnSetNumStrikesFilter(numStrikes);

            FireOnSetCustomExpiriesFilter(planner.ChainSelections);
            FireOnSetCustomStrikesFilter(strikePrices);

            if (underlying is null)
                return;

            // Instead of calling SetChainData directly, the underlying, the chain and the true
            // flag are stored in chainState, and message 1026 is posted to HWND. Posting queues
            // the message rather than handling it within this call.
            StopRealTime();
            chainState.Value = new Tuple<Underlying, OptionChain, bool>(underlying, ctlQuickComparison.GetOptionsChain<Underlying>(underlying, 394, 'Ơ'), true);

            UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Sets every filter at once, clamping both counts to at least 1: numExpiries 0 gives
        /// atmStrikeIndex 1, and numStrikes -3 gives 1. The custom lists may be null. Unlike the
        /// other setters, this raises no change events and does not call SetChainData; it stops
        /// real-time updates, sets filtersApplied and redraws.
        /// </summary>
        public void SetAllFilters(int numExpiries, int numStrikes, List<OptionChainTradingClassExpirySelection>? customExpiries, List<double>? customStrikes)
        {
            ResetFilterState();

            planner.ChainSelections = null;

            checked
            {
                atmStrikeIndex = numExpiries;
                if (atmStrikeIndex < 1)
                    atmStrikeIndex = 1;

                strikePrices = null;
                this.numStrikes = numStrikes;
                if (this.numStrikes < 1)
                    this.numStrikes = 1;

                planner.ChainSelections = customExpiries;
                strikePrices = customStrikes;
            }

            StopRealTime();

            filtersApplied = true;
            OptionChainGrid.OptionChainGridControl.RedrawControl<AbstractPartControl>(this, '͕', 788);
        }

        /// <summary>
        /// Sets each row's Expanded flag from the list. Rows whose expiry the list contains (by
        /// Equals) expand and the others collapse, so an empty list collapses every row that is not
        /// skipped. A null list leaves the grid untouched.
        /// </summary>
        public void SetExpandedExpiries(List<OptionChainTradingClassExpirySelection>? expiries)
        {
            if (expiries is null)
                return;
            
            var colEnumerator = ((CustomCollection<GridElement>)ctlQuickComparison.GetGridRows<GridContainer>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 1017, 955), 'Z', 113)).GetEnumerator();
            try
            {
                while (colEnumerator.MoveNext())
                {
                    var gridRowObj = colEnumerator.Current as GridRow;
                    if (gridRowObj is not GridRow gridRow)
                        continue;
                    
                    var expiryObj = OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(gridRow, 978, 'μ') as OptionChainTradingClassExpirySelection;

                    // Rows for which SameTradingClass against null holds keep their current
                    // expanded state.
                    if (OptionChainGrid.PropertyGridCell.SameTradingClass<OptionChainTradingClassExpirySelection, OptionChainTradingClassExpirySelection>(expiryObj, null, 'Ɲ', 'Ǧ'))
                        continue;
                    
                    gridRow.Expanded = expiries.Contains(expiryObj);
                }
            }
            finally
            {
                if (colEnumerator is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
