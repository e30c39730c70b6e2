using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using calneVo;
using beeUI;

namespace App.Charting
{
    internal sealed partial class SelectChartGroupForm
    {
        private IContainer components;
        private beeTableLayoutPanel TableLayoutPanel1;
        private Label SymbolLabel;
        private Label NameLabel;
        private Label TimeFrameLabel;
        private Label IndicatorsLabel;
        private Label TemplateLabel;
        private ButtonX OK_Button;
        private ButtonX Cancel_Button;
        private PanelEx PanelEx1;
        private CheckBoxX chkdSymbol;
        private CheckBoxX chkdTimeFrame;
        private CheckBoxX chkdIndicators;
        private CheckBoxX chkbTemplate;
        private Panel ChartImage;
        private StyleManagerAmbient BarStyleManager;
        private ChartGroup _chartGroup;

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectChartGroupForm));
            this.TableLayoutPanel1 = new beeTableLayoutPanel();
            this.NameLabel = new Label();
            this.SymbolLabel = new Label();
            this.TimeFrameLabel = new Label();
            this.IndicatorsLabel = new Label();
            this.TemplateLabel = new Label();
            this.OK_Button = new ButtonX();
            this.Cancel_Button = new ButtonX();
            this.chkdSymbol = new CheckBoxX();
            this.chkdTimeFrame = new CheckBoxX();
            this.chkdIndicators = new CheckBoxX();
            this.chkbTemplate = new CheckBoxX();
            this.ChartImage = new Panel();
            this.PanelEx1 = new PanelEx();
            this.BarStyleManager = new StyleManagerAmbient(this.components);
            this.TableLayoutPanel1.SuspendLayout();
            this.PanelEx1.SuspendLayout();
            this.SuspendLayout();
            //
            // TableLayoutPanel1
            //
            this.TableLayoutPanel1.BackColor = TpoPriceStyleEditor.ResolveColor('ß', 170);
            resources.ApplyResources(this.TableLayoutPanel1, VolumeOverlayPanel.DecodeString(1340935594, 'i', 3));
            this.TableLayoutPanel1.Controls.Add(this.NameLabel, 1, 0);
            this.TableLayoutPanel1.Controls.Add(this.SymbolLabel, 1, 1);
            this.TableLayoutPanel1.Controls.Add(this.TimeFrameLabel, 1, 2);
            this.TableLayoutPanel1.Controls.Add(this.IndicatorsLabel, 1, 3);
            this.TableLayoutPanel1.Controls.Add(this.TemplateLabel, 1, 4);
            this.TableLayoutPanel1.Controls.Add(this.OK_Button, 2, 6);
            this.TableLayoutPanel1.Controls.Add(this.Cancel_Button, 3, 6);
            this.TableLayoutPanel1.Controls.Add(this.chkdSymbol, 3, 1);
            this.TableLayoutPanel1.Controls.Add(this.chkdTimeFrame, 3, 2);
            this.TableLayoutPanel1.Controls.Add(this.chkdIndicators, 3, 3);
            this.TableLayoutPanel1.Controls.Add(this.chkbTemplate, 3, 4);
            this.TableLayoutPanel1.Controls.Add(this.ChartImage, 0, 0);
            this.TableLayoutPanel1.Name = VolumeOverlayPanel.DecodeString(1340935593, '¬', 0);
            //
            // NameLabel
            //
            resources.ApplyResources(this.NameLabel, miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091670, 'à'));
            this.TableLayoutPanel1.SetColumnSpan(this.NameLabel, 3);
            this.NameLabel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091667, '\u0001');
            //
            // SymbolLabel
            //
            resources.ApplyResources(this.SymbolLabel, ValueEventArgs.DecodeString(0, 1311280809, null, 26));
            this.TableLayoutPanel1.SetColumnSpan(this.SymbolLabel, 2);
            this.SymbolLabel.Name = ValueEventArgs.DecodeString(1, 1311280808, null, 9);
            //
            // TimeFrameLabel
            //
            resources.ApplyResources(this.TimeFrameLabel, AreaStyleEditor.DecodeString(608904257, 6, '+'));
            this.TableLayoutPanel1.SetColumnSpan(this.TimeFrameLabel, 2);
            this.TimeFrameLabel.Name = AreaStyleEditor.DecodeString(608904258, 5, 'Ó');
            //
            // IndicatorsLabel
            //
            resources.ApplyResources(this.IndicatorsLabel, ChartStyleOptions.DecodeString(1035087266, 1, '×'));
            this.TableLayoutPanel1.SetColumnSpan(this.IndicatorsLabel, 2);
            this.IndicatorsLabel.Name = ChartStyleOptions.DecodeString(1035087275, 8, '\u0096');
            //
            // TemplateLabel
            //
            resources.ApplyResources(this.TemplateLabel, VolumeOverlayPanel.DecodeString(1340935590, 'b', 7));
            this.TableLayoutPanel1.SetColumnSpan(this.TemplateLabel, 2);
            this.TemplateLabel.Name = VolumeOverlayPanel.DecodeString(1340935590, '¼', 7);
            //
            // OK_Button
            //
            this.OK_Button.AccessibleRole = AccessibleRole.PushButton;
            this.OK_Button.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.OK_Button, VolumeOverlayPanel.DecodeString(1340935586, '½', 7));
            this.OK_Button.Name = VolumeOverlayPanel.DecodeString(1340935585, '\u001A', 4);
            this.OK_Button.Style = eDotNetBarStyle.StyleManagerControlled;
            this.OK_Button.Click += new EventHandler(this.OK_Button_Click);
            //
            // Cancel_Button
            //
            this.Cancel_Button.AccessibleRole = AccessibleRole.PushButton;
            this.Cancel_Button.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.Cancel_Button, StrategySettingsDialog.DecodeString(null, 223099303, 3));
            this.Cancel_Button.Name = StrategySettingsDialog.DecodeString(null, 223099302, 2);
            this.Cancel_Button.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // chkdSymbol
            //
            this.chkdSymbol.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkdSymbol, miraFen.Resources.frmOptimizeParameter.DecodeString(8, 403852674, 3));
            this.chkdSymbol.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(14, 403852674, 3);
            this.chkdSymbol.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // chkdTimeFrame
            //
            this.chkdTimeFrame.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkdTimeFrame, miraFen.Resources.frmOptimizeParameter.DecodeString(26, 403852796, 6));
            this.chkdTimeFrame.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(26, 403852797, 7);
            this.chkdTimeFrame.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // chkdIndicators
            //
            this.chkdIndicators.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkdIndicators, miraFen.Resources.frmOptimizeParameter.DecodeString(21, 403852682, 1));
            this.chkdIndicators.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(15, 403852680, 3);
            this.chkdIndicators.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // chkbTemplate
            //
            this.chkbTemplate.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.chkbTemplate, OptimizeParameterForm.DecodeText(5, 733481383, typeof(VolumeOverlaySettingsForm)));
            this.chkbTemplate.Name = OptimizeParameterForm.DecodeText(6, 733481380, typeof(TpoPriceStyleEditor));
            this.chkbTemplate.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // ChartImage
            //
            this.ChartImage.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.ChartImage, AreaStyleEditor.DecodeString(608904406, 8, '\u0090'));
            this.BarStyleManager.SetEnableAmbientSettings(this.ChartImage, eAmbientSettings.ChildControls | eAmbientSettings.ForeColor);
            this.ChartImage.Name = AreaStyleEditor.DecodeString(608904411, 5, '\u001E');
            //
            // PanelEx1
            //
            this.PanelEx1.CanvasColor = SystemColors.Control;
            this.PanelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx1.Controls.Add(this.TableLayoutPanel1);
            this.PanelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.PanelEx1, VolumeOverlayPanel.DecodeString(1340935554, '·', 5));
            this.PanelEx1.Name = VolumeOverlayPanel.DecodeString(1340935555, '\u0089', 4);
            this.PanelEx1.Style.Alignment = StringAlignment.Center;
            this.PanelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.PanelEx1.Style.Border = eBorderType.SingleLine;
            this.PanelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.PanelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.PanelEx1.Style.GradientAngle = 90;
            //
            // SelectChartGroupForm
            //
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(5, 1405175785, typeof(LayoutHolder.FixedBlock120)));
            this.Controls.Add(this.PanelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StrategySettingsDialog.DecodeString(null, 223098983, 5);
            this.TableLayoutPanel1.ResumeLayout(false);
            this.TableLayoutPanel1.PerformLayout();
            this.PanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
