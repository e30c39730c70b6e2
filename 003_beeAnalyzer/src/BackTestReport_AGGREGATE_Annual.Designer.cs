using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using fenviLin.TradingObjects;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeAnalyzer
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class BackTestReport_AGGREGATE_Annual : BackTestReportBase_Aggregate
    {

        // Fields
        private System.ComponentModel.IContainer components;
        private MyNRichTextLabel _Label_Tab2;
        private MyNRichTextLabel _Label_Tab1;
        private System.Windows.Forms.Button _Button1;
        private BindingSource _BindingSource1;
        private BindingSource _BindingSource2;
        private MySuperGrid _SuperGrid_Tab2;
        private MySuperGrid _SuperGrid_Tab1;
        private SuperTabControl _SuperTabControl_Main;
        private SuperTabControlPanel _SuperTabControlPanel_Tab1;
        private PanelEx _PanelEx_Tab1;
        private beeUI.beeTableLayoutPanel _TableLayoutPanel_Tab1;
        private SuperTabItem _SuperTabItem_Tab1;
        private SuperTabControlPanel _SuperTabControlPanel_Tab2;
        private PanelEx _PanelEx_Tab2;
        private beeUI.beeTableLayoutPanel _TableLayoutPanel_Tab2;
        private SuperTabItem _SuperTabItem_Tab2;
        public List<AnnualAnalysisMarketToMarket> a;
        public List<AnnualRollingPeriodAnalysisMarketToMarket> b;

        [System.Security.SecuritySafeCritical]
        static BackTestReport_AGGREGATE_Annual()
        {
            BackTestReport_Annual.Ⴀ();
        }

        public BackTestReport_AGGREGATE_Annual(Nevron.UI.WinForm.Controls.NTreeNode MyNode, fenviLin.AggregatePerfomanceReport MyAggregatePerfomanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, (controller)VisualizzatoreDynamicHelp)
        {
            InitializeComponent();
            SuspendLayout();
            Assegna_ALL_HandlerAControlliLabel(this);
            FORM_AggregateChart_GANTT_Settings.ႳႠ<System.Windows.Forms.Control>(this, 600, 622);
            a = MyAggregatePerfomanceReport._Lazy_Liste_AnnualAnalysi.Value;
            SetupScrollBars(SuperGrid_Tab1);
            SetupColumns(SuperGrid_Tab1.PrimaryGrid);
            FillAnnualGrid();
            ApplyGridStyle(SuperGrid_Tab1, SuperGrid_Tab1.PrimaryGrid);
            SuperTabControl_Main.Tabs.Remove(SuperTabItem_Tab2);
            SuperTabItem_Tab2.Dispose();
            SuperTabItem_Tab2 = null;
            SuperTabControlPanel_Tab2.Dispose();
            SuperTabControlPanel_Tab2 = null;
            SuperTabControl_Main.TabStripColor.Background.Colors = new System.Drawing.Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            SuperTabControl_Main.SelectedTabIndex = 0;
        }

        // Methods
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Label_Tab2 = new MyNRichTextLabel();
            Label_Tab1 = new MyNRichTextLabel();
            SuperGrid_Tab2 = new MySuperGrid();
            Button1 = new System.Windows.Forms.Button();
            SuperGrid_Tab1 = new MySuperGrid();
            BindingSource1 = new BindingSource(components);
            BindingSource2 = new BindingSource(components);
            SuperTabControl_Main = new SuperTabControl();
            SuperTabItem_Tab1 = new SuperTabItem();
            SuperTabControlPanel_Tab1 = new SuperTabControlPanel();
            SuperTabItem_Tab2 = new SuperTabItem();
            SuperTabControlPanel_Tab2 = new SuperTabControlPanel();
            PanelEx_Tab1 = new PanelEx();
            PanelEx_Tab2 = new PanelEx();
            TableLayoutPanel_Tab2 = new beeUI.beeTableLayoutPanel();
            TableLayoutPanel_Tab1 = new beeUI.beeTableLayoutPanel();
            ((ISupportInitialize)BindingSource1).BeginInit();
            ((ISupportInitialize)BindingSource2).BeginInit();
            ((ISupportInitialize)SuperTabControl_Main).BeginInit();
            SuperTabControl_Main.SuspendLayout();
            SuperTabControlPanel_Tab1.SuspendLayout();
            SuperTabControlPanel_Tab2.SuspendLayout();
            PanelEx_Tab1.SuspendLayout();
            PanelEx_Tab2.SuspendLayout();
            TableLayoutPanel_Tab2.SuspendLayout();
            TableLayoutPanel_Tab1.SuspendLayout();
            SuspendLayout();
            //
            // Label_Tab2
            //
            FORM_AggregateChart_GANTT_Settings.SetBackColor<System.Windows.Forms.Control>(Label_Tab2, beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('í', 200), 57, '5');
            Label_Tab2.BackgroundStyle.CornerType = eCornerType.Square;
            Label_Tab2.Dock = DockStyle.Fill;
            Label_Tab2.Font = new System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608178, 0, 4L), 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            Label_Tab2.Location = new System.Drawing.Point(11, 11);
            Label_Tab2.MyDynamicHelpKey = BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 8, 1061735486);
            Label_Tab2.MyEnableOveredEffect = false;
            Label_Tab2.MyIsForAggregateArray = false;
            Label_Tab2.MyPropertyDoubleArrayName = null;
            Label_Tab2.MyTitoloChart = null;
            Label_Tab2.Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(1, null, 14, 1061735483);
            Label_Tab2.Size = new System.Drawing.Size(1215, 54);
            Label_Tab2.Style = eDotNetBarStyle.StyleManagerControlled;
            Label_Tab2.TabIndex = 3;
            Label_Tab2.Text = BackTestReportBase_Aggregate.Ⴓ(null, 286985244, 0);
            //
            // Label_Tab1
            //
            FORM_AggregateChart_GANTT_Settings.SetBackColor<System.Windows.Forms.Control>(Label_Tab1, beeAnalyzer.My.Resources.AggregateComparisonColumns.Ⴄ('¥', 128), 927, 'Γ');
            Label_Tab1.BackgroundStyle.CornerType = eCornerType.Square;
            Label_Tab1.Dock = DockStyle.Fill;
            Label_Tab1.Font = new System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608183, 5, 15L), 15.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            Label_Tab1.Location = new System.Drawing.Point(11, 11);
            Label_Tab1.MyDynamicHelpKey = BackTestReportBase_Aggregate.Ⴓ(null, 286985297, 3);
            Label_Tab1.MyEnableOveredEffect = false;
            Label_Tab1.MyIsForAggregateArray = false;
            Label_Tab1.MyPropertyDoubleArrayName = null;
            Label_Tab1.MyTitoloChart = null;
            Label_Tab1.Name = BackTestReportBase_Aggregate.Ⴓ(null, 286985301, 7);
            Label_Tab1.Size = new System.Drawing.Size(1215, 54);
            Label_Tab1.Style = eDotNetBarStyle.StyleManagerControlled;
            Label_Tab1.TabIndex = 0;
            Label_Tab1.Text = Informative.Ⴈ(0, 1284034272, null);
            //
            // SuperGrid_Tab2
            //
            SuperGrid_Tab2.Dock = DockStyle.Fill;
            SuperGrid_Tab2.FilterExprColors.SysFunction = BackTestReport_Analysis.ႣႤ('Ϥ', 'Ϋ');
            SuperGrid_Tab2.LicenseKey = BackTestReportBase_Aggregate.Ⴓ(null, 286985474, 8);
            SuperGrid_Tab2.Location = new System.Drawing.Point(11, 71);
            SuperGrid_Tab2.Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(2, null, 10, 1061735444);
            SuperGrid_Tab2.Size = new System.Drawing.Size(1215, 533);
            SuperGrid_Tab2.TabIndex = 8;
            SuperGrid_Tab2.Text = BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 3, 1061735440);
            //
            // Button1
            //
            Button1.Location = new System.Drawing.Point(506, 0);
            Button1.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381525, 8, typeof(RibbonTabDrawingButton));
            Button1.Size = new System.Drawing.Size(125, 25);
            Button1.TabIndex = 9;
            Button1.Text = global::ႷႷ.ႼႠ.Ⴀ(1376381532, 1, typeof(beeAnalyzer.My.MyProject));
            Button1.UseVisualStyleBackColor = true;
            Button1.Visible = false;
            //
            // SuperGrid_Tab1
            //
            SuperGrid_Tab1.Dock = DockStyle.Fill;
            SuperGrid_Tab1.FilterExprColors.SysFunction = BackTestReport_Analysis.ႣႤ('Ǵ', 'ƻ');
            SuperGrid_Tab1.LicenseKey = BackTestReportBase_Aggregate.Ⴓ(null, 286985480, 2);
            SuperGrid_Tab1.Location = new System.Drawing.Point(11, 71);
            SuperGrid_Tab1.Name = BackTestresult_Example.Ⴀ(1975285543, 9, 4, 3);
            SuperGrid_Tab1.Size = new System.Drawing.Size(1215, 533);
            SuperGrid_Tab1.TabIndex = 10;
            SuperGrid_Tab1.Text = BackTestresult_Example.Ⴀ(1975285542, 27, 5, 12);
            //
            // SuperTabControl_Main
            //
            SuperTabControl_Main.ControlBox.CloseBox.Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(4, null, 24, 1061735884);
            SuperTabControl_Main.ControlBox.MenuBox.Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(6, null, 3, 1061735886);
            SuperTabControl_Main.ControlBox.Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(0, null, 30, 1061735880);
            SuperTabControl_Main.ControlBox.SubItems.AddRange(new BaseItem[] { SuperTabControl_Main.ControlBox.MenuBox, SuperTabControl_Main.ControlBox.CloseBox });
            SuperTabControl_Main.Controls.Add(SuperTabControlPanel_Tab1);
            SuperTabControl_Main.Controls.Add(SuperTabControlPanel_Tab2);
            SuperTabControl_Main.Dock = DockStyle.Fill;
            SuperTabControl_Main.Location = new System.Drawing.Point(0, 0);
            SuperTabControl_Main.Name = BackTestReport_Summary.ႳႳ(6, 1568489543, typeof(BackTestReport_ChartDotNet.s));
            SuperTabControl_Main.ReorderTabsEnabled = true;
            SuperTabControl_Main.SelectedTabFont = new System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608182, 4, 15L), 9f, System.Drawing.FontStyle.Bold);
            SuperTabControl_Main.SelectedTabIndex = 0;
            SuperTabControl_Main.Size = new System.Drawing.Size(1237, 640);
            SuperTabControl_Main.TabFont = new System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608179, 1, 4L), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            SuperTabControl_Main.TabIndex = 11;
            SuperTabControl_Main.Tabs.AddRange(new BaseItem[] { SuperTabItem_Tab1, SuperTabItem_Tab2 });
            SuperTabControl_Main.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
            SuperTabControl_Main.Text = BackTestReportBase_Aggregate.Ⴓ(null, 286985391, 2);
            //
            // SuperTabItem_Tab1
            //
            SuperTabItem_Tab1.AttachedControl = SuperTabControlPanel_Tab1;
            SuperTabItem_Tab1.GlobalItem = false;
            SuperTabItem_Tab1.Name = Informative.Ⴈ(3, 1284034469, null);
            SuperTabItem_Tab1.PredefinedColor = eTabItemColor.Silver;
            SuperTabItem_Tab1.Text = BackTestresult_Example.Ⴀ(1975285721, 21, 5, 6);
            //
            // SuperTabControlPanel_Tab1
            //
            SuperTabControlPanel_Tab1.Controls.Add(PanelEx_Tab1);
            SuperTabControlPanel_Tab1.Dock = DockStyle.Fill;
            SuperTabControlPanel_Tab1.Location = new System.Drawing.Point(0, 25);
            SuperTabControlPanel_Tab1.Name = Informative.Ⴈ(2, 1284034486, null);
            SuperTabControlPanel_Tab1.Size = new System.Drawing.Size(1237, 615);
            SuperTabControlPanel_Tab1.TabIndex = 1;
            SuperTabControlPanel_Tab1.TabItem = SuperTabItem_Tab1;
            //
            // SuperTabItem_Tab2
            //
            SuperTabItem_Tab2.AttachedControl = SuperTabControlPanel_Tab2;
            SuperTabItem_Tab2.GlobalItem = false;
            SuperTabItem_Tab2.Name = Informative.Ⴈ(5, 1284034493, null);
            SuperTabItem_Tab2.PredefinedColor = eTabItemColor.SilverMist;
            SuperTabItem_Tab2.Text = BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 18, 1061735467);
            //
            // SuperTabControlPanel_Tab2
            //
            SuperTabControlPanel_Tab2.Controls.Add(PanelEx_Tab2);
            SuperTabControlPanel_Tab2.Dock = DockStyle.Fill;
            SuperTabControlPanel_Tab2.Location = new System.Drawing.Point(0, 25);
            SuperTabControlPanel_Tab2.Name = Informative.Ⴈ(4, 1284034379, null);
            SuperTabControlPanel_Tab2.Size = new System.Drawing.Size(1237, 615);
            SuperTabControlPanel_Tab2.TabIndex = 0;
            SuperTabControlPanel_Tab2.TabItem = SuperTabItem_Tab2;
            //
            // PanelEx_Tab1
            //
            PanelEx_Tab1.CanvasColor = BackTestReport_Params.ႳႰ('̋', '̒');
            PanelEx_Tab1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            PanelEx_Tab1.Controls.Add(TableLayoutPanel_Tab1);
            PanelEx_Tab1.DisabledBackColor = System.Drawing.Color.Empty;
            PanelEx_Tab1.Dock = DockStyle.Fill;
            PanelEx_Tab1.Location = new System.Drawing.Point(0, 0);
            PanelEx_Tab1.Name = BackTestReport_Summary.ႳႷ(531607845, 3, 3L);
            PanelEx_Tab1.Size = new System.Drawing.Size(1237, 615);
            PanelEx_Tab1.Style.Alignment = System.Drawing.StringAlignment.Center;
            PanelEx_Tab1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            PanelEx_Tab1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            PanelEx_Tab1.Style.Border = eBorderType.SingleLine;
            PanelEx_Tab1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            PanelEx_Tab1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            PanelEx_Tab1.Style.GradientAngle = 90;
            PanelEx_Tab1.TabIndex = 0;
            //
            // PanelEx_Tab2
            //
            PanelEx_Tab2.CanvasColor = System.Drawing.SystemColors.Control;
            PanelEx_Tab2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            PanelEx_Tab2.Controls.Add(TableLayoutPanel_Tab2);
            PanelEx_Tab2.DisabledBackColor = System.Drawing.Color.Empty;
            PanelEx_Tab2.Dock = DockStyle.Fill;
            PanelEx_Tab2.Location = new System.Drawing.Point(0, 0);
            PanelEx_Tab2.Name = BackTestReport_Summary.ႳႷ(531607856, 3, 0L);
            PanelEx_Tab2.Size = new System.Drawing.Size(1237, 615);
            PanelEx_Tab2.Style.Alignment = System.Drawing.StringAlignment.Center;
            PanelEx_Tab2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            PanelEx_Tab2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            PanelEx_Tab2.Style.Border = eBorderType.SingleLine;
            PanelEx_Tab2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            PanelEx_Tab2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            PanelEx_Tab2.Style.GradientAngle = 90;
            PanelEx_Tab2.TabIndex = 0;
            //
            // TableLayoutPanel_Tab2
            //
            TableLayoutPanel_Tab2.ColumnCount = 3;
            TableLayoutPanel_Tab2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            TableLayoutPanel_Tab2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            TableLayoutPanel_Tab2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            TableLayoutPanel_Tab2.Controls.Add(SuperGrid_Tab2, 1, 2);
            TableLayoutPanel_Tab2.Controls.Add(Label_Tab2, 1, 1);
            TableLayoutPanel_Tab2.Dock = DockStyle.Fill;
            TableLayoutPanel_Tab2.Location = new System.Drawing.Point(0, 0);
            TableLayoutPanel_Tab2.Name = BackTestresult_Example.Ⴀ(1975285526, 27, 3, 12);
            TableLayoutPanel_Tab2.RowCount = 4;
            TableLayoutPanel_Tab2.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            TableLayoutPanel_Tab2.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
            TableLayoutPanel_Tab2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            TableLayoutPanel_Tab2.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            TableLayoutPanel_Tab2.Size = new System.Drawing.Size(1237, 615);
            TableLayoutPanel_Tab2.TabIndex = 0;
            //
            // TableLayoutPanel_Tab1
            //
            TableLayoutPanel_Tab1.ColumnCount = 3;
            TableLayoutPanel_Tab1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            TableLayoutPanel_Tab1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            TableLayoutPanel_Tab1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            TableLayoutPanel_Tab1.Controls.Add(Label_Tab1, 1, 1);
            TableLayoutPanel_Tab1.Controls.Add(SuperGrid_Tab1, 1, 2);
            TableLayoutPanel_Tab1.Dock = DockStyle.Fill;
            TableLayoutPanel_Tab1.Location = new System.Drawing.Point(0, 0);
            TableLayoutPanel_Tab1.Name = BackTestresult_Example.Ⴀ(1975285604, 2, 1, 9);
            TableLayoutPanel_Tab1.RowCount = 4;
            TableLayoutPanel_Tab1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            TableLayoutPanel_Tab1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
            TableLayoutPanel_Tab1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            TableLayoutPanel_Tab1.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            TableLayoutPanel_Tab1.Size = new System.Drawing.Size(1237, 615);
            TableLayoutPanel_Tab1.TabIndex = 1;
            //
            // BackTestReport_AGGREGATE_Annual
            //
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoScroll = true;
            base.Controls.Add(Button1);
            base.Controls.Add(SuperTabControl_Main);
            base.Name = BackTestReport_AGGREGATE_Weekly.ႣႣ(5, null, 8, 1061736404);
            base.Size = new System.Drawing.Size(1237, 640);
            ((ISupportInitialize)BindingSource1).EndInit();
            ((ISupportInitialize)BindingSource2).EndInit();
            ((ISupportInitialize)SuperTabControl_Main).EndInit();
            SuperTabControl_Main.ResumeLayout(false);
            SuperTabControlPanel_Tab1.ResumeLayout(false);
            SuperTabControlPanel_Tab2.ResumeLayout(false);
            PanelEx_Tab1.ResumeLayout(false);
            PanelEx_Tab2.ResumeLayout(false);
            TableLayoutPanel_Tab2.ResumeLayout(false);
            TableLayoutPanel_Tab1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public override void RefreshTemplate()
        {
        }

        private void FillAnnualGrid()
        {
            if (BackTestReport_Weekly.ႨႳ<object>(a, 492, 'Ƥ'))
            {
                return;
            }
            BackTestReport_AGGREGATE_SingleNewMeasure.ႰႥ(461, 471);
            foreach (AnnualAnalysisMarketToMarket item in a)
            {
                string percGain;
                if (BackTestReport_Summary_Piramiding.ႠႼ(item.PercGain, 'ģ', 321))
                {
                    percGain = DoubleToStringNaNSymbol.NA.ToString();
                }
                else
                {
                    percGain = global::ႷႷ.ႼႥ.DoubleToString(BackTestReport_Monthly.ႭႤ(item.PercGain, 'ȷ', 'ɑ'), Informative.Ⴈ(6, 1284034453, null), DoubleToStringNaNSymbol.NA);
                }

                GridRow row = new GridRow(new object[]
                {
                    MyNTreeNode_AGGREGATE.Ⴓ<string>(global::ႷႷ.ႼႷ.GetPeriod<AnnualAnalysisMarketToMarket>(item, 385, 'Ǟ'), 'Ή', 947),
                    global::ႷႷ.ႼႥ.DoubleToString(FORM_AggregateChart_CHARTS_Settings.GetNetProfit<AnnualAnalysisMarketToMarket>(item, 252, 140), Informative.Ⴈ(6, 1284034453, null), DoubleToStringNaNSymbol.NA),
                    percGain,
                    global::ႷႷ.ႼႥ.DoubleToString(MyNTreeNode_RootAggregate.GetProfictFactor<AnnualAnalysisMarketToMarket>(item, 134, 147), Informative.Ⴈ(0, 1284034451, null), DoubleToStringNaNSymbol.NA),
                    (int)Tools.ႨႥ(MyNTreeNode_Signal.Ⴐ<AnnualAnalysisMarketToMarket>(item, 'Ǟ', 442), 'χ', 982),
                    global::ႷႷ.ႼႥ.DoubleToString(MyNTreeNode_Signal.Ⴐ<AnnualAnalysisMarketToMarket>(item, '̮', 843), Informative.Ⴈ(0, 1284034451, null), DoubleToStringNaNSymbol.NA)
                });
                BackTestReport_ChartDotNet_SingleNewMeasure.TagPerPoints.Ⴓ<GridElement, object>(row, item, 893, '̽');
                SuperGrid_Tab1.PrimaryGrid.Rows.Add(row);

                if (BackTestReport_Summary_Piramiding.ႠႼ(item.PercGain, 'Ũ', 266))
                {
                    row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985415, 5).ToLower()].EditorType = typeof(GridLabelXEditControl);
                }
                else
                {
                    row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985413, 7).ToLower()].EditorType = typeof(GridProgressBarXEditControl);
                    row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985408, 2).ToLower()].Value = global::ႷႷ.ႼႭ.Ⴐ<object>(row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985411, 1).ToLower()].Value, 578, 629);
                    GridProgressBarXEditControl gainBar = (GridProgressBarXEditControl)row.Cells[BackTestReportBase_Aggregate.Ⴓ(null, 286985413, 7).ToLower()].RenderControl;
                    decimal gain = new decimal(item.PercGain);
                    gainBar.Text = string.Concat(gain.ToString(Informative.Ⴈ(8, 1284034459, null)), global::ႷႷ.ႼႠ.Ⴀ(1376381639, 8, typeof(BackTestReport_AGGREGATE_GANTT.v)));
                    gainBar.TextVisible = true;
                }

                if (BackTestReport_Summary_Piramiding.ႠႼ(MyNTreeNode_Signal.Ⴐ<AnnualAnalysisMarketToMarket>(item, '±', 212), 'Ǜ', 441))
                {
                    row.Cells[Informative.Ⴈ(5, 1284034449, null).ToLower()].EditorType = typeof(GridLabelXEditControl);
                }
                else
                {
                    row.Cells[Informative.Ⴈ(7, 1284034451, null).ToLower()].EditorType = typeof(GridProgressBarXEditControl);
                    row.Cells[Informative.Ⴈ(7, 1284034451, null).ToLower()].Value = global::Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(row.Cells[Informative.Ⴈ(8, 1284034460, null).ToLower()].Value);
                    GridProgressBarXEditControl profitableBar = (GridProgressBarXEditControl)row.Cells[Informative.Ⴈ(8, 1284034460, null).ToLower()].RenderControl;
                    decimal percProfitable = new decimal(item.PercProfitable);
                    profitableBar.Text = string.Concat(percProfitable.ToString(Informative.Ⴈ(2, 1284034449, null)), global::ႷႷ.ႼႠ.Ⴀ(1376381645, 2, typeof(beeAnalyzer.My.Resources.Images)));
                    profitableBar.TextVisible = true;
                }

                string netProfit;
                if (item.NetProfit >= 0d)
                {
                    netProfit = string.Concat(BackTestReportBase_Aggregate.Ⴓ(null, 286985349, 5).ToString(), item.NetProfit.ToString(Informative.Ⴈ(0, 1284034451, null)));
                }
                else
                {
                    netProfit = item.NetProfit.ToString(Informative.Ⴈ(4, 1284034455, null));
                }
                row.Cells[Informative.Ⴈ(7, 1284034434, null).ToLower()].Value = netProfit;
                row.Cells[Informative.Ⴈ(7, 1284034434, null).ToLower()].CellStyles.Default.TextColor = Tools.GetColorByValue(item.NetProfit, System.Drawing.Color.Empty);
            }
        }

        private void SetupColumns(GridPanel panel)
        {
            MyPropertygridForm.Ⴍ<GridPanel>(panel, false, 668, 659);
            BackTestReport_Trades.TagPerCell.Ⴅ<GridPanel>(panel, true, 'ǥ', 489);
            global::ႷႷ.ႼႠ.Ⴜ<GridPanel>(panel, true, '\u0083', '¼');
            global::ႷႷ.ႼႠ.Ⴜ<GridPanel>(panel, true, '\u0008', 'H');

            GridColumn column1 = new GridColumn();
            GridColumn column2 = new GridColumn();
            GridColumn column3 = new GridColumn();
            GridColumn column4 = new GridColumn();
            GridColumn column5 = new GridColumn();
            GridColumn column6 = new GridColumn();

            column1.HeaderText = Informative.Ⴈ(2, 1284034547, null);
            column1.Name = Informative.Ⴈ(8, 1284034553, null).ToLower();
            column1.Width = 70;
            column1.EditorType = typeof(GridLabelXEditControl);
            column1.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            column2.HeaderText = BackTestReport_Summary.ႳႳ(5, 1568489487, typeof(BackTestReport_AGGREGATE_ChartDotNet_Equity.TagPerLegendAggregateChart.TipoDiAzione));
            column2.Name = Informative.Ⴈ(0, 1284034437, null).ToLower();
            column2.Width = 100;
            column2.EditorType = typeof(GridLabelXEditControl);
            column2.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            column2.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            column3.HeaderText = BackTestReportBase_Aggregate.Ⴓ(null, 286985421, 2);
            column3.Name = BackTestReportBase_Aggregate.Ⴓ(null, 286985414, 4).ToLower();
            column3.Width = 70;
            column3.EditorType = typeof(GridProgressBarXEditControl);
            column3.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            column3.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            column4.HeaderText = global::ႷႷ.ႼႠ.Ⴀ(1376381635, 8, typeof(BackTestReport_ChartDotNet_SingleNewMeasure));
            column4.Name = global::ႷႷ.ႼႠ.Ⴀ(1376381497, 2, typeof(BackTestReport_ChartDotNet.ႣႷႨႭ)).ToLower();
            column4.Width = 70;
            column4.EditorType = typeof(GridLabelXEditControl);
            column4.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            column4.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            column5.HeaderText = Informative.Ⴈ(0, 1284034542, null);
            column5.Name = Informative.Ⴈ(7, 1284034531, null).ToLower();
            column5.Width = 60;
            column5.EditorType = typeof(GridLabelXEditControl);
            column5.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
            column5.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            column6.HeaderText = BackTestReport_Summary.ႳႷ(531607830, 2, 4L);
            column6.Name = Informative.Ⴈ(3, 1284034455, null).ToLower();
            column6.Width = 90;
            column6.EditorType = typeof(GridProgressBarXEditControl);
            column6.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            column6.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            panel.Columns.Add(column1);
            panel.Columns.Add(column2);
            panel.Columns.Add(column3);
            panel.Columns.Add(column4);
            panel.Columns.Add(column5);
            panel.Columns.Add(column6);
        }

        private void SetupScrollBars(MySuperGrid grid)
        {
            grid.HScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
            grid.VScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
        }

        private void ApplyGridStyle(MySuperGrid grid, GridPanel panel)
        {
            grid.HScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
            grid.VScrollBar.Appearance = eScrollBarAppearance.ApplicationScroll;
            BackTestReport_AGGREGATE_GANTT.TagPerPoints.SetAll<BorderPattern>(global::ႷႷ.ႼႠ.GetBorderPattern<VisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(BackTestReportBase_Signal.Ⴓ<GridPanel>(panel, 313, 341), 15, 74), 'ɧ', 546), DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None, 521, 579);
            panel.GridLines = DevComponents.DotNetBar.SuperGrid.GridLines.Both;
            BackTestReport_Summary_Piramiding.ႷႤ<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, 'Z', 125), 478, 411), DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None, 'Ϗ', 950);
            BackTestReport_AGGREGATE_SingleNewMeasure.TagPerPoints.SetVerticalLinePattern<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, 'ǡ', 454), 363, 302), DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None, 754, 727);
            MyCommand.SetHeaderHLinePattern<GridPanelVisualStyle>(TagPerLegendChart.GetGridPanelStyle<DefaultVisualStyles>(global::ႷႷ.ႼႭ.GetDefaultVisualStyles<SuperGridControl>(grid, 'ȯ', 520), 888, 829), DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None, 530, 573);
            panel.RowHeaderWidth = 40;
            panel.RowHeaderIndexOffset = 1;
            panel.ColumnHeader.RowHeight = 21;
            foreach (GridColumn column in panel.Columns)
            {
                column.CellStyles.Default.Font = new System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608182, 4, 1L), 9f, System.Drawing.FontStyle.Regular);
                column.HeaderStyles.Default.Font = new System.Drawing.Font(BackTestReport_Summary.ႳႷ(531608180, 6, 3L), 9f, System.Drawing.FontStyle.Regular);
            }
        }

        // Controls
        internal virtual MyNRichTextLabel Label_Tab1
        {
            get
            {
                return _Label_Tab1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label_Tab1 = value;
            }
        }

        internal virtual MyNRichTextLabel Label_Tab2
        {
            get
            {
                return _Label_Tab2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label_Tab2 = value;
            }
        }

        internal virtual System.Windows.Forms.Button Button1
        {
            get
            {
                return _Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Button1 = value;
            }
        }

        internal virtual BindingSource BindingSource1
        {
            get
            {
                return _BindingSource1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _BindingSource1 = value;
            }
        }

        internal virtual BindingSource BindingSource2
        {
            get
            {
                return _BindingSource2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _BindingSource2 = value;
            }
        }

        internal virtual MySuperGrid SuperGrid_Tab2
        {
            get
            {
                return _SuperGrid_Tab2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperGrid_Tab2 = value;
            }
        }

        internal virtual MySuperGrid SuperGrid_Tab1
        {
            get
            {
                return _SuperGrid_Tab1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperGrid_Tab1 = value;
            }
        }

        internal virtual SuperTabControl SuperTabControl_Main
        {
            get
            {
                return _SuperTabControl_Main;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabControl_Main = value;
            }
        }

        internal virtual SuperTabControlPanel SuperTabControlPanel_Tab1
        {
            get
            {
                return _SuperTabControlPanel_Tab1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabControlPanel_Tab1 = value;
            }
        }

        internal virtual PanelEx PanelEx_Tab1
        {
            get
            {
                return _PanelEx_Tab1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PanelEx_Tab1 = value;
            }
        }

        internal virtual beeUI.beeTableLayoutPanel TableLayoutPanel_Tab1
        {
            get
            {
                return _TableLayoutPanel_Tab1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel_Tab1 = value;
            }
        }

        internal virtual SuperTabItem SuperTabItem_Tab1
        {
            get
            {
                return _SuperTabItem_Tab1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabItem_Tab1 = value;
            }
        }

        internal virtual SuperTabControlPanel SuperTabControlPanel_Tab2
        {
            get
            {
                return _SuperTabControlPanel_Tab2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabControlPanel_Tab2 = value;
            }
        }

        internal virtual PanelEx PanelEx_Tab2
        {
            get
            {
                return _PanelEx_Tab2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PanelEx_Tab2 = value;
            }
        }

        internal virtual beeUI.beeTableLayoutPanel TableLayoutPanel_Tab2
        {
            get
            {
                return _TableLayoutPanel_Tab2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel_Tab2 = value;
            }
        }

        internal virtual SuperTabItem SuperTabItem_Tab2
        {
            get
            {
                return _SuperTabItem_Tab2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabItem_Tab2 = value;
            }
        }
    }
}
