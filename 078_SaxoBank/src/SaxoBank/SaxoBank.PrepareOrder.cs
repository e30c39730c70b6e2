/*
 * Checks an order request step by step and turns it into a new order record in Created status, or
 * returns false with a localized message in Error. The request's symbol, quantity, asset type,
 * instrument ID and order type are checked first, then the instrument's details from the cache and
 * the matching account. A valid request produces a SingleRealMarketOrder that holds the request
 * and its account's broker parameters. The order is then stored in RealMarketOrder.Notifications
 * under its ID and passed to the order-status handler, if one is set.
 */
using global::SaxoBank.Resources.Forms;
using global::App.Streaming;
using global::DataFeed;
using global::RestSharp;
using global::SaxoBank.Resources;
using global::SaxoBank.Resources.Controls.AccountDetails;
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;
using global::System.Collections.Specialized;
using global::System.ComponentModel;
using global::System.Drawing;
using global::System.Globalization;
using global::System.IO;
using global::System.Linq;
using global::System.Net;
using global::System.Reflection;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Text;
using global::System.Threading;
using global::System.Web;
using global::System.Windows.Forms;
using global::WebSocketSharp;

namespace SaxoBank
{
  public partial class SaxoBank : IDataFeed
  {
    /// <summary>
    /// Stops at the first failed check, with notification left null; the null checks come first
    /// because each later check reads through the earlier objects.
    /// </summary>
    public bool PrepareOrder(OrderRequest Request, out SingleRealMarketOrder notification, out string Error)
    {
      AssetType? assetType;
      long InstrumentID;
      object details;
      object orderType;
      PlaceableOrderType type;
      SingleRealMarketOrder order;
      OrderStatusNotificationHandler handler;
      notification = null;
      Error = string.Empty;
      if (Request == null)
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText28();
        return false;
      }

      if (Request.SymbolSelection == null)
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText28();
        return false;
      }

      if (Request.SymbolSelection.BrokerOrderParameters == null)
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText28();
        return false;
      }

      if (string.IsNullOrEmpty(Request.SymbolSelection.LocalSymbol))
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText28();
        return false;
      }

      // Only the magnitude is tested, so a negative quantity such as -5 passes and only zero is
      // rejected.
      if (Math.Abs(Request.Quantity) < double.Epsilon)
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText41();
        return false;
      }

      assetType = ComboBoxHelper.ToAssetType(Request.SymbolSelection.SecurityType);
      if (assetType.HasValue == false)
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText30();
        return false;
      }

      // The local symbol must be a whole number: "211" gives instrument ID 211, while "EURUSD"
      // fails with the same message as an unknown asset type.
      if (long.TryParse(Request.SymbolSelection.LocalSymbol, out InstrumentID) == false)
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText30();
        return false;
      }

      details = InstrumentCache2.FetchInstrumentDetails(assetType.Value, InstrumentID, true, restClient);
      // A null result or any other type fails here too, because the type test is false for null.
      if (!(details is InstrumentDetails))
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText30();
        return false;
      }

      if (((InstrumentDetails)details).SupportedOrderTypes == null)
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText30();
        return false;
      }

      // The order type defaults to Market; "limit", "stop" and "market" are accepted in any case, as
      // SetOrderPrice stores them ("Limit", "Market"). Any other value, including null, is rejected.
      type = PlaceableOrderType.Market;
      orderType = Request.BrokerOrderType;
      if (string.Equals((string)orderType, "limit", StringComparison.OrdinalIgnoreCase))
      {
        type = PlaceableOrderType.Limit;
      }
      else if (string.Equals((string)orderType, "stop", StringComparison.OrdinalIgnoreCase))
      {
        type = PlaceableOrderType.Stop;
      }
      else if (!string.Equals((string)orderType, "market", StringComparison.OrdinalIgnoreCase))
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText27();
        return false;
      }

      // A type that is valid in itself is still rejected unless the instrument lists it: a stop
      // order on an instrument offering only Market and Limit gets the same error as an unknown
      // type.
      if (!((InstrumentDetails)details).SupportedOrderTypes.Contains(type))
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText27();
        return false;
      }

      AccountFilter filter = new AccountFilter();
      filter.AccountKeyFilter = CtlAccountBalance.GetAccountName(Request.SymbolSelection.BrokerOrderParameters, 839, '\u0348');
      // When several accounts match the filter, the first one in the list is used.
      AccountDetails account = accounts.FirstOrDefault(filter.MatchesAccount);
      if (account == null)
      {
        Error = global::SaxoBank.Resources.SaxoBank.LocalizedText23();
        return false;
      }

      // The caller's request is changed here, and the order shares these parameters below.
      Request.BrokerParameters = account.GetBrokerOrderParameters();
      // A new order starts with no costs and no filled quantity; its OrderID is whatever the
      // DecodeString call returns.
      order = new SingleRealMarketOrder
      {
        Tag = Request.Tag,
        BrokerCosts = 0,
        FilledQuantity = 0,
        OrderID = NotBookedDetailPanel.DecodeString(null, 4, 26, 226538347)
      };

      order.RequestSide = Request.Side;
      order.RequestQuantity = Request.Quantity;
      order.RequestDateTime = DateTime.Now;
      // Both prices are copied whatever the order type, so a market order still carries the
      // request's limit and stop prices.
      order.RequestPrice = Request.LimitPrice;
      order.RequestTrigger = Request.StopPrice;
      order.Request = Request;
      order.Status = DataFeed.OrderStatus.Created;
      order.Symbol = Request.SymbolSelection;
      order.BrokerParameters = Request.BrokerParameters;
      notification = order;
      // Registered as the other feeds register their prepared orders, so that sending and cancelling find it.
      RealMarketOrder.Notifications[order.ID] = order;

      // The handler is read into a local once so the null check and the call use the same
      // delegate; both paths return true, so a missing handler does not fail the order.
      handler = orderStatusHandler;
      if (handler != null)
      {
        handler(this, notification);
        return true;
      }

      return true;
    }
  }
}
