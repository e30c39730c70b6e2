using System;
using System.Windows.Forms;

namespace IxroLio.Volatility.Controls.Comparison
{
	partial class CtlHistoricalImpliedComparison
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern1 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
			DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness1 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
			DevComponents.DotNetBar.SuperGrid.Style.Padding padding1 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
			DevComponents.DotNetBar.SuperGrid.Style.Padding padding2 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
			DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern2 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
			DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness2 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
			DevComponents.DotNetBar.SuperGrid.Style.Padding padding3 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
			DevComponents.DotNetBar.SuperGrid.Style.Padding padding4 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
			DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern3 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
			DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness3 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
			DevComponents.DotNetBar.SuperGrid.Style.Padding padding5 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
			DevComponents.DotNetBar.SuperGrid.Style.Padding padding6 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
			DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern4 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
			DevComponents.DotNetBar.SuperGrid.Style.Thickness thickness4 = new DevComponents.DotNetBar.SuperGrid.Style.Thickness();
			DevComponents.DotNetBar.SuperGrid.Style.Padding padding7 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
			DevComponents.DotNetBar.SuperGrid.Style.Padding padding8 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
			DevComponents.DotNetBar.SuperGrid.Style.BorderPattern borderPattern5 = new DevComponents.DotNetBar.SuperGrid.Style.BorderPattern();
			DevComponents.DotNetBar.SuperGrid.Style.Background background1 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
			DevComponents.DotNetBar.SuperGrid.Style.Background background2 = new DevComponents.DotNetBar.SuperGrid.Style.Background();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlHistoricalImpliedComparison));
			DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle1 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
			DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle2 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
			DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle3 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
			DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle4 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
			DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle5 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
			DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle baseTreeButtonVisualStyle6 = new DevComponents.DotNetBar.SuperGrid.Style.BaseTreeButtonVisualStyle();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine1 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine2 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine3 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.StripLine stripLine4 = new System.Windows.Forms.DataVisualization.Charting.StripLine();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
			System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();

			this.superGrid = new beeUI.beeSuperGrid();
			this.splitter = new DevComponents.DotNetBar.ExpandableSplitter();
			this.view.ChartView = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.view.ExportItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.view.IconBox = new System.Windows.Forms.PictureBox();
			this.view.PanelHost = new DevComponents.DotNetBar.PanelEx();
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.view.StatusLabel = new System.Windows.Forms.Label();
			this.view.ActionButton = new DevComponents.DotNetBar.ButtonX();
			this.view.ProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
			this.chartHost = new System.Windows.Forms.Panel();
			this.leftPanel = new DevComponents.DotNetBar.PanelEx();
			this.headerPanel = new DevComponents.DotNetBar.PanelEx();
			this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
			this.layoutPanel2 = new beeUI.beeTableLayoutPanel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.view.ImageBox = new System.Windows.Forms.PictureBox();
			this.view.ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.view.ContextItem = new System.Windows.Forms.ToolStripMenuItem();
			this.uiTimer = new System.Windows.Forms.Timer(this.components);
			this.view.StyleAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
			((System.ComponentModel.ISupportInitialize)(this.view.ChartView)).BeginInit();
			this.gridContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.view.IconBox)).BeginInit();
			this.view.PanelHost.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.chartHost.SuspendLayout();
			this.leftPanel.SuspendLayout();
			this.headerPanel.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.layoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.view.ImageBox)).BeginInit();
			this.view.ContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// superGrid
			// 
			this.superGrid.BackColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ţ', 323);
			borderPattern1.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern1.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern1.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern1.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			this.superGrid.DefaultVisualStyles.CellStyles.Default.BorderPattern = borderPattern1;
			thickness1.Bottom = 1;
			thickness1.Left = 1;
			thickness1.Right = 1;
			thickness1.Top = 1;
			this.superGrid.DefaultVisualStyles.CellStyles.Default.BorderThickness = thickness1;
			this.superGrid.DefaultVisualStyles.CellStyles.Default.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673226), 9F);
			padding1.Bottom = 2;
			padding1.Left = 2;
			padding1.Right = 2;
			padding1.Top = 2;
			this.superGrid.DefaultVisualStyles.CellStyles.Default.ImagePadding = padding1;
			padding2.Left = 2;
			padding2.Right = 2;
			this.superGrid.DefaultVisualStyles.CellStyles.Default.Padding = padding2;
			this.superGrid.DefaultVisualStyles.CellStyles.Default.TextColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('̩', 776);
			borderPattern2.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern2.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern2.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern2.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.BorderPattern = borderPattern2;
			thickness2.Bottom = 1;
			thickness2.Left = 1;
			thickness2.Right = 1;
			thickness2.Top = 1;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.BorderThickness = thickness2;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673225), 9F);
			padding3.Bottom = 2;
			padding3.Left = 2;
			padding3.Right = 2;
			padding3.Top = 2;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.ImagePadding = padding3;
			padding4.Left = 2;
			padding4.Right = 2;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.Padding = padding4;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnly.TextColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Α', 944);
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlyMouseOver.TextColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ɏ', 623);
			borderPattern3.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern3.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern3.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern3.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderPattern = borderPattern3;
			thickness3.Bottom = 1;
			thickness3.Left = 1;
			thickness3.Right = 1;
			thickness3.Top = 1;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = thickness3;
			padding5.Bottom = 2;
			padding5.Left = 2;
			padding5.Right = 2;
			padding5.Top = 2;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.ImagePadding = padding5;
			padding6.Left = 2;
			padding6.Right = 2;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Padding = padding6;
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.TextColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ʄ', 677);
			this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.TextColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ƃ', 418);
			borderPattern4.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern4.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern4.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			borderPattern4.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
			this.superGrid.DefaultVisualStyles.CellStyles.Selected.BorderPattern = borderPattern4;
			thickness4.Bottom = 1;
			thickness4.Left = 1;
			thickness4.Right = 1;
			thickness4.Top = 1;
			this.superGrid.DefaultVisualStyles.CellStyles.Selected.BorderThickness = thickness4;
			padding7.Bottom = 2;
			padding7.Left = 2;
			padding7.Right = 2;
			padding7.Top = 2;
			this.superGrid.DefaultVisualStyles.CellStyles.Selected.ImagePadding = padding7;
			padding8.Left = 2;
			padding8.Right = 2;
			this.superGrid.DefaultVisualStyles.CellStyles.Selected.Padding = padding8;
			this.superGrid.DefaultVisualStyles.ColumnHeaderStyles.Default.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673225), 9F);
			this.superGrid.DefaultVisualStyles.FooterStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
			this.superGrid.DefaultVisualStyles.FooterStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
			this.superGrid.DefaultVisualStyles.FooterStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
			this.superGrid.DefaultVisualStyles.FooterStyles.Default.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673225), 9F);
			borderPattern5.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
			borderPattern5.Left = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
			borderPattern5.Right = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
			borderPattern5.Top = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
			this.superGrid.DefaultVisualStyles.GridPanelStyle.BorderPattern = borderPattern5;
			this.superGrid.DefaultVisualStyles.GridPanelStyle.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673225), 9F);
			IxroLio.Volatility.Resources.CtlSkewness.SetHeaderLinePattern(this.superGrid.DefaultVisualStyles.GridPanelStyle, DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid, 'ɻ', 554);
			IxroLio.Volatility.Properties.Resources.SetLinePattern(this.superGrid.DefaultVisualStyles.GridPanelStyle, DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid, 665, 'ʄ');
			this.superGrid.DefaultVisualStyles.GridPanelStyle.TreeLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Dot;
			IxroLio.Volatility.Properties.Resources.SetLinePattern(this.superGrid.DefaultVisualStyles.GridPanelStyle, DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid, 729, 'ˇ');
			background1.Color1 = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ȋ', 554);
			background1.Color2 = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('6', 22);
			this.superGrid.DefaultVisualStyles.GroupByStyles.Default.Background = background1;
			this.superGrid.DefaultVisualStyles.GroupByStyles.Default.TextColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ŋ', 363);
			this.superGrid.DefaultVisualStyles.GroupByStyles.Default.WatermarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(128)))));
			background2.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			background2.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.superGrid.DefaultVisualStyles.GroupByStyles.MouseOver.Background = background2;
			this.superGrid.DefaultVisualStyles.GroupByStyles.MouseOver.TextColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('e', 68);
			this.superGrid.DefaultVisualStyles.GroupHeaderStyles.Default.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604673227), 9F);
			this.superGrid.DefaultVisualStyles.HeaderStyles.Default.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673226), 9F);
			resources.ApplyResources(this.superGrid, global::StringTable.LookupString(0L, 3, 1668618411, null));
			this.superGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
			this.superGrid.FilterExprColors.SysFunction = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('Ƹ', 402);
			this.superGrid.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ǃ', 482);
			this.superGrid.Name = global::StringTable.LookupString(11L, 3, 1668618411, null);
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureGridBehavior(this.superGrid.PrimaryGrid, false, 783, '̘');
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureGridRows(this.superGrid.PrimaryGrid, true, 917, 'ι');
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureGridRows(this.superGrid.PrimaryGrid, true, 698, 'ʗ');
			this.superGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			this.superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle1, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('τ', 921), 1022, 951);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle1, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 245, 139);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle1, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 204, 179);
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle1, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('č', 336), 43, 97);
			this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle1;
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle2, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ɒ', 527), 802, 875);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle2, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 591, 561);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle2, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 416, 479);
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle2, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ș', 580), 229, 175);
			this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.CircleTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle2;
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle3, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ɇ', 538), 154, 211);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle3, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 166, 216);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle3, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 148, 235);
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle3, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Ρ', 1020), 709, 655);
			this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle3;
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle4, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('¶', 235), 34, 107);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle4, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 862, 800);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle4, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 201, 182);
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle4, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('å', 184), 289, 363);
			this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.SquareTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle4;
			this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TreeLineColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ɩ', 564);
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle5, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ý', 160), 936, 993);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle5, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 681, 727);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle5, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 371, 268);
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle5, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Ā', 349), 669, 727);
			this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TriangleTreeButtonStyle.CollapseButton = baseTreeButtonVisualStyle5;
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle6, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('̘', 837), 123, 50);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle6, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 260, 378);
			global::VolatilityCharts.UiPropertyHelpers.SetHotTreeButtonColor(baseTreeButtonVisualStyle6, System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))), 144, 239);
			global::VolatilityCharts.SerializationExtensions.SetTreeButtonColors(baseTreeButtonVisualStyle6, global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('z', 39), 173, 231);
			this.superGrid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.TriangleTreeButtonStyle.ExpandButton = baseTreeButtonVisualStyle6;
			this.superGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Triangle;
			this.superGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
			this.superGrid.PrimaryGrid.Footer.AllowSelection = false;
			this.superGrid.PrimaryGrid.Footer.RowHeight = 40;
			this.superGrid.PrimaryGrid.Footer.Visible = false;
			this.superGrid.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.Volatility.Properties.Resources.LookupString(2, null, 684263519, typeof(global::VolatilityCharts.ComparisonRunner));
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureGridBehavior(this.superGrid.PrimaryGrid, false, 667, 'ʃ');
			this.superGrid.PrimaryGrid.ReadOnly = true;
			this.superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.superGrid.PrimaryGrid.RowHeaderWidth = 40;
			this.superGrid.PrimaryGrid.ShowCheckBox = false;
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureGridRows(this.superGrid.PrimaryGrid, false, 841, 'ͧ');
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureGridBehavior(this.superGrid.PrimaryGrid, true, 43, '2');
			this.superGrid.PrimaryGrid.ShowTreeButtons = false;
			// 
			// splitter
			// 
			this.splitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.splitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.splitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splitter.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splitter.ForeColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0380', 929);
			this.splitter.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splitter.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.splitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
			this.splitter.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
			this.splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.splitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splitter.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.splitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.splitter.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			resources.ApplyResources(this.splitter, global::StringTable.LookupString(1L, 2, 1668618329, null));
			this.splitter.Name = global::StringTable.LookupString(10L, 2, 1668618329, null);
			this.splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
			this.splitter.TabStop = false;
			// 
			// chart
			// 
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisX, false, 559, 'ɷ');
			chartArea1.AxisX.LabelStyle.Angle = 90;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX.LabelStyle.Interval = 0D;
			chartArea1.AxisX.LabelStyle.TruncatedLabels = true;
			chartArea1.AxisX.MajorGrid.LineColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ũ', 308);
			chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisX.StripLines.Add(stripLine1);
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisY, false, 199, '\u009F');
			global::VolatilityCharts.ImpliedVolatilityChart2.ConfigureAxisFlags(chartArea1.AxisY, false, 893, '̤');
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisY.MajorGrid.LineColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('΅', 984);
			chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			stripLine2.BackColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ɑ', 624);
			global::StringTable.SetStripLineColors(stripLine2, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ĉ', 296), '¾', 151);
			global::StringTable.SetStripLineColors(stripLine2, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('ĵ', 276), '̫', 771);
			stripLine2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			stripLine2.BorderWidth = 2;
			stripLine2.IntervalOffset = 1D;
			stripLine3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			stripLine3.IntervalOffset = -1D;
			stripLine3.StripWidth = 2D;
			stripLine4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			stripLine4.IntervalOffset = 1D;
			stripLine4.StripWidth = 10D;
			chartArea1.AxisY.StripLines.Add(stripLine2);
			chartArea1.AxisY.StripLines.Add(stripLine3);
			chartArea1.AxisY.StripLines.Add(stripLine4);
			chartArea1.AxisY.Title = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604672179);
			chartArea1.AxisY.TitleFont = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673224), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.BackColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('Ο', 960);
			chartArea1.BorderColor = global::VolatilityCharts.ImpliedVolatilityChart.ColorForCode('ų', 300);
			chartArea1.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673140);
			this.view.ChartView.ChartAreas.Add(chartArea1);
			this.view.ChartView.ContextMenuStrip = this.gridContextMenu;
			resources.ApplyResources(this.view.ChartView, global::StringTable.LookupString(5L, 6, 1668618330, null));
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend1.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673229), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			legend1.IsTextAutoFit = false;
			legend1.Name = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761630, 4, 5);
			legend1.TextWrapThreshold = 0;
			legend2.Alignment = System.Drawing.StringAlignment.Center;
			legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend2.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673229), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			legend2.IsTextAutoFit = false;
			legend2.Name = IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263635, typeof(IxroLio.Volatility.Controls.ctlVolatility.ViewMode));
			legend2.TextWrapThreshold = 0;
			this.view.ChartView.Legends.Add(legend1);
			this.view.ChartView.Legends.Add(legend2);
			this.view.ChartView.Name = global::StringTable.LookupString(14L, 0, 1668618332, null);
			series1.BorderWidth = 2;
			series1.ChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673138);
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series1.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673216), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			series1.LabelAngle = 90;
			series1.Legend = IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684263636, typeof(global::VolatilityCharts.RunStatusExtensions));
			series1.MarkerBorderWidth = 8;
			series1.MarkerSize = 8;
			series1.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			series1.Name = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761655, 0, 8);
			series2.BorderWidth = 2;
			series2.ChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673136);
			series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series2.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			series2.LabelAngle = 90;
			series2.Legend = IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263633, typeof(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.HistoryLoader));
			series2.MarkerBorderWidth = 8;
			series2.MarkerSize = 8;
			series2.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			series2.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604672163);
			series3.BorderWidth = 2;
			series3.ChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673138);
			series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series3.Legend = IxroLio.Volatility.Properties.Resources.LookupString(6, null, 684263635, typeof(global::VolatilityCharts.SerializationExtensions));
			series3.MarkerBorderWidth = 8;
			series3.MarkerSize = 8;
			series3.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			series3.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 3, 1604672081);
			series4.BorderWidth = 2;
			series4.ChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673144);
			series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series4.Legend = IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263633, typeof(CtlHistoricalImpliedComparison));
			series4.MarkerBorderWidth = 8;
			series4.MarkerSize = 8;
			series4.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			series4.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604672078);
			series5.BorderWidth = 2;
			series5.ChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673141);
			series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
			series5.Legend = IxroLio.Volatility.Properties.Resources.LookupString(8, null, 684263645, typeof(global::VolatilityCharts.ImpliedVolatilityChart2.SeriesHandlers));
			series5.MarkerBorderWidth = 8;
			series5.MarkerSize = 8;
			series5.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
			series5.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604672071);
			series6.ChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673142);
			series6.Legend = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761625, 3, 13);
			series6.Name = global::StringTable.LookupString(10L, 4, 1668618295, null);
			this.view.ChartView.Series.Add(series1);
			this.view.ChartView.Series.Add(series2);
			this.view.ChartView.Series.Add(series3);
			this.view.ChartView.Series.Add(series4);
			this.view.ChartView.Series.Add(series5);
			this.view.ChartView.Series.Add(series6);
			title1.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673224), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title1.Name = global::StringTable.LookupString(10L, 5, 1668619002, null);
			title1.Text = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762950, 7, 4);
			title1.Visible = false;
			title2.DockedToChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673143);
			title2.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673216), 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			title2.Name = IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263643, typeof(global::VolatilityCharts.ImpliedVolatilityChart.VolatilityPoint));
			title2.Text = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761391, 6, 3);
			title3.DockedToChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673136);
			title3.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			title3.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673056);
			title3.Text = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289763003, 8, 7);
			title4.Alignment = System.Drawing.ContentAlignment.BottomLeft;
			title4.DockedToChartArea = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 5, 1604673141);
			title4.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
			title4.Font = new System.Drawing.Font(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 4, 1604673228), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			title4.Name = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761965, 5, 9);
			title4.Text = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604673086);
			this.view.ChartView.Titles.Add(title1);
			this.view.ChartView.Titles.Add(title2);
			this.view.ChartView.Titles.Add(title3);
			this.view.ChartView.Titles.Add(title4);
			// 
			// gridContextMenu
			// 
			this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.view.ExportItem});
			this.gridContextMenu.Name = global::StringTable.LookupString(1L, 3, 1668618296, null);
			resources.ApplyResources(this.gridContextMenu, global::StringTable.LookupString(7L, 4, 1668618303, null));
			// 
			// exportMenuItem
			// 
			this.view.ExportItem.Name = global::StringTable.LookupString(14L, 3, 1668618277, null);
			resources.ApplyResources(this.view.ExportItem, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289763048, 5, 9));
			// 
			// helpPicture
			// 
			this.view.IconBox.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.view.IconBox, IxroLio.Volatility.Properties.Resources.LookupString(3, null, 684264379, typeof(IxroLio.Volatility.Classes.TSkewChartData)));
			this.view.IconBox.Name = IxroLio.Volatility.Properties.Resources.LookupString(1, null, 684264377, typeof(global::ImpliedVolatilityCharts.ChartHelpers));
			this.view.IconBox.TabStop = false;
			this.toolTip.SetToolTip(this.view.IconBox, resources.GetString(IxroLio.Volatility.Properties.Resources.LookupString(3, null, 684264382, typeof(IxroLio.Volatility.Controls.Charts.ctlHistoryProbability))));
			// 
			// progressPanel
			// 
			this.view.PanelHost.CanvasColor = System.Drawing.Color.Empty;
			this.view.PanelHost.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.view.PanelHost.Controls.Add(this.layoutPanel);
			this.view.PanelHost.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.view.PanelHost, IxroLio.Volatility.Properties.Resources.LookupString(8, null, 684264011, typeof(IxroLio.Volatility.Classes.TVolatilityViewData)));
			this.view.PanelHost.Name = IxroLio.Volatility.Properties.Resources.LookupString(0, null, 684264003, typeof(global::StringTable));
			this.view.PanelHost.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.view.PanelHost.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.view.PanelHost.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.view.PanelHost.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.view.PanelHost.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.view.PanelHost.Style.GradientAngle = 90;
			// 
			// layoutPanel
			// 
			resources.ApplyResources(this.layoutPanel, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604672706));
			// Its column and row counts stood in the resources, which are not in the source: as many as the cells below use.
			this.layoutPanel.ColumnCount = 4;
			this.layoutPanel.RowCount = 4;
			this.layoutPanel.Controls.Add(this.view.StatusLabel, 1, 2);
			this.layoutPanel.Controls.Add(this.view.ActionButton, 2, 3);
			this.layoutPanel.Controls.Add(this.view.ProgressBar, 1, 1);
			this.layoutPanel.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604672715);
			// 
			// progressLabel
			// 
			resources.ApplyResources(this.view.StatusLabel, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673413));
			this.layoutPanel.SetColumnSpan(this.view.StatusLabel, 3);
			this.view.StyleAmbient.SetEnableAmbientSettings(this.view.StatusLabel, DevComponents.DotNetBar.eAmbientSettings.All);
			this.view.StatusLabel.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673418);
			// 
			// actionButton
			// 
			this.view.ActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.view.ActionButton, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604672721));
			this.view.ActionButton.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 0, 1604672727);
			this.view.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// progressBar
			// 
			this.view.ProgressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.layoutPanel.SetColumnSpan(this.view.ProgressBar, 3);
			resources.ApplyResources(this.view.ProgressBar, global::StringTable.LookupString(3L, 5, 1668619189, null));
			this.view.ProgressBar.Name = global::StringTable.LookupString(12L, 0, 1668619184, null);
			this.view.ProgressBar.TextVisible = true;
			// 
			// chartHost
			// 
			this.chartHost.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.chartHost.Controls.Add(this.view.PanelHost);
			this.chartHost.Controls.Add(this.leftPanel);
			this.chartHost.Controls.Add(this.splitter);
			this.chartHost.Controls.Add(this.headerPanel);
			this.chartHost.Controls.Add(this.bottomPanel);
			resources.ApplyResources(this.chartHost, IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684263829, typeof(IxroLio.Volatility.Resources.CtlSkewness)));
			this.chartHost.Name = IxroLio.Volatility.Properties.Resources.LookupString(8, null, 684263834, typeof(CtlHistoricalImpliedComparison));
			// 
			// leftPanel
			// 
			this.leftPanel.CanvasColor = System.Drawing.Color.Empty;
			this.leftPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.leftPanel.Controls.Add(this.view.ChartView);
			this.leftPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.leftPanel, global::StringTable.LookupString(9L, 8, 1668618772, null));
			this.leftPanel.Name = global::StringTable.LookupString(7L, 5, 1668618777, null);
			this.leftPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.leftPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.leftPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.leftPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.leftPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.leftPanel.Style.GradientAngle = 90;
			// 
			// headerPanel
			// 
			this.headerPanel.CanvasColor = System.Drawing.Color.Empty;
			this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.headerPanel.Controls.Add(this.superGrid);
			this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.headerPanel, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604673419));
			this.headerPanel.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 2, 1604673416);
			this.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.headerPanel.Style.GradientAngle = 90;
			// 
			// bottomPanel
			// 
			this.bottomPanel.CanvasColor = System.Drawing.Color.Empty;
			this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bottomPanel.Controls.Add(this.layoutPanel2);
			this.bottomPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.bottomPanel, IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604673474));
			this.bottomPanel.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673485);
			this.bottomPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.bottomPanel.Style.GradientAngle = 90;
			// 
			// layoutPanel2
			// 
			resources.ApplyResources(this.layoutPanel2, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762041, 2, 13));
			this.layoutPanel2.Controls.Add(this.view.IconBox, 2, 0);
			this.layoutPanel2.Controls.Add(this.statusLabel, 1, 0);
			this.layoutPanel2.Controls.Add(this.view.ImageBox, 0, 0);
			this.layoutPanel2.Name = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762045, 6, 13);
			// 
			// statusLabel
			// 
			resources.ApplyResources(this.statusLabel, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289763040, 0, 1));
			this.statusLabel.Cursor = System.Windows.Forms.Cursors.Default;
			this.statusLabel.Name = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289763040, 0, 7);
			// 
			// logoPicture
			// 
			resources.ApplyResources(this.view.ImageBox, global::StringTable.LookupString(8L, 0, 1668618717, null));
			this.view.ImageBox.Name = global::StringTable.LookupString(8L, 5, 1668618712, null);
			this.view.ImageBox.TabStop = false;
			// 
			// settingsMenu
			// 
			this.view.ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem,
            this.menuSeparator,
            this.copyMenuItem,
            this.view.ContextItem});
			this.view.ContextMenu.Name = global::StringTable.LookupString(8L, 5, 1668618717, null);
			resources.ApplyResources(this.view.ContextMenu, global::StringTable.LookupString(9L, 1, 1668618713, null));
			// 
			// contextMenuItem
			// 
			this.contextMenuItem.Name = global::StringTable.LookupString(8L, 3, 1668618692, null);
			resources.ApplyResources(this.contextMenuItem, IxroLio.Volatility.Properties.Resources.LookupString(7, null, 684264365, typeof(IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.SelectionCallbacks)));
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 7, 1604672117);
			resources.ApplyResources(this.menuSeparator, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289763040, 7, 11));
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Name = global::StringTable.LookupString(15L, 3, 1668618696, null);
			resources.ApplyResources(this.copyMenuItem, IxroLio.Volatility.Properties.Resources.LookupString(8, null, 684264359, typeof(IxroLio.Volatility.Resources.ctlStockVolatility2)));
			// 
			// settingsMenuItem
			// 
			this.view.ContextItem.Name = global::StringTable.LookupString(14L, 7, 1668618751, null);
			resources.ApplyResources(this.view.ContextItem, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289763065, 3, 13));
			// 
			// uiTimer
			// 
			this.uiTimer.Enabled = true;
			// 
			// CtlHistoricalImpliedComparison
			// 
			resources.ApplyResources(this, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762064, 6, 1));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chartHost);
			this.Name = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289763057, 0, 12);
			((System.ComponentModel.ISupportInitialize)(this.view.ChartView)).EndInit();
			this.gridContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.view.IconBox)).EndInit();
			this.view.PanelHost.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.chartHost.ResumeLayout(false);
			this.leftPanel.ResumeLayout(false);
			this.headerPanel.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.layoutPanel2.ResumeLayout(false);
			this.layoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.view.ImageBox)).EndInit();
			this.view.ContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
