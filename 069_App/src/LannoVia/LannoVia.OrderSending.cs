/*
 * Sends new order requests to the venue over HTTP and hands order edits to an internal routine,
 * keeping the stored order's state in step with the venue's reply. SendPreparedOrder checks the
 * login control, the stored order, the trading mode and the request, then adjusts the prices and
 * builds one of two query strings depending on the security type. It sends the query while
 * SuspendMessages is set. A non-negative numeric reply becomes the venue order ID, under which the
 * request and the order are stored in m_orderRequests and m_orderMap before notification, smart
 * move and brackets start; any other outcome leaves the order NoExec. ModifyOrder refuses edits in
 * paper-only mode, and ModifyOrderAsync runs it through BeginInvoke.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using calneVo;
using beeBaseItems.ExtentionMethods;
using beeSettings;
using DataFeed;
using DevComponents.AdvTree;
using System.Net.Sockets;
using zalneBex;
using renlaVel;
using beeNetwork;
using System.Web;
using beeUI;
using Trading.Ui;

namespace LannoVia
{
  /// <summary>
  /// LannoVia connector      
  /// </summary>
  public partial class LannoVia : IDataFeed
  {
    //IDataFeed methods
    #region IDataFeed

    public bool SendPreparedOrder(OrderRequest Request, Guid OrderID, out string Error)
    {
      SingleRealMarketOrder Order;
      bool Result;
      String Message;
      // Stays null unless TryHttpGet reports an exception through its ref argument; the null state
      // later selects the generic failure text.
      Exception ex = null;
      Int64 Response;
      string ResponseStr;
      // Later steps treat an empty Error as meaning no failure has happened yet, so it must start
      // empty.
      Error = "";
      //Check to see that the form is open
      if (m_LoginControl == null)
      {
        // The login control also supplies the client IP placed in the message, so nothing is sent
        // without it; no order status is touched because the order is not loaded yet.
        Error = QuoteRecord.DecodeString(7, 1849356397, '\u0093');
        Logger.DFIWBank.Error(Error);
        return false;
      }

      //Get the instance
      Order = QuoteRecord.LoadMarketOrder(OrderID, 'δ', 'Ρ') as SingleRealMarketOrder;
      // Null when the ID is unknown or the stored order is not a SingleRealMarketOrder; the method
      // then returns false with Error still empty.
      if (Order == null)
      {
        return false;
      }

      //Check the trading mode
      if (Properties.Resources.IsPaperTradingOnly(773, 771))
      {
        // Early rejections like this one mark the order NoExec with a reason but fire no status
        // notification.
        Error = OrderEntryForm.GetPaperTradingMessage(62, 71);
        Logger.DFIWBank.Error(Error);
        Order.RejectedReason = Error;
        Order.Status = OrderStatus.NoExec;
        return false;
      }

      //There must be a request with a symbol
      if (Request == null || Request.SymbolSelection == null)
      {
        //There has been a problem      
        Error = OrderEntryPanel.DecodeString('\u001C', 3, 1955416915);
        //Logger
        Logger.DFIWBank.Error(Error);
        Order.Status = OrderStatus.NoExec;
        Order.RejectedReason = Error;
        return false;
      }

      //Check the security type is supported
      if (Request.SymbolSelection.SecurityType == SymbolDetailsPanel.DecodeString(1063057488, 3, 7))
      {
        // The log line includes the symbol's text, while the caller receives a shorter fixed
        // message.
        Logger.DFIWBank.Error(string.Format(Resources.ErrCodes.DecodeString(267999596, 3, 4, 2), Request.SymbolSelection.ToString()));
        Error = QuoteRecord.DecodeString(0, 1849356357, 's');
        Order.Status = OrderStatus.NoExec;
        Order.RejectedReason = Error;
        return false;
      }

      // Result turns true only when the venue returns a usable order ID.
      Result = false;

      //Round ticks
      if (Request.LimitPrice.HasValue)
      {
        // The request object itself is changed, so the caller and the stored order see the rounded
        // prices; rounding happens before the positive conversion below.
        Request.LimitPrice = RoundTick(Request.SymbolSelection,             Request.LimitPrice.Value);          
      }
      if (Request.StopPrice.HasValue)
      {
        Request.StopPrice = RoundTick(Request.SymbolSelection,             Request.StopPrice.Value);          
      }
      // Stop loss and take profit are adjusted without a HasValue check, so they are always
      // rounded and converted.
      Request.StopLossPrice = RoundTick(Request.SymbolSelection, Request.StopLossPrice);
      Request.TakeProfitPrice = RoundTick(Request.SymbolSelection, Request.TakeProfitPrice);

      string ValueStr2 = string.Empty;


      #region Check the limit and Stop prices are not negative
      if (Request.LimitPrice.HasValue)
      {
        Request.LimitPrice = Request.LimitPrice.Value.Convert2PositiveDouble(Request.SymbolSelection);        
      }
      if (Request.StopPrice.HasValue)
      {
        Request.StopPrice = Request.StopPrice.Value.Convert2PositiveDouble(Request.SymbolSelection);        
      }
      Request.StopLossPrice = Request.StopLossPrice.Convert2PositiveDouble(Request.SymbolSelection);
      Request.TakeProfitPrice = Request.TakeProfitPrice.Convert2PositiveDouble(Request.SymbolSelection);
      #endregion

      //Create the message
      if (Request.SymbolSelection.SecurityType == Properties.Resources.DecryptString(864818135, 5L, null, 7))
      {
        // This format carries TypeOfQuantity and a flag that depends on whether a stop price
        // exists, but no stop loss or take profit; a missing limit or stop price is sent as a
        // fixed placeholder.
        ValueStr2 = string.Format(Properties.Resources.DecryptString(864818122, 7L, null, 2),
          Request.SymbolSelection.Symbol,
          Request.Side == Side.Buy ? OrderEntryPanel.DecodeString('¤', 8, 1955416949) : Resources.ErrCodes.DecodeString(267999647, 24, 5, 3),
          Request.Quantity.ToString(QuoteRecord.DecodeString(7, 1849356309, '\u0017'), CultureInfo.InvariantCulture),
          Request.TypeOfQuantity,
          Request.LimitPrice?.ToString(CultureInfo.InvariantCulture) ?? QuoteRecord.DecodeString(4, 1849356310, 'æ'),
          Request.StopPrice?.ToString(CultureInfo.InvariantCulture) ?? QuoteRecord.DecodeString(4, 1849356310, ' '),
          Request.StopPrice.HasValue ? QuoteRecord.DecodeString(1, 1849356319, '\u0012') : QuoteRecord.DecodeString(3, 1849357036, 'û'),
          QuoteRecord.DecodeString(3, 1849356469, 'û'),
          m_LoginControl.GetIP());
      }
      else
      {
        // Other security types omit TypeOfQuantity, leave one slot empty and add the stop loss and
        // take profit prices.
        ValueStr2 = string.Format(Resources.ErrCodes.DecodeString(267999633, 16, 7, 2),
          Request.SymbolSelection.Symbol,
          Request.Side == Side.Buy ? OrderEntryPanel.DecodeString('\u001C', 7, 1955416954) : Resources.ErrCodes.DecodeString(267999641, 5, 3, 9),
          Request.Quantity.ToString(QuoteRecord.DecodeString(6, 1849356308, '\u00A0'), CultureInfo.InvariantCulture),
          Request.LimitPrice?.ToString(CultureInfo.InvariantCulture) ?? QuoteRecord.DecodeString(1, 1849356307, '\u0088'),
          Request.StopPrice?.ToString(CultureInfo.InvariantCulture) ?? QuoteRecord.DecodeString(4, 1849356310, 's'),
          string.Empty,
          Request.StopLossPrice.ToString(CultureInfo.InvariantCulture),
          Request.TakeProfitPrice.ToString(CultureInfo.InvariantCulture),
          QuoteRecord.DecodeString(1, 1849356471, 'Ç'),
          m_LoginControl.GetIP());
      }

      //Log the request
      Logger.DFIWBank.Info(string.Format(QuoteRecord.DecodeString(0, 1849356324, '+'), ValueStr2));      

      // Filled by TryHttpGet through ref with the venue's reply.
      Message = string.Empty;

      //Now we add the request
      SuspendMessages.Value = true;
      // SuspendMessages is set before the try and cleared in finally, so it is reset even when an
      // exception escapes the body.
      try
      {
        //Send the request
        bool sent = SymbolEditForm.TryHttpGet(ValueStr2, ref Message, ref ex, 2d, 0d, QuoteRecord.DecodeString(8, 1849357031, 'Ï'), QuoteRecord.DecodeString(7, 1849357032, '¦'), 780, '̛');
        // The raw reply is logged before the substitutions below alter it.
        Logger.DFIWBank.Info(SymbolDetailsPanel.DecodeString(1063057950, 0, 22) + Message);

        // Only a successful send has its reply cleaned; on failure the reply is discarded.
        if (sent)
        {
          //Clean the response
          Message = Message.Replace(SymbolDetailsPanel.DecodeString(1063058021, 7, 17), QuoteRecord.DecodeString(8, 1849357031, '\u0018')).Replace(SymbolDetailsPanel.DecodeString(1063058040, 6, 15), QuoteRecord.DecodeString(0, 1849357039, 'Ê'));
        }
        else
        {
          //The request failed
          Error = ex != null ? SymbolSelectionForm.GetExceptionText(ex, -1, '\u000B', 69) : QuoteRecord.DecodeString(1, 1849356346, 'x');
          // A non-empty Error skips the parsing block, so the rejection block below sends the
          // NoExec notification.
          Logger.DFIWBank.Error(OrderEntryPanel.DecodeString('H', 5, 1955416956) + Error);
          Message = string.Empty;
          Order.Status = OrderStatus.NoExec;
          Order.RejectedReason = Error;
        }

        // An empty Error here means the request was delivered and the reply must be interpreted.
        if (Error.Length == 0)
        {
          // A non-numeric reply is taken as the error text; an empty reply leaves Error empty, so
          // the order is rejected without a new reason.
          if (!long.TryParse(Message, out Response))
          {
            //The response is the error
            Error = Message;
          }
          else if (Response >= 0)
          {
            // The reply text, not the parsed number, becomes the order ID and map key.
            ResponseStr = Message;
            //We now clear the old errors
            Error = string.Empty;
            Result = true;

            // TryAdd leaves an existing entry under the same key unchanged.
            m_orderRequests.TryAdd(ResponseStr, Request);

            //Create the request
            Order.FilledPrice = 0;
            Order.FilledQuantity = 0;
            Order.OrderID = ResponseStr;
            Order.RequestSide = Request.Side;
            Order.RequestQuantity = Request.Quantity;
            // Local time from DateTime.Now, not UTC.
            Order.RequestDateTime = DateTime.Now;

            Order.Request = Request;

            //For first activation
            Order.Status = OrderStatus.WorkInProgress;

            Order.Symbol = Request.SymbolSelection;
            Order.RequestPrice = Request.LimitPrice;        
        
            Order.RequestTrigger = Request.StopPrice;

            // The order is mapped under the venue ID only after all its fields are set, before the
            // notification fires.
            m_orderMap.TryAdd(ResponseStr, Order);        

            //Set the exec ID      
            OrderID = Order.ID;

            //Fire the event indicating the order is already in place
            FireOrderStatusNotification(this, Order);

            //Do smart order move
            Order.StartSmartMove();

            //Start brackets
            Order.StartBrackets();
          }
          else
          {
            //Translate the error code
            switch (Response)
            {
              // Each known negative code maps to its own message; for example -100 gives
              // ErrorMessage01, while an unlisted code such as -999 falls to the default, which
              // formats the number into ErrorMessage19.
              case -100: Error = Resources.ErrCodes.ErrorMessage01(); break;
              case -101: Error = Resources.ErrCodes.ErrorMessage02(); break;
              case -102: Error = Resources.ErrCodes.ErrorMessage03(); break;
              case -103: Error = Resources.ErrCodes.ErrorMessage04(); break;
              case -104: Error = Resources.ErrCodes.ErrorMessage05(); break;
              case -105: Error = Resources.ErrCodes.ErrorMessage06(); break;
              case -106: Error = Resources.ErrCodes.ErrorMessage07(); break;
              case -107: Error = Resources.ErrCodes.ErrorMessage08(); break;
              case -200: Error = Resources.ErrCodes.ErrorMessage09(); break;
              case -201: Error = Resources.ErrCodes.ErrorMessage10(); break;
              case -300: Error = Resources.ErrCodes.ErrorMessage11(); break;
              case -301: Error = Resources.ErrCodes.ErrorMessage12(); break;
              case -400: Error = Resources.ErrCodes.ErrorMessage13(); break;
              case -401: Error = Resources.ErrCodes.ErrorMessage14(); break;
              case -402: Error = Resources.ErrCodes.ErrorMessage15(); break;
              case -403: Error = Resources.ErrCodes.ErrorMessage16(); break;
              case -404: Error = Resources.ErrCodes.ErrorMessage17(); break;
              case -405: Error = Resources.ErrCodes.ErrorMessage18(); break;
              default: Error = string.Format(Resources.ErrCodes.ErrorMessage19(), Response.ToString()); break;
            }
            Logger.DFIWBank.Error(string.Format(SymbolDetailsPanel.DecodeString(1063058043, 1, 1), Response, Error));
          }
        }

        //If the result is false
        if (!Result)
        {
          //We are now rejected
          Order.Status = OrderStatus.NoExec;
          // The reason is overwritten only when there is text, so an empty reply keeps any earlier
          // reason on the order.
          if (!string.IsNullOrEmpty(Error))
          {
            Order.RejectedReason = Error;
          }

          //Update the buffered order
          FireOrderStatusNotification(this, Order);
        }
      }
      catch (System.Exception ex1)
      {
        // Exceptions in the body are logged and not rethrown, so the method returns whatever
        // Result held when the exception was thrown.
        Logger.DFIWBank.Error(ex1);
      }
      finally
      {
        // Runs on every path out of the try, including the exception path.
        SuspendMessages.Value = false;
      }
      // True only when the venue returned a non-negative numeric ID.
      return Result;
    }
    #endregion

    //IExecVenue methods
    #region IExecVenue


    public bool ModifyOrder(Guid PreviousOrderID, OrderRequest Request, out Guid OrderID, out string Error)
    {          
      // Assigned first so the out parameter holds a value on the paper-trading path as well.
      OrderID = Guid.Empty;

      //Check the trading mode
      if (Properties.Resources.IsPaperTradingOnly(973, 971))
      {
        //Error
        Error = OrderEntryForm.GetPaperTradingMessage(570, 579);
        // This refusal only logs and returns the message; no order status is changed here.
        Logger.DFIWBank.Error(Error);
        return false;
      }

      //Edit the order
      return INT_EditOrder(PreviousOrderID, Request, out OrderID, out Error);
    }

    /// <summary>
    /// Modifies an order price or volume
    /// </summary>
    /// <param name="PreviousOrderID"></param>
    /// <param name="Request"></param>
    /// <param name="OnComplete"></param>
    /// <returns></returns>
    public Guid ModifyOrderAsync(Guid PreviousOrderID, OrderRequest Request, OnModifyOrderCompleteDelegate OnComplete)
    {
      // The returned ID is generated here and is not used anywhere else in this method.
      Guid asyncID = Guid.NewGuid();

      // The closure captures PreviousOrderID, Request and OnComplete; on success it writes the new
      // ID into Request.OrderID before calling OnComplete, which runs on the thread that executes
      // the action rather than on the caller's thread.
      Action action = delegate
      {

        //The new order id
        Guid newOrderID;

        //Execute the order request
        bool success = ModifyOrder(PreviousOrderID, Request, out newOrderID, out string error);

        //Check if success
        if (success)
        {
          //Set the new order id
          Request.OrderID = newOrderID;
        }

        //Call oncompleted
        OnComplete(PreviousOrderID, success, newOrderID, error);        
      };

      //Do the action async
      action.BeginInvoke(delegate (IAsyncResult e) { }, null);

      //Return the async id
      return asyncID;
    }

    #endregion

  }
}
