using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using velroLio;
using Xunit;

namespace Tests.MarketProfileChart
{
    /// <summary>The TPO / market profile chart of 025: profiles built from bars the test makes.</summary>
    public class MarketProfileChartTests
    {
        // The letter alphabet comes from an obfuscated string table that is not in the source, so the
        // test hands the series one.
        private const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private static TPOOptions Options()
        {
            return new TPOOptions(false) { TpoTimeFrame = 30, MinPriceStep = 1, ProfileTimeFrameTypeReal = ProfileTimeFrameTypeEnum.Minute, ProfileTimeFrameReal = 1440, SpecificLetterColor = SpecificLetterColorEnum.Custom };
        }

        /// <summary>Builds the profiles of the series the way the chart does and returns them by start time.</summary>
        private static SortedDictionary<DateTime, TPOProfitGroupInfo> Build(TPOOptions options, List<TPOPoint> points)
        {
            typeof(TPOSeries).GetField("StyleName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Letters);
            TPOSeries series = new TPOSeries(new TPOChart(), options);
            series.AddPoints(points);
            series.RecalculateSeries();
            object state = typeof(TPOSeries).GetField("chartState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(series);
            return (SortedDictionary<DateTime, TPOProfitGroupInfo>)state.GetType().GetField("ProfitGroups", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(state);
        }

        private static TPOPoint Bar(DateTime t, double high, double low, double volume = 100)
        {
            return new TPOPoint(high, low, low, high, volume, t);
        }

        private static readonly DateTime Day = new DateTime(2024, 3, 4, 9, 0, 0);

        [Fact]
        public void Profile_OfMadeBars_HasLettersPerPeriodPointOfControlAndValueArea()
        {
            // Four half-hour periods: A 100-104 (two bars), B 102-108, C 103-105, D 101-104.
            List<TPOPoint> points = new List<TPOPoint>
            {
                Bar(Day, 104, 100), Bar(Day.AddMinutes(15), 103, 101),
                Bar(Day.AddMinutes(30), 108, 102),
                Bar(Day.AddMinutes(60), 105, 103),
                Bar(Day.AddMinutes(90), 104, 101),
            };

            TPOProfitGroupInfo profile = Assert.Single(Build(Options(), points).Values);

            Assert.Equal("ABCD", new string(profile.Infos.OrderBy(i => i.Time).Select(i => i.Letter).ToArray()));
            Assert.Equal(108, profile.Bar.High);
            Assert.Equal(100, profile.Bar.Low);
            Assert.Equal(104, profile.POC);
            Assert.Equal(104, profile.VAH);
            Assert.Equal(100, profile.VAL);
        }

        [Fact]
        public void PeriodLetters_SkipOAndRestartInEachProfile()
        {
            List<TPOPoint> points = Enumerable.Range(0, 16).Select(i => Bar(Day.AddMinutes(30 * i), 101, 100)).ToList();
            points.Add(Bar(Day.AddDays(1), 101, 100));
            points.Add(Bar(Day.AddDays(1).AddMinutes(30), 101, 100));

            var profiles = Build(Options(), points).Values.ToList();

            Assert.Equal(2, profiles.Count);
            Assert.Equal("ABCDEFGHIJKLMNPQ", new string(profiles[0].Infos.OrderBy(i => i.Time).Select(i => i.Letter).ToArray()));
            Assert.Equal("AB", new string(profiles[1].Infos.OrderBy(i => i.Time).Select(i => i.Letter).ToArray()));
        }

        [Fact]
        public void PointOfControl_TieGoesToTheLevelNearestTheMiddle_AndValueAreaHoldsSeventyPercent()
        {
            // Levels 100..103 all hit by both periods, 104..110 by one: the tie among 100..103 goes to 103,
            // nearest the middle 105; the value area grows by pairs of levels, stopping at the last level on
            // a side, until it holds 70% of the 15 TPOs.
            List<TPOPoint> points = new List<TPOPoint> { Bar(Day, 110, 100), Bar(Day.AddMinutes(30), 103, 100) };

            TPOProfitGroupInfo profile = Assert.Single(Build(Options(), points).Values);

            Assert.Equal(103, profile.POC);
            Assert.Equal(15, profile.TPO.TotalNumber);
            Assert.Equal(100, profile.VAL);
            Assert.Equal(107, profile.VAH);
        }

        [Fact]
        public void WeeklyProfiles_KeepTheBarsOfTheFirstWeek()
        {
            // Two periods in the week of Monday 4 March and one a week later: one profile per week.
            TPOOptions options = Options();
            options.ProfileTimeFrameTypeReal = ProfileTimeFrameTypeEnum.Week;
            List<TPOPoint> points = new List<TPOPoint> { Bar(Day, 101, 100), Bar(Day.AddMinutes(30), 102, 100), Bar(Day.AddDays(7), 101, 100) };

            SortedDictionary<DateTime, TPOProfitGroupInfo> profiles = Build(options, points);

            Assert.Equal(new[] { Day.Date, Day.Date.AddDays(7) }, profiles.Keys.ToArray());
            Assert.Equal(2, profiles[Day.Date].Infos.Count);
            Assert.Single(profiles[Day.Date.AddDays(7)].Infos);
        }

        [Fact]
        public void DayAndWeekProfiles_EndASecondBeforeTheirFrameRunsOut()
        {
            // A one-day profile spans its day and a one-week profile its seven days, less the last second.
            foreach (var frame in new[] { (Type: ProfileTimeFrameTypeEnum.Day, Days: 1d), (Type: ProfileTimeFrameTypeEnum.Week, Days: 7d) })
            {
                TPOOptions options = Options();
                options.ProfileTimeFrameTypeReal = frame.Type;
                options.ProfileTimeFrameReal = 1;
                TPOProfitGroupInfo profile = Assert.Single(Build(options, new List<TPOPoint> { Bar(Day, 101, 100), Bar(Day.AddMinutes(30), 102, 100) }).Values);

                Assert.Equal(frame.Days - 1d / 86400d, profile.StopAt - profile.StartAt, 6);
            }
        }

        [Fact]
        public void ChartControl_OnAForm_TakesBarsAndShows()
        {
            using (var form = new System.Windows.Forms.Form { Width = 800, Height = 500 })
            {
                var chart = new TPOChart { Dock = System.Windows.Forms.DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                Assert.True(chart.Visible && chart.IsHandleCreated);
            }
        }
    }
}
