using System;
using System.Threading;
using DataFeed;
using IxroLio.Search.Engine.AutoBrief;
using IxroLio.Search.Engine.AutoBrief2;
using Xunit;

namespace Tests.AutoBriefRun
{
    /// <summary>054: the auto-brief run that 033's timer starts (AutoBrief2Collection.CheckAndRun): a brief due this
    /// minute runs once on its thread, refreshes its index first (MarketDataUpdater) and, when the index data does not
    /// load, stops with the index error and raises OnEndRun; the same minute does not start it again.</summary>
    public class AutoBrief2RunTests
    {
        [Fact]
        public void ADueBriefRunsOnceAndStopsWhenItsIndexDataDoesNotLoad()
        {
            if (DateTime.Now.Second > 55) Thread.Sleep(5000);
            var now = DateTime.Now;
            var brief = new AutoBrief2 { IndexSymbol = new SymbolSelection { Name = "IDX" }, TimeOfDay = new TimeSpan(now.Hour, now.Minute, 0) };
            brief.DaysOfWeek.Add(now.DayOfWeek);
            brief.UnderlyingSymbols.Add(new SymbolSelection { Name = "UND" });

            var cancel = new CancellationTokenSource();
            var ended = new ManualResetEventSlim();
            int starts = 0;
            string refreshed = null;
            EventHandler<OnStartRunEventArgs> onStart = (s, e) => { starts++; e.CtsCancel = cancel; };
            // The index has no data feed, so its refresh (MarketDataUpdater.Update) fails; the cancel then ends the 30 s retry wait.
            EventHandler<OnRunnerStateChangedEventArgs> onState = (s, e) => { if (e.UnderlyingName != null) { refreshed = e.UnderlyingName; cancel.CancelAfter(500); } };
            EventHandler<EventArgs> onEnd = (s, e) => ended.Set();
            AutoBrief2Collection.OnStartRun += onStart;
            AutoBrief2Collection.OnRunnerStateChanged += onState;
            AutoBrief2Collection.OnEndRun += onEnd;
            AutoBrief2Collection.Briefs.Add(brief);
            try
            {
                AutoBrief2Collection.CheckAndRun();
                Assert.True(ended.Wait(10000));
                Assert.Equal(1, starts);
                Assert.Equal(brief.IndexSymbol.ToString(), refreshed);
                Assert.NotNull(brief.Error);

                AutoBrief2Collection.CheckAndRun();
                Assert.Equal(1, starts);
            }
            finally
            {
                AutoBrief2Collection.Briefs.Remove(brief);
                AutoBrief2Collection.OnStartRun -= onStart;
                AutoBrief2Collection.OnRunnerStateChanged -= onState;
                AutoBrief2Collection.OnEndRun -= onEnd;
            }
        }

        [Fact]
        public void ABriefThatRanOnThisWeekdayLastWeekRunsAgainToday()
        {
            if (DateTime.Now.Second > 55) Thread.Sleep(5000);
            var now = DateTime.Now;
            var brief = new AutoBrief2 { IndexSymbol = new SymbolSelection { Name = "IDX" }, TimeOfDay = new TimeSpan(now.Hour, now.Minute, 0) };
            brief.DaysOfWeek.Add(now.DayOfWeek);
            brief.UnderlyingSymbols.Add(new SymbolSelection { Name = "UND" });
            // The state a run on this weekday a week ago left behind.
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            typeof(AutoBrief2).GetField("lastRunDay", flags).SetValue(brief, (DayOfWeek?)now.DayOfWeek);
            typeof(AutoBrief2).GetField("lastRunDate", flags)?.SetValue(brief, (DateTime?)now.Date.AddDays(-7));

            Assert.True(brief.CheckIfAutoBriefShouldRun());
            Assert.False(brief.CheckIfAutoBriefShouldRun());
        }
    }
}
