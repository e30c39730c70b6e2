using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DataFeed;
using Xunit;

namespace Tests.WatchlistChartSelectionAndProgress
{
    // The watchlist row's chart selection dialog (Support.ChartSelectionForm, opened by the grid's "edit chart selection"):
    // it shows the row's symbol, timeframe and bar count; a daily-or-longer timeframe fixes the interval at 1; OK returns a
    // new chart selection with the edited values, refused (with a message) for a timeframe the symbol's feed can't serve.
    public class WatchlistChartSelectionTests : IDisposable
    {
        const string FeedName = "P8Feed";

        // A feed as the dialog sees it: its configuration's features.
        sealed class FeedProxy : RealProxy
        {
            readonly DataFeedConfig config;

            public FeedProxy(DatafeedFeatures features) : base(typeof(IDataFeed)) { config = new DataFeedConfig { Features = features }; }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var ret = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName == "get_CONFIG" ? config
                    : ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : null;
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        public WatchlistChartSelectionTests()
        {
            beeUI.beeDialogs.Initialize();
            AvailableDataFeeds.DataFeeds[FeedName] = (IDataFeed)new FeedProxy(DatafeedFeatures.TickHistoricalData).GetTransparentProxy();
        }

        public void Dispose() => AvailableDataFeeds.DataFeeds.Remove(FeedName);

        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static ChartSelection Row() => new ChartSelection
        {
            SymbolSelection = new SymbolSelection { Symbol = "WLA", Name = "Watchlist Alpha", DataFeed = FeedName },
            Periodicity = Periodicity.Daily,
            Interval = 1,
            BarsCount = 300
        };

        [Fact]
        public void DialogShowsTheRowAndOkReturnsANewSelectionWithTheEditedTimeframe()
        {
            ChartSelection row = Row();
            using (var form = new Support.ChartSelectionForm(row))
            {
                form.Show();
                var bars = Field<DevComponents.Editors.IntegerInput>(form, "barsCountInput");
                Assert.Equal("Watchlist Alpha", Field<Label>(form, "lblWatchlist").Text);
                Assert.Equal((int)Periodicity.Daily, beeUI.ComboItem.GetComboValue(form.cmbWatchlist, -1));
                Assert.Equal(300, bars.Value);
                Assert.False(form.integerInputHigh.Enabled);

                beeUI.ComboItem.SetComboItem(form.cmbWatchlist, (int)Periodicity.Minutely);
                Assert.True(form.integerInputHigh.Enabled);
                form.integerInputHigh.Value = 5;
                bars.Value = 500;
                beeUI.ComboItem.SetComboItem(form.cmbWatchlist, (int)Periodicity.Weekly);
                Assert.Equal(1, form.integerInputHigh.Value);
                Assert.False(form.integerInputHigh.Enabled);
                beeUI.ComboItem.SetComboItem(form.cmbWatchlist, (int)Periodicity.Minutely);
                form.integerInputHigh.Value = 5;

                Field<DevComponents.DotNetBar.ButtonX>(form, "actionButton").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                ChartSelection chosen = form.GetChartSelection();
                Assert.NotSame(row, chosen);
                Assert.Same(row.SymbolSelection, chosen.SymbolSelection);
                Assert.Equal(Periodicity.Minutely, chosen.Periodicity);
                Assert.Equal(5, chosen.Interval);
                Assert.Equal(500, chosen.BarsCount);
                Assert.Equal(Periodicity.Daily, row.Periodicity);
            }
        }

        [Fact]
        public void MonthlyBarsFromAFeedWithoutThemAreRefusedWithAMessage()
        {
            ChartSelection row = Row();
            using (var form = new Support.ChartSelectionForm(row))
            using (var closer = new Timer { Interval = 50 })
            {
                form.Show();
                int messages = 0;
                closer.Tick += (s, e) =>
                {
                    foreach (Form message in Application.OpenForms.OfType<beeUI.frmTaskMessage>().ToList())
                    {
                        messages++;
                        message.Close();
                    }
                };
                closer.Start();
                beeUI.ComboItem.SetComboItem(form.cmbWatchlist, (int)Periodicity.Monthly);

                Field<DevComponents.DotNetBar.ButtonX>(form, "actionButton").PerformClick();

                Assert.Equal(1, messages);
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Same(row, form.GetChartSelection());
            }
        }
    }
    // The watchlist's progress dialog (Support.ProgressForm, shown while the grid loads its rows): the bar shows the share
    // done as a percentage, a worker thread's update reaches it through the dialog's own thread, and only RequestClose
    // closes it (the user's close is refused).
    public class WatchlistProgressTests
    {
        [Fact]
        public void ProgressShowsThePercentageAcrossThreadsAndOnlyRequestCloseClosesTheDialog()
        {
            using (var form = new Support.ProgressForm())
            {
                form.Show();
                var bar = (DevComponents.DotNetBar.Controls.ProgressBarX)form.GetType().GetField("pb", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                form.UpdateProgress(200, 50);
                Assert.Equal("25.00 %", bar.Text);

                var worker = new System.Threading.Thread(() => form.UpdateProgress(8, 6));
                worker.Start();
                worker.Join();
                for (int i = 0; i < 100 && bar.Value != 6; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.Equal(6, bar.Value);
                Assert.Equal("75.00 %", bar.Text);

                form.Close();
                Assert.True(form.Visible);
                form.RequestClose();
                Assert.True(form.IsDisposed || !form.Visible);
            }
        }
    }
}
