namespace OpenInterestCharts
{
    using Nevron.UI.WinForm.Controls;
    using Nevron.GraphicsCore;
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms.DataVisualization.Charting;
    using IxroLio.UI;
    using IxroLio.OpenInterest.Resources;
    using galdaLio.Strategies;
    using beeUI;

    internal sealed partial class OpenInterestChartPart : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Moves the marker to the data point under the mouse cursor and shows its tooltip.
        /// </summary>
        /// <param name="e">sender of the event.</param>
        /// <param name="m">Event Arguments.</param>
        private void HandleChartPaint(object e, ChartPaintEventArgs m)
        {
            try
            {
                if (isActive == false)
                {
                    if (expiryStripLine != null)
                        expiryStripLine.IntervalOffset = double.NegativeInfinity;
                    return;
                }
                object a = chart.Series[0];
                Point mousePoint = cursorPosition.Set(DefaultLocation);
                if ((a is Series) && (mousePoint.X != DefaultLocation.X))
                {
                    int i = (int)Math.Floor(chart.ChartAreas[0].AxisX.PixelPositionToValue(mousePoint.X) + 0.5);
                    if ((i >= 0) && (i < (a as Series).Points.Count))
                    {
                        object p = (a as Series).Points[i];
                        if (p != null)
                        {
                            if (dragState.ShowStripLine && expiryStripLine != null)
                                expiryStripLine.IntervalOffset = (p as DataPoint).XValue;
                            statusLabel.Text = (p as DataPoint).ToolTip;
                        }
                        else
                            statusLabel.Text = string.Empty;
                    }
                    else
                        ResetStripLine();
                }
            }
            catch (Exception ex)
            { zalneBex.Logger.Iceberg.Error(ex); }
        }

        /// <summary>
        /// Timer callback: stops the timer and redraws the chart on the UI thread.
        /// </summary>
        /// <param name="e">Object being passed (not used)</param>
        private void StopRefresh(object e)
        {
            if (IsDisposed)
                return;

            refreshTimer?.Change(Timeout.Infinite, Timeout.Infinite);
            Invoke(new MethodInvoker(RedrawChart));
        }

        public void ClearTooltip() => selectedSymbol = string.Empty;

        /// <summary>
        /// Resets the horizontal axis and the range slider and refreshes the chart.
        /// </summary>
        public void RefreshChart()
        {
            chart.ChartAreas[0].AxisX.Minimum = double.NaN;
            chart.ChartAreas[0].AxisX.Maximum = double.NaN;
            rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
            chart.ResetAutoValues();
            chart.Refresh();
        }

        private void HandleRangeChanged(object e, RangeSliderEventArgs m)
        {
            if (dragState.RangeChangeEnabled == false)
                return;

            chart.ChartAreas[0].AxisX.Minimum = rangeSlider.Range.Begin;
            chart.ChartAreas[0].AxisX.Maximum = rangeSlider.Range.End;

            chart.ResetAutoValues();
            UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Secondary, true, 0.0, true);
            UIExtensions.AutoRecalculateYScale(chart, -1, false, AxisType.Primary, true, 0.0, true);
        }

        #region Properties

        /// <summary>
        /// Property Strategy for the strategy context.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get { return base.Strategy; }
            set { ApplyStrategyContext(value); }
        }


        /// <summary>
        /// Property ShowStripLine. When switched off, the marker line is reset.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowStripLine
        {
            get
            { return dragState.ShowStripLine; }
            set
            {
                bool highLight = value;
                dragState.ShowStripLine = highLight;
                if (value)
                    return;

                ResetStripLine();
            }
        }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Create a StripLine for the horizontal axis and adds it to the strip line collection.
        /// </summary>
        private void CreateStripLine()
        {
            expiryStripLine = new StripLine();
            expiryStripLine.BorderWidth = 1;
            expiryStripLine.BorderDashStyle = ChartDashStyle.Solid;
            expiryStripLine.IntervalOffset = double.NegativeInfinity;
            chart.ChartAreas[0].AxisX.StripLines.Add(expiryStripLine);
        }

        /// <summary>
        /// Hides the marker line and clears the label.
        /// </summary>
        private void ResetStripLine()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateView));
                return;
            }

            dragState.SelectedIndex = -1;
            if (expiryStripLine != null)
                expiryStripLine.IntervalOffset = double.NegativeInfinity;
            statusLabel.Text = string.Empty;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Save the chart as an image...
        /// </summary>
        public void SaveChartImage()
        {
            object pathOrFilename = null;

            string filename = CtlTradingClassExpiry.DecodeResourceString(1116787415, null, 5) + DateTime.Now.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787374, null, 6));

            if (strategy != null)
            {
                if (string.IsNullOrEmpty(strategy.Name) == false)
                    filename = strategy.Name;
            }
            filename += CtlTradingClassExpiry.DecodeResourceString(1116787384, null, 3);

            pathOrFilename = Globals.SaveDialog(CtlTradingClassExpiry.DecodeResourceString(1116787391, null, 3), Global.imagesFolder, filename);

            // user cancelled the save...
            if (string.IsNullOrEmpty(pathOrFilename as string))
                return;

            chart.SaveImage(pathOrFilename as string, ImageFormat.Png);
        }

        /// <summary>
        /// Prints the control.
        /// </summary>
        public void PrintChart()
        {
            using (PrintDocument printDocument = new PrintDocument())
            {
                printDocument.DefaultPageSettings.Landscape = true;
                printDocument.PrintPage += DrawPrintPage;

                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.Document = printDocument;
                    if (printDialog.ShowDialog() is DialogResult.OK == false)
                        return;
                    printDialog.Document.Print();
                }
            }
        }

        #endregion Public Methods
    }
}
