using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using velroLio;
using Xunit;

namespace Tests.TpoChartShortHistory
{
    /// <summary>
    /// 025's TPO chart: a history of fewer than three days is no profile, and the chart stops its running history request
    /// (the request leaves the history manager) and forgets its session.
    /// </summary>
    public class TpoChartShortHistoryTests
    {
        [Fact]
        public void TooShortHistoryStopsTheRunningRequest()
        {
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            var feeds = (ConcurrentDictionary<Guid, IDataFeed>)typeof(HistoryContextManager)
                .GetField("FeedsById", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Guid session = Guid.NewGuid();
            using (var form = new Form { Width = 800, Height = 500 })
            {
                var chart = new TPOChart { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                Application.DoEvents();
                feeds[session] = null;
                typeof(TPOChart).GetField("sessionId", Private).SetValue(chart, session);

                var day = new DateTime(2024, 3, 4, 9, 0, 0);
                var history = new BarSerie(Enumerable.Range(0, 4).Select(i => new Bar(day.AddMinutes(30 * i), 100, 101, 99, 100, 10)).ToList());
                typeof(TPOChart).GetMethod("HandleDataAvailable", Private).Invoke(chart, new object[] { session, history });

                Assert.False(feeds.ContainsKey(session));
                Assert.Equal(Guid.Empty, typeof(TPOChart).GetField("sessionId", Private).GetValue(chart));
            }
        }
    }
}
