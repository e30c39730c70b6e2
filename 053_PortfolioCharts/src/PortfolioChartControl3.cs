/*
 * Draws a portfolio's exposure as two concentric doughnut rings on one chart and lets the user
 * edit the value-at-risk holding period that feeds it. Assigning Portfolio only stores the data
 * and raises the redraw flag. INT_FullRedraw then totals the open, unexpired positions of active
 * strategies and puts seven named figures in a dictionary. It sends the positive figures to the
 * outer ring and the magnitudes of the negative ones to the inner ring, then calls RebuildChart.
 * RebuildChart and GetPositionColor recolor every slice by its Tag, so the dictionary keys, the
 * Tags and the switch labels must stay identical. Redraw timings are kept in a static moving
 * average shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;

using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl3 : AbstractPartControl
    {
        // Private attributes

        // Portfolio
        private PortfolioData m_data;

        /// <summary>
        /// Slice colors, one per dictionary key as mapped in GetPositionColor. The constructor
        /// gives defaults, and RebuildChart replaces them with the portfolio's breakdown settings
        /// whenever those exist, before recoloring the points.
        /// </summary>
        private Color m_labelColor;
        private Color m_shortUnderlyingColor;
        private Color m_longUnderlyingColor;
        private Color m_shortOptionsColor;
        private Color m_longOptionsColor;
        private Color m_positiveColor;
        private Color m_negativeColor;
        private Color m_plColor;
        private Color m_datesColor;
        private Point m_offset;

        // Statistic
        private static double m_averageRedrawCost;
        #region Properties
        /// <summary>
        /// Portfolio
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get { return m_data; }
            set
            {
                // Only the reference is stored and the full-redraw flag raised; nothing is drawn
                // here. A null portfolio makes INT_FullRedraw return without touching the chart.
                m_data = value;
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// The getter always returns null, and the setter discards its value and stores null in the
        /// inherited strategy field, so any strategy assigned through this property is dropped.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get { return null; }
            set { strategy = null; }
        }


        /// <summary>
        /// Average duration of INT_FullRedraw in milliseconds. Because the field is static, this is
        /// one value for all instances, and it is zero until the first timed full redraw or after
        /// any instance is disposed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double RedrawMilliseconds { get { return m_averageRedrawCost; } }

        #endregion Properties

        #region Init/Dispose
        /// <summary>
        /// Constructor
        /// </summary>
        public PortfolioChartControl3()
        {
            // These defaults are used only until RebuildChart finds breakdown settings; after that
            // every color field is overwritten from those settings.
            m_labelColor = JsonNetSerializer.PickColor(20, 122);
            m_shortUnderlyingColor = PortfolioWorkspaceControl.ChooseColor(784, 793);
            m_longUnderlyingColor = SuspendedStrategyPair.PickHighlightColor(1019, 918);
            m_shortOptionsColor = PortfolioWorkspaceControl.ChooseColor(760, 753);
            m_longOptionsColor = SuspendedStrategyPair.PickHighlightColor(699, 726);

            m_positiveColor = Color.FromArgb(255, 255, 192);
            m_negativeColor = Color.FromArgb(192, 192, 255);
            m_plColor = Color.FromArgb(255, 32, 32);
            // Transparent makes the 'Disponible' filler slice of the inner ring invisible by
            // default.
            m_datesColor = Color.Transparent;

            m_offset = new Point(-1, -1);
            // InitializeComponent creates m_chartTotal and m_valueChooser, so it must run before
            // the chart setup and the handler subscriptions below.
            InitializeComponent();

            ChartHelpers.InitializeChartControl(m_chartTotal);
            // Both Validated and the Enter key in ValueChooserKeyUp lead to ValueChooserValidated.
            // INT_FullRedraw detaches and reattaches this same Validated handler, which relies on
            // it being attached exactly once here; otherwise it would fire more than once.
            m_valueChooser.Validated += ValueChooserValidated;
            m_valueChooser.KeyPress += beeNumericUpDown.UpDownKeyPress;
            m_valueChooser.KeyUp += ValueChooserKeyUp;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="flag">flag</param>
        protected override void Dispose(bool flag)
        {
            if (flag)
            {
                // These mirror the three subscriptions made in the constructor and are removed
                // only when flag is true.
                m_valueChooser.Validated -= ValueChooserValidated;
                m_valueChooser.KeyPress -= beeNumericUpDown.UpDownKeyPress;
                m_valueChooser.KeyUp -= ValueChooserKeyUp;

                m_data = null;

                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }
            // The redraw average is static, so disposing any instance resets it for every
            // instance, whether flag is true or false.
            m_averageRedrawCost = 0;
            base.Dispose(flag);
        }
        #endregion Init/Dispose

        #region AbstractPartControl - implementation

        /// <summary>
        /// Autosize
        /// </summary>
        protected override void INT_AutoSize()
        {
            // Only clears the inherited m_autoSize flag; no measuring is done here.
            m_autoSize = false;
        }
        /// <summary>
        /// Redraw all controls
        /// </summary>
        protected override void INT_FullRedraw()
        {
            // With no portfolio nothing is drawn. Since the return comes before the stopwatch
            // starts, the redraw average is not updated either.
            if (m_data == null)
            {
                return;
            }

            Stopwatch sw = new Stopwatch();
            try
            {
                sw.Start();
                // Detached so that ValueChooserValidated, which writes the value back and asks for
                // another full redraw, does not run while the chooser is being filled. The finally
                // block reattaches it, even when an exception is logged.
                m_valueChooser.Validated -= ValueChooserValidated;

                // Casting NaN, or a double beyond decimal's range, throws OverflowException. Any
                // throw here goes to the catch, which logs it, and the chart keeps its previous
                // contents.
                m_valueChooser.Value = (decimal)m_data.ValueAtRiskHoldingPeriod;

                // Taken once so that every security is compared against the same instant.
                DateTime now = DateTime.Now;
                Dictionary<String, Double> data = new Dictionary<string, double>();

                // Notional totals at load price, split by long or short and by underlying versus
                // any other security type.
                double totalShortOptions = 0;
                double totalLongOptions = 0;
                double totalShortUnderlyings = 0;
                double totalLongUnderlyings = 0;

                if (m_data.Strategies != null)
                {
                    foreach (KeyValuePair<String, StrategyContext> kvp in m_data.Strategies)
                    {
                        // The type test is false for null values, so strategies with no context or
                        // no securities add nothing.
                        if ((kvp.Value is StrategyContext) && ((StrategyContext)kvp.Value).Securities != null)
                        {
                            // Strategies that Simulation.IsActive reports as inactive for this
                            // portfolio are left out of every total.
                            if (Simulation.IsActive(m_data, kvp.Value as StrategyContext) == false)
                            {
                                continue;
                            }

                            foreach (Security security in ((StrategyContext)kvp.Value).Securities)
                            {
                                // The is test fails for null entries, so null securities are
                                // skipped before any member is read.
                                if (security is Security == false)
                                {
                                    continue;
                                }

                                // Flat positions are skipped. Later the sign of GetPosition
                                // decides long or short, and a zero position would otherwise count
                                // as short.
                                if (security.GetPosition() == 0)
                                {
                                    continue;
                                }

                                // Skip expired securities
                                DateTime expiry = security.Expiry;
                                // Only a real expiry excludes a security. The MinValue and
                                // MaxValue sentinels and years up to 1970 count as no expiry, so
                                // such securities stay in the totals.
                                if (expiry != DateTime.MinValue && expiry != DateTime.MaxValue && expiry.Year > 1970 && expiry < now)
                                {
                                    continue;
                                }

                                // Math.Abs keeps the notional's sign out of the product, so the
                                // position's sign alone picks the bucket. For example, price 2.5,
                                // position -4, multiplier 100 and lot size 1 give 2.5*4*100*1 =
                                // 1000, which is added to a short total.
                                double value = security.AverageLoadPrice * Math.Abs(security.GetPosition()) * security.Multiplier * security.LotSize;

                                // Anything that is not an Underlying is counted as an option.
                                if (security is Underlying)
                                {
                                    if (security.GetPosition() > 0)
                                    {
                                        totalLongUnderlyings += value;
                                    }
                                    else
                                    {
                                        totalShortUnderlyings += value;
                                    }
                                }
                                else
                                {
                                    if (security.GetPosition() > 0)
                                    {
                                        totalLongOptions += value;
                                    }
                                    else
                                    {
                                        totalShortOptions += value;
                                    }
                                }
                            }
                        }
                    }
                }

                // Keys must match GetPositionColor's case labels exactly, leading dashes included,
                // or the slice gets no color; Add would throw on a duplicate key. Short totals go
                // in as positives and long totals are negated, so the two sides land in opposite
                // rings.
                data.Add("-Minimun Value (95%) 15 day Horizon", m_data.ValueAtRiskHoldingPeriod);
                data.Add("---Premium", totalShortUnderlyings);
                data.Add("-Projected Position PL + Minimun Value (95%) PL", -totalLongUnderlyings);
                data.Add("--Customer PL", m_data.MarkToMarket);
                data.Add("-Greeks PL", m_data.VegaPercent);
                data.Add("Prima cobrada", totalShortOptions);
                data.Add("Prima pagada", -totalLongOptions);

                // max is the sum of the positive entries and min the magnitude of the negative
                // sum; zero entries go to neither ring. For example, values 500, 300, -200 and
                // -100 give max = 800 and min = 300.
                double max = data.Select(x => x.Value).Where(y => y > 0).Sum();
                double min = -data.Select(x => x.Value).Where(y => y < 0).Sum();

                // Clearing removes the designer's ChartArea1 and Série1, so each full redraw
                // starts from an empty chart. Titles are cleared too, but legends are kept.
                m_chartTotal.ChartAreas.Clear();
                m_chartTotal.Series.Clear();
                m_chartTotal.Titles.Clear();

                #region Chart areas
                {
                    ChartArea area;
                    // Both areas cover the whole chart. Ratio's inner plot spans 25-75% in each
                    // direction, against 5-95% for Bars, so its doughnut sits inside the hole of
                    // the outer one.
                    area = new ChartArea("Bars");
                    area.Position = new ElementPosition(0, 0, 100, 100);
                    area.InnerPlotPosition = new ElementPosition(5, 5, 90, 90);
                    area.BackColor = Color.Transparent;
                    m_chartTotal.ChartAreas.Add(area);


                    area = new ChartArea("Ratio");
                    area.Position = new ElementPosition(0, 0, 100, 100);
                    area.InnerPlotPosition = new ElementPosition(25, 25, 50, 50);
                    area.BackColor = Color.Transparent;
                    m_chartTotal.ChartAreas.Add(area);
                }
                #endregion Chart areas

                #region Positive values
                Series seriesPositive = new Series("Bars");
                seriesPositive.ChartArea = "Bars";
                seriesPositive.ChartType = SeriesChartType.Doughnut;
                seriesPositive.Font = new Font(Font, FontStyle.Regular);
                seriesPositive.LabelForeColor = Color.White;
                // PointWidth is written with a dot as the decimal separator, because the float's
                // ToString follows the current culture, which may use a comma.
                seriesPositive.SetCustomProperty("PointWidth", Math.Min(44.444447f, 99f).ToString().Replace(',', '.'));

                Int32 i = 0;
                // Ordering by key keeps the slice order the same between redraws; the running i
                // only supplies the X value.
                foreach (KeyValuePair<String, Double> kvp in data.Where(x => x.Value > 0).OrderBy(x => x.Key))
                {
                    i++;
                    Int32 index = seriesPositive.Points.AddXY(i, kvp.Value);
                    DataPoint point = seriesPositive.Points[index];
                    String text = kvp.Key.Trim();

                    point.Label = kvp.Value.ToString("N0");
                    point.LegendText = text;

                    // The trimmed key becomes the Tag that RebuildChart later passes to
                    // GetPositionColor. The keys contain no spaces, so the Tag equals the key.
                    point.Tag = text;
                    point.BorderColor = Color.Transparent;
                    point.Color = this.GetPositionColor(kvp.Key);

                    point.LabelForeColor = Color.White;
                    point.LabelBackColor = Color.Black;
                    point.LabelBorderColor = Color.White;
                    point.ToolTip = String.Format("{0}={1}", kvp.Key, point.Label);
                }

                // When the negatives outweigh the positives, a 'Garitas' slice of min - max,
                // hidden from the legend, pads the outer ring so both rings total the same amount.
                // For example, max 300 and min 800 add 500 here.
                if (min > max)
                {
                    i++;
                    Int32 index = seriesPositive.Points.AddXY(i, min - max);
                    DataPoint point = seriesPositive.Points[index];

                    point.Label = (min - max).ToString("N0");
                    point.LegendText = "Garitas";

                    point.Tag = "Garitas";
                    point.Color = m_plColor;
                    // Unlike the regular slices, whose border is transparent, this border equals
                    // the fill, so RebuildChart recolors the border as well.
                    point.BorderColor = point.Color;
                    point.IsVisibleInLegend = false;

                    point.LabelForeColor = m_plColor;
                    point.LabelBackColor = Color.Black;
                    point.LabelBorderColor = Color.White;
                    point.ToolTip = String.Format("{0}={1}", "Garitas", point.Label);
                }

                m_chartTotal.Series.Add(seriesPositive);
                #endregion Positive values

                #region Negative values
                Series seriesNegative = new Series("Ratio");
                seriesNegative.ChartArea = "Ratio";
                seriesNegative.ChartType = SeriesChartType.Doughnut;
                // Each point below is given an explicit color, which takes precedence over this
                // palette.
                seriesNegative.Palette = ChartColorPalette.Grayscale;
                seriesNegative.Font = new Font(Font, FontStyle.Regular);
                seriesNegative.LabelForeColor = Color.White;
                seriesNegative.SetCustomProperty("PointWidth", Math.Min(80f, 99f).ToString().Replace(',', '.'));

                i = 0;
                foreach (KeyValuePair<String, Double> kvp in data.Where(x => x.Value < 0).OrderBy(x => x.Key))
                {
                    i++;
                    // Slice sizes are magnitudes while the label keeps the sign, so a -200 entry
                    // draws a 200 slice labeled -200.
                    Int32 index = seriesNegative.Points.AddXY(i, Math.Abs(kvp.Value));
                    DataPoint point = seriesNegative.Points[index];
                    String text = kvp.Key.Trim();

                    point.Label = kvp.Value.ToString("N0");
                    point.LegendText = text;

                    point.Tag = text;
                    point.BorderColor = Color.Transparent;
                    point.Color = this.GetPositionColor(kvp.Key);

                    point.LabelForeColor = Color.White;
                    point.LabelBackColor = Color.Black;
                    point.LabelBorderColor = Color.White;
                    point.ToolTip = String.Format("{0}={1}", kvp.Key, point.Label);
                }

                // Mirror of the Garitas case: when the positives are larger, a 'Disponible' slice
                // of max - min fills the inner ring to the same total. With max 800 and min 300 it
                // is 500. Neither filler is added when max equals min.
                if (max > min)
                {
                    i++;
                    Int32 index = seriesNegative.Points.AddXY(i, max - min);
                    DataPoint point = seriesNegative.Points[index];

                    point.Label = (max - min).ToString("N0");
                    point.LegendText = "Disponible";

                    point.Tag = "Disponible";
                    point.Color = m_datesColor;
                    point.BorderColor = point.Color;
                    point.IsVisibleInLegend = false;

                    point.LabelForeColor = m_labelColor;
                    point.LabelBackColor = Color.Black;
                    point.LabelBorderColor = Color.White;
                    point.ToolTip = String.Format("{0}={1}", "Disponible", point.Label);
                }

                m_chartTotal.Series.Add(seriesNegative);
                #endregion Negative values

                // The title is docked inside the Bars area at its bottom-left corner. RebuildChart
                // replaces its color when settings exist.
                Title titlePosition = new Title("Expiry", Docking.Bottom, new Font("Arial", 8.25F, FontStyle.Regular), Color.White);
                titlePosition.DockedToChartArea = "Bars";
                titlePosition.ForeColor = Color.White;
                titlePosition.IsDockedInsideChartArea = true;
                titlePosition.Alignment = ContentAlignment.BottomLeft;
                m_chartTotal.Titles.Add(titlePosition);

                // Runs last so that the settings' colors override the defaults just assigned to
                // the points and the title.
                RebuildChart();
            }
            catch (Exception ex)
            {
                // Any failure above is only logged; the finally block still restores the handler
                // and records the timing.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                m_valueChooser.Validated += ValueChooserValidated;
                sw.Stop();

                // A zero average means no sample yet (the first redraw, or a redraw after
                // Dispose), so the first duration seeds the average instead of being blended with
                // zero.
                if (Math.Abs(m_averageRedrawCost) < Double.Epsilon)
                {
                    m_averageRedrawCost = sw.ElapsedMilliseconds;
                }
                else
                {
                    // Blends the new duration into the running average through XAverage with a
                    // period of 50.
                    m_averageRedrawCost = Extensions.XAverage(m_averageRedrawCost, sw.ElapsedMilliseconds, 50);
                }
            }
        }
        /// <summary>
        /// Redraw Dinamic controls
        /// </summary>
        protected override void INT_Redraw()
        {
            // Does no drawing work and only feeds a zero-duration sample into the average, which
            // pulls it down. This happens only once the average has been seeded, so a zero stays
            // zero.
            if (Math.Abs(m_averageRedrawCost) > Double.Epsilon)
            {
                m_averageRedrawCost = calneVo.Extensions.XAverage(m_averageRedrawCost, 0, 50);
            }
        }

        #endregion AbstractPartControl - implementation

        #region Colors

        /// <summary>
        /// Apply the view settings colors to the chart
        /// </summary>
        public void RebuildChart()
        {
            // Without view settings or breakdown settings nothing changes, and the constructor's
            // default colors stay in place.
            if (m_data == null || m_data.ViewSettings == null)
            {
                return;
            }

            PortfolioViewBreakDownSettings settings = m_data.ViewSettings.BreakDownSettings;
            if (settings == null)
            {
                return;
            }

            // The fields are updated first because GetPositionColor, which the point loop below
            // uses, reads them.
            m_labelColor = settings.LabelColor;
            m_shortUnderlyingColor = settings.ShortUnderlyingColor;
            m_longUnderlyingColor = settings.LongUnderlyingColor;
            m_shortOptionsColor = settings.ShortOptionsColor;
            m_longOptionsColor = settings.LongOptionsColor;
            m_positiveColor = settings.MarkToMarketColor;
            m_negativeColor = settings.NegativeColor;
            m_plColor = settings.ProfitLossColor;
            m_datesColor = settings.RemainderColor;

            m_panelControls.BackColor = settings.BackgroundTopColor;
            m_chartTotal.BackColor = settings.BackgroundTopColor;
            m_chartTotal.BackSecondaryColor = settings.BackgroundBottomColor;

            // Applies to every title, legend and axis present, including the designer's legend
            // that INT_FullRedraw keeps.
            foreach (Title title in m_chartTotal.Titles)
            {
                if (title != null)
                {
                    title.ForeColor = settings.ForegroundColor;
                }
            }

            foreach (Legend legend in m_chartTotal.Legends)
            {
                if (legend != null)
                {
                    legend.ForeColor = settings.ForegroundColor;
                }
            }

            foreach (ChartArea area in m_chartTotal.ChartAreas)
            {
                if (area == null)
                {
                    continue;
                }

                area.AxisX.LineColor = settings.ForegroundColor;
                area.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
                area.AxisX.MajorTickMark.LineColor = settings.ForegroundColor;
                area.AxisX.TitleForeColor = settings.ForegroundColor;

                area.AxisX2.LineColor = settings.ForegroundColor;
                area.AxisX2.LabelStyle.ForeColor = settings.ForegroundColor;
                area.AxisX2.MajorTickMark.LineColor = settings.ForegroundColor;
                area.AxisX2.TitleForeColor = settings.ForegroundColor;

                area.AxisY.LineColor = settings.ForegroundColor;
                area.AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
                area.AxisY.MajorTickMark.LineColor = settings.ForegroundColor;
                area.AxisY.TitleForeColor = settings.ForegroundColor;

                area.AxisY2.LineColor = settings.ForegroundColor;
                area.AxisY2.LabelStyle.ForeColor = settings.ForegroundColor;
                area.AxisY2.MajorTickMark.LineColor = settings.ForegroundColor;
                area.AxisY2.TitleForeColor = settings.ForegroundColor;

                area.AxisX.MajorGrid.LineColor = settings.GridColor;
                area.AxisX2.MajorGrid.LineColor = settings.GridColor;
                area.AxisY.MajorGrid.LineColor = settings.GridColor;
                area.AxisY2.MajorGrid.LineColor = settings.GridColor;
            }

            foreach (Series series in m_chartTotal.Series)
            {
                if (series == null)
                {
                    continue;
                }

                // Points are matched by Tag. A Tag that is null or not a known key yields
                // Color.Empty, and that point keeps its color. Only borders that are not
                // transparent, that is the filler slices, follow the new color.
                foreach (DataPoint point in series.Points)
                {
                    Color color = this.GetPositionColor(point.Tag as String);
                    if (color == Color.Empty)
                    {
                        continue;
                    }

                    point.Color = color;
                    if (point.BorderColor != Color.Transparent)
                    {
                        point.BorderColor = color;
                    }
                }
            }
        }

        /// <summary>
        /// Get position color
        /// </summary>
        /// <param name="position">Position</param>
        /// <returns>Color</returns>
        private Color GetPositionColor(String position)
        {
            // Maps each slice key to its color field, so the labels must equal the dictionary keys
            // and filler names in INT_FullRedraw character for character. A null or any other
            // string yields Color.Empty, which RebuildChart treats as no change.
            switch (position)
            {
                case "-Minimun Value (95%) 15 day Horizon":
                {
                    return m_labelColor;
                }
                case "---Premium":
                {
                    return m_shortUnderlyingColor;
                }
                case "-Projected Position PL + Minimun Value (95%) PL":
                {
                    return m_longUnderlyingColor;
                }
                case "Prima cobrada":
                {
                    return m_shortOptionsColor;
                }
                case "Prima pagada":
                {
                    return m_longOptionsColor;
                }
                case "--Customer PL":
                {
                    return m_positiveColor;
                }
                case "-Greeks PL":
                {
                    return m_negativeColor;
                }
                case "Garitas":
                {
                    return m_plColor;
                }
                case "Disponible":
                {
                    return m_datesColor;
                }
            }
            return Color.Empty;
        }
        #endregion Colors
        #region Winform Interface
        /// <summary>
        /// Value chooser validated
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">e</param>
        private void ValueChooserValidated(Object sender, EventArgs e)
        {
            Double value = (Double)m_valueChooser.Value;

            // Negative periods are ignored without resetting the box, and nothing happens without
            // a portfolio.
            if (value < 0)
            {
                return;
            }

            if (m_data == null)
            {
                return;
            }

            // INT_FullRedraw reads this value back into the chooser and into the '-Minimun Value
            // (95%) 15 day Horizon' entry.
            m_data.ValueAtRiskHoldingPeriod = value;

            FullRedraw();
        }

        /// <summary>
        /// Value chooser key up
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">e</param>
        private void ValueChooserKeyUp(Object sender, KeyEventArgs e)
        {
            // Enter applies the value at once, without waiting for focus to leave the box. The
            // handler ignores its arguments, so null and EventArgs.Empty are enough.
            if (e.KeyCode == Keys.Return)
            {
                ValueChooserValidated(null, EventArgs.Empty);
            }
        }
        #endregion Winform Interface
    }
}
