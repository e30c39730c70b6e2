/*
 * Registers and unregisters subscribers for ten events of the chart control through hand-written
 * add and remove accessors, each storing its handlers in a named delegate field instead of a
 * compiler-generated one. The first four events are per instance and keep their handlers in fields
 * of this control or of objectProperties, while the last six are static, so every chart instance
 * shares one handler list per event. Each accessor runs the same lock-free loop: read the field,
 * build a new combined or reduced delegate, and publish it with Interlocked.CompareExchange,
 * retrying until no other thread changed the field in between. No accessor here invokes any of the
 * fields; they only change who is subscribed.
 */
using System;
using System.Windows.Forms;
using miraFen.Resources;
using lorreRia;
using calneVo;
using StockChartDX;
using MetaStockDataFeed;
using renlaVel;
using System.Collections.Concurrent;
using System.Drawing.Imaging;
using DataFeed;
using System.Threading;
using App.Charting;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {









        /// <summary>
        /// Handlers subscribed to OnShowRibbonItems are stored in the ChartDisposing field, so they
        /// run whenever that field is invoked; a maintainer moving or renaming either name must
        /// keep this pairing.
        /// </summary>
        public event EventHandler OnShowRibbonItems
        {
            add
            {
                // Declared outside the loop because each pass overwrites it, and only the value
                // built in the last, successful pass is ever written to the field.
                System.EventHandler OnShowRibbonItems_EventHandler;
                // The field is read only once here; every retry reuses the value CompareExchange
                // returned instead of rereading the field, which saves a read and still sees the
                // newest list.
                System.EventHandler OnShowRibbonItems_baseEventHandler = this.ChartDisposing;
                System.EventHandler OnShowRibbonItems_oldEventHandler;
                do
                {
                    // This snapshot is what CompareExchange will compare the field against, so it
                    // must be taken before the new delegate is built from it.
                    OnShowRibbonItems_oldEventHandler = OnShowRibbonItems_baseEventHandler;
                    // Combine returns a new delegate and leaves old untouched, so readers holding
                    // the old list are unaffected; Combine(null, v) yields v, and a null value
                    // yields old, so subscribing null leaves the field unchanged.
                    OnShowRibbonItems_EventHandler = (System.EventHandler)
                                                     System.Delegate.Combine(OnShowRibbonItems_oldEventHandler, value);
                    // CompareExchange stores the new list only if the field still refers to the
                    // snapshot and returns whatever the field held; for example, if another thread
                    // swapped list A for B meanwhile, the call returns B, B differs from A, and
                    // the loop rebuilds from B, so neither subscription is lost.
                    OnShowRibbonItems_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.ChartDisposing,
                                                                     OnShowRibbonItems_EventHandler,
                                                                     OnShowRibbonItems_oldEventHandler);
                } while (OnShowRibbonItems_baseEventHandler != (object)OnShowRibbonItems_oldEventHandler);

            }
            // Unsubscribing uses the same retry loop with Delegate.Remove in place of Combine, so
            // concurrent adds and removes on ChartDisposing cannot overwrite each other.
            remove
            {
                System.EventHandler OnShowRibbonItems_EventHandler;
                System.EventHandler OnShowRibbonItems_baseEventHandler = this.ChartDisposing;
                System.EventHandler OnShowRibbonItems_oldEventHandler;
                do
                {
                    OnShowRibbonItems_oldEventHandler = OnShowRibbonItems_baseEventHandler;
                    // Remove drops only the last occurrence of value, so a handler added twice
                    // must be removed twice; if value is not subscribed the same list comes back,
                    // and removing the only handler yields null.
                    OnShowRibbonItems_EventHandler = (System.EventHandler)
                                                     System.Delegate.Remove(OnShowRibbonItems_oldEventHandler, value);
                    // The loop test casts to object so that the check is a reference comparison,
                    // which matches how CompareExchange decides success; the delegate equality
                    // operator would instead compare invocation lists by content.
                    OnShowRibbonItems_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.ChartDisposing,
                                                                     OnShowRibbonItems_EventHandler,
                                                                     OnShowRibbonItems_oldEventHandler);
                } while (OnShowRibbonItems_baseEventHandler != (object)OnShowRibbonItems_oldEventHandler);
            }
        }

        /// <summary>
        /// OnChartGroupChanged keeps its handlers in objectProperties.ResizeHandler, so whatever
        /// invokes that field raises this event; passing it by ref requires ResizeHandler to be a
        /// field, not a property.
        /// </summary>
        public event EventHandler OnChartGroupChanged
        {
            add
            {
                System.EventHandler OnChartGroupChanged_EventHandler;
                // The path through objectProperties is evaluated again in every accessor call, so
                // add and remove always work on the ResizeHandler of whatever objectProperties
                // refers to at that moment.
                System.EventHandler OnChartGroupChanged_baseEventHandler = this.objectProperties.ResizeHandler;
                System.EventHandler OnChartGroupChanged_oldEventHandler;
                do
                {
                    OnChartGroupChanged_oldEventHandler = OnChartGroupChanged_baseEventHandler;
                    OnChartGroupChanged_EventHandler = (System.EventHandler)
                                                       System.Delegate.Combine(OnChartGroupChanged_oldEventHandler,
                                                                               value);
                    // The compare-and-swap works directly on the nested field through the ref, so
                    // other code that writes ResizeHandler without CompareExchange can still race
                    // with this loop.
                    OnChartGroupChanged_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.objectProperties.ResizeHandler,
                                                                     OnChartGroupChanged_EventHandler,
                                                                     OnChartGroupChanged_oldEventHandler);
                } while (OnChartGroupChanged_baseEventHandler != (object)OnChartGroupChanged_oldEventHandler);

            }
            // Removal mirrors the add path on ResizeHandler; a handler that was never added leaves
            // the field holding the same list.
            remove
            {
                System.EventHandler OnChartGroupChanged_EventHandler;
                System.EventHandler OnChartGroupChanged_baseEventHandler = this.objectProperties.ResizeHandler;
                System.EventHandler OnChartGroupChanged_oldEventHandler;
                do
                {
                    OnChartGroupChanged_oldEventHandler = OnChartGroupChanged_baseEventHandler;
                    OnChartGroupChanged_EventHandler = (System.EventHandler)
                                                       System.Delegate.Remove(OnChartGroupChanged_oldEventHandler,
                                                                              value);
                    OnChartGroupChanged_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.objectProperties.ResizeHandler,
                                                                     OnChartGroupChanged_EventHandler,
                                                                     OnChartGroupChanged_oldEventHandler);
                } while (OnChartGroupChanged_baseEventHandler != (object)OnChartGroupChanged_oldEventHandler);
            }
        }

        /// <summary>
        /// OnCreateOrderManager stores its handlers in objectProperties.LoadHandler; its locals
        /// carry OnShowRibbonItems names, but this accessor touches only LoadHandler, never
        /// ChartDisposing.
        /// </summary>
        public event EventHandler OnCreateOrderManager
        {
            add
            {
                // One read of LoadHandler seeds the loop; after that, each failed swap hands back
                // the fresher value.
                System.EventHandler OnShowRibbonItems_baseEventHandler = this.objectProperties.LoadHandler;
                System.EventHandler OnShowRibbonItems_oldEventHandler;
                do
                {
                    OnShowRibbonItems_oldEventHandler = OnShowRibbonItems_baseEventHandler;
                    // Unlike the first two events, the new delegate is declared inside the loop,
                    // so each pass gets its own local; the behaviour is the same.
                    System.EventHandler OnShowRibbonItems_EventHandler =
                        (System.EventHandler) System.Delegate.Combine(OnShowRibbonItems_oldEventHandler, value);
                    // The swap succeeds only when LoadHandler still equals the snapshot taken at
                    // the start of this pass.
                    OnShowRibbonItems_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.objectProperties.LoadHandler,
                                                                     OnShowRibbonItems_EventHandler,
                                                                     OnShowRibbonItems_oldEventHandler);
                } while (OnShowRibbonItems_baseEventHandler != (object)OnShowRibbonItems_oldEventHandler);
            }
            // Removal follows the same pattern on LoadHandler; removing from a null field returns
            // null and the swap stores null again.
            remove
            {
                System.EventHandler OnShowRibbonItems_baseEventHandler = this.objectProperties.LoadHandler;
                System.EventHandler OnShowRibbonItems_oldEventHandler;
                do
                {
                    OnShowRibbonItems_oldEventHandler = OnShowRibbonItems_baseEventHandler;
                    System.EventHandler OnShowRibbonItems_EventHandler =
                        (System.EventHandler) System.Delegate.Remove(OnShowRibbonItems_oldEventHandler, value);
                    OnShowRibbonItems_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.objectProperties.LoadHandler,
                                                                     OnShowRibbonItems_EventHandler,
                                                                     OnShowRibbonItems_oldEventHandler);
                } while (OnShowRibbonItems_baseEventHandler != (object)OnShowRibbonItems_oldEventHandler);
            }
        }

        /// <summary>
        /// OnRequestAddIndicator carries an int payload and keeps its handlers in the instance
        /// field addIndicatorHandler, so each chart control has its own subscriber list.
        /// </summary>
        public event EventHandler<int> OnRequestAddIndicator
        {
            add
            {
                System.EventHandler<int> OnRequestAddIndicator_baseEventHandler = this.addIndicatorHandler;
                System.EventHandler<int> OnRequestAddIndicator_oldEventHandler;
                do
                {
                    OnRequestAddIndicator_oldEventHandler = OnRequestAddIndicator_baseEventHandler;
                    // The cast back to EventHandler<int> is needed because Combine returns the
                    // base Delegate type; value is already typed as EventHandler<int>, so the two
                    // delegate types always match.
                    System.EventHandler<int> OnRequestAddIndicator_EventHandler =
                        (System.EventHandler<int>) Delegate.Combine(OnRequestAddIndicator_oldEventHandler, value);
                    // Passing the generic delegate field by ref lets CompareExchange<T> swap it
                    // without any lock.
                    OnRequestAddIndicator_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.addIndicatorHandler,
                                                                     OnRequestAddIndicator_EventHandler,
                                                                     OnRequestAddIndicator_oldEventHandler);
                } while (OnRequestAddIndicator_baseEventHandler != (object)OnRequestAddIndicator_oldEventHandler);
            }
            // Unsubscribing mirrors the add loop; Remove can return null, which the cast to
            // EventHandler<int> accepts.
            remove
            {
                System.EventHandler<int> OnRequestAddIndicator_baseEventHandler = this.addIndicatorHandler;
                System.EventHandler<int> OnRequestAddIndicator_oldEventHandler;
                do
                {
                    OnRequestAddIndicator_oldEventHandler = OnRequestAddIndicator_baseEventHandler;
                    System.EventHandler<int> OnRequestAddIndicator_EventHandler =
                        (System.EventHandler<int>) System.Delegate.Remove(OnRequestAddIndicator_oldEventHandler, value);
                    OnRequestAddIndicator_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref this.addIndicatorHandler,
                                                                     OnRequestAddIndicator_EventHandler,
                                                                     OnRequestAddIndicator_oldEventHandler);
                } while (OnRequestAddIndicator_baseEventHandler != (object)OnRequestAddIndicator_oldEventHandler);

            }
        }

        /// <summary>
        /// OnSpeak is static, so a handler added through any chart instance lands in the single
        /// static field messageRaised and is shared by all instances; that field also keeps the
        /// handler's target object reachable until it is removed.
        /// </summary>
        public static event EventHandler<string> OnSpeak
        {
            add
            {
                EventHandler<string> OnSpeak_baseEventHandler = messageRaised;
                EventHandler<string> OnSpeak_oldEventHandler;
                do
                {
                    OnSpeak_oldEventHandler = OnSpeak_baseEventHandler;
                    // Combine builds a new invocation list in which value comes last, so handlers
                    // run in the order they subscribed.
                    EventHandler<string> OnSpeak_EventHandler =
                        (System.EventHandler<string>) Delegate.Combine(OnSpeak_oldEventHandler,
                                                                       value);
                    // The static field is swapped by ref the same way as the instance fields;
                    // subscribers from several threads all end up in the list.
                    OnSpeak_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref messageRaised,
                                                                     OnSpeak_EventHandler,
                                                                     OnSpeak_oldEventHandler);
                } while (OnSpeak_baseEventHandler != (object)OnSpeak_oldEventHandler);
            }
            // Removing from messageRaised affects every instance at once, because the field is
            // static.
            remove
            {
                EventHandler<string> OnSpeak_baseEventHandler = messageRaised;
                EventHandler<string> OnSpeak_oldEventHandler;
                do
                {
                    OnSpeak_oldEventHandler = OnSpeak_baseEventHandler;
                    EventHandler<string> OnSpeak_EventHandler =
                        (System.EventHandler<string>) Delegate.Remove(OnSpeak_oldEventHandler,
                                                                      value);
                    OnSpeak_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref messageRaised,
                                                                     OnSpeak_EventHandler,
                                                                     OnSpeak_oldEventHandler);
                } while (OnSpeak_baseEventHandler != (object)OnSpeak_oldEventHandler);
            }
        }

        /// <summary>
        /// OnWorkspaceReport stores its handlers in the static field ChartClosed, so invoking
        /// ChartClosed from anywhere reaches all subscribers of this event.
        /// </summary>
        public static event EventHandler OnWorkspaceReport
        {
            add
            {
                System.EventHandler OnWorkspaceReport_EventHandler;
                System.EventHandler OnWorkspaceReport_baseEventHandler = ChartClosed;
                System.EventHandler OnWorkspaceReport_oldEventHandler;
                do
                {
                    OnWorkspaceReport_oldEventHandler = OnWorkspaceReport_baseEventHandler;
                    // With no subscribers yet the snapshot is null, and Combine(null, value)
                    // simply returns value as the first entry.
                    OnWorkspaceReport_EventHandler = (System.EventHandler)
                                                     Delegate.Combine(OnWorkspaceReport_oldEventHandler,
                                                                      value);
                    OnWorkspaceReport_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref ChartClosed,
                                                                     OnWorkspaceReport_EventHandler,
                                                                     OnWorkspaceReport_oldEventHandler);
                } while (OnWorkspaceReport_baseEventHandler != (object)OnWorkspaceReport_oldEventHandler);

            }
            // Unsubscribing works on the shared static ChartClosed list, so it succeeds no matter
            // which instance the handler was added through.
            remove
            {
                System.EventHandler OnWorkspaceReport_EventHandler;
                System.EventHandler OnWorkspaceReport_baseEventHandler = ChartClosed;
                System.EventHandler OnWorkspaceReport_oldEventHandler;
                do
                {
                    OnWorkspaceReport_oldEventHandler = OnWorkspaceReport_baseEventHandler;
                    OnWorkspaceReport_EventHandler = (System.EventHandler)
                                                     System.Delegate.Remove(OnWorkspaceReport_oldEventHandler, value);
                    OnWorkspaceReport_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref ChartClosed,
                                                                     OnWorkspaceReport_EventHandler,
                                                                     OnWorkspaceReport_oldEventHandler);
                } while (OnWorkspaceReport_baseEventHandler != (object)OnWorkspaceReport_oldEventHandler);
            }
        }

        /// <summary>
        /// OnSetStatusMessage passes a string payload and keeps its handlers in the static field
        /// ErrorRaised, shared by all chart controls.
        /// </summary>
        public static event EventHandler<string> OnSetStatusMessage
        {
            add
            {
                EventHandler<string> OnSetStatusMessage_baseEventHandler = ErrorRaised;
                EventHandler<string> OnSetStatusMessage_oldEventHandler;
                do
                {
                    OnSetStatusMessage_oldEventHandler = OnSetStatusMessage_baseEventHandler;
                    // The resulting list is cast back to EventHandler<string> so that it can be
                    // stored in the typed field.
                    EventHandler<string> OnSetStatusMessage_EventHandler =
                        (System.EventHandler<string>)
                        Delegate.Combine(OnSetStatusMessage_oldEventHandler, value);
                    // A failed swap means another thread changed ErrorRaised; the returned value
                    // becomes the next snapshot.
                    OnSetStatusMessage_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref ErrorRaised,
                                                                     OnSetStatusMessage_EventHandler,
                                                                     OnSetStatusMessage_oldEventHandler);
                } while (OnSetStatusMessage_baseEventHandler != (object)OnSetStatusMessage_oldEventHandler);
            }
            // Removal on ErrorRaised uses the same retry loop; a duplicate handler loses only its
            // last occurrence per call.
            remove
            {
                EventHandler<string> OnSetStatusMessage_baseEventHandler = ErrorRaised;
                EventHandler<string> OnSetStatusMessage_oldEventHandler;
                do
                {
                    OnSetStatusMessage_oldEventHandler = OnSetStatusMessage_baseEventHandler;
                    EventHandler<string> OnSetStatusMessage_EventHandler =
                        (System.EventHandler<string>)
                        Delegate.Remove(OnSetStatusMessage_oldEventHandler, value);
                    OnSetStatusMessage_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref ErrorRaised,
                                                                     OnSetStatusMessage_EventHandler,
                                                                     OnSetStatusMessage_oldEventHandler);
                } while (OnSetStatusMessage_baseEventHandler != (object)OnSetStatusMessage_oldEventHandler);
            }
        }

        /// <summary>
        /// OnGetActiveChart uses the custom delegate type OnGetActiveChartDelegate and stores
        /// subscribers in the static field activeChartGetter; several handlers can be combined into
        /// that one field.
        /// </summary>
        public static event OnGetActiveChartDelegate OnGetActiveChart
        {
            add
            {
                OnGetActiveChartDelegate OnGetActiveChart_EventHandler;
                OnGetActiveChartDelegate OnGetActiveChart_baseEventHandler = activeChartGetter;
                OnGetActiveChartDelegate OnGetActiveChart_oldEventHandler;
                do
                {
                    OnGetActiveChart_oldEventHandler = OnGetActiveChart_baseEventHandler;
                    // Combine works on any delegate type; the cast restores
                    // OnGetActiveChartDelegate for the typed field, and both operands share that
                    // type, so Combine does not throw.
                    OnGetActiveChart_EventHandler = (OnGetActiveChartDelegate)
                                                    Delegate.Combine(OnGetActiveChart_oldEventHandler, value);
                    OnGetActiveChart_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref activeChartGetter,
                                                                     OnGetActiveChart_EventHandler,
                                                                     OnGetActiveChart_oldEventHandler);
                } while (OnGetActiveChart_baseEventHandler != (object)OnGetActiveChart_oldEventHandler);
            }
            // Unsubscribing from activeChartGetter follows the same compare-and-swap loop; when
            // the last handler goes, the field becomes null.
            remove
            {
                OnGetActiveChartDelegate OnGetActiveChart_EventHandler;
                OnGetActiveChartDelegate OnGetActiveChart_baseEventHandler = activeChartGetter;
                OnGetActiveChartDelegate OnGetActiveChart_oldEventHandler;
                do
                {
                    OnGetActiveChart_oldEventHandler = OnGetActiveChart_baseEventHandler;
                    OnGetActiveChart_EventHandler = (OnGetActiveChartDelegate)
                                                    Delegate.Remove(OnGetActiveChart_oldEventHandler, value);
                    OnGetActiveChart_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref activeChartGetter,
                                                                     OnGetActiveChart_EventHandler,
                                                                     OnGetActiveChart_oldEventHandler);
                } while (OnGetActiveChart_baseEventHandler != (object)OnGetActiveChart_oldEventHandler);
            }
        }

        /// <summary>
        /// OnGetCrosshairStatus uses OnGetCrosshairStatusDelegate with the static field
        /// crosshairStatusHandler, so one subscriber list serves every chart instance.
        /// </summary>
        public static event OnGetCrosshairStatusDelegate OnGetCrosshairStatus
        {
            add
            {
                OnGetCrosshairStatusDelegate OnGetCrosshairStatus_EventHandler;
                OnGetCrosshairStatusDelegate OnGetCrosshairStatus_baseEventHandler = crosshairStatusHandler;
                OnGetCrosshairStatusDelegate OnGetCrosshairStatus_oldEventHandler;
                do
                {
                    OnGetCrosshairStatus_oldEventHandler = OnGetCrosshairStatus_baseEventHandler;
                    OnGetCrosshairStatus_EventHandler = (OnGetCrosshairStatusDelegate)
                                                        Delegate.Combine(OnGetCrosshairStatus_oldEventHandler, value);
                    // Only a swap that finds crosshairStatusHandler unchanged since the snapshot
                    // is kept; otherwise the loop rebuilds from the value returned.
                    OnGetCrosshairStatus_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref crosshairStatusHandler,
                                                                     OnGetCrosshairStatus_EventHandler,
                                                                     OnGetCrosshairStatus_oldEventHandler);
                } while (OnGetCrosshairStatus_baseEventHandler != (object)OnGetCrosshairStatus_oldEventHandler);
            }
            // Removal mirrors the add path on crosshairStatusHandler and leaves the field
            // unchanged if value was never subscribed.
            remove
            {
                OnGetCrosshairStatusDelegate OnGetCrosshairStatus_EventHandler;
                OnGetCrosshairStatusDelegate OnGetCrosshairStatus_baseEventHandler = crosshairStatusHandler;
                OnGetCrosshairStatusDelegate OnGetCrosshairStatus_oldEventHandler;
                do
                {
                    OnGetCrosshairStatus_oldEventHandler = OnGetCrosshairStatus_baseEventHandler;
                    OnGetCrosshairStatus_EventHandler = (OnGetCrosshairStatusDelegate)
                                                        Delegate.Remove(OnGetCrosshairStatus_oldEventHandler, value);
                    OnGetCrosshairStatus_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref crosshairStatusHandler,
                                                                     OnGetCrosshairStatus_EventHandler,
                                                                     OnGetCrosshairStatus_oldEventHandler);
                } while (OnGetCrosshairStatus_baseEventHandler != (object)OnGetCrosshairStatus_oldEventHandler);
            }
        }

        /// <summary>
        /// OnSetCrosshairStatus carries a bool payload and stores its handlers in the static field
        /// ActiveChangedHandler, so subscribing here adds to the list that invoking
        /// ActiveChangedHandler runs.
        /// </summary>
        public static event EventHandler<bool> OnSetCrosshairStatus
        {
            add
            {
                EventHandler<bool> OnSetCrosshairStatus_EventHandler;
                EventHandler<bool> OnSetCrosshairStatus_baseEventHandler = ActiveChangedHandler;
                EventHandler<bool> OnSetCrosshairStatus_oldEventHandler;
                do
                {
                    OnSetCrosshairStatus_oldEventHandler = OnSetCrosshairStatus_baseEventHandler;
                    OnSetCrosshairStatus_EventHandler =
                        (System.EventHandler<bool>)
                        Delegate.Combine(OnSetCrosshairStatus_oldEventHandler, value);
                    // The swap targets ActiveChangedHandler by ref, so concurrent subscriptions
                    // from different instances are all kept.
                    OnSetCrosshairStatus_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref ActiveChangedHandler,
                                                                     OnSetCrosshairStatus_EventHandler,
                                                                     OnSetCrosshairStatus_oldEventHandler);
                } while (OnSetCrosshairStatus_baseEventHandler != (object)OnSetCrosshairStatus_oldEventHandler);
            }
            // Unsubscribing from ActiveChangedHandler retries until its compare-and-swap succeeds,
            // exactly like the other accessors in this file.
            remove
            {
                EventHandler<bool> OnSetCrosshairStatus_EventHandler;
                EventHandler<bool> OnSetCrosshairStatus_baseEventHandler = ActiveChangedHandler;
                EventHandler<bool> OnSetCrosshairStatus_oldEventHandler;
                do
                {
                    OnSetCrosshairStatus_oldEventHandler = OnSetCrosshairStatus_baseEventHandler;
                    // Remove returns a new list without value's last occurrence, or the same list
                    // if value is absent, and the swap then publishes it.
                    OnSetCrosshairStatus_EventHandler =
                        (System.EventHandler<bool>) Delegate.Remove(
                                                                    OnSetCrosshairStatus_oldEventHandler, value);
                    OnSetCrosshairStatus_baseEventHandler =
                        System.Threading.Interlocked.CompareExchange(ref ActiveChangedHandler,
                                                                     OnSetCrosshairStatus_EventHandler,
                                                                     OnSetCrosshairStatus_oldEventHandler);
                } while (OnSetCrosshairStatus_baseEventHandler != (object)OnSetCrosshairStatus_oldEventHandler);
            }
        }
    }
}
