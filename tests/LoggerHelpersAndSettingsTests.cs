using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using calneVo;
using Xunit;

namespace Tests.SharedHelpersAndNetwork
{
    public class LoggerTests
    {
        [Fact]
        public void NamedLogWritesEntryToItsFileInConfiguredFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "logger_logs_" + Guid.NewGuid().ToString("N"));
            zalneBex.Configuration.LogDirectory = dir;
            zalneBex.Logger log = null;
            zalneBex.Logger.GetLoggerInstance(ref log, "LoggerTest");
            log.Info("hello entry");

            string file = Path.Combine(dir, zalneBex.Configuration.LogPath, DateTime.Now.ToString("yyyyMMdd") + "_LoggerTest.log");
            Assert.True(File.Exists(file));
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Contains("INFO  - hello entry", reader.ReadToEnd());
        }

        [Fact]
        public void ErrorsReachOnMessageWithLogNameButInfoDoesNot()
        {
            zalneBex.Configuration.LogDirectory = Path.Combine(Path.GetTempPath(), "logger_logs_" + Guid.NewGuid().ToString("N"));
            zalneBex.Logger log = null;
            zalneBex.Logger.GetLoggerInstance(ref log, "LoggerEvents");
            var seen = new List<string>();
            EventHandler<string> handler = (s, m) => { lock (seen) seen.Add(m); };
            zalneBex.Logger.OnMessage += handler;
            try
            {
                log.Info("quiet");
                log.Error("loud");
            }
            finally
            {
                zalneBex.Logger.OnMessage -= handler;
            }
            lock (seen)
            {
                Assert.Contains("[LoggerEvents] loud", seen);
                Assert.DoesNotContain(seen, m => m.Contains("quiet"));
            }
        }
    }

    public class SharedHelpersTests
    {
        [Fact]
        public void NiceNumberStepsThroughOneTwoFiveSeries()
        {
            Assert.Equal(2.0, 3.7.NiceNumber(), 9);
            Assert.Equal(5.0, 3.7.NiceNumber(false), 9);
            Assert.Equal(10.0, 7.0.NiceNumber(false), 9);
            Assert.Equal(1.0, 2.0.NiceNumber(), 9);
        }

        [Fact]
        public void FindNearestPicksClosestItem()
        {
            Assert.Equal(4.0, new[] { 1.0, 4.0, 9.0 }.FindNearest(5.0));
            Assert.Equal(2m, new[] { 2m, 8m }.FindNearest(4m));
            var d = new DateTime(2024, 1, 10);
            Assert.Equal(d, new[] { d.AddDays(-5), d, d.AddDays(3) }.FindNearest(d.AddDays(1)));
            Assert.Equal(double.NaN, new double[0].FindNearest(5.0));
        }

        [Fact]
        public void ColourHelpersScaleChannels()
        {
            Assert.Equal(Color.FromArgb(160, 160, 160).ToArgb(), Color.FromArgb(200, 200, 200).Darken().ToArgb());
            Assert.Equal(255, Color.White.Luminance());
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), 25.0.CalculateColorScale(0, 100).ToArgb());
            Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), 50.0.CalculateColorScale(0, 100).ToArgb());
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), 25m.CalculateColorScale(0m, 100m).ToArgb());
            Assert.Equal(Color.FromArgb(10, 20, 30, 40).ToArgb(), Color.FromArgb(0, 0, 0, 0).AverageWith(Color.FromArgb(20, 40, 60, 80)).ToArgb());
        }

        [Fact]
        public void XAverageSeedsWithFirstValueThenSmooths()
        {
            Assert.Equal(10.0, double.NaN.XAverage(10.0, 9));
            Assert.Equal(0.2 * 10 + 0.8 * 5, 5.0.XAverage(10.0, 9), 9);
            Assert.Equal(0.2m * 10 + 0.8m * 5, 5m.XAverage(10m, 9));
            Assert.Equal(10m, decimal.MaxValue.XAverage(10m, 9));
        }

        [Fact]
        public void UnixTimestampRoundTrips()
        {
            var t = new DateTime(2024, 3, 1, 12, 30, 0, DateTimeKind.Utc);
            Assert.Equal(1709296200000UL, t.GetUnixTimestampMillis());
            Assert.Equal(t, t.GetUnixTimestampMillis().GetDateTimeFromUnixTimestamp());
        }

        [Fact]
        public void SaveToFileIsReadBackAndMissingNameIsReported()
        {
            string file = Path.GetTempFileName();
            Assert.True(LoadSave.SaveToFile(new List<int> { 1, 2, 3 }, file));
            Assert.Equal(new List<int> { 1, 2, 3 }, LoadSave.LoadFromFile<List<int>>(file));
            Assert.Null(LoadSave.LoadFromFile<List<int>>(null));
            Assert.IsType<FileNotFoundException>(LoadSave.GetLastException());
        }

        [Fact]
        public void StrategySettingsWithBrokerCostsAreReadBack()
        {
            var s = new StrategySettings { InitialCapital = 5000, SlippageTicks = 2 };
            s.BrokerCosts = new BrokerCosts { ID = 3, Name = "b", PerUnit = true, Value = 2, Min = 5, Max = 50 };
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            bw.Write(s);
            ms.Position = 0;
            var r = new BinaryReader(ms).ReadStrategySettings();
            Assert.Equal(5000, r.InitialCapital);
            Assert.Equal(2, r.SlippageTicks);
            Assert.Equal("b", r.BrokerCosts.Name);
            // Per unit: 10 units at 2 is 20; 1 unit is lifted to Min, 100 units held at Max.
            Assert.Equal(20, r.CalculateBrokerCosts(10, 100, 1, 1));
            Assert.Equal(5, r.CalculateBrokerCosts(1, 100, 1, 1));
            Assert.Equal(50, r.CalculateBrokerCosts(100, 100, 1, 1));
        }

        [Fact]
        public void PlanningSettingsAreReadBackWithAllFrequencies()
        {
            var p = new PlanningSettings { AutoRun = true, Frequency = PlanningFrequency.Monthly };
            p.DailySettings.Time = TimeSpan.FromHours(9);
            p.WeeklySettings.Days.Add(DayOfWeek.Friday);
            p.MonthlySettings.Add(new PlanningMonthlySettingsItem { Weeks = PlanningWeeksSelection.Last, Days = { DayOfWeek.Monday }, Time = TimeSpan.FromHours(8) });
            var ms = new MemoryStream();
            new BinaryWriter(ms).Write(p);
            ms.Position = 0;
            var r = new BinaryReader(ms).ReadPlanningSettings();
            Assert.Equal(p.ID, r.ID);
            Assert.Equal(PlanningFrequency.Monthly, r.Frequency);
            Assert.Equal(TimeSpan.FromHours(9), r.DailySettings.Time);
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Friday }, r.WeeklySettings.Days);
            Assert.Equal(PlanningWeeksSelection.Last, r.MonthlySettings[0].Weeks);
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Monday }, r.MonthlySettings[0].Days);
        }

        [Fact]
        public void MonthlyPlanRunsOnChosenWeekdayInChosenWeek()
        {
            var item = new PlanningMonthlySettingsItem { Weeks = PlanningWeeksSelection.Last, Days = { DayOfWeek.Monday }, Time = TimeSpan.FromHours(8) };
            DateTime next = item.GetNextPlanDateTime();
            Assert.True(next > DateTime.Now);
            Assert.Equal(DayOfWeek.Monday, next.DayOfWeek);
            Assert.NotEqual(next.Month, next.AddDays(7).Month);
            Assert.True(new PlanningMonthlySettingsItem { Weeks = PlanningWeeksSelection.First, Days = { DayOfWeek.Monday } }.IsInWeeks(new DateTime(2024, 7, 1)));
            Assert.False(new PlanningMonthlySettingsItem { Weeks = PlanningWeeksSelection.Second }.IsInWeeks(new DateTime(2024, 7, 1)));
            Assert.Equal(DateTime.MaxValue, new PlanningMonthlySettingsItem { Weeks = PlanningWeeksSelection.First }.GetNextPlanDateTime());
        }

        [Fact]
        public void SplineInterpolatesAndIsReadBack()
        {
            var sp = new Spline();
            sp.Add(0, 0);
            sp.Add(1, 1);
            Assert.Equal(0.0, sp.Get(0.5));
            sp.Add(2, 2);
            Assert.Equal(1.5, sp.Get(1.5), 9);
            var ms = new MemoryStream();
            new BinaryWriter(ms).Write(sp);
            ms.Position = 0;
            var r = new BinaryReader(ms).ReadSpline();
            Assert.Equal(new List<double> { 0, 1, 2 }, r.XPoints);
            Assert.Equal(1.5, r.Get(1.5), 9);
        }

        [Fact]
        public void ProgramFoldersExist()
        {
            Assert.True(Directory.Exists(UserFolders.AppData));
            Assert.True(Directory.Exists(UserFolders.Documents));
            Assert.True(Directory.Exists(brameDorFolders.soundFolder));
            Assert.Equal(brameDorFolders.rootFolder, Path.GetDirectoryName(brameDorFolders.templateFolder));
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void SettingsWrittenAreReadBack()
        {
            beeSettings.Iceberg.Chain.Mode = 3;
            beeSettings.Iceberg.Strategy.RecalcTime = "10:15";
            beeSettings.BarChart.LastLoginUserName = "trader";
            Assert.Equal(3, beeSettings.Iceberg.Chain.Mode);
            Assert.Equal("10:15", beeSettings.Iceberg.Strategy.RecalcTime);
            Assert.Equal("trader", beeSettings.BarChart.LastLoginUserName);
            Assert.Equal(0, beeSettings.Iceberg.Chain.StrikeOrder);

            // The remembered password reads back as typed, but the settings store does not hold it as typed.
            beeSettings.BarChart.LastLoginPassword = "s3cret";
            Assert.Equal("s3cret", beeSettings.BarChart.LastLoginPassword);
            object store = typeof(beeSettings.Settings).GetProperty("Instance", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Assert.NotEqual("s3cret", store.GetType().GetMethod("GetStringSetting", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(store, new object[] { "barchart_logon_password", string.Empty }));
        }
    }

    public class DividendTests
    {
        [Fact]
        public void RealizeBooksDividendsInsideHoldingPeriodOnly()
        {
            var d = new renlaVel.Dividends();
            var open = new DateTime(2024, 1, 1);
            d.Items.TryAdd(open, new renlaVel.DividendEntry { DividendAmount = 5 });
            d.Items.TryAdd(open.AddDays(10), new renlaVel.DividendEntry { DividendAmount = 2 });
            d.Items.TryAdd(open.AddDays(40), new renlaVel.DividendEntry { DividendAmount = 3 });
            d.Realize(open, open.AddDays(30), 100, 1, 1, 1);
            Assert.Equal(2, d.Count);
            Assert.Single(d.RealizedDividends);
            Assert.True(d.RealizedDividends.ContainsKey(open.AddDays(10)));
            Assert.Equal(0.0, d.Realize(open, open.AddDays(30), 0, 1, 1, 1));
        }

        [Fact]
        public void DividendsAreReadBack()
        {
            var d = new renlaVel.Dividends();
            d.Items.TryAdd(new DateTime(2024, 5, 1), new renlaVel.DividendEntry { DividendAmount = 1.5, TaxationPercent = 15 });
            var ms = new MemoryStream();
            renlaVel.SerializationSupport.Write(new BinaryWriter(ms), d);
            ms.Position = 0;
            var r = renlaVel.SerializationSupport.ReadDividends(new BinaryReader(ms));
            Assert.Equal(1, r.Count);
            Assert.Equal(1.5, r.Items[new DateTime(2024, 5, 1)].DividendAmount);
            Assert.Equal(15, r.Items[new DateTime(2024, 5, 1)].TaxationPercent);

            // A record of the first format, which held the amounts alone (version 1), still loads.
            var inner = new MemoryStream();
            var iw = new BinaryWriter(inner);
            iw.Write(0x03B9A074);
            iw.Write(1);
            iw.Write(Guid.NewGuid().ToByteArray());
            calneVo.LoadSave.WriteObject(iw, new System.Collections.Concurrent.ConcurrentDictionary<DateTime, double> { [new DateTime(2020, 3, 2)] = 0.8 });
            ms = new MemoryStream();
            var ow = new BinaryWriter(ms);
            ow.Write(false);
            calneVo.LoadSave.Write(ow, inner);
            ms.Position = 0;
            Assert.Equal(0.8, renlaVel.SerializationSupport.ReadDividends(new BinaryReader(ms)).Items[new DateTime(2020, 3, 2)].DividendAmount);
        }
    }
}
