/*
 * Plots each correlation pair of a dictionary as one point, in sorted key order, and colours each
 * marker by comparing its value with the mean absolute value and with the extremes. Setting Data
 * or Template redraws through RefreshSeries, and ApplyTemplate also ends with RefreshSeries. The
 * mouse handler sorts the keys the same way to turn a hovered point index back into a pair name
 * for the tooltip. correlationData, template and activeIndex are shared by all of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeCorrelation;

namespace CorrelationMatrixControls
{
    /// <summary>
    /// Control for correrlation matrix
    /// </summary>
    internal sealed partial class CorrelationMatrixControl : UserControl
    {
        #region --- members --- // protected

        /// <summary>
        /// While null, RefreshSeries leaves the chart as it is and the mouse handler shows no
        /// tooltip.
        /// </summary>
        protected CorrelationData correlationData;

        /// <summary>
        /// Cached once in the constructor as Series[0]; every redraw writes into it.
        /// </summary>
        protected Series matrixSeries;
        #endregion


        #region --- public properties ---

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CorrelationData Data
        {
            get { return correlationData; }
            set
            {
                // Equality here is by reference, so assigning the same object again does not
                // redraw; after changing its contents in place, call RefreshSeries.
                if (value == correlationData) return;
                correlationData = value;

                RefreshSeries();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CorrelationChartTemplate Template
        {
            get { return template; }
            set
            {
                // Null is ignored, and the field starts with a new instance, so the template is
                // never null.
                if (value == null) return;
                template = value; ApplyTemplate();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int ActiveIndex
        {
            get { return activeIndex; }
            // Setting the index does not redraw; the title shows the new value after the next
            // RefreshSeries.
            set { activeIndex = value; }
        }

        private int activeIndex;

        protected CorrelationChartTemplate template = new CorrelationChartTemplate();

        #endregion

        #region --- costructor ---

        public CorrelationMatrixControl()
        {
            // Must run first, because every later step uses ctlChart.
            InitializeComponent();

            CorrelationView.InitChart(ctlChart, 461, 479);

            // This must follow InitChart, because the cache holds whatever is at index 0 at that
            // point.
            matrixSeries = ctlChart.Series[0];

            ctlChart.MouseMove += OnMouseMove;

            // Colours the chart from the default template; the RefreshSeries it calls returns at
            // once, because no data is set yet.
            ApplyTemplate();
        }

        void OnMouseMove(object sender, MouseEventArgs args)
        {
            string ToolTipText = string.Empty;

            if (correlationData != null && correlationData.Data != null)
            {

                var HoverPart = ctlChart.HitTest(args.X, args.Y);

                if (HoverPart != null)
                {
                    if (HoverPart.Series != null)
                    {
                        if (HoverPart.ChartElementType == ChartElementType.DataPoint)
                        {

                            // Both this sort and RefreshSeries's OrderBy use the default string
                            // comparer, so PointIndex i maps to the i-th key; e.g. keys "b","a"
                            // were plotted as "a" at 0, "b" at 1.
                            List<string> HoverValue = correlationData.Data.Keys.ToList();
                            HoverValue.Sort();

                            // Guards against a point index with no key, e.g. when the dictionary
                            // shrank after the last redraw.
                            if (HoverPart.PointIndex >= 0 && HoverPart.PointIndex < HoverValue.Count)
                            {
                                CorrelationPair HoverDetails;
                                correlationData.Data.TryGetValue(HoverValue[HoverPart.PointIndex], out HoverDetails);

                                if (HoverDetails != null)
                                {
                                    ToolTipText = string.Format("{0} and {1}", HoverDetails.Name1, HoverDetails.Name2);
                                }
                            }
                        }
                    }
                }

                // The tooltip is only reassigned when the text changes, not on every mouse move.
                if (ctlToolTip1.GetToolTip(this.ctlChart) != ToolTipText)
                {
                    ctlToolTip1.SetToolTip(this.ctlChart, ToolTipText);
                }

                // Empty text leaves Active unchanged; with an empty tooltip string nothing is
                // shown anyway.
                if (!string.IsNullOrEmpty(ToolTipText))
                    ctlToolTip1.Active = true;
            }
        }
        #endregion

        #region [RefreshSeries()]
        public void RefreshSeries()
        {
            if (this.correlationData == null) return;
            if (this.correlationData.Data == null) return;
            // Null data keeps the old points, but an empty dictionary clears them.
            if (this.correlationData.Data.Count < 1)
            {
                matrixSeries.Points.Clear();
                return;
            }

            try
            {
                Color noCorrelationColor = Color.White;
                Color directColor = Color.LimeGreen;
                Color inverseColor = Color.Red;
                Color maxDirectColor = Color.DarkGreen;
                Color maxInverseColor = Color.DarkRed;

                if (template != null)
                {
                    noCorrelationColor = template.NonCorrelatedColor;
                    directColor = template.DirectCorrelationColor;
                    inverseColor = template.InverseCorrelationColor;
                    maxDirectColor = template.MaxDirectCorrelationColor;
                    maxInverseColor = template.MaxInverseCorrelationColor;
                }

                // One pass gives the extremes and the sum of absolute values, which becomes their
                // mean below.
                double maxValue = double.NegativeInfinity;
                double minValue = double.PositiveInfinity;
                double average = 0d;

                foreach (KeyValuePair<string, CorrelationPair> item in correlationData.Data)
                {
                    if (item.Value.Value > maxValue)
                        maxValue = item.Value.Value;
                    if (item.Value.Value < minValue)
                        minValue = item.Value.Value;
                    average += Math.Abs(item.Value.Value);
                }

                // E.g. values 0.8, -0.4, 0.1 give (0.8 + 0.4 + 0.1) / 3 ≈ 0.433.
                average /= correlationData.Data.Count;

                // The invariant culture gives a fixed two-decimal format, e.g. "0.43", whatever
                // the user's locale.
                string averageText = string.Format("Average: {0}", average.ToString("0.00", CultureInfo.InvariantCulture));
                string indexText = string.Format("Index: {0}", ActiveIndex.ToString());
                // Titles[1] is the main title, so the average and index text is shown there.
                ctlChart.Titles[1].Text = string.Format("{0}  {1}", averageText, indexText);

                DataPoint point = null;
                // Updates stay suspended while all points are rebuilt; the finally block always
                // resumes them.
                matrixSeries.Points.SuspendUpdates();
                matrixSeries.Points.Clear();
                ctlChart.ChartAreas[0].AxisX.CustomLabels.Clear();

                int index = 0;
                foreach (KeyValuePair<string, CorrelationPair> HoverDetails in correlationData.Data.OrderBy(pair => pair.Key))
                {
                    // AddY returns the new point's index, which the colouring below uses; X values
                    // are indexed, so points sit at 0, 1, 2 in key order.
                    index = matrixSeries.Points.AddY(HoverDetails.Value.Value);
                    point = matrixSeries.Points[index];
                    point.MarkerBorderColor = noCorrelationColor;

                    // Later checks override earlier ones. With the example above, 0.8 turns direct
                    // and then max direct, -0.4 is not below -0.433 but is the minimum and gets
                    // max inverse, and 0.1 stays uncorrelated. If all values are equal, the last
                    // check wins.
                    if (HoverDetails.Value.Value > average)
                        point.MarkerBorderColor = directColor;
                    if (HoverDetails.Value.Value < -average)
                        point.MarkerBorderColor = inverseColor;
                    // Max and min come from these same values, so this is in effect an exact
                    // match.
                    if (Math.Abs(HoverDetails.Value.Value - maxValue) < double.Epsilon)
                        point.MarkerBorderColor = maxDirectColor;
                    if (Math.Abs(HoverDetails.Value.Value - minValue) < double.Epsilon)
                        point.MarkerBorderColor = maxInverseColor;
                }

            }
            catch
            {
            }
            finally
            {
                // Updates resume even when building the points throws, so the chart can repaint.
                matrixSeries.Points.ResumeUpdates();

            }
        }
        #endregion

        #region [ApplyTemplate()]
        public void ApplyTemplate()
        {
            if (this.Template == null) return;
            else
            {
                // Both gradient stops get the top colour, so the background is drawn as one solid
                // colour.
                this.ctlChart.BackColor = this.Template.BackgroundTopColor;
                this.ctlChart.BackSecondaryColor = this.Template.BackgroundTopColor;
                this.ctlChart.Titles[0].ForeColor = this.Template.ForegroundColor;
                // A red channel above 127 gets a faint dark title, otherwise a faint light one;
                // e.g. R = 31 gives white at alpha 32.
                this.ctlChart.Titles[1].ForeColor = this.Template.BackgroundTopColor.R > 127
                    ? Color.FromArgb(64, 0, 0, 0)
                    : Color.FromArgb(32, 255, 255, 255);

                this.ctlChart.ChartAreas[0].AxisX.LineColor = this.Template.ForegroundColor;
                this.ctlChart.ChartAreas[0].AxisX.LabelStyle.ForeColor = this.Template.ForegroundColor;
                this.ctlChart.ChartAreas[0].AxisX.MajorTickMark.LineColor = this.Template.ForegroundColor;
                this.ctlChart.ChartAreas[0].AxisY2.LineColor = this.Template.ForegroundColor;
                this.ctlChart.ChartAreas[0].AxisY2.LabelStyle.ForeColor = this.Template.ForegroundColor;
                this.ctlChart.ChartAreas[0].AxisY2.MajorTickMark.LineColor = this.Template.ForegroundColor;
                this.ctlChart.ChartAreas[0].AxisY2.TitleForeColor = this.Template.ForegroundColor;
                // StripLines[0] is the line added to AxisY2 in InitializeComponent.
                this.ctlChart.ChartAreas[0].AxisY2.StripLines[0].BackColor = this.Template.ForegroundColor;
                this.ctlChart.ChartAreas[0].AxisY2.StripLines[0].BorderColor = this.Template.ForegroundColor;
                this.ctlChart.ChartAreas[0].AxisX.MajorGrid.LineColor = this.Template.GridColor;
                this.ctlChart.ChartAreas[0].AxisY2.MajorGrid.LineColor = this.Template.GridColor;

                // Marker colours are taken from the template only during a redraw, so the points
                // must be rebuilt to pick up the new colours.
                RefreshSeries();
            }
        }
        #endregion

        /// <summary>
        /// Saves the chart to the given file as a PNG image.
        /// </summary>
        /// <param name="FilePath"></param>
        public void SaveChartImage(string FilePath)
        {
            // A null or empty path is ignored; otherwise the chart is written in PNG format
            // whatever the file extension.
            if (string.IsNullOrEmpty(FilePath)) return;
            ctlChart.SaveImage(FilePath, ChartImageFormat.Png);
        }
    }
}
