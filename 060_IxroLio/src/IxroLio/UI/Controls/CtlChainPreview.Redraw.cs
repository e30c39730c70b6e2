/*
 * Redraws the chain preview by building a ChainContext on the calling thread and then handing its
 * work to a background task. It resolves the underlying and checks that it has an option chain. It
 * then walks the child rows of expanded, visible grid rows and keeps those tagged with a ChainRow
 * that has both call and put Option2 set, filling a per-expiry price cache along the way.
 * underlyingInfo.IsBusy guards against overlapping redraws.
 */
using App.OptionStrategyEditors;
using App.MarketSessions;
using zalneBex;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Securities;
using IxroLio.UI.Forms.Security_Editors;
using IxroLio.UI.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxroLio.UI.Controls;

public sealed partial class CtlChainPreview : AbstractPartControl
{
    protected override void INT_Redraw()
    {
        var context = new ChainContext { Owner = this };

        // A redraw that is already running makes this call return at once, and so does a missing
        // strategy.
        if (strategy == null || underlyingInfo.IsBusy)
            return;

        context.Underlying = null;
        context.Rows = new List<GridRow>();
        context.PriceCache = new ConcurrentDictionary<DateTime, double>();
        context.Price = 0d;
        context.AnalysisDate = SymbolSelectionPanel.GetAnalysisDate(strategy);

        try
        {
            // Set before any work so an overlapping call returns at the check above; every early
            // exit below clears it again.
            underlyingInfo.IsBusy = true;
            context.Underlying = underlyingInfo.Underlying;

            if (context.Underlying == null && strategy != null)
                context.Underlying = IxroLio.UI.Forms.Securities.frmSelectOptions.GetUnderlying(strategy);

            // Without an underlying and its option chain a full redraw is needed later.
            if (context.Underlying == null || UnderlyingSettingsPanel.GetOptionChain(context.Underlying) == null)
            {
                m_fullRedrawRequired = true;
                underlyingInfo.IsBusy = false;
                return;
            }

            context.Price = CtlStrategyPropertiesHorizontal.GetSecurityValue(context.Underlying);

            foreach (GridElement element in CtlDailyRealizedGeneric.GetGridItems(frmEditOption.GetPrimaryGrid(superGrid)))
            {
                // A direct cast throws on a non-GridRow element, which the catch below handles, so
                // the null check only skips null entries.
                var row = (GridRow)element;

                if (row == null)
                    continue;

                if (!frmShortPutExercise.IsRowVisible(row))
                    continue;

                if (!UnderlyingDetailsPanel.IsExpanded(row))
                    continue;

                foreach (GridElement childElement in CtlDailyRealizedGeneric.GetGridItems(row))
                {
                    var childRow = (GridRow)childElement;

                    if (!(OptionEditorForm.GetTag(childRow) is ChainRow chainRow))
                        continue;

                    if (chainRow.CallLeg == null || chainRow.CallLeg.Option2 == null)
                        continue;

                    if (chainRow.PutLeg == null || chainRow.PutLeg.Option2 == null)
                        continue;

                    DateTime expiry = OptionEditorControl.GetExpiryDate(chainRow.CallLeg.Option2);

                    // A cache miss becomes NaN and then goes through the same IsInvalidValue check
                    // as a cached price.
                    if (!context.PriceCache.TryGetValue(expiry, out double price))
                        price = double.NaN;

                    if (BrokerAccountsPanel.IsInvalidValue(price))
                    {
                        price = SecurityDetailsControl.GetNetPrice2(
                            context.Underlying,
                            context.AnalysisDate,
                            frmCustomFilterStrikes.GetElementSymbol(chainRow.CallLeg.Element),
                            expiry,
                            CtlStrategyPropertiesHorizontal.GetSecurityValue(context.Underlying));

                        // Only positive, valid, in-range prices are cached, so a bad result is
                        // recomputed for the next row with that expiry; a good one, say 101.5, is
                        // reused by later rows with that expiry.
                        if (!BrokerAccountsPanel.IsInvalidValue(price)
                            && !CtlStrategyPropertiesHorizontalSnapshot.IsOutOfRange(price)
                            && price > double.Epsilon)
                        {
                            context.PriceCache.TryAdd(expiry, price);
                        }
                    }

                    // The row is kept even when no usable price was found.
                    context.Rows.Add(childRow);
                }
            }
        }
        catch (Exception ex)
        {
            // On failure no background task starts and the busy flag is released.
            Logger.Iceberg.Error(ex);
            underlyingInfo.IsBusy = false;
            return;
        }

        try
        {
            // FromCurrentSynchronizationContext throws when the calling thread has no
            // synchronization context; that exception is logged below.
            Task.Run(new Action(context.RunParallel))
                .ContinueWith(new Action<Task>(context.OnComplete), TaskScheduler.FromCurrentSynchronizationContext());
        }
        catch (Exception ex)
        {
            Logger.Iceberg.Error(ex);
        }
    }
}
