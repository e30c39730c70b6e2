/*
 * Runs a pre-trade check of an order against the broker's REST API without placing it.
 * PreviewOrder validates the request and its symbol selection, then builds a
 * PreCheckOrderRequestBody whose amount, order type, duration and open/close intent come from the
 * request and the current open position. It posts that body to the precheck endpoint through the
 * shared restClient and stores the parsed answer on the request's PreCheck property. Complex
 * instruments add warning messages, which can be shown in a dialog, and the result is the answer's
 * IsOK flag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using App.Streaming;
using DataFeed;
using renlaVel;
using zalneBex;
using beeUI;
using Newtonsoft.Json;
using RestSharp;
using WebSocketSharp;

namespace SaxoBank
{
    public partial class SaxoBank : IDataFeed
    {
        #region Orders
        /// <summary>
        /// Returns false with a localized text in Error for most failed checks, and with Error left
        /// empty when no open position record is found. Messages is passed by ref so a list created
        /// here reaches the caller.
        /// </summary>
        public bool PreviewOrder(OrderRequest Request, out string Error, bool DisplayMessages, ref List<string> Messages)
        {
            Error = string.Empty;

            try
            {
                if (restClient == null)
                {
                    Error = Resources.SaxoBank.LocalizedText19();
                    return false;
                }

                // The request must also be a MarginResponse, because the precheck result is
                // written back onto it further down.
                var saxoOrderRequest = Request as MarginResponse;
                if (saxoOrderRequest == null)
                {
                    Error = Resources.SaxoBank.LocalizedText35();
                    return false;
                }

                var symbolSelection = Request.SymbolSelection;
                if (symbolSelection == null)
                {
                    Error = Resources.SaxoBank.LocalizedText30();
                    return false;
                }

                var securityType = symbolSelection.SecurityType;
                if (string.IsNullOrEmpty(securityType))
                {
                    Error = Resources.SaxoBank.LocalizedText30();
                    return false;
                }

                if (string.IsNullOrEmpty(symbolSelection.LocalSymbol))
                {
                    Error = Resources.SaxoBank.LocalizedText30();
                    return false;
                }

                var assetType = ComboBoxHelper.ToAssetType(securityType);
                if (assetType == null)
                {
                    Error = Resources.SaxoBank.LocalizedText30();
                    return false;
                }

                // LocalSymbol must parse as a long; that number is sent as the instrument's UIC
                // and used again for the instrument lookup.
                if (!long.TryParse(symbolSelection.LocalSymbol, out var uic))
                {
                    Error = Resources.SaxoBank.LocalizedText30();
                    return false;
                }

                var brokerOrderParameters = symbolSelection.BrokerOrderParameters;
                var accountKey = brokerOrderParameters?.Account;
                if (string.IsNullOrEmpty(accountKey))
                {
                    Error = Resources.SaxoBank.LocalizedText23();
                    return false;
                }

                // Rounds to the symbol's allowed decimals before checking the sign, so 10.456 with
                // 2 digits becomes 10.46, while 0.4 with 0 digits becomes 0 and is rejected below.
                Request.Quantity = Math.Round(Request.Quantity, symbolSelection != null ? symbolSelection.OrdersQuantityDecimalDigits : 0);
                if (Request.Quantity <= 0)
                {
                    Error = Resources.SaxoBank.LocalizedText29();
                    return false;
                }

                var body = new PreCheckOrderRequestBody
                {
                    AccountKey = accountKey,
                    Amount = Convert.ToDecimal(Math.Abs(Request.Quantity)),
                    AssetType = assetType,
                    UIC = uic,
                    BuySell = Request.Side == Side.Buy || Request.Side == Side.SellShort ? BuySell.Buy : BuySell.Sell,
                    FieldGroups = new PreCheckOrderSpec[]
                    {
                        PreCheckOrderSpec.Costs,
                        PreCheckOrderSpec.MarginImpact,
                        PreCheckOrderSpec.MarginImpactBuySell
                    }
                };

                // Starts as a market order that opens a position; the price checks and the
                // position check below may override both values.
                body.OrderType = PlaceableOrderType.Market;
                body.ToOpenClose = ToOpenClose.ToOpen;

                if (Request.LimitPrice.HasValue)
                {
                    body.OrderPrice = (decimal)Request.LimitPrice;
                    body.OrderType = PlaceableOrderType.Limit;
                }

                // The stop check runs after the limit check, so a request with both prices is sent
                // as a Stop order at the stop price.
                if (Request.StopPrice.HasValue)
                {
                    body.OrderPrice = (decimal)Request.StopPrice;
                    body.OrderType = PlaceableOrderType.Stop;
                }

                // MinValue and MaxValue both mean no expiry was chosen, and such orders fall back
                // to a day order; any other date becomes good-till-date including its time.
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
                    body.OrderDuration = new OrderDuration
                    {
                        DurationType = OrderDurationType.DayOrder
                    };
                }

                // The position lookup decides whether this order opens or closes exposure; without
                // a result the method stops with Error still empty.
                var openPosition = GetOpenPositionBySymbol(symbolSelection);
                if (openPosition == null)
                {
                    return false;
                }

                // With a zero position the order keeps ToOpen. A long position of +100 makes a
                // Sell ToClose and a Buy ToOpen, while a short position reverses this.
                if (Math.Abs(openPosition.Quantity) > double.Epsilon)
                {
                    if (body.BuySell == null)
                    {
                        return false;
                    }

                    if (openPosition.Quantity > 0)
                    {
                        body.ToOpenClose = body.BuySell.Value == BuySell.Buy ? ToOpenClose.ToOpen : ToOpenClose.ToClose;
                    }
                    else
                    {
                        body.ToOpenClose = body.BuySell.Value == BuySell.Sell ? ToOpenClose.ToOpen : ToOpenClose.ToClose;
                    }
                }

                var request = new RestRequest("/trade/v2/orders/precheck", Method.POST);
                request.RequestFormat = DataFormat.Json;
                request.JsonSerializer = JsonRestSerializer.Create();

                request.AddJsonBody(body);

                var response = restClient.Execute(request);
                if (response == null)
                {
                    Error = Resources.SaxoBank.LocalizedText38();
                    return false;
                }

                // Any status other than 200 OK is reported with the status code inserted into the
                // localized format.
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    Error = string.Format(Resources.SaxoBank.LocalizedText22(), response.StatusCode.ToString());
                    return false;
                }

                PreCheckOrderResponse messageResponse = null;
                try
                {
                    // A parse exception is logged and treated the same as a null result, so the
                    // raw response body ends up in Error.
                    messageResponse = JsonConvert.DeserializeObject<PreCheckOrderResponse>(response.Content);
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                    messageResponse = null;
                }

                if (messageResponse == null)
                {
                    Error = string.Format(Resources.SaxoBank.LocalizedText20(), response.Content);
                    return false;
                }

                if (messageResponse.ErrorInfo != null)
                {
                    // The broker's error code and message are joined on two lines.
                    Error = string.Format("{0}" + Environment.NewLine + "{1}", messageResponse.ErrorInfo.ErrorCode, messageResponse.ErrorInfo.Message);
                    return false;
                }

                // Kept on the request so the caller can read costs and margin impact from it even
                // when the check is not OK.
                saxoOrderRequest.PreCheck = messageResponse;

                // Problems in the instrument lookup or the dialog are only logged; they do not
                // change the result, since PreCheck is already stored.
                try
                {
                    var instrumentDetails = InstrumentCache2.FetchInstrumentDetails(assetType.Value, uic, true, restClient);

                    var complex = instrumentDetails?.IsComplex;
                    // A missing instrument record or a missing IsComplex value counts as not
                    // complex.
                    if (complex.GetValueOrDefault())
                    {
                        if (Messages == null)
                        {
                            Messages = new List<string>();
                        }

                        Messages.Add(Resources.SaxoBank.LocalizedText08());
                        Messages.Add(Resources.SaxoBank.LocalizedText09());
                    }

                    if (DisplayMessages)
                    {
                        if (Messages != null)
                        {
                            if (Messages.Count > 0)
                            {
                                // Three newlines leave two blank lines between messages in the
                                // dialog.
                                var text = string.Join(Environment.NewLine + Environment.NewLine + Environment.NewLine, Messages);
                                beeDialogs.ShowTaskMessage(Resources.SaxoBank.LocalizedText10(), text, true, null);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                }
                
                // Errors reported inside the response still give false here, but they leave Error
                // empty.
                return saxoOrderRequest.PreCheck.IsOK;
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                // Unexpected exceptions are logged, and their message is handed to the caller in
                // Error.
                Error = exception.Message;
                return false;
            }
        }
        #endregion
    }
}
