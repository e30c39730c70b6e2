using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using DataFeed;
using miraFen;
using unvell.D2DLib;
using Xunit;

namespace Tests.StrategyAndOpenPositionSettings
{
    public class StrategySettingsBrokerCostsTests
    {
        // The chart's feed, as far as the dialog's order tab asks it: its name, and no order parameters.
        private sealed class FeedProxy : RealProxy
        {
            public FeedProxy() : base(typeof(IDataFeed)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_DataFeedName" ? "TX009Feed" : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

        // The strategy settings dialog (as the strategy panel opens it) shows the strategy's broker costs on its
        // costs tab, and its OK writes the edited costs back into the strategy's settings.
        [Fact]
        public void CostsTab_ShowsTheStrategysCosts_AndOkAppliesTheEdits()
        {
            var costs = new BrokerCosts { Value = 2.5, PerUnit = true, Min = 1, Max = 40 };
            var settings = new StrategySettings { BrokerCosts = costs };
            DataManager.AddDataFeed((IDataFeed)new FeedProxy().GetTransparentProxy());
            try
            {
                using (var dialog = new StrategySettingsDialog(settings, new SymbolSelection { Symbol = "ESZ6", DataFeed = "TX009Feed" }, true, false))
                {
                    dialog.Show();
                    Application.DoEvents();
                    ctlStrategySettingsBrokerCosts tab = All(dialog).OfType<ctlStrategySettingsBrokerCosts>().Single();
                    Assert.Equal(2.5, tab.valueInput.Value);
                    Assert.True(tab.perUnitCheckBox.Checked);
                    Assert.False(tab.valueBasedCheckBox.Checked);
                    Assert.Equal(1, tab.minInput.Value);
                    Assert.Equal(40, tab.maxInput.Value);

                    tab.valueInput.Value = 0.1;
                    tab.perUnitCheckBox.Checked = false;
                    tab.valueBasedCheckBox.Checked = true;
                    tab.minInput.Value = 3;
                    tab.maxInput.Value = 25;
                    ((Button)typeof(StrategySettingsDialog).GetField("btnOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();

                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.Same(costs, dialog.CurrentSettings.BrokerCosts);
                    Assert.Equal(0.1, costs.Value);
                    Assert.False(costs.PerUnit);
                    Assert.True(costs.ValueBased);
                    Assert.Equal(3, costs.Min);
                    Assert.Equal(25, costs.Max);
                    // Its figures now charge 0.1 % of a traded value of 10 000, held within 3 and 25.
                    Assert.Equal(10, costs.Calculate(100, 100, 1, 1));
                }
            }
            finally
            {
                AvailableDataFeeds.DataFeeds.Remove("TX009Feed");
                DataManager.ConnectedDataFeeds.Clear();
            }
        }
    }

    public class OpenPositionSettingsTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // The open-position line's settings button (the chart raises OnOpenOpenPositionSettings) opens the
        // open-position settings dialog over the chart's settings; a colour picked there is the chart's once OK is
        // pressed.
        [Fact]
        public void SettingsButton_OpensTheDialog_AndOkGivesTheChartThePickedColour()
        {
            Tests.ChartOnFeedBars.ChartOpensOnFeedBarsTests.WithChart(30, (form, chart) =>
            {
                bool shown = false;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<miraFen.Forms.FormOpenPositionSettings>().FirstOrDefault(f => f.Visible);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    shown = true;
                    ((DevComponents.DotNetBar.ColorPickerButton)typeof(miraFen.Forms.FormOpenPositionSettings).GetField("LongPositionBackgroundColorButton", Any).GetValue(dialog)).SelectedColor = System.Drawing.Color.FromArgb(255, 10, 200, 30);
                    ((Button)typeof(miraFen.Forms.FormOpenPositionSettings).GetField("OkayButton", Any).GetValue(dialog)).PerformClick();
                };
                timer.Start();
                typeof(StockChartDX.StockChartControl).GetMethod("RaiseSettingsChanged", Any).Invoke(chart.StockChartX1, null);
                timer.Dispose();

                Assert.True(shown);
                Assert.Equal(System.Drawing.Color.FromArgb(255, 10, 200, 30).ToArgb(), chart.StockChartX1.OpenPositionSettings.LongPositionBackground.ToGDIColor().ToArgb());
            });
        }
    }
}
