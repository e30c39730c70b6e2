namespace PortfolioCharts
{
    partial class PortfolioSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                portfolioData = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioSettingsControl));
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            labelBackgroundTop = new System.Windows.Forms.Label();
            labelBackgroundBottom = new System.Windows.Forms.Label();
            labelForeground = new System.Windows.Forms.Label();
            labelNotes = new System.Windows.Forms.Label();
            panelEx = new DevComponents.DotNetBar.PanelEx();
            colorBackgroundTop = new DevComponents.DotNetBar.ColorPickerButton();
            colorBackgroundBottom = new DevComponents.DotNetBar.ColorPickerButton();
            colorForeground = new DevComponents.DotNetBar.ColorPickerButton();
            colorNotes = new DevComponents.DotNetBar.ColorPickerButton();
            tableLayoutPanel.SuspendLayout();
            panelEx.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tableLayoutPanel, PortfolioRecord.DecodeString(null, 6, 491055053, '\''));
            tableLayoutPanel.Controls.Add(labelBackgroundTop, 1, 1);
            tableLayoutPanel.Controls.Add(labelBackgroundBottom, 1, 2);
            tableLayoutPanel.Controls.Add(labelForeground, 1, 3);
            tableLayoutPanel.Controls.Add(labelNotes, 1, 4);
            tableLayoutPanel.Controls.Add(colorBackgroundTop, 2, 1);
            tableLayoutPanel.Controls.Add(colorBackgroundBottom, 2, 2);
            tableLayoutPanel.Controls.Add(colorForeground, 2, 3);
            tableLayoutPanel.Controls.Add(colorNotes, 2, 4);
            tableLayoutPanel.Name = PortfolioRecord.DecodeString(null, 1, 491055050, 'F');
            // 
            // labelBackgroundTop
            // 
            resources.ApplyResources(labelBackgroundTop, PortfolioWorkspaceControl.LookupStringB('Á', 8, 864652854));
            labelBackgroundTop.Name = PortfolioWorkspaceControl.LookupStringB('r', 5, 864652859);
            // 
            // labelBackgroundBottom
            // 
            resources.ApplyResources(labelBackgroundBottom, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365470092, typeof(PayoffAnalysisControl.ExportContext)));
            labelBackgroundBottom.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(7, 1365470092, typeof(PayoffChartControl));
            // 
            // labelForeground
            // 
            resources.ApplyResources(labelForeground, PortfolioWorkspaceControl.LookupStringB('À', 6, 864652878));
            labelForeground.Name = PortfolioWorkspaceControl.LookupStringB('Ï', 0, 864652872);
            // 
            // labelNotes
            // 
            resources.ApplyResources(labelNotes, IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(12, 692730788, null, 4));
            labelNotes.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(3, 692730787, null, 3);
            // 
            // panelEx
            // 
            panelEx.CanvasColor = System.Drawing.Color.Empty;
            panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panelEx.Controls.Add(tableLayoutPanel);
            panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panelEx, CorrelationPartControl.ResolveText(4, null, 5, 659709105));
            panelEx.Name = CorrelationPartControl.ResolveText(11, null, 5, 659709105);
            panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panelEx.Style.GradientAngle = 90;
            // 
            // colorBackgroundTop
            // 
            colorBackgroundTop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(colorBackgroundTop, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(4, 1365470064, typeof(ControlDockHelper.DockEntry)));
            colorBackgroundTop.Image = (System.Drawing.Image)resources.GetObject(HedgeHistoryPanel.DecodeString(null, 3, 1728779571, '\u001A'));
            colorBackgroundTop.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(2, 1365470070, typeof(RowDataType));
            colorBackgroundTop.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorBackgroundTop.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorBackgroundBottom
            // 
            colorBackgroundBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(colorBackgroundBottom, CorrelationPartControl.ResolveText(3, null, 6, 659709433));
            colorBackgroundBottom.Image = (System.Drawing.Image)resources.GetObject(PortfolioWorkspaceControl.LookupString(2016741644, 7, null, 'æ'));
            colorBackgroundBottom.Name = CorrelationPartControl.ResolveText(17, null, 0, 659709439);
            colorBackgroundBottom.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorBackgroundBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorForeground
            // 
            colorForeground.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(colorForeground, HedgeHistoryPanel.DecodeString(null, 7, 1728779184, 'g'));
            colorForeground.Image = (System.Drawing.Image)resources.GetObject(PortfolioWorkspaceControl.LookupStringB('´', 2, 864652182));
            colorForeground.Name = HedgeHistoryPanel.DecodeString(null, 6, 1728779185, '¡');
            colorForeground.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorForeground.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorNotes
            // 
            colorNotes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(colorNotes, IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(4, 1365469302, typeof(VarSettingsControl)));
            colorNotes.Image = (System.Drawing.Image)resources.GetObject(PortfolioWorkspaceControl.LookupStringB('Q', 5, 864652132));
            colorNotes.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(5, 1365469303, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderE));
            colorNotes.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            colorNotes.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // PortfolioSettingsControl
            // 
            resources.ApplyResources(this, PortfolioWorkspaceControl.LookupString(2016743206, 1, null, '±'));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelEx);
            Name = PortfolioWorkspaceControl.LookupStringB('w', 1, 864652159);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            panelEx.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label labelBackgroundTop;
        private System.Windows.Forms.Label labelBackgroundBottom;
        private System.Windows.Forms.Label labelForeground;
        private System.Windows.Forms.Label labelNotes;
        private DevComponents.DotNetBar.PanelEx panelEx;
        private DevComponents.DotNetBar.ColorPickerButton colorBackgroundTop;
        private DevComponents.DotNetBar.ColorPickerButton colorBackgroundBottom;
        private DevComponents.DotNetBar.ColorPickerButton colorForeground;
        private DevComponents.DotNetBar.ColorPickerButton colorNotes;
    }
}
