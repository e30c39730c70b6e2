/*
 * Chart control code that chooses how styling is applied, reacts to periodicity menu clicks, finds
 * the data point nearest an X value and sizes the range slider to the chart's data. A periodicity
 * click unchecks a fixed group of menu items, checks the clicked one and passes its tagged
 * PeriodicityPair to ApplyPeriodicity. The range slider only follows the data while isFullRange is
 * set, and exceptions there are logged rather than thrown.
 */
using zalneBex;
using DataFeed;
using IxroLio.UI.Controls.Parts;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI.Controls
{
	/// <summary>
	/// Description of ctlPortfolioHistoryDataChart.
	/// </summary>
	public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
	{
        #region Methods

        /// <summary>
        /// Apply template to control components
        /// </summary>
        public void ApplyTemplate()
		{
			// UseTemplate picks one styling source: the editor template or the history data
			// settings, never both.
			if (colorScheme.UseTemplate)
			{
				ApplyTemplateFromEditor();
			}
			else
			{
				ApplyHistoryDataSettings();
			}
		}

        private static int FindNearestPointIndex(double x, Series t)
        {
            // Returns -1 for a missing series or one with no points, so callers must check the
            // result before indexing.
            if (t == null || t.Points == null || t.Points.Count < 1)
                return -1;

            double Distance = double.PositiveInfinity;
            int ReturnValue = -1;
            for (int i = 0; i < t.Points.Count; i++)
            {
                DataPoint j = t.Points[i];
                if (j != null)
                {
                    double x1 = Math.Abs(j.XValue - x);
                    // Strict less-than keeps the first point on ties; with points at X 1 and 3 and
                    // x = 2, both lie 1 away, so index 0 is returned.
                    if (x1 < Distance)
                    {
                        Distance = x1;
                        ReturnValue = i;
                    }
                }
            }

            return ReturnValue;
        }

        private void OnPeriodicityMenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem mStrip = sender as ToolStripMenuItem;
            if (mStrip == null)
                return;

            PeriodicityPair pr = mStrip.Tag as PeriodicityPair;
            if (pr == null)
                return;

            // Clearing the whole group before checking the clicked item leaves that item as the
            // only one checked among them.
            base.periodicityMenuItem.Checked = false;
            periodicityMenuItem1.Checked = false;
            periodicityMenuItem2.Checked = false;
            colorScheme.PeriodicityMenuItemA.Checked = false;
            zoomMenuItem.Checked = false;
            colorScheme.PeriodicityMenuItemB.Checked = false;
            refreshMenuItem.Checked = false;
            periodicityMenuItem3.Checked = false;
            periodicityMenuItem4.Checked = false;
            periodicityMenuItem5.Checked = false;

            mStrip.Checked = true;

            ApplyPeriodicity(pr);
        }

        private void UpdateRangeSlider()
        {
            try
            {
                if (!isFullRange)
                    return;

                int n = 0;

                foreach (Series s in m_Chart1.Series)
                {
                    if (s == null)
                        continue;

                    // Disabled series are ignored, so the slider spans the longest enabled series;
                    // if none has points, the floor below keeps Maximum at 1.
                    if (s.Enabled)
                        n = Math.Max(n, s.Points.Count);
                }

                if (n < 1)
                    n = 1;

                this.rangeSlider.Maximum = n;
                // The selected range is reset to cover 0 through Maximum, so the full data is
                // shown.
                this.rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(0d, this.rangeSlider.Maximum);
            }
            catch(Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        #endregion

    }
}
