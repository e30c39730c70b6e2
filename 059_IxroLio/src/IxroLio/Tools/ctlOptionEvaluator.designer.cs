using calneVo;
using elbeRen;
using galdaLio.Analysis;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Tools.LongShortPremiumIntelligence;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Tools
{
    partial class ctlOptionEvaluator
    {
        #region CLASS PROPERTIES
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        #endregion

        #region COMPONENT DESIGNER GENERATED CODE
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlOptionEvaluator));
            this.tlpInput = new beeUI.beeTableLayoutPanel();
            this.calculatorInput1 = new ctlOptionEvaluatorStandAlone();
            this.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.chart2D = new ctlOptionEvaluatorChart2D();
            this.tabChart2D = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.chart3D = new ctlOptionEvaluatorChart3D();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tlpInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).BeginInit();
            this.superTabControl.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpInput
            // 
            this.tlpInput.BackColor = ctlVolatilityCalculator.BuildColor(785, 866);
            resources.ApplyResources(this.tlpInput, "tlpInput");
            this.tlpInput.Controls.Add(this.calculatorInput1, 0, 0);
            this.tlpInput.Controls.Add(this.superTabControl, 1, 0);
            this.tlpInput.Name = "tlpInput";
            // 
            // calculatorInput1
            // 
            resources.ApplyResources(this.calculatorInput1, "calculatorInput1");
            this.calculatorInput1.Name = "calculatorInput1";
            this.calculatorInput1.OnSelectionChanged += new System.EventHandler<DataSelectionItem>(this.optionsSelector_OnSelectionChanged_EventHandler);
            this.calculatorInput1.OnCalcObjectChanged += new System.EventHandler<OptionCalc>(this.chart3D_OnGetOptionCalcObject_EventHandler);
            this.calculatorInput1.OnRecalc += new System.EventHandler(this.chart3D_OnRecalc_EventHandler);
            // 
            // superTabControl
            // 
            // 
            // 
            // 
            this.superTabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl.ControlBox.MenuBox.Name = "";
            this.superTabControl.ControlBox.Name = "";
            this.superTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl.ControlBox.MenuBox,
            this.superTabControl.ControlBox.CloseBox});
            this.superTabControl.Controls.Add(this.superTabControlPanel1);
            this.superTabControl.Controls.Add(this.superTabControlPanel2);
            resources.ApplyResources(this.superTabControl, "superTabControl");
            SymbolDefinitionList.ApplyTabSettings(this.superTabControl, false, 42, 118);
            this.superTabControl.Name = "superTabControl";
            SymbolDefinitionList.ApplyTabSettings(this.superTabControl, true, 811, 880);
            this.superTabControl.SelectedTabIndex = 1;
            this.superTabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.superTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabChart2D,
            this.superTabItem2});
            this.superTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.superTabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabControl_SelectedTabChanged);
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.chart2D);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.tabChart2D;
            // 
            // chart2D
            // 
            resources.ApplyResources(this.chart2D, "chart2D");
            this.chart2D.Name = "chart2D";
            // 
            // tabChart2D
            // 
            this.tabChart2D.AttachedControl = this.superTabControlPanel1;
            this.tabChart2D.GlobalItem = false;
            this.tabChart2D.Name = "tabChart2D";
            this.tabChart2D.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.tabChart2D, "ypsTab1");
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.chart3D);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.superTabItem2;
            // 
            // chart3D
            // 
            resources.ApplyResources(this.chart3D, "chart3D");
            this.chart3D.Name = "chart3D";
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel2;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            this.superTabItem2.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.superTabItem2, "superTabItem2");
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.panelEx1.Controls.Add(this.tlpInput);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ctlOptionEvaluatorNEW
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "ctlOptionEvaluatorNEW";
            this.tlpInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).EndInit();
            this.superTabControl.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private beeUI.beeTableLayoutPanel tlpInput;
        private ctlOptionEvaluatorStandAlone calculatorInput1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private ctlOptionEvaluatorChart2D chart2D;
        private DevComponents.DotNetBar.SuperTabItem tabChart2D;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private ctlOptionEvaluatorChart3D chart3D;
        private DevComponents.DotNetBar.SuperTabItem superTabItem2;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        [StructLayout(LayoutKind.Auto)]
        internal struct OptionEvaluatorWorkState
        {
            internal ThreadSafeObject<List<AnalysisPointData>> SharedPoints;

            internal CancellationTokenSource Cancellation;

            internal List<AnalysisPointData> Points;

            internal OptionEvaluatorInput XInput;

            internal OptionEvaluatorInput YInput;

            internal OptionEvaluatorInput ZInput;

            internal PanelEx Panel1;

            internal PanelEx Panel2;

            internal beeTableLayoutPanel TableLayout;
        }

        internal sealed class DesignerControls
        {
            internal OptionCalc CalcObject;

            internal EventHandler<DataSelectionItem> SelectionChanged;

            internal EventHandler<OptionCalc> CalcObjectChanged;

            internal System.Windows.Forms.Timer RecalcTimer;

            internal beeDoubleInput RiskFreeRateInput;

            internal System.Windows.Forms.Label ValueLabel;

            internal System.Windows.Forms.Label ValueLabel1;

            internal System.Windows.Forms.Label ValueLabel2;

            internal System.Windows.Forms.Label ValueLabel3;

            internal System.Windows.Forms.Label ValueLabel4;

            internal System.Windows.Forms.Label ValueLabel5;

            internal System.Windows.Forms.Label ValueLabel6;

            internal System.Windows.Forms.Label ValueLabel7;

            internal System.Windows.Forms.Label ValueLabel8;

            internal System.Windows.Forms.Label ValueLabel9;

            internal System.Windows.Forms.Label ValueLabel10;

            internal System.Windows.Forms.Label ValueLabel11;

            internal System.Windows.Forms.Label ValueLabel12;

            internal System.Windows.Forms.Label ValueLabel13;

            internal System.Windows.Forms.Label ValueLabel14;

            internal System.Windows.Forms.Label ValueLabel15;

            internal System.Windows.Forms.Label ValueLabel16;

            internal System.Windows.Forms.Label ValueLabel17;

            internal System.Windows.Forms.Label ValueLabel18;

            internal beeTableLayoutPanel ResultsPanel;

            internal System.Windows.Forms.Label ValueLabel19;

            internal System.Windows.Forms.Label ValueLabel20;

            internal System.Windows.Forms.Label ValueLabel21;

            internal System.Windows.Forms.Label VommaLabel;

            internal System.Windows.Forms.Label VetaLabel;

            internal System.Windows.Forms.Label VegaLabel;

            internal System.Windows.Forms.Label UltimaLabel;

            internal System.Windows.Forms.Label SpeedLabel;

            internal System.Windows.Forms.Label Label28;

            internal PictureBox PictureBox;

            internal Panel HeaderSection;

            internal Panel InputSection;

            internal Panel ResultSection;

            internal Panel FooterSection;

            internal Panel OutputPanel;

            internal PanelEx ContentPanel;

            internal GroupPanel TabPage1;

            internal GroupPanel TabPage2;

            internal GroupPanel TabPage3;

            internal System.Windows.Forms.Label Label29;

            internal System.Windows.Forms.Label Label30;

            internal System.Windows.Forms.Label Label31;
        }
    }
}
