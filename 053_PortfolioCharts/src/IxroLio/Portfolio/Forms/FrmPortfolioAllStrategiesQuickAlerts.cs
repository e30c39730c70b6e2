/*
 * Shows a read-only grid with one row for each quick alert in the workflow extensions of a
 * portfolio's strategies, and keeps one form per portfolio in a static dictionary. Create returns
 * the stored form or builds and stores a new one, and Dispose removes the entry, so a later Create
 * builds a fresh form. The constructor builds the columns, sets the grid options and sort order,
 * hooks the cell-format handler and the refresh menu item, and then calls LoadGrid. LoadGrid adds
 * a row tagged with each WorkflowItem, SetRowData fills its cells from that item's condition and
 * executor, and OnGetCellFormattedValue turns the stored operator and repeat count into display
 * text.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using IxroLio.Workflow;
using IxroLio.Workflow.Executors;

using beeUI;

namespace IxroLio.Portfolio.Forms
{

    public class FrmPortfolioAllStrategiesQuickAlerts : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Maps each portfolio to its open form; entries are added by Create and removed by
        /// Dispose.
        /// </summary>
        static readonly ConcurrentDictionary<PortfolioData, FrmPortfolioAllStrategiesQuickAlerts> _dict =
                new ConcurrentDictionary<PortfolioData, FrmPortfolioAllStrategiesQuickAlerts>();
        /// <summary>
        /// Returns the stored form for this portfolio if there is one; otherwise it constructs a
        /// form, which also loads the grid, and stores it under the portfolio, replacing any entry
        /// that is already there.
        /// </summary>
        public static FrmPortfolioAllStrategiesQuickAlerts Create(PortfolioData portfolio)
        {
            FrmPortfolioAllStrategiesQuickAlerts form;
            if (!_dict.TryGetValue(portfolio, out form))
                form = null;
            if (form != null)
            {
                return form;
            }
            else
            {
                form = new FrmPortfolioAllStrategiesQuickAlerts(portfolio);
                _dict.AddOrUpdate(portfolio, form, (m, s) => form);
                return form;
            }
        }

        /// <summary>
        /// Does nothing when no form is stored for the portfolio. Closing a shown modeless form
        /// disposes it, and Dispose then removes the dictionary entry.
        /// </summary>
        public static void CloseByPortfolio(PortfolioData portfolio)
        {
            FrmPortfolioAllStrategiesQuickAlerts form;
            if (!_dict.TryGetValue(portfolio, out form))
                form = null;
            if (form != null)
                form.Close();
        }

        /// <summary>
        /// Column tags carry these values, and both switch statements cast columnID back to this
        /// enum to choose what a cell holds and how it is shown.
        /// </summary>
        internal enum ColumnId
        {
            Header,
            Buy,
            Sell,
            Time,
            LastUpdate,
            Alive,
            Color
        }

        /// <summary>
        /// Supplies the strategies to LoadGrid and serves as the key for removing this form from
        /// the dictionary in Dispose.
        /// </summary>
        PortfolioData _portfolio = null;
        private beeUI.beeSuperGrid ssList;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        /// <summary>
        /// Private, so forms are built only through Create and are always registered. Columns must
        /// exist before the sort is added and before LoadGrid creates cells for each column.
        /// </summary>
        private FrmPortfolioAllStrategiesQuickAlerts(PortfolioData portfolio)
        {
            InitializeComponent();

            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "app.ico");
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);

            _portfolio = portfolio;
            CreateGridColumns();

            // Gives the grid the form's font, which CreateColumns and AutoSizeColumns also use for
            // sizing.
            ssList.Font = this.Font;
            ssList.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
            ssList.PrimaryGrid.GroupByRow.Visible = false;
            ssList.PrimaryGrid.ReadOnly = true;
            ssList.PrimaryGrid.MultiSelect = false;
            ssList.PrimaryGrid.ShowRowDirtyMarker = false;
            ssList.PrimaryGrid.ShowRowHeaders = false;
            // With the sort from AddSorting, rows stay ordered by strategy name, then Buy, Sell
            // and Time, all ascending, even when rows are reloaded.
            ssList.PrimaryGrid.KeepRowsSorted = true;
            ssList.PrimaryGrid.DefaultRowHeight = 0;
            // Every row is at least 24 units high.
            ssList.PrimaryGrid.MinRowHeight = 24;
            AddSorting();

            ssList.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(OnGetCellFormattedValue);
            this.aggiornaToolStripMenuItem.Click += new System.EventHandler(this.AggiornaToolStripMenuItem_Click);
            // Fills the grid once on construction; the context menu's Aggiorna item reruns this.
            LoadGrid();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ssList = new beeUI.beeSuperGrid();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aggiornaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelEx1.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.ssList);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(784, 411);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // ssList
            // 
            this.ssList.BackColor = Color.Empty;
            this.ssList.ContextMenuStrip = this.contextMenuStrip;
            this.ssList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssList.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.ssList.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.ssList.ForeColor = System.Drawing.Color.Black;
            this.ssList.Location = new System.Drawing.Point(0, 0);
            this.ssList.Name = "ssList";
            this.ssList.PrimaryGrid.AllowEdit = false;
            this.ssList.PrimaryGrid.AllowRowHeaderResize = true;
            this.ssList.PrimaryGrid.AllowRowResize = true;
            this.ssList.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
            this.ssList.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this.ssList.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
            this.ssList.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
            this.ssList.PrimaryGrid.Footer.AllowSelection = false;
            this.ssList.PrimaryGrid.Footer.RowHeight = 40;
            this.ssList.PrimaryGrid.Footer.Visible = false;
            this.ssList.PrimaryGrid.GroupByRow.WatermarkText = "Trascina qui una colonna per raggruppare";
            this.ssList.PrimaryGrid.MultiSelect = false;
            this.ssList.PrimaryGrid.ReadOnly = true;
            this.ssList.PrimaryGrid.RowHeaderIndexOffset = 1;
            this.ssList.PrimaryGrid.RowHeaderWidth = 40;
            this.ssList.PrimaryGrid.ShowCheckBox = false;
            this.ssList.PrimaryGrid.ShowDropShadow = false;
            this.ssList.PrimaryGrid.ShowRowGridIndex = true;
            this.ssList.PrimaryGrid.ShowTreeButton = false;
            this.ssList.Size = new System.Drawing.Size(784, 411);
            this.ssList.TabIndex = 0;
            this.ssList.Text = "g";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.aggiornaToolStripMenuItem });
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(113, 26);
            // 
            // aggiornaToolStripMenuItem
            // 
            this.aggiornaToolStripMenuItem.Name = "aggiornaToolStripMenuItem";
            this.aggiornaToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.aggiornaToolStripMenuItem.Text = "Aggiorna";
            // 
            // FrmAlerts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 411);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MinimumSize = new System.Drawing.Size(200, 50);
            this.Name = "FrmAlerts";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Alerts";
            this.panelEx1.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Defines seven columns in enum order. The Alive column uses an integer editor, and the
        /// Color column uses a check-box editor and renderer for the boolean it holds.
        /// </summary>
        private void CreateGridColumns()
        {
            List<GenericColumnTag> list = new List<GenericColumnTag>(){
                new GenericColumnTag(){Alignment = Alignment.MiddleLeft ,  columnID = ColumnId.Header,       HeaderText = "Nome Strategia",      AutoSize = true,  ReadOnly = true},
                new GenericColumnTag(){Alignment = Alignment.MiddleCenter,  columnID = ColumnId.Buy, HeaderText = "Compra",  AutoSize = true,  ReadOnly = true},
                new GenericColumnTag(){Alignment = Alignment.MiddleCenter,  columnID = ColumnId.Sell, HeaderText = "Vendita",  AutoSize = true,  ReadOnly = true},
                new GenericColumnTag(){Alignment = Alignment.MiddleCenter,  columnID = ColumnId.Time,      HeaderText = "Candela",  AutoSize = true,  ReadOnly = true},
                new GenericColumnTag(){Alignment = Alignment.MiddleLeft, columnID = ColumnId.LastUpdate,  HeaderText = "Ultimo aggiornamento", AutoSize = true, ReadOnly = true},
                new GenericColumnTag(){Alignment = Alignment.MiddleRight, columnID = ColumnId.Alive,  HeaderText = "Abilita", AutoSize = true, ReadOnly=false, EditorType = typeof(GridIntegerInputEditControl)},
                new GenericColumnTag(){Alignment = Alignment.MiddleCenter,  columnID = ColumnId.Color,      HeaderText = "Colore",  AutoSize = true,  EditorType = typeof(GridCheckBoxXEditControl), RenderType = typeof(GridCheckBoxXEditControl), ReadOnly = false}
            };
            GenericColumnTag.CreateColumns(ssList.PrimaryGrid, list, this.Font);
        }

        /// <summary>
        /// Looks up the four sort columns by their enum names; any column that is not found is
        /// skipped rather than added.
        /// </summary>
        private void AddSorting()
        {
            List<GridColumn> sortClmn = new List<GridColumn>();
            sortClmn.Add(ssList.PrimaryGrid.GetColumnByName((ColumnId.Header).ToString()));
            sortClmn.Add(ssList.PrimaryGrid.GetColumnByName((ColumnId.Buy).ToString()));
            sortClmn.Add(ssList.PrimaryGrid.GetColumnByName((ColumnId.Sell).ToString()));
            sortClmn.Add(ssList.PrimaryGrid.GetColumnByName((ColumnId.Time).ToString()));
            // Clears any earlier sort first, so calling this again replaces the sort keys instead
            // of adding to them.
            ssList.PrimaryGrid.ClearSort();
            
            foreach (GridColumn column in sortClmn)
                if (column != null)
                    ssList.PrimaryGrid.AddSort(column,SortDirection.Ascending);
        }

        /// <summary>
        /// Clears the rows and disposes the components, then removes this form from the dictionary
        /// so Create will not hand out a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ssList.PrimaryGrid.Rows.Clear();
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                if (_portfolio != null)
                    _dict.TryRemove(_portfolio, out var val);
                // Setting the field to null makes a second Dispose skip the dictionary removal.
                _portfolio = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Computes only display text: the cell values set by SetRowData stay as they are. The
        /// condition and executor are read again from the row's tag on each call.
        /// </summary>
        static void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            WorkflowCondition condition = null;
            ExecWorkflowTextAndSound alert = null;
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
                return;

            WorkflowItem workflow = e.GridCell.GridRow.Tag as WorkflowItem;
            if (workflow != null)
            {
                WorkflowItem.GetItemElements(workflow, out condition, out alert);
            }

            // Rows without a WorkflowItem tag, or whose item has no condition or no executor, keep
            // the grid's default formatting.
            if (condition == null || alert == null)
                return;

            if (!(e.GridCell.GridColumn.Tag is GenericColumnTag genericTag))
                return;

            switch ((ColumnId)genericTag.columnID)
            {
                case ColumnId.Sell:
                    // The Sell cell holds the operator enum. For example, GreaterEqual is shown as
                    // ">=". Any operator not listed is shown by its enum name.
                    switch (condition.Operator)
                    {
                        case WorkflowOperator.Equal:
                            e.FormattedValue = "=";
                            break;
                        case WorkflowOperator.Different:
                            e.FormattedValue = "<>";
                            break;
                        case WorkflowOperator.Greater:
                            e.FormattedValue = ">";
                            break;
                        case WorkflowOperator.GreaterEqual:
                            e.FormattedValue = ">=";
                            break;
                        case WorkflowOperator.Less:
                            e.FormattedValue = "<";
                            break;
                        case WorkflowOperator.LessEqual:
                            e.FormattedValue = "<=";
                            break;
                        case WorkflowOperator.CrossesAbove:
                            e.FormattedValue = "incrocia sopra";
                            break;
                        case WorkflowOperator.CrossesBelow:
                            e.FormattedValue = "incrocia sotto";
                            break;
                        default:
                            e.FormattedValue = condition.Operator.ToString();
                            break;
                    }
                    break;
                case ColumnId.Alive:
                    // A repeat count of int.MaxValue sets no text, so the grid's own formatting of
                    // the stored value is used; any other count, such as 3, is shown as "3".
                    if (alert.RepeatCount != int.MaxValue)
                        e.FormattedValue = alert.RepeatCount.ToString();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds every row from the portfolio's current strategies. Nothing happens if there is
        /// no portfolio or no strategy collection.
        /// </summary>
        private void LoadGrid()
        {
            if (_portfolio?.Strategies == null)
                return;

            // Wraps the row changes in a data update. The finally block ends that update and
            // resizes the columns even if an exception is thrown and logged.
            ssList.PrimaryGrid.BeginDataUpdate();
            try
            {
                // Clearing first makes a refresh replace the rows instead of adding duplicates.
                ssList.PrimaryGrid.Rows.Clear();

                foreach (var item in _portfolio.Strategies)
                {
                    if (item.Value == null)
                        continue;
                    // Strategies without a workflow extension, or whose manager has no quick-alert
                    // collection, add no rows.
                    var strategyObj = item.Value.FindExtension(typeof(WorkflowExtension)) as WorkflowExtension;

                    if (strategyObj == null)
                        continue;

                    if (strategyObj.Manager == null)
                        break;

                    if (strategyObj.Manager.QuickAlerts == null)
                        continue;

                    // The name falls back in order: short name, then full name, then the trimmed
                    // dictionary key, then "-". For example, a strategy with no names and the key
                    // "  ABC " is listed as "ABC".
                    // StrategyContext holds one name (Name): the short and the full name both read it.
                    string strategyName = item.Value.Name;

                    if (string.IsNullOrEmpty(strategyName))
                        strategyName = item.Value.Name;

                    if (string.IsNullOrEmpty(strategyName))
                    {
                        strategyName = item.Key.Trim();

                        if (string.IsNullOrEmpty(strategyName))
                            strategyName = "-";
                    }

                    // Each non-null quick alert becomes its own row, so a strategy with three
                    // alerts appears three times under the same name.
                    foreach (var workflowItem in strategyObj.Manager.QuickAlerts)
                    {
                        if (workflowItem.Value == null)
                            continue;

                        // Cells are created for every grid column before the row is added. The tag
                        // is set before SetRowData, because SetRowData reads the WorkflowItem from
                        // the tag.
                        GridRow gr = new GridRow();
                        GenericColumnTag.CreateRowCells(gr, ssList.PrimaryGrid);
                        ssList.PrimaryGrid.Rows.Add(gr);
                        gr.Tag = workflowItem.Value;

                        SetRowData(gr, strategyName);
                    }
                }
            }
            catch (Exception e) { Logger.Iceberg.Error(e); }
            finally
            {
                ssList.PrimaryGrid.EndDataUpdate();
                GridStyle.AutoSizeColumns(ssList.PrimaryGrid, this.Font);
            }
        }

        /// <summary>
        /// Writes one value per column, chosen by the column tag's id. Columns without a tag, and
        /// rows without a WorkflowItem tag or without both a condition and an executor, are left
        /// unchanged. Exceptions are logged instead of thrown.
        /// </summary>
        private void SetRowData(GridRow row, string strategyName)
        {
            GridCell cell;
            try
            {
                if (row == null)
                    return;
                if (!(row.Tag is WorkflowItem itemInRow))
                    return;
                WorkflowItem.GetItemElements(itemInRow, out var condition, out var executor);

                if (condition == null || executor == null)
                    return;

                foreach (GridColumn column in ssList.PrimaryGrid.Columns)
                {
                    if (column == null)
                        continue;

                    cell = row.Cells[column] as GridCell;
                    if (cell == null)
                        continue;

                    if (!(column.Tag is GenericColumnTag genericColumnTag))
                        continue;

                    switch ((ColumnId)genericColumnTag.columnID)
                    {
                        case ColumnId.Header:
                            cell.Value = strategyName;
                            break;
                        case ColumnId.Buy:
                            // The Buy and Time columns store the text of the condition's first and
                            // second operands.
                            cell.Value = condition.Operand1.ToString();
                            break;
                        case ColumnId.Sell:
                            // Stores the operator enum itself so the Sell column sorts by it;
                            // OnGetCellFormattedValue supplies the symbol that is shown.
                            cell.Value = condition.Operator;
                            break;
                        case ColumnId.Time:
                            cell.Value = condition.Operand2.ToString();
                            break;
                        case ColumnId.LastUpdate:
                            // The LastUpdate column shows the executor's text, Alive shows its
                            // repeat count and Color shows whether the workflow item is active.
                            cell.Value = executor.Text;
                            break;
                        case ColumnId.Alive:
                            cell.Value = executor.RepeatCount;
                            break;
                        case ColumnId.Color:
                            cell.Value = itemInRow.Active;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e) { Logger.Iceberg.Error(e); }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripMenuItem aggiornaToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;

        /// <summary>
        /// Reloads the grid so it reflects quick alerts added, removed or changed since the last
        /// load.
        /// </summary>
        private void AggiornaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadGrid();
        }
    }
}
