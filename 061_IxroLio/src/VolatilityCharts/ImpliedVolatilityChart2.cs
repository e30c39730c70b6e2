/*
 * A chart panel part that keeps its view settings and plotting state in fields and exposes them
 * through designer-hidden properties. Changing the strategy, the expiry selection or the selected
 * index calls ApplyStrategy and clears the id-to-entry lookup. The selection and index setters
 * also call ComputeVolatilitySmile, and call RefreshChart only while IsRedrawing is set. The
 * active flag is read and written under a lock on the instance. Handlers for the double-valued
 * change event are added and removed with a lock-free compare-and-swap loop.
 */
#region

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.UI;

#endregion

// ReSharper disable UseObjectOrCollectionInitializer

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart2 : AbstractPartControl
    {
        /// <summary>
        /// ConcurrentQueue lets items be enqueued and dequeued from different threads without an
        /// explicit lock; each item pairs an underlying with two doubles.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<Underlying, double, double>> pendingUpdates = new ConcurrentQueue<Tuple<Underlying, double, double>>();
        private int RetryCount;
        private int selectedIndex;
        private int axisIndex;
        private int StrikeCount;
        private bool IsRedrawing;
        private Dictionary<double, int> expiryIndex;
        private Dictionary<double, double> bidPrices;
        private Dictionary<double, double> ValueCache;
        private Dictionary<Guid, ChainEntry> entriesById;
        private Color accentColor;
        private Color upColor;
        private Color downColor;
        private Color gridColor;
        private Color defaultColor;
        private bool isActive;
        private EventHandler<double> valueChanged;
        private Chart chart;
        private beeTableLayoutPanel layoutPanel;
        private Label titleLabel;
        private Label differenceLabel;
        private Label statusLabel;
        private Label footerLabel;
        private ToolTip toolTip;
        private PanelEx contentPanel;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem contextMenuItem;
        private SerializationExtensions.ChartLoadState viewState;

        /// <summary>
        /// Locks on the same instance as SetActive, so a read never overlaps a write of isActive.
        /// </summary>
        private bool ReadActive()
        {
            var b = default(bool);
            System.Threading.Monitor.Enter(this, ref b);

            try
            {
                return isActive;
            }
            finally
            {
                // Exit runs only if Enter set the flag, so a failed Enter never releases a lock
                // this thread does not hold.
                if (b) System.Threading.Monitor.Exit(this);
            }
        }

        private void SetActive(bool value)
        {
            var b = default(bool);
            System.Threading.Monitor.Enter(this, ref b);

            try
            {
                isActive = value;
            }
            finally
            {
                if (b) System.Threading.Monitor.Exit(this);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get => strategy;
            set
            {
                // The strategy is applied with false here, while the selection and index setters
                // pass true.
                ApplyStrategy(value, false);
                // Cleared after ApplyStrategy so that no entry from the earlier state is kept.
                entriesById = null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionChainTradingClassExpirySelection OptionChainSelection
        {
            get => viewState.ExpirySelection;
            set
            {
                // Assigning an equal selection does nothing, which skips the recompute and redraw.
                if (!Equals(viewState.ExpirySelection, value))
                {
                    viewState.ExpirySelection = value;
                    ApplyStrategy(strategy, true);
                    entriesById = null;

                    ComputeVolatilitySmile();
                    // The smile is always recomputed, but the chart is redrawn only while
                    // IsRedrawing is true.
                    if (IsRedrawing) RefreshChart();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex
        {
            // Reads and writes StrikeCount, not the selectedIndex field.
            get => StrikeCount;
            set
            {
                // The same value is a no-op, as with OptionChainSelection.
                if (StrikeCount != value)
                {
                    StrikeCount = value;
                    ApplyStrategy(strategy, true);
                    entriesById = null;

                    ComputeVolatilitySmile();
                    if (IsRedrawing) RefreshChart();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoaded => IsRedrawing;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsEnabled
        {
            get => viewState.IsReady;
            // The getter reads viewState.IsReady, while the setter goes through RefreshPlot.
            set => RefreshPlot(value);
        }

        public void AddPriceHandler(EventHandler<double> value)
        {
            // Snapshot the current delegate, combine the new handler into it, and publish only if
            // the field still holds the snapshot; otherwise retry with the value that won. If two
            // threads add handlers at once, the loser sees a changed field and combines again, so
            // neither handler is lost.
            EventHandler<double> eventHandler1 = valueChanged;
            EventHandler<double> eventHandler2;
            do
            {
                eventHandler2 = eventHandler1;
                EventHandler<double> value2 = (EventHandler<double>) Delegate.Combine(eventHandler2, value);
                eventHandler1 = Interlocked.CompareExchange(ref valueChanged, value2, eventHandler2);
            } while (eventHandler1 != eventHandler2);
        }

        public void RemovePriceHandler(EventHandler<double> value)
        {
            EventHandler<double> eventHandler1 = valueChanged;
            EventHandler<double> eventHandler2;
            do
            {
                eventHandler2 = eventHandler1;
                // Delegate.Remove returns the list unchanged when the handler is not in it, and
                // removes its last occurrence when it appears more than once.
                EventHandler<double> value2 = (EventHandler<double>) Delegate.Remove(eventHandler2, value);
                eventHandler1 = Interlocked.CompareExchange(ref valueChanged, value2, eventHandler2);
            } while (eventHandler1 != eventHandler2);
        }

        private void OnPriceChanged(double force)
        {
            // The null-conditional call reads the field once, so removing the last handler
            // concurrently cannot cause a null call.
            valueChanged?.Invoke(this, force);
        }
    }
}
