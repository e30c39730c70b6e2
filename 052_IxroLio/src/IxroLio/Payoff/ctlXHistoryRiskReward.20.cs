/*
 * Reacts to user actions on a chart part control. AdaptColor picks a label's fore color from the
 * sign of the number stored in its Tag. SetTimeFrame takes the PeriodicityPair from a menu item's
 * Tag, checks the matching menu items, clears the points of Ⴐ.cv and Ⴐ.cw, and sets the X-axis
 * date format for that periodicity. The save and print clicks forward to SaveAsImage and
 * PrintChart, and OnChange raises ႥႭ.
 */
namespace IxroLio.Payoff
{
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using IxroLio.UI;
    using IxroLio.Tools;
    using DataFeed;

    public partial class ctlXHistoryRiskReward : AbstractPartControl
    {
        #region Methods
        private void AdaptColor(Label lbl)
        {
            if (lbl == null)
                return;

            if (lbl.Tag == null)
                return;

            double value = Convert.ToDouble(lbl.Tag);

            // NaN and values within double.Epsilon of zero get ႤႼ. For example, a Tag of 0.0 gives
            // ႤႼ, 2.5 gives cp.ႳႣ and -1 gives cp.ႳႳ.
            if (double.IsNaN(value) || Math.Abs(value) < double.Epsilon)
                lbl.ForeColor = ႤႼ;
            else if (value > double.Epsilon)
                lbl.ForeColor = cp.ႳႣ;
            else
                lbl.ForeColor = cp.ႳႳ;
        }

        private void SetTimeFrame(object o, EventArgs e)
        {
            ToolStripMenuItem menu = o as ToolStripMenuItem;

            if (menu == null)
                return;

            // Menu items whose Tag is not a PeriodicityPair are ignored.
            PeriodicityPair pair = (menu as ToolStripMenuItem).Tag as PeriodicityPair;

            if (pair == null)
                return;

            SetTimeFrame(pair);
        }

        private void SetTimeFrame(PeriodicityPair pair)
        {
            // Pairs are compared by their ToString text, so picking the current frame again
            // changes nothing. The pair must not be null here.
            if ((TimeFrame != null) && (pair.ToString() == TimeFrame.ToString()))
                return;

            // Each item is checked only when its Tag equals the chosen pair, and every other item
            // listed below is unchecked.
            Action<ToolStripMenuItem, PeriodicityPair> setChecked = (item, p) => item.Checked = Equals(item.Tag, p);

            setChecked(ႠႤ, pair);
            setChecked(cp.ႰႷ, pair);
            setChecked(cp.ႥႥ, pair);
            setChecked(cp.ႰႤ, pair);
            setChecked(ႠႥ, pair);
            setChecked(cp.ႰႭ, pair);
            setChecked(cp.ႰႨ, pair);
            setChecked(ႠႳ, pair);
            setChecked(cp.ႰႠ, pair);
            setChecked(cp.ႰႼ, pair);

            TimeFrame = pair;

            Ⴐ.cv.Points.Clear();
            Ⴐ.cw.Points.Clear();

            // Second and Minutely show a two-digit year with the time, Hourly and Daily show a
            // four-digit year with the time, and every other periodicity shows the date only.
            switch (pair.Periodicity)
            {
                        #region case
                case Periodicity.Second:
                    Ⴐ.ct.AxisX.LabelStyle.Format = "dd-MMM-yy HH:mm";
                    break;

                case Periodicity.Minutely:
                    Ⴐ.ct.AxisX.LabelStyle.Format = "dd-MMM-yy HH:mm";
                    break;

                case Periodicity.Hourly:
                    Ⴐ.ct.AxisX.LabelStyle.Format = "dd-MMM-yyyy HH:mm";
                    break;

                case Periodicity.Daily:
                    Ⴐ.ct.AxisX.LabelStyle.Format = "dd-MMM-yyyy HH:mm";
                    break;

                case Periodicity.Ticks:
                    Ⴐ.ct.AxisX.LabelStyle.Format = "dd-MMM-yyyy";
                    break;

                case Periodicity.Weekly:
                    Ⴐ.ct.AxisX.LabelStyle.Format = "dd-MMM-yyyy";
                    break;

                default:
                    Ⴐ.ct.AxisX.LabelStyle.Format = "dd-MMM-yyyy";
                    break;
                        #endregion
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveAsImage();
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            PrintChart();
        }

        private void OnChange(object sender, EventArgs e)
        {
            // The handler is copied to a local first, so it cannot become null between the check
            // and the call.
            EventHandler handler = ႥႭ;

            if (handler == null)
                return;

            handler(this, EventArgs.Empty);
        }
        #endregion
    }
}
