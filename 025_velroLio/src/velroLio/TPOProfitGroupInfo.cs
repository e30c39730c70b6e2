/*
 * Computes market-profile statistics for one profile period from its list of point infos and its
 * map of price levels. The constructor creates the bar, quadrant, dimension and resolver objects
 * and stores the options. Infos and InfoByPrice must be assigned before RecalcData runs.
 * RecalcData writes every result to public fields: the period's time span, the overall bar, the
 * open range, four initial-balance ranges, and a point of control and value area measured both by
 * point count and by volume. It also replaces Infos with a copy sorted by time. Two nested classes
 * hold references to chart and options-page controls.
 */
using calneVo;
using zalneBex;
using Nevron.Chart;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using Nevron.UI.WinForm.Controls;
using App.Formatting;

namespace velroLio
{
    public partial class TPOProfitGroupInfo
    {
        public TPOBar OpenRange;
        public TPOBar InitialBalance;
        public TPOBar InitialBalance1;
        public TPOBar InitialBalance2;
        public TPOBar InitialBalance3;
        public TPOBar Bar;
        public Quadrant Quadrant;
        /// <summary>
        /// High minus Low of the overall Bar, set by RecalcData; divisor for TFF, the quadrants and
        /// SpecialPriceRange.Height.
        /// </summary>
        public double PriceRange;
        public double POC;
        public double POCVo;
        public double VAH;
        public double VAL;
        public double VAHVo;
        public double VALVo;
        public double TFF;
        public double Volatility;
        public double ORHigh;
        public double ORLow;
        /// <summary>
        /// Not reset by RecalcData; each run adds one and subtracts one per consecutive pair of
        /// infos, starting from the current value.
        /// </summary>
        public int RF;
        public Dimensions SpecialPriceRange;
        public double Price;
        public KeyResolver TPO;
        public DateTime Key;
        /// <summary>
        /// Start of the period; RecalcData turns it into StartAt and, through the time-frame
        /// options, into StopAt.
        /// </summary>
        public DateTime XAxisKey;
        public double StartAt;
        public double StopAt;
        public double Duration;
        public TPOPointInfo FirstInfo;
        public TPOPointInfo LastInfo;
        public List<TPOPointInfo> Infos;
        public Dictionary<double, TPOPriceLevelGroupInfo> InfoByPrice;
        public List<double> Prices;
        public double MaxVolume;
        /// <summary>
        /// Starts at -1 and is not changed by the code here.
        /// </summary>
        public int TickID = -1;

        /// <summary>
        /// Wraps the options given to the constructor; RecalcData reads time-frame, open-range,
        /// initial-balance and price-step settings from it.
        /// </summary>
        TPOPointInfo.OptionsHolder infoParams;

        /// <summary>
        /// Leaves Infos, InfoByPrice and Prices null, so the caller must supply them before
        /// RecalcData.
        /// </summary>
        public TPOProfitGroupInfo(TPOOptions tpoOptions)
        {
            OpenRange = new TPOBar();
            InitialBalance = new TPOBar();
            InitialBalance1 = new TPOBar();
            InitialBalance2 = new TPOBar();
            InitialBalance3 = new TPOBar();
            Bar = new TPOBar();
            Quadrant = new Quadrant();
            SpecialPriceRange = new Dimensions();
            TPO = new KeyResolver();

            infoParams = new TPOPointInfo.OptionsHolder{Options = tpoOptions};
        }

