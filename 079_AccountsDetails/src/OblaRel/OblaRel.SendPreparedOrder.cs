/*
 * Submits a prepared order request to the trading session and mirrors its progress on a tracked
 * market order. SendPreparedOrder first fetches the market order by OrderID, then resolves the
 * account, dossier, cash account and, when broker parameters are present, the derivative account
 * and MiFID service. It builds the trading order and has it checked, handles warnings with an
 * optional confirmation dialog, and inserts it with message handling paused. Any rejection after
 * the market order is found writes the reason into RejectedReason and sets Status to Error; the
 * method returns true only when the insert gets through, with Error set to empty.
 */
using XRemoting.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using Strings = OblaRel.Properties.Resources;

namespace OblaRel
{
  public partial class OblaRel : IDataFeed
  {
    #region Datafeed

    public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
    {
      bool ReturnValue = false;
      // Error starts as a generic "not sent" text, so an early exit that sets no other message
      // still returns a reason.
      Error = global::OblaRel.Resources.Zenvirel.MSG_ORDER_NOT_SENT;

      try
      {
        // A null request returns before the market order is fetched, so no tracked order is marked
        // as failed.
        if (Request == null)
        {
          Error = Strings.MSG_INVALID_MARKETORDER;
          return ReturnValue;
        }

        #region Creazione e riempimento dell'ordine "effettivo"

        SingleRealMarketOrder MarketOrder = AccountsDetails.ProgressForm.GetRealMarketOrder(OrderID, 74, '\'') as SingleRealMarketOrder;

        if (MarketOrder == null)
        {
          Error = Strings.MSG_CANT_RETRIEVE_EXTRACT_ORDER_FOR_FIX_DF;
          Logger.DFZenvirel.Error(Error);
          return ReturnValue;
        }

        // When this check returns true, the order is rejected with the text from
        // GetUserSettingText, which is logged and stored as the rejection reason.
        if (AccountsDetails.NamedEntry.IsSessionLoggedIn(696, '\u0294'))
        {
          Error = AccountsDetails.BrokerOrderForm.GetUserSettingText(301, '\u0110');
          Logger.DFZenvirel.Error(Error);
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          return ReturnValue;
        }

        var AccountName = AccountsDetails.ComponentHelpers.ResolveAccountReference(Request.BrokerParameters, 425, '\u01CB');
        var Parameters = frmMIFID2.GetParameterReference(Request.BrokerParameters, '\u01F0', 474);

        BondAccount Account = AccountsDetails.SymbolGridPanel.GetBondAccountByName(
          AccountsDetails.SymbolSelectionControl.GetUserStateManager('\u01B5', 437), Parameters, 998, 945);

        if (Account == null)
        {
          Error = Strings.MSG_ACCOUNT_NOT_FOUND;
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          return ReturnValue;
        }

        Dossier InstrDossier = AccountsDetails.AccountTabsControl.FindDossier(Account, Parameters, '\u0222', 617) as Dossier;

        if (InstrDossier == null)
        {
          Error = Strings.MSG_DOSSIER_NOT_FOUND;
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          return ReturnValue;
        }

        // A cash account matches when the invariant string forms of its Id and of AccountName are
        // equal, for example Id 42 and AccountName "42"; the first match is enough.
        if (InstrDossier.CashAccounts
              .Where(Cash => string.Equals(
                Convert.ToString(Cash.Id, CultureInfo.InvariantCulture),
                Convert.ToString(AccountName, CultureInfo.InvariantCulture)))
              .FirstOrDefault() == null)
        {
          Error = Strings.MSG_CASH_ACCOUNT_NOT_FOUND;
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          return ReturnValue;
        }

        DerivateAccount DerAccount = null;
        // The derivative account and the MiFID service below are looked up only when Parameters is
        // non-empty; otherwise both stay null and are passed as null into the Order constructor.
        if (!string.IsNullOrEmpty(Parameters))
        {
          DerAccount = AccountsDetails.BalanceGridControl.GetDerivateAccount2(Account, Parameters, '\u0092', 193) as DerivateAccount;

          if (DerAccount == null)
          {
            Error = Strings.MSG_DERIVATE_ACCOUNT_NOT_FOUND;
            MarketOrder.RejectedReason = Error;
            MarketOrder.Status = DataFeed.OrderStatus.Error;
            return ReturnValue;
          }
        }

        MifidService Mifid = null;
        if (!string.IsNullOrEmpty(Parameters))
        {
          Mifid = AccountsDetails.ChartOrderPanel.FindMifidService(Account, Parameters, '\u01CF', 424) as MifidService;

          if (Mifid == null)
          {
            Error = Strings.MSG_MIFID_SERVICE_NOT_FOUND;
            MarketOrder.RejectedReason = Error;
            MarketOrder.Status = DataFeed.OrderStatus.Error;
            return ReturnValue;
          }
        }

        if (Request.SymbolSelection == null)
        {
          Error = Strings.MSG_INVALID_SYMBOL;
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          return ReturnValue;
        }

        string Product = string.Empty;
        string Group = string.Empty;

        if (!ExtractSymbol(Request.SymbolSelection.Symbol, out Group, out Product))
        {
          Error = global::OblaRel.Resources.Zenvirel.MSG_DFSELLA_EXT_PRODUCT_GROUP_ERR;
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          return ReturnValue;
        }

        InstrumentKey Key = new InstrumentKey(Product, Group);
        XRemoting.Data.Order TradingOrder;

        // The three call product groups build the order on the derivative account alone, which is
        // null when Parameters was empty; every other group uses the account and dossier.
        if (string.Equals(Group, Strings.PRODUCT_VCALL) ||
            string.Equals(Group, Strings.PRODUCT_FIRSTCALL) ||
            string.Equals(Group, Strings.PRODUCT_SECONDCALL))
        {
          TradingOrder = new XRemoting.Data.Order(
            Key,
            DerAccount,
            Mifid);
        }
        else
        {
          TradingOrder = new XRemoting.Data.Order(
            Key,
            Account,
            InstrDossier,
            Mifid);
        }

        // Buy is the default, so any side other than the four sell variants below, including ones
        // not listed, is sent as a buy.
        TradingOrder.OrderSignType = OrderSignType.Buy;
        switch (Request.Side)
        {
          case Side.Sell:
          case Side.Etf_Sell:
          case Side.SellShort:
          case Side.Sell_ShortExampted:
            TradingOrder.OrderSignType = OrderSignType.Sell;
            break;
        }

        // Only the magnitude is sent, because OrderSignType carries the direction: a quantity of
        // -10 goes out as 10. MarketOrder.RequestQuantity further down keeps the signed value.
        TradingOrder.SetQuantity(Math.Abs(Request.Quantity));

        // For the SECONDARY price type the price is 0 and the request's stop price is never copied
        // onto the trading order.
        if (string.Equals(Request.LimitPriceType, Strings.SECONDARY))
          TradingOrder.SetPrice(0);
        else
        {
          TradingOrder.SetPrice(Request.LimitPrice.GetValueOrDefault());
          TradingOrder.StopPrice = Request.StopPrice;
        }

        // Only the FIRSTCALL group is sent in the Normal phase; all other groups, including VCALL
        // and SECONDCALL, use NoAuction.
        if (string.Equals(Group, Strings.PRODUCT_FIRSTCALL))
          TradingOrder.PhaseType = PhaseType.Normal;
        else
          TradingOrder.PhaseType = PhaseType.NoAuction;

        {
          // Builds a single debug line with the order's fields, writing "---" for a missing
          // trigger price, account, dossier or MiFID service, for example "...;Trigger Price:
          // ---;Order Type: NoAuction;...".
          StringBuilder sb = new StringBuilder(1024);

          sb.Append(@"Symbol: ")
            .Append(BuildSymbol(Group, Product))
            .Append(@";Side: ")
            .Append(TradingOrder.OrderSignType.ToString())
            .Append(@";Quantity: ")
            .Append(TradingOrder.Quantity.ToString(CultureInfo.InvariantCulture))
            .Append(@";Price: ")
            .Append(TradingOrder.Price.ToString(CultureInfo.InvariantCulture))
            .Append(@";Trigger Price: ");

          if (TradingOrder.StopPrice != null)
            sb.Append(TradingOrder.StopPrice.Value.ToString(CultureInfo.InvariantCulture));
          else
            sb.Append("---");

          sb.Append(@";Order Type: ")
            .Append(TradingOrder.PhaseType.ToString())

            .Append(@";instr.Account1: ")
            .Append(TradingOrder.InstrAccount == null ? "---" : Convert.ToString(TradingOrder.InstrAccount.Id, CultureInfo.InvariantCulture))

            .Append(@";derAccount: ")
            .Append(TradingOrder.DerAccount == null ? "---" : Convert.ToString(TradingOrder.DerAccount.Id, CultureInfo.InvariantCulture))

            .Append(@";instr.Dossier: ")
            .Append(TradingOrder.InstrDossier == null ? "---" : Convert.ToString(TradingOrder.InstrDossier.Id, CultureInfo.InvariantCulture))

            .Append(@";MiFiD: ")
            .Append(TradingOrder.InstrMifid == null ? "---" : Convert.ToString(TradingOrder.InstrMifid.Id, CultureInfo.InvariantCulture));

          Logger.DFZenvirel.Debug(sb.ToString());
        }

        // PrepareOrder is run against the session's order manager; its result is read back from
        // TradingOrder.ErrorLevel and IsOrderReadyToInsert in the checks below.
        frmMIFID2.PrepareOrder(XRemoting.Session.OrderManager, TradingOrder, '\u0319', 786);

        #endregion Creazione e riempimento dell'ordine "effettivo"

        if (TradingOrder.ErrorLevel == ErrorLevelType.Error)
        {
          Error = FormatOrder(TradingOrder);
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          return ReturnValue;
        }

        if (TradingOrder.ErrorLevel == ErrorLevelType.Warning)
        {
          // The dialog is shown only while orderCache.IsDirty is set; when it is clear, warnings
          // are accepted without asking.
          if (orderCache.IsDirty)
          {
            string Warning = FormatOrder(TradingOrder);

            // Any result other than 100 counts as declining, and the warning text becomes the
            // rejection reason.
            if (AccountsDetails.SymbolGridPanel.ShowMessageDialog<string, string, string, string, string, IWin32Window>(
                  global::OblaRel.Resources.Zenvirel.LocalizedStringTwentySix(),
                  Warning,
                  new string[]
                  {
                    AccountsDetails.NamedEntry.FormatLookupKey<object, string>(Strings.BUTTON_SEND_FORMAT, global::OblaRel.Resources.Zenvirel.LocalizedStringTwentySeven(), 789, 879),
                    AccountsDetails.NamedEntry.FormatLookupKey<object, string>(Strings.BUTTON_CANCEL_FORMAT, global::OblaRel.Resources.Zenvirel.LocalizedStringTwentyTwo(), 985, 931)
                  },
                  null,
                  string.Empty,
                  string.Empty,
                  true,
                  Strings.MSG_DONT_SHOW_AGAIN,
                  224,
                  150) != 100)
            {
              Error = Warning;
              MarketOrder.RejectedReason = Error;
              MarketOrder.Status = DataFeed.OrderStatus.Error;
              return ReturnValue;
            }

            // After the user confirms, IsDirty becomes the negation of ShouldSkipPrompt, so a true
            // result there stops the dialog for later orders until IsDirty is set again.
            orderCache.IsDirty = !AccountsDetails.SymbolSelectionForm.ShouldSkipPrompt(540, 601);
            TradingOrder.AcceptWarningMessage();
          }
          else
          {
            TradingOrder.AcceptWarningMessage();
          }
        }

        // Even after warnings are accepted, the order must report itself ready, or it is rejected
        // with the formatted order text.
        if (!TradingOrder.IsOrderReadyToInsert)
        {
          Error = FormatOrder(TradingOrder);
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          return ReturnValue;
        }

        // Fill values are reset to zero and the request time uses local time before the market
        // order is marked as pending.
        MarketOrder.FilledPrice = 0d;
        MarketOrder.FilledQuantity = 0d;
        MarketOrder.RequestDateTime = DateTime.Now;

        // When both prices are present, the limit block runs second and wins: RequestPrice is the
        // limit and RequestTrigger ends up null.
        if (Request.StopPrice.HasValue)
        {
          MarketOrder.RequestPrice = null;
          MarketOrder.RequestTrigger = Request.StopPrice;
        }

        if (Request.LimitPrice.HasValue)
        {
          MarketOrder.RequestPrice = Request.LimitPrice;
          MarketOrder.RequestTrigger = null;
        }

        MarketOrder.RequestQuantity = Request.Quantity;
        MarketOrder.RequestSide = Request.Side;
        MarketOrder.Request = Request;
        MarketOrder.Symbol = Request.SymbolSelection;
        MarketOrder.Status = DataFeed.OrderStatus.PendingRequest;

        // Message handling pauses during submission. The finally block re-enables it on every
        // path, including early returns and exceptions.
        orderCache.MessagesEnabled.Value = false;

        try
        {
          // The insert can still fail without throwing, so ErrorLevel is checked again afterwards.
          XRemoting.Session.OrderManager.ExecuteInsertOrder(TradingOrder);

          if (TradingOrder.ErrorLevel == ErrorLevelType.Error)
          {
            Error = FormatOrder(TradingOrder);
            MarketOrder.RejectedReason = Error;
            MarketOrder.Status = DataFeed.OrderStatus.Error;
            return ReturnValue;
          }

          // The order id is OrderCode when set. Otherwise each Info message gives its last
          // space-separated word, and the last such message wins: "Order inserted 12345" yields
          // "12345". With neither, the empty string is used as the key.
          string TriggerId = string.Empty;
          if (!string.IsNullOrEmpty(TradingOrder.OrderCode))
          {
            TriggerId = TradingOrder.OrderCode;
          }
          else if (TradingOrder.ErrorLevel == ErrorLevelType.Info && TradingOrder.Message != null)
          {
            foreach (OrderMessage item in TradingOrder.Message)
            {
              if (item == null || item.ErrorLevel != ErrorLevelType.Info)
              {
                continue;
              }
              string[] strArrays = item.Message.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
              if (strArrays.Length < 1)
              {
                continue;
              }
              Logger.DFZenvirel.Error(string.Concat(Strings.MSG_DF_ZENVIREL_ORDER_TRIGGERID, item.Message));
              TriggerId = strArrays[strArrays.Length - 1];
            }
          }

          // Both lookups are keyed by the same id, and an existing entry under that id is replaced
          // by this order.
          orders.AddOrUpdate(TriggerId, TradingOrder, (key, existing) => TradingOrder);

          orderCache.MarketOrdersByKey.AddOrUpdate(TriggerId, MarketOrder, (key, existing) => MarketOrder);

          // A null stop price compares as not greater than zero, so the id goes to OrderID. Only a
          // positive stop price stores it as TriggerID.
          if (Request.StopPrice > 0d)
            MarketOrder.TriggerID = TriggerId;
          else
            MarketOrder.OrderID = TriggerId;

          // NotifyOrderFilled is called right after insertion, while the fill price and quantity
          // are still the zeros set above.
          NotifyOrderFilled(MarketOrder);

          MarketOrder.StartSmartMove();
          MarketOrder.StartBrackets();

          // This is the only place that returns success, and it clears Error so callers get an
          // empty message.
          ReturnValue = true;
          Error = string.Empty;
        }
        catch (Exception ex)
        {
          Logger.DFZenvirel.Error(ex);
          Error = ex.Message;
          MarketOrder.RejectedReason = Error;
          MarketOrder.Status = DataFeed.OrderStatus.Error;
          ReturnValue = false;
        }
        finally
        {
          orderCache.MessagesEnabled.Value = true;
        }
      }
      catch (Exception ex)
      {
        // Exceptions thrown before the inner try are logged and their message returned, but the
        // market order's Status and RejectedReason are not changed.
        Logger.DFZenvirel.Error(ex);
        Error = ex.Message;
        ReturnValue = false;
      }

      return ReturnValue;
    }

    #endregion

  }
}
