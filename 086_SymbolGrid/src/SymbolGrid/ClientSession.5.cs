/*
 * Handles one incoming order-feed message for the active client: pipe-delimited text notices are
 * queued and raised as events or stored as quote text, and field lists of at least 44 entries
 * update a tracked order. An order is looked up by key in the client's order map, or built fresh
 * from a pending request in the client's request map. A non-blank broker order id re-registers the
 * order and its request under that id. The order's status is then derived from the error text or
 * the state code before the client fires a status notification. Messages that produce no
 * notification are logged at info level at the end.
 */
using System;
using System.Globalization;

using zalneBex;
using DataFeed;


namespace SymbolGrid
{
  #region ClientSession

  internal sealed partial class ClientSession
  {
    #region Order Request Holder

    /// <summary>
    /// Carries a looked-up request into a dictionary AddOrUpdate call, because the update callback
    /// has to be an instance method bound to that value.
    /// </summary>
    private sealed class OrderRequestHolder
    {
      /// <summary>
      /// Filled directly as the out target of a request-map lookup, so it is null when the key is
      /// absent.
      /// </summary>
      public OrderRequest Order;

      /// <summary>
      /// Ignores both arguments and returns the held request, so AddOrUpdate replaces any request
      /// already stored under the key with this one.
      /// </summary>
      internal OrderRequest GetOrder(string key, OrderRequest existing)
      {
        return Order;
      }
    }

    #endregion

    #region Order Messages

