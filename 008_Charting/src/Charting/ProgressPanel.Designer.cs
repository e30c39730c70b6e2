using DevComponents.DotNetBar;
using System.Drawing;

namespace Charting
{
    partial class ProgressPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label messageLabel;
        private DevComponents.DotNetBar.PanelEx containerPanel;
        internal DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;
        private TextWrapper.LayoutHolder layout;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressPanel));
            layout.Panel = new beeUI.beeTableLayoutPanel();
            messageLabel = new System.Windows.Forms.Label();
            ProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            containerPanel = new DevComponents.DotNetBar.PanelEx();
            beeChart.Properties.Resources.PrepareControl<System.Windows.Forms.Control>(layout.Panel, 'ȃ', 608);
            beeChart.Properties.Resources.PrepareControl<System.Windows.Forms.Control>(containerPanel, 'ϼ', 927);
            beeChart.Resources.frmEditData.RedrawControl<System.Windows.Forms.Control>(this, 'ʖ', 657);
            ParameterInputForm.SetBackColor<System.Windows.Forms.Control>(layout.Panel, beeChart.Resources.frmEditData.PickColor('İ', 341), 524, 'ȇ');
            ChartOptionsForm.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, layout.Panel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 0, 18), 623, 605);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(layout.Panel, 113, 'a'), messageLabel, 1, 1, 'ĩ', 271);
            ProgressPanel2.AddToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(beeChart.Resources.frmOptimizeParameter.GetControls<System.Windows.Forms.TableLayoutPanel>(layout.Panel, 558, 'Ⱦ'), ProgressBar, 1, 2, '\\', 122);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(layout.Panel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366039, 2, 28), 681, 661);
            ChartOptionsForm.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, messageLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 4, 27), 987, 1001);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(messageLabel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 4, 12), 311, 267);
            ChartOptionsForm.SetCornerType<DevComponents.DotNetBar.ElementStyle>(beeChart.Resources.beeOptimizationDialogManager.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(ProgressBar, 'ė', 275), DevComponents.DotNetBar.eCornerType.Square, 'Š', 284);
            ChartOptionsForm.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, ProgressBar, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366037, 8, 15), 624, 578);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(ProgressBar, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366041, 4, 1), 747, 727);
            beeChart.Resources.ctlSidebarBacktest.ApplyStyle<DevComponents.DotNetBar.BaseItemControl>(ProgressBar, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 377, 303);
            ControllerSelectionForm.InitializeProgressBar<DevComponents.DotNetBar.Controls.ProgressBarX>(ProgressBar, 50, 'Ƚ', 'ɪ');
            beeChart.frmSelectChartGroup.SetPanelCanvasColor<DevComponents.DotNetBar.PanelEx>(containerPanel, MainTabsControl.PickColor('y', 3), 634, 519);
            ChartExtensions.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 710, 756);
            beeChart.Resources.frmStrategySettings.GetChildControls<System.Windows.Forms.Control>(containerPanel, 584, 'Ȉ').Add(layout.Panel);
            beeChart.ctlStrategySettingsBrokerCosts.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(containerPanel, Color.Empty, 'Ϊ', 933);
            ChartOptionsForm.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, containerPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366047, 6, 13), 283, 297);
            OrderSignalHandler.SetControlName<string, System.Windows.Forms.Control>(containerPanel, beeChart.Resources.frmOrderCancelOrder.DecodeString(771366044, 5, 31), 607, 611);
            beeChart.Resources.beeAnalyzerDialogManager.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(containerPanel, 194, 154).Alignment = StringAlignment.Center;
            containerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            containerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            containerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            containerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            containerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            containerPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, beeChart.Resources.frmOrderCancelOrder.DecodeCachedString(5, 1L, 1442576929, 3));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(containerPanel);
            Name = SignalColorEditor.DecodeString(5, 1637666662, 12, 12L);
            layout.Panel.ResumeLayout(false);
            layout.Panel.PerformLayout();
            containerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
