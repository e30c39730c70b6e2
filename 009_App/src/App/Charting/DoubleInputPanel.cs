/*
 * Disposes owned components and builds the panel: a styled PanelEx holding a table with the title
 * label and the double editor, set up between BeginInit and EndInit on the editor.
 */
namespace App.Charting
{
using miraFen.Resources;
using beeUI;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;

    internal sealed partial class DoubleInputPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // This is true only when Dispose() is called, so the finalizer path skips the
            // components.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DoubleInputPanel));
            
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            
            this.labels.TitleLabel = new System.Windows.Forms.Label();
            this.panel = new DevComponents.DotNetBar.PanelEx();
            
            this.valueInput = new beeUI.beeDoubleInput();
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(this.layoutPanel, 636, 604);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(this.panel, 2, 34);
            ((System.ComponentModel.ISupportInitialize)(this.valueInput)).BeginInit();
            ImbalanceStyleEditor.SuspendAndBringToFront<System.Windows.Forms.Control>(this, 961, 'ή');
            ChartSettingsPanel2.SetBackColor<System.Windows.Forms.Control>(this.layoutPanel, TpoPriceStyleEditor.ResolveColor('͘', 813), 648, 672);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.layoutPanel, AreaStyleEditor.DecodeString(608904263, 0, '\u0092'), 873, 772);
            miraFen.Resources.frmSelectChart.AddControlToTable<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(KagiStyleForm.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 697, 659), this.labels.TitleLabel, 1, 1, 131, 163);
            miraFen.Resources.frmSelectChart.AddControlToTable<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(KagiStyleForm.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 655, 677), this.valueInput, 3, 1, 662, 694);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(this.layoutPanel, AreaStyleEditor.DecodeString(608904261, 2, 'Ö'), 949, 916);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.labels.TitleLabel, VolumeOverlayPanel.DecodeString(1340935584, 'Ù', 5), 608, 525);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(this.labels.TitleLabel, VolumeOverlayPanel.DecodeString(1340935588, 'à', 1), 331, 362);
            TpoReferenceLinesForm.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.panel, TpoPriceStyleEditor.ResolveColor('ƃ', 507), 496, 420);
            PriceStyleEditor.ApplyColorScheme<DevComponents.DotNetBar.PanelEx>(this.panel, (DevComponents.DotNetBar.eDotNetBarStyle)9, 'ͥ', 'ͻ');
            miraFen.Resources.Images.GetChildControls<System.Windows.Forms.Control>(this.panel, 'ʺ', 691).Add(this.layoutPanel);
            MainTabsControl.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(this.panel, System.Drawing.Color.Empty, 891, 830);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.panel, ValueEventArgs.DecodeString(1, 1311280808, null, 5), 529, 636);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(this.panel, ValueEventArgs.DecodeString(0, 1311280809, null, 21), 823, 790);
            miraFen.Resources.frmSelectChart.SetAlignment<DevComponents.DotNetBar.ItemStyle>(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.panel, 832, '\u0378'), System.Drawing.StringAlignment.Center, 70, 64);
            miraFen.Resources.frmOrderCancelOrder.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(ChartSeriesStyle.GetItemColor<DevComponents.DotNetBar.ItemStyle>(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.panel, 1009, 'ω'), 40, 8), (DevComponents.DotNetBar.eColorSchemePart)51, 809, '̗');
            miraFen.Resources.frmOrderCancelOrder.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(ChartSeriesStyle.GetItemColor<DevComponents.DotNetBar.ItemStyle>(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.panel, 853, 'ͭ'), 884, 853), (DevComponents.DotNetBar.eColorSchemePart)52, 595, 'ɭ');
            FootprintSettingsPanel.SetItemBorder<DevComponents.DotNetBar.ItemStyle>(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.panel, 300, 'Ĕ'), (DevComponents.DotNetBar.eBorderType)1, 'ı', 364);
            miraFen.Resources.frmOrderCancelOrder.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(ObjectSettings.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.panel, 884, '͌'), 54, 67), (DevComponents.DotNetBar.eColorSchemePart)53, 897, 'ο');
            LastPriceLineSettingsForm.GetForeColor<DevComponents.DotNetBar.ItemStyle>(miraFen.Resources.ctlChartRibbon.GetPanelItemStyle<DevComponents.DotNetBar.PanelEx>(this.panel, 270, 'Ķ'), 'Ģ', 266).ColorSchemePart = (DevComponents.DotNetBar.eColorSchemePart)54;
            
            
            this.panel.Style.GradientAngle = 90;
            ((DevComponents.Editors.VisualControlBase)(this.valueInput)).BackgroundStyle.Class = AreaStyleEditor.DecodeString(608904258, 1, 'f');
            ((DevComponents.Editors.VisualControlBase)(this.valueInput)).BackgroundStyle.CornerType = (DevComponents.DotNetBar.eCornerType)1;
            ((DevComponents.Editors.NumericInputBase)(this.valueInput)).ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            ((DevComponents.Editors.NumericInputBase)(this.valueInput)).DisplayFormat = AreaStyleEditor.DecodeString(608904597, 0, '´');
            resources.ApplyResources(this.valueInput, miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132091666, 'Á'));
            ((DevComponents.Editors.DoubleInput)(this.valueInput)).Increment = 1d;
            ((System.Windows.Forms.Control)(this.valueInput)).Name = miraFen.Resources.chartSignal.DecodeStringFromTable(7, 132091671, 'e');
            ((DevComponents.Editors.NumericInputBase)(this.valueInput)).ShowUpDown = true;
            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(4, 1405175784, typeof(miraFen.Resources.DataManager)));
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add((System.Windows.Forms.Control)(this.panel));
            this.DoubleBuffered = true;
            base.Name = OptimizeParameterForm.DecodeText(6, 733481635, typeof(ChartSettingsPanel3));
            ((System.Windows.Forms.Control)(this.layoutPanel)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.layoutPanel)).PerformLayout();
            ((System.Windows.Forms.Control)(this.panel)).ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valueInput)).EndInit();
            
            base.ResumeLayout(false);

        }
        
    }
}