    private static void ApplyOrderMessage(ClientSession session, string message, string[] fields)
    {
      bool notified = false;

      // Everything below reads the client's maps and protocol version, so there is nothing to
      // update without an active client.
      if (session == null || ActiveClient == null)
      {
        return;
      }

      Logger.DFObbeno.Debug(string.Concat(LineSplitter.DecodeString(1, typeof(ClientSession.OrderKeyCallback), 1841839919), message));

      if (message.IndexOf(Obbeno.Properties.Resources.DecodeString(message, 1123797180, 5)) != -1)
      {
        #region Text Message

        string head = message.Substring(0, message.IndexOf('|')).Replace(StringTable.DecodeString(null, typeof(OrderEntryPanel), 466516342, 5), Messages.DecodeString(6, 18, 361906410, 10));

        // A head matching this decoded value marks quote text. Any other head becomes a
        // user-visible message taken from the text after the last pipe.
        if (head != StringTable.DecodeString(null, typeof(ClientSession.MessageHandler), 466516234, 6))
        {
          string text = string.Format(LineSplitter.DecodeString(6, typeof(SymbolCache.InitGuard), 1841839787), ByteTables.NormalizeText(message.Substring(message.LastIndexOf('|') + 1).Replace(LineSplitter.DecodeString(4, typeof(AsyncLogger), 1841838975), Messages.DecodeString(0, 9, 361906412, 4))));

          PendingMessages.Enqueue(text);
          // The text is queued before the event is raised, so handlers see it already in
          // PendingMessages.
          MessageReceived?.Invoke(session, text);
        }
        else
        {
          session.QuoteText = message.Substring(message.IndexOf('|') + 1).Replace(SymbolSelectionForm.DecodeString(1, 18, null, 1413243400), Messages.DecodeString(4, 3, 361906408, 6));
        }

        #endregion
      }
      else if (fields.Length >= 44)
      {
        try
        {
          #region Parse Fields

          string orderKey = fields[2];

          int number6;
          // Failed numeric or date parses are not checked: the value stays 0 or default(DateTime)
          // and is used as is.
          int.TryParse(fields[6], out number6);

          double value9, value11, value24, value26;
          DateTime date14, orderTime, statusTime = default(DateTime);

          double.TryParse(fields[9], NumberStyles.Any, CultureInfo.InvariantCulture, out value9);
          double.TryParse(fields[11], NumberStyles.Any, CultureInfo.InvariantCulture, out value11);

          DateTime.TryParseExact(fields[14], StringTable.DecodeString(null, typeof(SymbolSelectionForm.CategoryFilterState), 466516698, 3), new CultureInfo(StringTable.DecodeString(null, typeof(SymbolSelectionHolder), 466517353, 8)), DateTimeStyles.None, out date14);
          DateTime.TryParseExact(fields[16], LineSplitter.DecodeString(1, typeof(ExtraData), 1841838948), new CultureInfo(StringTable.DecodeString(null, typeof(SymbolSelectionForm.MultiSelectBinder), 466517345, 0)), DateTimeStyles.None, out orderTime);

          string orderState = fields[18];

          double.TryParse(fields[24], NumberStyles.Any, CultureInfo.InvariantCulture, out value24);
          double.TryParse(fields[26], NumberStyles.Any, CultureInfo.InvariantCulture, out value26);

          string extra = string.Empty;
          string brokerOrderId;
          string errorText;
          string[] tail = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

          // Later fields shift by protocol version. Versions above 1 read broker id, status time
          // and error from 31, 32 and 34, and take the nine trailing fields from 35 to 43, which
          // the 44-field minimum keeps in range.
          if (ActiveClient.m_protocolVersion > 1)
          {
            brokerOrderId = fields[31];
            DateTime.TryParseExact(fields[32], LineSplitter.DecodeString(6, typeof(ClientSession.OrderRequestHolder), 1841838947), new CultureInfo(StringTable.DecodeString(null, typeof(ClientSession.MessageHandler), 466517344, 1)), DateTimeStyles.None, out statusTime);
            errorText = fields[34];

            for (int i = 0; i < tail.Length; i++)
            {
              tail[i] = fields[35 + i];
            }
          }
          else
          {
            extra = fields[31];
            brokerOrderId = fields[35];
            DateTime.TryParseExact(fields[36], LineSplitter.DecodeString(6, typeof(SymbolGridControl.RowSelectionState), 1841838947), new CultureInfo(StringTable.DecodeString(null, typeof(EnumNameMap), 466517353, 8)), DateTimeStyles.None, out statusTime);
            errorText = fields[38];

            // The older layout starts the trailing fields at 39 and stops at the end of the array.
            // With exactly 44 fields, only indices 39 to 43 are copied and the last four slots
            // stay empty.
            for (int i = 0; i < tail.Length && 39 + i < fields.Length; i++)
            {
              tail[i] = fields[39 + i];
            }
          }

          // Under protocol versions above 1, extra stays empty, so the remark is field 30 followed
          // by the two separators.
          string remark = string.Concat(new string[] { fields[30], LineSplitter.DecodeString(5, typeof(SymbolCache), 1841839933), extra, LineSplitter.DecodeString(2, typeof(BrokerOrderSelectionWindow.CategoryFilter), 1841839930), extra });

          if (remark == Messages.DecodeString(2, 13, 361907628, 13))
          {
            remark = string.Empty;
          }

          new OrderRecord(fields[0], fields[1], orderKey, fields[3], fields[4], fields[5], number6, fields[7], fields[8], value9, fields[10], value11, fields[12], fields[13], date14, fields[15], orderTime, fields[17], orderState, fields[19], fields[20], fields[21], fields[22], fields[23], value24, fields[25], value26, fields[27], fields[28], fields[29], remark, brokerOrderId, statusTime, errorText, tail[0], tail[1], tail[2], tail[3], tail[4], tail[5], tail[6], tail[7], tail[8]);

          #endregion

          #region Find Order

          SingleRealMarketOrder order;
          ActiveClient.m_OrderMap.TryGetValue(orderKey, out order);

          // A message can arrive before the order is tracked. In that case a pending request under
          // the same key becomes a new order with status New, but only under the broker id below
          // is it added to the map.
          if (order == null)
          {
            OrderRequest request;
            ActiveClient.m_OrderRequests.TryGetValue(orderKey, out request);

            if (request != null)
            {
              order = new SingleRealMarketOrder();
              order.TriggerId = orderKey;
              order.RequestDateTime = DateTime.Now;
              order.RequestQuantity = request.Quantity;
              order.RequestSide = request.Side;
              order.Status = OrderStatus.New;
              order.Symbol = request.Symbol;
              order.OrderRequest = request;

              // Rounding first means a stop price below 0.5 counts as unset. For example, 0.4
              // rounds to 0 and is ignored.
              if (Math.Round(request.StopPrice) > double.Epsilon)
              {
                order.RequestPrice = null;
                order.RequestTrigger = request.StopPrice;
              }

              // The limit check runs after the stop check, so a request with both prices ends up
              // as a limit order with no trigger.
              if (Math.Round(request.LimitPrice) > double.Epsilon)
              {
                order.RequestPrice = request.LimitPrice;
                order.RequestTrigger = null;
              }
            }
          }

          #endregion

          if (order == null)
          {
            Logger.DFObbeno.Error(string.Concat(StringTable.DecodeString(null, typeof(Obbeno.Obbeno.LookupKeyA), 466517443, 1), orderKey));
          }
          else
          {
            // Inactive orders end processing here, which also skips the final info log.
            if (!order.IsActive)
            {
              return;
            }

            #region Broker Order Id

            if (!string.IsNullOrWhiteSpace(brokerOrderId)
                && brokerOrderId != LineSplitter.DecodeString(3, typeof(SymbolSelectionForm), 1841838356)
                && brokerOrderId != SymbolSelectionForm.DecodeString(1, 6, null, 1413244902))
            {
              OrderRequestHolder holder = new OrderRequestHolder();

              Logger.DFObbeno.Debug(string.Concat(StringTable.DecodeString(null, typeof(SymbolGridControl.FilterContext), 466517286, 5), orderKey, Messages.DecodeString(8, 27, 361907613, 6), brokerOrderId));

              // TryAdd leaves an existing entry under the broker id untouched. The request copied
              // below overwrites any entry through GetOrder.
              ActiveClient.m_OrderMap.TryAdd(brokerOrderId, order);
              ActiveClient.m_OrderRequests.TryGetValue(orderKey, out holder.Order);

              if (holder.Order != null)
              {
                ActiveClient.m_OrderRequests.AddOrUpdate(brokerOrderId, holder.Order, holder.GetOrder);
              }

              order.OrderId = brokerOrderId;
              // orderTime is default(DateTime) when field 16 failed to parse.
              order.RequestDateTime = orderTime;
            }

            #endregion

            #region Order Status

            // Any error text other than the two decoded sentinel values rejects the order and
            // clears fills, whatever the state code says.
            if (!string.IsNullOrWhiteSpace(errorText)
                && errorText != SymbolSelectionForm.DecodeString(0, 29, null, 1413243485)
                && errorText != LineSplitter.DecodeString(1, typeof(ButtonResources), 1841839933))
            {
              order.Status = OrderStatus.Rejected;
              order.FilledPrice = 0d;
              order.FilledQuantity = 0d;

              string reason = ByteTables.NormalizeText(errorText);

              if (!string.IsNullOrWhiteSpace(reason))
              {
                Logger.DFObbeno.Error(reason);
              }
            }
            else
            {
              // The fill price is reset on every non-error message. Fill quantity is only cleared
              // for cancel and reject states.
              order.FilledPrice = 0d;

              if (orderState == "A" || orderState == SymbolSelectionForm.DecodeString(6, 9, null, 1413243399))
              {
                order.Status = OrderStatus.Accepted;
              }
              else if (orderState == "C" || orderState == LineSplitter.DecodeString(4, typeof(ClientSession.OrderKeyCallback), 1841839769))
              {
                order.FilledQuantity = 0d;
                order.Status = OrderStatus.Cancelled;
              }
              else if (orderState == Messages.DecodeString(5, 16, 361907637, 8))
              {
                order.FilledQuantity = 0d;
                order.Status = OrderStatus.Rejected;
              }
              else if (orderState == "D")
              {
                order.Status = OrderStatus.Filled;
                order.FilledDateTime = DateTime.Now;
              }
              else if (orderState == "S")
              {
                // Field data never updates FilledQuantity here, so this compares the quantity
                // already on the order. For example, 50 filled of 100 requested gives
                // PartiallyFilled, and 100 of 100 gives Filled.
                if (order.FilledQuantity == 0d)
                {
                  order.Status = OrderStatus.Accepted;
                }
                else
                {
                  if (order.FilledQuantity >= order.RequestQuantity)
                  {
                    order.Status = OrderStatus.Filled;
                  }
                  else
                  {
                    order.Status = OrderStatus.PartiallyFilled;
                  }

                  order.FilledDateTime = DateTime.Now;
                }
              }
            }

            // Unrecognised state codes leave the status unchanged, but the order is still
            // notified.
            notified = true;
            ActiveClient.FireOrderStatusNotification(order);

            #endregion
          }
        }
        catch (Exception ex)
        {
          // Any exception while parsing or applying fields is logged together with the raw
          // message, and the message is not rethrown.
          Logger.DFObbeno.Error(string.Format(Obbeno.Properties.Resources.DecodeString(message, 1123797597, 2), message), ex);
        }
      }
      else
      {
        Logger.DFObbeno.Error(LineSplitter.DecodeString(1, typeof(Obbeno.Obbeno.LookupKeyB), 1841839876));
      }

      // Reached for text messages, short field lists, unknown order keys and exceptions raised
      // before a notification is attempted.
      if (!notified)
      {
        Logger.DFObbeno.Info(string.Concat(StringTable.DecodeString(null, typeof(SymbolSelectionForm.ShowOnlyPredefinedState), 466517391, 7), message));
      }
    }

    #endregion
  }

  #endregion
}
