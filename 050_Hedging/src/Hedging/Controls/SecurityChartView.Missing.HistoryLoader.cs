using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;

namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class SecurityChartView
    {
        internal sealed partial class HistoryLoader
        {
            // Draws the loaded bars on the UI thread, as the other versions' chart fill does (ChartPanel's
            // PopulateChart, PriceChartControl.ShowHistory): the underlying's name in the second title, one point a
            // bar (close, dated axis label), the date-to-close map the mouse-over reads (_history), and the slider
            // spanning the points (its full range rescales the axes). The two strip lines keep their places: what this
            // version's strike and price lines show, no file says.
            private void UpdateChart()
            {
                if (Owner.IsDisposed)
                    return;
                Series series = Owner._seriesUnderlying;
                string dateFormat = Selection.Periodicity >= DataFeed.Periodicity.Daily
                    ? HedgeSettingsPanel3.LookupResourceText(8, 543690655, null, null)
                    : HedgeSettingsPanel3.LookupResourceText(6, 543690658, null, null);
                try
                {
                    Owner._history = new SortedDictionary<DateTime, double>();
                    Owner._chartData.Titles[1].Text = SelectedUnderlying.Name;
                    series.Points.SuspendUpdates();
                    series.Points.Clear();
                    series.Enabled = true;
                    foreach (DataFeed.Bar bar in Bars)
                    {
                        int index = series.Points.AddY(bar.Close);
                        series.Points[index].AxisLabel = bar.Date.ToString(dateFormat);
                        Owner._history.Add(bar.Date, bar.Close);
                    }
                    Owner._chartData.ChartAreas[0].AxisX.LabelStyle.Format = dateFormat;
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
                finally
                {
                    if (series.Points.Count < 3)
                        Owner._chartData.Titles[1].Text = HistoryError;
                    series.Points.ResumeUpdates();
                    Owner._paramsRange.Minimum = 0d;
                    Owner._paramsRange.Maximum = series.Points.Count;
                    Owner._paramsRange.Range = new Nevron.GraphicsCore.NRange1DD(Owner._paramsRange.Minimum, Owner._paramsRange.Maximum);
                }
            }
        }

        internal static int GetAutoHedgeInterval(StrategySettings settings, int key1, int key2)
        {
            return settings.AutoHedgeIntervalSeconds;
        }

        // Key-switched: the pointer's x for the cursor (351), the wheel's delta for the zoom step (19, divided by 120).
        internal static int GetMouseValue(MouseEventArgs e, int key1, char key2)
        {
            if (key1 == 351)
                return e.X;
            if (key1 == 19)
                return e.Delta;
            return 0;
        }

        internal static SelectedElementCollection GetSelectedElements(SuperGridControl grid, char key1, int key2)
        {
            return grid.PrimaryGrid.GetSelectedRows();
        }

        internal static void SetChartSize(Chart chart, Size size, char key1, int key2)
        {
            chart.Size = size;
        }

        internal static Form ShowTaskDialog<TOwner, TMessage, TTitle>(TTitle title, TMessage message, bool flag, TOwner owner, char key1, int key2) where TOwner : IWin32Window where TMessage : class where TTitle : class
        {
            return beeUI.beeDialogs.ShowTaskMessage(title as string, message as string, flag, owner);
        }

        // Not pinned by any caller: which value of a history entry it reads is in no file.
        internal static double GetPortfolioDelta(object entry, int key1, int key2)
        {
            return 0.0;
        }
    }
}
