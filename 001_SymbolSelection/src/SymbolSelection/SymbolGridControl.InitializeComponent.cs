/*
 * Builds the control's layout and routes its events. One bordered panel holds a table with the
 * symbol grid spanning five columns and two rows, above a row of buttons and a check box. A second
 * panel holds a single-row legend of color swatches, labels and a close picture. The handlers send
 * refresh and filter requests to RefreshSymbols(true) and pass row double-clicks on through
 * chartHost.SelectionChanged.
 */
using SymbolManagerConnector;
using System;
using System.Windows.Forms;

namespace SymbolSelection
{
    internal sealed partial class SymbolGridControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Layout is suspended on every container before properties are set and resumed at the end,
        /// so children are arranged once rather than after each change.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolGridControl));
            chartHost.GridPanel = new DevComponents.DotNetBar.PanelEx();
            chartHost.GridLayout = new beeUI.beeTableLayoutPanel();
            filterCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            chartHost.LeftButton = new DevComponents.DotNetBar.ButtonX();
            chartHost.RightButton = new DevComponents.DotNetBar.ButtonX();
            refreshButton = new DevComponents.DotNetBar.ButtonX();
            chartHost.SymbolGrid = new beeUI.beeSuperGrid();
            chartHost.LegendPanel = new DevComponents.DotNetBar.PanelEx();
            chartHost.LegendLayout = new beeUI.beeTableLayoutPanel();
            chartHost.WhiteSwatch = new System.Windows.Forms.Panel();
            chartHost.BlueSwatch = new System.Windows.Forms.Panel();
            chartHost.LegendLabel = new System.Windows.Forms.Label();
            statusLabel2 = new System.Windows.Forms.Label();
            chartHost.CloseButton = new System.Windows.Forms.PictureBox();
            chartHost.RedSwatch = new System.Windows.Forms.Panel();
            countLabel = new System.Windows.Forms.Label();
            chartHost.PlainSwatch = new System.Windows.Forms.Panel();
            statusLabel = new System.Windows.Forms.Label();
            chartHost.GridPanel.SuspendLayout();
            chartHost.GridLayout.SuspendLayout();
            chartHost.LegendPanel.SuspendLayout();
            chartHost.LegendLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chartHost.CloseButton).BeginInit();
            SuspendLayout();
            chartHost.GridPanel.CanvasColor = AssemblyResolver.PickColor('ͬ', 829);
            chartHost.GridPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartHost.GridPanel.Controls.Add(chartHost.GridLayout);
            chartHost.GridPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(chartHost.GridPanel, SymbolPickerWindow.GetString2(null, 5, 1427520170));
            chartHost.GridPanel.Name = SymbolPickerWindow.GetString2(null, 4, 1427520171);
            chartHost.GridPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            chartHost.GridPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            chartHost.GridPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            chartHost.GridPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            chartHost.GridPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            chartHost.GridPanel.Style.GradientAngle = 90;
            chartHost.GridLayout.BackColor = AssemblyResolver.PickColor('Ȣ', 624);
            resources.ApplyResources(chartHost.GridLayout, LoginSettingsPanel.DecodeString(604231222, 3, 11L, 7L));
            chartHost.GridLayout.Controls.Add(filterCheckBox, 2, 2);
            chartHost.GridLayout.Controls.Add(chartHost.LeftButton, 0, 2);
            chartHost.GridLayout.Controls.Add(chartHost.RightButton, 1, 2);
            chartHost.GridLayout.Controls.Add(refreshButton, 4, 2);
            chartHost.GridLayout.Controls.Add(chartHost.SymbolGrid, 0, 0);
            chartHost.GridLayout.Name = LoginSettingsPanel.DecodeString(604231221, 0, 14L, 10L);
            filterCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(filterCheckBox, SymbolPickerWindow.GetString2(null, 1, 1427520165));
            filterCheckBox.Name = SymbolPickerWindow.GetString2(null, 4, 1427520160);
            filterCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartHost.LeftButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(chartHost.LeftButton, LoginSettingsPanel.DecodeString(604231224, 0, 6L, 2L));
            chartHost.LeftButton.Name = LoginSettingsPanel.DecodeString(604231227, 3, 2L, 11L);
            chartHost.LeftButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartHost.RightButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(chartHost.RightButton, SymbolPickerWindow.GetString2(null, 5, 1427520164));
            chartHost.RightButton.Name = SymbolPickerWindow.GetString2(null, 3, 1427520162);
            chartHost.RightButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            refreshButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(refreshButton, LoginSettingsPanel.DecodeString(604231170, 1, 11L, 0L));
            refreshButton.Name = LoginSettingsPanel.DecodeString(604231179, 8, 14L, 2L);
            refreshButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartHost.SymbolGrid.BackColor = AssemblyResolver.PickColor('Ū', 312);
            chartHost.GridLayout.SetColumnSpan(chartHost.SymbolGrid, 5);
            resources.ApplyResources(chartHost.SymbolGrid, SymbolPickerWindow.GetString2(null, 7, 1427520153));
            chartHost.SymbolGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.NotSet;
            chartHost.SymbolGrid.LicenseKey = SymbolPickerWindow.GetString2(null, 6, 1427520157);
            chartHost.SymbolGrid.Name = SymbolPickerWindow.GetString2(null, 8, 1427520150);
            chartHost.GridLayout.SetRowSpan(chartHost.SymbolGrid, 2);
            chartHost.LegendPanel.CanvasColor = AssemblyResolver.PickColor('ο', 1006);
            chartHost.LegendPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            chartHost.LegendPanel.Controls.Add(chartHost.LegendLayout);
            chartHost.LegendPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(chartHost.LegendPanel, SymbolPickerWindow.GetString2(null, 7, 1427520117));
            chartHost.LegendPanel.Name = SymbolPickerWindow.GetString2(null, 6, 1427520116);
            chartHost.LegendPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            chartHost.LegendPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            chartHost.LegendPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            chartHost.LegendPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            chartHost.LegendPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            chartHost.LegendPanel.Style.GradientAngle = 90;
            chartHost.LegendLayout.BackColor = AssemblyResolver.PickColor('̝', 847);
            resources.ApplyResources(chartHost.LegendLayout, LoginSettingsPanel.DecodeString(604231170, 4, 2L, 11L));
            chartHost.LegendLayout.Controls.Add(chartHost.WhiteSwatch, 2, 0);
            chartHost.LegendLayout.Controls.Add(chartHost.BlueSwatch, 4, 0);
            chartHost.LegendLayout.Controls.Add(chartHost.LegendLabel, 3, 0);
            chartHost.LegendLayout.Controls.Add(statusLabel2, 5, 0);
            chartHost.LegendLayout.Controls.Add(chartHost.CloseButton, 11, 0);
            chartHost.LegendLayout.Controls.Add(chartHost.RedSwatch, 6, 0);
            chartHost.LegendLayout.Controls.Add(countLabel, 7, 0);
            chartHost.LegendLayout.Controls.Add(chartHost.PlainSwatch, 8, 0);
            chartHost.LegendLayout.Controls.Add(statusLabel, 9, 0);
            chartHost.LegendLayout.Name = LoginSettingsPanel.DecodeString(604231169, 7, 6L, 12L);
            chartHost.WhiteSwatch.BackColor = System.Drawing.Color.White;
            chartHost.WhiteSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(chartHost.WhiteSwatch, SymbolPickerWindow.GetString2(null, 3, 1427520108));
            chartHost.WhiteSwatch.Name = SymbolPickerWindow.GetString2(null, 0, 1427520111);
            chartHost.BlueSwatch.BackColor = System.Drawing.Color.LightSkyBlue;
            chartHost.BlueSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(chartHost.BlueSwatch, LoginSettingsPanel.DecodeString(604231169, 8, 2L, 15L));
            chartHost.BlueSwatch.Name = LoginSettingsPanel.DecodeString(604231183, 6, 13L, 2L);
            resources.ApplyResources(chartHost.LegendLabel, SymbolPickerWindow.GetString2(null, 5, 1427520097));
            chartHost.LegendLabel.Name = SymbolPickerWindow.GetString2(null, 6, 1427520098);
            resources.ApplyResources(statusLabel2, LoginSettingsPanel.DecodeString(604231179, 7, 13L, 8L));
            statusLabel2.Name = LoginSettingsPanel.DecodeString(604231177, 5, 10L, 1L);
            chartHost.CloseButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(chartHost.CloseButton, LoginSettingsPanel.DecodeString(604231199, 8, 13L, 2L));
            chartHost.CloseButton.Name = LoginSettingsPanel.DecodeString(604231185, 6, 10L, 9L);
            chartHost.CloseButton.TabStop = false;
            chartHost.RedSwatch.BackColor = System.Drawing.Color.IndianRed;
            chartHost.RedSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(chartHost.RedSwatch, LoginSettingsPanel.DecodeString(604231192, 2, 15L, 11L));
            chartHost.RedSwatch.Name = LoginSettingsPanel.DecodeString(604231194, 0, 1L, 15L);
            resources.ApplyResources(countLabel, SymbolPickerWindow.GetString2(null, 6, 1427520103));
            countLabel.Name = SymbolPickerWindow.GetString2(null, 2, 1427520099);
            chartHost.PlainSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(chartHost.PlainSwatch, SymbolPickerWindow.GetString2(null, 3, 1427520093));
            chartHost.PlainSwatch.Name = SymbolPickerWindow.GetString2(null, 5, 1427520091);
            resources.ApplyResources(statusLabel, LoginSettingsPanel.DecodeString(604231195, 6, 8L, 13L));
            statusLabel.Name = LoginSettingsPanel.DecodeString(604231192, 5, 10L, 3L);
            resources.ApplyResources(this, LoginSettingsPanel.DecodeString(604231618, 1, 1L, 3L));
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(chartHost.GridPanel);
            Controls.Add(chartHost.LegendPanel);
            DoubleBuffered = true;
            Name = SymbolPickerWindow.GetString2(null, 7, 1427520092);
            chartHost.GridPanel.ResumeLayout(false);
            chartHost.GridLayout.ResumeLayout(false);
            chartHost.LegendPanel.ResumeLayout(false);
            chartHost.LegendLayout.ResumeLayout(false);
            chartHost.LegendLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chartHost.CloseButton).EndInit();
            ResumeLayout(false);
        }

        private void OnDataRefreshRequested(object sender, EventArgs e)
        {
            RefreshSymbols(true);
        }

        private void OnGridRefreshFilter(object sender, DevComponents.DotNetBar.SuperGrid.GridRefreshFilterEventArgs e)
        {
            RefreshSymbols(true);
        }

        private void OnGridRowDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridRowDoubleClickEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (e.GridRow != null)
            {
                // The row is selected before the event fires, so handlers that read the selection
                // see the double-clicked row.
                e.GridRow.IsSelected = true;
                chartHost.SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            Enabled = false;
            Cursor = Cursors.WaitCursor;
            // DoEvents lets the disabled state and wait cursor paint before the blocking reload.
            // The finally block restores them even if the reload throws. The exception is logged,
            // not rethrown.
            Application.DoEvents();
            try
            {
                SymbolCache.Reload(false);
                RefreshSymbols(true);
            }
            catch (Exception ex)
            {
                LoginSettingsPanel.GetDataFeedLogger(225, 241).Error(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                Enabled = true;
                Application.DoEvents();
            }
        }

        private void RaiseSelectionChanged(object sender, EventArgs e)
        {
            // Copying the handler to a local keeps it from becoming null between the check and the
            // call.
            EventHandler handler = chartHost.SelectionChanged;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        private void OnBusyStateChanged(object sender, EventArgs e)
        {
            chartHost.LegendPanel.Visible = false;
        }

        private bool MatchesSelectedCategory(UnderlyingGrid.PreloadedSymbolData symbol)
        {
            // Matches by comparing CategoryID with the pendingRowCount field.
            return symbol.CategoryID == pendingRowCount;
        }

        private bool IsKnownCategory(UnderlyingGrid.PreloadedSymbolData symbol)
        {
            return chartHost.SymbolFilter.Contains(symbol.CategoryID);
        }
    }
}
