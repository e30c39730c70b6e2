namespace lorriTix
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    partial class frmOverspreadNotification
    {
        private beeUI.beeTableLayoutPanel mainLayout;
        private Label lblTitle;
        private Label lblQty1;
        private Label lblName1;
        private Label lblQty2;
        private Label lblTime;
        private PanelEx panelEx;
        private StyleManagerAmbient styleManagerAmbient;
        private lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ViewControls viewControls;

        private void InitializeComponent()
        {
            this.viewControls.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOverspreadNotification));
            this.mainLayout = new beeUI.beeTableLayoutPanel();
            this.viewControls.ActionButton = new DevComponents.DotNetBar.ButtonX();
            this.lblTitle = new System.Windows.Forms.Label();
            this.viewControls.TableLayout = new beeUI.beeTableLayoutPanel();
            this.viewControls.TitleLabel = new System.Windows.Forms.Label();
            this.lblQty1 = new System.Windows.Forms.Label();
            this.lblName1 = new System.Windows.Forms.Label();
            this.viewControls.ValueLabel = new System.Windows.Forms.Label();
            this.lblQty2 = new System.Windows.Forms.Label();
            this.viewControls.UnitLabel = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.viewControls.NoteLabel = new System.Windows.Forms.Label();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.viewControls.components);
            this.mainLayout.SuspendLayout();
            this.viewControls.TableLayout.SuspendLayout();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            this.mainLayout.BackColor = App.Charting.MarketOrderGrid.GetStatusColor(682, 692);
            resources.ApplyResources(this.mainLayout, App.Charting.SpreadUtilities.GetCachedString(null, 2, 1529762865));
            this.mainLayout.Controls.Add(this.viewControls.ActionButton, 2, 5);
            this.mainLayout.Controls.Add(this.lblTitle, 1, 1);
            this.mainLayout.Controls.Add(this.viewControls.TableLayout, 1, 3);
            this.mainLayout.Controls.Add(this.lblTime, 1, 5);
            this.mainLayout.Controls.Add(this.viewControls.NoteLabel, 1, 2);
            this.mainLayout.Name = App.Charting.SpreadUtilities.GetCachedString(null, 3, 1529762864);
            // 
            // ActionButton
            // 
            this.viewControls.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.viewControls.ActionButton, lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 8, null, 542937358));
            this.viewControls.ActionButton.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937348);
            this.viewControls.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.viewControls.ActionButton.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, lorriTix.Resources.Classes.Filters.DecodeString(7, 'T', 1780460943, 8));
            this.mainLayout.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Name = lorriTix.Resources.Classes.Filters.DecodeString(1, 'Ä', 1780460937, 12);
            // 
            // TableLayout
            // 
            resources.ApplyResources(this.viewControls.TableLayout, App.Charting.PairChartControl.DecodeString(0, 34843372, 12, typeof(App.Charting.CointegrationMonitorForm.SettingsUpdateContext)));
            this.mainLayout.SetColumnSpan(this.viewControls.TableLayout, 2);
            this.viewControls.TableLayout.Controls.Add(this.viewControls.TitleLabel, 0, 0);
            this.viewControls.TableLayout.Controls.Add(this.lblQty1, 1, 0);
            this.viewControls.TableLayout.Controls.Add(this.lblName1, 2, 0);
            this.viewControls.TableLayout.Controls.Add(this.viewControls.ValueLabel, 0, 2);
            this.viewControls.TableLayout.Controls.Add(this.lblQty2, 1, 2);
            this.viewControls.TableLayout.Controls.Add(this.viewControls.UnitLabel, 2, 2);
            this.viewControls.TableLayout.Name = App.Charting.PairChartControl.DecodeString(0, 34843372, 6, typeof(lorriTix.Resources.Forms.frmSpreadSymbols));
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.viewControls.TitleLabel, App.Charting.PairChartControl.DecodeString(7, 34843375, 2, typeof(App.Charting.SpreadPanel.ColumnId)));
            this.viewControls.TitleLabel.Name = App.Charting.PairChartControl.DecodeString(5, 34843373, 1, typeof(App.Charting.CointegrationResultForm.CalculateFilterHandler));
            // 
            // lblQty1
            // 
            resources.ApplyResources(this.lblQty1, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 8, null, 868755646));
            this.styleManagerAmbient.SetEnableAmbientSettings(this.lblQty1, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ChildControls);
            this.lblQty1.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 2, null, 868755636);
            // 
            // lblName1
            // 
            this.lblName1.AutoEllipsis = true;
            resources.ApplyResources(this.lblName1, ctlSpreadViewTechnical.DecodeString(9, 7, 1381633349, null));
            this.lblName1.Name = ctlSpreadViewTechnical.DecodeString(12, 5, 1381633351, null);
            // 
            // ValueLabel
            // 
            resources.ApplyResources(this.viewControls.ValueLabel, lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542937350));
            this.viewControls.ValueLabel.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 6, null, 542937348);
            // 
            // lblQty2
            // 
            resources.ApplyResources(this.lblQty2, App.Charting.SpreadUtilities.GetCachedString(null, 4, 1529762867));
            this.styleManagerAmbient.SetEnableAmbientSettings(this.lblQty2, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ChildControls);
            this.lblQty2.Name = App.Charting.SpreadUtilities.GetCachedString(null, 0, 1529762871);
            // 
            // UnitLabel
            // 
            this.viewControls.UnitLabel.AutoEllipsis = true;
            resources.ApplyResources(this.viewControls.UnitLabel, lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(3, null, 567993443));
            this.viewControls.UnitLabel.Name = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(2, null, 567993442);
            // 
            // lblTime
            // 
            resources.ApplyResources(this.lblTime, lorriTix.Resources.Classes.Filters.DecodeCachedString(4, 14, null, 1323792905));
            this.lblTime.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 15, null, 1323792910);
            // 
            // NoteLabel
            // 
            resources.ApplyResources(this.viewControls.NoteLabel, lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 3, null, 542937919));
            this.mainLayout.SetColumnSpan(this.viewControls.NoteLabel, 2);
            this.styleManagerAmbient.SetEnableAmbientSettings(this.viewControls.NoteLabel, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ChildControls);
            this.viewControls.NoteLabel.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 2, null, 542937918);
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.mainLayout);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx, App.Charting.PairChartControl.DecodeString(0, 34842765, 0, typeof(lorriTix.Resources.Classes.AssetInternalPosition)));
            this.panelEx.Name = App.Charting.PairChartControl.DecodeString(8, 34842757, 10, typeof(ColumnsLayoutData));
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // frmOverspreadNotification
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ctlCointegrationResult.CalculateCompleteContext), 54064191, null, 0));
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ctlSpreadViewTechnical.DecodeString(15, 3, 1381633149, null);
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            this.viewControls.TableLayout.ResumeLayout(false);
            this.viewControls.TableLayout.PerformLayout();
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
