/*
 * A base UI control that holds a strategy context, a set of layout, grid, label and input widgets,
 * a Completed event and a poll timer. Completed subscriptions are added and removed without locks
 * through compare-and-swap loops, and RaiseCompleted calls subscribers only while isRunning is
 * true. The timer is created stopped and, when it fires, its callback stops it again. Start and
 * Stop are empty virtual hooks for derived controls, and Dispose releases the timer.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using beeUI;
using galdaLio.Strategies;
using IxroLio.UI;
using System.Threading;

namespace Hedging.Controls
{
    /// <summary>
    /// Contenitore per parametri di configurazione e orders
    /// </summary> 
    internal partial class ControlHelpers : AbstractPartControl
    {
        protected StrategyContext strategyContext;

        /// <summary>
        /// Hidden serialization and Browsable(false) keep the forms designer from writing Context
        /// into generated code or showing it in the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual StrategyContext Context
        {
          get
          {
            return strategyContext;
          }
          set
          {
            this.strategyContext = value;
          }
        }

        /// <summary>
        /// Created with due time and period -1, so it stays idle until something calls Change; its
        /// callback runs on a thread-pool thread.
        /// </summary>
        protected System.Threading.Timer pollTimer;

        internal beeTableLayoutPanel mainLayout;
        internal beeSuperGrid orderGrid;
        internal beeSuperGrid positionGrid;
        internal ButtonX actionButton;
        internal System.Windows.Forms.Label statusLabel;
        internal CheckBoxX enableCheckBox;
        internal CheckBoxX autoCheckBox;
        internal CheckBoxX hedgeCheckBox;
        internal CheckBoxX reverseCheckBox;
        internal System.Windows.Forms.Label limitLabel;
        internal System.Windows.Forms.Label valueLabel;
        internal PanelEx headerPanel;
        internal ExpandablePanel detailsPanel;
        internal PanelEx footerPanel;
        internal beeTableLayoutPanel topLayout;
        internal beeTableLayoutPanel bottomLayout;
        internal StyleManagerAmbient styleManager;
        internal System.Windows.Forms.ContextMenuStrip contextMenu;
        internal System.Windows.Forms.ToolStripMenuItem resetMenuItem;
        internal beeSuperGrid summaryGrid;
        internal PanelEx chartPanel;
        internal IntegerInput quantityInput;
        internal System.Windows.Forms.Label noteLabel;

        // Events
        private EventHandler<EventArgs> completedHandler;
        public event EventHandler<EventArgs> Completed
        {
            add
            {
                EventHandler<EventArgs> current;
                EventHandler<EventArgs> previous;
                EventHandler<EventArgs> combined;
                current = completedHandler;
                // Lock-free add: combine onto a snapshot and install it only if the field still
                // holds that snapshot; if another thread changed it meanwhile, retry with the
                // newer value.
                do
                {
                    previous = current;
                    combined = (EventHandler<EventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref completedHandler, combined, previous);
                } while (!(current == previous));
            }
            remove
            {
                EventHandler<EventArgs> current;
                EventHandler<EventArgs> previous;
                EventHandler<EventArgs> reduced;
                current = completedHandler;
                do
                {
                    previous = current;
                    // Same retry pattern; Delegate.Remove yields null once the last handler is
                    // removed, which the null check in RaiseCompleted relies on.
                    reduced = (EventHandler<EventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref completedHandler, reduced, previous);
                } while (!(current == previous));
            }
        }

        protected void RaiseCompleted(object sender, EventArgs e)
        {
            if (completedHandler != null)
            {
                // Subscribers are notified only while isRunning is true, so clearing it silences
                // Completed without unsubscribing anyone.
                if (isRunning)
                {
                    completedHandler(sender, e);
                }
            }
        }

        /// <summary>
        /// Starts true, so Completed is delivered from the first raise.
        /// </summary>
        protected bool isRunning = true;

        public ControlHelpers()
        {
            this.pollTimer = new System.Threading.Timer(new TimerCallback(this.PollTimerTick), null, -1, -1);
        }

        protected override void Dispose(bool disposing)
        {
            // The field is set to null after disposal so a late PollTimerTick sees null and skips
            // Change on a disposed timer.
            if (disposing && (this.pollTimer != null))
            {
                this.pollTimer.Dispose();
                this.pollTimer = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Empty virtual hook for derived controls to override.
        /// </summary>
        public virtual void Start()
        {            
        }

        public virtual void Stop()
        {
        }

        protected virtual void PollTimerTick(object state)
        {
            if (this.pollTimer != null)
            {
                // Resetting both due time and period to -1 stops the timer after every tick, so
                // each arming yields a single callback.
                this.pollTimer.Change(-1, -1);
            }
        }
    }
}
