/*
 * A dialog that shows one chart group's color and name and lets the user edit four boolean flags
 * on it: Symbol, TimeFrame, Indicators and Template. Clicking OK copies the checkbox states back
 * into the group the form holds. Each constructor builds a path under the application base
 * directory and sets the window icon only if that file exists. The static constructor runs a
 * resource registration before either constructor can run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using calneVo;
using beeUI;

namespace App.Charting
{
    internal sealed partial class SelectChartGroupForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        
        public SelectChartGroupForm()
        {
            InitializeComponent();
            var icon = Path.Combine(
                BinaryExtensions.GetBaseDirectory<AppDomain>(AppDomain.CurrentDomain, 230, 218),
                miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175212, typeof(BacktestController2)),
                VolumeOverlayPanel.DecodeString(1340935923, 'Á', 8));

            // The icon is optional, so checking first keeps a missing file from making the Icon
            // constructor fail.
            if (System.IO.File.Exists(icon))
            {
                this.Icon = new Icon(icon);
            }
        }

        public SelectChartGroupForm(ChartGroup cg)
        {
            InitializeComponent();
            var icon = Path.Combine(
                BinaryExtensions.GetBaseDirectory<AppDomain>(AppDomain.CurrentDomain, 711, 763),
                miraFen.Resources.ctlChartRibbon.DecodeString(5, 1405175215, typeof(ExpertManagerControl.GaugeUpdateAction)),
                VolumeOverlayPanel.DecodeString(1340935930, 'r', 1));

            if (System.IO.File.Exists(icon))
            {
                // Unlike the parameterless constructor, this one applies the icon through
                // SetFormIcon instead of the Icon property.
                SetFormIcon<OfficeForm, Icon>(this, new Icon(icon), 'ʕ', 690);
            }

            var t = (object)cg;
            // The as cast gives back cg or null; with null the controls keep their designer
            // defaults.
            this._chartGroup = t as ChartGroup;

            if (cg is object)
            {
                this.ChartImage.BackColor = cg.GroupColor;
                this.NameLabel.Text = cg.Name;
                this.chkdSymbol.Checked = cg.Symbol;
                this.chkdTimeFrame.Checked = cg.TimeFrame;
                this.chkdIndicators.Checked = cg.Indicators;
                this.chkbTemplate.Checked = cg.Template;
            }
        }

        /// <summary>
        /// Only the four flags are written back; the name and color are display-only, and nothing
        /// changes when no group is held.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            var cg = this._chartGroup;

            if (cg is object)
            {
                this._chartGroup.Symbol = this.chkdSymbol.Checked;
                this._chartGroup.TimeFrame = this.chkdTimeFrame.Checked;
                this._chartGroup.Indicators = this.chkdIndicators.Checked;
                this._chartGroup.Template = this.chkbTemplate.Checked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components is object)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This runs once before the type is first used, so the registration always comes before
        /// any instance exists.
        /// </summary>
        static SelectChartGroupForm()
        {
            miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
        }

        /// <summary>
        /// ControlSet only holds references; its constructor creates no controls, so its fields
        /// stay null until assigned.
        /// </summary>
        internal sealed class ControlSet
        {
            internal IContainer components;
            internal beeTableLayoutPanel tableLayout;
            internal System.Windows.Forms.Label titleLabel;
            internal ButtonX actionButton;
            internal ComboBoxEx comboBox;

            internal ControlSet()
            {
            }
        }
    }
}
