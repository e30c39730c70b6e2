/*
 * Builds a user control with a symbol grid, three buttons and a check box, above a strip of
 * colored swatches and labels, and handles its events. Grid refresh-filter events, refresh clicks
 * and the load handler all reload through LoadSymbols(true). The load handler first refreshes the
 * symbol cache while the control is disabled. Double-clicking a row selects it and raises
 * dataChanged. Two predicates match symbols against the selected category id or the selected list
 * of ids.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;
using beeUI;

namespace OrderFeed
{
    internal sealed partial class SymbolBrowserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Layout is suspended on every container first so that the many property and child changes
        /// are applied in one pass by the ResumeLayout calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolBrowserControl));
            components.contentPanel = new DevComponents.DotNetBar.PanelEx();
            components.contentLayout = new beeUI.beeTableLayoutPanel();
            superGrid = new beeUI.beeSuperGrid();
            components.leftButton = new DevComponents.DotNetBar.ButtonX();
            actionButton = new DevComponents.DotNetBar.ButtonX();
            components.rightButton = new DevComponents.DotNetBar.ButtonX();
            components.optionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            components.whiteSwatch = new System.Windows.Forms.Panel();
            components.blueSwatch = new System.Windows.Forms.Panel();
            components.legendLabel = new System.Windows.Forms.Label();
            statusLabel = new System.Windows.Forms.Label();
            components.helpPicture = new System.Windows.Forms.PictureBox();
            components.redSwatch = new System.Windows.Forms.Panel();
            countLabel = new System.Windows.Forms.Label();
            gridPanel = new System.Windows.Forms.Panel();
            components.footerLabel = new System.Windows.Forms.Label();
            components.contentPanel.SuspendLayout();
            components.contentLayout.SuspendLayout();
            mainPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)components.helpPicture).BeginInit();
            this.SuspendLayout();
            components.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            components.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            components.contentPanel.Controls.Add(components.contentLayout);
            components.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(components.contentPanel, SymbolDetailsPanel.DecodeString(null, 769081570, 6, 26));
            components.contentPanel.Name = SymbolDetailsPanel.DecodeString(null, 769081568, 4, 27);
            components.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            components.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            components.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            components.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            components.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            components.contentPanel.Style.GradientAngle = 90;
            components.contentLayout.BackColor = BrokerSymbolSelectionWindow.PickStatusColor(549, 516);
            resources.ApplyResources(components.contentLayout, BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(SymbolCache.SymbolPlaceholder), 8, 548266845));
            components.contentLayout.Controls.Add(superGrid, 0, 0);
            components.contentLayout.Controls.Add(components.leftButton, 0, 2);
            components.contentLayout.Controls.Add(actionButton, 1, 2);
            components.contentLayout.Controls.Add(components.rightButton, 4, 2);
            components.contentLayout.Controls.Add(components.optionCheckBox, 2, 2);
            components.contentLayout.Name = BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(FeedSession.MessageHandler), 1, 548266836);
            superGrid.BackColor = BrokerSymbolSelectionWindow.PickStatusColor(419, 386);
            components.contentLayout.SetColumnSpan(superGrid, 5);
            resources.ApplyResources(superGrid, BrokerSymbolSelectionWindow.ResolveCachedStringB(0, 'û', 275942346));
            superGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            superGrid.LicenseKey = SymbolDetailsPanel.DecodeString(null, 769081627, 0, 9);
            superGrid.Name = BrokerSymbolSelectionWindow.ResolveCachedStringB(3, 'Ë', 275942345);
            components.contentLayout.SetRowSpan(superGrid, 2);
            components.leftButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(components.leftButton, PriceQuote.DecodeString(1267797898, 3, 4));
            components.leftButton.Name = PriceQuote.DecodeString(1267797889, 8, 14);
            components.leftButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(actionButton, Guard.ResolveString(1704879590, typeof(SymbolSelectionForm.InitializeState), null, 5));
            actionButton.Name = Guard.ResolveString(1704879587, typeof(CallQueue), null, 0);
            actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            components.rightButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(components.rightButton, BrokerSymbolSelectionWindow.ResolveCachedStringB(5, '?', 275942344));
            components.rightButton.Name = BrokerSymbolSelectionWindow.ResolveCachedStringB(0, ']', 275942349);
            components.rightButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            components.optionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(components.optionCheckBox, PriceQuote.DecodeString(1267797813, 4, 15));
            components.optionCheckBox.Name = PriceQuote.DecodeString(1267797813, 4, 10);
            components.optionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainPanel.CanvasColor = BrokerSymbolSelectionWindow.PickStatusColor(113, 83);
            mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(mainPanel, Guard.ResolveString(1704879363, typeof(Guard.KeyType), null, 0));
            mainPanel.Name = Guard.ResolveString(1704879364, typeof(SymbolCache.FutureRecord), null, 7);
            mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            layoutPanel.BackColor = BrokerSymbolSelectionWindow.PickStatusColor(478, 511);
            resources.ApplyResources(layoutPanel, SymbolDetailsPanel.DecodeString(null, 769081370, 7, 10));
            layoutPanel.Controls.Add(components.whiteSwatch, 2, 0);
            layoutPanel.Controls.Add(components.blueSwatch, 4, 0);
            layoutPanel.Controls.Add(components.legendLabel, 3, 0);
            layoutPanel.Controls.Add(statusLabel, 5, 0);
            layoutPanel.Controls.Add(components.helpPicture, 11, 0);
            layoutPanel.Controls.Add(components.redSwatch, 6, 0);
            layoutPanel.Controls.Add(countLabel, 7, 0);
            layoutPanel.Controls.Add(gridPanel, 8, 0);
            layoutPanel.Controls.Add(components.footerLabel, 9, 0);
            ((System.Windows.Forms.Control)layoutPanel).Name = SymbolDetailsPanel.DecodeString(null, 769081365, 8, 10);
            ((System.Windows.Forms.Control)components.whiteSwatch).BackColor = System.Drawing.Color.White;
            components.whiteSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(components.whiteSwatch, PriceQuote.DecodeString(1267797811, 7, 14));
            ((System.Windows.Forms.Control)components.whiteSwatch).Name = PriceQuote.DecodeString(1267797810, 6, 3);
            ((System.Windows.Forms.Control)components.blueSwatch).BackColor = System.Drawing.Color.LightSkyBlue;
            components.blueSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(components.blueSwatch, PriceQuote.DecodeString(1267797903, 3, 13));
            ((System.Windows.Forms.Control)components.blueSwatch).Name = PriceQuote.DecodeString(1267797898, 6, 0);
            resources.ApplyResources(components.legendLabel, SymbolDetailsPanel.DecodeString(null, 769081655, 7, 4));
            ((System.Windows.Forms.Control)components.legendLabel).Name = SymbolDetailsPanel.DecodeString(null, 769081654, 6, 0);
            resources.ApplyResources(statusLabel, BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(ControlBinder), 1, 548266769));
            ((System.Windows.Forms.Control)statusLabel).Name = BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(FeedSession.ConnectedHandler), 0, 548266768);
            ((System.Windows.Forms.Control)components.helpPicture).Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(components.helpPicture, Guard.ResolveString(1704879360, typeof(FeedSession.TickBuffer), null, 6));
            ((System.Windows.Forms.Control)components.helpPicture).Name = Guard.ResolveString(1704879367, typeof(SymbolSelectionForm.MultipleSelectionState), null, 1);
            components.helpPicture.TabStop = false;
            ((System.Windows.Forms.Control)components.redSwatch).BackColor = System.Drawing.Color.IndianRed;
            components.redSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(components.redSwatch, BrokerSymbolSelectionWindow.ResolveCachedStringB(7, '¢', 275942025));
            ((System.Windows.Forms.Control)components.redSwatch).Name = BrokerSymbolSelectionWindow.ResolveCachedStringB(3, '2', 275942029);
            resources.ApplyResources(countLabel, SymbolDetailsPanel.DecodeString(null, 769081366, 6, 12));
            ((System.Windows.Forms.Control)countLabel).Name = SymbolDetailsPanel.DecodeString(null, 769081368, 8, 3);
            gridPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(gridPanel, PriceQuote.DecodeString(1267798007, 4, 9));
            ((System.Windows.Forms.Control)gridPanel).Name = PriceQuote.DecodeString(1267798011, 8, 0);
            resources.ApplyResources(components.footerLabel, PriceQuote.DecodeString(1267798005, 3, 9));
            ((System.Windows.Forms.Control)components.footerLabel).Name = PriceQuote.DecodeString(1267798006, 0, 11);
            resources.ApplyResources(this, BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(SymbolCache.OptionCollector), 4, 548266800));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(components.contentPanel);
            base.Controls.Add(mainPanel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DoubleBuffered = true;
            this.Name = BrokerSymbolSelectionWindow.ResolveCachedStringA(typeof(BrowserResources), 8, 548266840);
            components.contentPanel.ResumeLayout(false);
            components.contentLayout.ResumeLayout(false);
            mainPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)components.helpPicture).EndInit();
            base.ResumeLayout(false);
        }
        private void OnRefreshClick(object b, System.EventArgs f)
        {
            LoadSymbols(true);
        }
        private void OnGridRefreshFilter(object b, DevComponents.DotNetBar.SuperGrid.GridRefreshFilterEventArgs f)
        {
            LoadSymbols(true);
        }
        private void OnRowDoubleClick(object b, DevComponents.DotNetBar.SuperGrid.GridRowDoubleClickEventArgs f)
        {
            // Null arguments, or a double-click that lands on no row, leave the selection
            // unchanged and raise nothing.
            if (f == null) { return; }
            if (f.GridRow == null) { return; }
            f.GridRow.IsSelected = true;
            // Copying the delegate to a local means an unsubscribe between the check and the call
            // cannot produce a null invocation.
            System.EventHandler handler = dataChanged;
            if (handler != null)
            {
                handler(this, System.EventArgs.Empty);
            }
        }
        private void OnLoadSymbols(object b, System.EventArgs f)
        {
            // Disabling the control and pumping pending events before the refresh keeps user input
            // out while symbols reload. The finally block restores the cursor and enabled state
            // even when the refresh throws.
            base.Enabled = false;
            this.Cursor = SymbolEditor.GetCursor(654, 725);
            SharedHelpers.ProcessPendingEvents('˩', 'ʑ');
            try
            {
                SymbolCache.Refresh(false);
                LoadSymbols(true);
            }
            catch (System.Exception ex)
            {
                // The exception is logged and not rethrown to the caller.
                SymbolDetailsPanel.GetLogger(802, '̠').Error(ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                base.Enabled = true;
                System.Windows.Forms.Application.DoEvents();
            }
        }
        private void RaiseItemSelected(object b, System.EventArgs f)
        {
            // Forwards the caller's sender and arguments unchanged, unlike OnRowDoubleClick, which
            // passes this and EventArgs.Empty.
            var a = dataChanged;
            if (a == null)
            {
                return;
            }
            a(b, f);
        }
        private void OnFooterResized(object b, System.EventArgs f)
        {
            mainPanel.Visible = false;
        }
        private bool IsCategoryMatch(PreloadedSymbolData b)
        {
            // Requires an exact id match, while IsCategoryInList accepts any id held in
            // components.selectedCategoryIds.
            return b.CategoryID == components.selectedCategoryId;
        }
        private bool IsCategoryInList(PreloadedSymbolData b)
        {
            return components.selectedCategoryIds.Contains(b.CategoryID);
        }
    }
}
