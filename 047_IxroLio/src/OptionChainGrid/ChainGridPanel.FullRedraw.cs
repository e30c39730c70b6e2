/*
 * Rebuilds the option chain grid from the strategy's main underlying. It clears the view, adds
 * columns for each trading class and expiry, and fills a per-selection cache of rows keyed by
 * strike. The grid is virtual, so only its row count is taken from the combined strike list.
 * ResetCachedEntries walks the same cache and resets each stored row. The redraw runs between
 * BeginUpdate and EndUpdate, and any exception is logged instead of propagating.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Options;
using galdaLio.Underlyings;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;

namespace OptionChainGrid
{
    internal sealed partial class ChainGridPanel : AbstractPartControl
    {

        public void ResetCachedEntries()
        {
            // Null selection entries and null rows are skipped; the dictionaries are not emptied,
            // so rows survive and only their cached state is reset.
            foreach (var selectionEntry in strikeCache)
            {
                if (selectionEntry.Value == null)
                    continue;

                foreach (var rowEntry in selectionEntry.Value)
                {
                    if (rowEntry.Value == null)
                        continue;

                    rowEntry.Value.ResetCache();
                }
            }
        }
        protected override void INT_FullRedraw()
        {
            ChainStrikesOrder strikeOrder;
            // If reading or casting the order setting throws, the enum's default value is used.
            try
            {
                strikeOrder = (ChainStrikesOrder)Iceberg.Chain.StrikeOrder;
            }
            catch
            {
                strikeOrder = default(ChainStrikesOrder);
            }
            try
            {
                ((SuperGridControl)grid).BeginUpdate();
                ClearChainView();
                // Every early return still reaches the finally block, so EndUpdate always pairs
                // with BeginUpdate and the grid is left cleared.
                if (optionSeries == OptionSeries.NONE)
                    return;

                grid.PrimaryGrid.NoRowsText = IxroLio.Chain.Resources.ctlChain.GetChainString01();

                Underlying underlying = strategy != null ? strategy.MainUnderlying : null;
                IDataFeed dataFeed = underlying != null ? underlying.DataFeed : null;
                if (dataFeed == null)
                    return;

                OptionChain chain = underlying != null ? underlying.OptionsChain : null;
                if (chain == null)
                {
                    // While data is still downloading, the method records that a full redraw is
                    // still needed instead of showing the no-chain text.
                    bool? downloading = underlying != null ? underlying.IsDownloadingData : null;
                    if (downloading.HasValue && downloading.Value)
                    {
                        m_fullRedrawRequired = true;
                        return;
                    }
                    grid.PrimaryGrid.NoRowsText = IxroLio.Chain.Resources.ctlChain.GetChainString11();
                    return;
                }

                BuildColumns();

                // columnIndex is passed by ref, so each column-building call continues from where
                // the previous call left it.
                int columnIndex = 1;
                AddColumns(ref columnIndex);

                var selections = chain.GetTradingClassesAndExpiries();

                if (selections == null)
                    return;

                int count = selections.Count;
                if (count < 1)
                    return;

                for (int index = 0; index < count; index++)
                {
                    var tradingClass = selections[index];

                    if (tradingClass == null)
                        continue;

                    // When expirySelection is set, only the matching selection gets columns.
                    if (expirySelection != null && tradingClass.CompareTo(expirySelection) != 0)
                        continue;

                    // A separator follows every selection except the last, and none is added when
                    // a single expiry is shown; for example, with three selections only indices 0
                    // and 1 get one.
                    bool addSeparator = index != count - 1 && expirySelection == null;
                    int decimals = underlying != null ? underlying.PriceDecimalDigits : 2;

                    BuildColumns(
                        tradingClass,
                        underlying != null ? underlying.Symbol : null,
                        decimals,
                        ref columnIndex,
                        addSeparator
                    );
                }

                strikes = chain.GetAllStrikes();
                if (strikes == null || strikes.Count < 1)
                    return;

                if (strikeOrder == ChainStrikesOrder.Descending)
                    strikes.Reverse();

                for (int index = 0; index < count; index++)
                {
                    OptionChainTradingClassExpirySelection selection = selections[index];
                    if (selection == null)
                        continue;

                    // The update delegate returns the existing dictionary, so rows cached on
                    // earlier redraws are kept, and a new dictionary is stored only for an unseen
                    // selection. Rows are built for every selection, even when expirySelection
                    // limits the columns.
                    ConcurrentDictionary<double, OptionChainRow> rows =
                        strikeCache.AddOrUpdate(
                            selection,
                            new ConcurrentDictionary<double, OptionChainRow>(),
                            (existingSelection, existingRows) => existingRows
                        );

                    if (rows == null)
                        continue;

                    List<double> selectionStrikes = chain.GetStrikes(selection.TradingClass, selection.Expiry);

                    if (selectionStrikes == null)
                        continue;

                    if (strikeOrder == ChainStrikesOrder.Descending)
                        selectionStrikes.Reverse();

                    foreach (double strike in selectionStrikes)
                    {
                        OptionChainElement element =
                            chain.GetElement(selection.TradingClass, selection.Expiry, strike, Series);

                        // Elements without a symbol get no row.
                        if (element == null || element.Symbol == null)
                            continue;

                        // An existing row for the strike is kept. The new OptionChainRow argument
                        // is still constructed on each call and is discarded when a row already
                        // exists.
                        rows.AddOrUpdate(
                            strike,
                            new OptionChainRow(selection, element, dataFeed),
                            (existingStrike, existingRow) => existingRow
                        );
                    }
                }

                ((SuperGridControl)grid).PrimaryGrid.VirtualRowCount = strikes.Count;

                // Runs only after VirtualRowCount is set, so the rows it may select already exist.
                SelectNearestStrike();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                ((SuperGridControl)grid).EndUpdate();
            }
        }
    }
}
