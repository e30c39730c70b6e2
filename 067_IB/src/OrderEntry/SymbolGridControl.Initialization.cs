/*
 * Builds a panel, button and grid layout and reloads the grid when events fire. Settings changes,
 * filter refreshes and the reload button all call ReloadGrid(true), and the reload button first
 * rebuilds the contract caches. A row double-click selects that row and raises refreshHandler.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SymbolManagerConnector;
using static SymbolManagerConnector.UnderlyingGrid;
using System.Drawing;
using System.Runtime.CompilerServices;
using beeUI;

namespace OrderEntry
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        /// <summary>
        /// Each container suspends layout before its children are added and resumes at the end, so
        /// layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolGridControl));
            gridHost.MainPanel = new PanelEx();
            contentLayout = new beeTableLayoutPanel();
            leftPanel = new Panel();
            centerPanel = new Panel();
            titleLabel = new Label();
            gridHost.TitleLabel = new Label();
            gridHost.LogoBox = new PictureBox();
            gridHost.ContentPanel = new Panel();
            gridHost.DescriptionLabel = new Label();
            footerPanel = new Panel();
            gridHost.FooterLabel = new Label();
            buttonPanel = new PanelEx();
            gridHost.LayoutPanel = new beeTableLayoutPanel();
            gridHost.AcceptCheckBox = new CheckBoxX();
            gridHost.OkButton = new ButtonX();
            okButton = new ButtonX();
            actionButton = new ButtonX();
            gridHost.GridControl = new beeSuperGrid();
            gridHost.MainPanel.SuspendLayout();
            contentLayout.SuspendLayout();
            ((ISupportInitialize)gridHost.LogoBox).BeginInit();
            buttonPanel.SuspendLayout();
            gridHost.LayoutPanel.SuspendLayout();
            SuspendLayout();

            gridHost.MainPanel.CanvasColor = SystemColors.Control;
            gridHost.MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            gridHost.MainPanel.Controls.Add(contentLayout);
            gridHost.MainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(gridHost.MainPanel, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943432, 3));
            gridHost.MainPanel.Name = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943433, 2);
            gridHost.MainPanel.Style.Alignment = StringAlignment.Center;
            gridHost.MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            gridHost.MainPanel.Style.Border = eBorderType.SingleLine;
            gridHost.MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            gridHost.MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            gridHost.MainPanel.Style.GradientAngle = 90;

            contentLayout.BackColor = SystemColors.Control;
            resources.ApplyResources(contentLayout, ProgressForm.DecodeString(0L, 3, 1883872949));
            contentLayout.Controls.Add(leftPanel, 2, 0);
            contentLayout.Controls.Add(centerPanel, 4, 0);
            contentLayout.Controls.Add(titleLabel, 3, 0);
            contentLayout.Controls.Add(gridHost.TitleLabel, 5, 0);
            contentLayout.Controls.Add(gridHost.LogoBox, 11, 0);
            contentLayout.Controls.Add(gridHost.ContentPanel, 6, 0);
            contentLayout.Controls.Add(gridHost.DescriptionLabel, 7, 0);
            contentLayout.Controls.Add(footerPanel, 8, 0);
            contentLayout.Controls.Add(gridHost.FooterLabel, 9, 0);
            contentLayout.Name = ProgressForm.DecodeString(8L, 4, 1883872946);

            leftPanel.BackColor = IB.Resources.frmCustomFilterExpiries.PickColor('ȿ', 534);
            leftPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(leftPanel, ChartOrderForm.DecodeResourceString(null, 32552831, 2, 5L));
            leftPanel.Name = ChartOrderForm.DecodeResourceString(null, 32552825, 4, 2L);

            centerPanel.BackColor = DisclaimerForm.PickHighlightColor('\u009F', 176);
            centerPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(centerPanel, IB.SerializationSupport.DecodeString(8, null, 1076821388));
            centerPanel.Name = IB.SerializationSupport.DecodeString(4, null, 1076821376);

            resources.ApplyResources(titleLabel, IB.ctlBookSettings.DecodeString(3, 1650086508, null));
            titleLabel.Name = IB.ctlBookSettings.DecodeString(4, 1650086507, null);

            resources.ApplyResources(gridHost.TitleLabel, ProgressForm.DecodeString(9L, 5, 1883872956));
            gridHost.TitleLabel.Name = ProgressForm.DecodeString(0L, 6, 1883872959);

            gridHost.LogoBox.Cursor = Cursors.Hand;
            resources.ApplyResources(gridHost.LogoBox, IB.SerializationSupport.DecodeString(4, null, 1076821407));
            gridHost.LogoBox.Name = IB.SerializationSupport.DecodeString(8, null, 1076821395);
            gridHost.LogoBox.TabStop = false;

            gridHost.ContentPanel.BackColor = SystemColors.Control;
            gridHost.ContentPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(gridHost.ContentPanel, ContractQuote.DecodeCachedString(869979342, 4, 24));
            gridHost.ContentPanel.Name = ContractQuote.DecodeCachedString(869979330, 8, 30);

            resources.ApplyResources(gridHost.DescriptionLabel, ItemGridControl.ReadResourceName(3, '\u0001', 2125342300, 9L));
            gridHost.DescriptionLabel.Name = ItemGridControl.ReadResourceName(7, 'í', 2125342296, 13L);

            footerPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(footerPanel, IBAccountParametersPanel.DecodeString(417366405, '¾', 4));
            footerPanel.Name = IBAccountParametersPanel.DecodeString(417366407, 'Ì', 6);

            resources.ApplyResources(gridHost.FooterLabel, ContractQuote.DecodeCachedString(869979349, 2, 22));
            gridHost.FooterLabel.Name = ContractQuote.DecodeCachedString(869979349, 2, 28);

            buttonPanel.CanvasColor = SystemColors.Control;
            buttonPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            buttonPanel.Controls.Add(gridHost.LayoutPanel);
            buttonPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(buttonPanel, OptionChainSelectionSnapshot.DecodeTypeString(typeof(AccountDetailsView.AccountPopulateState), 838805393, 'Å', 8));
            buttonPanel.Name = OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.HistoricalDataRequestParameters), 838805393, '@', 8);
            buttonPanel.Style.Alignment = StringAlignment.Center;
            buttonPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            buttonPanel.Style.Border = eBorderType.SingleLine;
            buttonPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            buttonPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            buttonPanel.Style.GradientAngle = 90;

            gridHost.LayoutPanel.BackColor = SystemColors.Control;
            resources.ApplyResources(gridHost.LayoutPanel, IBAccountParametersPanel.DecodeString(417366411, 'ì', 7));
            gridHost.LayoutPanel.Controls.Add(gridHost.AcceptCheckBox, 2, 2);
            gridHost.LayoutPanel.Controls.Add(gridHost.OkButton, 0, 2);
            gridHost.LayoutPanel.Controls.Add(okButton, 1, 2);
            gridHost.LayoutPanel.Controls.Add(actionButton, 3, 2);
            gridHost.LayoutPanel.Controls.Add(gridHost.GridControl, 0, 0);
            gridHost.LayoutPanel.Name = IBAccountParametersPanel.DecodeString(417366410, '\u008D', 6);

            gridHost.AcceptCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(gridHost.AcceptCheckBox, IB.SerializationSupport.DecodeString(8, null, 1076821398));
            gridHost.AcceptCheckBox.Name = IB.SerializationSupport.DecodeString(5, null, 1076821403);
            gridHost.AcceptCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;

            gridHost.OkButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(gridHost.OkButton, IBAccountParametersPanel.DecodeString(417366415, '*', 4));
            gridHost.OkButton.Name = IBAccountParametersPanel.DecodeString(417366410, 'ê', 1);
            gridHost.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;

            okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(okButton, IB.SerializationSupport.DecodeString(3, null, 1076821398));
            okButton.Name = IB.SerializationSupport.DecodeString(5, null, 1076821392);
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;

            actionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(actionButton, ItemGridControl.ReadResourceName(3, 'b', 2125342297, 9L));
            actionButton.Name = ItemGridControl.ReadResourceName(4, 'ñ', 2125342302, 6L);
            actionButton.Style = eDotNetBarStyle.StyleManagerControlled;

            gridHost.GridControl.BackColor = Color.Transparent;
            gridHost.LayoutPanel.SetColumnSpan(gridHost.GridControl, 4);
            resources.ApplyResources(gridHost.GridControl, ContractQuote.DecodeCachedString(869979359, 3, 22));
            gridHost.GridControl.ExpandButtonType = ExpandButtonType.None;
            gridHost.GridControl.LicenseKey = ContractQuote.DecodeCachedString(869979359, 6, 5);
            gridHost.GridControl.Name = ContractQuote.DecodeCachedString(869979354, 6, 18);
            gridHost.LayoutPanel.SetRowSpan(gridHost.GridControl, 2);

            resources.ApplyResources(this, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943441, 1));
            base.AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(buttonPanel);
            Controls.Add(gridHost.MainPanel);
            base.Name = "frmEdit";
            gridHost.MainPanel.ResumeLayout(false);
            contentLayout.ResumeLayout(false);
            contentLayout.PerformLayout();
            ((ISupportInitialize)gridHost.LogoBox).EndInit();
            buttonPanel.ResumeLayout(false);
            gridHost.LayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void HandleSettingsChanged(object sender, EventArgs e)
        {
            ReloadGrid(true);
        }

        private void HandleGridRefreshFilter(object sender, GridRefreshFilterEventArgs e)
        {
            ReloadGrid(true);
        }

        private void HandleRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
        {
            // Without a row there is nothing to select, so refreshHandler is not raised.
            if (e == null || e.GridRow == null)
                return;

            e.GridRow.IsSelected = true;

            refreshHandler?.Invoke(this, EventArgs.Empty);
        }

        private void HandleReloadClick(object sender, EventArgs e)
        {
            // DoEvents repaints the disabled state and wait cursor before the cache refresh blocks
            // the UI thread.
            base.Enabled = false;
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                ContractCache.CreateDataDirectories();
                ContractCache.RefreshCaches(false);

                ReloadGrid(true);
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, and the finally block still re-enables the
                // control.
                MarketOrderForm.GetLogger(414, 'Ƶ').Error(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                base.Enabled = true;
                Application.DoEvents();
            }
        }

        private void RaiseChanged(object sender, EventArgs e)
        {
            refreshHandler?.Invoke(sender, e);
        }

        private void HandleVisibleChanged(object sender, EventArgs e)
        {
            // The main panel is hidden on every visibility change, whether the control is being
            // shown or hidden.
            gridHost.MainPanel.Visible = false;
        }

        private bool IsSelectedCategory(PreloadedSymbolData symbol)
        {
            return symbol.CategoryID == pendingSelectionId;
        }

        private bool IsInCategoryList(PreloadedSymbolData symbol)
        {
            return categoryIds.Contains(symbol.CategoryID);
        }
    }
}
