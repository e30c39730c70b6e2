/*
 * Hosts one numeric up-down field in a bordered panel; a caller may seed it through the
 * constructor and must call GetParams to copy the edited number into Value, which stays 0 until
 * then.
 */
namespace App.PriceStyles
{
    using DevComponents.DotNetBar;
    using DevComponents.Editors;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed class StrategySettingsPanel2 : UserControl
    {
        public StrategySettingsPanel2()
        {
            this.InitializeComponent();
        }

        public StrategySettingsPanel2(double? val = null)
        {
            this.InitializeComponent();
            this.Value = 0.0;
            // A null argument leaves the field as InitializeComponent set it, while Value is still
            // zeroed.
            if (val != null)
            {
                this.numDiffPointMax.Value = val.Value;
            }
        }

        public void GetParams()
        {
            this.Value = this.numDiffPointMax.Value;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StrategySettingsPanel2));
            this.layout.tableLayout = new beeUI.beeTableLayoutPanel();
            this.layout.captionLabel = new Label();
            this.layout.layoutPanel = new PanelEx();
            this.numDiffPointMax = new beeUI.beeDoubleInput();
            this.layout.tableLayout.SuspendLayout();
            this.layout.layoutPanel.SuspendLayout();
            ((ISupportInitialize)this.numDiffPointMax).BeginInit();
            base.SuspendLayout();
            this.layout.tableLayout.BackColor = miraFen.Resources.frmStrategySettings.Ⴄ(722, 761);
            resources.ApplyResources(this.layout.tableLayout, miraFen.Properties.Resources.Ⴄ(null, 6, 1934101970));
            this.layout.tableLayout.Controls.Add(this.layout.captionLabel, 1, 1);
            this.layout.tableLayout.Controls.Add(this.numDiffPointMax, 3, 1);
            this.layout.tableLayout.Name = miraFen.Properties.Resources.Ⴄ(null, 7, 1934101971);
            resources.ApplyResources(this.layout.captionLabel, miraFen.Resources.ctlChartRibbon.Ⴐ(14, 1049562667, 4));
            this.layout.captionLabel.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(24, 1049562671, 0);
            this.layout.layoutPanel.CanvasColor = ImbalanceSettingsPanel.ResolveSystemColor(17, 81);
            this.layout.layoutPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.layout.layoutPanel.Controls.Add(this.layout.tableLayout);
            this.layout.layoutPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.layout.layoutPanel, TypeHelpers.ႭႤ(2, 1553595115, typeof(miraFen.ctlChart.ႭႣႼႭ), 6));
            this.layout.layoutPanel.Name = TypeHelpers.ႭႤ(8, 1553595105, typeof(StyleTextAligner.ႭႭႷႰ), 2);
            this.layout.layoutPanel.Style.Alignment = StringAlignment.Center;
            this.layout.layoutPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.layout.layoutPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.layout.layoutPanel.Style.Border = eBorderType.SingleLine;
            this.layout.layoutPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.layout.layoutPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.layout.layoutPanel.Style.GradientAngle = 90;
            this.numDiffPointMax.BackgroundStyle.Class = miraFen.Resources.Images.Ⴗ(7L, 1376436811, 2);
            this.numDiffPointMax.BackgroundStyle.CornerType = eCornerType.Square;
            this.numDiffPointMax.ButtonFreeText.Shortcut = eShortcut.F2;
            this.numDiffPointMax.DisplayFormat = miraFen.Resources.Images.Ⴗ(9L, 1376436459, 0);
            resources.ApplyResources(this.numDiffPointMax, miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 6, 736734933, 6L));
            this.numDiffPointMax.Increment = 1.0;
            this.numDiffPointMax.Name = miraFen.Resources.beeAnalyzerDialogManager.Ⴅ(null, 2, 736734929, 2L);
            this.numDiffPointMax.ShowUpDown = true;
            resources.ApplyResources(this, ResourceLookup.Ⴓ(1, null, null, 2009569452));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layout.layoutPanel);
            this.DoubleBuffered = true;
            this.Name = miraFen.Resources.ctlChartRibbon.Ⴐ(6, 1049562388, 0);
            this.layout.tableLayout.ResumeLayout(false);
            this.layout.tableLayout.PerformLayout();
            this.layout.layoutPanel.ResumeLayout(false);
            ((ISupportInitialize)this.numDiffPointMax).EndInit();
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Read only after GetParams; editing the field alone does not update it.
        /// </summary>
        public double Value;
        private beeUI.beeDoubleInput numDiffPointMax;
        private IContainer components;
        private AreaSeriesEditor.LayoutControls layout = new AreaSeriesEditor.LayoutControls();
    }
}
