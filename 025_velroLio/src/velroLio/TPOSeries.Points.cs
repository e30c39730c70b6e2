/*
 * Keeps the raw data of a TPO chart series and answers mouse hit-tests against it. Points can come
 * in one at a time, as a list, or from a bar series, and they go into the shared points list;
 * ticks go into chartState.Ticks under a lock on chartState.Tag. The bucket helpers group points
 * by integer division of their tick count by chartState.Timestamp and turn each bucket into a
 * TPOPointInfo stamped with currentTickId. ProfileLayout turns the options and one profile group
 * into fractional margins, widths and heights for drawing.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Formatting;
using DataFeed;
using Nevron.Chart;
using Nevron.GraphicsCore;

#endregion

namespace velroLio
{
    public partial class TPOSeries : INCustomSeriesCallback
    {
        #region Constructors

        /// <summary>
        /// Runs once per type and sets the shared style name, label text and a seven-entry palette
        /// of series colours.
        /// </summary>
        static TPOSeries()
        {
            StyleName = TpoOptionsPanel2.LookupString(null, 1327381825, null, 5);
            LabelText = KeyResolver.DecodeString(75000633, '¥', 4);
            seriesColors = new[]
            {
                TPOPointInfo.PickColor('ʩ', 'ʡ'),
                TPOPointInfo.PickColor('À', 'É'),
                TpoOptionsControl.GetNamedColor('\u0013', 'C'),
                TpoOptionsControl.GetNamedColor('^', '\u000F'),
                Color.Silver,
                Color.Cyan,
                Color.Fuchsia
            };
        }

        #endregion

        #region Public methods

        public void AddPoint(TPOPoint point)
        {
            points.Add(point);
        }


        public void AddPoint(Tick tick)
        {
            // Ticks is guarded by chartState.Tag, so other code that reads or writes the list must
            // take the same lock.
            lock (chartState.Tag)
            {
                chartState.Ticks.Add(tick);
            }
        }


        public void AddPoints(List<TPOPoint> points, bool update = true)
        {

            this.points.AddRange(points);
        }


        public void AddPoints(BarSerieInterface points)
        {


            var h = points.GetItems();
            // An empty bar series adds nothing, which also keeps h[0] from being read on an empty
            // list.
            if (h.Count > 0)
            {
                var filter = new BarAfterFilter();
                // Sorting comes first so that h[0] is the earliest bar, and its calendar day
                // becomes the threshold for the filter.
                h.Sort();
                filter.Threshold = h[0].Date.Date;
                h = h.Where(filter.IsBarAfterThreshold).ToList();
                // Each bar that passes is turned into TPO points by TPOPoint.Convert and appended
                // to the points list.
                h.ForEach(AddBarPoints);
            }
        }


        public void Clear()
        {
            points.Clear();
            chartState.Ticks.Clear();
        }


        public TPOMouseLocationInfo GetTPOPointInfo(MouseEventArgs e)
        {
            TPOPointInfo res = null;

            TPOPriceLevelGroupInfo priceGroup = null;
            var selection = new PointSelection();
            selection.Owner = this;
            // With no profile groups built yet there is nothing to hit-test, so null is returned
            // rather than an empty result.
            if (chartState.ProfitGroups == null)
            {
                return null;
            }

            selection.Origin = new NPointF(e.X, e.Y);

            // The candidate is the point info that ranks lowest under selection.GetMinimumY for
            // the mouse origin; an empty pointInfos gives null.
            res = pointInfos.OrderBy(selection.GetMinimumY).FirstOrDefault();
            res?.ViewPoints.OrderBy(selection.ComputeViewValue).FirstOrDefault();
            if (res != null && res.ProfileGroup != null)
            {
                var filter = new PriceLevelFilter();
                filter.SeriesContext = selection;
                var yAxis = chartState.Chart.Axis(StandardAxis.PrimaryY);
                var viewSize = yAxis.PagingView.EndValue - yAxis.PagingView.BeginValue;
                var rect = chartState.Chart.ContentArea;

                // Turns the mouse Y pixel into a price, then moves it down by half a price step.
                // For example, height 400, Y 100, view 100 to 120 and step 1 give
                // 300/400*20+100-0.5 = 114.5.
                filter.PriceThreshold = (rect.Height - e.Y) /
                                        rect.Height *
                                        viewSize +
                                        yAxis.PagingView.BeginValue -
                                        options.MinPriceStepReal / 2d;
                var levelPoint = res.ProfileGroup.InfoByPrice.Where(filter.IsPriceLevelAboveThreshold).FirstOrDefault();

                // If no price level passes the filter, FirstOrDefault returns the default pair,
                // its Value is null, and PriceLevelGroup stays null.
                if (levelPoint.Value != null)
                {
                    priceGroup = levelPoint.Value;
                }
            }

            return new TPOMouseLocationInfo
            {
                PointInfo = res,
                PriceLevelGroup = priceGroup
            };
        }

        private bool IsPastFirstLetterStart(TPOPoint c)
        {
            // Compares minutes since midnight with a strict greater-than, so a point exactly at
            // the start minute does not count.
            return c.Time.TimeOfDay.TotalMinutes > options.FirstLetterStartAtReal;
        }

        #endregion

        #region Function private methods

        private long ToTimeBucket(TPOPoint c)
        {
            // Integer division floors the time into buckets of Timestamp ticks, so a zero
            // Timestamp would throw.
            return c.Time.Ticks / chartState.Timestamp;
        }

        private DateTime BucketStartTime(IGrouping<long, TPOPoint> c)
        {
            // Multiplies the key back, which gives the bucket's start. With a 30-minute Timestamp,
            // 10:47 maps to 10:30.
            return new DateTime(c.Key * chartState.Timestamp);
        }

        private TPOPointInfo CreatePointInfo(IGrouping<long, TPOPoint> c)
        {
            return new TPOPointInfo
            {
                Time = new DateTime(c.Key * chartState.Timestamp),
                Points = c.ToList(),
                TickID = currentTickId
            };
        }

        private void RecalcPointInfo(TPOPointInfo c)
        {
            c.RecalcData(options.MinPriceStepReal);
        }

        private void AddBarPoints(BarInterface c)
        {
            AddPoints(TPOPoint.Convert(c), false);
        }

        #endregion

        #region Nested types

        private sealed class ProfileLayout
        {
            public double topMargin;
            public double volumeShare;
            public double primaryWidth;
            public double innerGap;
            public double secondaryWidth;
            public double labelGap;
            public double spacing;
            public double scaledHeight;
            public double timeScale;
            public double minStart;
            public double maxStop;

            /// <summary>
            /// All results are fractions of the plot area. On null or empty input the method
            /// returns early and the fields keep their earlier values.
            /// </summary>
            public void ApplyLayout(TPOOptions tpoOptions, TPOProfitGroupInfo group)
            {
                if (tpoOptions == null || group == null || group.InfoByPrice == null || group.InfoByPrice.Count == 0)
                {
                    return;
                }

                topMargin = 0.05;
                if (tpoOptions.IsVolumeBarVisible && tpoOptions.IsVolumeBarOverlayVisible)
                {
                    volumeShare = 0.3;
                    // Spacing is only set here, so in the other branch it keeps whatever value it
                    // had before.
                    spacing = 0.05;
                }
                else
                {
                    volumeShare = 0.06;
                }

                // If the position matches none of the three values, both widths keep their earlier
                // values.
                if (tpoOptions.IBAndORPosition == RaceAndORPositionEnum.LeftAndRight)
                {
                    primaryWidth = 1d - volumeShare + 0.02;
                    secondaryWidth = 0.015;
                }
                else if (tpoOptions.IBAndORPosition == RaceAndORPositionEnum.Left)
                {
                    primaryWidth = 0.01;
                    secondaryWidth = 0.03;
                }
                else if (tpoOptions.IBAndORPosition == RaceAndORPositionEnum.Right)
                {
                    primaryWidth = 1d - volumeShare + 0.02;
                    secondaryWidth = 1d - volumeShare + 0.04;
                }

                innerGap = 0.005;
                labelGap = 0.005;
                if (tpoOptions.HideIBLabels)
                {
                    innerGap = 0.015;
                    labelGap = 0.015;
                }

                var maxCount = group.InfoByPrice.Max(p => p.Value.PointInfos.Count);
                // At least three rows are assumed, so sparse profiles are not drawn too tall.
                maxCount = Math.Max(3, maxCount);
                // 1440 is the number of minutes in a day. If TpoTimeFrame is an integer, it is
                // divided first; 30 gives 48, and with maxCount 3 the result is 16.
                var letterHeight = 1440 / tpoOptions.TpoTimeFrame / (float)maxCount;

                minStart = group.Infos.Min(i => i.Time.ToOADate());
                maxStop = group.Infos.Max(i => i.Time.ToOADate());
                if (tpoOptions.SplitLetters)
                {
                    // When every info has the same time, the span ratio would divide by zero, so
                    // the raw group span is used instead.
                    if (Math.Abs(minStart - maxStop) > double.Epsilon)
                    {
                        scaledHeight = (1d - topMargin - volumeShare) * (group.StopAt - group.StartAt) / (maxStop - minStart);
                    }
                    else
                    {
                        scaledHeight = (1d - topMargin - volumeShare) * (group.StopAt - group.StartAt);
                    }
                }
                else
                {
                    scaledHeight = (1d - topMargin - volumeShare) * letterHeight;
                }

                // Scales the timeframe, taken as a share of the 86400 seconds in a day, by the
                // chosen height.
                timeScale = tpoOptions.TpoTimeFrameReal / 86400d * scaledHeight;
            }
        }

        private sealed partial class BarWindowCollector
        {
            public DateTime StartTime;
            public DateTime EndTime;
            public List<double> BarValues;
        }

        #endregion
    }
}