        /// <summary>
        /// Any exception, including one from a null Infos or InfoByPrice, is caught and logged. The
        /// fields set before the failure keep their new values and the rest keep their old ones.
        /// With no infos or no price levels nothing is recalculated.
        /// </summary>
        public void RecalcData()
        {
            try
            {
                if (Infos.Count > 0 && InfoByPrice.Count > 0)
                {
                    // StartAt and StopAt are OLE Automation dates, in days, so they can be used
                    // directly as axis values.
                    StartAt = XAxisKey.ToOADate();

                    DateTime stopTime = XAxisKey;

                    // The stop time depends on the profile time frame. A minute frame that would
                    // run past midnight is clipped to 23:59:59 of the start day. The day and week
                    // branches add the frame in days (seven per week) and then step back one
                    // second. A type not listed leaves the stop time equal to the start.
                    switch (infoParams.Options.ProfileTimeFrameTypeReal)
                    {
                        case ProfileTimeFrameTypeEnum.Minute:
                            stopTime = XAxisKey.AddMinutes(infoParams.Options.ProfileTimeFrameReal);
                            if (stopTime.Date > XAxisKey.Date)
                            {
                                stopTime = XAxisKey.Date.Add(new TimeSpan(23, 59, 59));
                            }
                            break;
                        case ProfileTimeFrameTypeEnum.Day:
                            stopTime = XAxisKey.AddDays(infoParams.Options.ProfileTimeFrameReal).AddSeconds(-1d);
                            break;
                        case ProfileTimeFrameTypeEnum.Week:
                            stopTime = XAxisKey.AddDays(7d * infoParams.Options.ProfileTimeFrameReal).AddSeconds(-1d);
                            break;
                    }

                    StopAt = stopTime.ToOADate();
                    Duration = 1d;

                    // OrderBy is a stable sort, so infos sharing a time keep their list order for
                    // First and Last.
                    FirstInfo = Infos.OrderBy(p => p.Time).First();
                    LastInfo = Infos.OrderBy(p => p.Time).Last();

                    // High and Low come from the price-level keys, not from the bars, while Open
                    // and Close come from the earliest and latest infos.
                    Bar.High = InfoByPrice.Max(p => p.Key);
                    Bar.Low = InfoByPrice.Min(p => p.Key);
                    Bar.Open = FirstInfo.Bar.Open;
                    Bar.Close = LastInfo.Bar.Close;
                    PriceRange = Bar.High - Bar.Low;

                    List<DateTime> keys = Infos.Select(p => p.Time).OrderBy(p => p).ToList();

                    // The open range runs from the first info's time for OpenRangeDurationInSec
                    // seconds. If the second info starts later than that, the window stretches to
                    // it, so the first two infos always fall inside when there are two or more.
                    DateTime startAt = keys[0];
                    DateTime stopAt = FirstInfo.Time.AddSeconds(infoParams.Options.OpenRangeDurationInSec);

                    if (keys.Count > 1 && keys[1] > stopAt)
                    {
                        stopAt = keys[1];
                    }

                    IEnumerable<TPOPoint> openRangePoints = Infos.SelectMany(p => p.Points).Where(p => p.Time >= startAt && p.Time <= stopAt);

                    // Casting to double? makes Max and Min return null on an empty set instead of
                    // throwing, and GetValueOrDefault turns that into 0.
                    OpenRange.High = openRangePoints.Max(p => (double?) p.Bar.High).GetValueOrDefault();
                    OpenRange.Low = openRangePoints.Min(p => (double?) p.Bar.Low).GetValueOrDefault();

                    // The base initial balance covers profile numbers 1 and 2, the first two
                    // periods of the profile.
                    IEnumerable<TPOPointInfo> tpoList = Infos.Where(p => p.NumberInProfile > 0 && p.NumberInProfile <= 2);

                    InitialBalance.High = tpoList.Max(p => (double?) p.Bar.High).GetValueOrDefault();
                    InitialBalance.Low = tpoList.Min(p => (double?) p.Bar.Low).GetValueOrDefault();

                    // The limit is 2 × percent / 100, rounded half away from zero. For example,
                    // 150 percent gives 3, 50 percent gives 1 and 75 percent gives 1.5, which
                    // rounds to 2. A limit of 0 selects nothing, so both ends become 0.
                    tpoList = Infos.Where(p => p.NumberInProfile > 0 && p.NumberInProfile <= (int) Math.Round(2*infoParams.Options.InitialBalance1Percent/100f, 0, MidpointRounding.AwayFromZero));
                    
                    InitialBalance1.High = tpoList.Max(p => (double?) p.Bar.High).GetValueOrDefault();
                    InitialBalance1.Low = tpoList.Min(p => (double?) p.Bar.Low).GetValueOrDefault();

                    tpoList = Infos.Where(p => p.NumberInProfile > 0 && p.NumberInProfile <= (int) Math.Round(2*infoParams.Options.InitialBalance2Percent/100f, 0, MidpointRounding.AwayFromZero));

                    InitialBalance2.High = tpoList.Max(p => (double?) p.Bar.High).GetValueOrDefault();
                    InitialBalance2.Low = tpoList.Min(p => (double?) p.Bar.Low).GetValueOrDefault();

                    tpoList = Infos.Where(p => p.NumberInProfile > 0 && p.NumberInProfile <= (int) Math.Round(2*infoParams.Options.InitialBalance3Percent/100f, 0, MidpointRounding.AwayFromZero));

                    InitialBalance3.High = tpoList.Max(p => (double?) p.Bar.High).GetValueOrDefault();
                    InitialBalance3.Low = tpoList.Min(p => (double?) p.Bar.Low).GetValueOrDefault();

                    double maxEntryCount;
                    
                    maxEntryCount = InfoByPrice.Max(p => p.Value.PointInfos.Count);
                    // When several levels tie for the highest count, the one nearest the middle
                    // of the range, (High + Low) / 2, is chosen.
                    POC = InfoByPrice.Where(p => p.Value.PointInfos.Count == maxEntryCount).Select(p => p.Key).OrderBy(p => Math.Abs(p - (Bar.High + Bar.Low)/2)).First();

                    // The volume POC is the level whose summed bar volume equals the largest level
                    // total; ties go to the level nearest mid-range, as for POC.
                    double maxLevelVolume = InfoByPrice.Max(p => p.Value.PointInfos.Sum(p1 => p1.Bar.Volume));
                    IEnumerable<double> pocVoPrices = InfoByPrice.Where(p => p.Value.PointInfos.Sum(p1 => p1.Bar.Volume) == (long) Math.Abs(maxLevelVolume)).Select(p => p.Key);

                    // If no level matches, POCVo becomes 0.
                    if (pocVoPrices.Any())
                    {
                        POCVo = pocVoPrices.OrderBy(p => Math.Abs(p - (Bar.High + Bar.Low)/2)).First();
                    }
                    else
                    {
                        POCVo = 0d;
                    }

                    // TotalNumber counts every point; Base and the above and below counts take
                    // only levels holding more than one point, and the POC level itself is in
                    // neither side.
                    TPO.TotalNumber = InfoByPrice.Sum(p => p.Value.PointInfos.Count);
                    TPO.Base = InfoByPrice.Where(p => p.Value.PointInfos.Count > 1).Sum(p => p.Value.PointInfos.Count);
                    TPO.NumberAbovePOC = InfoByPrice.Where(p => p.Key > POC && p.Value.PointInfos.Count > 1).Sum(p => p.Value.PointInfos.Count);
                    TPO.NumberBelowPOC = InfoByPrice.Where(p => p.Key < POC && p.Value.PointInfos.Count > 1).Sum(p => p.Value.PointInfos.Count);

                    VAH = POC;
                    VAL = POC;

                    int totalNumberPOCVA;
                    
                    // The count value area starts with the POC level's own points.
                    totalNumberPOCVA = InfoByPrice[POC].PointInfos.Count;

                    // The value area grows from the POC until it holds 70 percent of all points.
                    // For example, with 50 points it stops at 35 or more. Each step compares the
                    // next two levels above with the next two below and takes the larger pair; on
                    // a tie it takes the lower pair. When only one level remains on a side, the
                    // value area edge stops at that level.
                    while (totalNumberPOCVA < TPO.TotalNumber * 0.7)
                    {
                        double firstAbove = InfoByPrice.OrderBy(p => p.Key).Where(p => p.Key > VAH).Select(p => p.Key).FirstOrDefault();
                        double secondAbove = InfoByPrice.OrderBy(p => p.Key).Where(p => p.Key > firstAbove).Select(p => p.Key).FirstOrDefault();
                        double firstBelow = InfoByPrice.OrderBy(p => p.Key).Where(p => p.Key < VAL).Select(p => p.Key).LastOrDefault();
                        double secondBelow = InfoByPrice.OrderBy(p => p.Key).Where(p => p.Key < firstBelow).Select(p => p.Key).LastOrDefault();

                        int totalNumberAbovePOCVA = InfoByPrice.Where(p => Math.Abs(p.Key - firstAbove) < double.Epsilon || Math.Abs(p.Key - secondAbove) < double.Epsilon).Sum(p => p.Value.PointInfos.Count);
                        int totalNumberBelowPOCVA = InfoByPrice.Where(p => Math.Abs(p.Key - firstBelow) < double.Epsilon || Math.Abs(p.Key - secondBelow) < double.Epsilon).Sum(p => p.Value.PointInfos.Count);

                        // Strictly greater goes up, so equal sums, including two exhausted sides
                        // at 0, extend downward.
                        if (totalNumberAbovePOCVA > totalNumberBelowPOCVA)
                        {
                            totalNumberPOCVA += totalNumberAbovePOCVA;
                            VAH = InfoByPrice.ContainsKey(secondAbove) ? secondAbove : InfoByPrice.ContainsKey(firstAbove) ? firstAbove : VAH;
                        }
                        else
                        {
                            totalNumberPOCVA += totalNumberBelowPOCVA;
                            VAL = InfoByPrice.ContainsKey(secondBelow) ? secondBelow : InfoByPrice.ContainsKey(firstBelow) ? firstBelow : VAL;
                        }
                    }

                    // TFF is Base per unit of price range; for example, Base 40 over a range of 8
                    // gives 5, and a zero range gives 0.
                    TFF = Math.Abs(PriceRange) < double.Epsilon ? 0 : TPO.Base/PriceRange;
                    // Quadrant values place Open and Close as a percentage of the range from Low.
                    // For example, Low 100, High 110 and Open 103 give 30.
                    Quadrant.Open = Math.Round(100d*(Bar.Open - Bar.Low)/PriceRange, 0);
                    Quadrant.Close = Math.Round(100d*(Bar.Close - Bar.Low)/PriceRange, 0);

                    // The two RF passes index neighbours, so Infos is sorted by time first; this
                    // reassignment also changes the list seen by callers.
                    Infos = Infos.OrderBy(p => p.Time).ToList();

                    // Each pair whose later high is above the earlier one adds one and any other
                    // pair subtracts one. For example, highs 10, 12, 11 give +1 then -1. The
                    // second loop does the same with lows.
                    for (int i = 0; i < Infos.Count - 1; i++)
                    {
                        if (Infos[i + 1].Bar.High > Infos[i].Bar.High)
                        {
                            RF++;

                            continue;
                        }

                        RF--;
                    }

                    for (int i = 0; i < Infos.Count - 1; i++)
                    {
                        if (Infos[i + 1].Bar.Low > Infos[i].Bar.Low)
                        {
                            RF++;

                            continue;
                        }

                        RF--;
                    }

                    // Volatility is the mean, over all infos, of the span between each info's
                    // highest and lowest price level, rounded to six decimals.
                    Volatility = Infos.Average(p => p.PriceLevels.Max() - p.PriceLevels.Min());
                    Volatility = Math.Round(Volatility, 6, MidpointRounding.AwayFromZero);

                    SpecialPriceRange.Range = PriceRange;
                    // Width is the largest point count at one level and Height is the number of
                    // whole price steps in the range. For example, a range of 2.5 with step 0.25
                    // gives 10, and the cast drops any remainder.
                    SpecialPriceRange.Width = InfoByPrice.Max(p => p.Value.PointInfos.Count);
                    SpecialPriceRange.Height = (int) (PriceRange/infoParams.Options.MinPriceStepReal);

                    // The volume value area below compares level volumes against 70 percent of
                    // this total.
                    Bar.Volume = Infos.Sum(p => p.Bar.Volume);

                    // Update runs on every level before Volume is read, so MaxVolume and
                    // NormVolume use the values as they stand after it.
                    InfoByPrice.Values.ToList().ForEach(p => p.Update(infoParams.Options.MinPriceStepReal));

                    MaxVolume = InfoByPrice.Select(p => p.Value.Volume).Max();

                    // Normalised volumes put the busiest level at 1 and the others in proportion.
                    InfoByPrice.Values.ToList().ForEach(p => p.NormVolume = p.Volume/MaxVolume);

                    // The volume value area edges start at POCVo, while the running total starts
                    // from the volume of the count-based POC level.
                    VAHVo = POCVo;
                    VALVo = POCVo;

                    double totalVolumePOCVA;
                    
                    totalVolumePOCVA = InfoByPrice[POC].Volume;

                    // Apart from working with volumes, this loop follows the same pair-by-pair
                    // rule as the count value area.
                    while (totalVolumePOCVA < Bar.Volume*0.7)
                    {
                        double previousVolumePOCVA = totalVolumePOCVA;

                        double firstAbove = InfoByPrice.OrderBy(p => p.Key).Where(p => p.Key > VAHVo).Select(p => p.Key).FirstOrDefault();
                        double secondAbove = InfoByPrice.OrderBy(p => p.Key).Where(p => p.Key > firstAbove).Select(p => p.Key).FirstOrDefault();
                        double firstBelow = InfoByPrice.OrderBy(p => p.Key).Where(p => p.Key < VALVo).Select(p => p.Key).LastOrDefault();
                        double secondBelow = InfoByPrice.OrderBy(p => p.Key).Where(p => p.Key < firstBelow).Select(p => p.Key).LastOrDefault();

                        double totalVolumeAbovePOCVA = InfoByPrice.Where(p => Math.Abs(p.Key - firstAbove) < double.Epsilon || Math.Abs(p.Key - secondAbove) < double.Epsilon).Sum(p => p.Value.Volume);
                        double totalVolumeBelowPOCVA = InfoByPrice.Where(p => Math.Abs(p.Key - firstBelow) < double.Epsilon || Math.Abs(p.Key - secondBelow) < double.Epsilon).Sum(p => p.Value.Volume);

                        if (totalVolumeAbovePOCVA > totalVolumeBelowPOCVA)
                        {
                            totalVolumePOCVA += totalVolumeAbovePOCVA;
                            VAHVo = InfoByPrice.ContainsKey(secondAbove) ? secondAbove : InfoByPrice.ContainsKey(firstAbove) ? firstAbove : VAHVo;
                        }
                        else
                        {
                            totalVolumePOCVA += totalVolumeBelowPOCVA;
                            VALVo = InfoByPrice.ContainsKey(secondBelow) ? secondBelow : InfoByPrice.ContainsKey(firstBelow) ? firstBelow : VALVo;
                        }

                        // The loop stops when a step adds no volume, such as when both
                        // neighbouring pairs hold zero volume.
                        if (Math.Abs(totalVolumePOCVA - previousVolumePOCVA) < double.Epsilon)
                        {
                            break;
                        }
                    }
                }
            }
            catch(Exception exc)
            {
                Logger.Main.Error(exc);
            }
        }

