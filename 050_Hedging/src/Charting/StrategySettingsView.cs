/*
 * A WinForms view that lists a strategy's unexpired options in a DevComponents SuperGrid and lets
 * the user toggle each option's hedging flag through a checkbox column. The constructor builds the
 * designer controls, defines eight fixed columns, then overrides the designer's read-only defaults
 * so that column can be edited. INT_FullRedraw rebuilds one row per option, with the Option held
 * in the row Tag. A checkbox edit writes HedgingEnabled straight onto that Option and queues a
 * footer total refresh through the strategy. The two RefreshSecurities methods copy hedging flags
 * between the strategy and its draft copy, matching options by Id.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using beeUI;
using galdaLio;

namespace Charting
{
    internal sealed partial class StrategySettingsView : GridViewBase
    {
        /// <summary>
        /// Holds one row per option, and each row's Tag is the Option that the cell edits and
        /// footer totals read from.
        /// </summary>
        private beeUI.beeSuperGrid grid;

        /// <summary>
        /// Designer container, released in Dispose only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lblOrders;
        private DevComponents.DotNetBar.PanelEx pnlMain;

        public StrategySettingsView()
        {
            // Runs first because the settings below must override the designer's values: it leaves
            // AllowEdit false, ReadOnly true and AutoGenerateColumns true.
            InitializeComponent();
            this.InitializeColumns();
            this.grid.Font = this.Font;
            this.grid.PrimaryGrid.AutoGenerateColumns = false;
            this.grid.PrimaryGrid.AllowEdit = true;
            this.grid.PrimaryGrid.ReadOnly = false;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.Enabled = true;
            this.grid.PrimaryGrid.GroupByRow.FilterImageVisibility = DevComponents.DotNetBar.SuperGrid.ImageVisibility.Never;
            this.grid.PrimaryGrid.GroupByRow.Visible = false;
            this.grid.PrimaryGrid.NoRowsText = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.GetString(0, 935025670, '5', null);
            this.grid.PrimaryGrid.Footer.Visible = true;
            (this.grid.PrimaryGrid.Footer as GridTextRow).Text = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Life-cycle

        private void InitializeColumns()
        {
            // Column order here becomes DisplayIndex: Description is 0, HexColor 1, HedgingEnabled
            // 2, through HedgingValue at 7. Only HedgingEnabled is set as an editable checkbox,
            // and grid_CellValueChanged acts on that column only.
            List<GenericColumnTag> columns = new List<GenericColumnTag>
            {
                new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft,
                    columnID = galdaLio.Security.Properties.Description, HeaderText = HedgeSettingsPanel.GetColumnName('Ħ', 350)
                },
                new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft,
                    columnID = galdaLio.Security.Properties.HexColor, HeaderText = IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461609427, ':', null, 7),
                    CellType = typeof(ColorGridCell) },
                new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleCenter,
                    columnID = galdaLio.Security.Properties.HedgingEnabled, HeaderText = IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461608979, '\u0017', null, 8),
                    RenderType = typeof(GridCheckBoxXEditControl), ReadOnly = false, EditorType = typeof(GridCheckBoxXEditControl) },
                new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.UnitValue, HeaderText = HedgeSettingsPanel.GetColumnName('æ', 156), CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.UnitHedgeRatio, HeaderText = ColumnHelpers.GetHeaderText('Ƣ', 420), CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.IB_HedgingQuantity, HeaderText = ColumnHelpers.GetHeaderText('Ȓ', 533), CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.QuantityToBeHedged, HeaderText = HedgeSettingsPanel.GetColumnName('ʗ', 748), CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight,
                    columnID = galdaLio.Security.Properties.HedgingValue, HeaderText = ColumnHelpers.GetHeaderText('Đ', 280), CellType = typeof(CurrencyGridCell) },
            };
            // Clearing first means a repeated call replaces the columns instead of appending a
            // second set.
            this.grid.PrimaryGrid.Columns.Clear();

            int index = 0;
            foreach (var c in columns)
            {
                GridColumn column = c.GetColum() as GridColumn;
                column.DisplayIndex = index++;
                this.grid.PrimaryGrid.Columns.Add(column);
            }
        }

        protected override void INT_FullRedraw()
        {
            // With no strategy or no options object, the existing rows are left untouched and the
            // timer is not changed.
            if (this.strategy == null || this.strategy.Options == null)
                return;

            try
            {
                // The cast yields null when the returned list is not a List<Security>, and that
                // case returns before any row is built.
                List<Security> securities = this.strategy.GetOrderedSecuritiesList() as List<Security>;
                if (securities == null)
                    return;

                securities = securities.Where(x => x is Option && !x.IsExpired).ToList();
                // Clearing the flag stops edits from broadcasting until RefreshAllCells sets it
                // back to true.
                this.bInternalChange = false;

                this.grid.BeginUpdate();
                this.grid.PrimaryGrid.Rows.Clear();

                foreach (var o in securities)
                {
                    Option oOption = o as Option;
                    // Repeats the filter from the line above so that the row loop also holds on
                    // its own.
                    if (oOption == null || oOption.IsExpired)
                        continue;

                    GridRow row = new GridRow();
                    row.Tag = oOption;
                    // Cells are generated from the grid's columns; the row's Tag must already be
                    // set at this point.
                    GridStyle.CreateCells(row, this.grid.PrimaryGrid);
                    this.grid.PrimaryGrid.Rows.Add(row);
                }
            }
            finally
            {
                this.grid.EndUpdate();
            }

            // Reschedules the timer so it fires after one second and then every second, once the
            // rows have been rebuilt.
            if (this.tTimer != null)
                this.tTimer.Change(1000, 1000);
        }

        protected void UpdateFooterTotals()
        {
            if (this.strategy == null)
                return;

            double dTOT = 0d;

            try
            {
                // Rows whose Tag is missing or is not an Option add nothing to the sum. For
                // example, two option rows worth 100 and 250.5 give a total of 350.5.
                this.grid.PrimaryGrid.BeginDataUpdate();

                foreach (GridElement element in this.grid.PrimaryGrid.Rows)
                {
                    GridRow r = element as GridRow;
                    if (r == null)
                        continue;

                    if (r.Tag == null)
                        continue;

                    var t = r.Tag as Option;
                    if (t == null)
                        continue;

                    dTOT += this.GetRowValue(r, t);
                }
            }
            finally
            {
                (this.grid.PrimaryGrid.Footer as GridTextRow).Text = string.Format(IxroLio.Hedging.Resources.ctlSettingsWizardOrders.GetString(3, 935024835, 'ý', null), calneVo.Extensions.ToCurrencyString(dTOT, strategy.CurrencySymbol));
                this.grid.PrimaryGrid.EndDataUpdate();
            }
        }

        public override void RefreshSecurities()
        {
            if (this.draftStrategy == null)
                return;

            if (this.strategy == null)
                return;

            // Copies flags from the strategy to the draft. An option is skipped when it is expired
            // on either side, or when the draft has no option with the same Id.
            List<Security> securities = ((IEnumerable<Security>)this.strategy.Securities).Where(x => x is Option).ToList();

            foreach (var o in securities)
            {
                Option oOption = o as Option;
                if (oOption == null || oOption.IsExpired)
                    continue;

                Option oTarget = this.draftStrategy.GetSecurity(o.Id) as Option;
                if (oTarget == null || oTarget.IsExpired)
                    continue;

                oTarget.HedgingEnabled = oOption.HedgingEnabled;
            }
        }

        public override void RefreshSecuritiesFromContext()
        {
            if (this.draftStrategy == null)
                return;

            if (this.strategy == null)
                return;

            // The reverse of RefreshSecurities: the draft's flags are written back onto the
            // matching unexpired options of the strategy.
            List<Security> securities = ((IEnumerable<Security>)this.draftStrategy.Securities).Where(x => x is Option).ToList();

            foreach (var o in securities)
            {
                Option oOption = o as Option;
                if (oOption == null || oOption.IsExpired)
                    continue;

                Option oTarget = this.strategy.GetSecurity(o.Id) as Option;
                if (oTarget == null || oTarget.IsExpired)
                    continue;

                oTarget.HedgingEnabled = oOption.HedgingEnabled;
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategySettingsView));
            this.tlpMain = new beeUI.beeTableLayoutPanel();
            this.grid = new beeUI.beeSuperGrid();
            this.lblOrders = new System.Windows.Forms.Label();
            this.pnlMain = new DevComponents.DotNetBar.PanelEx();
            this.tlpMain.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tlpMain, IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461609670, '+', null, 1));
            this.tlpMain.Controls.Add(this.grid, 1, 1);
            this.tlpMain.Controls.Add(this.lblOrders, 1, 2);
            this.tlpMain.Name = IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461609664, 'î', null, 7);
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.GetString(1, 935025808, '§', null));
            this.grid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.grid.LicenseKey = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.GetString(8, 935025777, 'v', null);
            this.grid.Name = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.GetString(1, 935025808, '²', null);
            this.grid.PrimaryGrid.AllowEdit = false;
            this.grid.PrimaryGrid.AllowRowHeaderResize = true;
            this.grid.PrimaryGrid.AutoGenerateColumns = true;
            this.grid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.grid.PrimaryGrid.DefaultRowHeight = 24;
            this.grid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.grid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.grid.PrimaryGrid.GroupByRow.WatermarkText = IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461609428, ']', null, 8);
            this.grid.PrimaryGrid.MultiSelect = false;
            this.grid.PrimaryGrid.ReadOnly = true;
            this.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.grid.PrimaryGrid.RowHeaderWidth = 40;
            this.grid.PrimaryGrid.ShowCheckBox = false;
            this.grid.PrimaryGrid.ShowRowDirtyMarker = false;
            this.grid.PrimaryGrid.ShowRowGridIndex = true;
            this.grid.PrimaryGrid.ShowTreeLines = false;
            this.grid.PrimaryGrid.VirtualRowHeight = 24;
            this.grid.CellValueChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridCellValueChangedEventArgs>(this.grid_CellValueChanged);
            // 
            // lblOrders
            // 
            resources.ApplyResources(this.lblOrders, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.GetString(0, 935025813, '\'', null));
            this.lblOrders.Name = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.GetString(2, 935025815, '\u000B', null);
            // 
            // pnlMain
            // 
            this.pnlMain.CanvasColor = System.Drawing.Color.Empty;
            this.pnlMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.pnlMain.Controls.Add(this.tlpMain);
            this.pnlMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.pnlMain, IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461609439, '\u0095', null, 7));
            this.pnlMain.Name = IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461609434, 'ê', null, 2);
            this.pnlMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlMain.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlMain.Style.GradientAngle = 90;
            // 
            // StrategySettingsView
            // 
            resources.ApplyResources(this, IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461609367, '\u0003', null, 6));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Name = IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461608966, '¤', null, 7);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Settings

        private void RefreshAllCells()
        {
            // Because this is queued through BeginInvoke, the control may already be disposed by
            // the time it runs.
            if (this.IsDisposed)
                return;

            this.UpdateFooterTotals();

            beeUI.GridStyle.AutoSizeColumns(this.grid.PrimaryGrid, this.Font);

            // Set last, so the flag is on only after the first footer and column sizing pass, and
            // later checkbox edits then broadcast.
            this.bInternalChange = true;
        }

        private void DoDataRefresh()
        {
            // BeginInvoke posts the footer update to the thread that owns the control's handle,
            // whichever thread runs the queued strategy action.
            this.BeginInvoke(new MethodInvoker(this.DoFooterRefresh));
        }

        private void DoFooterRefresh()
        {
            this.UpdateFooterTotals();
        }

        #endregion

        private void grid_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridCell == null)
                return;

            if (e.GridCell.GridRow == null)
                return;

            if (e.GridCell.GridColumn == null)
                return;

            Option t = e.GridCell.GridRow.Tag as Option;
            if (t == null)
                return;

            var tag = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;

            // Only the hedging checkbox column is handled; edits in any other column are ignored
            // here.
            if ((Security.Properties)tag.columnID != Security.Properties.HedgingEnabled)
                return;

            if (e.NewValue == null)
                return;

            bool value = false;

            if (e.NewValue is string)
            {
                // A string value is trimmed and lowercased, then compared with two resource
                // strings. Any other text leaves the option unchanged.
                string sVal = (e.NewValue as string).Trim().ToLower();

                if (sVal == IxroLio.Hedging.Resources.ctlSettingsWizardOrders.GetString(4, 935025836, 'û', null))
                    value = true;
                else if (sVal == IxroLio.Hedging.SubViews.ctlSubviewCharts.GetString(461609368, 'Ç', null, 1))
                    value = false;
                else
                    return;
            }
            else
            {
                try
                {
                    // A value that is not a boolean makes the cast throw, and the edit is then
                    // ignored.
                    value = (bool)e.NewValue;
                }
                catch
                {
                    return;
                }
            }

            // When the value already matches, nothing is written, broadcast or queued, so
            // re-rendering an unchanged checkbox causes no refresh.
            if (value == t.HedgingEnabled)
                return;

            t.HedgingEnabled = value;

            if (this.bInternalChange == true)
            {
                this.OnBroadcastEvent(this, EventArgs.Empty);
            }

            // The footer total is recalculated through the strategy's run-once queue rather than
            // directly inside this event.
            this.strategy.AddRunOnceAction(new System.Action(this.DoDataRefresh));
        }

        #region Timer

        protected override void OnLoadDeferred(object obj)
        {
            base.OnLoadDeferred(obj);

            if (this.IsDisposed)
                return;

            // Deferred through BeginInvoke so the footer and column sizing run on the UI thread
            // after base loading finishes.
            this.BeginInvoke(new MethodInvoker(this.RefreshAllCells));
        }

        #endregion
    }
}
