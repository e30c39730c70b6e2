/*
 * Exposes the chart control's public state as properties that mostly forward to the current chart
 * selection, the StockChartX1 chart, the objectProperties holder or private fields. The
 * selection-backed properties return fixed defaults on read and ignore writes while no selection
 * is set, so callers can use them before a selection exists. Title builds a display string from
 * the selection, a localized suffix and a loading or position prefix, and stores it in
 * ActiveChartTitle as a side effect. The five events keep their handlers in delegate fields and
 * update them with a compare-and-swap loop, so handlers added or removed at the same time from
 * different threads are not lost.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using miraFen.Properties;
using DataFeed;
using StockChartDX;


namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        public virtual string Title
        {
            get
            {
                // The title is rebuilt on every read. Nothing is cached except the copy written to
                // ActiveChartTitle at the end.
                DataFeed.ChartSelection chartSelection = this.ChartSelection;
                if (chartSelection == null || chartSelection.SymbolSelection == null)
                {
                    // This early exit skips the suffix and prefixes, and it leaves
                    // ActiveChartTitle as it was.
                    return string.Empty;
                }

                // The "as" cast gives null if the helper returns something other than a string.
                // Later concatenation then treats that null as an empty string.
                string title = BacktestController.GetChartSelectionTitle(chartSelection, 15, 15) as string;
                string titleSuffix = BookNavigator.LocalizedText.GetTitleSuffix();
                // The suffix is added only when it is non-empty. For example, a base title "ABC"
                // with suffix "S" becomes "ABC - S".
                if (!string.IsNullOrEmpty(titleSuffix))
                {
                    title = title + " - " + titleSuffix;
                }

                // The loading prefix takes priority. The position prefix is only checked when not
                // loading, so a title never carries both prefixes.
                if (this.LoadingData.Value)
                {
                    title = miraFen.Properties.Resources.Loading + " " + title;
                }
                else
                {
                    DataFeed.OpenPosition position = this.openPosition.Value;
                    // Comparing the absolute quantity against double.Epsilon treats zero as no
                    // position, while both long and short positions count. For example, a quantity
                    // of -100 gets the prefix.
                    if (position != null && Math.Abs(position.Quantity) > double.Epsilon)
                    {
                        title = miraFen.Properties.Resources.PortfolioPosition + " " + title;
                    }
                }

                // Every successful read overwrites ActiveChartTitle, so reading Title is not free
                // of side effects.
                this.ActiveChartTitle = title;
                return title;
            }
        }

        /// <summary>
        /// The "is" test is false when ChartSelection is null. Reads then return Daily and writes
        /// are silently dropped.
        /// </summary>
        public DataFeed.Periodicity Periodicity
        {
            get
            {
                if (!(ChartSelection is DataFeed.ChartSelection))
                    return DataFeed.Periodicity.Daily;
                else
                    return ChartSelection.Periodicity;
            }
            set
            {
                if (ChartSelection is DataFeed.ChartSelection)
                    ChartSelection.Periodicity = value;
            }
        }

        /// <summary>
        /// This works the same way as Periodicity: it reads 1 and drops writes when there is no
        /// selection.
        /// </summary>
        public int Interval
        {
            get
            {
                if (!(ChartSelection is DataFeed.ChartSelection))
                    return 1;
                else
                    return ChartSelection.Interval;
            }
            set 
            { 
                if (ChartSelection is DataFeed.ChartSelection)
                    ChartSelection.Interval = value; 
            }
        }

        /// <summary>
        /// With no selection this reads 250 and ignores assignments. With a selection it forwards
        /// straight to ChartSelection.BarsCount.
        /// </summary>
        public int BarsCount
        {
            get
            {
                if (!(ChartSelection is DataFeed.ChartSelection))
                    return 250;
                else
                    return ChartSelection.BarsCount;
            }
            set
            {
                if (ChartSelection is DataFeed.ChartSelection)
                    ChartSelection.BarsCount = value;
            }
        }

        /// <summary>
        /// With no selection this reports true and discards writes. The value lives only on
        /// ChartSelection, not in this control.
        /// </summary>
        public virtual bool UseVolume
        {
            get
            {
                if (!(ChartSelection is DataFeed.ChartSelection))
                    return true;
                else
                    return ChartSelection.UseVolume;
            }
            set
            {
                if (ChartSelection is DataFeed.ChartSelection)
                    ChartSelection.UseVolume = value;
            }
        }

        /// <summary>
        /// The feed is looked up through AvailableDataFeeds on every read rather than stored here,
        /// so it follows the selection as it changes. It is null while no selection is set.
        /// </summary>
        public DataFeed.IDataFeed Datafeed
        {
            get
            {
                if (!(ChartSelection is DataFeed.ChartSelection))
                    return null;
                else
                    return AvailableDataFeeds.GetByChartSelection(this.ChartSelection);
            }
        }

        /// <summary>
        /// This property reads and writes the isRefreshing field. Setting it also toggles the
        /// controls and the shown chart objects.
        /// </summary>
        public bool DrawingLineStudy
        {
            get
            {
                return this.isRefreshing;
            }
            set
            {
                this.isRefreshing = value;
                if (this.isRefreshing)
                {
                    // Setting it to true disables the controls and unchecks all shown objects on
                    // StockChartX1. The call's result is kept in editIndex, and the early return
                    // skips re-enabling the controls.
                    this.EnableControls(false);
                    this.editIndex = this.StockChartX1.UncheckShownObject(unchecked(ObjectType.All));
                    return;
                }
                // Setting it to false only re-enables the controls. editIndex keeps whatever the
                // last true assignment stored.
                this.EnableControls(true);
            }
        }

        /// <summary>
        /// This property is backed by retryCount2 and can only be set from within ctlChart.
        /// </summary>
        public int TradingRoomChannel
        {
            get
            {
                return this.retryCount2;
            }
            private set
            {
                this.retryCount2 = value;
            }
        }

        /// <summary>
        /// The value is stored on objectProperties.TemplateId, with no copy held on the control
        /// itself.
        /// </summary>
        public Guid ID
        {
            get
            {
                return this.objectProperties.TemplateId;
            }
            set
            {
                this.objectProperties.TemplateId = value;
            }
        }

        /// <summary>
        /// This is read-only here and mirrors whether ChartPanel is currently visible.
        /// </summary>
        public bool IsSidebarVisible
        {
            get 
            {
                return this.ChartPanel.Visible; 
            }
        }

        /// <summary>
        /// The backing field is static, so one manager is shared by every ctlChart. Assigning it
        /// from one chart replaces it for all of them.
        /// </summary>
        public static beeAnalyzerDialogManager AnalyzerDialogManager
        {
            get
            {
                return ctlChart.dialogManager2;
            }
            set
            {
                ctlChart.dialogManager2 = value;
            }
        }

        /// <summary>
        /// This is also static and shared across all instances, backed by dialogManager.
        /// </summary>
        public static beeOptimizationDialogManager OptimizerDialogManager
        {
            get
            {
                return ctlChart.dialogManager;
            }
            set
            {
                ctlChart.dialogManager = value;
            }
        }

        /// <summary>
        /// This is backed by isInitialized. Only code in the same assembly can set it.
        /// </summary>
        public bool IsManualZoom
        {
            get
            {
                return this.isInitialized;
            }
            internal set
            {
                this.isInitialized = value;
            }
        }

        /// <summary>
        /// This is backed by statusText, with an assembly-internal setter.
        /// </summary>
        public string TradingRoomName
        {
            get
            {
                return this.statusText;
            }
            internal set
            {
                this.statusText = value;
            }
        }

        public VolumeOverlay VolumeOverlay
        {
            get
            {
                StockChartControl chartControl = this.StockChartX1;
                if (chartControl == null)
                {
                    // Default is another version's name for None.
                    return VolumeOverlay.None;
                }
                return chartControl.VolumeOverlay;
            }
            set
            {
                // Writes made while StockChartX1 is null are dropped, not kept for later, so a
                // value set that early is lost.
                if (this.StockChartX1 != null)
                {
                    this.StockChartX1.VolumeOverlay = value;
                }
            }
        }

        /// <summary>
        /// Handlers are stored in objectProperties.ChartSelectionChanged and are not kept in a
        /// field of their own.
        /// </summary>
        public event EventHandler OnChartSelectionChanged
        {
            add
            {
                EventHandler current = this.objectProperties.ChartSelectionChanged;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    // Delegate.Combine with a null list returns just the new handler. Adding the
                    // same handler twice makes it run twice.
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    // CompareExchange stores the combined list only if the field still holds
                    // "previous", and it returns what it actually found. A mismatch means another
                    // thread changed the list in between, so the loop retries from that newer
                    // list.
                    current = Interlocked.CompareExchange(ref this.objectProperties.ChartSelectionChanged, combined, previous);
                    done = (current == previous);
                }
                while (!done);
            }
            remove
            {
                EventHandler current = this.objectProperties.ChartSelectionChanged;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    // If the handler is not subscribed, Delegate.Remove returns the list
                    // unchanged. If it is subscribed more than once, only its last occurrence is
                    // removed.
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.objectProperties.ChartSelectionChanged, reduced, previous);
                    done = (current == previous);
                }
                while (!done);
            }
        }

        /// <summary>
        /// This uses the same compare-and-swap loop, storing handlers in
        /// objectProperties.FinishedLoadingData.
        /// </summary>
        public event EventHandler OnFinishedLoadingData
        {
            add
            {
                EventHandler current = this.objectProperties.FinishedLoadingData;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.objectProperties.FinishedLoadingData, combined, previous);
                    done = (current == previous);
                }
                while (!done);
            }
            remove
            {
                EventHandler current = this.objectProperties.FinishedLoadingData;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.objectProperties.FinishedLoadingData, reduced, previous);
                    done = (current == previous);
                }
                while (!done);
            }
        }

        /// <summary>
        /// Handlers for this event are kept in the ChartRefreshed field, so raising that field is
        /// what notifies these subscribers.
        /// </summary>
        public event EventHandler OnAfterHistoryDownload
        {
            add
            {
                EventHandler current = this.ChartRefreshed;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.ChartRefreshed, combined, previous);
                    done = (current == previous);
                }
                while (!done);
            }
            remove
            {
                EventHandler current = this.ChartRefreshed;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.ChartRefreshed, reduced, previous);
                    done = (current == previous);
                }
                while (!done);
            }
        }

        /// <summary>
        /// Subscribers are stored in the selectionChanged field, using the same retrying swap as
        /// the other events.
        /// </summary>
        public event EventHandler OnChangeChartTitle
        {
            add
            {
                EventHandler current = this.selectionChanged;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.selectionChanged, combined, previous);
                    done = (current == previous);
                }
                while (!done);
            }
            remove
            {
                EventHandler current = this.selectionChanged;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.selectionChanged, reduced, previous);
                    done = (current == previous);
                }
                while (!done);
            }
        }

        /// <summary>
        /// This event's handler list lives in objectProperties.UncheckDrawings and is updated with
        /// the same lock-free loop.
        /// </summary>
        public event EventHandler OnUncheckDrawings
        {
            add
            {
                EventHandler current = this.objectProperties.UncheckDrawings;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref this.objectProperties.UncheckDrawings, combined, previous);
                    done = (current == previous);
                }
                while (!done);
            }
            remove
            {
                EventHandler current = this.objectProperties.UncheckDrawings;
                EventHandler previous;
                bool done;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref this.objectProperties.UncheckDrawings, reduced, previous);
                    done = (current == previous);
                }
                while (!done);
            }
        }
    }
}