        /// <summary>
        /// Holds references to the controls and state of a profile chart view. Nothing in this
        /// class uses it.
        /// </summary>
        /// <summary>
        /// The labels, colour buttons and layout of the second TPO options page.
        /// </summary>
        internal sealed class ControlLayout
        {
            internal System.ComponentModel.IContainer Ⴓ;
            internal Label Ⴀ, Ⴃ, Ⴍ;
            internal beeTableLayoutPanel Ⴄ;
            internal PanelEx Ⴈ;
            internal ColorPickerButton Ⴐ, Ⴗ;
        }

        /// <summary>
        /// Holds a chart view's host control, series, current and previous options, timer, drag and
        /// scale state, markers and buttons as plain fields with no behaviour.
        /// </summary>
        internal sealed class ChartControls
        {
            internal System.Windows.Forms.Control HostControl;
            internal TPOSeries Series;
            internal TPOOptions Options;
            internal TPOOptions PreviousOptions;
            internal System.Windows.Forms.Timer RefreshTimer;
            internal System.Drawing.Point DragOrigin;
            internal bool IsDragging;
            internal double ScaleStart;
            internal double ScaleEnd;
            internal int SelectedIndex;
            internal WatermarkPainter StartMarker;
            internal WatermarkPainter EndMarker;
            internal int MarkerCount;
            internal int[] Buckets;
            internal EventHandler ValueChanged;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Button ResetButton;
            internal System.Windows.Forms.Button ZoomInButton;
            internal System.Windows.Forms.Button ZoomOutButton;
            internal System.Windows.Forms.Button PrintButton;
            internal System.Windows.Forms.Button SaveButton;
            internal System.Windows.Forms.Button LoadButton;
            internal System.Windows.Forms.Button ApplyButton;
            internal System.Windows.Forms.Button CancelButton;
            internal System.Windows.Forms.Button CloseButton;
            internal System.Windows.Forms.Button ExportButton;
            internal System.Windows.Forms.Button HelpButton;
            internal System.Windows.Forms.Button RefreshButton;
            internal System.Windows.Forms.Button ClearButton;
            internal NHRangeSlider PriceRangeSlider;
            internal System.Windows.Forms.Panel ChartPanel;
            internal beeTableLayoutPanel LayoutPanel;
            internal LabelX StatusLabel;
            internal PanelEx ToolPanel;
            // InitializeComponent creates and lays out these under the names below.
            internal Button OptionButton1, OptionButton2, OptionButton3, OptionButton4, OptionButton5, OptionButton6, OptionButton7,
                OptionButton8, OptionButton9, OptionButton10, OptionButton11, OptionButton12, OptionButton13;
            /// <summary>
            /// These properties read and write the fields above, so setting TopPanel replaces
            /// ChartPanel and setting AxisMinimum changes ScaleStart.
            /// </summary>
            internal Panel TopPanel { get { return ChartPanel; } set { ChartPanel = value; } }
            internal LabelX InfoLabel { get { return StatusLabel; } set { StatusLabel = value; } }
            internal beeTableLayoutPanel MessageLayout { get { return LayoutPanel; } set { LayoutPanel = value; } }
            internal PanelEx SidePanel { get { return ToolPanel; } set { ToolPanel = value; } }
            internal NHRangeSlider RangeSlider { get { return PriceRangeSlider; } set { PriceRangeSlider = value; } }
            internal TPOSeries Profile { get { return Series; } set { Series = value; } }
            internal double AxisMinimum { get { return ScaleStart; } set { ScaleStart = value; } }
        }
    }
}
