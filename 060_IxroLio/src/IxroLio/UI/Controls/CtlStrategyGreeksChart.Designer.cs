namespace IxroLio.UI.Controls
{
    using System.Drawing;
    using System.Windows.Forms.DataVisualization.Charting;
    using global::App.OptionStrategyEditors;

    partial class CtlStrategyGreeksChart
    {
        private void InitializeChartControls()
        {
            df._Components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            StripLine stripLine1 = new StripLine();
            StripLine stripLine2 = new StripLine();
            ChartArea chartArea2 = new ChartArea();
            StripLine stripLine3 = new StripLine();
            Legend legend1 = new Legend();
            Series     series1 = new Series();
            Series     series2 = new Series();
            Series     series3 = new Series();
            Series     series4 = new Series();
            Series     series5 = new Series();
            Series     series6 = new Series();
            Series     series7 = new Series();
            Series     series8 = new Series();
            Title      title1 = new Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlStrategyGreeksChart));
            chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            chartContextMenu = new System.Windows.Forms.ContextMenuStrip(df._Components);
            df._editItem = new System.Windows.Forms.ToolStripMenuItem();
            df.Ⴈ = new System.Windows.Forms.ToolStripSeparator();
            df.Ⴀ = new System.Windows.Forms.ToolStripMenuItem();
            contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            df.Ⴍ = new System.Windows.Forms.ToolTip(df._Components);
            saveDialog = new System.Windows.Forms.SaveFileDialog();
            df.Ⴃ = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            df.Ⴅ = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)chart).BeginInit();
            chartContextMenu.SuspendLayout();
            df.Ⴅ.SuspendLayout();
            SuspendLayout();
            // 
            // chart
            // 
            chart.BackColor = Color.FromArgb(40, 40, 40);
            chart.BackGradientStyle = GradientStyle.TopBottom;
            chart.BackSecondaryColor = Color.FromArgb(26, 26, 26);
            chartArea1.AlignmentOrientation = AreaAlignmentOrientations.Horizontal;
            chartArea1.AlignmentStyle = AreaAlignmentStyles.PlotPosition;
            chartArea1.AlignWithChartArea = CtlPortfolioHistoryDataChart.DecodeString(8, 6, 1119915457, 6);
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(18, 25, 1119915465, 7), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisX.LabelStyle.ForeColor = AbstractPartControl.Ⴅ(681, 722);
            chartArea1.AxisX.LabelStyle.IsStaggered = true;
            chartArea1.AxisX.LineColor = DividendsEditor.ChooseColor('ǽ', 433);
            chartArea1.AxisX.MajorGrid.LineColor = DividendsEditor.ChooseColor('Ā', 334);
            chartArea1.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisX.MajorTickMark.LineColor = AbstractPartControl.Ⴅ(269, 374);
            chartArea1.AxisX.TitleFont = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(25, 31, 1119915469, 3), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisX.TitleForeColor = AbstractPartControl.Ⴅ(467, 424);
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(12, 7, 1119915464, 6), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisY.LabelStyle.ForeColor = AbstractPartControl.Ⴅ(344, 291);
            chartArea1.AxisY.LineColor = AbstractPartControl.Ⴅ(45, 86);
            chartArea1.AxisY.MajorGrid.LineColor = DividendsEditor.ChooseColor('Ǎ', 387);
            chartArea1.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY.MajorTickMark.LineColor = AbstractPartControl.Ⴅ(789, 878);
            stripLine1.BackColor = AbstractPartControl.Ⴅ(487, 412);
            stripLine1.BorderColor = AbstractPartControl.Ⴅ(593, 554);
            chartArea1.AxisY.StripLines.Add(stripLine1);
            chartArea1.AxisY2.IsLabelAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(29, 16, 1119915462, 8), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea1.AxisY2.LabelStyle.ForeColor = AbstractPartControl.Ⴅ(38, 93);
            chartArea1.AxisY2.LineColor = AbstractPartControl.Ⴅ(83, 40);
            chartArea1.AxisY2.MajorGrid.LineColor = DividendsEditor.ChooseColor('Σ', 1005);
            chartArea1.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea1.AxisY2.MajorTickMark.LineColor = AbstractPartControl.Ⴅ(351, 292);
            stripLine2.BackColor = AbstractPartControl.Ⴅ(168, 211);
            stripLine2.BorderColor = AbstractPartControl.Ⴅ(261, 382);
            chartArea1.AxisY2.StripLines.Add(stripLine2);
            chartArea1.BackColor = DividendsEditor.ChooseColor('ţ', 303);
            chartArea1.BackGradientStyle = GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = DividendsEditor.ChooseColor('Ĩ', 356);
            chartArea1.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285569, typeof(IxroLio.UI.Controls.Parts.CtlStrategyMixedLegs.LegColorState), null, 7);
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 86F;
            chartArea1.Position.Width = 71F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 11F;
            chartArea2.AlignmentOrientation = AreaAlignmentOrientations.Horizontal;
            chartArea2.AlignmentStyle = AreaAlignmentStyles.PlotPosition;
            chartArea2.AlignWithChartArea = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285569, typeof(IxroLio.UI.Forms.Security_Editors.frmEditDividends.a), null, 7);
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.LabelStyle.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(12, 26, 1119915469, 3), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            chartArea2.AxisX.LabelStyle.ForeColor = AbstractPartControl.Ⴅ(386, 505);
            chartArea2.AxisX.LineColor = DividendsEditor.ChooseColor('\u000C', 64);
            chartArea2.AxisX.MajorGrid.LineColor = DividendsEditor.ChooseColor('ƈ', 454);
            chartArea2.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea2.AxisX.MajorTickMark.LineColor = AbstractPartControl.Ⴅ(351, 292);
            chartArea2.AxisY.IsLabelAutoFit = false;
            chartArea2.AxisY.LabelStyle.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(29, 11, 1119915471, 1), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            chartArea2.AxisY.LabelStyle.ForeColor = AbstractPartControl.Ⴅ(159, 228);
            chartArea2.AxisY.LineColor = AbstractPartControl.Ⴅ(643, 760);
            chartArea2.AxisY.MajorGrid.LineColor = DividendsEditor.ChooseColor('Ϯ', 928);
            chartArea2.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea2.AxisY.MajorTickMark.LineColor = AbstractPartControl.Ⴅ(1016, 899);
            stripLine3.BackColor = AbstractPartControl.Ⴅ(295, 348);
            stripLine3.BorderColor = AbstractPartControl.Ⴅ(886, 781);
            chartArea2.AxisY2.StripLines.Add(stripLine3);
            chartArea2.BackColor = DividendsEditor.ChooseColor('\0', 76);
            chartArea2.BackGradientStyle = GradientStyle.TopBottom;
            chartArea2.BackSecondaryColor = DividendsEditor.ChooseColor('\u0345', 777);
            chartArea2.Name = CtlPortfolioHistoryDataChart.DecodeString(14, 7, 1119915462, 1);
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 86F;
            chartArea2.Position.Width = 20F;
            chartArea2.Position.X = 77F;
            chartArea2.Position.Y = 11F;
            chart.ChartAreas.Add(chartArea1);
            chart.ChartAreas.Add(chartArea2);
            chart.ContextMenuStrip = chartContextMenu;
            resources.ApplyResources(chart, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285984, typeof(CtlDailyRealizedGeneric.RealizedColumn), null, 7));
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = DividendsEditor.ChooseColor('ɸ', 564);
            legend1.Docking = Docking.Top;
            legend1.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(22, 2, 1119915462, 8), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            legend1.ForeColor = AbstractPartControl.Ⴅ(661, 750);
            legend1.IsTextAutoFit = false;
            legend1.Name = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684714, 3);
            chart.Legends.Add(legend1);
            chart.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285999, typeof(CtlStrategyGreeksChart.SecurityLabelFormatter), null, 8);
            series1.BorderColor = UnderlyingEditorControl.GetStatusColor(24, 65);
            series1.ChartArea = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285573, typeof(Global), null, 3);
            series1.Color = System.Drawing.Color.FromArgb(196, 152, 251, 152);
            series1.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(28, 7, 1119915462, 8), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series1.IsValueShownAsLabel = true;
            series1.LabelAngle = -90;
            series1.LabelForeColor = AbstractPartControl.Ⴅ(620, 535);
            series1.LabelFormat = CtlPortfolioHistoryDataChart.DecodeString(8, 7, 1119915176, 6);
            series1.Legend = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684718, 7);
            series1.Name = CtlPortfolioHistoryDataChart.DecodeString(28, 21, 1119915507, 5);
            series2.BorderColor = IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.ႤႤ(567, 'ɾ');
            series2.ChartArea = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285570, typeof(CtlChainPreview.ColumnKey), null, 4);
            series2.Color = System.Drawing.Color.FromArgb(196, 135, 206, 250);
            series2.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(21, 13, 1119915464, 6), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series2.IsValueShownAsLabel = true;
            series2.LabelAngle = -90;
            series2.LabelForeColor = AbstractPartControl.Ⴅ(425, 466);
            series2.LabelFormat = CtlPortfolioHistoryDataChart.DecodeString(8, 29, 1119915174, 8);
            series2.Legend = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684712, 1);
            series2.Name = CtlDailyRealizedGeneric.DecodeString(2, null, null, 823595963);
            series3.BorderColor = Color.FromArgb(152, 152, 251);
            series3.ChartArea = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285570, typeof(IxroLio.UI.Forms.Securities.frmSelectFutures.ႰႥႥႷ), null, 4);
            series3.Color = System.Drawing.Color.FromArgb(196, 152, 152, 251);
            series3.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(6, 31, 1119915469, 3), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series3.IsValueShownAsLabel = true;
            series3.LabelAngle = -90;
            series3.LabelForeColor = AbstractPartControl.Ⴅ(798, 869);
            series3.LabelFormat = CtlPortfolioHistoryDataChart.DecodeString(25, 21, 1119915180, 2);
            series3.Legend = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684712, 1);
            series3.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285581, typeof(AbstractPartControl), null, 5);
            series4.BorderColor = Color.FromArgb(251, 251, 152);
            series4.ChartArea = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285571, typeof(UnderlyingDetailsPanel), null, 5);
            series4.Color = System.Drawing.Color.FromArgb(196, 251, 251, 152);
            series4.Enabled = false;
            series4.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(28, 11, 1119915465, 7), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series4.IsValueShownAsLabel = true;
            series4.LabelAngle = -90;
            series4.LabelForeColor = AbstractPartControl.Ⴅ(966, 957);
            series4.LabelFormat = CtlPortfolioHistoryDataChart.DecodeString(20, 17, 1119915183, 1);
            series4.Legend = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684705, 8);
            series4.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246399, 11L, 4, 0);
            series5.BorderColor = UnderlyingEditorControl.GetStatusColor(674, 763);
            series5.ChartArea = CtlPortfolioHistoryDataChart.DecodeString(23, 5, 1119915457, 6);
            series5.Color = System.Drawing.Color.FromArgb(196, 152, 251, 152);
            series5.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(7, 9, 1119915470, 0), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series5.IsValueShownAsLabel = true;
            series5.IsVisibleInLegend = false;
            series5.LabelAngle = -90;
            series5.LabelForeColor = Color.White;
            series5.LabelFormat = CtlPortfolioHistoryDataChart.DecodeString(2, 0, 1119915183, 1);
            series5.Legend = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684719, 6);
            series5.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246393, 8L, 8, 0);
            series5.YAxisType = AxisType.Secondary;
            series6.BorderColor = Color.LightSkyBlue;
            series6.ChartArea = CtlPortfolioHistoryDataChart.DecodeString(0, 24, 1119915459, 4);
            series6.Color = System.Drawing.Color.FromArgb(196, 135, 206, 250);
            series6.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(14, 4, 1119915470, 0), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series6.IsValueShownAsLabel = true;
            series6.IsVisibleInLegend = false;
            series6.LabelAngle = -90;
            series6.LabelForeColor = Color.White;
            series6.LabelFormat = CtlPortfolioHistoryDataChart.DecodeString(9, 21, 1119915178, 4);
            series6.Legend = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684718, 7);
            series6.Name = CtlPortfolioHistoryDataChart.DecodeString(26, 25, 1119915481, 1);
            series6.YAxisType = AxisType.Secondary;
            series7.BorderColor = Color.FromArgb(152, 152, 251);
            series7.ChartArea = CtlPortfolioHistoryDataChart.DecodeString(21, 19, 1119915463, 0);
            series7.Color = System.Drawing.Color.FromArgb(196, 152, 152, 251);
            series7.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(6, 5, 1119915469, 3), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series7.IsValueShownAsLabel = true;
            series7.IsVisibleInLegend = false;
            series7.LabelAngle = -90;
            series7.LabelForeColor = Color.White;
            series7.LabelFormat = CtlPortfolioHistoryDataChart.DecodeString(3, 18, 1119915177, 7);
            series7.Legend = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684717, 4);
            series7.Name = CtlPortfolioHistoryDataChart.DecodeString(7, 17, 1119915309, 7);
            series7.YAxisType = AxisType.Secondary;
            series8.BorderColor = Color.FromArgb(251, 251, 152);
            series8.ChartArea = CtlPortfolioHistoryDataChart.DecodeString(31, 16, 1119915460, 3);
            series8.Color = System.Drawing.Color.FromArgb(196, 251, 251, 152);
            series8.Enabled = false;
            series8.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(29, 14, 1119915470, 0), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            series8.IsValueShownAsLabel = true;
            series8.IsVisibleInLegend = false;
            series8.LabelAngle = -90;
            series8.LabelForeColor = Color.White;
            series8.LabelFormat = CtlPortfolioHistoryDataChart.DecodeString(11, 26, 1119915181, 3);
            series8.Legend = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684712, 1);
            series8.Name = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285595, typeof(IxroLio.UI.Forms.Portfolio.frmPortfolioHistoryDataEditor), null, 8);
            series8.YAxisType = AxisType.Secondary;
            chart.Series.Add(series1);
            chart.Series.Add(series2);
            chart.Series.Add(series3);
            chart.Series.Add(series4);
            chart.Series.Add(series5);
            chart.Series.Add(series6);
            chart.Series.Add(series7);
            chart.Series.Add(series8);
            title1.Alignment = ContentAlignment.BottomLeft;
            title1.DockedToChartArea = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285570, typeof(IxroLio.UI.Controls.Parts.CtlStrategyTrades), null, 4);
            title1.Docking = Docking.Bottom;
            title1.Font = new System.Drawing.Font(CtlPortfolioHistoryDataChart.DecodeString(31, 3, 1119915468, 2), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            title1.ForeColor = Color.White;
            title1.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246339, 0L, 3, 8);
            title1.Text = UnderlyingEditor.LookupText(null, 351886696, 3, null);
            chart.Titles.Add(title1);
            // 
            // chartContextMenu
            // 
            chartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            df._editItem,
            df.Ⴈ,
            df.Ⴀ,
            contextMenuItem});
            chartContextMenu.Name = CtlDailyRealizedGeneric.DecodeString(2, null, null, 823595655);
            resources.ApplyResources(chartContextMenu, CtlDailyRealizedGeneric.DecodeString(4, null, null, 823595649));
            chartContextMenu.Opening += new System.ComponentModel.CancelEventHandler(chartMenuStrip_Opening);
            // 
            // df.Ⴗ
            // 
            df._editItem.Name = CtlDailyRealizedGeneric.DecodeString(4, null, null, 823595870);
            resources.ApplyResources(df._editItem, CtlPortfolioHistoryDataChart.DecodeString(17, 28, 1119915322, 5));
            df._editItem.Click += new System.EventHandler(ATool_Save_image_Click);
            // 
            // df.Ⴈ
            // 
            df.Ⴈ.Name = CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595750);
            resources.ApplyResources(df.Ⴈ, UnderlyingEditor.LookupText(null, 351886678, 3, null));
            // 
            // df.Ⴀ
            // 
            df.Ⴀ.Name = CtlPortfolioHistoryDataChart.DecodeString(18, 30, 1119915312, 8);
            resources.ApplyResources(df.Ⴀ, UnderlyingEditor.LookupText(null, 351886680, 6, null));
            df.Ⴀ.Click += new System.EventHandler(savedImage_Click);
            // 
            // contextMenuItem
            // 
            contextMenuItem.Name = UnderlyingEditor.LookupText(null, 351886661, 7, null);
            resources.ApplyResources(contextMenuItem, IxroLio.UI.Forms.Securities.frmUnderlyingInfo.ႠႤ(1690285889, typeof(SymbolSelectionPanel), null, 6));
            contextMenuItem.Click += new System.EventHandler(printGreeksControlToolStripMenuItem_Click);
            // 
            // saveDialog
            // 
            saveDialog.DefaultExt = IxroLio.UI.Resources.CtlFuturesTermStructure.Ⴓ(null, 1909684689, 6);
            resources.ApplyResources(saveDialog, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246343, 14L, 10, 5));
            saveDialog.SupportMultiDottedExtensions = true;
            // 
            // df.Ⴃ
            // 
            resources.ApplyResources(df.Ⴃ, IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246361, 6L, 3, 4));
            df.Ⴃ.LargeChange = 10D;
            df.Ⴃ.Maximum = 100D;
            df.Ⴃ.Minimum = 0D;
            df.Ⴃ.Name = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.Ⴈ(2031246361, 11L, 13, 4);
            df.Ⴃ.Range = (Nevron.GraphicsCore.NRange1DD)resources.GetObject(CtlPortfolioHistoryDataChart.DecodeString(7, 16, 1119915279, 6));
            df.Ⴃ.SmallChange = 1D;
            df.Ⴃ.Value = 0D;
            df.Ⴃ.RangeChanged += new Nevron.UI.WinForm.Controls.RangeSliderEventHandler(OnRangeSliderChanged);
            // 
            // df.Ⴅ
            // 
            df.Ⴅ.CanvasColor = Color.Empty;
            df.Ⴅ.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            df.Ⴅ.Controls.Add(chart);
            df.Ⴅ.Controls.Add(df.Ⴃ);
            df.Ⴅ.DisabledBackColor = Color.Empty;
            resources.ApplyResources(df.Ⴅ, UnderlyingEditor.LookupText(null, 351886771, 1, null));
            df.Ⴅ.Name = UnderlyingEditor.LookupText(null, 351886774, 4, null);
            df.Ⴅ.Style.Alignment = System.Drawing.StringAlignment.Center;
            df.Ⴅ.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            df.Ⴅ.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            df.Ⴅ.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            df.Ⴅ.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            df.Ⴅ.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            df.Ⴅ.Style.GradientAngle = 90;
            // 
            // CtlStrategyGreeksChart
            // 
            resources.ApplyResources(this, CtlPortfolioHistoryDataChart.DecodeString(24, 1, 1119915158, 4));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(df.Ⴅ);
            Name = UnderlyingEditor.LookupText(null, 351886774, 1, null);
            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            chartContextMenu.ResumeLayout(false);
            df.Ⴅ.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
