/*
 * Connects .NET handlers to the chart control's COM events through a connection point, one sink
 * helper per registered handler. The constructor only casts and stores the event source. The first
 * add_ call runs Init, which looks up the connection point and creates one helper list shared by
 * every event. Each add_ method advises a new helper, stores the returned cookie and the handler
 * on it, and appends it to that list. Each remove_ method unadvises the first helper whose field
 * for its event equals the handler; when that helper was the last of any event, it releases the
 * connection point so the next add starts over. All add and remove methods run inside lock(this).
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
namespace STOCKCHARTXLib {
    /// <summary>
    /// Event Sink adapter class for '_DStockChartXEvents' COM sources
    /// </summary>
    internal sealed partial class _DStockChartXEvents_EventProvider : _DStockChartXEvents_Event, IDisposable
    {
        // Reference to connection Point Container object
        private IConnectionPointContainer m_ConnectionPointContainer;

        // List of event sink helpers
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection point set by Init. It is null before the first add and again after the last
        /// handler of any event is removed, and each add tests it to decide whether Init must run
        /// first. Init writes it before creating the list, and the last removal clears both, so
        /// whenever m_aEventSinkHelpers is non-null this field is set and the remove methods can
        /// call Unadvise on it.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Init is called only from the add methods, inside their lock, and only when
        /// m_ConnectionPoint is null. The lookup is deferred this way, so constructing the provider
        /// touches the COM object only through the cast in the constructor.
        /// </summary>
        private void Init()
        {
            // Temporary out target. m_ConnectionPoint is assigned only after FindConnectionPoint
            // returns, so if that call throws the field keeps its null value and the next add
            // simply tries Init again.
            IConnectionPoint tmpConnectionPoint = null;
            // Identifier of the event interface whose connection point is requested; it is held in
            // a local because the ComTypes signature takes the Guid by ref.
            Guid CLSID__DStockChartXEvents = new Guid("6005828E-C667-45E2-B533-71090FEA9B7A");
            // The ComTypes interface turns a failing HRESULT into an exception, so a container
            // without this connection point leaves Init before either field is written.
            m_ConnectionPointContainer.FindConnectionPoint(ref CLSID__DStockChartXEvents, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            // A new empty list is made on every Init. After the last removal cleared both fields,
            // the next registration therefore starts from an empty list, not from the released
            // one.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_SelectSeries(_DStockChartXEvents_SelectSeriesEventHandler handler)
        {
            // add_SelectSeries gives each handler its own sink helper and its own Advise
            // connection. Adding the same handler twice makes two helpers with two cookies, and
            // each of them needs its own remove call.
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            // Every add and remove method locks on the provider itself. The lazy Init, the Advise
            // call and the list update therefore happen as one step with respect to any other
            // registration change.
            lock (this)
            {
                // A null connection point means that either no handler was ever added or the last
                // one of any event was removed; in both cases Init rebuilds the connection point
                // and the list before Advise is used.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise hands the helper to the control as a sink and returns a cookie naming
                // this one connection. If Advise throws, the helper is never stored, so the list
                // holds only helpers whose Advise call returned.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                // The cookie is kept on the helper because remove_SelectSeries must pass the same
                // value to Unadvise to end exactly this connection.
                aSinkHelper.m_dwCookie = cookie;
                // Only m_SelectSeriesDelegate is assigned by this method; it is the field
                // remove_SelectSeries compares, so it is the key that finds this helper later.
                aSinkHelper.m_SelectSeriesDelegate = handler;
                // All events share this list, so its Count is the number of registered handlers of
                // every event. The remove methods test that total to decide when the connection
                // point can be dropped.
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_SelectSeries(_DStockChartXEvents_SelectSeriesEventHandler handler)
        {
            // remove_SelectSeries undoes one add_SelectSeries call. It removes at most one helper:
            // the first in list order whose SelectSeries delegate equals the handler. It does
            // nothing when no helper matches or when nothing is registered at all.
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                // A null list means Init has not run since construction or since the last removal,
                // so there is no connection to undo and m_ConnectionPoint is never touched.
                if (m_aEventSinkHelpers != null)
                {
                    // len is the count before any removal. It serves both as the loop bound and,
                    // after a match, as the test of whether the removed helper was the only
                    // registration left.
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        // The list is an untyped ArrayList, and every add method stores a
                        // _DStockChartXEvents_SinkHelper in it, so this cast holds for each entry.
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The null test skips helpers that carry no SelectSeries handler before
                        // Equals is tried. Delegate Equals compares target and method, so a
                        // separately created delegate for the same instance method still matches
                        // the one that was added.
                        if ((aSinkHelper.m_SelectSeriesDelegate != null) &&
                            (aSinkHelper.m_SelectSeriesDelegate.Equals(handler)))
                        {
                            // Removing by index inside the for loop does no harm here, because the
                            // break below ends the loop before the shifted indexes or the now
                            // stale len are used again.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the stored cookie ends this helper's connection. The
                            // helper already left the list one step earlier, so even if Unadvise
                            // throws, a later remove will not find it again.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // len == 1 means the removed helper was the only one registered for
                            // any event. Example: with one Paint and one SelectSeries handler,
                            // removing SelectSeries sees len 2 and keeps the connection point;
                            // removing Paint afterwards sees len 1 and releases it.
                            if (len == 1)
                            {
                                // ReleaseComObject drops the runtime callable wrapper's reference
                                // to the connection point once no sink of any event remains
                                // attached to it.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                // Clearing both fields returns the provider to its state after
                                // construction, so the next add of any event calls Init and looks
                                // the connection point up again.
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed; a handler added twice keeps its
                            // second registration until another remove call is made for it.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_DeleteSeries(_DStockChartXEvents_DeleteSeriesEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // For add_DeleteSeries, Init runs here only when no connection point exists.
                    // That is the first registration of any event, or the first one after every
                    // handler was removed.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_DeleteSeriesDelegate after the cookie. The helper
                // therefore holds everything remove_DeleteSeries needs before it is added to the
                // shared list.
                aSinkHelper.m_DeleteSeriesDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_DeleteSeries(_DStockChartXEvents_DeleteSeriesEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A match needs a non-null m_DeleteSeriesDelegate equal to the handler. A
                        // handler that was never added matches nothing, so the loop finishes and
                        // the list and connection point stay as they were.
                        if ((aSinkHelper.m_DeleteSeriesDelegate != null) &&
                            (aSinkHelper.m_DeleteSeriesDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // With three registered handlers of any events, len is 3 and removing
                            // the DeleteSeries one keeps the connection point for the other two;
                            // only a len of 1 releases it.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_MouseMove(_DStockChartXEvents_MouseMoveEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Each add_MouseMove call opens a separate connection with its own cookie, even
                // when the same handler is already registered, so the control gets one sink per
                // registration.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_MouseMoveDelegate is the field remove_MouseMove compares, so the handler has
                // to be stored under this field and not under another event's field.
                aSinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_MouseMove(_DStockChartXEvents_MouseMoveEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers whose m_MouseMoveDelegate is null are passed over, so the scan
                        // walks through the helpers of all events until it reaches the first
                        // MouseMove match.
                        if ((aSinkHelper.m_MouseMoveDelegate != null) &&
                            (aSinkHelper.m_MouseMoveDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie saved by add_MouseMove selects which one of possibly many
                            // connections on the shared connection point is ended.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_Paint(_DStockChartXEvents_PaintEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                // add_Paint can be the first registration too, so it checks whether Init must run
                // before it uses m_ConnectionPoint.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler goes into m_PaintDelegate only after Advise has returned, so a
                // failed Advise leaves neither a helper in the list nor a stored handler.
                aSinkHelper.m_PaintDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_Paint(_DStockChartXEvents_PaintEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality is by value: removing with any delegate that wraps the
                        // same method on the same target as the added Paint handler finds that
                        // helper.
                        if ((aSinkHelper.m_PaintDelegate != null) &&
                            (aSinkHelper.m_PaintDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // This test uses len from before RemoveAt, so a value of 1 means the
                            // list is now empty and no sink of any event remains on the connection
                            // point.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_Scroll(_DStockChartXEvents_ScrollEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise runs inside the lock, so two threads adding Scroll handlers at the same
                // time cannot interleave their Init checks or their list updates.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_ScrollDelegate holds the handler that remove_Scroll will look for; no other
                // delegate field of the new helper is assigned in this method.
                aSinkHelper.m_ScrollDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_Scroll(_DStockChartXEvents_ScrollEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSinkHelper.m_ScrollDelegate != null) &&
                            (aSinkHelper.m_ScrollDelegate.Equals(handler)))
                        {
                            // The Scroll helper leaves the list before Unadvise, and the loop
                            // stops right after, so the index shift caused by RemoveAt never
                            // reaches another iteration.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Setting the list to null, rather than leaving it empty, is what
                                // makes the next remove return early and the next add run Init.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_ItemRightClick(_DStockChartXEvents_ItemRightClickEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // When add_ItemRightClick is the first registration, this call finds the
                    // connection point and creates the shared list before the helper is made.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is placed in m_ItemRightClickDelegate, the field through which
                // remove_ItemRightClick later recognises this helper.
                aSinkHelper.m_ItemRightClickDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_ItemRightClick(_DStockChartXEvents_ItemRightClickEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                // If no handler of any event is registered, the list is null and removing an
                // ItemRightClick handler is a no-op that throws nothing.
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSinkHelper.m_ItemRightClickDelegate != null) &&
                            (aSinkHelper.m_ItemRightClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Example: a single ItemRightClick handler is registered and nothing
                            // else. len is 1, so after Unadvise the connection point is released
                            // and both fields go back to null.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_ItemLeftClick(_DStockChartXEvents_ItemLeftClickEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // The connection point is non-null at this point, either from an earlier Init or
                // from the one just run by the check above.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // Storing the handler in m_ItemLeftClickDelegate pairs it with this helper's
                // cookie for the matching remove_ItemLeftClick call.
                aSinkHelper.m_ItemLeftClickDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_ItemLeftClick(_DStockChartXEvents_ItemLeftClickEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper in insertion order whose m_ItemLeftClickDelegate equals
                        // the handler is chosen; later duplicates stay for further remove calls.
                        if ((aSinkHelper.m_ItemLeftClickDelegate != null) &&
                            (aSinkHelper.m_ItemLeftClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise ends only this helper's connection; the remaining helpers
                            // of any event keep their own connections on the same connection
                            // point.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_ItemDoubleClick(_DStockChartXEvents_ItemDoubleClickEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            // The lock guards the shared fields. Without it, two first registrations could both
            // see a null connection point and each run Init, and the second Init would replace the
            // list that already holds the first helper.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // The cookie returned here belongs to this ItemDoubleClick registration, and it is
                // the only handle remove_ItemDoubleClick has to end it.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                aSinkHelper.m_ItemDoubleClickDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_ItemDoubleClick(_DStockChartXEvents_ItemDoubleClickEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The null test comes first so Equals is never called on a missing
                        // delegate; helpers without an ItemDoubleClick handler fall through to the
                        // next index.
                        if ((aSinkHelper.m_ItemDoubleClickDelegate != null) &&
                            (aSinkHelper.m_ItemDoubleClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Dropping the list reference makes the null test at the top of
                                // every remove method true until the next add runs Init.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_ItemMouseMove(_DStockChartXEvents_ItemMouseMoveEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_ItemMouseMove reaches Init only when the provider holds no connection
                    // point, so repeated adds keep reusing the same connection point.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_ItemMouseMoveDelegate is the key remove_ItemMouseMove matches. The helper
                // keeps both it and the cookie for as long as the registration lasts.
                aSinkHelper.m_ItemMouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_ItemMouseMove(_DStockChartXEvents_ItemMouseMoveEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Handlers are compared with Equals rather than by reference, so a
                        // separately created delegate for the same method and target removes the
                        // registered ItemMouseMove handler.
                        if ((aSinkHelper.m_ItemMouseMoveDelegate != null) &&
                            (aSinkHelper.m_ItemMouseMoveDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                // The release happens only after the final Unadvise, so no sink is
                                // still attached when the wrapper's reference to the connection
                                // point is given up.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnError(_DStockChartXEvents_OnErrorEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise registers the new helper with the connection point, and the out cookie is
                // copied onto the helper right after.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is recorded in m_OnErrorDelegate, the field remove_OnError compares
                // to find this registration.
                aSinkHelper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnError(_DStockChartXEvents_OnErrorEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    // The loop runs at most len times and exits at the first OnError match, so its
                    // cost grows with the number of handlers of all events, not only OnError ones.
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSinkHelper.m_OnErrorDelegate != null) &&
                            (aSinkHelper.m_OnErrorDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // When the removed OnError handler was the last registration of any
                            // kind, the connection point is released; otherwise the other helpers
                            // keep their connections.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_MouseEnter(_DStockChartXEvents_MouseEnterEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // If Init throws here, no helper has been created yet, and the exception
                    // leaves add_MouseEnter with the provider's fields unchanged.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is attached after the cookie; both are set on the helper before it
                // is added to the shared list.
                aSinkHelper.m_MouseEnterDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_MouseEnter(_DStockChartXEvents_MouseEnterEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A MouseEnter handler that was never added, or was already removed,
                        // matches nothing, and the loop ends without changing anything.
                        if ((aSinkHelper.m_MouseEnterDelegate != null) &&
                            (aSinkHelper.m_MouseEnterDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stopping after one match pairs each remove_MouseEnter call with
                            // exactly one earlier add_MouseEnter call.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_MouseExit(_DStockChartXEvents_MouseExitEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Each MouseExit registration gets a new helper, so the control holds one sink per
                // add call rather than one sink per event.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_MouseExitDelegate now refers to the handler; remove_MouseExit compares against
                // it with Equals.
                aSinkHelper.m_MouseExitDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_MouseExit(_DStockChartXEvents_MouseExitEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                // The list is non-null only after Init has set both fields, so once this test
                // passes m_ConnectionPoint can be used for Unadvise below.
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSinkHelper.m_MouseExitDelegate != null) &&
                            (aSinkHelper.m_MouseExitDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Example: MouseExit and Zoom handlers are registered. Removing
                            // MouseExit sees len 2 and keeps the connection point; removing Zoom
                            // next sees len 1 and releases it.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_ShowInfoPanel(_DStockChartXEvents_ShowInfoPanelEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_ShowInfoPanel shares Init with every other add method, so the connection
                    // point found here serves the registrations of all events.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The helper stores the handler in m_ShowInfoPanelDelegate, the field that
                // remove_ShowInfoPanel compares.
                aSinkHelper.m_ShowInfoPanelDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_ShowInfoPanel(_DStockChartXEvents_ShowInfoPanelEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only a non-null m_ShowInfoPanelDelegate equal to the handler counts as a
                        // match; the first such helper in list order is the one removed.
                        if ((aSinkHelper.m_ShowInfoPanelDelegate != null) &&
                            (aSinkHelper.m_ShowInfoPanelDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie kept since add_ShowInfoPanel tells the connection point
                            // which sink to detach.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_Zoom(_DStockChartXEvents_ZoomEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // The same connection point is used for every Zoom registration until the last
                // handler of any event is removed.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // Recording the handler in m_ZoomDelegate lets remove_Zoom pick this helper out
                // from among those of all events.
                aSinkHelper.m_ZoomDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_Zoom(_DStockChartXEvents_ZoomEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A non-null m_ZoomDelegate marks a candidate, and Equals then decides
                        // whether it holds the handler being removed.
                        if ((aSinkHelper.m_ZoomDelegate != null) &&
                            (aSinkHelper.m_ZoomDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // len counts the helpers of every event before removal, so 1 means
                            // this Zoom helper was the only registration left.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnLButtonDown(_DStockChartXEvents_OnLButtonDownEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // The first add after construction, or after a full removal, gets here and
                    // builds the connection point and the empty list.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnLButtonDownDelegate holds the handler; adding it twice gives two helpers,
                // and each needs its own remove_OnLButtonDown call.
                aSinkHelper.m_OnLButtonDownDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnLButtonDown(_DStockChartXEvents_OnLButtonDownEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read once, before any removal, and stays fixed for both the
                    // loop bound and the last-registration test.
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSinkHelper.m_OnLButtonDownDelegate != null) &&
                            (aSinkHelper.m_OnLButtonDownDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                // The wrapper for the connection point obtained by Init is
                                // released once, when no helper of any event uses it any more.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnLButtonUp(_DStockChartXEvents_OnLButtonUpEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // The cookie from Advise singles out this OnLButtonUp connection among all the
                // connections on the same connection point.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnLButtonUpDelegate ties the handler to this helper, so remove_OnLButtonUp can
                // find the cookie through it.
                aSinkHelper.m_OnLButtonUpDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnLButtonUp(_DStockChartXEvents_OnLButtonUpEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The scan skips helpers whose m_OnLButtonUpDelegate is null and stops at
                        // the first one equal to the handler.
                        if ((aSinkHelper.m_OnLButtonUpDelegate != null) &&
                            (aSinkHelper.m_OnLButtonUpDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Only when this OnLButtonUp helper was the sole entry are the
                            // connection point released and both fields cleared.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_ShowDialog(_DStockChartXEvents_ShowDialogEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                // Setup happens once per active period: repeated add_ShowDialog calls reuse the
                // existing connection point and list.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is kept in m_ShowDialogDelegate, so remove_ShowDialog can match it
                // later.
                aSinkHelper.m_ShowDialogDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_ShowDialog(_DStockChartXEvents_ShowDialogEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // If the list exists but holds no ShowDialog handler, the loop visits all len
                    // entries and leaves everything as it was.
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSinkHelper.m_ShowDialogDelegate != null) &&
                            (aSinkHelper.m_ShowDialogDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // With the list null, the next remove of any event returns at
                                // once, and the next add of any event runs Init.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_HideDialog(_DStockChartXEvents_HideDialogEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // If Advise throws, add_HideDialog leaves the lock with no helper stored; if Init
                // ran just before, the connection point stays set and the list stays empty.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_HideDialogDelegate receives the handler; it is the only delegate field
                // add_HideDialog assigns.
                aSinkHelper.m_HideDialogDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_HideDialog(_DStockChartXEvents_HideDialogEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Matching uses delegate Equals, so a HideDialog handler is found whether
                        // the caller passes the same delegate object or an equal one.
                        if ((aSinkHelper.m_HideDialogDelegate != null) &&
                            (aSinkHelper.m_HideDialogDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise ends the connection named by the cookie stored in
                            // add_HideDialog.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_EnumIndicator(_DStockChartXEvents_EnumIndicatorEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // When add_EnumIndicator is the first registration, the lookup happens here,
                    // inside the lock, before the helper is created.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_EnumIndicatorDelegate is the field remove_EnumIndicator tests, so the handler
                // is placed there.
                aSinkHelper.m_EnumIndicatorDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_EnumIndicator(_DStockChartXEvents_EnumIndicatorEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers whose m_EnumIndicatorDelegate is null are skipped, and the first
                        // EnumIndicator helper equal to the handler is taken.
                        if ((aSinkHelper.m_EnumIndicatorDelegate != null) &&
                            (aSinkHelper.m_EnumIndicatorDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Releasing depends on the total count, not on the number of
                            // EnumIndicator handlers: helpers of other events keep the connection
                            // point alive.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_EnumPriceStyle(_DStockChartXEvents_EnumPriceStyleEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Each add_EnumPriceStyle call makes its own Advise call, so two registrations of
                // the same handler mean two sinks on the control.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler lives in m_EnumPriceStyleDelegate on the helper, next to the cookie
                // that names its connection.
                aSinkHelper.m_EnumPriceStyleDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_EnumPriceStyle(_DStockChartXEvents_EnumPriceStyleEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                // No list means nothing to remove, so remove_EnumPriceStyle returns quietly, even
                // for a handler that was never added.
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSinkHelper.m_EnumPriceStyleDelegate != null) &&
                            (aSinkHelper.m_EnumPriceStyleDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Example: three EnumPriceStyle handlers are added. Removing two of
                            // them sees len 3 and then 2 and keeps the connection point; removing
                            // the third sees len 1 and releases it.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_Click(_DStockChartXEvents_ClickEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_Click triggers Init only when no connection point is held; otherwise the
                    // connection point found by an earlier add of any event is reused.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_ClickDelegate keeps the handler for this registration, and remove_Click later
                // compares it with Equals.
                aSinkHelper.m_ClickDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_Click(_DStockChartXEvents_ClickEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only helpers with a non-null m_ClickDelegate are candidates; the first
                        // in insertion order whose delegate equals the handler is removed.
                        if ((aSinkHelper.m_ClickDelegate != null) &&
                            (aSinkHelper.m_ClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // The loop stops after the first Click match, so a handler registered
                            // twice needs two remove_Click calls before both connections end.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnRButtonDown(_DStockChartXEvents_OnRButtonDownEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise on the shared connection point issues a new cookie for this helper, even
                // if an equal OnRButtonDown handler is already registered.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnRButtonDownDelegate holds the handler for as long as this helper stays in
                // the list; none of the methods here reassign it.
                aSinkHelper.m_OnRButtonDownDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnRButtonDown(_DStockChartXEvents_OnRButtonDownEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A match requires the stored OnRButtonDown delegate to be non-null and
                        // equal to the handler; a null field ends the test before Equals runs.
                        if ((aSinkHelper.m_OnRButtonDownDelegate != null) &&
                            (aSinkHelper.m_OnRButtonDownDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // len is the list size before RemoveAt, so 1 means no registration of
                            // any event is left; the connection point is then released and both
                            // fields reset.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnRButtonUp(_DStockChartXEvents_OnRButtonUpEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Each add_OnRButtonUp call creates a separate connection whose cookie names it on
                // this connection point.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_OnRButtonUpDelegate, the field remove_OnRButtonUp
                // inspects during its scan.
                aSinkHelper.m_OnRButtonUpDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnRButtonUp(_DStockChartXEvents_OnRButtonUpEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                // Without a list there is nothing to scan, so remove_OnRButtonUp returns and
                // leaves m_ConnectionPoint untouched.
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if ((aSinkHelper.m_OnRButtonUpDelegate != null) &&
                            (aSinkHelper.m_OnRButtonUpDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise runs with the cookie saved when this OnRButtonUp handler
                            // was added, ending only that connection.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnChar(_DStockChartXEvents_OnCharEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // This is the first-time setup for add_OnChar, the same Init that every other
                    // add method runs when the connection point is null.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnCharDelegate receives the handler; a non-null value in this field is what
                // makes the helper a candidate in remove_OnChar.
                aSinkHelper.m_OnCharDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnChar(_DStockChartXEvents_OnCharEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A helper matches only if its m_OnCharDelegate is set and equals the
                        // handler; otherwise the scan moves on to the next index.
                        if ((aSinkHelper.m_OnCharDelegate != null) &&
                            (aSinkHelper.m_OnCharDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // If the removed OnChar helper was the last registration of any event,
                            // the connection point is released and both fields are cleared.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnKeyUp(_DStockChartXEvents_OnKeyUpEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // The helper is advised before it is added to the list, so every helper in the
                // list carries a cookie returned by Advise.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_OnKeyUpDelegate, where remove_OnKeyUp will look for
                // it.
                aSinkHelper.m_OnKeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnKeyUp(_DStockChartXEvents_OnKeyUpEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate Equals lets a remove call succeed with any OnKeyUp delegate
                        // equal to the one that was added.
                        if ((aSinkHelper.m_OnKeyUpDelegate != null) &&
                            (aSinkHelper.m_OnKeyUpDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Only the last remaining registration of any event, len 1 before
                            // removal, leads to releasing the connection point.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_EnumSeries(_DStockChartXEvents_EnumSeriesEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_EnumSeries runs Init only when m_ConnectionPoint is null, so a second
                    // EnumSeries handler reuses the connection point of the first.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is placed in m_EnumSeriesDelegate, and the cookie stored above pairs
                // it with its own connection.
                aSinkHelper.m_EnumSeriesDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_EnumSeries(_DStockChartXEvents_EnumSeriesEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper whose m_EnumSeriesDelegate is non-null and equals the
                        // handler is removed; any equal helpers after it are left in place.
                        if ((aSinkHelper.m_EnumSeriesDelegate != null) &&
                            (aSinkHelper.m_EnumSeriesDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Setting the list to null completes the reset; the next
                                // add_EnumSeries, or any other add, starts with Init.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_DialogCancel(_DStockChartXEvents_DialogCancelEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise attaches this DialogCancel helper as one more sink on the connection
                // point, alongside any helpers already advised.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_DialogCancelDelegate stores the handler for later matching in
                // remove_DialogCancel.
                aSinkHelper.m_DialogCancelDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_DialogCancel(_DStockChartXEvents_DialogCancelEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers whose DialogCancel field is null are skipped before Equals is
                        // tried, so a null handler field never causes a call on a missing
                        // delegate.
                        if ((aSinkHelper.m_DialogCancelDelegate != null) &&
                            (aSinkHelper.m_DialogCancelDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Example: one DialogCancel and one OnChar handler are registered.
                            // Removing DialogCancel sees len 2, so the connection point stays for
                            // the OnChar helper.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_SeriesMoved(_DStockChartXEvents_SeriesMovedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // If no registration exists, Init runs now to obtain the connection point for
                    // add_SeriesMoved.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_SeriesMovedDelegate on the new helper, after its
                // cookie.
                aSinkHelper.m_SeriesMovedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_SeriesMoved(_DStockChartXEvents_SeriesMovedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first matching SeriesMoved helper is found by the non-null check
                        // followed by delegate Equals.
                        if ((aSinkHelper.m_SeriesMovedDelegate != null) &&
                            (aSinkHelper.m_SeriesMovedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The SeriesMoved helper's stored cookie ends exactly its own
                            // connection; the other helpers stay advised.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_DoubleClick(_DStockChartXEvents_DoubleClickEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise adds this DoubleClick helper as a sink on the existing connection point
                // and returns its cookie.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_DoubleClickDelegate is where remove_DoubleClick will look for this handler.
                aSinkHelper.m_DoubleClickDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_DoubleClick(_DStockChartXEvents_DoubleClickEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers without a DoubleClick delegate are passed over, and the first
                        // one equal to the handler is removed.
                        if ((aSinkHelper.m_DoubleClickDelegate != null) &&
                            (aSinkHelper.m_DoubleClickDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Release and reset happen only when this DoubleClick helper was the
                            // single entry left in the list.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_UserDrawingComplete(_DStockChartXEvents_UserDrawingCompleteEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // Lazy Init for add_UserDrawingComplete, done under the same lock as the rest
                    // of the registration, so no other add can observe a half-built state.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_UserDrawingCompleteDelegate holds the handler, and the helper keeps it
                // alongside the cookie.
                aSinkHelper.m_UserDrawingCompleteDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_UserDrawingComplete(_DStockChartXEvents_UserDrawingCompleteEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A matching helper must carry a non-null UserDrawingComplete delegate
                        // that equals the handler.
                        if ((aSinkHelper.m_UserDrawingCompleteDelegate != null) &&
                            (aSinkHelper.m_UserDrawingCompleteDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // A len of 1 here means the list is now empty, so the connection point
                            // can be given up.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_CustomIndicatorNeedData(_DStockChartXEvents_CustomIndicatorNeedDataEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // A new connection is advised for each CustomIndicatorNeedData registration, so
                // duplicates of the same handler each get their own cookie.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_CustomIndicatorNeedDataDelegate for matching on
                // removal.
                aSinkHelper.m_CustomIndicatorNeedDataDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_CustomIndicatorNeedData(_DStockChartXEvents_CustomIndicatorNeedDataEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The scan picks the first helper whose CustomIndicatorNeedData delegate
                        // equals the handler and ignores helpers where that field is null.
                        if ((aSinkHelper.m_CustomIndicatorNeedDataDelegate != null) &&
                            (aSinkHelper.m_CustomIndicatorNeedDataDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Clearing the list along with the connection point keeps the two
                                // fields in step: both null until the next Init.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_TrendLinePenetration(_DStockChartXEvents_TrendLinePenetrationEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // Init supplies the connection point when add_TrendLinePenetration is the
                    // first registration since construction or since the last full removal.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_TrendLinePenetrationDelegate receives the handler, which
                // remove_TrendLinePenetration compares against later.
                aSinkHelper.m_TrendLinePenetrationDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_TrendLinePenetration(_DStockChartXEvents_TrendLinePenetrationEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only a helper with a non-null TrendLinePenetration delegate equal to the
                        // handler is removed, and only the first such helper.
                        if ((aSinkHelper.m_TrendLinePenetrationDelegate != null) &&
                            (aSinkHelper.m_TrendLinePenetrationDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // The release follows only when no other registration of any event
                            // remains in the list.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OrderCancelled(_DStockChartXEvents_OrderCancelledEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise connects the OrderCancelled helper, and its cookie is saved on the next
                // line so the connection can be ended later.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler goes into m_OrderCancelledDelegate, the field remove_OrderCancelled
                // searches by.
                aSinkHelper.m_OrderCancelledDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OrderCancelled(_DStockChartXEvents_OrderCancelledEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper whose OrderCancelled delegate is non-null and equals
                        // the handler is the one removed.
                        if ((aSinkHelper.m_OrderCancelledDelegate != null) &&
                            (aSinkHelper.m_OrderCancelledDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the saved cookie ends the OrderCancelled connection;
                            // the helper has already left the list.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OrderPriceChanged(_DStockChartXEvents_OrderPriceChangedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_OrderPriceChanged runs Init only if no connection point is held, so all
                    // its registrations share the same connection point.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OrderPriceChangedDelegate stores the handler; this field is the key
                // remove_OrderPriceChanged uses.
                aSinkHelper.m_OrderPriceChangedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OrderPriceChanged(_DStockChartXEvents_OrderPriceChangedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers with a null OrderPriceChanged field are skipped; the first equal
                        // one is taken and the rest are left alone.
                        if ((aSinkHelper.m_OrderPriceChangedDelegate != null) &&
                            (aSinkHelper.m_OrderPriceChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The stored cookie identifies which connection to end; other helpers
                            // on the same connection point are not affected.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // When this OrderPriceChanged helper was the only entry, the
                            // connection point is released and the provider returns to its initial
                            // state.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OrderQuntityChangeRequested(_DStockChartXEvents_OrderQuntityChangeRequestedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise gives this OrderQuntityChangeRequested registration its own connection
                // and cookie.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_OrderQuntityChangeRequestedDelegate, the field the
                // matching remove method compares.
                aSinkHelper.m_OrderQuntityChangeRequestedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OrderQuntityChangeRequested(_DStockChartXEvents_OrderQuntityChangeRequestedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                // A null list means no registration exists, so remove_OrderQuntityChangeRequested
                // has nothing to do.
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper whose OrderQuntityChangeRequested delegate is non-null
                        // and equals the handler is removed.
                        if ((aSinkHelper.m_OrderQuntityChangeRequestedDelegate != null) &&
                            (aSinkHelper.m_OrderQuntityChangeRequestedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // len 1 before removal means the list is now empty, so the connection
                            // point is released.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnStrategyItemSelected(_DStockChartXEvents_OnStrategyItemSelectedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // Init is reached only when m_ConnectionPoint is null; after it returns,
                    // Advise below has a connection point to use.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnStrategyItemSelectedDelegate holds the handler for
                // remove_OnStrategyItemSelected to find.
                aSinkHelper.m_OnStrategyItemSelectedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnStrategyItemSelected(_DStockChartXEvents_OnStrategyItemSelectedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Only a helper carrying a non-null OnStrategyItemSelected delegate equal
                        // to the handler is taken.
                        if ((aSinkHelper.m_OnStrategyItemSelectedDelegate != null) &&
                            (aSinkHelper.m_OnStrategyItemSelectedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // The break ends the scan after one removal, so each remove call
                            // undoes a single add_OnStrategyItemSelected call.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnTradingButtonClicked(_DStockChartXEvents_OnTradingButtonClickedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise on the shared connection point issues the cookie that names this
                // OnTradingButtonClicked connection.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_OnTradingButtonClickedDelegate, next to the cookie
                // set just before.
                aSinkHelper.m_OnTradingButtonClickedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnTradingButtonClicked(_DStockChartXEvents_OnTradingButtonClickedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A helper whose OnTradingButtonClicked field is null is skipped; the
                        // first equal one is removed.
                        if ((aSinkHelper.m_OnTradingButtonClickedDelegate != null) &&
                            (aSinkHelper.m_OnTradingButtonClickedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // The connection point survives as long as any helper remains; only
                            // when len was 1 is it released here.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnIndicatorPropertiesClicked(_DStockChartXEvents_OnIndicatorPropertiesClickedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            // This lock is the same one every add and remove method takes, so the Init check,
            // Advise and list update for OnIndicatorPropertiesClicked are not interleaved with
            // other registrations.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnIndicatorPropertiesClickedDelegate receives the handler used for matching in
                // the remove method.
                aSinkHelper.m_OnIndicatorPropertiesClickedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnIndicatorPropertiesClicked(_DStockChartXEvents_OnIndicatorPropertiesClickedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper whose OnIndicatorPropertiesClicked delegate is non-null
                        // and equals the handler is the one removed.
                        if ((aSinkHelper.m_OnIndicatorPropertiesClickedDelegate != null) &&
                            (aSinkHelper.m_OnIndicatorPropertiesClickedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                // The wrapper reference is given up only after the last helper's
                                // Unadvise above.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnHideInfoPanel(_DStockChartXEvents_OnHideInfoPanelEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_OnHideInfoPanel creates the connection point and list through Init only
                    // when none is held.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is recorded in m_OnHideInfoPanelDelegate for later matching.
                aSinkHelper.m_OnHideInfoPanelDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnHideInfoPanel(_DStockChartXEvents_OnHideInfoPanelEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // len is taken before the loop; the loop never runs past it, because it stops
                    // right after the one removal.
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A match needs a non-null OnHideInfoPanel delegate equal to the handler;
                        // other helpers are skipped.
                        if ((aSinkHelper.m_OnHideInfoPanelDelegate != null) &&
                            (aSinkHelper.m_OnHideInfoPanelDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // len 1 means this was the last registration of any event, so the
                            // connection point is released.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnHLineMoved(_DStockChartXEvents_OnHLineMovedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise adds this OnHLineMoved helper as a sink, and the returned cookie is saved
                // next.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnHLineMovedDelegate stores the handler for remove_OnHLineMoved.
                aSinkHelper.m_OnHLineMovedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnHLineMoved(_DStockChartXEvents_OnHLineMovedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper whose OnHLineMoved delegate equals the handler is
                        // removed; duplicates after it remain.
                        if ((aSinkHelper.m_OnHLineMovedDelegate != null) &&
                            (aSinkHelper.m_OnHLineMovedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie from add_OnHLineMoved to end only that
                            // connection.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnHLineDeleted(_DStockChartXEvents_OnHLineDeletedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // Lazy Init for add_OnHLineDeleted, run only when no connection point is held.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_OnHLineDeletedDelegate, the field the remove method
                // compares.
                aSinkHelper.m_OnHLineDeletedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnHLineDeleted(_DStockChartXEvents_OnHLineDeletedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers with a null OnHLineDeleted field are passed over before Equals
                        // is called.
                        if ((aSinkHelper.m_OnHLineDeletedDelegate != null) &&
                            (aSinkHelper.m_OnHLineDeletedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // When the removed OnHLineDeleted helper was the only one left, the
                            // connection point is released and both fields reset.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnTextMessage(_DStockChartXEvents_OnTextMessageEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Each add_OnTextMessage call advises a new helper, so the same handler added
                // twice is connected twice.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnTextMessageDelegate holds the handler that remove_OnTextMessage matches with
                // Equals.
                aSinkHelper.m_OnTextMessageDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnTextMessage(_DStockChartXEvents_OnTextMessageEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                // No list means no registrations, so remove_OnTextMessage returns without touching
                // the connection point.
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first OnTextMessage helper whose delegate equals the handler is
                        // removed.
                        if ((aSinkHelper.m_OnTextMessageDelegate != null) &&
                            (aSinkHelper.m_OnTextMessageDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stopping here leaves any further equal OnTextMessage registrations
                            // in place for later remove calls.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnBeginPanelResize(_DStockChartXEvents_OnBeginPanelResizeEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_OnBeginPanelResize calls Init only when no connection point exists.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler goes into m_OnBeginPanelResizeDelegate, next to the helper's cookie.
                aSinkHelper.m_OnBeginPanelResizeDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnBeginPanelResize(_DStockChartXEvents_OnBeginPanelResizeEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A helper matches if its OnBeginPanelResize delegate is non-null and
                        // equals the handler.
                        if ((aSinkHelper.m_OnBeginPanelResizeDelegate != null) &&
                            (aSinkHelper.m_OnBeginPanelResizeDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // len 1 before removal means no registrations remain, so the
                            // connection point is released.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnEndPanelResize(_DStockChartXEvents_OnEndPanelResizeEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise connects this OnEndPanelResize helper and returns the cookie stored next.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnEndPanelResizeDelegate stores the handler for remove_OnEndPanelResize.
                aSinkHelper.m_OnEndPanelResizeDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnEndPanelResize(_DStockChartXEvents_OnEndPanelResizeEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper with a non-null OnEndPanelResize delegate equal to the
                        // handler is the one removed.
                        if ((aSinkHelper.m_OnEndPanelResizeDelegate != null) &&
                            (aSinkHelper.m_OnEndPanelResizeDelegate.Equals(handler)))
                        {
                            // The helper leaves the list before Unadvise, and the loop ends right
                            // after, so the index shift does not affect the scan.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnException(_DStockChartXEvents_OnExceptionEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_OnException runs Init only when the provider holds no connection point.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is recorded in m_OnExceptionDelegate for later matching.
                aSinkHelper.m_OnExceptionDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnException(_DStockChartXEvents_OnExceptionEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers whose OnException field is null are skipped; the first equal one
                        // is removed.
                        if ((aSinkHelper.m_OnExceptionDelegate != null) &&
                            (aSinkHelper.m_OnExceptionDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // Example: a single OnException handler and no others gives len 1, so
                            // after Unadvise the connection point is released.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnStatusChanged(_DStockChartXEvents_OnStatusChangedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise gives this OnStatusChanged registration its own connection and cookie.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnStatusChangedDelegate holds the handler that remove_OnStatusChanged
                // compares.
                aSinkHelper.m_OnStatusChangedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnStatusChanged(_DStockChartXEvents_OnStatusChangedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper whose OnStatusChanged delegate is non-null and equals
                        // the handler is taken.
                        if ((aSinkHelper.m_OnStatusChangedDelegate != null) &&
                            (aSinkHelper.m_OnStatusChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with that helper's cookie ends only its connection; other
                            // helpers stay connected.
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnPanelAdded(_DStockChartXEvents_OnPanelAddedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    // add_OnPanelAdded creates the connection point and list through Init when
                    // none exists.
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_OnPanelAddedDelegate on the new helper.
                aSinkHelper.m_OnPanelAddedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnPanelAdded(_DStockChartXEvents_OnPanelAddedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // A match requires a non-null OnPanelAdded delegate equal to the handler.
                        if ((aSinkHelper.m_OnPanelAddedDelegate != null) &&
                            (aSinkHelper.m_OnPanelAddedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // If this was the only registration of any event, the connection point
                            // is released and both fields reset.
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnPanelRemoved(_DStockChartXEvents_OnPanelRemovedEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise attaches this OnPanelRemoved helper as a sink and issues its cookie.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // m_OnPanelRemovedDelegate receives the handler for later matching.
                aSinkHelper.m_OnPanelRemovedDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnPanelRemoved(_DStockChartXEvents_OnPanelRemovedEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                // A null list means nothing is registered, so remove_OnPanelRemoved returns.
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper with a non-null OnPanelRemoved delegate equal to the
                        // handler is removed.
                        if ((aSinkHelper.m_OnPanelRemovedDelegate != null) &&
                            (aSinkHelper.m_OnPanelRemovedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            if (len == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // The null list makes later removes return early until an add runs
                                // Init again.
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add sinkHelper to event
        /// </summary>
        public void add_OnDrawingDeleting(_DStockChartXEvents_OnDrawingDeletingEventHandler handler)
        {
            _DStockChartXEvents_SinkHelper aSinkHelper;
            int cookie;

            // The shared lock keeps the Init check, Advise and list update for OnDrawingDeleting
            // atomic with respect to every other add and remove method.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                aSinkHelper = new _DStockChartXEvents_SinkHelper();
                // Advise gives this OnDrawingDeleting helper its own connection, even if an equal
                // handler is already registered.
                m_ConnectionPoint.Advise(aSinkHelper, out cookie);
                aSinkHelper.m_dwCookie = cookie;
                // The handler is stored in m_OnDrawingDeletingDelegate, the field
                // remove_OnDrawingDeleting compares.
                aSinkHelper.m_OnDrawingDeletingDelegate = handler;
                m_aEventSinkHelpers.Add(aSinkHelper);
            }
        }

        /// <summary>
        /// Remove sinkHelper from event
        /// </summary>
        public void remove_OnDrawingDeleting(_DStockChartXEvents_OnDrawingDeletingEventHandler handler)
        {
            int len;
            int i;
            _DStockChartXEvents_SinkHelper aSinkHelper;

            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    len = m_aEventSinkHelpers.Count;
                    for (i = 0; i < len; i++)
                    {
                        aSinkHelper = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // The first helper whose OnDrawingDeleting delegate is non-null and equals
                        // the handler is the one removed.
                        if ((aSinkHelper.m_OnDrawingDeletingDelegate != null) &&
                            (aSinkHelper.m_OnDrawingDeletingDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                            // len is the count before removal, so 1 means the list is now empty
                            // and the connection point can go.
                            if (len == 1)
                            {
                                // The connection point's wrapper reference is released only after
                                // the final helper was unadvised.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only one OnDrawingDeleting registration is undone per call.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public _DStockChartXEvents_EventProvider(Object objectWithEvents)
        {
            // The constructor only casts and stores the container, and no connection point is
            // looked up until the first add. An object that does not implement
            // IConnectionPointContainer makes this cast throw InvalidCastException; a null
            // argument is stored as null and only fails when Init calls FindConnectionPoint on it.
            m_ConnectionPointContainer = (IConnectionPointContainer)objectWithEvents;
        }

        /// <summary>
        /// Dispose takes no lock, unlike the add and remove methods. It calls Finalize and then
        /// opts the object out of finalization, in that order.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            // SuppressFinalize tells the runtime not to run this object's finalizer when it is
            // collected, since Finalize was already called just above.
            GC.SuppressFinalize(this);
        }
    }
}
