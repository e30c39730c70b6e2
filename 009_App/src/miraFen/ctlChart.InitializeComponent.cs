/*
 * Creates the chart control's children, fills four context menus, wires their click handlers, then
 * nests the panels and resumes layout.
 */
using System.ComponentModel;
using App.Charting;

namespace miraFen
{
    public partial class ctlChart : System.Windows.Forms.UserControl
    {
        private void InitializeComponent()
        {
            objectProperties.Components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlChart));
            imageList1 = new System.Windows.Forms.ImageList(objectProperties.Components);
            lblLoadStatus = new System.Windows.Forms.Label();
            StockChartX1 = new StockChartDX.StockChartControl();
            lblDiagnostics = new System.Windows.Forms.Label();
            ctmDeleteObject2 = new System.Windows.Forms.ContextMenuStrip(objectProperties.Components);
            mnuFormatObject2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuDeleteObject2 = new System.Windows.Forms.ToolStripMenuItem();
            ctmFormatChart2 = new System.Windows.Forms.ContextMenuStrip(objectProperties.Components);
            mnuFormatChart2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuReloadChart = new System.Windows.Forms.ToolStripMenuItem();
            ctmLines2 = new System.Windows.Forms.ContextMenuStrip(objectProperties.Components);
            mnuWarningTick = new System.Windows.Forms.ToolStripMenuItem();
            mnuBuyHere2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSellHere2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            mnuBuyAtMarket2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuSellAtMarket2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            mnuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            mnuCancelOrder = new System.Windows.Forms.ToolStripMenuItem();
            objectProperties.SellHereItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            mnuAutoScale = new System.Windows.Forms.ToolStripMenuItem();
            separatorBeforeLines = new System.Windows.Forms.ToolStripSeparator();
            mnuClearOrders2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            mnuHorizontalLine2 = new System.Windows.Forms.ToolStripMenuItem();
            separatorAfterFormat = new System.Windows.Forms.ToolStripSeparator();
            objectProperties.DrawHorizontalLineItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuPercentLine = new System.Windows.Forms.ToolStripMenuItem();
            mnuVerticalLine2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            mnuEmailChart2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            mnuOpenSidebar = new System.Windows.Forms.ToolStripMenuItem();
            objectProperties.ChartSettingsItem = new System.Windows.Forms.ToolStripMenuItem();
            objectProperties.SelectChartItem = new System.Windows.Forms.ToolStripMenuItem();
            // the item ctlChart.Initialization tags with the cancel item (true); no line of this designer creates it: created here, in no menu
            objectProperties.CloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ctmDeleteSeries2 = new System.Windows.Forms.ContextMenuStrip(objectProperties.Components);
            mnuEditSeries2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuDeleteSeries2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOpenIndicatorScript = new System.Windows.Forms.ToolStripMenuItem();
            folderChooser = new System.Windows.Forms.FolderBrowserDialog();
            ChartPanel = new DevComponents.DotNetBar.PanelEx();
            objectProperties.MainPanel = new DevComponents.DotNetBar.PanelEx();
            objectProperties.ChartContainer = new DevComponents.DotNetBar.PanelEx();
            loadingPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            objectProperties.ProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            objectProperties.HintToolTip = new System.Windows.Forms.ToolTip(objectProperties.Components);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(ctmDeleteObject2, 716, 748);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(ctmFormatChart2, 442, 410);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(ctmLines2, 446, 414);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(ctmDeleteSeries2, 566, 534);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(objectProperties.MainPanel, 666, 698);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(objectProperties.ChartContainer, 741, 709);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(loadingPanel, 410, 442);
            VolumeOverlaySettingsForm2.RefreshControl<System.Windows.Forms.Control>(layoutPanel, 259, 291);
            ImbalanceStyleEditor.SuspendAndBringToFront<System.Windows.Forms.Control>(this, 918, 'Ϲ');
            OptimizationEstimateControl.AssignImageStream<System.Windows.Forms.ImageList, System.Windows.Forms.ImageListStreamer>(imageList1, (System.Windows.Forms.ImageListStreamer)HeikinAshiStyleEditor.GetResourceObject<string, System.Resources.ResourceManager>(resources, StrategySettingsDialog.DecodeString(null, 223099201, 7), 639, 565), '\u000F', 68);
            TpoReferenceLinesForm.ApplyTransparentColor<System.Windows.Forms.ImageList>(imageList1, TpoPriceStyleEditor.ResolveColor('Ú', 175), '˹', 686);
            SelectChartGroupForm.GetImages<System.Windows.Forms.ImageList>(imageList1, 529, 'ɘ').SetKeyName(0, miraFen.Resources.frmOptimizeParameter.DecodeString(13, 403852660, 1));
            SelectChartGroupForm.GetImages<System.Windows.Forms.ImageList>(imageList1, 694, '˿').SetKeyName(1, OptimizeParameterForm.DecodeText(0, 733481335, typeof(frmSelectChartGroup)));
            SelectChartGroupForm.GetImages<System.Windows.Forms.ImageList>(imageList1, 810, 'ͣ').SetKeyName(2, VolumeOverlayPanel.DecodeString(1340935217, 'ù', 2));
            miraFen.Resources.frmOrderCancelOrder.SetColumnSpan2<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(layoutPanel, lblLoadStatus, 3, 'A', 'o');
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, lblLoadStatus, OptimizeParameterForm.DecodeText(3, 733481317, typeof(ObjectSettings)), 765, 656);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(lblLoadStatus, OptimizeParameterForm.DecodeText(5, 733481315, typeof(ChartResourceAnchor)), 46, 15);
            miraFen.Resources.ctlSidebarExpert.ApplyRowSpan<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(layoutPanel, lblLoadStatus, 2, 'ƭ', 491);
            miraFen.Resources.ctlSidebarBacktest.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, true, 'Ȃ', 'Ɍ');
            TradeState.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, true, 350, 'ţ');
            TextWrapper.SetBackgroundImage<unvell.D2DLib.D2DBitmap, unvell.D2DLib.WinForm.D2DControl>(StockChartX1, null, 746, 753);
            HeikinAshiStyleEditor.SetBarStartTime<StockChartDX.StockChartControl>(StockChartX1, 0d, '\u0088', '\u009D');
            miraFen.Resources.FrmColoredAreas.ApplyStockChartViewSettings<StockChartDX.StockChartControl>(StockChartX1, 1, 'Ʌ', 518);
            CandlesFootprintEditor.SetCrossHairLineStyle<StockChartDX.StockChartControl>(StockChartX1, StockChartDX.LineStyle.Dash, 86, 47);
            BacktestController2.ApplyChartLineStyle<StockChartDX.StockChartControl>(StockChartX1, 1f, 115, 'r');
            RenkoStyleEditor.SetControlCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(StockChartX1, PointAndFigureSettingsPanel.GetCursor(802, 816), 'Ʈ', 429);
            miraFen.Resources.ctlSidebarExpert.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, false, 'ĥ', 331);
            ChartSettingsPanel3.SetDarvasStopPercent<StockChartDX.StockChartControl>(StockChartX1, 0.01, 477, 432);
            miraFen.Resources.chartBacktest.ApplyDataFeedName<string, StockChartDX.StockChartControl>(StockChartX1, ValueEventArgs.DecodeString(7, 1311280771, null, 28), 799, 803);
            ChartSettingsForm.SetChartDisprinoTec<StockChartDX.StockChartControl>(StockChartX1, false, 617, 619);
            AreaStyleEditor.SetDisplaySymbol<StockChartDX.StockChartControl, string>(StockChartX1, ValueEventArgs.DecodeString(7, 1311280771, null, 26), 584, 559);
            ChartSettingsForm.SetChartDisprinoTec<StockChartDX.StockChartControl>(StockChartX1, false, 714, 713);
            TradeState.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, false, 288, 'ě');
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, StockChartX1, VolumeOverlayPanel.DecodeString(1340935171, '\u0090', 1), 385, 492);
            miraFen.Resources.ctlSidebarExpert.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, false, ']', 50);
            BacktestController.SetVisibleRecordRange<StockChartDX.StockChartControl>(StockChartX1, 0, 558, 'Ȣ');
            miraFen.Resources.ctlSidebarBacktest.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, false, 'β', 'Ͻ');
            BarGridForm.SetStockId<string, StockChartDX.StockChartControl>(StockChartX1, null, 824, 869);
            miraFen.Resources.ctlSidebarExpert.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, false, '͝', 817);
            BacktestController.SetVisibleRecordRange<StockChartDX.StockChartControl>(StockChartX1, -1, 110, 'c');
            OptimizationDialog.SetMaxDisplayRecords<StockChartDX.StockChartControl>(StockChartX1, 0, 482, 'ƃ');
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(StockChartX1, VolumeOverlayPanel.DecodeString(1340935172, ' ', 6), 423, 390);
            // Standard is another version's name for the chart's standard style; 080's is psCandleChart (its default).
            ColorSettingsPanel.SetPriceStyle<StockChartDX.StockChartControl>(StockChartX1, StockChartDX.PriceStyleEnum.psCandleChart, 175, 219);
            VolumeOverlayPanel.ApplyGridSettings<StockChartDX.StockChartControl>(StockChartX1, false, 379, 331);
            miraFen.Resources.FrmColoredAreas.ApplyStockChartViewSettings<StockChartDX.StockChartControl>(StockChartX1, 70, 'ò', 179);
            BacktestController.SetScaleAndRecordCount<StockChartDX.StockChartControl>(StockChartX1, 0, 580, 536);
            miraFen.Resources.Images.SetScaleType<StockChartDX.StockChartControl>(StockChartX1, StockChartDX.YAxisScaleType.Percent, '˞', 677);
            miraFen.Resources.FrmColoredAreas.ResetStockChartScroll<StockChartDX.StockChartControl>(StockChartX1, -1, 737, 731);
            ctlStrategySettingsBrokerCosts.SetShowFps<unvell.D2DLib.WinForm.D2DControl>(StockChartX1, false, 850, 880);
            miraFen.Resources.ctlSidebarBacktest.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, true, '͍', '̝');
            ChartSettingsForm.SetChartDisprinoTec<StockChartDX.StockChartControl>(StockChartX1, false, 27, 31);
            beeAnalyzerDialogManager.ApplyChartText<string, StockChartDX.StockChartControl>(StockChartX1, ValueEventArgs.DecodeString(2, 1311280774, null, 13), 318, 256);
            beeAnalyzerDialogManager.ApplyChartText<string, StockChartDX.StockChartControl>(StockChartX1, null, 1006, 942);
            BacktestController2.ApplyChartLineStyle<StockChartDX.StockChartControl>(StockChartX1, 0f, 647, 'ʅ');
            TradeState.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, false, 429, 'Ɨ');
            miraFen.Resources.ctlSidebarAlerts.SetChartTexts<string, StockChartDX.StockChartControl>(StockChartX1, null, 774, 877);
            miraFen.Resources.ctlOptimizationEstimate.ApplyVolumeUpDownColors<StockChartDX.StockChartControl>(StockChartX1, false, 624, 'Ȓ');
            ObjectSettings.SetVersion<string, StockChartDX.StockChartControl>(StockChartX1, null, 880, 770);
            BacktestController.SetScaleAndRecordCount<StockChartDX.StockChartControl>(StockChartX1, 0, 65, 28);
            RenkoStyleEditor.SetVolumeOverlay<StockChartDX.StockChartControl>(StockChartX1, StockChartDX.VolumeOverlay.None, 434, 'ǆ');
            miraFen.Resources.ctlSidebarAlerts.SetChartTexts<string, StockChartDX.StockChartControl>(StockChartX1, null, 935, 971);
            VolumeOverlayPanel.ApplyGridSettings<StockChartDX.StockChartControl>(StockChartX1, false, 747, 730);
            miraFen.Resources.ctlSidebarExpert.ApplyChartOptions<StockChartDX.StockChartControl>(StockChartX1, true, 'C', 46);
            OptimizeParameterForm2.SetYScaleMinTick<StockChartDX.StockChartControl>(StockChartX1, 0.25, 'ǌ', 509);
            miraFen.Resources.ctlOptimizationEstimate.ApplyLabelAutoEllipsis<System.Windows.Forms.Label>(lblDiagnostics, true, 973, '·');
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, lblDiagnostics, miraFen.Resources.chartSignal.DecodeStringFromTable(3, 132091857, '¦'), 991, 946);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(lblDiagnostics, miraFen.Resources.chartSignal.DecodeStringFromTable(8, 132091866, '\u000F'), 693, 660);
            ImbalanceStyleEditor.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(ParameterOptionsPanel.GetToolStripItems<System.Windows.Forms.ToolStrip>(ctmDeleteObject2, 668, 647), new System.Windows.Forms.ToolStripItem[] {
                mnuFormatObject2,
                mnuDeleteObject2}, 388, 389);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(ctmDeleteObject2, miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175608, typeof(ctlChart.BarListRefresher)), 632, 601);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, ctmDeleteObject2, miraFen.Resources.ctlChartRibbon.DecodeString(0, 1405175610, typeof(miraFen.Resources.frmSelectChart)), 552, 581);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuFormatObject2, ChartStyleOptions.DecodeString(1035087215, 2, '³'), '˦', 722);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuFormatObject2, ChartStyleOptions.DecodeString(1035087208, 5, '\u009D'), 105, 4);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuFormatObject2, new System.EventHandler(OnEditSelectedObjectClick), 'U', 'p');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuDeleteObject2, miraFen.Resources.chartSignal.DecodeString('\u0014', 10L, 1604655695, 6), 'e', 81);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuDeleteObject2, miraFen.Resources.chartSignal.DecodeString('\u001A', 13L, 1604655681, 8), 216, 181);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuDeleteObject2, new System.EventHandler(OnColoredAreasClick), '͉', 'ͬ');
            ImbalanceStyleEditor.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(ParameterOptionsPanel.GetToolStripItems<System.Windows.Forms.ToolStrip>(ctmFormatChart2, 96, 123), new System.Windows.Forms.ToolStripItem[] {
                mnuFormatChart2,
                mnuReloadChart}, 555, 554);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(ctmFormatChart2, VolumeOverlayPanel.DecodeString(1340935188, '\u0087', 7), 145, 176);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, ctmFormatChart2, VolumeOverlayPanel.DecodeString(1340935184, '¼', 3), 601, 564);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuFormatChart2, miraFen.Resources.frmOptimizeParameter.DecodeString(31, 403852638, 6), '\u000F', 59);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuFormatChart2, miraFen.Resources.frmOptimizeParameter.DecodeString(30, 403852636, 4), 284, 369);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuFormatChart2, new System.EventHandler(OnOpenChartSettingsClick), 'é', 'Ì');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuReloadChart, AreaStyleEditor.DecodeString(608904548, 1, '\u0098'), 'ƪ', 414);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuReloadChart, AreaStyleEditor.DecodeString(608904547, 6, 'C'), 278, 379);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuReloadChart, new System.EventHandler(OnShowChartSelectionClick), 'Ǹ', 'ǝ');
            ImbalanceStyleEditor.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(ParameterOptionsPanel.GetToolStripItems<System.Windows.Forms.ToolStrip>(ctmLines2, 160, 187), new System.Windows.Forms.ToolStripItem[] {
                mnuWarningTick,
                mnuBuyHere2,
                mnuSellHere2,
                toolStripMenuItem1,
                mnuBuyAtMarket2,
                mnuSellAtMarket2,
                toolStripMenuItem2,
                mnuZoomOut,
                mnuZoomIn,
                mnuAutoScale,
                separatorBeforeLines,
                mnuClearOrders2,
                toolStripMenuItem3,
                mnuHorizontalLine2,
                separatorAfterFormat,
                objectProperties.DrawHorizontalLineItem,
                mnuPercentLine,
                mnuVerticalLine2,
                toolStripMenuItem4,
                mnuEmailChart2,
                toolStripMenuItem5,
                mnuOpenSidebar,
                objectProperties.ChartSettingsItem,
                objectProperties.SelectChartItem}, 960, 961);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(ctmLines2, miraFen.Resources.ctlChartRibbon.DecodeString(8, 1405175565, typeof(StrategyRunner.PendingOrder)), 836, 869);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, ctmLines2, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175555, typeof(ctlChart.PendingAction2)), 475, 438);
            CandlesStyleEditor.AddOpeningHandler<System.ComponentModel.CancelEventHandler, System.Windows.Forms.ToolStripDropDown>(ctmLines2, new System.ComponentModel.CancelEventHandler(OnSidebarMenuOpening), 644, 749);
            miraFen.Resources.chartStrategy.ApplyBackColor<System.Windows.Forms.ToolStripItem>(mnuWarningTick, PriceStyleForm.GetDefaultBackColor(952, 'ϝ'), 96, ':');
            miraFen.Resources.ctlOptimizationEstimate.ApplyForeColor<System.Windows.Forms.ToolStripItem>(mnuWarningTick, TpoPriceStyleEditor.ResolveColor('ʾ', 712), 789, 839);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuWarningTick, StrategySettingsDialog.DecodeString(null, 223099228, 3), '̭', 793);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuWarningTick, StrategySettingsDialog.DecodeString(null, 223099227, 4), 10, 103);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuBuyHere2, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091877, 'ù'), '¤', 144);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuBuyHere2, miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132091875, '('), 599, 570);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuBuyHere2, new System.EventHandler(OnBuyHereClick), 'Ī', 'ď');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuSellHere2, ChartStyleOptions.DecodeString(1035087178, 8, '©'), 'Ȅ', 560);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuSellHere2, ChartStyleOptions.DecodeString(1035087171, 1, 'á'), 166, 203);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuSellHere2, new System.EventHandler(OnSellHereClick), 'ʆ', 'ʣ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(toolStripMenuItem1, miraFen.Resources.chartSignal.DecodeString('D', 2L, 1604655709, 3), '̌', 824);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, toolStripMenuItem1, miraFen.Resources.chartSignal.DecodeString(',', 3L, 1604655704, 6), 675, 718);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuBuyAtMarket2, VolumeOverlayPanel.DecodeString(1340935265, 'Ï', 4), '˔', 736);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuBuyAtMarket2, VolumeOverlayPanel.DecodeString(1340935271, 'À', 2), 490, 391);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuBuyAtMarket2, new System.EventHandler(OnBuyClick), ']', 'x');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuSellAtMarket2, OptimizeParameterForm.DecodeText(8, 733481310, typeof(DoubleInputPanel)), 'ϝ', 1001);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuSellAtMarket2, OptimizeParameterForm.DecodeText(8, 733481310, typeof(ResourceKeyEta)), 779, 870);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuSellAtMarket2, new System.EventHandler(OnSellClick), 'ˋ', 'ˮ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(toolStripMenuItem2, miraFen.Resources.frmOptimizeParameter.DecodeString(11, 403852619, 5), 'Ň', 371);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, toolStripMenuItem2, miraFen.Resources.frmOptimizeParameter.DecodeString(14, 403852617, 7), 305, 348);
            ImbalanceStyleEditor.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(StrategyOrderPanel.GetDropDownItems<System.Windows.Forms.ToolStripDropDownItem>(mnuZoomOut, 466, 505), new System.Windows.Forms.ToolStripItem[] {
                mnuCancelOrder,
                objectProperties.SellHereItem}, 272, 273);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuZoomOut, OptimizeParameterForm.DecodeText(8, 733481283, typeof(ctlChart.OnGetTwitterStatusDelegate)), '@', 116);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuZoomOut, StrategySettingsDialog.DecodeString(null, 223099254, 6), 363, 262);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuCancelOrder, AreaStyleEditor.DecodeString(608904468, 2, 'í'), '̮', 794);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuCancelOrder, miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091893, '¦'), 200, 165);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuCancelOrder, new System.EventHandler(OnBuyHereClick), 'ș', 'ȼ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(objectProperties.SellHereItem, VolumeOverlayPanel.DecodeString(1340935286, 'v', 1), 'Ǧ', 466);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, objectProperties.SellHereItem, ValueEventArgs.DecodeString(1, 1311281151, null, 19), 578, 559);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(objectProperties.SellHereItem, new System.EventHandler(OnSellHereClick), 'Ŋ', 'ů');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuZoomIn, AreaStyleEditor.DecodeString(608904455, 5, '\u009A'), 'Ψ', 924);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuZoomIn, miraFen.Resources.chartSignal.DecodeStringFromTable(6, 132091403, '\u0084'), 151, 250);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuZoomIn, new System.EventHandler(OnZoomInClick), 'ƃ', 'Ʀ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuAutoScale, StrategySettingsDialog.DecodeString(null, 223099249, 7), 'δ', 896);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuAutoScale, ChartStyleOptions.DecodeString(1035087190, 5, '/'), 295, 330);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuAutoScale, new System.EventHandler(OnAutoScaleClick), '\u001B', '>');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(separatorBeforeLines, miraFen.Resources.ctlChartRibbon.DecodeString(7, 1405175582, typeof(ExpertManagerControl.EmptyHolder)), 'ϵ', 961);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, separatorBeforeLines, miraFen.Resources.chartSignal.DecodeString('\u0082', 12L, 1604655714, 3), 32, 77);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuClearOrders2, ChartStyleOptions.DecodeString(1035087188, 1, '\u0007'), 'ȍ', 569);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuClearOrders2, ChartStyleOptions.DecodeString(1035087197, 8, '\u0006'), 866, 783);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuClearOrders2, new System.EventHandler(OnClearOrdersClick), '?', '\u001A');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(toolStripMenuItem3, miraFen.Resources.chartSignal.DecodeString('\u008C', 8L, 1604655740, 7), 'ϊ', 1022);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, toolStripMenuItem3, miraFen.Resources.chartSignal.DecodeString('å', 4L, 1604655736, 3), 674, 719);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuHorizontalLine2, VolumeOverlayPanel.DecodeString(1340935246, 'ª', 4), 'Ǖ', 481);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuHorizontalLine2, VolumeOverlayPanel.DecodeString(1340935243, '"', 1), 653, 736);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuHorizontalLine2, new System.EventHandler(OnDrawAlertLineClick), 'ν', 'Θ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(separatorAfterFormat, OptimizeParameterForm.DecodeText(0, 733481148, typeof(StrategyRunner)), 'Ƃ', 438);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, separatorAfterFormat, StrategySettingsDialog.DecodeString(null, 223099020, 4), 413, 496);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(objectProperties.DrawHorizontalLineItem, ValueEventArgs.DecodeString(0, 1311281140, null, 31), 'p', 68);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, objectProperties.DrawHorizontalLineItem, miraFen.Resources.chartSignal.DecodeString('V', 3L, 1604656008, 6), 856, 821);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(objectProperties.DrawHorizontalLineItem, new System.EventHandler(OnDrawHorizontalLineClick), '¼', '\u0099');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuPercentLine, miraFen.Resources.frmOptimizeParameter.DecodeString(4, 403852470, 5), '¡', 149);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuPercentLine, miraFen.Resources.frmOptimizeParameter.DecodeString(3, 403852465, 2), 860, 817);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuPercentLine, new System.EventHandler(OnDrawPercentLineClick), 'ο', 'Κ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuVerticalLine2, AreaStyleEditor.DecodeString(608904504, 0, 'X'), '¸', 140);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuVerticalLine2, AreaStyleEditor.DecodeString(608904507, 3, '\u0093'), 551, 586);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuVerticalLine2, new System.EventHandler(OnDrawVerticalLineClick), 'Ȯ', 'ȋ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(toolStripMenuItem4, StrategySettingsDialog.DecodeString(null, 223099021, 3), 'ŀ', 372);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, toolStripMenuItem4, StrategySettingsDialog.DecodeString(null, 223099022, 0), 720, 701);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuEmailChart2, miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091395, ';'), 'Ρ', 917);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuEmailChart2, miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091394, '@'), 464, 445);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuEmailChart2, new System.EventHandler(OnDataManagerClick), 'ĸ', 'ĝ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(toolStripMenuItem5, ChartStyleOptions.DecodeString(1035087011, 8, '\u00AD'), '½', 137);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, toolStripMenuItem5, ChartStyleOptions.DecodeString(1035087020, 7, '¥'), 40, 69);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuOpenSidebar, ValueEventArgs.DecodeString(8, 1311281104, null, 24), 'ơ', 405);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuOpenSidebar, ValueEventArgs.DecodeString(6, 1311281118, null, 11), 321, 300);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuOpenSidebar, new System.EventHandler(OnToggleSidebarClick), '\u0013', '6');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(objectProperties.ChartSettingsItem, miraFen.Resources.chartSignal.DecodeStringFromTable(1, 132091415, '\u0018'), 'ǩ', 477);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, objectProperties.ChartSettingsItem, miraFen.Resources.ctlChartRibbon.DecodeString(2, 1405175524, typeof(miraFen.Resources.ctlSidebarExpert)), 84, 57);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(objectProperties.ChartSettingsItem, new System.EventHandler(OnOpenChartSettingsClick), 'Ϋ', 'Ύ');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(objectProperties.SelectChartItem, miraFen.Resources.ctlChartRibbon.DecodeString(4, 1405175544, typeof(CandlesFootprintEditor.MarkupLinkOpener)), 'ł', 374);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, objectProperties.SelectChartItem, StrategySettingsDialog.DecodeString(null, 223099041, 2), 379, 278);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(objectProperties.SelectChartItem, new System.EventHandler(OnShowChartSelectionClick), 'ɛ', 'ɾ');
            ImbalanceStyleEditor.AddToolStripItems<System.Windows.Forms.ToolStripItemCollection>(ParameterOptionsPanel.GetToolStripItems<System.Windows.Forms.ToolStrip>(ctmDeleteSeries2, 881, 874), new System.Windows.Forms.ToolStripItem[] {
                mnuEditSeries2,
                mnuDeleteSeries2,
                mnuOpenIndicatorScript}, 166, 167);
            ObjectSettings.SetControlName<string, System.Windows.Forms.Control>(ctmDeleteSeries2, miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175501, typeof(AlertsPanel.AlertRunner)), 475, 506);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, ctmDeleteSeries2, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175496, typeof(StrategyEditorPanel)), 622, 515);
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuEditSeries2, ChartStyleOptions.DecodeString(1035087030, 8, '\\'), 'ʧ', 659);
            miraFen.Resources.frmSelectChart.ApplyLocalizedResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, mnuEditSeries2, ChartStyleOptions.DecodeString(1035087033, 7, 'Ë'), 733, 688);
            StrategyRunner.AddClickHandler<System.EventHandler, System.Windows.Forms.ToolStripItem>(mnuEditSeries2, new System.EventHandler(OnEditIndicatorClick), '͜', '\u0379');
            EquiVolumeStyleForm.SetItemName<System.Windows.Forms.ToolStripItem, string>(mnuDeleteSeries2, miraFen.Resources.chartSignal.DecodeString('w', 2L, 1604656006, 6), '̥', 785);
            resources.ApplyResources(mnuDeleteSeries2, miraFen.Resources.chartSignal.DecodeString('Q', 14L, 1604656008, 8));
            mnuDeleteSeries2.Click += new System.EventHandler(OnRemoveIndicatorClick);
            mnuOpenIndicatorScript.Name = ValueEventArgs.DecodeString(3, 1311280936, null, 5);
            resources.ApplyResources(mnuOpenIndicatorScript, ValueEventArgs.DecodeString(8, 1311280931, null, 16));
            mnuOpenIndicatorScript.Click += new System.EventHandler(OnEditScriptClick);
            folderChooser.ShowNewFolderButton = false;
            ChartPanel.CanvasColor = System.Drawing.SystemColors.Control;
            ChartPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            ChartPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(ChartPanel, VolumeOverlayPanel.DecodeString(1340936102, 'W', 7));
            ChartPanel.Name = VolumeOverlayPanel.DecodeString(1340936102, '9', 7);
            ChartPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            ChartPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            ChartPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            ChartPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            ChartPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            ChartPanel.Style.GradientAngle = 90;
            objectProperties.MainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            objectProperties.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            objectProperties.MainPanel.Controls.Add(objectProperties.ChartContainer);
            objectProperties.MainPanel.Controls.Add(lblDiagnostics);
            objectProperties.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(objectProperties.MainPanel, miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132091427, 'Õ'));
            objectProperties.MainPanel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091428, 'y');
            objectProperties.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            objectProperties.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            objectProperties.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            objectProperties.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            objectProperties.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            objectProperties.MainPanel.Style.GradientAngle = 90;
            objectProperties.ChartContainer.CanvasColor = System.Drawing.SystemColors.Control;
            objectProperties.ChartContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            objectProperties.ChartContainer.Controls.Add(loadingPanel);
            objectProperties.ChartContainer.Controls.Add(StockChartX1);
            objectProperties.ChartContainer.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(objectProperties.ChartContainer, miraFen.Resources.chartSignal.DecodeString('\u0004', 2L, 1604656023, 2));
            objectProperties.ChartContainer.Name = miraFen.Resources.chartSignal.DecodeString(']', 12L, 1604656019, 6);
            objectProperties.ChartContainer.Style.Alignment = System.Drawing.StringAlignment.Center;
            objectProperties.ChartContainer.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            objectProperties.ChartContainer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            objectProperties.ChartContainer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            objectProperties.ChartContainer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            objectProperties.ChartContainer.Style.GradientAngle = 90;
            loadingPanel.CanvasColor = System.Drawing.SystemColors.Control;
            loadingPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            loadingPanel.Controls.Add(layoutPanel);
            loadingPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(loadingPanel, miraFen.Resources.chartSignal.DecodeStringFromTable(5, 132091454, 'A'));
            loadingPanel.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(8, 132091443, '\u0097');
            loadingPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            loadingPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            loadingPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            loadingPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            loadingPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            loadingPanel.Style.GradientAngle = 90;
            resources.ApplyResources(layoutPanel, ChartStyleOptions.DecodeString(1035086987, 6, 'Ä'));
            layoutPanel.Controls.Add(lblLoadStatus, 0, 0);
            layoutPanel.Controls.Add(objectProperties.ProgressBar, 1, 3);
            layoutPanel.Name = ChartStyleOptions.DecodeString(1035086984, 5, 'ã');
            objectProperties.ProgressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(objectProperties.ProgressBar, ChartStyleOptions.DecodeString(1035086998, 1, 'á'));
            objectProperties.ProgressBar.Name = ChartStyleOptions.DecodeString(1035086998, 1, '-');
            objectProperties.ProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            objectProperties.ProgressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(6, 1405175786, typeof(EquiVolumeShadowOptionsPanel)));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(objectProperties.MainPanel);
            this.Controls.Add(ChartPanel);
            this.DoubleBuffered = true;
            this.Name = StrategySettingsDialog.DecodeString(null, 223099050, 3);
            this.Resize += new System.EventHandler(OnChartEvent);
            ctmDeleteObject2.ResumeLayout(false);
            ctmFormatChart2.ResumeLayout(false);
            ctmLines2.ResumeLayout(false);
            ctmDeleteSeries2.ResumeLayout(false);
            objectProperties.MainPanel.ResumeLayout(false);
            objectProperties.MainPanel.PerformLayout();
            objectProperties.ChartContainer.ResumeLayout(false);
            loadingPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
