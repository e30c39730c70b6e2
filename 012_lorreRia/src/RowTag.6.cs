/*
 * Tracks the state of a chart row: whether its chart's data feed holds live orders for it, and the
 * quick alerts attached to it. Quick alerts are matched by their FullSpecString, and removing one
 * detaches its CheckConditions handler from ValueItem1 before dropping it from QuickAlerts.
 * Editing removes the old alert and wires up the new one's events. Copying builds new alert
 * objects from another row's alerts rather than sharing the same instances.
 */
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
        /// <summary>
        /// Returns true as soon as any order in Orders is found in the feed with status Pending,
        /// Working or WorkingStop. Ids the feed doesn't know are skipped. Returns false when no
        /// feed matches ChartSelection.
        /// </summary>
        public bool HasPendingOrders()
        {
            if (AvailableDataFeeds.GetByChartSelection(ChartSelection) != null)
            {
                foreach (var orderId in Orders)
                {
                    SingleRealMarketOrder sRMOrder = AvailableDataFeeds.GetByChartSelection(ChartSelection).GetSingleRealMarketOrderFromID(orderId.Key);
                    if (sRMOrder != null && (sRMOrder.Status == OrderStatus.Pending || sRMOrder.Status == OrderStatus.Working || sRMOrder.Status == OrderStatus.WorkingStop))
                        return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Falls back to the default object text when no chart is selected.
        /// </summary>
        public override string ToString() => (ChartSelection == null) ? base.ToString() : ChartSelection.GetTitle();

        /// <summary>
        /// True if any quick alert has a WhenTriggered other than AlertTriggeredDate.nev.
        /// </summary>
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
                // Only the first alert with an equal FullSpecString is removed; a null argument or
                // no match leaves QuickAlerts unchanged.
                if (x.FullSpecString() == alert.FullSpecString())
                {
                    try
                    {
                        x.ValueItem1.OnValueChanged -= x.CheckConditions;
                    }
                    catch (Exception ex)
                    {
                        // A failure to unsubscribe is logged, and the alert is still removed.
                        zalneBex.Logger.Main.Error(ex);
                    }
                    xToRemove = x;
                    break;
                }
            }
            // Removal happens after the loop so the collection is not changed while it is being
            // enumerated.
            if (xToRemove != null)
            {
                QuickAlerts.Remove(xToRemove);
                ClearSingleQuickAlert(xToRemove);
            }
        }

        public void OnEditQuickAlert(AlertBase src, AlertBase dest)
        {
            OnRemoveQuickAlert(src);
            dest.ValueItem1.OnValueChanged += dest.CheckConditions;
            dest.OnEdited += OnEditQuickAlert;
            dest.OnRemove += OnRemoveQuickAlert;
            dest.OnPaused += frmAlertList.NotifyAlertPaused;
            QuickAlerts.Add(dest);
        }

        public void CopyQuickAlertsFromTag(RowTag src)
        {
            // Iterates a copy so the enumeration stays valid whatever ClearSingleQuickAlert does
            // to QuickAlerts.
            foreach (AlertBase x in new List<AlertBase>(QuickAlerts))
                ClearSingleQuickAlert(x);
            QuickAlerts.Clear();
            foreach (AlertBase x in src.QuickAlerts)
            {
                AlertBase ab = x;
                if (ab == null) continue;
                if (ab.ValueItem1 == null) continue;
                AlertBase alert = null;
                AlertOnValue avalue = ab as AlertOnValue;
                if (avalue != null)
                    alert = new AlertOnValue
                    {
                        Condition = avalue.Condition,
                        Level = avalue.Level
                    };
                // A source matching both casts ends up as an AlertPercent because this check runs
                // second; sources of neither type, or without ValueItem1, are not copied.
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

                    SetQuickAlertEvents(alert);
                    QuickAlerts.Add(alert);
                }
            }
        }
    }
}
