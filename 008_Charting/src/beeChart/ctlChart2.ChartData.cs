/*
 * Converts a BMP file to PNG and deletes the BMP, returns the backtest's bar series, refreshes the
 * optimizer and strategy panels, and shows a chart options dialog that, on OK, reapplies the
 * display symbol and chart symbol to StockChartX1.
 */
using beeChart.Resources;
using Charting;
using DataFeed;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        protected static void ConvertBMP(string BMPName, string PNGName)
        {
            // Any exception is swallowed, so a failed load or save leaves the BMP in place.
            try
            {
                Bitmap bitmap = new Bitmap(BMPName);
                bitmap.Save(PNGName, ImageFormat.Png);
                // Disposing before the delete releases the Bitmap's lock on the BMP file.
                bitmap.Dispose();
                File.Delete(BMPName);
            }
            catch (Exception)
            {
            }
        }

        public BarSerie GetDataFromChart()
        {
            return backtest.Series;
        }

        public static void ReloadAllSignals()
        {
            OptimizerPanel.RefreshAll();
            StrategyPanel.RefreshAll();
        }

        public void OpenChartSettings()
        {
            // With FixedSettings set, the dialog is never shown.
            if (FixedSettings)
                return;
            ChartOptionsForm obj = new ChartOptionsForm(this);
            try
            {
                // Symbols are reapplied only when the user confirms with OK.
                if (obj.ShowDialog() == DialogResult.OK)
                {
                    ctlChartRibbon.SetDisplaySymbol(StockChartX1, DisplaySymbol, '\u037B', '\u032C');
                    ChartSettingsPanel2.SetChartSymbol(StockChartX1, GetSymbol(), 290, 268);
                }
            }
            finally
            {
                // The finally disposes the form even if ShowDialog throws.
                if (obj != null)
                {
                    obj.Dispose();
                }
            }
        }
    }
}
