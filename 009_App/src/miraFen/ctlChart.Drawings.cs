/*
 * Keeps the chart template model in step with the StockChartX control: it copies panel scale
 * bounds, drawing objects and colored areas from the control into the template held by
 * objectProperties, and saves that template to a file. BuildDrawingObject reads one drawing's
 * geometry, style and parameters by key, and AttachDrawingObject stores the result in the matching
 * template panel and in the per-timeframe drawing list. NotifyChartChanged either sends a window
 * message to ChartHandle or applies the chart group and raises the resize handler directly.
 * SaveChart clears orders when sessions exist, takes a path from a dialog if none is given, and
 * writes the template built by GetChartTemplate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using StockChartDX;
using unvell.D2DLib;
using App.Charting;

namespace miraFen
{

    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Win32 SendMessage, imported under another name; it blocks until the target window has
        /// handled the message.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendChartMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Copies each template panel's top and bottom bounds from the chart, matched by panel
        /// Index; it does nothing when there is no template or panel list.
        /// </summary>
        private void UpdatePanelScales()
        {
            ChartTemplate template = objectProperties.TemplateHolder.Value;
            if (template == null || template.Panels == null) return;
            foreach (var panel in template.Panels)
            {
                panel.Y1 = StockChartX1.GetPanelY1(panel.Index);
                panel.Y2 = StockChartX1.GetPanelY2(panel.Index);
            }

        }
        /// <summary>
        /// Reads every property of the drawing with the given key from the chart and returns it as
        /// a DrawingObject, with panelIndex set to the panel the chart reports for that key.
        /// </summary>
        private DrawingObject BuildDrawingObject(string key, out int panelIndex)
        {
            panelIndex = StockChartX1.GetPanelByDrawingObjectKey(key);
            ObjectType objectType = StockChartX1.GetObjectTypeByName(key);

            // The chart's object indexes are 1-based, so one is subtracted: an Index1 of 5 becomes
            // bar 4.
            int startIndex = StockChartX1.GetObjectIndex1(key) - 1, endIndex = StockChartX1.GetObjectIndex2(key) - 1;
            // A date left at DateTime.MinValue means its bar index fell outside BarSeries or the
            // bar was null.
            DateTime startDate = DateTime.MinValue, endDate = DateTime.MinValue;
            double y1Value = 0, y2Value = 0;
            List<double> parameters;
            Color color;
            object font;

            if (startIndex >= 0 && startIndex < objectProperties.BarSeries.Count)
            {
                var startBar = objectProperties.BarSeries.GetItem(startIndex);
                if (startBar != null)
                {
                    startDate = startBar.Date;
                }
            }

            // When both ends sit on the same bar, the start date is reused without a second
            // lookup.
            if (endIndex == startIndex)
            {
                endDate = startDate;
            }
            else if (endIndex >= 0 && endIndex < objectProperties.BarSeries.Count)
            {
                var endBar = objectProperties.BarSeries.GetItem(endIndex);
                if (endBar != null)
                {
                    endDate = endBar.Date;
                }
            }

            y1Value = StockChartX1.GetObjectY1Value(key);
            y2Value = StockChartX1.GetObjectY2Value(key);

            // For horizontal lines and rays, both Y values are replaced by the price from
            // GetHLinePrice, so Y1Value and Y2Value are always equal.
            if (objectType == ObjectType.otHorizontalLine || objectType == ObjectType.HorizontalRay)
            {
                y1Value = GetHLinePrice(key);
                y2Value = y1Value;
            }

            parameters = new List<double>();
            // Collects line-study parameters in index order until the chart returns null or a
            // value that converts to NaN; with parameters at 0 and 1 and null at 2, the list holds
            // two numbers.
            for (int index = 0; index < Int32.MaxValue; index++)
            {
                var value = StockChartX1.GetLineStudyParam(key, index);
                if (value == null)
                    break;

                double number = Convert.ToDouble(value);
                if (double.IsNaN(number))
                    break;
                parameters.Add(number);

            }
            var drawing = new DrawingObject
            {
                Key = key,
                ObjectType = objectType,
                X1 = startIndex,
                Y1 = StockChartX1.GetObjectY1Value(key),
                X2 = endIndex,
                Y2 = StockChartX1.GetObjectY2Value(key),
                Y1Value = y1Value,
                Y2Value = y2Value,
                X1Date = startDate,
                X2Date = endDate,
                Selectable = StockChartX1.GetObjectSelectable(key),
                Text = StockChartX1.GetObjectText(key),

            };
            color = StockChartX1.GetObjectColor(key).ToGDIColor();
            drawing.Color = color.ToArgb();
            drawing.LineStyle = (int)StockChartX1.GetObjectStyle(key);
            drawing.LineWidth = StockChartX1.GetObjectWeight(key);
            drawing.FillStyle = StockChartX1.GetObjectFillStyle(key);
            drawing.ZOrder = StockChartX1.GetObjectZOrder(key);
            drawing.Parameters = parameters;


            font = StockChartX1.GetObjectFont(key);
            // The font is copied only when the chart returns a System.Drawing.Font; otherwise
            // drawing.Font keeps its default.
            if (font is Font)
            {
                drawing.Font = ChartFont.FromFont(font as Font);
            }

            return drawing;
        }
        /// <summary>
        /// Stores the drawing in the template panel with the given index, replacing any drawing
        /// with the same key, and also adds it to the drawing list for the current periodicity and
        /// interval.
        /// </summary>
        private void AttachDrawingObject(string key, DrawingObject drawing, int panelIndex)
        {
            if (drawing != null)
            {

                if (panelIndex >= 0)
                {
                    ChartTemplate template = objectProperties.TemplateHolder.Value;
                    // Without a template panel list this returns before the per-timeframe store is
                    // updated as well.
                    if (template?.Panels == null) return;

                    var panel = template.Panels.Where(p => p.Index == panelIndex).FirstOrDefault();
                    if (panel?.DrawingObjects != null)
                    {
                        var existing = panel.DrawingObjects.Where(d => d.Key == key).FirstOrDefault();
                        if (existing != null) panel.DrawingObjects.Remove(existing);
                        panel.DrawingObjects.Add(drawing);
                    }


                    if (ChartSelection != null)
                    {
                        var pair = new PeriodicityPair(ChartSelection.Periodicity, ChartSelection.Interval);
                        List<PanelData> panels = new List<PanelData>();
                        // The update delegate returns the list already stored, so this gets the
                        // list for the timeframe or adds the new empty one.
                        panels = template.DrawingsPerTimeframe.AddOrUpdate(pair, panels,
                            (timeframe, existingPanels) => (existingPanels));
                        if (panels == null) return;

                        // Makes the panel entry for this index in the timeframe list if it is
                        // missing.
                        panel = panels.FirstOrDefault(p => p.Index == panelIndex);
                        if (panel == null)
                        {
                            panel = new PanelData { Index = panelIndex };
                            panels.Add(panel);
                        }
                        panel.DrawingObjects.Add(drawing);
                    }
                }

            }
        }

        private void NotifyChartChanged()
        {

            // When the current managed thread id differs from pendingCount, message 0x412 is sent
            // to ChartHandle instead and the work below is skipped.
            if (Thread.CurrentThread.ManagedThreadId != pendingCount)
            {
                SendChartMessage(ChartHandle, 0x412, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            try
            {
                if (StockChartX1 != null)
                {
                    StockChartX1.SetChartGroup(objectProperties.CurrentId.Value, SelectedChartGroup);

                }
                // The resize handler runs only when this control is the one activeChartGetter
                // returns.
                if (activeChartGetter?.Invoke() == this)
                {
                    objectProperties.ResizeHandler?.Invoke(this, EventArgs.Empty);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shows the chart group dialog modally for the panel, then copies the chart's colored
        /// areas for that panel into the template, whatever result the dialog returned.
        /// </summary>
        private void ApplyColoredAreas(int panelIndex)
        {
            using (var form = new SelectChartGroupForm2(this, panelIndex))
            {
                form.ShowDialog();

                var template = objectProperties.TemplateHolder.Value;

                if (!(template is ChartTemplate)) return;

                var panel = template.Panels?.FirstOrDefault(p => p.Index == panelIndex);
                if (panel == null) return;

                panel.ColoredAreas = StockChartX1.GetColoredAreas(panelIndex);
            }
        }
        public void SaveChart(string FileName)
        {
            // Orders are cleared first whenever any session exists.
            if (objectProperties.Sessions.Count > 0)
            {
                ClearOrders(null, true);
            }

            // An empty or null name opens the save dialog; if that also yields an empty name,
            // nothing is saved.
            if (string.IsNullOrEmpty(FileName))
            {
                FileName = SaveDialog();
            }

            if (string.IsNullOrEmpty(FileName))
                return;

            var template = GetChartTemplate();
            if (!(template is ChartTemplate))
                return;
            ChartTemplate.Save(template, FileName);

        }
        /// <summary>
        /// Returns the template made by BuildChartTemplate.
        /// </summary>
        public ChartTemplate GetChartTemplate(bool createDeepCopy = false)
        {
            return BuildChartTemplate();
        }

    }



}
