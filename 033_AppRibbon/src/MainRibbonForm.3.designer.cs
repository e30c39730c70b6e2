using System;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using DevComponents.DotNetBar;
using IxroLio.Chain.Controls;

namespace App.Ribbon
{

    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void OnSettlementMethodChanged(object p, EventArgs e)
        {
            var item = ActiveView.SettingsComboBox?.SelectedItem as beeUI.ComboItem;
            if (item == null) return;

            DataFeed.WhatIfSettlementMethod method = 0;

            try { method = (DataFeed.WhatIfSettlementMethod)item.Value; }
            catch { return; }

            var ctl = GetStrategy() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null) return;

            ctl.SetWhatIfSettlementMethod(method);
        }

        private void ApplyWhatIfSettings(object p, EventArgs e)
        {
            var ctl = GetStrategy() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null) return;

            var WhatIf = ctl.StrategyWhatIfSettings;

            if (WhatIf == null) return;

            var now = RibbonNewsReader.GetCurrentTime(107, 73);
            var whatIfDate = BinaryStreamExtensions.GetDatePart(ref now, 'ʪ', 737);
            whatIfDate = RibbonIcebergOptionsEvaluator2D.AddHoursToDate(ref whatIfDate, TradingSettingsPanel.GetHourValue(ref now, 990, 970), 89, '@');
            now = frmAbout.AddMinutesToDate(ref whatIfDate, now.Minute, 211, 'ä');

            var settings = new WhatIfSettings()
            {
                WhatIfDate = now,
                InitialPrice = 0,
                Volatility = int.MinValue,
                MultiplierForVolInput = double.NaN,
                UnderlyingPrice = double.NaN, VolatilityChange = 0,
            };

            ViewControlHelpers.ApplyWhatIfSettings(ctl, settings, 'ɹ', 'ȣ');

            if (double.IsNaN(WhatIf.InitialPrice) || double.IsInfinity(WhatIf.InitialPrice)) return;
            if (!(Math.Abs(WhatIf.InitialPrice) > double.Epsilon)) return;

            isRefreshing = false;
            try
            {
                ActiveView.PriceInput.Value = WhatIf.InitialPrice;
                ActiveView.QuantityInput.Value = 0.0;
                ActiveView.LimitValueInput.Value = 0.0;
                ActiveView.AnalysisDateInput.Value = now;
                ActiveView.DaysLabel.Text = DataFeedGridForm.DecryptString(13, 470644739, 4, 'k');
            }
            finally
            {
                isRefreshing = true;
            }
        }

        private void HandleWhatIfReset(object p, EventArgs e)
        {
            var ctl = GetStrategy() as IxroLio.Strategy.Controls.ctlStrategy;
            if (ctl == null) return;

            var now = RibbonNewsReader.GetCurrentTime(1000, 970);
            var whatIfDate = BinaryStreamExtensions.GetDatePart(ref now, 't', 63);
            whatIfDate = RibbonIcebergOptionsEvaluator2D.AddHoursToDate(ref whatIfDate, TradingSettingsPanel.GetHourValue(ref now, 622, 634), 1009, 'Ϩ');
            whatIfDate = frmAbout.AddMinutesToDate(ref whatIfDate, now.Minute, 633, 'Ɏ');

            var item = new WhatIfSettings()
            {
                WhatIfDate = whatIfDate,
                InitialPrice = double.NaN,
                Volatility = int.MinValue,
                MultiplierForVolInput = double.NaN,
                UnderlyingPrice = double.NaN, VolatilityChange = double.NaN,

            };

            ctl.StrategyWhatIfSettings = item;
            ActiveView.DaysLabel.Text = DataFeedGridForm.DecryptString(20, 470644740, 3, '±');
            isRefreshing = false;
            try
            {
                ActiveView.AnalysisDateInput.Value = whatIfDate;
            }
            finally
            {
                isRefreshing = true;
            }
        }
    }
}
