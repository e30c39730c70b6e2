/*
 * Builds the panel's controls and handles its grid and load events. The header panel holds a
 * layout table of labels, panels and a picture box. The toolbar panel holds a detail table with
 * the data grid, a checkbox and three buttons. Refresh and filter events reload symbols. A
 * double-click selects the row and raises confirmedHandler. Loading prepares the symbol caches
 * before the first load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Layout is suspended on each container before children are added and resumed only after
        /// everything is placed, so each table lays out once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolGridPanel));

            gridHost.HeaderPanel = new DevComponents.DotNetBar.PanelEx();
            gridHost.LayoutPanel = new beeUI.beeTableLayoutPanel();
            gridHost.FooterPanel = new Panel();
            gridHost.SidePanel = new Panel();
            gridHost.StatusLabel = new Label();
            statusLabel = new Label();
            logoPictureBox = new PictureBox();
            bottomPanel = new Panel();
            footerLabel = new Label();
            footerPanel = new Panel();
            hintLabel = new Label();
            gridHost.ToolbarPanel = new DevComponents.DotNetBar.PanelEx();
            gridHost.DetailLayoutPanel = new beeUI.beeTableLayoutPanel();
            filterCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            gridHost.ApplyButton = new DevComponents.DotNetBar.ButtonX();
            gridHost.CancelButton = new DevComponents.DotNetBar.ButtonX();
            actionButton = new DevComponents.DotNetBar.ButtonX();
            gridHost.DataGrid = new beeUI.beeSuperGrid();
            ContractSerializer.SuspendControlLayout(gridHost.HeaderPanel, 'ü', 149);
            ContractSerializer.SuspendControlLayout(gridHost.LayoutPanel, 'ǯ', 390);
            ((ISupportInitialize)logoPictureBox).BeginInit();
            ContractSerializer.SuspendControlLayout(gridHost.ToolbarPanel, 'ˈ', 673);
            ContractSerializer.SuspendControlLayout(gridHost.DetailLayoutPanel, '\u001C', 117);
            ContractEditor.SuspendLayoutBatch(this, 324, 309);
            // 
            // HeaderPanel
            // 
            ResourceBootstrap.SetPanelColors(gridHost.HeaderPanel, IB.ctlBookSettings.GetControlColor(770, 888), 'ƅ', 486);
            ControlHelpers.SetColorSchemeStyle(gridHost.HeaderPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ȃ', 'ȫ');
            ControlHelpers.GetControls(gridHost.HeaderPanel, 684, 716).Add(gridHost.LayoutPanel);
            ResourceBootstrap.SetPanelColors(gridHost.HeaderPanel, Color.Empty, '2', 86);
            TypeResolver.ApplyResources(resources, gridHost.HeaderPanel, MarketDataState.DecodeStringWithType(774241479, typeof(IB.IBDataFeed.OptionsChainSimpleResult), 6), 38, 11);
            ControlHelpers.SetName(gridHost.HeaderPanel, MarketDataState.DecodeStringWithType(774241478, typeof(IB.IBDataFeed.QuoteRecord), 7), 20, 82);
            ResourceLookup.SetAlignment(GetPanelItemStyle(gridHost.HeaderPanel, 1014, 957), StringAlignment.Center, 301, 303);
            ColumnAccessor.SetColorSchemePart(IB.frmEditHistoricalData.GetBackColor1(GetPanelItemStyle(gridHost.HeaderPanel, 696, 755), 611, 'Ȯ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, '\u0359', 781);
            IB.ctlBookSettings.SetBorder(GetPanelItemStyle(gridHost.HeaderPanel, 169, 226), DevComponents.DotNetBar.eBorderType.SingleLine, 738, 719);
            ColumnAccessor.SetColorSchemePart(IB.SerializationSupport.GetBorderColor(GetPanelItemStyle(gridHost.HeaderPanel, 804, 879), 'Ǝ', 409), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 'ɝ', 521);
            ColumnAccessor.SetColorSchemePart(HistoricalDataProgressForm.GetForeColor(GetPanelItemStyle(gridHost.HeaderPanel, 917, 990), 188, 162), DevComponents.DotNetBar.eColorSchemePart.PanelText, 'Ϣ', 950);
            SymbolGridForm.SetGradientAngle(GetPanelItemStyle(gridHost.HeaderPanel, 255, 180), 90, 't', '`');
            // 
            // LayoutPanel
            // 
            ContractSerializer.SetBackColor(gridHost.LayoutPanel, IB.Properties.Resources.GetBackgroundColor('\u0011', 93), 563, 537);
            TypeResolver.ApplyResources(resources, gridHost.LayoutPanel, DecryptCachedString(11L, typeof(IB.IBDataFeed.FeedSettings), 0, 1489256749), 85, 120);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 835, '\u0316'), gridHost.FooterPanel, 2, 0, 129, 174);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 416, 'ǵ'), gridHost.SidePanel, 4, 0, 152, 183);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 650, '˟'), gridHost.StatusLabel, 3, 0, 34, 13);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 305, 'Ť'), statusLabel, 5, 0, 114, 93);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 743, 'ʲ'), logoPictureBox, 11, 0, 460, 483);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 743, 'ʲ'), bottomPanel, 6, 0, 1003, 964);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 184, 'í'), footerLabel, 7, 0, 33, 14);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 126, '+'), footerPanel, 8, 0, 508, 467);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.LayoutPanel, 635, 'Ȯ'), hintLabel, 9, 0, 908, 931);
            ControlHelpers.SetName(gridHost.LayoutPanel, DecryptCachedString(12L, typeof(ControlHelpers), 8, 1489256741), 547, 613);
            // 
            // FooterPanel
            // 
            ContractSerializer.SetBackColor(gridHost.FooterPanel, HistoricalDataProgressForm.GetDefaultColor('e', 102), 598, 636);
            MarketDataState.SetPanelBorderStyle(gridHost.FooterPanel, BorderStyle.FixedSingle, 410, 465);
            TypeResolver.ApplyResources(resources, gridHost.FooterPanel, SymbolGridForm.DecodeString(8, 12, 580421526), 862, 883);
            ControlHelpers.SetName(gridHost.FooterPanel, SymbolGridForm.DecodeString(5, 17, 580421531), 86, 16);
            // 
            // SidePanel
            // 
            ContractSerializer.SetBackColor(gridHost.SidePanel, IB.FrmDisclaimer.GetPanelBackColor(713, '˟'), 104, 66);
            MarketDataState.SetPanelBorderStyle(gridHost.SidePanel, BorderStyle.FixedSingle, 359, 300);
            TypeResolver.ApplyResources(resources, gridHost.SidePanel, MarketDataState.DecodeString(953091181, 8, 3), 986, 1015);
            ControlHelpers.SetName(gridHost.SidePanel, MarketDataState.DecodeString(953091183, 15, 1), 95, 25);
            // 
            // StatusLabel
            // 
            TypeResolver.ApplyResources(resources, gridHost.StatusLabel, StringTable.Decode(typeof(SymbolCacheStore.OptionPriceRow), 1, 1692290849), 444, 401);
            ControlHelpers.SetName(gridHost.StatusLabel, StringTable.Decode(typeof(SymbolGridPanel.RowSelectionState), 4, 1692290852), 909, 971);
            // 
            // statusLabel
            // 
            TypeResolver.ApplyResources(resources, statusLabel, TypeResolver.DecodeString(typeof(HistoricalDataProgressForm.ProgressClosure), 5, 1130048534), 672, 653);
            ControlHelpers.SetName(statusLabel, TypeResolver.DecodeString(typeof(RequestDispatcher.DisclaimerIntRequest), 0, 1130048531), 976, 918);
            // 
            // logoPictureBox
            // 
            IB.frmLoginNotice.SetCursor(logoPictureBox, CursorSource.GetCursor('ϖ', 934), 485, 470);
            TypeResolver.ApplyResources(resources, logoPictureBox, DecryptCachedString(14L, typeof(IB.IBDataFeed.OptionsChainSimpleResult), 6, 1489256726), 558, 515);
            ControlHelpers.SetName(logoPictureBox, DecryptCachedString(14L, typeof(RequestDispatcher.SingleIntRequest), 7, 1489256727), 337, 279);
            ResourceBootstrap.SetTabStop(logoPictureBox, false, 'ï', 206);
            // 
            // bottomPanel
            // 
            ContractSerializer.SetBackColor(bottomPanel, ContractSerializer.GetIndianRedColor('Ʀ', 'ƍ'), 752, 730);
            MarketDataState.SetPanelBorderStyle(bottomPanel, BorderStyle.FixedSingle, 935, 1004);
            TypeResolver.ApplyResources(resources, bottomPanel, MarketDataState.DecodeString(953091177, 22, 8), 471, 506);
            ControlHelpers.SetName(bottomPanel, MarketDataState.DecodeString(953091170, 26, 3), 1020, 954);
            // 
            // footerLabel
            // 
            TypeResolver.ApplyResources(resources, footerLabel, SymbolGridForm.DecodeString(1, 5, 580421520), 333, 352);
            ControlHelpers.SetName(footerLabel, SymbolGridForm.DecodeString(8, 27, 580421529), 459, 397);
            // 
            // footerPanel
            // 
            MarketDataState.SetPanelBorderStyle(footerPanel, BorderStyle.FixedSingle, 21, 94);
            TypeResolver.ApplyResources(resources, footerPanel, ContractSerializer.LookupString(null, 4, 1314832143), 394, 423);
            ControlHelpers.SetName(footerPanel, ContractSerializer.LookupString(null, 6, 1314832141), 963, 901);
            // 
            // hintLabel
            // 
            TypeResolver.ApplyResources(resources, hintLabel, TypeResolver.DecodeString(typeof(IB.IBDataFeed.OptionEntry), 6, 1130048522), 944, 925);
            ControlHelpers.SetName(hintLabel, TypeResolver.DecodeString(typeof(IB.IBDataFeed.BarTick), 3, 1130048527), 455, 385);
            // 
            // ToolbarPanel
            // 
            ResourceBootstrap.SetPanelColors(gridHost.ToolbarPanel, IB.ctlBookSettings.GetControlColor(373, 271), 'ʪ', 713);
            ControlHelpers.SetColorSchemeStyle(gridHost.ToolbarPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, '\u036E', '\u0346');
            ControlHelpers.GetControls(gridHost.ToolbarPanel, 765, 669).Add(gridHost.DetailLayoutPanel);
            ResourceBootstrap.SetPanelColors(gridHost.ToolbarPanel, Color.Empty, 'æ', 130);
            TypeResolver.ApplyResources(resources, gridHost.ToolbarPanel, TypeResolver.DecodeString(typeof(RequestDispatcher.IntValueRequest), 6, 1130048527), 171, 134);
            ControlHelpers.SetName(gridHost.ToolbarPanel, TypeResolver.DecodeString(typeof(SymbolGridForm.ShowOnlyPredefinedClosure), 0, 1130048521), 17, 87);
            ResourceLookup.SetAlignment(GetPanelItemStyle(gridHost.ToolbarPanel, 343, 284), StringAlignment.Center, 445, 447);
            ColumnAccessor.SetColorSchemePart(IB.frmEditHistoricalData.GetBackColor1(GetPanelItemStyle(gridHost.ToolbarPanel, 709, 654), 713, 'ʄ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 'ų', 295);
            IB.ctlBookSettings.SetBorder(GetPanelItemStyle(gridHost.ToolbarPanel, 448, 395), DevComponents.DotNetBar.eBorderType.SingleLine, 711, 746);
            ColumnAccessor.SetColorSchemePart(IB.SerializationSupport.GetBorderColor(GetPanelItemStyle(gridHost.ToolbarPanel, 390, 461), 'ʲ', 677), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, '\u0317', 835);
            ColumnAccessor.SetColorSchemePart(HistoricalDataProgressForm.GetForeColor(GetPanelItemStyle(gridHost.ToolbarPanel, 740, 687), 358, 376), DevComponents.DotNetBar.eColorSchemePart.PanelText, 'A', 21);
            SymbolGridForm.SetGradientAngle(GetPanelItemStyle(gridHost.ToolbarPanel, 694, 765), 90, 'Ā', 'Ĕ');
            // 
            // DetailLayoutPanel
            // 
            ContractSerializer.SetBackColor(gridHost.DetailLayoutPanel, IB.Properties.Resources.GetBackgroundColor('\\', 16), 776, 802);
            TypeResolver.ApplyResources(resources, gridHost.DetailLayoutPanel, ContractSerializer.LookupString(null, 0, 1314832134), 412, 433);
            ContractSerializer.AddTableControl(HistoricalDataProgressForm.GetLayoutControls(gridHost.DetailLayoutPanel, 457, 'Ɯ'), filterCheckBox, 2, 2, 335, 352);
            gridHost.DetailLayoutPanel.Controls.Add(gridHost.ApplyButton, 0, 2);
            gridHost.DetailLayoutPanel.Controls.Add(gridHost.CancelButton, 1, 2);
            gridHost.DetailLayoutPanel.Controls.Add(actionButton, 3, 2);
            gridHost.DetailLayoutPanel.Controls.Add(gridHost.DataGrid, 0, 0);
            gridHost.DetailLayoutPanel.Name = ContractSerializer.LookupString(null, 1, 1314832135);
            // 
            // filterCheckBox
            // 
            filterCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(filterCheckBox, DecryptCachedString(1L, typeof(IB.IBDataFeed.TicksCacheStorage), 6, 1489256721));
            filterCheckBox.Name = DecryptCachedString(8L, typeof(RequestDispatcher.OneIntRequest), 8, 1489256735);
            filterCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ApplyButton
            // 
            gridHost.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(gridHost.ApplyButton, MarketDataState.DecodeStringWithType(774241478, typeof(IB.IBDataFeed.OrderRecord), 2));
            gridHost.ApplyButton.Name = MarketDataState.DecodeStringWithType(774241484, typeof(IB.IBDataFeed.BarFrame), 8);
            gridHost.ApplyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CancelButton
            // 
            gridHost.CancelButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(gridHost.CancelButton, DecryptCachedString(0L, typeof(SymbolGridForm.FilterCategoriesClosure), 6, 1489256732));
            gridHost.CancelButton.Name = DecryptCachedString(7L, typeof(CursorSource.CursorState), 2, 1489256728);
            gridHost.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // actionButton
            // 
            actionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(actionButton, MarketDataState.DecodeStringWithType(774241530, typeof(IB.IBDataFeed.ContractNote), 1));
            actionButton.Name = MarketDataState.DecodeStringWithType(774241531, typeof(SymbolRecord), 0);
            actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // DataGrid
            // 
            gridHost.DataGrid.BackColor = Color.Transparent;
            gridHost.DetailLayoutPanel.SetColumnSpan(gridHost.DataGrid, 4);
            resources.ApplyResources(gridHost.DataGrid, SymbolGridForm.DecodeTypedString(1110614029, typeof(IB.IBDataFeed.AccountBook), 5));
            gridHost.DataGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            gridHost.DataGrid.LicenseKey = SymbolGridForm.DecodeTypedString(1110614039, typeof(IB.SerializationSupport.ChunkReader), 2);
            gridHost.DataGrid.Name = SymbolGridForm.DecodeTypedString(1110614025, typeof(IB.IBDataFeed.AggregateBar), 1);
            gridHost.DetailLayoutPanel.SetRowSpan(gridHost.DataGrid, 2);
            // 
            // SymbolGridPanel
            // 
            resources.ApplyResources(this, StringTable.Decode(typeof(IB.IBDataFeed.ContractItem), 6, 1692290877));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(gridHost.ToolbarPanel);
            base.Controls.Add(gridHost.HeaderPanel);
            base.Name = ContractSerializer.LookupString(null, 8, 1314832137);
            gridHost.HeaderPanel.ResumeLayout(false);
            gridHost.LayoutPanel.ResumeLayout(false);
            gridHost.LayoutPanel.PerformLayout();
            ((ISupportInitialize)logoPictureBox).EndInit();
            gridHost.ToolbarPanel.ResumeLayout(false);
            gridHost.DetailLayoutPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void HandleGridRefresh(object sender, EventArgs e) => LoadSymbols(true);
        private void HandleRefreshFilter(object sender, DevComponents.DotNetBar.SuperGrid.GridRefreshFilterEventArgs e) => LoadSymbols(true);

        private void HandleRowDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridRowDoubleClickEventArgs e)
        {
            if (e == null)
                return;

            // If the event has no row container, nothing is selected and no confirmation is
            // raised.
            if (GetGridContainer<DevComponents.DotNetBar.SuperGrid.GridRowEventArgs>(e, 'Ɨ', 431) == null)
                return;

            ControlHelpers.SetSelected(GetGridContainer<DevComponents.DotNetBar.SuperGrid.GridRowEventArgs>(e, 'Š', 344), true, 826, '\u0369');

            confirmedHandler?.Invoke(this, EventArgs.Empty);
        }

        private void HandleLoad(object sender, EventArgs e)
        {
            // The panel is disabled and the busy cursor is shown before cache work starts. The
            // finally block restores both, even when loading throws.
            MarketDataState.SetControlEnabled(this, false, 'ʻ', 640);
            IB.frmLoginNotice.SetCursor(this, IB.SerializationSupport.GetBusyCursor(214, 'Ò'), 752, 707);
            ContractEditor.PumpMessages('ɔ', 524);
            try
            {
                SymbolCacheStore.EnsureDirectories();
                SymbolCacheStore.RefreshCaches(false);
                LoadSymbols(true);
            }
            catch (Exception ex)
            {
                GetLogger(977, 903).Error(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                Enabled = true;
                Application.DoEvents();
            }
        }

        private void OnSelectionChanged(object sender, EventArgs e) => confirmedHandler?.Invoke(sender, e);

        private void HandleCheckedChanged(object sender, EventArgs e) => IB.frmLoginNotice.SetVisible(gridHost.HeaderPanel, false, 134, 159);

        /// <summary>
        /// Matches only symbols whose CategoryID equals the selectedIndex value.
        /// </summary>
        private bool MatchesCategory(PreloadedSymbolData symbol) => symbol.CategoryID == selectedIndex;
        private bool IsInCategoryList(PreloadedSymbolData symbol) => categoryIds.Contains(symbol.CategoryID);
    }
}
