/*
 * Checks a multi-leg order request, finds the account named by its broker key, and then raises the
 * order status handler once for a parent notification and once for each nonzero leg. The parent
 * carries the request's side, quantity, limit and stop prices but no symbol. Each child carries
 * one leg's symbol, a side and quantity worked out from signs, and its own copy of the parent's
 * broker parameters. Every child is linked to the parent before it is raised. Any failed check
 * returns false and leaves notification null.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

using DataFeed;

using zalneBex;
using calneVo;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RestSharp;
using RestSharp.Authenticators;
using beeSettings;
using SaxoBank.Resources;

namespace SaxoBank
{
    /// <summary>
    /// Implements Saxobank broker connectivity
    /// </summary>
    public partial class SaxoBank : IDataFeed
    {

        #region IDataFeed Members

        /// <summary>
        /// A null request or a null leg map returns false with Error left empty; the other failed
        /// checks set a localized message.
        /// </summary>
        public bool PrepareOrder(MultiLegOrderRequest Request, out SingleRealMarketOrder notification, out string Error)
        {
            AccountDetails account;

            string accountKey;


            notification = null;
            Error = String.Empty;

            if (Request == null)
            {
                return false;
            }

            if (Request.MultiLeg == null)
            {
                return false;
            }

            if (Request.MultiLeg.Count < 1)
            {
                Error = global::SaxoBank.Resources.SaxoBank.LocalizedText28();
                return false;
            }

            // Zero and negative quantities fail here, because they fall below double.Epsilon.
            if (Request.Quantity < double.Epsilon)
            {
                Error = global::SaxoBank.Resources.SaxoBank.LocalizedText41();
                return false;
            }

            accountKey = GetDistinctBrokerParameter(Request);
            // A null or empty key fails with the same message as a bad quantity.
            if (String.IsNullOrEmpty(accountKey))
            {
                Error = global::SaxoBank.Resources.SaxoBank.LocalizedText41();
                return false;
            }

            // The key must match a known account's AccountKey exactly; if no account matches, the
            // order is rejected.
            account = accounts.FirstOrDefault(a => a.AccountKey == accountKey);
            if (account == null)
            {
                Error = global::SaxoBank.Resources.SaxoBank.LocalizedText23();          // Order has not Account or I don't know it
                return false;
            }


            // The parent is raised before any leg, so handlers see it before the children that
            // point to it.
            notification = new SingleRealMarketOrder()
            {
                Tag                     = Request.Tag,

                FilledPrice             = 0d,
                FilledQuantity          = 0d,
                OrderId                 = String.Empty,

                RequestSide             = Request.Side,
                RequestQuantity         = Request.Quantity,
                RequestDateTime         = DateTime.Now,

                RequestPrice            = Request.LimitPrice,
                RequestTrigger          = Request.StopPrice,

                Request              = Request,

                Status               = DataFeed.OrderStatus.NoStatus,

                Symbol               = null,

                BrokerParameters     = account.GetBrokerOrderParameters()
            };


            // Copying the handler to a local means the null check and the call use the same
            // delegate, even if it is unsubscribed in between.
            OrderStatusNotificationHandler handler = orderStatusHandler;
            if (handler != null)
            {
                handler(this, notification);
            }



            foreach (var kvp in Request.MultiLeg)
            {
                // Legs with a null symbol produce no child order.
                if (kvp.Key == null)
                {
                    continue;
                }

                double quantity;

                // Any side not listed counts as a sell.
                switch (Request.Side)
                {
                    case Side.Buy:
                    case Side.BuyToCover:
                        quantity = 1d;
                        break;

                    case Side.Sell:
                    case Side.SellShort:
                    default:
                        quantity = -1d;
                        break;
                }

                // Example: a Sell with a leg ratio of 2 and a request quantity of 3 gives -1 × 2 ×
                // 3 = -6, which becomes a Sell child for 6. A negative ratio on a Buy gives a Sell
                // leg.
                quantity = quantity * kvp.Value * Request.Quantity;

                // A leg with a zero ratio is skipped.
                if (Math.Abs(quantity) < double.Epsilon)
                {
                    continue;
                }

                // Children are market legs with no price or trigger. Each gets its own copy of the
                // parent's broker parameters, or null if the parent has none.
                SingleRealMarketOrder order = new SingleRealMarketOrder()
                {
                    Tag                  = Request.Tag,

                    FilledPrice          = 0d,
                    FilledQuantity       = 0d,
                    OrderId              = String.Empty,

                    RequestSide          = quantity > 0d ? Side.Buy : Side.Sell,
                    RequestQuantity      = Math.Abs(quantity),
                    RequestDateTime      = DateTime.Now,
                    
                    RequestPrice         = null,
                    RequestTrigger       = null,

                    Request              = Request,

                    Status               = DataFeed.OrderStatus.NoStatus,

                    Symbol               = kvp.Key,

                    BrokerParameters     = notification.BrokerParameters == null ? null : BrokerOrderParameters.CreateCopyOrEmpty(notification.BrokerParameters)
                };

                order.SetParentOrder(notification);

                handler = orderStatusHandler;
                if (handler != null)
                {
                    handler(this, order);
                }

            }

            // Returns true even when every leg was skipped and only the parent was raised.
            return true;
        }

        #endregion

    }
}
