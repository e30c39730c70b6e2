/*
 * Exposes the chart control's public and static events through custom add and remove accessors
 * that store subscribers in delegate fields, some of them on the backtest member. Each accessor
 * goes through one of two shared helpers, which update the field with a lock-free compare-and-swap
 * loop. This lets subscriptions from several threads combine without losing a handler.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace beeChart {
    
    
    public partial class ctlChart2 : System.Windows.Forms.UserControl {
        
        public event System.EventHandler OnFinishedLoadingData {
            add { AddHandler(ref loadedHandler, value); }
            remove { RemoveHandler(ref loadedHandler, value); }
        }
        
        public event System.EventHandler OnAfterHistoryDownload {
            add { AddHandler(ref StateChanged2, value); }
            remove { RemoveHandler(ref StateChanged2, value); }
        }
        
        public event System.EventHandler OnChangeChartTitle {
            add { AddHandler(ref ChartChanged, value); }
            remove { RemoveHandler(ref ChartChanged, value); }
        }
        
        public event System.EventHandler OnUncheckDrawings {
            add { AddHandler(ref backtest.StartHandler, value); }
            remove { RemoveHandler(ref backtest.StartHandler, value); }
        }
        
        public event System.EventHandler OnShowRibbonItems {
            add { AddHandler(ref backtest.ClickHandler, value); }
            remove { RemoveHandler(ref backtest.ClickHandler, value); }
        }
        
        public event System.EventHandler OnChartGroupChanged {
            add { AddHandler(ref backtest.ClosedHandler, value); }
            remove { RemoveHandler(ref backtest.ClosedHandler, value); }
        }

        public event System.EventHandler OnCreateOrderManager {
            add { AddHandler(ref createOrderManagerHandler, value); }
            remove { RemoveHandler(ref createOrderManagerHandler, value); }
        }
        
        /// <summary>
        /// The static events' accessors can only reach static fields, so their subscribers are
        /// shared across all instances of the control.
        /// </summary>
        public static event System.EventHandler<string> OnSpeak {
            add { AddHandler(ref MessageRaised, value); }
            remove { RemoveHandler(ref MessageRaised, value); }
        }
        
        public static event System.EventHandler OnWorkspaceReport {
            add { AddHandler(ref GlobalRefresh, value); }
            remove { RemoveHandler(ref GlobalRefresh, value); }
        }
        
        public static event System.EventHandler<string> OnSetStatusMessage {
            add { AddHandler(ref statusChanged, value); }
            remove { RemoveHandler(ref statusChanged, value); }
        }
        
        public static event ctlChart2.OnGetActiveChartDelegate OnGetActiveChart {
            add { AddHandler(ref activeChartGetter, value); }
            remove { RemoveHandler(ref activeChartGetter, value); }
        }

        
        
        
        


        
        
        
        
        
        
        
        

        /// <summary>
        /// Delegates are immutable, so each attempt builds a new combined delegate from a snapshot
        /// of the field. If the field is null, Combine returns value alone, so the first subscriber
        /// becomes the whole list. A T that is not a delegate type fails at the cast.
        /// </summary>
        private static void AddHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T previous;
            do {
                previous = current;
                T combined = (T)(object)System.Delegate.Combine((System.Delegate)(object)previous, (System.Delegate)(object)value);
                // CompareExchange writes combined only if the field still holds previous, and it
                // returns what the field held. A different reference means another thread changed
                // the field, so the loop retries on that newer value.
                current = System.Threading.Interlocked.CompareExchange(ref field, combined, previous);
            } while (current != previous);
        }

        private static void RemoveHandler<T>(ref T field, T value) where T : class {
            T current = field;
            T previous;
            do {
                previous = current;
                // Remove returns null once the last handler is gone. It returns previous unchanged
                // when value was never subscribed, so the exchange then succeeds without effect.
                T reduced = (T)(object)System.Delegate.Remove((System.Delegate)(object)previous, (System.Delegate)(object)value);
                current = System.Threading.Interlocked.CompareExchange(ref field, reduced, previous);
            } while (current != previous);
        }
    }
}
