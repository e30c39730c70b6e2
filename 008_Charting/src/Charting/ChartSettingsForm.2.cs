/*
 * Settings dialog that places four panels on tabs, removes tabs according to the constructor
 * arguments, and exposes the chosen values through read-only properties. Those properties read
 * from the panels and return fixed defaults only while a panel field is still null. Each panel is
 * built and added in the constructor. The OK handler then tells the options panel, and any other
 * panel whose tab is still shown, to commit its input before the dialog closes with OK.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.IO;

namespace Charting
{
    sealed partial class ChartSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Private
        ChartSettingsPanel ctlLine;
        ChartGroupSelectorPanel ctlNewsFilter;
        ChartOptionsPanel ctlChartsBar;
        beeUI.ctlFontSelection fontSelection;
        #endregion

        #region Public
        public System.Drawing.Color AccentColor { get { ; return ctlChartsBar == null ? System.Drawing.Color.Transparent : ctlChartsBar.LineColor; } }
        public int SelectedIndex { get { ; return ctlChartsBar == null ? 0 : ctlChartsBar.Interval; } }
        public int LineWidth { get { ; return ctlChartsBar == null ? 1 : ctlChartsBar.Decimals; } }
        public bool ShowGrid { get { ; return ctlChartsBar != null && ctlChartsBar.ShowLegend; } }
        public System.Drawing.Font SelectedFont { get { ; return fontSelection == null ? Font : fontSelection.SelectedFont; } }
        public new double Scale { get { ; return ctlLine == null ? 0 : ctlLine.InputValue; } }
        public List<double> DataValues { get { ; return ctlNewsFilter == null ? new System.Collections.Generic.List<double>() : ctlNewsFilter.Values; } }
        #endregion




        public ChartSettingsForm(System.Drawing.Color ChartFillColor, int ChartBackgroundColor, int Frequency, bool UseSampling, System.Drawing.Font HourlyFont = null, double? LineWidth = null, bool ShowLineWidthControl = false, List<double> LineWidths = null, bool ShowNewsFilter = false, bool isGlobal = false)
        {
            InitializeComponent();
            // If the file exists it is tried as the window icon. An ArgumentException is
            // swallowed, which keeps the designer icon, but any other exception propagates out of
            // the constructor.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\theme", "theme.xml");
            if (File.Exists(path))
            {
                try
                {
                    this.Icon = new System.Drawing.Icon(path);
                }
                catch (ArgumentException)
                {
                }
            }
            // The options, line and group panels receive the same ten arguments, so each can
            // configure itself from the full set.
            ctlChartsBar = new ChartOptionsPanel(ChartFillColor, ChartBackgroundColor, Frequency, UseSampling, HourlyFont, LineWidth, ShowLineWidthControl, LineWidths, ShowNewsFilter, isGlobal);
            ctlChartsBar.Dock = DockStyle.Fill;
            fontSelection = new beeUI.ctlFontSelection(HourlyFont);
            fontSelection.Dock = DockStyle.Fill;
            ctlLine = new ChartSettingsPanel(ChartFillColor, ChartBackgroundColor, Frequency, UseSampling, HourlyFont, LineWidth, ShowLineWidthControl, LineWidths, ShowNewsFilter, isGlobal);
            ctlLine.Dock = DockStyle.Fill;
            ctlNewsFilter = new ChartGroupSelectorPanel(ChartFillColor, ChartBackgroundColor, Frequency, UseSampling, HourlyFont, LineWidth, ShowLineWidthControl, LineWidths, ShowNewsFilter, isGlobal);
            ctlNewsFilter.Dock = DockStyle.Fill;
            SuperTabControlPanel1.Controls.Add(ctlChartsBar);
            SuperTabControlPanel4.Controls.Add(fontSelection);
            SuperTabControlPanel3.Controls.Add(ctlLine);
            SuperTabControlPanel2.Controls.Add(ctlNewsFilter);
            tabControl1.TabStripColor.Background.Colors = new System.Drawing.Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Picks a contrasting colour for the control box on the canvas colour. For example, a
            // canvas luminance of 200 gives black and 100 gives white.
            tabControl1.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
            // The font panel already exists here, so SelectedFont is its font. The tab goes when
            // sampling is off or that font is null.
            if (!UseSampling || SelectedFont == null)
            {
                tabControl1.Tabs.Remove(stCharacters);
            }
            if (LineWidth == null)
            {
                tabControl1.Tabs.Remove(stLine);
            }
            // The tab stays only when the control is requested and exactly five widths are given.
            // A list of four widths removes it.
            if (!ShowLineWidthControl || LineWidths == null || LineWidths.Count != 5)
            {
                tabControl1.Tabs.Remove(stNewsFilter);
            }
            // After the removals, index 0 is the first tab that remains.
            tabControl1.SelectedTabIndex = 0;
        }


        private void btnIt_Click(object sender, EventArgs e)
        {
            // The options panel is always committed. The other two are committed only when their
            // tabs are still shown, so a panel on a removed tab never reads its input.
            ctlChartsBar.ReadSettings();
            if (tabControl1.Tabs.Contains(stLine))
            {
                ctlLine.BindInputValue();
            }
            if (tabControl1.Tabs.Contains(stNewsFilter))
            {
                ctlNewsFilter.CollectSettings();
            }
            // Setting DialogResult closes a modally shown form and reports OK to the caller.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components before the base form's own cleanup.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
