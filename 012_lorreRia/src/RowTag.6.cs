using calneVo;
using lorreRia.Resources;
using veltaNix;
using DataFeed;
using System;
using System.Collections.Generic;

namespace lorreRia
{
    public partial class RowTag
    {
        public double GetLastPrice()
        {
            // Price fallback order: Last, then the Ask/Bid midpoint when both are positive, else
            // whichever side is positive, then the bar series. For example, Last 0, Ask 10.2 and
            // Bid 10.0 give 10.1.
            double price = Last;
            if (price < double.Epsilon)
                price = (Ask > double.Epsilon && Bid > double.Epsilon) ? (Ask + Bid) / 2 : (Ask > double.Epsilon ? Ask : Bid);
            // A result of 0 means no quote and no bars were available.
            if (price < double.Epsilon && m_Bars != null)
                price = m_Bars.GetLastPrice();
            return price;
        }

        /// <summary>
        /// Reports through the callback rather than a return value. A manual position always takes
        /// precedence over the live market position.
        /// </summary>
        public void GetProfitLoss(Action<double> callback)
        {
            // Without a symbol selection, the stored P/L is reset and MaxProfit gets negative
            // infinity, so any later profit will exceed it.
            if (ChartSelection == null || ChartSelection.SymbolSelection == null)
            {
                CurrentProfitLoss.Value = 0;
                MaxProfit.Value = double.NegativeInfinity;
                callback?.Invoke(0);
                return;
            }
            OpenPosition openPos = null;
            // The price is read when the lambda runs, not when it is created. A null position
            // yields 0.
            Func<double> profitOf = () => openPos == null ? 0 : ChartSelection.SymbolSelection.GetProfitLoss(openPos.Quantity, openPos.GetRealAveragePrice(ChartSelection.SymbolSelection), GetLastPrice());
            if (m_manualPosition != null)
            {
                openPos = m_manualPosition;
                double manualProfit = profitOf();
                callback?.Invoke(manualProfit);
                return;
            }
            // Reached only when no manual position is set. The stored CurrentProfitLoss and
            // MaxProfit are left unchanged on this path.
            openPos = m_realMarketOpenPosition.Value;
            double realProfit = profitOf();
            callback?.Invoke(realProfit);
        }

        public bool HasPendingOrders()
        {
            // Without a provider, order status can't be resolved, so the row reports no pending
            // orders.
            if (AvailableDataFeeds.GetByChartSelection(ChartSelection) != null)
            {
                foreach (var orderId in Orders)
                {
                    SingleRealMarketOrder sRMOrder = AvailableDataFeeds.GetByChartSelection(ChartSelection).GetSingleRealMarketOrderFromID(orderId.Key);
                    // Pending, Working and WorkingStop all count as open. IDs the provider can't
                    // resolve are ignored.
                    if (sRMOrder != null && (sRMOrder.Status == OrderStatus.Pending || sRMOrder.Status == OrderStatus.Working || sRMOrder.Status == OrderStatus.WorkingStop))
                        return true;
                }
                return false;
            }
            return false;
        }

        public void ClearUpdateUI()
        {
            UpdateUI.Value = false;
            UpdateUIPrice.Value = false;
            UpdateUITradeVolume.Value = false;
            UpdateUIBidPrice.Value = false;
            UpdateUIBidSize.Value = false;
            UpdateUIAskPrice.Value = false;
            UpdateUIAskSize.Value = false;
            UpdateUILastTickTime.Value = false;
        }

        public override string ToString() => (ChartSelection == null) ? base.ToString() : ChartSelection.GetTitle();

        public bool HasSignaledQuickAlerts()
        {
            foreach (AlertBase x in QuickAlerts)
                if (x.WhenTriggered != AlertBase.AlertTriggeredDate.nev)
                    return true;
            return false;
        }

        public void OnRemoveQuickAlert(AlertBase alert)
        {
            if (alert == null) return;
            AlertBase xToRemove = null;
            foreach (AlertBase x in QuickAlerts)
            {
                if (x == null) continue;
                // Alerts are matched by their full spec string, not by reference, so an equivalent
                // copy removes the stored instance.
                if (x.FullSpecString() == alert.FullSpecString())
                {
                    try
                    {
                        // The unsubscribe failure is logged, but removal still goes ahead.
                        x.ValueItem1.OnValueChanged -= x.CheckConditions;
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.Main.Error(ex);
                    }
                    xToRemove = x;
                    break;
                }
            }
            if (xToRemove != null)
            {
                QuickAlerts.Remove(xToRemove);
                ClearSingleQuickAlert(xToRemove);
            }
        }

        public void OnEditQuickAlert(AlertBase src, AlertBase dest)
        {
            // Removing by spec first keeps an edit from leaving two alerts with the same spec in
            // the list.
            OnRemoveQuickAlert(src);
            dest.ValueItem1.OnValueChanged += dest.CheckConditions;
            dest.OnEdited += OnEditQuickAlert;
            dest.OnRemove += OnRemoveQuickAlert;
            dest.OnPaused += frmAlertList.NotifyAlertPaused;
            QuickAlerts.Add(dest);
        }

        public void CopyQuickAlertsFromTag(RowTag src)
        {
            // Iterates over a snapshot so that clearing each alert can't disturb the enumeration
            // of QuickAlerts.
            foreach (AlertBase x in new List<AlertBase>(QuickAlerts))
                ClearSingleQuickAlert(x);
            QuickAlerts.Clear();
            foreach (AlertBase x in src.QuickAlerts)
            {
                AlertBase ab = x;
                if (ab == null) continue;
                // Source alerts without a value item are skipped, as is any type other than
                // AlertOnValue or AlertPercent.
                if (ab.ValueItem1 == null) continue;
                AlertBase alert = null;
                AlertOnValue avalue = ab as AlertOnValue;
                if (avalue != null)
                    alert = new AlertOnValue
                    {
                        Condition = avalue.Condition,
                        Level = avalue.Level
                    };
                AlertPercent pvalue = ab as AlertPercent;
                if (pvalue != null)
                    alert = new AlertPercent
                    {
                        LevelMod = pvalue.LevelMod,
                        RelativeToOppositeOrders = pvalue.RelativeToOppositeOrders
                    };
                if (alert != null)
                {
                    alert.LifeTimeType = ab.LifeTimeType;
                    alert.ExpireDT = ab.ExpireDT;
                    alert.Email = ab.Email;
                    alert.Paused = ab.Paused;
                    alert.Symbol = ab.Symbol;

                    alert.OnEdited += OnEditQuickAlert;
                    alert.OnRemove += OnRemoveQuickAlert;
                    alert.OnPaused += frmAlertList.NotifyAlertPaused;
                    alert.OnShowList += OnQuickAlertsShowList;

                    alert.Sound = ab.Sound;
                    alert.Speech = ab.Speech;
                    alert.Symbol = ab.Symbol;

                    // Events are set on the source alert ab, not on the new copy.
                    SetQuickAlertEvents(ab);
                    QuickAlerts.Add(alert);
                }
            }
        }
    }
}
