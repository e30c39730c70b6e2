/*
 * Builds the panel's control tree and handles its events. InitializeComponent creates two styled
 * panels: one holds a table with the grid, action, add and cancel buttons and the show-all
 * checkbox, and the other holds a table of coloured panels, labels and a logo. Source changes and
 * grid filter refreshes call the bool overload of LoadSymbols. Row double-clicks and RaiseChanged
 * end in the shared controlSet.Changed event. The full reload disables the panel while the symbol
 * store reloads.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using static SymbolManagerConnector.UnderlyingGrid;

namespace SymbolGrid
{
    internal sealed partial class SymbolGridPanel
    {
        /// <summary>
        /// Layout is suspended on each container before children and resources are set and resumed
        /// only at the end, so positions are computed once; the logo's BeginInit/EndInit spans the
        /// same stretch.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolGridPanel));
            this.actionPanel = new PanelEx();
            this.controlSet.MainLayout = new beeUI.beeTableLayoutPanel();
            this.controlSet.Grid = new beeUI.beeSuperGrid();
            this.controlSet.ActionButton = new ButtonX();
            this.addButton = new ButtonX();
            this.cancelButton = new ButtonX();
            this.ShowAllCheckBox = new CheckBoxX();
            this.checkPanel = new PanelEx();
            this.tableLayout = new beeUI.beeTableLayoutPanel();
            this.controlSet.HeaderPanel = new Panel();
            this.headerPanel = new Panel();
            this.titleLabel = new Label();
            this.controlSet.TitleLabel = new Label();
            this.controlSet.Logo = new PictureBox();
            this.footerPanel = new Panel();
            this.statusLabel = new Label();
            this.bottomPanel = new Panel();
            this.controlSet.StatusLabel = new Label();
            this.actionPanel.SuspendLayout();
            this.controlSet.MainLayout.SuspendLayout();
            this.checkPanel.SuspendLayout();
            this.tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controlSet.Logo)).BeginInit();
            this.SuspendLayout();
            this.actionPanel.CanvasColor = System.Drawing.Color.Empty;
            this.actionPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.actionPanel.Controls.Add(this.controlSet.MainLayout);
            this.actionPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.actionPanel, DelegateHelper.GetString(5, 8, 1019076585, 8));
            this.actionPanel.Name = DelegateHelper.GetString(5, 8, 1019076585, 8);
            this.actionPanel.Style.Alignment = StringAlignment.Center;
            this.actionPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.actionPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.actionPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.actionPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.actionPanel.Style.GradientAngle = 90;
            EventRaiser.ApplyColor(this.controlSet.MainLayout, EventRaiser.GetColor(49, 12), 999, 920);
            resources.ApplyResources(this.controlSet.MainLayout, EventArgsHelper.GetString(448979070, typeof(SymbolStore.AmountHolder), 6));
            this.controlSet.MainLayout.Controls.Add(this.controlSet.Grid, 0, 0);
            this.controlSet.MainLayout.Controls.Add(this.controlSet.ActionButton, 0, 2);
            this.controlSet.MainLayout.Controls.Add(this.addButton, 1, 2);
            this.controlSet.MainLayout.Controls.Add(this.cancelButton, 4, 2);
            this.controlSet.MainLayout.Controls.Add(this.ShowAllCheckBox, 2, 2);
            this.controlSet.MainLayout.Name = EventArgsHelper.GetString(448979067, typeof(global::ConnectionState), 3);
            EventRaiser.ApplyColor(this.controlSet.Grid, EventRaiser.GetColor(702, 643), 480, 415);
            SelectionHolder.ApplyCellSpan(this.controlSet.MainLayout, this.controlSet.Grid, 5, '˝', 714);
            resources.ApplyResources(this.controlSet.Grid, SelectionHolder.DecodeString(2, 277568625, null));
            global::Obbeno.Properties.Resources.SetExpandButtonType(this.controlSet.Grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 'T', '\r');
            EventArgsHelper.ApplyGridText(this.controlSet.Grid, SelectionHolder.DecodeString(7, 277568587, null), 'Ʈ', 413);
            this.controlSet.Grid.Name = SelectionHolder.DecodeString(2, 277568625, null);
            SelectionHolder.ApplyCellSpan(this.controlSet.MainLayout, this.controlSet.Grid, 2, '×', 207);
            this.controlSet.ActionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.controlSet.ActionButton, SymbolSelectionDialog.GetCachedString(911226880, 1L, 5, 4));
            this.controlSet.ActionButton.Name = SymbolSelectionDialog.GetCachedString(911226886, 9L, 3, 5);
            this.controlSet.ActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.addButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.addButton, SelectionHolder.DecodeString(6, 277568545, null));
            this.addButton.Name = SelectionHolder.DecodeString(1, 277568550, null);
            this.addButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelButton, EventArgsHelper.GetString(448979060, typeof(SymbolSelectionForm.ShowOnlyPredefinedSetter), 3));
            this.cancelButton.Name = EventArgsHelper.GetString(448979062, typeof(SymbolGridPanel), 1);
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ShowAllCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ShowAllCheckBox, global::Obbeno.Resources.Obbeno.GetString(2128346956, 2, 'i', 0));
            this.ShowAllCheckBox.Name = global::Obbeno.Resources.Obbeno.GetString(2128346953, 7, '\u0093', 3);
            this.ShowAllCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkPanel.CanvasColor = DelegateHelper.GetCanvasColor(194, '\u008C');
            this.checkPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkPanel.Controls.Add(this.tableLayout);
            this.checkPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.checkPanel, EventArgsHelper.GetString(448979060, typeof(global::Bootstrap.Loader), 6));
            this.checkPanel.Name = EventArgsHelper.GetString(448979066, typeof(SymbolSelectionForm.MultiSelectSetter), 8);
            this.checkPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.checkPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.checkPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.checkPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.checkPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.checkPanel.Style.GradientAngle = 90;
            EventRaiser.ApplyColor(this.tableLayout, EventRaiser.GetColor(918, 939), 221, 162);
            resources.ApplyResources(this.tableLayout, global::Obbeno.Resources.Obbeno.GetString(2128346945, 4, '\u001E', 7));
            this.tableLayout.Controls.Add(this.controlSet.HeaderPanel, 2, 0);
            this.tableLayout.Controls.Add(this.headerPanel, 4, 0);
            this.tableLayout.Controls.Add(this.titleLabel, 3, 0);
            this.tableLayout.Controls.Add(this.controlSet.TitleLabel, 5, 0);
            this.tableLayout.Controls.Add(this.controlSet.Logo, 11, 0);
            this.tableLayout.Controls.Add(this.footerPanel, 6, 0);
            this.tableLayout.Controls.Add(this.statusLabel, 7, 0);
            this.tableLayout.Controls.Add(this.bottomPanel, 8, 0);
            this.tableLayout.Controls.Add(this.controlSet.StatusLabel, 9, 0);
            this.tableLayout.Name = global::Obbeno.Resources.Obbeno.GetString(2128346950, 3, 'Á', 5);
            this.controlSet.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.controlSet.HeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.controlSet.HeaderPanel, SelectionHolder.DecodeString(1, 277568545, null));
            this.controlSet.HeaderPanel.Name = SelectionHolder.DecodeString(5, 277568549, null);
            this.headerPanel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.headerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.headerPanel, DelegateHelper.GetString(15, 2, 1019076582, 3));
            this.headerPanel.Name = DelegateHelper.GetString(18, 5, 1019076577, 6);
            resources.ApplyResources(this.titleLabel, EventArgsHelper.GetString(448979083, typeof(global::Obbeno.Obbeno.ObbenoResource), 2));
            this.titleLabel.Name = EventArgsHelper.GetString(448979082, typeof(SymbolSelectionForm.DelegateCache), 3);
            resources.ApplyResources(this.controlSet.TitleLabel, EventArgsHelper.GetString(448979075, typeof(LogEntry), 7));
            this.controlSet.TitleLabel.Name = EventArgsHelper.GetString(448979072, typeof(global::Obbeno.Properties.Resources), 4);
            this.controlSet.Logo.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.controlSet.Logo, DelegateHelper.GetString(7, 3, 1019076604, 14));
            this.controlSet.Logo.Name = DelegateHelper.GetString(21, 0, 1019076607, 1);
            this.controlSet.Logo.TabStop = false;
            this.footerPanel.BackColor = System.Drawing.Color.IndianRed;
            this.footerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.footerPanel, SymbolSelectionDialog.GetCachedString(911227005, 0L, 7, 7));
            this.footerPanel.Name = SymbolSelectionDialog.GetCachedString(911227004, 4L, 6, 5);
            resources.ApplyResources(this.statusLabel, SelectionHolder.DecodeString(4, 277568569, null));
            this.statusLabel.Name = SelectionHolder.DecodeString(1, 277568572, null);
            this.bottomPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.bottomPanel, DelegateHelper.GetString(7, 8, 1019076602, 9));
            this.bottomPanel.Name = DelegateHelper.GetString(30, 3, 1019076593, 12);
            resources.ApplyResources(this.controlSet.StatusLabel, DelegateHelper.GetString(20, 0, 1019076597, 7));
            this.controlSet.StatusLabel.Name = DelegateHelper.GetString(26, 5, 1019076592, 9);
            resources.ApplyResources(this, SelectionHolder.DecodeString(4, 277568622, null));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.actionPanel);
            this.Controls.Add(this.checkPanel);
            this.Cursor = Cursors.Default;
            this.DoubleBuffered = true;
            this.Name = global::Obbeno.Resources.Obbeno.GetString(2128346936, 0, 'Ý', 8);
            this.actionPanel.ResumeLayout(false);
            this.controlSet.MainLayout.ResumeLayout(false);
            this.checkPanel.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controlSet.Logo)).EndInit();
            this.ResumeLayout(false);
        }

        void OnSourceChanged(object sender, EventArgs e)
        {
            this.LoadSymbols(true);
        }

        void OnGridRefreshFilter(object sender, GridRefreshFilterEventArgs e)
        {
            this.LoadSymbols(true);
        }

        void OnRowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
        {
            // A null argument or row returns early, so Changed fires only after a row has been
            // marked selected.
            if (e == null || e.GridRow == null)
                return;
            global::Obbeno.Properties.Resources.SetRowSelected(e.GridRow, true, '˟', 660);
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot cause a null invocation.
            EventHandler handler = this.controlSet.Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void LoadSymbols(object sender, EventArgs e)
        {
            this.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            // DoEvents lets the disabled state and wait cursor paint before the blocking reload
            // starts.
            System.Windows.Forms.Application.DoEvents();
            {
                try
                {
                    SymbolStore.ReloadAll(false);
                    this.LoadSymbols(true);
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, and the finally block still restores the
                    // cursor and re-enables the panel.
                    LiquiditySummary.SelectLogger(1009, 953).Error(ex);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    this.Enabled = true;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        void RaiseChanged(object sender, EventArgs e)
        {
            EventHandler handler = this.controlSet.Changed;
            if (handler == null)
                return;
            // Passes on the original sender and arguments rather than this panel.
            handler(sender, e);
        }

        void OnFooterResize(object sender, EventArgs e)
        {
            global::Obbeno.Resources.Errors.SetVisible(this.checkPanel, false, 118, 36);
        }

        bool MatchesCategory(PreloadedSymbolData symbol)
        {
            // Compares against the lastRowIndex field, so the result changes with that field's
            // current value.
            return symbol.CategoryID == this.lastRowIndex;
        }

        bool IsInCategorySet(PreloadedSymbolData symbol)
        {
            return this.controlSet.ColumnIds.Contains(symbol.CategoryID);
        }

        internal static void CloseReader<TReader>(TReader reader, char marker, int seed) where TReader : DbDataReader
        {
            // Only Close is called on the reader; the constraint accepts any DbDataReader subtype.
            reader.Close();
        }
    }
}
