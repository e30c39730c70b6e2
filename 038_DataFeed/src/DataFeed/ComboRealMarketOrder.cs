/*
 * Models a combo order made of several leg OrderRequest objects held in m_legs, keyed by request
 * ID. Legs are added with AddLeg, checked with PreviewOrder and sent one by one through
 * PlaceRealMarket. PlaceRealMarket finds each leg's IDataFeed from its symbol selection and
 * subscribes to the events of the single order that results. Leg status and ID changes come back
 * through OnLegStatusChanged and OnLegOrderIDChanged, which recompute the combo's status and fill
 * figures from the placed leg orders and apply them through the Status setter. Once the combo
 * stops pending, the setter raises events and then either cancels OCO partner orders after a fill
 * or detaches from them.
 */
using calneVo;
using zalneBex;
using beeNetwork;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DataFeed
{
    public partial class ComboRealMarketOrder : RealMarketOrder
    {
        /// <summary>
        /// Legs keyed by OrderRequest.ID. Most loops here skip null values. A leg counts as placed
        /// only once SingleRealMarketOrder.GetByOrderRequest finds a single order for its request,
        /// and unplaced legs are ignored by the status and fill calculations.
        /// </summary>
        private ConcurrentDictionary<Guid, OrderRequest> m_legs;

        /// <summary>
        /// Pending when at least one placed leg's single order is pending. Legs with no placed
        /// order are ignored, so a combo with none placed reports false. Any exception is logged
        /// and also reported as not pending.
        /// </summary>
        public override bool IsPending
        {
            get
            {
                try
                {
                    foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
                    {
                        if (comboLeg.Value == null)
                            continue;

                        SingleRealMarketOrder order = SingleRealMarketOrder.GetByOrderRequest(comboLeg.Value) as SingleRealMarketOrder;
                        if (order == null)
                            continue;

                        if (order.IsPending)
                            return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('\u0388', 913), ex, '\u017C', 343);
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads are recomputed from the legs each time. Writes store m_status and drive the
        /// follow-up steps below. ComputeStatus falls back to m_status only when no leg has a
        /// placed order.
        /// </summary>
        public override OrderStatus Status
        {
            get
            {
                return ComputeStatus();
            }
            set
            {
                // Setting the stored value again does nothing, so repeated leg callbacks with an
                // unchanged combo status raise no duplicate events.
                if (value == base.m_status)
                {
                    return;
                }
                m_status = value;
                // The status-changed event is raised through RunAfterDelay with 100 rather than
                // inline. The closure captures value, so the listener sees the status set here
                // even if m_status changes again before it runs.
                App.Charting.AssetChartSelectionForm.RunAfterDelay<Action>(100, new Action(delegate
                {
                    RealMarketOrderEvents events = Events;
                    if (events != null)
                    {
                        events.RaiseOrderStatusChanged(this, value);
                    }
                }), 701, 708);
                // While any leg is still pending the combo is not finished, so fill handling and
                // OCO cleanup wait for a later status change.
                if (IsPending)
                {
                    return;
                }
                // A filled quantity that is non-zero after AbsoluteValue counts as a fill. Filled
                // is raised, and the OCO partners are cancelled in a deferred call rather than
                // inside this setter.
                if (OpenInterestExport.AbsoluteValue(m_filledQuantity, 895, '\u031E') != 0)
                {
                    RealMarketOrderEvents events2 = Events;
                    if (events2 != null)
                    {
                        events2.RaiseFilled(this);
                    }
                    App.Charting.AssetChartSelectionForm.RunAfterDelay<Action>(1, new Action(delegate
                    {
                        CancelOcoOrders();
                    }), 865, 792);
                    return;
                }
                // Reaching this point means no leg is pending and nothing was filled. The bracket
                // orders are hidden and released, and the combo withdraws from its OCO group.
                if (m_bracketStopLossOrder != null)
                {
                    m_bracketStopLossOrder.Status = OrderStatus.Hidden;
                }
                if (m_bracketTakeProfitOrder != null)
                {
                    m_bracketTakeProfitOrder.Status = OrderStatus.Hidden;
                }
                m_bracketStopLossOrder = null;
                m_bracketTakeProfitOrder = null;
                // m_ocoIDs is copied before it is cleared, so the loop walks a stable snapshot.
                // Each partner found in m_notifications has this combo's ID removed from its own
                // OcoIDs, which breaks the link from both sides. Partners that are not registered
                // or are null are skipped.
                Dictionary<Guid, IDataFeed> dictionary = new Dictionary<Guid, IDataFeed>(m_ocoIDs);
                m_ocoIDs.Clear();
                foreach (KeyValuePair<Guid, IDataFeed> keyValuePair in dictionary)
                {
                    RealMarketOrder realMarketOrder;
                    if (!m_notifications.TryGetValue(keyValuePair.Key, out realMarketOrder))
                    {
                        continue;
                    }
                    if (realMarketOrder == null)
                    {
                        continue;
                    }
                    IDataFeed dataFeed;
                    realMarketOrder.OcoIDs.TryRemove(m_ID, out dataFeed);
                }
            }
        }

        /// <summary>
        /// Exposes the base PriceSide inside the assembly. GetOrderHeader reads it through this
        /// method.
        /// </summary>
        internal OrderPriceSide GetPriceSide()
        {
            return base.PriceSide;
        }

        internal void SetPriceSide(OrderPriceSide value)
        {
            base.PriceSide = value;
        }

        /// <summary>
        /// Combos report no smart-move or bracket support, and StartSmartMove and StartBrackets
        /// below are matching empty overrides.
        /// </summary>
        public virtual bool HasSmartMove
        {
            get
            {
                return false;
            }
        }

        public virtual bool HasBrackets
        {
            get
            {
                return false;
            }
        }

        public override OrdersFeatures Features
        {
            get
            {
                return OrdersFeatures.ComboOrders;
            }
        }

        /// <summary>
        /// The getter is true only when every non-null leg is confirmed, so it is also true for a
        /// combo with no legs. The setter pushes the same flag to each leg. PlaceRealMarket sets
        /// the flag to true on every leg it sends.
        /// </summary>
        public bool Confirmed
        {
            get
            {
                foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
                {
                    if (comboLeg.Value == null)
                        continue;

                    if (!comboLeg.Value.Confirmed)
                    {
                        return false;
                    }
                }
                return true;
            }
            set
            {
                foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
                {
                    if (comboLeg.Value == null)
                        continue;
                    comboLeg.Value.Confirmed = value;
                }
            }
        }

        /// <summary>
        /// Recomputed from the legs on every read; see ComputeOrderAmount.
        /// </summary>
        public override double OrderAmount
        {
            get
            {
                return ComputeOrderAmount();
            }
        }

        public virtual IChartSource Source
        {
            get
            {
                return base.ChartSource;
            }
            set
            {
                base.ChartSource = value;
            }
        }

        /// <summary>
        /// ConcurrentDictionary.Keys returns a snapshot, so the collection does not follow later
        /// AddLeg, RemoveLeg or ClearLegs calls.
        /// </summary>
        public virtual ICollection<Guid> LegsIDs
        {
            get
            {
                return m_legs.Keys;
            }
        }

        /// <summary>
        /// The combo registers itself in the shared m_notifications map under m_ID. Because GetSelf
        /// is the update function, any existing entry for that ID is replaced by this instance.
        /// m_filledPrice starts as NaN, meaning there is no fill price yet.
        /// </summary>
        public ComboRealMarketOrder(IChartSource source)
        {
            m_legs = new ConcurrentDictionary<Guid, OrderRequest>();
            ComboRealMarketOrder.m_notifications.AddOrUpdate(m_ID, this, new Func<Guid, RealMarketOrder, RealMarketOrder>(GetSelf));
            base.ChartSource = source;
            m_reqDateTime = OpenInterestDistribution.BuildTimestamp(401, 406);
            m_filledPrice = double.NaN;
        }

        /// <summary>
        /// A null request returns Guid.Empty. If a leg with the same ID already exists, the update
        /// lambda keeps the stored request, not the new one. GuidsDiffer then compares the stored
        /// request's ID with the incoming one to choose between Guid.Empty and the request ID.
        /// Exceptions are logged and also return Guid.Empty.
        /// </summary>
        public Guid AddLeg(OrderRequest request)
        {
            try
            {
                if (request == null)
                {
                    return Guid.Empty;
                }
                if (OpenInterestExport.ChartDataItem.GuidsDiffer(m_legs.AddOrUpdate(request.ID, request, (Guid arg1, OrderRequest arg2) => arg2).ID, request.ID, 704, '\u02B7'))
                {
                    return Guid.Empty;
                }
                return request.ID;
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('\u03AD', 948).Error(ex);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Returns false when the ID is not a leg. Removing a leg does not cancel any order already
        /// placed for it.
        /// </summary>
        public bool RemoveLeg(Guid orderRequestID)
        {
            try
            {
                OrderRequest request;
                return m_legs.TryRemove(orderRequestID, out request);
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('\u011B', 258), ex, '\u00F7', 220);
                return false;
            }
        }

        /// <summary>
        /// True after the legs are emptied; false only if m_legs is null or Clear throws. As with
        /// RemoveLeg, leg orders already placed are left untouched.
        /// </summary>
        public bool ClearLegs()
        {
            try
            {
                if (m_legs == null)
                {
                    return false;
                }
                m_legs.Clear();
                return true;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('\u001E', 7), ex, '\u0287', 684);
                return false;
            }
        }

        /// <summary>
        /// errors is replaced by a new list if null and cleared otherwise, so on return it holds
        /// only this attempt's messages. When askConfirm is true, ConfirmOrderAndDisableFeeds may
        /// also change askConfirm through the ref. A refusal adds one message and sends nothing.
        /// </summary>
        public bool PlaceRealMarket(ref List<string> errors, ref bool askConfirm)
        {
            if (errors == null)
            {
                errors = new List<string>();
            }
            if (errors != null)
            {
                errors.Clear();
            }
            try
            {
                if (askConfirm)
                {
                    if (!App.Charting.RealMarketOrderForm.ConfirmOrderAndDisableFeeds(this, GetRequestPrice(), ref askConfirm))
                    {
                        errors.Add(App.Charting.SingleAssetChartSource.DecodeString(2, 495259127, null));
                        return false;
                    }
                }
                bool flag = true;
                // The legs are copied so that both passes see the same set even if AddLeg or
                // RemoveLeg runs at the same time.
                Dictionary<Guid, OrderRequest> legs = new Dictionary<Guid, OrderRequest>(m_legs);
                // The first pass marks each leg confirmed and checks that every leg resolves to a
                // data feed. Any missing feed stops the whole call before a single order is sent.
                foreach (KeyValuePair<Guid, OrderRequest> comboLeg in legs)
                {
                    OrderRequest orderRequest = comboLeg.Value;
                    if (orderRequest == null)
                        continue;

                    orderRequest.Confirmed = true;

                    if (AvailableDataFeeds.GetBySymbolSelection(orderRequest.SymbolSelection) == null)
                    {
                        errors.Add(FrmSelectDatafeedMultiple.ResolveString(2139520003, typeof(App.Charting.AccountDetailsForm.KeySelectorCache), 2, null));
                        flag = false;
                    }
                }
                if (!flag)
                {
                    return false;
                }
                // The second pass previews and then places each leg in turn. A failing leg only
                // sets flag to false and the loop moves on, so the method can return false after
                // some legs were already placed. A rejection text already in errors is not added
                // again.
                foreach (KeyValuePair<Guid, OrderRequest> comboLeg in legs)
                {
                    OrderRequest orderRequest = comboLeg.Value;
                    if (orderRequest == null)
                        continue;

                    IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(orderRequest.SymbolSelection);
                    if (dataFeed == null)
                        continue;

                    string text;
                    if (!dataFeed.PreviewOrder(orderRequest, out text, false, ref errors))
                    {
                        string rejectedOrderRequestPreview = StrategyOrderParameters.IsStringNullOrEmpty<string>(text, '\u035E', 772)
                            ? ctlInfoFutureBlock.DecryptString(null, 6, 10L, 594685796)
                            : text;
                        if (errors != null && !errors.Contains(rejectedOrderRequestPreview))
                        {
                            errors.Add(rejectedOrderRequestPreview);
                        }
                        flag = false;
                        continue;
                    }

                    Guid guid;
                    if (!dataFeed.PlaceOrder(orderRequest, out guid, out text))
                    {
                        string rejectedOrderRequestStatus = StrategyOrderParameters.IsStringNullOrEmpty<string>(text, '\u035F', 773)
                            ? ctlInfoFutureBlock.DecryptString(null, 3, 8L, 594685793)
                            : text;
                        if (errors != null && !errors.Contains(rejectedOrderRequestStatus))
                        {
                            errors.Add(rejectedOrderRequestStatus);
                        }
                        flag = false;
                        continue;
                    }

                    // The placed single order is looked up by the returned ID, and its status and
                    // ID events are wired to this combo. This is how leg updates reach
                    // OnLegStatusChanged and OnLegOrderIDChanged. If the lookup fails, that leg
                    // sends no updates back.
                    SingleRealMarketOrder singleOrderRequest = RealMarketOrder.GetByID(guid) as SingleRealMarketOrder;
                    if (singleOrderRequest == null)
                    {
                        continue;
                    }
                    if (singleOrderRequest.Events != null)
                    {
                        singleOrderRequest.Events.OnOrderStatusChanged += OnLegStatusChanged;
                        singleOrderRequest.Events.OnOrderIDChanged += OnLegOrderIDChanged;
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('Y', 64), ex, '\u010A', 289);
                errors.Add(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// errors is created if null but, unlike in PlaceRealMarket, not cleared, so messages are
        /// added to whatever the caller passed. Every leg with a placed order gets a cancel request
        /// whether or not it is pending. Failures are recorded and the loop continues; the result
        /// is false if any leg failed.
        /// </summary>
        public bool CancelPendingOrders(ref List<string> errors)
        {
            if (errors == null)
            {
                errors = new List<string>();
            }
            try
            {
                bool flag = true;
                foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
                {
                    if (comboLeg.Value == null)
                        continue;
                    SingleRealMarketOrder order = SingleRealMarketOrder.GetByOrderRequest(comboLeg.Value) as SingleRealMarketOrder;
                    if (order == null)
                    {
                        continue;
                    }
                    IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(comboLeg.Value.SymbolSelection);
                    if (dataFeed == null)
                    {
                        errors.Add(OpenInterestByExpiry.ChartDataItem.ResolveString(1, 1632378293, null, 3));
                        flag = false;
                        continue;
                    }
                    string text;
                    if (dataFeed.CancelOrder(order.ID, out text))
                    {
                        continue;
                    }
                    string message = StrategyOrderParameters.IsStringNullOrEmpty<string>(text, '\u00CA', 144)
                        ? ctlInfoFutureBlock.DecryptString(null, 6, 11L, 594685796)
                        : text;
                    errors.Add(global::ControlHelper.FormatText<object, string>(App.Charting.ChartPriceEditor.ResolveAssemblyString(7, null, null, 1947108314), message, '\u0097', 235));
                    flag = false;
                }

                return flag;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('\u035F', 838), ex, '\u030E', 805);
                errors.Add(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Lists the IDs of the single orders placed for the legs and skips unplaced legs. An empty
        /// list means none were placed, while null means an exception was logged.
        /// </summary>
        public List<Guid> GetRealMarketOrdersID()
        {
            try
            {
                List<Guid> list = new List<Guid>();
                foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
                {
                    if (comboLeg.Value == null)
                        continue;

                    SingleRealMarketOrder order = SingleRealMarketOrder.GetByOrderRequest(comboLeg.Value) as SingleRealMarketOrder;
                    if (order != null)
                    {
                        list.Add(order.ID);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('\u02F1', 744), ex, 'O', 100);
                return null;
            }
        }

        /// <summary>
        /// Returns the leg stored under the request ID, or null when the ID is absent or an
        /// exception was logged.
        /// </summary>
        public OrderRequest GetOrderRequestByID(Guid orderRequestID)
        {
            try
            {
                OrderRequest request;
                if (m_legs.TryGetValue(orderRequestID, out request))
                    return request;
                return null;
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('\u001E', 7), ex, '\u01FB', 464);
                return null;
            }
        }

        /// <summary>
        /// Both lists are created if null and then cleared, and each leg is previewed with its data
        /// feed. Unlike PlaceRealMarket, this stops at the first problem: a missing symbol
        /// selection, a missing feed or a rejected preview adds one error and returns false. A
        /// combo with no legs returns true. An exception is logged and returns false without adding
        /// an error.
        /// </summary>
        public bool PreviewOrder(ref List<string> errors, ref List<string> messages)
        {
            if (errors == null)
            {
                errors = new List<string>();
            }
            if (messages == null)
            {
                messages = new List<string>();
            }
            if (errors != null)
            {
                errors.Clear();
            }
            if (messages != null)
            {
                messages.Clear();
            }
            try
            {
                foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
                {
                    if (comboLeg.Value == null)
                        continue;
                    if (comboLeg.Value.SymbolSelection == null)
                    {
                        errors.Add(FrmSelectDatafeedMultiple.ResolveString(2139520064, typeof(CtlHistoryParameters), 5, null));
                        return false;
                    }
                    IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(comboLeg.Value.SymbolSelection);
                    if (dataFeed == null)
                    {
                        errors.Add(global::ControlHelper.FormatText<object, string>(OpenInterestByExpiry.ChartDataItem.ResolveString(14, 1632378190, null, 7), comboLeg.Value.SymbolSelection.Name, '\u0391', 1005));
                        return false;
                    }
                    string rejectedOrderRequestPreview;
                    // Each leg gets its own message list, and its preview messages are added to
                    // messages after the call, on success and on rejection alike.
                    List<string> messagesFromPreview = new List<string>();
                    if (dataFeed.PreviewOrder(comboLeg.Value, out rejectedOrderRequestPreview, false, ref messagesFromPreview))
                    {
                        messages.AddRange(messagesFromPreview);
                        continue;
                    }
                    if (StrategyOrderParameters.IsStringNullOrEmpty<string>(rejectedOrderRequestPreview, '\u00B0', 234))
                    {
                        rejectedOrderRequestPreview = ctlInfoFutureBlock.DecryptString(null, 2, 1L, 594685792);
                    }
                    errors.Add(rejectedOrderRequestPreview);
                    messages.AddRange(messagesFromPreview);
                    return false;
                }
            }
            catch (Exception ex)
            {
                OrderBracketsInfo.GetMainLogger('\u0191', 392).Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handles leg status events by recomputing the combo status and filled quantity from all
        /// legs. Filled time and price change only when the quantity moved by more than
        /// double.Epsilon, and the price only when the new quantity is non-zero. Status is assigned
        /// last so the setter decides whether events, fill handling or OCO cleanup follow.
        /// </summary>
        private void OnLegStatusChanged(RealMarketOrderEvents sender, RealMarketOrder rmOrder, OrderStatus orderStatus)
        {
            OrderStatus newStatus = ComputeStatus();
            double qty = ComputeFilledQuantity();
            if (OpenInterestExport.AbsoluteValue(qty - m_filledQuantity, 809, '\u0348') > double.Epsilon)
            {
                m_filledQuantity = qty;
                m_filledDateTime = OpenInterestDistribution.BuildTimestamp(338, 341);
                if (OpenInterestExport.AbsoluteValue(qty, 666, '\u02FB') > double.Epsilon)
                {
                    m_filledPrice = ComputeFilledPrice();
                }
            }
            Status = newStatus;
        }

        /// <summary>
        /// Handles a change of a leg's order ID. The old and new single orders must both exist with
        /// requests, and the old request must be a leg. The leg is then re-keyed from the old
        /// request ID to the new order's request, so later lookups by request find the new order.
        /// </summary>
        private void OnLegOrderIDChanged(Guid oldID, Guid newID)
        {
            SingleRealMarketOrder oldLegOrder = RealMarketOrder.GetByID(oldID) as SingleRealMarketOrder;
            if (oldLegOrder == null)
                return;
            if (oldLegOrder.Request == null)
                return;
            SingleRealMarketOrder newLegOrder = RealMarketOrder.GetByID(newID) as SingleRealMarketOrder;
            if (newLegOrder == null)
                return;
            if (newLegOrder.Request == null)
                return;
            if (!m_legs.ContainsKey(oldLegOrder.Request.ID))
                return;
            OrderRequest orderRequest;
            m_legs.TryRemove(oldLegOrder.Request.ID, out orderRequest);
            m_legs.AddOrUpdate(newLegOrder.Request.ID, newLegOrder.Request, (Guid key, OrderRequest existing) => newLegOrder.Request);
        }

        /// <summary>
        /// Each placed leg adds its string form followed by a line break. The loop ends at the
        /// first leg that has no single order, so any later legs are left out.
        /// </summary>
        public override string ToString()
        {
            StringBuilder orderResult = new StringBuilder();
            foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
            {
                RealMarketOrder order = SingleRealMarketOrder.GetByOrderRequest(comboLeg.Value);
                if (!(order is SingleRealMarketOrder))
                {
                    break;
                }
                orderResult.AppendLine(OpenInterestByExpiry.ChartDataItem.ConvertToString<object>(order, 693, 734));
                orderResult.AppendLine(DataFeed.Resources.ctlOrderManager.BuildLineBreakText(944, 901));
            }

            return orderResult.ToString();
        }

        /// <summary>
        /// Unlike ToString, legs without a placed order are skipped and the loop goes on with the
        /// rest.
        /// </summary>
        public override string GetPrettyOrderString()
        {
            StringBuilder orderResult = new StringBuilder();
            foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
            {
                SingleRealMarketOrder order = SingleRealMarketOrder.GetByOrderRequest(comboLeg.Value) as SingleRealMarketOrder;
                if (order == null)
                {
                    continue;
                }
                orderResult.AppendLine(order.GetPrettyOrderString());
                orderResult.AppendLine(DataFeed.Resources.ctlOrderManager.BuildLineBreakText(845, 888));
            }

            return orderResult.ToString();
        }

        /// <summary>
        /// The header text depends on the price side and IsLong. There are four texts for the lower
        /// and higher sides in long and short form, and one default for any other side. Errors are
        /// logged and give an empty string.
        /// </summary>
        public override string GetOrderHeader()
        {
            object orderHeader;
            try
            {
                OrderPriceSide side;
                side = GetPriceSide();
                switch (side)
                {
                    case OrderPriceSide.OrderPriceLowerThanAssetPrice:
                        orderHeader = IsLong ? App.Charting.SingleAssetSettingsControl.DecodeString(1176217028, 8, '2', 1) : App.Charting.ChartPriceEditor.ResolveResourceString(1, 989108766, 6);
                        break;
                    case OrderPriceSide.OrderPriceHigherThanAssetPrice:
                        orderHeader = IsLong ? App.Charting.SingleAssetSettingsControl.DecodeString(1176217038, 2, '\u009D', 13) : App.Charting.ChartPriceEditor.ResolveResourceString(25, 989108765, 5);
                        break;
                    default:
                        orderHeader = OpenInterestByStrike.ChartDataItem.ResolveLookupString(2, 0, 2081051422, 4);
                        break;
                }
            }
            catch (Exception ex)
            {
                OpenInterestExport.LogError<Exception, Logger>(OrderBracketsInfo.GetMainLogger('\u01FA', 483), ex, '\u035D', 886);
                orderHeader = string.Empty;
            }

            return (orderHeader as string);
        }

        /// <summary>
        /// The quantity and per-leg coefficients come from BuildMultiLegSymbol, and a null symbol
        /// or a quantity rejected by ValidatePrice gives null. The order type starts as MARKET,
        /// becomes LIMIT when m_reqPrice is set, and becomes STOP when m_reqTrigger is set. STOP
        /// wins over LIMIT but leaves LimitPrice in place, so a price of 10 and a trigger of 12
        /// give STOP with LimitPrice 10 and StopPrice 12.
        /// </summary>
        public MultiLegOrderRequest GetMultiLegOrderRequest()
        {
            double legsQty;
            object comboType = BuildMultiLegSymbol(out legsQty);
            if (!(comboType is MultiLegSymbol))
            {
                return null;
            }
            if (!global::ControlHelper.ValidatePrice(legsQty, 416, 459))
            {
                return null;
            }
            // Quantity is taken through AbsoluteValue, and the side comes from GetSign of the same
            // number: a positive sign gives Buy, anything else Sell.
            MultiLegOrderRequest request = new MultiLegOrderRequest
            {
                MultiLeg = (MultiLegSymbol)comboType,
                Quantity = OpenInterestExport.AbsoluteValue(legsQty, 955, '\u03DA'),
                Side = (OpenInterestExport.ChartDataItem.GetSign(legsQty, 1013, 902) > 0 ? Side.Buy : Side.Sell)
            };
            request.GenericOrderType = OrderType.MARKET;
            if (m_reqPrice.HasValue)
            {
                request.GenericOrderType = OrderType.LIMIT;
                request.LimitPrice = m_reqPrice.Value;
            }
            if (!m_reqTrigger.HasValue)
            {
                return request;
            }
            request.GenericOrderType = OrderType.STOP;
            request.StopPrice = m_reqTrigger.Value;
            return request;
        }

        /// <summary>
        /// Cancels the other orders in this combo's OCO group. The set is copied and cleared first,
        /// so each partner is handled at most once even if this runs again. Empty IDs, this combo's
        /// own ID and partners not found in m_notifications are skipped.
        /// </summary>
        private void CancelOcoOrders()
        {
            Dictionary<Guid, IDataFeed> dictionary = new Dictionary<Guid, IDataFeed>(m_ocoIDs);
            m_ocoIDs.Clear();
            List<string> errors = new List<string>();
            foreach (KeyValuePair<Guid, IDataFeed> keyValuePair in dictionary)
            {
                if (DataFeed.Resources.Forms.Book.GuidsEqual(keyValuePair.Key, Guid.Empty, '(', 2))
                {
                    continue;
                }
                if (DataFeed.Resources.Forms.Book.GuidsEqual(keyValuePair.Key, m_ID, '\u0326', 780))
                {
                    continue;
                }
                RealMarketOrder realMarketOrder;
                if (!m_notifications.TryGetValue(keyValuePair.Key, out realMarketOrder))
                {
                    realMarketOrder = null;
                }
                if (realMarketOrder == null)
                {
                    continue;
                }
                // A partner that is no longer pending is only logged with its ID and status, not
                // cancelled.
                if (!realMarketOrder.IsPending)
                {
                    App.Charting.ChartSourceAssetsSettingsPanel.LogInfoMessage<object, Logger, string, object>(OrderBracketsInfo.GetMainLogger('\u00F4', 237), App.Charting.ChartPriceEditor.ResolveAssemblyString(7, null, null, 1947108270), realMarketOrder.ID.ToString(), realMarketOrder.Status.ToString(), '\u03B9', '\u038C');
                    continue;
                }

                string text = string.Empty;
                // Combo partners cancel all their legs through CancelPendingOrders and share the
                // same errors list. Single orders are cancelled through the data feed found from
                // their symbol, not through the IDataFeed stored in m_ocoIDs.
                ComboRealMarketOrder comboOrder = realMarketOrder as ComboRealMarketOrder;
                if (comboOrder != null)
                {
                    if (!comboOrder.CancelPendingOrders(ref errors))
                    {
                        DataFeed.Selections.FrmSplitAmount.LogErrorFormat<Logger, object, string>(OrderBracketsInfo.GetMainLogger('\u0268', 625), App.Charting.ChartPriceEditor.ResolveResourceString(8, 989108757, 5), realMarketOrder.ID.ToString(), '{', 0);
                    }
                    continue;
                }

                SingleRealMarketOrder rmOrder = realMarketOrder as SingleRealMarketOrder;
                if (rmOrder == null)
                {
                    continue;
                }
                if (rmOrder.Symbol == null)
                {
                    errors.Add(global::ControlHelper.FormatText<object, string>(App.Charting.SingleAssetSettingsControl.DecodeString(1176217041, 2, '\u0089', 11), rmOrder.ID.ToString(), '\u036E', 786));
                    continue;
                }
                IDataFeed dataFeed = AvailableDataFeeds.GetBySymbolSelection(rmOrder.Symbol);
                if (dataFeed == null)
                {
                    errors.Add(global::ControlHelper.FormatText<object, string>(ctlInfoFutureBlock.DecryptString(null, 4, 3L, 594684968), rmOrder.ID.ToString(), '\u025A', 550));
                    continue;
                }
                if (!dataFeed.CancelOrder(rmOrder.ID, out text))
                {
                    if (!StrategyOrderParameters.IsStringNullOrEmpty<string>(text, '\u021F', 581))
                    {
                        errors.Add(text);
                    }
                    OrderBracketsInfo.GetMainLogger('\u0218', 513).ErrorFormat(App.Charting.ChartPriceEditor.ResolveResourceString(29, 989108924, 7), text);
                }
            }

            // All collected errors are shown in one error dialog, joined by new lines. Nothing is
            // shown when every cancel succeeded.
            if (errors.Count > 0)
            {
                string fullErrorMessage = string.Format(DataFeed.Resources.BaseOrderManager.OrderCancelText(), string.Join(Environment.NewLine, errors));
                beeUI.beeDialogs.ShowTaskError(DataFeed.Resources.BaseOrderManager.OrderRejectText(), fullErrorMessage, false, null);
            }
        }

        public override void StartBrackets()
        {
        }

        public override void StartSmartMove()
        {
        }

        /// <summary>
        /// Sums a signed value for each leg, with buy sides positive and every other side negative.
        /// A placed leg uses its single order's OrderAmount. Otherwise the leg's own price is used,
        /// falling back to the snapshot tick's last price and then its bid/ask average; the leg is
        /// skipped if no price passes ValidatePrice. Example: buy 2 at 50 with PointValue 10 and
        /// LotSize 1 gives 1000, sell 1 at 40 on the same symbol gives -400, and the total is 600.
        /// </summary>
        private double ComputeOrderAmount()
        {
            double total = 0;
            foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
            {
                OrderRequest order = comboLeg.Value;
                if (order == null)
                    continue;
                if (order.SymbolSelection == null)
                {
                    continue;
                }
                int sideFactor = (order.Side == Side.Buy || order.Side == Side.BuyIntraday || order.Side == Side.BuyOvernight) ? 1 : -1;
                SingleRealMarketOrder rt = SingleRealMarketOrder.GetByOrderRequest(order) as SingleRealMarketOrder;
                if (rt != null)
                {
                    total += sideFactor * rt.OrderAmount;
                    continue;
                }
                double price = order.GetOrderPrice();
                if (!global::ControlHelper.ValidatePrice(price, 31, 116))
                {
                    Tick snapshotTick = TickCache.GetCurrentSnapshot(order.SymbolSelection);
                    if (snapshotTick != null)
                    {
                        price = snapshotTick.TryGetLast();
                        if (!global::ControlHelper.ValidatePrice(price, 701, 726))
                        {
                            price = snapshotTick.TryGetBidAskAverage();
                        }
                    }
                    if (!global::ControlHelper.ValidatePrice(price, 643, 744))
                    {
                        continue;
                    }
                }
                double legAmount = price * order.Quantity * sideFactor * order.SymbolSelection.PointValue * order.SymbolSelection.LotSize;
                total += legAmount;
            }

            return total;
        }

        /// <summary>
        /// The list fixes an order of statuses, from Hidden at index 0 to NoExec at index 7. The
        /// index starts at 7 and is folded with each placed leg's index through MinOf, and the
        /// entry at the result becomes the combo status. Only NoExec legs add rejection reasons.
        /// </summary>
        private OrderStatus ComputeStatus()
        {
            List<OrderStatus> orderStatusList = new List<OrderStatus>(new OrderStatus[]
            {
                OrderStatus.Hidden,
                OrderStatus.InBasket,
                OrderStatus.InBook,
                OrderStatus.Partial,
                OrderStatus.PartialAndConcluded,
                OrderStatus.Filled,
                OrderStatus.Cancelled,
                OrderStatus.NoExec
            });
            int finalStatusIndex = orderStatusList.Count - 1;
            List<string> rejectedReasons = new List<string>();
            bool hasLegOrders = false;
            foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
            {
                OrderRequest orderRequest = comboLeg.Value;
                if (orderRequest == null)
                {
                    continue;
                }
                SingleRealMarketOrder order = SingleRealMarketOrder.GetByOrderRequest(orderRequest) as SingleRealMarketOrder;
                if (order == null)
                {
                    continue;
                }
                hasLegOrders = true;
                OrderStatus legStatus = order.Status;
                int orderStatusIndex = orderStatusList.IndexOf(legStatus);
                finalStatusIndex = ChartMarketOrderParameters.MinOf(finalStatusIndex, orderStatusIndex, '\u0353', 804);
                if (legStatus != OrderStatus.NoExec)
                {
                    continue;
                }
                string rejectedReason = order.RejectedReason;
                if (!StrategyOrderParameters.IsStringNullOrEmpty<string>(rejectedReason, '\u010C', 342))
                {
                    rejectedReasons.Add(rejectedReason);
                }
            }

            // With no placed legs, the stored status is returned unchanged.
            if (!hasLegOrders)
            {
                return m_status;
            }

            OrderStatus finalOrderStatus = orderStatusList[finalStatusIndex];
            // Partial, PartialAndConcluded and Filled refresh the fill fields from the legs.
            // NoExec resets them to no fill and joins the collected reasons into m_rejectedReason,
            // one per line. Other statuses leave the fields alone. This runs on every Status read.
            switch (finalOrderStatus)
            {
                case OrderStatus.Partial:
                case OrderStatus.PartialAndConcluded:
                case OrderStatus.Filled:
                    m_filledQuantity = ComputeFilledQuantity();
                    m_filledPrice = ComputeFilledPrice();
                    m_filledDateTime = OpenInterestDistribution.BuildTimestamp(903, 896);
                    break;
                case OrderStatus.NoExec:
                    m_filledDateTime = DateTime.MinValue;
                    m_filledQuantity = 0.0;
                    m_filledPrice = double.NaN;
                    m_rejectedReason = string.Join(Environment.NewLine, rejectedReasons);
                    break;
            }
            return finalOrderStatus;
        }

        /// <summary>
        /// Sums FilledPrice × FilledQuantity × PointValue × LotSize for each filled leg, buy legs
        /// positive and others negative. The sum is multiplied by +1 for a long combo or -1
        /// otherwise and divided by the combo filled quantity. Example: a long combo filled 1, with
        /// a buy leg filled 1 at 100 and a sell leg filled 1 at 90, all multipliers 1, gives (100 −
        /// 90) × 1 / 1 = 10. A zero combo fill returns 0.
        /// </summary>
        private double ComputeFilledPrice()
        {
            double filledQuantity = ComputeFilledQuantity();
            if (OpenInterestExport.AbsoluteValue(filledQuantity, 689, '\u02D0') < double.Epsilon)
            {
                return 0.0;
            }
            double totalAmount = 0.0;
            foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
            {
                OrderRequest orderRequest = comboLeg.Value;
                if (orderRequest == null)
                {
                    continue;
                }
                SingleRealMarketOrder order = SingleRealMarketOrder.GetByOrderRequest(orderRequest) as SingleRealMarketOrder;
                if (order == null)
                {
                    continue;
                }
                if (order.Symbol == null)
                {
                    continue;
                }
                if (order.FilledQuantity == 0)
                {
                    continue;
                }
                int sideFactor = (orderRequest.Side == Side.Buy || orderRequest.Side == Side.BuyIntraday || orderRequest.Side == Side.BuyOvernight) ? 1 : -1;
                totalAmount += order.FilledPrice * sideFactor * order.FilledQuantity * order.Symbol.PointValue * order.Symbol.LotSize;
            }

            int rc;
            if (IsLong == false)
                rc = -1;
            else
                rc = 1;
            return totalAmount * rc / filledQuantity;
        }

        /// <summary>
        /// Each leg's fill is scaled back to combo units by dividing it by the leg's ratio to the
        /// combo RequestQuantity. With a combo request of 2 and a leg request of 4, the multiplier
        /// is 2, so a leg fill of 2 counts as 1. The per-leg values are folded through RoundToTick,
        /// starting from NaN. A zero combo request, or no leg with both a fill and a request, gives
        /// 0.
        /// </summary>
        private double ComputeFilledQuantity()
        {
            if (RequestQuantity == 0)
            {
                return 0.0;
            }
            double mainFilledRatio;
            mainFilledRatio = double.NaN;
            foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
            {
                if (comboLeg.Value == null)
                {
                    continue;
                }
                SingleRealMarketOrder order = SingleRealMarketOrder.GetByOrderRequest(comboLeg.Value) as SingleRealMarketOrder;
                if (order == null)
                {
                    continue;
                }
                if (OpenInterestExport.AbsoluteValue(order.FilledQuantity, 344, '\u0139') < double.Epsilon)
                {
                    continue;
                }
                if (OpenInterestExport.AbsoluteValue(order.RequestQuantity, 501, '\u0194') < double.Epsilon)
                {
                    continue;
                }
                double orderMultiplier = order.RequestQuantity / RequestQuantity;
                double filledLegRatio = order.FilledQuantity / orderMultiplier;
                mainFilledRatio = ChartOrderParameters.RoundToTick(mainFilledRatio, filledLegRatio, 820, '\u0342');
            }

            if (double.IsNaN(mainFilledRatio))
            {
                return 0.0;
            }
            return mainFilledRatio;
        }

        /// <summary>
        /// Builds the combo's per-leg ratios. Absolute leg quantities that pass ValidatePrice are
        /// sorted and folded with ComputeCommonDivisor into one base quantity, which is returned
        /// through qty. The fold also uses a block size combined across legs through
        /// ComputeMaximum. Each leg's coefficient is its SideQuantity divided by that base, so if
        /// the fold gives 2 for side quantities 2 and -4, the coefficients are 1 and -2. With no
        /// usable leg the result is null and qty is 0.
        /// </summary>
        private MultiLegSymbol BuildMultiLegSymbol(out double qty)
        {
            qty = 0;
            int blockSize = 0;
            if (m_legs == null)
            {
                return null;
            }
            List<double> quantityList = new List<double>();
            foreach (KeyValuePair<Guid, OrderRequest> comboLeg in m_legs)
            {
                if (comboLeg.Value == null)
                    continue;
                if (comboLeg.Value.SymbolSelection == null)
                {
                    continue;
                }
                if (!global::ControlHelper.ValidatePrice(comboLeg.Value.Quantity, 769, 874))
                {
                    continue;
                }
                quantityList.Add(OpenInterestExport.AbsoluteValue(comboLeg.Value.Quantity, 70, '\''));
                blockSize = ExchangeSessionsCollection.ComputeMaximum(MultiLegOrderRequest.ResolveDecimalDigits(comboLeg.Value.SymbolSelection.OrdersQuantityBlockSize, 248, 235), blockSize, 259, 262);
            }

            if (quantityList.Count < 1)
            {
                return null;
            }
            if (quantityList.Count > 1)
            {
                quantityList.Sort();
            }
            double calcAbsQty = quantityList[0];
            for (int n = 1; n < quantityList.Count; n++)
            {
                calcAbsQty = IChartSource.ComputeCommonDivisor(calcAbsQty, quantityList[n], blockSize, 983, '\u03AB');
            }

            MultiLegSymbol legQuantity = new MultiLegSymbol();
            foreach (KeyValuePair<Guid, OrderRequest> comboLeg2 in m_legs)
            {
                if (comboLeg2.Value == null)
                {
                    continue;
                }
                if (comboLeg2.Value.SymbolSelection == null)
                {
                    continue;
                }
                if (!global::ControlHelper.ValidatePrice(comboLeg2.Value.Quantity, 361, 258))
                {
                    continue;
                }
                double calcCoefficent = comboLeg2.Value.SideQuantity / calcAbsQty;
                legQuantity.AddOrUpdate(comboLeg2.Value.SymbolSelection, calcCoefficent, (SymbolSelection symbol, double existing) => calcCoefficent);
            }

            qty = calcAbsQty;
            return legQuantity;
        }

        /// <summary>
        /// Update callback for m_notifications.AddOrUpdate in the constructor. It ignores the
        /// stored value, so the entry always becomes this instance.
        /// </summary>
        private RealMarketOrder GetSelf(Guid key, RealMarketOrder value)
        {
            return this;
        }
    }
}
