namespace lorreRia
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Linq;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using calneVo;
    using DataFeed;
    using PrinoTec.EasyScript;
    using veltaNix;

    public partial class RowTag
    {
        public void SetQuickAlertEvents(AlertBase dest)
        {
            if (dest == null) return;
            if (dest.Item == null) return;

            if (dest.Item.Name == Resources.DataManager.Price_Bid)
            {
                if (m_bid == null)
                    m_bid = new ValueItem(Resources.DataManager.Price_Bid);
                dest.Item = m_bid;
                m_bid.OnValueChanged += new ValueItem.OnValueChangedDelegate(dest.CheckConditions);
            }

            if (dest.Item.Name == Resources.DataManager.Price_Ask)
            {
                if (m_ask == null)
                    m_ask = new ValueItem(Resources.DataManager.Price_Ask);
                dest.Item = m_ask;
                m_ask.OnValueChanged += new ValueItem.OnValueChangedDelegate(dest.CheckConditions);
            }

            if (dest.Item.Name == Resources.DataManager.Price_Last)
            {
                if (m_last == null)
                    m_last = new ValueItem(Resources.DataManager.Price_Last);
                dest.Item = m_last;
                m_last.OnValueChanged += new ValueItem.OnValueChangedDelegate(dest.CheckConditions);
            }

            if (dest.Item.Name == Resources.DataManager.Price_DailyProfitLoss)
            {
                if (m_profitLoss == null)
                    m_profitLoss = new ValueItem(Resources.DataManager.Price_DailyProfitLoss);
                dest.Item = m_profitLoss;
                m_profitLoss.OnValueChanged += new ValueItem.OnValueChangedDelegate(dest.CheckConditions);
            }

            if (dest.Item.Name == Resources.DataManager.Average_Price)
            {
                if (m_averagePrice == null)
                    m_averagePrice = new ValueItem(Resources.DataManager.Average_Price);
                dest.Item = m_averagePrice;
                m_averagePrice.OnValueChanged += new ValueItem.OnValueChangedDelegate(dest.CheckConditions);
            }

            if (dest.Item.Name == Resources.DataManager.Average_Lots)
            {
                if (m_quantity == null)
                    m_quantity = new ValueItem(Resources.DataManager.Average_Lots);
                dest.Item = m_quantity;
                m_quantity.OnValueChanged += new ValueItem.OnValueChangedDelegate(dest.CheckConditions);
            }
        }
        public ValueItem EnsureBidItem()
        {
            if (m_bid == null)
                m_bid = new ValueItem(Resources.DataManager.Price_Bid);
            return m_bid;
        }
        public ValueItem EnsureAskItem()
        {
            if (m_ask == null)
                m_ask = new ValueItem(Resources.DataManager.Price_Ask);
            return m_ask;
        }
        public ValueItem EnsureLastItem()
        {
            if (m_last == null)
                m_last = new ValueItem(Resources.DataManager.Price_Last);
            return m_last;
        }
        public ValueItem EnsureProfitLossItem()
        {
            if (m_profitLoss == null)
                m_profitLoss = new ValueItem(Resources.DataManager.Price_DailyProfitLoss);
            return m_profitLoss;
        }
        public ValueItem EnsureAveragePriceItem()
        {
            if (m_averagePrice == null)
                m_averagePrice = new ValueItem(Resources.DataManager.Average_Price);
            return m_averagePrice;
        }
        public ValueItem EnsureQuantityItem()
        {
            if (m_quantity == null)
                m_quantity = new ValueItem(Resources.DataManager.Average_Lots);
            return m_quantity;
        }
        public void OnQuickAlertsShowList(AlertBase alert)
        {
            if (m_quickAlertShowList != null)
                m_quickAlertShowList(this, alert);
        }

        protected void ClearQuickAlerts()
        {
            if (QuickAlerts == null) return;
            List<AlertBase> temp = new List<AlertBase>(QuickAlerts);
            QuickAlerts.Clear();
            foreach (AlertBase al in temp)
                ClearSingleQuickAlert(al);
            temp.Clear();
        }
        protected void ClearSingleQuickAlert(AlertBase qa)
        {
            if (qa == null) return;

            qa.OnEdited -= new AlertBase.OnAlertEditedDelegate(OnEditQuickAlert);
            qa.OnRemove -= new AlertBase.OnAlertRemoveDelegate(OnRemoveQuickAlert);
            qa.OnPaused -= new AlertBase.OnAlertPausedDelegate(frmAlertList.NotifyAlertPaused);
            qa.OnShowList -= new AlertBase.OnShowListDelegate(OnQuickAlertsShowList);

            if (qa.Item != null)
            {
                if (qa.Item.Name == Resources.DataManager.Price_Bid && m_bid != null)
                    m_bid.OnValueChanged -= new ValueItem.OnValueChangedDelegate(qa.CheckConditions);

                if (qa.Item.Name == Resources.DataManager.Price_Ask && m_ask != null)
                    m_ask.OnValueChanged -= new ValueItem.OnValueChangedDelegate(qa.CheckConditions);

                if (qa.Item.Name == Resources.DataManager.Price_Last && m_last != null)
                    m_last.OnValueChanged -= new ValueItem.OnValueChangedDelegate(qa.CheckConditions);

                if (qa.Item.Name == Resources.DataManager.Price_DailyProfitLoss && m_profitLoss != null)
                    m_profitLoss.OnValueChanged -= new ValueItem.OnValueChangedDelegate(qa.CheckConditions);

                if (qa.Item.Name == Resources.DataManager.Average_Price && m_averagePrice != null)
                    m_averagePrice.OnValueChanged -= new ValueItem.OnValueChangedDelegate(qa.CheckConditions);

                if (qa.Item.Name == Resources.DataManager.Average_Lots && m_quantity != null)
                    m_quantity.OnValueChanged -= new ValueItem.OnValueChangedDelegate(qa.CheckConditions);
            }
            qa.Item = null;
            qa.Paused = true;
            qa.CloseNotificationWindow();
            qa.Dispose();
        }
        public void AddIndicator(DataManagerScriptedIndicator Indicator)
        {
            if (Indicator == null) return;
            DataManagerScriptedIndicator di = m_Indicators.AddOrUpdate(Indicator.ID, Indicator, (key, old) => old);
            Calculate(di);
        }
        public void EditIndicator(DataManagerScriptedIndicator Indicator)
        {
            RemoveIndicator(Indicator);
            AddIndicator(Indicator);
        }
        public void RemoveIndicator(DataManagerScriptedIndicator Indicator)
        {
            if (Indicator == null) return;
            DataManagerScriptedIndicator v;
            m_Indicators.TryRemove(Indicator.ID, out v);
        }
        public void CalculateOnly(DataManagerScriptedIndicator Indicator)
        {
            if (m_Bars == null) return;
            if (m_Bars.Count < 3) return;
            if (Indicator == null) return;

            Indicator.Script.Calculate(m_Bars, true, false);
        }
    }
}
