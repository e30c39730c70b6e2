/*
 * Fills a chart with a two-area price and volume view of the bars that fall between startDate and
 * endDate. ConfigureChart rebuilds titles, chart areas and series from scratch. It pulls bars from
 * the object in l.meta, adds one candlestick point and one volume column per kept bar, and
 * attaches a formatted text tag to each price point. It then turns on cursors and zoom, fits the
 * price axis to the data's range and applies the single-chart theme. BeginInit is paired with
 * EndInit on every exit path, including the two early returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using App.Rendering;
using torraNix;
using DataFeed;
using Microsoft.VisualBasic;

namespace MetaStockDataFeed;

public partial class MetastockDataPreview : global::DevComponents.DotNetBar.Metro.MetroForm
{
    /// <summary>
    /// Rebuilds e each time it runs, so calling it again replaces the earlier series and areas
    /// instead of adding to them. It reads startDate, endDate and l, and mixes e with GetChart()
    /// for some steps.
    /// </summary>
    private void ConfigureChart(Chart e)
    {
        ResetChartCursor();
        // BeginInit holds off layout until the matching EndInit, so every return below must call
        // EndInit first.
        e.BeginInit();
        e.Series.Clear();
        GetChart().Titles.Clear();
        GetChart().Titles.Add(My.Resources.MetaStockDataFeed.LocalizedString03());
        GetChart().ChartAreas.Clear();

        ChartArea priceArea = new ChartArea();
        priceArea.Area3DStyle.LightStyle = LightStyle.Realistic;
        My.MyComputer.SetChartAreaBackColor(priceArea, Color.FromArgb(131, 131, 131), '\u0317', 838);
        priceArea.BackImageAlignment = ChartImageAlignmentStyle.BottomLeft;
        priceArea.BackImageWrapMode = ChartImageWrapMode.Unscaled;
        images.SetChartAreaName(priceArea, UiHelpers.DecryptString(1550767619, 5, null, null), 259, 311);

        ChartArea volumeArea = new ChartArea();
        My.MyComputer.SetChartAreaBackColor(volumeArea, Color.FromArgb(131, 131, 131), '\u03A7', 1014);
        images.SetChartAreaName(volumeArea, UiHelpers.DecryptString(1550767635, 0, null, null), 526, 570);

        // The order of adding sets the indexes: the price area becomes ChartAreas[0] and the
        // volume area becomes ChartAreas[1], which is how the code below addresses them.
        e.ChartAreas.Add(priceArea);
        e.ChartAreas.Add(volumeArea);

        PropertyGridForm.GetAxis(GetChart().ChartAreas[0], 498, 510).StripLines.Clear();
        PropertyGridForm.GetAxis(GetChart().ChartAreas[0], 225, 236).StripLines.Clear();
        PropertyGridForm.GetAxis(GetChart().ChartAreas[1], 945, 957).StripLines.Clear();
        PropertyGridForm.GetAxis(GetChart().ChartAreas[1], 583, 586).StripLines.Clear();
        // In the chart library, a Crossing of NaN means automatic, so these axes go back to their
        // default crossing point.
        My.MyApplication.SetAxisCrossing(PropertyGridForm.GetAxis(GetChart().ChartAreas[0], 79, 66), double.NaN, 107, '+');
        My.MyApplication.SetAxisCrossing(PropertyGridForm.GetAxis(GetChart().ChartAreas[1], 771, 782), double.NaN, 780, '\u034C');

        List<BarInterface> bars = new List<BarInterface>();
        // With nothing to read from, a message is shown and the chart is left with its new, empty
        // areas.
        if (Information.IsNothing(l))
        {
            My.MyApplication.ShowMessage(My.Resources.MetaStockDataFeed.LocalizedString02(), 772, 795);
            e.EndInit();
            return;
        }

        object metaObject = l.meta;
        try
        {
            object items = My.Resources.Resources.GetBarSeries((Metafile)metaObject, false, '\u018B', 488).GetItems();
            // Keeps a bar only if its date is inside the range, with both ends included. A bar
            // dated exactly at endDate is kept, and one a moment later is dropped.
            foreach (BarInterface bar in items as List<BarInterface>)
            {
                if (DateTime.Compare(My.Resources.Resources.GetBarDate(bar, 37, 108), startDate) >= 0 && DateTime.Compare(My.Resources.Resources.GetBarDate(bar, 521, 576), endDate) <= 0)
                    bars.Add(bar);
            }
        }
        catch (Exception)
        {
            e.EndInit();
            return;
        }

        // Stays empty when the object is not a Metafile. IsTimeNeeded then decides from an empty
        // string.
        string timeFrame = string.Empty;
        if (!Information.IsNothing(metaObject as Metafile))
            timeFrame = ((Metafile)metaObject).TimeFrame;
        bool timeNeeded = IsTimeNeeded(timeFrame);

        Series priceSeries = new Series(UiHelpers.DecryptString(1550767814, 1, null, null));
        Series volumeSeries = new Series(UiHelpers.DecryptString(1550767633, 2, null, null));
        ApplySeriesSettings(volumeSeries, UiHelpers.DecryptString(1550767638, 5, null, null), 175, 199);
        TagPerPoints.SetLegendText(priceSeries, (metaObject as Metafile).Symbol, 652, 664);
        TagPerPoints.SetLegendText(volumeSeries, My.Resources.MetaStockDataFeed.LocalizedString04(), 431, 443);
        e.Series.Add(priceSeries);
        e.Series.Add(volumeSeries);
        // Series are reached both by index and by name. Index 0 is the price series and index 1 is
        // the volume series, matching the order they were added.
        e.Series[0].ChartType = SeriesChartType.Candlestick;
        e.Series[1].ChartType = SeriesChartType.Column;
        // Suspending updates while points are added avoids a redraw for each point. It is paired
        // with ResumeUpdates after the loop.
        e.Series[0].Points.SuspendUpdates();
        e.Series[1].Points.SuspendUpdates();

        // Starts at -1 so the increment at the top of the loop makes it the index of the point
        // AddXY just appended.
        int pointIndex = -1;
        PropertyGridForm.GetAxis(GetChart().ChartAreas[0], 214, 219).LabelStyle.Format = UiHelpers.DecryptString(1550767836, 1, null, null);

        foreach (BarInterface bar in bars)
        {
            pointIndex++;
            e.Series[UiHelpers.DecryptString(1550767808, 7, null, null)].Points.AddXY(My.Resources.Resources.GetBarDate(bar, 355, 298), My.MyComputer.ReadBarValue(bar, '\u03FC', 1012));
            // AddXY supplies only the first Y value. The remaining Y values of that same point are
            // filled in through pointIndex.
            e.Series[UiHelpers.DecryptString(1550767812, 3, null, null)].Points[pointIndex].YValues[1] = My.MyComputer.ReadBarValue(bar, '\u0109', 270);
            e.Series[UiHelpers.DecryptString(1550767813, 2, null, null)].Points[pointIndex].YValues[2] = My.MyComputer.ReadBarValue(bar, '\u02E6', 751);
            e.Series[UiHelpers.DecryptString(1550767813, 2, null, null)].Points[pointIndex].YValues[3] = My.MyComputer.ReadBarValue(bar, '\u01E0', 490);

            // One of two colors is picked by comparing two values read from the bar. The point is
            // colored with the first color when the first value is at least the second.
            if (My.MyComputer.ReadBarValue(bar, 'F', 79) >= My.MyComputer.ReadBarValue(bar, '\u0352', 856))
                griglia.SetDataPointColor(e.Series[UiHelpers.DecryptString(1550767813, 2, null, null)].Points[pointIndex], TagPerPoints.PickColor(850, '\u0335'), '\u01DE', 390);
            else
                griglia.SetDataPointColor(e.Series[UiHelpers.DecryptString(1550767809, 6, null, null)].Points[pointIndex], TagPerPoints.PickColor(119, '\u001F'), '\u00D3', 139);

            TagPerPoints tag;
            // Both branches build a 13-part tag that alternates literal pieces with the symbol,
            // the date and bar values. They differ in the date format and in whether values come
            // from ReadBarValue or straight from High, Low and Volume.
            if (timeNeeded)
            {
                string[] parts = new string[13];
                parts[0] = (metaObject as Metafile).Symbol;
                parts[1] = UiHelpers.DecryptString(1550767829, 3, null, null);
                parts[2] = My.Resources.Resources.GetBarDate(bar, 295, 366).ToString(UiHelpers.DecryptString(1550767790, 6, null, null));
                parts[3] = UiHelpers.DecryptString(1550767802, 8, null, null);
                parts[4] = My.MyComputer.ReadBarValue(bar, '\u03D1', 984).ToString(UiHelpers.DecryptString(1550767832, 5, null, null));
                parts[5] = UiHelpers.DecryptString(1550767759, 1, null, null);
                parts[6] = My.MyComputer.ReadBarValue(bar, '\u00D4', 222).ToString(UiHelpers.DecryptString(1550767833, 4, null, null));
                parts[7] = UiHelpers.DecryptString(1550767770, 1, null, null);
                parts[8] = My.MyComputer.ReadBarValue(bar, '\u0278', 624).ToString(UiHelpers.DecryptString(1550767829, 8, null, null));
                parts[9] = UiHelpers.DecryptString(1550767761, 6, null, null);
                parts[10] = My.MyComputer.ReadBarValue(bar, '\u037B', 892).ToString(UiHelpers.DecryptString(1550767832, 5, null, null));
                parts[11] = UiHelpers.DecryptString(1550767974, 4, null, null);
                parts[12] = My.MyComputer.ReadBarValue(bar, '\u0388', 899).ToString(UiHelpers.DecryptString(1550767838, 3, null, null));
                tag = new TagPerPoints(string.Concat(parts));
            }
            else
            {
                string[] parts = new string[13];
                parts[0] = ((Metafile)metaObject).Symbol;
                parts[1] = UiHelpers.DecryptString(1550767838, 8, null, null);
                parts[2] = My.Resources.Resources.GetBarDate(bar, 195, 138).ToString(UiHelpers.DecryptString(1550766525, 2, null, null));
                parts[3] = UiHelpers.DecryptString(1550767799, 5, null, null);
                parts[4] = My.MyComputer.ReadBarValue(bar, '\u0389', 896).ToString(UiHelpers.DecryptString(1550767838, 3, null, null));
                parts[5] = UiHelpers.DecryptString(1550767758, 0, null, null);
                parts[6] = My.MyComputer.ReadBarValue(bar, '\u00B8', 178).ToString(UiHelpers.DecryptString(1550767835, 6, null, null));
                parts[7] = UiHelpers.DecryptString(1550767770, 1, null, null);
                parts[8] = bar.High.ToString(UiHelpers.DecryptString(1550767834, 7, null, null));
                parts[9] = UiHelpers.DecryptString(1550767767, 0, null, null);
                parts[10] = bar.Low.ToString(UiHelpers.DecryptString(1550767834, 7, null, null));
                parts[11] = UiHelpers.DecryptString(1550767973, 7, null, null);
                parts[12] = bar.Volume.ToString(UiHelpers.DecryptString(1550767837, 0, null, null));
                tag = new TagPerPoints(string.Concat(parts));
            }

            e.Series[UiHelpers.DecryptString(1550767812, 3, null, null)].Points[pointIndex].Tag = tag;
            // The volume column is added through GetChart() and not through e. It uses bar.Date
            // and bar.Volume directly, so the columns line up with the candles by order, not by
            // pointIndex.
            GetChart().Series[UiHelpers.DecryptString(1550767635, 0, null, null)].Points.AddXY(bar.Date, bar.Volume);
            GetChart().Series[UiHelpers.DecryptString(1550767634, 1, null, null)].Color = Color.SkyBlue;
        }

        // Indexed X values place points by their order, not by date. Gaps between dates therefore
        // leave no empty space, and each volume column sits under its candle.
        e.Series[0].IsXValueIndexed = true;
        e.Series[1].IsXValueIndexed = true;
        e.Series[0].Points.ResumeUpdates();
        e.Series[1].Points.ResumeUpdates();
        // Cursors, selection and zoom are enabled only on the price area.
        e.ChartAreas[0].CursorX.LineColor = Color.DarkOliveGreen;
        e.ChartAreas[0].CursorY.LineColor = Color.Firebrick;
        e.ChartAreas[0].CursorX.IsUserEnabled = true;
        e.ChartAreas[0].CursorY.IsUserEnabled = true;
        e.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
        e.ChartAreas[0].CursorY.IsUserSelectionEnabled = true;
        e.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
        e.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
        e.ChartAreas[0].AxisX.IsMarginVisible = true;
        e.ChartAreas[0].AxisY.IsMarginVisible = true;

        double minimum = double.NaN;
        double maximum = double.NaN;
        // With no bars, both limits stay NaN.
        if (bars.Count > 0)
        {
            // The limits come from the lowest Low and the highest High of the filtered bars. For
            // example, lows of 10 and 12 and highs of 15 and 14 give a price axis from 10 to 15.
            minimum = bars.Min(item => item.Low);
            maximum = bars.Max(item => item.High);
        }
        // A NaN pair fails the Epsilon test, because any comparison with NaN is false. Equal
        // limits fail the inequality. In both cases the else branch hands scaling back to the
        // chart, which avoids a zero-height axis when, for example, every bar has a Low and High
        // of 5.
        if (!Information.IsNothing(maximum) && !Information.IsNothing(minimum) && maximum != minimum && double.Epsilon < Math.Abs(minimum - maximum))
        {
            e.ChartAreas[0].AxisY.Minimum = minimum;
            e.ChartAreas[0].AxisY.Maximum = maximum;
        }
        else
        {
            e.ChartAreas[0].AxisY.Minimum = double.NaN;
            e.ChartAreas[0].AxisY.Maximum = double.NaN;
        }
        // The volume axis always scales automatically.
        e.ChartAreas[1].AxisY.Minimum = double.NaN;
        e.ChartAreas[1].AxisY.Maximum = double.NaN;

        e.EndInit();
        // The theme is applied only after EndInit, to the finished chart.
        ApplyChartTheme(GetChart(), SingleSignal_Chart_Settings.Default_Single_Chart_Settings);
    }
}
