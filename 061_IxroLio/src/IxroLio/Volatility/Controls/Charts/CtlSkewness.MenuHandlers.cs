/*
 * Connects the skewness control's menu clicks to its save, load, sample and reset actions, and
 * gives call and put volatility lookups that read from the shared skewnessStatus field.
 */
using IxroLio.UI;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlSkewness : AbstractPartControl
    {
        /// <summary>
        /// Chart setup here consists only of a display refresh.
        /// </summary>
        private void InitializeChart()
        {
            RefreshDisplay();
        }

        private void OnSaveClicked(object sender, EventArgs e)
        {
            SaveSkewness();
        }
        private void OnLoadClicked(object sender, EventArgs e)
        {
            LoadSkewness();
        }
        private void OnSampleClicked(object sender, EventArgs e)
        {
            SampleSkewness();
        }
        private void OnResetClicked(object sender, EventArgs e)
        {
            ResetSkewness();
        }
        /// <summary>
        /// Moneyness and spot are not read, so every call returns the current skewnessStatus call
        /// volatility.
        /// </summary>
        private double GetCallVolatility(double moneyness, double spot)
        {
            return skewnessStatus.CallVolatility;
        }
        /// <summary>
        /// Like the call lookup, this returns the stored put volatility whatever the inputs.
        /// </summary>
        private double GetPutVolatility(double moneyness, double spot)
        {
            return skewnessStatus.PutVolatility;
        }
    }
}
