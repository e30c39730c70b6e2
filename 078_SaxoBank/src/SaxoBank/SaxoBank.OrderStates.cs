/*
 * Loads order presets from a MySQL database into a shared registry, and holds the captured state
 * that order edit and submit callbacks work on. LoadReferenceData runs two queries over one
 * connection. The first builds OrderSettings entries keyed by id, and the second builds OrderDraft
 * rows and attaches each one to the entry whose id equals the draft's rank.
 * EditOrderWithControlState shows an editor control and polls a shared flag until cancel, submit
 * or disposal sets it. It then removes the editor on the UI thread and submits the captured
 * request through the owner. EditOrderState submits without a UI, and both report through a
 * completion callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using calneVo;
using zalneBex;

using SymbolManagerConnector;

using DataFeed;
using App.Streaming;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Every failure is logged rather than thrown, so a caller cannot tell a failed load
            /// from an empty one.
            /// </summary>
            internal void LoadReferenceData()
            {
                try
                {
                    MySqlConnection connection = DocumentRecord.OpenConnection(default(Connection.ForcedDBPermissions), JsonRestSerializer.LookupCachedName(1906110935, 1, null), 0L, 70, 44);

                    // Returns before the using block takes ownership, so a connection that exists
                    // but is not open is not disposed here.
                    if (connection == null || connection.State != ConnectionState.Open)
                        return;

                    using (connection)
                    {
                        try
                        {
                            using (MySqlCommand command = new MySqlCommand(AppHelpers.ResolveText(null, 595812950, 6, null), connection))
                            {
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        OrderSettings settings = new OrderSettings();
                                        // Column 0 has no null check, so a NULL id throws, and the
                                        // inner catch logs it and skips the remaining rows and the
                                        // second query.
                                        settings.SetId(reader.GetInt32(0));

                                        // Optional columns are left unset when NULL, so nullable
                                        // settings stay null rather than zero.
                                        if (!reader.IsDBNull(1))
                                            settings.SetTitle(reader.GetString(1));
                                        if (!reader.IsDBNull(2))
                                            settings.SetLimit(new int?(reader.GetInt32(2)));
                                        if (!reader.IsDBNull(3))
                                            settings.SetQuantity(new int?(reader.GetInt32(3)));
                                        if (!reader.IsDBNull(4))
                                            settings.SetSymbol(reader.GetString(4));

                                        // If Add throws, for example on an id already present, the
                                        // same catch ends the whole load.
                                        OrderSettings.Registry.Add(settings.GetId(), settings);
                                    }
                                    reader.Close();
                                }
                            }

                            // Must run after the first query, because drafts can only attach to
                            // settings that are already in the registry.
                            using (MySqlCommand command = new MySqlCommand(NotBookedDetailPanel.DecodeString(null, 5, 6, 226538216), connection))
                            {
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    OrderSettings parent;

                                    while (reader.Read())
                                    {
                                        OrderDraft draft = new OrderDraft();
                                        draft.SetQuantity(reader.GetInt32(0));
                                        draft.SetRank(reader.GetInt32(1));

                                        if (!reader.IsDBNull(2))
                                            draft.SetLabel(reader.GetString(2));
                                        if (!reader.IsDBNull(3))
                                            draft.SetLimit(new int?(reader.GetInt32(3)));
                                        if (!reader.IsDBNull(4))
                                            draft.SetStop(new int?(reader.GetInt32(4)));
                                        if (!reader.IsDBNull(5))
                                            draft.SetAccountKey(reader.GetString(5));
                                        if (!reader.IsDBNull(6))
                                            draft.SetPrice(new int?(reader.GetInt32(6)));
                                        // Any nonzero value counts as active: 2 gives true and 0
                                        // gives false, while NULL leaves the draft's default.
                                        if (!reader.IsDBNull(7))
                                            draft.SetActive(reader.GetInt32(7) != 0);

                                        // The rank column doubles as the parent settings id. A
                                        // draft with no matching parent, or whose parent has no
                                        // orders list, is dropped without notice.
                                        OrderSettings.Registry.TryGetValue(draft.GetRank(), out parent);
                                        if (parent != null && parent.GetOrders() != null)
                                            parent.GetOrders().Add(draft);
                                    }
                                    reader.Close();
                                }
                            }
                        }
                        catch (Exception ex) { Logger.DFSaxo.Error(ex); }

                        // Placed after the inner catch so it is reached even when a query fails.
                        connection.Close();
                    }
                }
                catch (Exception e) { Logger.DFSaxo.Error(e); }
            }

            internal string GetCountryName(CountryDescription country)
            {
                return country.Name;
            }

            internal string GetInstrumentSymbol(SearchInstrumentsDescription instrument)
            {
                return instrument.Symbol;
            }

            /// <summary>
            /// assetType is ignored, and the same list instance comes back unfiltered.
            /// </summary>
            internal List<SearchInstrumentsDescription> FilterInstruments(AssetType assetType, List<SearchInstrumentsDescription> instruments)
            {
                return instruments;
            }
        }

        private sealed class AccountKeyFilter
        {
            public string accountKey;

            internal bool IsMatchingAccount(AccountDetails account)
            {
                // Uses ordinal string equality, so a null accountKey matches only accounts whose
                // key is also null.
                return account.AccountKey == accountKey;
            }
        }

        private sealed class PreparedOrderState
        {
            public SingleRealMarketOrder singleOrder;

            /// <summary>
            /// Both arguments are ignored, and the order captured in singleOrder is always
            /// returned.
            /// </summary>
            internal RealMarketOrder GetOrder(string key, RealMarketOrder order)
            {
                return singleOrder;
            }
        }

        private sealed class ChildOrderState
        {
            public SingleRealMarketOrder singleOrder;
            public Func<string, RealMarketOrder, RealMarketOrder> orderFactory;

            internal RealMarketOrder GetSingleOrder(string key, RealMarketOrder order)
            {
                return singleOrder;
            }
        }

        private sealed class EditOrderState
        {
            public bool succeeded;
            public SaxoBank owner;
            public Guid requestId;
            public MultiLegOrderRequest request;
            public Guid orderId;
            public string errorMessage;
            public Action<bool, MultiLegOrderRequest, Guid, string> completed;

            /// <summary>
            /// A thrown exception becomes succeeded = false with its message, so OnCompleted still
            /// has something to report.
            /// </summary>
            internal void Execute()
            {
                try
                {
                    succeeded = owner.SubmitOrder(requestId, request, out orderId, out errorMessage);
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    succeeded = false;
                    Logger.DFSaxo.Error(ex);
                }
            }

            /// <summary>
            /// The task argument is ignored. It reports the fields Execute set, so it must run only
            /// after Execute has finished.
            /// </summary>
            internal void OnCompleted(Task task)
            {
                completed?.Invoke(succeeded, request, orderId, errorMessage);
            }
        }

        internal sealed class EditOrderWithControlState
        {
            public CtlGenericEditOrder orderControl;
            public SaxoBank owner;
            public Rectangle bounds;
            public UserControl host;
            public ThreadSafeBool dialogClosed;
            public MultiLegOrderRequest multiLegRequest;
            public OrderRequest orderRequest;
            public SingleRealMarketOrder singleMarketOrder;
            public bool succeeded;
            public MultiLegOrderRequest submittedMultiLeg;
            public Guid requestId;
            public Guid orderId;
            public string errorMessage;
            public Action<bool, MultiLegOrderRequest, Guid, string> completed;
            public MethodInvoker refreshInvoker;

            /// <summary>
            /// Adds a control to host, so it has to run on host's UI thread. The handlers are wired
            /// before the request is loaded and the control is shown.
            /// </summary>
            internal void InitializeEditor()
            {
                orderControl = new CtlGenericEditOrder(owner)
                {
                    Location = new Point(bounds.Left, bounds.Top),
                    Size = bounds.Size
                };

                host.Controls.Add(orderControl);
                orderControl.OnCancel += OnCancel;
                orderControl.OnSubmit += OnSubmit;
                // Handling Disposed lets an editor closed from elsewhere also end the wait in
                // SubmitOrder.
                orderControl.Disposed += OnDisposed;

                orderControl.SetOrderRequest(orderRequest);
                orderControl.BringToFront();
                orderControl.Show();
            }

            internal void OnCancel(object sender, EventArgs e)
            {
                dialogClosed.Value = true;
            }

            internal void OnSubmit(object sender, EventArgs e)
            {
                // The result is cast with as, so anything other than a MultiLegOrderRequest leaves
                // multiLegRequest null, and SubmitOrder then refuses to submit.
                multiLegRequest = (object)BracketOrderPanel.GetOrderResult(orderControl, 903, 'ν') as MultiLegOrderRequest;
                dialogClosed.Value = true;
            }

            internal void OnDisposed(object sender, EventArgs e)
            {
                orderControl = null;
                dialogClosed.Value = true;
            }

            /// <summary>
            /// Blocks its thread, polling every 50 ms until an editor event sets dialogClosed. On
            /// the UI thread those events could never fire, so this must run on a worker thread.
            /// </summary>
            internal void SubmitOrder()
            {
                while (!dialogClosed.Value)
                    Task.Delay(50).Wait();

                // orderControl is null after disposal, so removal is skipped in that case.
                // Otherwise Invoke marshals RemoveEditor to the UI thread and waits for it,
                // reusing the cached delegate.
                if (!host.IsDisposed && !host.Disposing && orderControl != null)
                {
                    if (refreshInvoker == null)
                        refreshInvoker = new MethodInvoker(RemoveEditor);
                    host.Invoke(refreshInvoker);
                }

                // After a cancel, multiLegRequest is still null, so the result is false and
                // errorMessage stays unchanged. The pending check on singleMarketOrder must also
                // pass before anything is sent.
                if (multiLegRequest == null || !DocumentRecord.IsOrderPending(singleMarketOrder, 363, 349))
                {
                    succeeded = false;
                    return;
                }

                try
                {
                    // Set before the call so the completion reports the request even if
                    // SubmitOrder throws. On the early return above it stays null.
                    submittedMultiLeg = multiLegRequest;
                    succeeded = owner.SubmitOrder(requestId, multiLegRequest, out orderId, out errorMessage);
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    succeeded = false;
                    Logger.DFSaxo.Error(ex);
                }
            }

            /// <summary>
            /// Runs on the UI thread through Invoke, which SubmitOrder only does while orderControl
            /// is non-null.
            /// </summary>
            internal void RemoveEditor()
            {
                host.Controls.Remove(orderControl);
                orderControl.Dispose();
            }

            internal void OnSubmitCompleted(Task task)
            {
                // Reports submittedMultiLeg rather than multiLegRequest, so a cancelled or
                // rejected edit passes null together with succeeded = false.
                completed?.Invoke(succeeded, submittedMultiLeg, orderId, errorMessage);
            }
        }
    }
}
