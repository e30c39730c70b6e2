using System;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Strategy.Forms.Settings;
using SymbolManagerConnector;
using Xunit;

namespace Tests.StrategySettingsPanels
{
    static class FormFields
    {
        internal static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    // The strategy settings' currency panel (frmStrategySettings puts it on its options tab for a simple-exchange symbol):
    // it lists the underlying's own currency and its quote currency, and choosing the quote currency values the strategy
    // through its main underlying; the own currency turns the conversion off.
    public class CurrencySettingsPanelTests : IDisposable
    {
        const int Own = 1701, Quote = 1702;

        public CurrencySettingsPanelTests()
        {
            Connection.currencies[Own] = new CurrencyDescription { Name = "CurA" };
            Connection.currencies[Quote] = new CurrencyDescription { Name = "CurB" };
        }

        public void Dispose()
        {
            Connection.currencies.TryRemove(Own, out _);
            Connection.currencies.TryRemove(Quote, out _);
        }

        [Fact]
        public void ChoosingTheQuoteCurrencyValuesTheStrategyThroughItsUnderlyingAndTheOwnCurrencyTurnsItOff()
        {
            var stock = new UnderlyingStock(null, new SymbolSelection { CurrencyID = Own, QuoteCurrencyID = Quote });
            var strategy = new StrategyContext();
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            strategy.Calculate(DateTime.Today);

            using (var form = new Form())
            {
                var panel = new ctlStrategySettingsCurrencySimple { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                panel.Strategy = strategy;

                var combo = FormFields.Field<ComboBox>(panel, "cboCurrency");
                Assert.Equal(new[] { "CurA", "CurB" }, new[] { combo.Items[0].ToString(), combo.Items[1].ToString() });
                Assert.Equal(0, combo.SelectedIndex);

                combo.SelectedIndex = 1;
                panel.ApplySettings();
                Assert.Equal(StrategyMonetaryExchangeMode.UNDERLYING, strategy.MonetaryExchangeInfo.ExchangeMode);
                Assert.Equal(stock.ID, strategy.MonetaryExchangeInfo.UnderlyingID);
                Assert.Equal("CurB", strategy.MonetaryExchangeInfo.ISOCurrencyCode);

                // Shown again, the panel selects the quote currency; choosing the own one switches the conversion off.
                panel.Strategy = strategy;
                Assert.Equal(1, combo.SelectedIndex);
                combo.SelectedIndex = 0;
                panel.ApplySettings();
                Assert.Equal(StrategyMonetaryExchangeMode.NONE, strategy.MonetaryExchangeInfo.ExchangeMode);
            }
        }
    }

    // The barrier option dialog (ctlStrategy's AddBarrierOption opens it): for a call the upper price must lie above the
    // lower one, otherwise the dialog stays open; with valid values it ends with OK.
    public class BarrierOptionDialogTests
    {
        [Fact]
        public void CallWithTheUpperPriceNotAboveTheLowerIsRefusedAndAValidOneIsAccepted()
        {
            using (var form = new StrategyPanels.StrategyParametersForm())
            {
                form.Show();
                FormFields.Field<beeUI.beeDoubleInput>(form, "tbStockPriceFrom").Value = 100;
                FormFields.Field<beeUI.beeDoubleInput>(form, "tbBarrier").Value = 120;
                FormFields.Field<beeUI.beeDoubleInput>(form, "tbStockPriceTo").Value = 100;
                var ok = FormFields.Field<Button>(form, "btnContinue");

                ok.PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.True(form.Visible);

                FormFields.Field<beeUI.beeDoubleInput>(form, "tbStockPriceTo").Value = 110;
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(OptionSeries.CALL, form.SelectedSeries);
                Assert.Equal(110, form.MaxPrice);
            }
        }
    }
    // The strategy settings' value-at-risk panel (frmStrategySettings' display tab): it shows the strategy's Montecarlo days
    // and confidence level; saving writes "all days" as -1 and the chosen level back by its place in the list.
    public class ValueAtRiskSettingsPanelTests
    {
        [Fact]
        public void PanelShowsTheStrategysLevelAndSavesAllDaysAsMinusOneWithTheChosenLevel()
        {
            var strategy = new StrategyContext();
            strategy.Settings.MontecarloDays = 10;
            strategy.Settings.ConfidenceLevel = VARConfidenceLevel.CONFIDENCE_95;
            strategy.Settings.HoldingPeriod = 5;

            using (var form = new Form())
            {
                var panel = new StrategyPanels.StrategySettingsPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                panel.Strategy = strategy;

                var level = FormFields.Field<ComboBox>(panel, "cboConfidenceLevel");
                Assert.Equal(1, level.SelectedIndex);
                Assert.Equal(10, FormFields.Field<DevComponents.Editors.IntegerInput>(panel, "countInput").Value);

                FormFields.Field<CheckBox>(panel, "chkAllDays").Checked = true;
                level.SelectedIndex = 3;
                panel.SaveToContext();
                Assert.Equal(-1, strategy.Settings.MontecarloDays);
                Assert.Equal(VARConfidenceLevel.CONFIDENCE_9999, strategy.Settings.ConfidenceLevel);
                Assert.Equal(5, strategy.Settings.HoldingPeriod);
            }
        }

        [Fact]
        public void AStrategyWithDaysShownAfterOneWithAllDaysKeepsItsDaysWhenSaved()
        {
            var allDays = new StrategyContext();
            allDays.Settings.MontecarloDays = -1;
            var tenDays = new StrategyContext();
            tenDays.Settings.MontecarloDays = 10;

            using (var form = new Form())
            {
                var panel = new StrategyPanels.StrategySettingsPanel { Dock = DockStyle.Fill };
                form.Controls.Add(panel);
                form.Show();
                panel.Strategy = allDays;
                panel.Strategy = tenDays;

                Assert.False(FormFields.Field<CheckBox>(panel, "chkAllDays").Checked);
                panel.SaveToContext();
                Assert.Equal(10, tenDays.Settings.MontecarloDays);
            }
        }
    }
}
