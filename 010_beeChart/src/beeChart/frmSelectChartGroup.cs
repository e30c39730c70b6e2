/*
 * Shows a modal picker over the first eight entries of ChartGroup.Groups, pairing each entry with
 * a check box, a colour button and a colour panel. The constructor labels and tags every control
 * from the entry at a fixed index, preselects the box whose entry equals the passed group, and
 * only then hooks up the exclusivity handler. Colour buttons open the group editor for their
 * tagged entry. OK reads back the single checked box, rejects an empty group unless opened from
 * the watchlist, and publishes the choice through SelectedGroup.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using App.ChartSettings; // App.Charting: the group editor it opens, SelectChartGroupForm(ChartGroup), is App.ChartSettings' (moved with it from 009)
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace beeChart
{
    public partial class frmSelectChartGroup : DevComponents.DotNetBar.Metro.MetroForm
    {
        public frmSelectChartGroup(ChartGroup m_group, bool fromWatchlist)
        {
            InitializeComponent();

            // The pattern test only binds the combined path to a name; the icon is loaded only
            // when the file exists beside the executable, otherwise the designer icon stays.
            if (Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "chart.ico") is string fname && File.Exists(fname))
                this.Icon = new Icon(fname);

            isFromWatchlist = fromWatchlist;
            // Index k of Groups feeds the k-th control trio in the order low1, low2, medium11,
            // medium2, medium3, high1, high2, high3, so Groups must hold at least eight entries
            // and this order must match the later blocks.
            low1.Text = calneVo.ChartGroup.Groups[0].Name;
            low1.Tag = calneVo.ChartGroup.Groups[0];
            low1Color.Tag = calneVo.ChartGroup.Groups[0];
            low2.Text = calneVo.ChartGroup.Groups[1].Name;
            low2.Tag = calneVo.ChartGroup.Groups[1];
            low2Color.Tag = calneVo.ChartGroup.Groups[1];
            medium11.Text = calneVo.ChartGroup.Groups[2].Name;
            medium11.Tag = calneVo.ChartGroup.Groups[2];
            medium11Color.Tag = calneVo.ChartGroup.Groups[2];
            medium2.Text = calneVo.ChartGroup.Groups[3].Name;
            medium2.Tag = calneVo.ChartGroup.Groups[3];
            medium2Color.Tag = calneVo.ChartGroup.Groups[3];
            medium3.Text = calneVo.ChartGroup.Groups[4].Name;
            medium3.Tag = calneVo.ChartGroup.Groups[4];
            medium3Color.Tag = calneVo.ChartGroup.Groups[4];
            high1.Text = calneVo.ChartGroup.Groups[5].Name;
            high1.Tag = calneVo.ChartGroup.Groups[5];
            high1Color.Tag = calneVo.ChartGroup.Groups[5];
            high2.Text = calneVo.ChartGroup.Groups[6].Name;
            high2.Tag = calneVo.ChartGroup.Groups[6];
            high2Color.Tag = calneVo.ChartGroup.Groups[6];
            high3.Text = calneVo.ChartGroup.Groups[7].Name;
            high3.Tag = calneVo.ChartGroup.Groups[7];
            high3Color.Tag = calneVo.ChartGroup.Groups[7];

            // With a null group no box starts checked, so OK does nothing until the user picks
            // one.
            if (m_group != null)
            {
                // At most one of these is true as long as the eight entries differ, so a single
                // box starts checked; the exclusivity handler is not attached yet and does not run
                // for these assignments.
                low1.Checked = m_group == calneVo.ChartGroup.Groups[0];
                low2.Checked = m_group == calneVo.ChartGroup.Groups[1];
                medium11.Checked = m_group == calneVo.ChartGroup.Groups[2];
                medium2.Checked = m_group == calneVo.ChartGroup.Groups[3];
                medium3.Checked = m_group == calneVo.ChartGroup.Groups[4];
                high1.Checked = m_group == calneVo.ChartGroup.Groups[5];
                high2.Checked = m_group == calneVo.ChartGroup.Groups[6];
                high3.Checked = m_group == calneVo.ChartGroup.Groups[7];
            }

            pLow1.BackColor = calneVo.ChartGroup.Groups[0].GroupColor;
            pLow2.BackColor = calneVo.ChartGroup.Groups[1].GroupColor;
            pMedium1.BackColor = calneVo.ChartGroup.Groups[2].GroupColor;
            pMedium2.BackColor = calneVo.ChartGroup.Groups[3].GroupColor;
            pMedium3.BackColor = calneVo.ChartGroup.Groups[4].GroupColor;
            pHigh1.BackColor = calneVo.ChartGroup.Groups[5].GroupColor;
            pHigh2.BackColor = calneVo.ChartGroup.Groups[6].GroupColor;
            pHigh3.BackColor = calneVo.ChartGroup.Groups[7].GroupColor;

            low1.CheckedChanged += CheckedChanged;
            low2.CheckedChanged += CheckedChanged;
            medium11.CheckedChanged += CheckedChanged;
            medium2.CheckedChanged += CheckedChanged;
            medium3.CheckedChanged += CheckedChanged;
            high1.CheckedChanged += CheckedChanged;
            high3.CheckedChanged += CheckedChanged;
            high2.CheckedChanged += CheckedChanged;

            // In watchlist mode all eight colour buttons are disabled, so the group editor cannot
            // be opened from here.
            low1Color.Enabled = low2Color.Enabled = high1Color.Enabled = high2Color.Enabled = high3Color.Enabled = medium11Color.Enabled = medium3Color.Enabled = medium2Color.Enabled = !fromWatchlist;
        }

        /// <summary>
        /// Set once in the constructor; ok_Click uses it both to skip the empty-group check and to
        /// set Symbol.
        /// </summary>
        private bool isFromWatchlist;

        /// <summary>
        /// Null until OK succeeds; callers should read it only after a DialogResult of OK.
        /// </summary>
        public ChartGroup SelectedGroup { get; private set; }

        /// <summary>
        /// Keeps the eight CheckBoxX controls mutually exclusive: when any box is checked, every other
        /// box is unchecked. Unchecking a box raises this handler again for that box, but that pass
        /// returns at once, so the cascade stops after one level.
        /// </summary>
        void CheckedChanged(object sender, EventArgs e)
        {
            // Events for a box becoming unchecked stop here, which is what limits the cascade.
            if (!(sender as CheckBoxX is CheckBoxX cb) || !cb.Checked)
                return;

            if (cb != low1)
                low1.Checked = false;
            if (cb != low2)
                low2.Checked = false;
            if (cb != medium11)
                medium11.Checked = false;
            if (cb != medium2)
                medium2.Checked = false;
            if (cb != medium3)
                medium3.Checked = false;
            if (cb != high1)
                high1.Checked = false;
            if (cb != high2)
                high2.Checked = false;
            if (cb != high3)
                high3.Checked = false;
        }

        void color_Click(object sender, EventArgs e)
        {
            ChartGroup group;

            // Only a ButtonX whose Tag holds a ChartGroup opens the editor; any other sender is
            // ignored.
            if ((sender as ButtonX) is ButtonX btn && btn.Tag is ChartGroup grp)
                group = grp;
            else
                return;

            // The editor's dialog result is discarded and the form is disposed when the using
            // block ends.
            using (SelectChartGroupForm m_frm = new SelectChartGroupForm(group))
            {
                m_frm.ShowDialog();
            }
        }

        void ok_Click(object sender, EventArgs e)
        {
            ChartGroup group = null;

            // Each later checked box overwrites group, so if several were checked the last in this
            // order would win; the exclusivity handler keeps it to one.
            if (low1.Checked)
                group = low1.Tag as ChartGroup;
            if (low2.Checked)
                group = low2.Tag as ChartGroup;
            if (medium11.Checked)
                group = medium11.Tag as ChartGroup;
            if (medium2.Checked)
                group = medium2.Tag as ChartGroup;
            if (medium3.Checked)
                group = medium3.Tag as ChartGroup;
            if (high1.Checked)
                group = high1.Tag as ChartGroup;
            if (high2.Checked)
                group = high2.Tag as ChartGroup;
            if (high3.Checked)
                group = high3.Tag as ChartGroup;

            // With nothing checked the dialog stays open and SelectedGroup keeps its value.
            if (group == null)
                return;

            // Outside the watchlist an empty group shows the localized message and leaves the
            // dialog open for another choice.
            if (group.IsEmpty() && !isFromWatchlist)
            {
                beeDialogs.ShowTaskMessage(Resources.frmSelectChartGroup.GetLocalizedString(), Resources.frmSelectChartGroup.GetString(), true, null);
                return;
            }

            // Symbol is set on the object read from the control's Tag before it is returned.
            if (isFromWatchlist)
                group.Symbol = true;

            SelectedGroup = group;
            // Setting DialogResult on a form shown with ShowDialog closes it and makes ShowDialog
            // return OK.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is the designer's container, which can be null when no designer
                // component needs disposal.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
