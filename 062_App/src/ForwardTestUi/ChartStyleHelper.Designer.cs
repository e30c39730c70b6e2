using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.WhatIf;
using IxroLio.WhatIf.Resources;

namespace ForwardTestUi
{
    internal sealed partial class ChartStyleHelper : UserControl
    {
        private void RebindSeries()
        {
            if (IsDisposed)
            {
                return;
            }
            if (Thread.CurrentThread.ManagedThreadId != uiThreadId)
            {
                // Invoke on the main thread
                Invoke(new MethodInvoker(InvokeThirdAction));
                return;
            }
            if (priceSeries == null)
            {
                return;
            }
            if (previewModel.ChartSeries == null)
            {
                return;
            }

            _maxDate = DateTime.MaxValue;
            previewModel.Date = DateTime.MinValue;

            chart.ChartAreas[0].AxisY.Minimum = double.NaN;
            chart.ChartAreas[0].AxisY.Maximum = double.NaN;

            priceSeries.Points.SuspendUpdates();
            previewModel.ChartSeries.Points.SuspendUpdates();
            try
            {
                priceSeries.Points.Clear();
                previewModel.ChartSeries.Points.Clear();

                if (previewModel.Generator != null)
                {
                    if (previewModel.Generator.DisplayData != null)
                    {
                        if (previewModel.Generator.DisplayData.Count > 0)
                        {
                            foreach (KeyValuePair<DateTime, GeneratorCurveItemData> fi in previewModel.Generator.DisplayData)
                            {
                                if (fi.Value == null)
                                {
                                    continue;
                                }
                                var dtI = fi.Key;

                                if (ControlHelpers.CompareDates(dtI, _maxDate, 115, '\u0006'))
                                {
                                    _maxDate = dtI;
                                }

                                if (ctlGeneratorPreview.CompareDates(dtI, previewModel.Date, 1002, 927))
                                {
                                    previewModel.Date = dtI;
                                }

                                priceSeries.Points.AddXY(dtI, fi.Value.Price);

                                var lData = new object[] { fi.Value.BollingerTop, fi.Value.BollingerBottom };
                                int index = previewModel.ChartSeries.Points.AddXY(dtI, lData);
                                if (index < 0)
                                {
                                    continue;
                                }

                                DataPoint point = previewModel.ChartSeries.Points[index];
                                if (point == null)
                                {
                                    continue;
                                }
                                if (double.IsNaN(fi.Value.BollingerTop) || double.IsNaN(fi.Value.BollingerBottom))
                                {
                                    point.IsEmpty = true;
                                }
                            }
                        }
                    }
                }

                if (previewModel.Forward != null)
                {
                    if (previewModel.Forward.DisplayData != null)
                    {
                        if (previewModel.Forward.DisplayData.Count > 0)
                        {
                            foreach (KeyValuePair<DateTime, ForwardCurveItemData> fi in previewModel.Forward.DisplayData)
                            {
                                if (fi.Value == null)
                                {
                                    continue;
                                }
                                var dtI = fi.Key;

                                if (ControlHelpers.CompareDates(dtI, _maxDate, 718, 'ʻ'))
                                {
                                    _maxDate = dtI;
                                }

                                if (ctlGeneratorPreview.CompareDates(dtI, previewModel.Date, 215, 162))
                                {
                                    previewModel.Date = dtI;
                                }

                                priceSeries.Points.AddXY(dtI, fi.Value.Price);

                                var lData = new object[] { fi.Value.BollingerTop, fi.Value.BollingerBottom };
                                int index = previewModel.ChartSeries.Points.AddXY(dtI, lData);
                                if (index < 0)
                                {
                                    continue;
                                }

                                DataPoint point = previewModel.ChartSeries.Points[index];
                                if (point == null)
                                {
                                    continue;
                                }
                                if (double.IsNaN(fi.Value.BollingerTop) || double.IsNaN(fi.Value.BollingerBottom))
                                {
                                    point.IsEmpty = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                priceSeries.Points.ResumeUpdates();
                previewModel.ChartSeries.Points.ResumeUpdates();
            }

            if (previewModel.Generator != null)
            {
                RebuildAnnotations();
            }
            if (previewModel.Forward != null)
            {
                RebuildSecondaryAnnotations();
            }
        }
    }
}
