/*
 * Checks a multi-leg order before it is placed. PreviewOrder validates the request, turns each leg
 * into an OrderLeg with a signed amount and an open/close flag taken from any open position, and
 * posts one pre-check body to preCheckMultiLegSubUrl through restClient. The parsed response is
 * stored on the MarketOrderDraft. The result is the response's IsOK, or false with Error set at
 * the first failed step.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using static System.Windows.Forms.LinkLabel;
using SaxoBank.Resources;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;
using WebSocketSharp;
using System.Net.NetworkInformation;
using System.Net.Http;
using DevComponents.DotNetBar;
using System.Data.SQLite;
using System.IO;
using System.Net.Http.Headers;
using calneVo;
using RestSharp.Serializers;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace SaxoBank
{
    public partial class SaxoBank : DataFeed.IDataFeed
    {
        /// <summary>
        /// Every failure path sets Error to a message and returns false. Only a response that
        /// passes every check reaches the final return, and there the result is whatever the broker
        /// reports in IsOK.
        /// </summary>
        public bool PreviewOrder(DataFeed.MultiLegOrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            // Error starts empty, so a true result always leaves it empty.
            Error = string.Empty;

            try
            {
                // The request must be a MarketOrderDraft, because the pre-check response is
                // written back onto this draft near the end.
                var orderDraft = Request as MarketOrderDraft;
                if (orderDraft == null)
                {
                    Error = global::SaxoBank.Resources.SaxoBank.LocalizedText35();
                    return false;
                }

                if (restClient == null)
                {
                    Error = global::SaxoBank.Resources.SaxoBank.LocalizedText19();
                    return false;
                }

                // A request with no legs at all is rejected before any leg is inspected.
                if (Request.MultiLeg == null || !(Request.MultiLeg.Count >= 1))
                {
                    Error = global::SaxoBank.Resources.SaxoBank.LocalizedText30();
                    return false;
                }

                // The account key comes from GetDistinctBrokerParameter, and an empty result stops
                // the check before any request is built.
                var accountKey = GetDistinctBrokerParameter(Request);
                if (string.IsNullOrEmpty(accountKey))
                {
                    Error = global::SaxoBank.Resources.SaxoBank.LocalizedText23();
                    return false;
                }

                decimal quantity;

                // The order quantity is given a sign from the side. Buy, BuyToOpen and BuyToClose
                // are positive, and every other side is negative, whatever the sign of
                // Request.Quantity. For example, Quantity -5 with Buy gives 5, and with Sell gives
                // -5.
                if (Request.Side == DataFeed.Side.Buy || Request.Side == DataFeed.Side.BuyToOpen || Request.Side == DataFeed.Side.BuyToClose)
                    quantity = (decimal)(1 * Math.Abs(Request.Quantity));
                else
                    quantity = (decimal)(-1 * Math.Abs(Request.Quantity));


                // The legs keep the order of Request.MultiLeg. The first invalid item aborts the
                // whole check.
                List<OrderLeg> orderLegs = new List<OrderLeg>();

                foreach (var item in Request.MultiLeg)
                {
                    if (item.Key == null || !App.Streaming.AccountDetailsPanel.IsValidPrice(item.Value, 855, 872))
                    {
                        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText26();
                        return false;
                    }

                    if (string.IsNullOrEmpty(item.Key.SecurityType))
                    {
                        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText26();
                        return false;
                    }

                    if (string.IsNullOrEmpty(item.Key.LocalSymbol))
                    {
                        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText26();
                        return false;
                    }

                    var assetType = App.Streaming.ComboBoxHelper.GetSaxoAssetType(item.Key.SecurityType);
                    long uic = -1;

                    // TryParse leaves uic at 0 when parsing fails, so it is reset to -1. Either
                    // value is rejected by the check below.
                    if (!long.TryParse(item.Key.LocalSymbol, out uic))
                    {
                        uic = -1;
                    }

                    // A leg is rejected if its security type maps to no Saxo asset type, or if
                    // LocalSymbol is not a whole number of at least 1. Zero, negative and
                    // non-numeric symbols all fail.
                    if (assetType == null || uic < 1)
                    {
                        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText26();
                        return false;
                    }

                    // Amount is the magnitude of the leg weight times the order quantity. BuySell
                    // follows the sign of the weight times the signed quantity, so a sell order
                    // flips each leg, and a zero weight counts as Sell. For example, a weight of -2
                    // with Quantity 3 and Side Sell gives Amount 6 and BuySell Buy.
                    var orderLeg = new OrderLeg { Amount = Math.Abs((decimal)item.Value * quantity), BuySell = ((Math.Sign((decimal)item.Value * quantity) > 0) ? BuySell.Buy : BuySell.Sell), AssetType = assetType, UIC = uic, ToOpenClose = ToOpenClose.ToOpen };

                    // A leg defaults to ToOpen. It becomes ToClose only when it trades against a
                    // non-zero open position. For example, a position of +10 with a Sell leg gives
                    // ToClose, and a position of -10 with a Sell leg stays ToOpen. A position
                    // within double.Epsilon of zero keeps ToOpen.
                    var openPosition = GetOpenPositionBySymbol(item.Key);

                    if (openPosition != null)
                    {
                        if (Math.Abs(openPosition.Quantity) > double.Epsilon && orderLeg.BuySell.HasValue)
                        {
                            if (openPosition.Quantity > 0)
                                orderLeg.ToOpenClose = (orderLeg.BuySell.Value == BuySell.Buy) ? ToOpenClose.ToOpen : ToOpenClose.ToClose;
                            else
                                orderLeg.ToOpenClose = (orderLeg.BuySell.Value == BuySell.Sell) ? ToOpenClose.ToOpen : ToOpenClose.ToClose;
                        }
                    }

                    orderLegs.Add(orderLeg);
                }

                // The body asks for costs and both margin-impact groups. It starts as a Market
                // order and is changed below only when a limit or stop price is present.
                var body = new PreCheckMultiLegOrderRequestBody
                {
                    AccountKey = accountKey,
                    FieldGroups = new PreCheckOrderSpec[] { PreCheckOrderSpec.Costs, PreCheckOrderSpec.MarginImpact, PreCheckOrderSpec.MarginImpactBuySell },
                    Legs = orderLegs.ToArray(),
                    OrderType = PlaceableOrderType.Market
                };

                if (Request.LimitPrice != null)
                {
                    body.OrderPrice = (decimal)Request.LimitPrice.Value;
                    body.OrderType = PlaceableOrderType.Limit;
                }

                // The stop price is checked after the limit price. When both are set, the stop
                // price and Stop type replace the limit values.
                if (Request.StopPrice != null)
                {
                    body.OrderPrice = (decimal)Request.StopPrice.Value;
                    body.OrderType = PlaceableOrderType.Stop;
                }

                // DateTime.MinValue and MaxValue both mean no expiry was given. Those produce a
                // DayOrder, and any other date produces GoodTillDate with the time included.
                if (Request.ExpirationDate != DateTime.MinValue && Request.ExpirationDate != DateTime.MaxValue)
                {
                    body.OrderDuration = new OrderDuration
                    {
                        DurationType = OrderDurationType.GoodTillDate,
                        ExpirationDateContainsTime = true,
                        ExpirationDateTime = Request.ExpirationDate
                    };
                }
                else
                {
                    body.OrderDuration = new OrderDuration { DurationType = OrderDurationType.DayOrder };
                }

                // The body is sent as JSON through the serializer from
                // App.Streaming.JsonRestSerializer, not RestSharp's default one.
                var req = new RestSharp.RestRequest(this.preCheckMultiLegSubUrl, RestSharp.Method.POST) { RequestFormat = RestSharp.DataFormat.Json };
                req.JsonSerializer = App.Streaming.JsonRestSerializer.Create();
                req.AddJsonBody(body);
                var restResponse = this.restClient.Execute(req);

                if (restResponse == null)
                {
                    Error = global::SaxoBank.Resources.SaxoBank.LocalizedText38();
                    return false;
                }

                // Any status other than 200 fails, and the status code is put into the message.
                if (restResponse.StatusCode != HttpStatusCode.OK)
                {
                    Error = string.Format(global::SaxoBank.Resources.SaxoBank.LocalizedText22(), restResponse.StatusCode.ToString());
                    return false;
                }

                PreCheckMultiLegOrderResponse response = null;

                try
                {
                    // A deserialization exception is logged and treated like a null result. Both
                    // cases produce the same error, which carries the raw response content.
                    response = JsonConvert.DeserializeObject<PreCheckMultiLegOrderResponse>(restResponse.Content);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.DFSaxo.Error(ex);
                    response = null;
                }

                if (response == null)
                {
                    Error = string.Format(global::SaxoBank.Resources.SaxoBank.LocalizedText20(), restResponse.Content);
                    return false;
                }

                // An ErrorInfo in the body counts as a failure even with status 200. Its code and
                // message are formatted into Error.
                if (response.ErrorInfo != null)
                {
                    Error = string.Format(TraderSaxoBroker.ResponseBrokerError, response.ErrorInfo.ErrorCode, response.ErrorInfo.Message);
                    return false;
                }

                // The response is stored before IsOK is returned, so a draft that the broker
                // rejects still carries the full pre-check result.
                orderDraft.MultiLegPreCheck = response;

                return response.IsOK;
            }
            catch (Exception ex)
            {
                // Any other exception is logged, and its message becomes Error.
                zalneBex.Logger.DFSaxo.Error(ex);
                Error = ex.Message;
                return false;
            }
        }
    }
}
