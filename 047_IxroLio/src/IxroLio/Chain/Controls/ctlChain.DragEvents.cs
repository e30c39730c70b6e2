/*
 * Starts a link drag from the option chain grid and exposes the control's public events.
 * BeginGridItemDrag walks the grid's selected cells and pairs the control's underlying with an
 * option taken from each row tag. It joins the distinct underlying/option identifier texts into
 * one string, which becomes the drag payload. Each event keeps its subscribers in a private
 * delegate field and updates that field with a compare-and-swap retry loop, so subscribe and
 * unsubscribe calls on different threads do not lose each other's changes.
 */
using beeUI;
using DataFeed;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Handles the start of a grid item drag. It reads only the current selection and the
        /// control's fields underlying and visibleColumns, and returns without starting a drag when
        /// no selected cell yields an option.
        /// </summary>
        private void BeginGridItemDrag(
            object sender,
            GridItemDragEventArgs e)
        {
            List<Tuple<Underlying, Option>> options = new List<Tuple<Underlying, Option>>();
            // The selection may hold elements other than cells; only cells that have both a column
            // and a row are used.
            foreach (GridElement element in this.superGrid.GetSelectedElements())
            {
                GridCell gridCell = element as GridCell;
                if (gridCell == null || gridCell.GridColumn == null || gridCell.GridRow == null)
                    continue;
                // Each row's tag is expected to hold two options. Rows tagged otherwise, or with
                // either option null, are skipped.
                Tuple<Option, Option> tuple = gridCell.GridRow.Tag as Tuple<Option, Option>;
                if (tuple == null || tuple.Item1 == null || tuple.Item2 == null)
                    continue;
                GenericColumnTag genericColumnTag = gridCell.GridColumn.Tag as GenericColumnTag;
                if (genericColumnTag == null)
                    continue;
                // The column tag's numeric id is cast to ChainColumns so it can be checked against
                // visibleColumns.
                ChainColumns columnID = (ChainColumns)genericColumnTag.columnID;
                Option option = null;
                // A column found in visibleColumns selects the row's first option, and any other
                // column selects the second. For example, two cells selected on one row, one from
                // each kind of column, add both options of that row.
                if (this.visibleColumns.Contains(columnID))
                    option = tuple.Item1;
                else
                    option = tuple.Item2;
                // Every pair carries the same underlying, this.underlying, so only the option
                // varies across the list. Several cells from the same kind of column in one row
                // add the same option more than once; the duplicate texts are dropped below.
                options.Add(new Tuple<Underlying, Option>(this.underlying, option));
            }
            // Stop early when nothing usable was selected, so an empty selection never starts a
            // drag.
            if (options.Count < 1)
                return;
            // Builds one text per pair from the two symbol identifiers, joined by a comma and a
            // space. Pairs missing the underlying, the option or either symbol are left out.
            List<string> symbols = new List<string>();
            foreach (Tuple<Underlying, Option> tuple in options)
            {
                if (tuple == null || tuple.Item1 == null || tuple.Item2 == null)
                    continue;
                if (tuple.Item1.Symbol == null || tuple.Item2.Symbol == null)
                    continue;
                string text = string.Format("{0}, {1}", tuple.Item1.Symbol.Identifier, tuple.Item2.Symbol.Identifier);
                // Keeps first-seen order and drops repeated texts, so an option reached through
                // several cells appears once in the payload.
                if (!symbols.Contains(text))
                    symbols.Add(text);
            }
            // The distinct texts are joined, using the separator string returned by
            // frmQuickComparison.Ⴜ, into a single string that is the whole drag payload. If every
            // pair was skipped above, the payload is the join of an empty list.
            DataObject dataObject = new DataObject(symbols.StringListJoin(frmQuickComparison.Ⴜ(null, 26, 5, 1264986054)));
            // Only the Link effect is offered, so a drop target must accept linking for the drop
            // to take place. DoDragDrop does not return until the drag operation ends.
            this.superGrid.DoDragDrop(dataObject, DragDropEffects.Link);
        }

        /// <summary>
        /// Ajout d'une option la comparaison
        /// </summary>
        public event ctlChain.OnAddOptionDelegate OnAddOption
        {
            // Adds value to addOptionHandler without a lock. It combines value with a snapshot of
            // the field, and CompareExchange stores the result only if the field still holds that
            // snapshot. If another thread changed the field in between, CompareExchange returns
            // the newer list, the loop retries from it, and no concurrent change is overwritten.
            add
            {
                ctlChain.OnAddOptionDelegate onAddOptionDelegate1 = this.addOptionHandler;
                ctlChain.OnAddOptionDelegate onAddOptionDelegate2;
                do
                {
                    onAddOptionDelegate2 = onAddOptionDelegate1;
                    ctlChain.OnAddOptionDelegate onAddOptionDelegate3 = (ctlChain.OnAddOptionDelegate)Delegate.Combine(onAddOptionDelegate2, value);
                    ctlChain.OnAddOptionDelegate onAddOptionDelegate4 = Interlocked.CompareExchange(ref this.addOptionHandler, onAddOptionDelegate3, onAddOptionDelegate2);
                    onAddOptionDelegate1 = onAddOptionDelegate4;
                }
                while (onAddOptionDelegate1 != onAddOptionDelegate2);
            }
            // Mirrors add, but uses Delegate.Remove on the snapshot and retries until the swap
            // succeeds. Removing a handler that was never added leaves the list unchanged, and
            // removing the last handler sets the field to null.
            remove
            {
                ctlChain.OnAddOptionDelegate onAddOptionDelegate1 = this.addOptionHandler;
                ctlChain.OnAddOptionDelegate onAddOptionDelegate2;
                do
                {
                    onAddOptionDelegate2 = onAddOptionDelegate1;
                    ctlChain.OnAddOptionDelegate onAddOptionDelegate3 = (ctlChain.OnAddOptionDelegate)Delegate.Remove(onAddOptionDelegate2, value);
                    ctlChain.OnAddOptionDelegate onAddOptionDelegate4 = Interlocked.CompareExchange(ref this.addOptionHandler, onAddOptionDelegate3, onAddOptionDelegate2);
                    onAddOptionDelegate1 = onAddOptionDelegate4;
                }
                while (onAddOptionDelegate1 != onAddOptionDelegate2);
            }
        }

        /// <summary>
        /// Uses the same lock-free add and remove loops as OnAddOption, backed by
        /// setOptionQuantityHandler.
        /// </summary>
        public event ctlChain.OnSetOptionQuantityDelegate OnSetOptionQuantity
        {
            add
            {
                ctlChain.OnSetOptionQuantityDelegate quantityDelegate1 = this.setOptionQuantityHandler;
                ctlChain.OnSetOptionQuantityDelegate quantityDelegate2;
                do
                {
                    quantityDelegate2 = quantityDelegate1;
                    ctlChain.OnSetOptionQuantityDelegate quantityDelegate3 = (ctlChain.OnSetOptionQuantityDelegate)Delegate.Combine(quantityDelegate2, value);
                    ctlChain.OnSetOptionQuantityDelegate quantityDelegate4 = Interlocked.CompareExchange(ref this.setOptionQuantityHandler, quantityDelegate3, quantityDelegate2);
                    quantityDelegate1 = quantityDelegate4;
                }
                while (quantityDelegate1 != quantityDelegate2);
            }
            remove
            {
                ctlChain.OnSetOptionQuantityDelegate quantityDelegate1 = this.setOptionQuantityHandler;
                ctlChain.OnSetOptionQuantityDelegate quantityDelegate2;
                do
                {
                    quantityDelegate2 = quantityDelegate1;
                    ctlChain.OnSetOptionQuantityDelegate quantityDelegate3 = (ctlChain.OnSetOptionQuantityDelegate)Delegate.Remove(quantityDelegate2, value);
                    ctlChain.OnSetOptionQuantityDelegate quantityDelegate4 = Interlocked.CompareExchange(ref this.setOptionQuantityHandler, quantityDelegate3, quantityDelegate2);
                    quantityDelegate1 = quantityDelegate4;
                }
                while (quantityDelegate1 != quantityDelegate2);
            }
        }

        /// <summary>
        /// Uses the same lock-free pattern, with subscribers held in legColorChangedHandler.
        /// </summary>
        public event ctlChain.OnLegColorChangedDelegate OnLegColorChanged
        {
            add
            {
                ctlChain.OnLegColorChangedDelegate colorChangedDelegate1 = this.legColorChangedHandler;
                ctlChain.OnLegColorChangedDelegate colorChangedDelegate2;
                do
                {
                    colorChangedDelegate2 = colorChangedDelegate1;
                    ctlChain.OnLegColorChangedDelegate colorChangedDelegate3 = (ctlChain.OnLegColorChangedDelegate)Delegate.Combine(colorChangedDelegate2, value);
                    ctlChain.OnLegColorChangedDelegate colorChangedDelegate4 = Interlocked.CompareExchange(ref this.legColorChangedHandler, colorChangedDelegate3, colorChangedDelegate2);
                    colorChangedDelegate1 = colorChangedDelegate4;
                }
                while (colorChangedDelegate1 != colorChangedDelegate2);
            }
            remove
            {
                ctlChain.OnLegColorChangedDelegate colorChangedDelegate1 = this.legColorChangedHandler;
                ctlChain.OnLegColorChangedDelegate colorChangedDelegate2;
                do
                {
                    colorChangedDelegate2 = colorChangedDelegate1;
                    ctlChain.OnLegColorChangedDelegate colorChangedDelegate3 = (ctlChain.OnLegColorChangedDelegate)Delegate.Remove(colorChangedDelegate2, value);
                    ctlChain.OnLegColorChangedDelegate colorChangedDelegate4 = Interlocked.CompareExchange(ref this.legColorChangedHandler, colorChangedDelegate3, colorChangedDelegate2);
                    colorChangedDelegate1 = colorChangedDelegate4;
                }
                while (colorChangedDelegate1 != colorChangedDelegate2);
            }
        }

        /// <summary>
        /// Subscribers are stored in downloadCompletedHandler, so any code that raises this event
        /// must invoke that field.
        /// </summary>
        public event EventHandler OnFinalizeRealMarketRequest
        {
            add
            {
                EventHandler eventHandler1 = this.downloadCompletedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    // rangeChangingHandler is only the combined list that the CompareExchange
                    // below tries to store.
                    EventHandler rangeChangingHandler = (EventHandler)Delegate.Combine(eventHandler2, value);
                    EventHandler eventHandler3 = Interlocked.CompareExchange(ref this.downloadCompletedHandler, rangeChangingHandler, eventHandler2);
                    eventHandler1 = eventHandler3;
                }
                while (eventHandler1 != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler1 = this.downloadCompletedHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler1;
                    EventHandler rangeChangingHandler = (EventHandler)Delegate.Remove(eventHandler2, value);
                    EventHandler eventHandler3 = Interlocked.CompareExchange(ref this.downloadCompletedHandler, rangeChangingHandler, eventHandler2);
                    eventHandler1 = eventHandler3;
                }
                while (eventHandler1 != eventHandler2);
            }
        }

        /// <summary>
        /// Backed by expiriesChanged. Handlers receive the list of trading class expiry selections
        /// as the event argument, using the same compare-and-swap loops as the events above.
        /// </summary>
        public event EventHandler<List<OptionChainTradingClassExpirySelection>> OnSetCustomExpiriesFilter
        {
            add
            {
                EventHandler<List<OptionChainTradingClassExpirySelection>> classExpirySelectionList1 = this.expiriesChanged;
                EventHandler<List<OptionChainTradingClassExpirySelection>> classExpirySelectionList2;
                do
                {
                    classExpirySelectionList2 = classExpirySelectionList1;
                    EventHandler<List<OptionChainTradingClassExpirySelection>> classExpirySelectionList3 = (EventHandler<List<OptionChainTradingClassExpirySelection>>)Delegate.Combine(classExpirySelectionList2, value);
                    EventHandler<List<OptionChainTradingClassExpirySelection>> classExpirySelectionList4 = Interlocked.CompareExchange(ref this.expiriesChanged, classExpirySelectionList3, classExpirySelectionList2);
                    classExpirySelectionList1 = classExpirySelectionList4;
                }
                while (classExpirySelectionList1 != classExpirySelectionList2);
            }
            remove
            {
                EventHandler<List<OptionChainTradingClassExpirySelection>> classExpirySelectionList1 = this.expiriesChanged;
                EventHandler<List<OptionChainTradingClassExpirySelection>> classExpirySelectionList2;
                do
                {
                    classExpirySelectionList2 = classExpirySelectionList1;
                    EventHandler<List<OptionChainTradingClassExpirySelection>> classExpirySelectionList3 = (EventHandler<List<OptionChainTradingClassExpirySelection>>)Delegate.Remove(classExpirySelectionList2, value);
                    EventHandler<List<OptionChainTradingClassExpirySelection>> classExpirySelectionList4 = Interlocked.CompareExchange(ref this.expiriesChanged, classExpirySelectionList3, classExpirySelectionList2);
                    classExpirySelectionList1 = classExpirySelectionList4;
                }
                while (classExpirySelectionList1 != classExpirySelectionList2);
            }
        }
    }
}
