/*
 * Sets up the trades table of a back-test report by configuring a caller-supplied grid panel and
 * grid, with no data loading here. InitializeTradesPanel ties the panel to the SubOrder type,
 * turns off aggregation and builds eleven SuperGrid columns. Each column gets a header, key name,
 * width, alignment and sometimes an editor, and the columns are then added in a fixed display
 * order. SetupGridScrollBars gives both scroll bars of a grid the same appearance. RefreshTemplate
 * is overridden with an empty body, so this report does nothing when it is called.
 */
using fenviLin;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System;
using fenviLin.TradingObjects;

namespace beeAnalyzer
{

    public partial class BackTestReport_Trades : BackTestReportBase_Signal
    {
        /// <summary>
        /// The override has an empty body, so calling RefreshTemplate on this report leaves the
        /// grids and panels exactly as they are.
        /// </summary>
        public override void RefreshTemplate()
        {
        }

        /// <summary>
        /// Every setting goes onto the gridPanel argument, so a caller passing the same panel twice
        /// would append a second set of eleven columns.
        /// </summary>
        private void InitializeTradesPanel(MyGridPanel gridPanel)
        {
            {
                var withBlock = gridPanel;
                // Marks SubOrder as the row type the panel works with.
                withBlock.MyBackGroundObject = typeof(SubOrder);
                // Aggregation stays off, so the trades panel lists individual rows rather than
                // grouped totals.
                withBlock.IsAggregabile = false;
                // Variable numbers are only creation labels; the display order comes from the
                // Columns.Add calls further down, not from these declarations.
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn9 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn7 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn8 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn10 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn var_dataGridViewColumn11 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                var_dataGridViewColumn9.HeaderText = "Column9";
                // Each column's Name is a short key such as column9, ot, n_ID, t, ct or amt; these
                // keys differ from the visible HeaderText.
                var_dataGridViewColumn9.Name = "column9";
                var_dataGridViewColumn9.Width = 60;
                var_dataGridViewColumn9.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                var_dataGridViewColumn1.HeaderText = "Open Time";
                var_dataGridViewColumn1.Name = "ot";
                var_dataGridViewColumn1.Width = 90;
                // The Open Time, Close Time, Lots, Column10 and Column11 columns use a label
                // editor. The # column uses a text box editor, and the rest keep the grid's
                // default editor.
                var_dataGridViewColumn1.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                var_dataGridViewColumn1.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                // The # column is narrow (35) and centred, while the time and numeric columns are
                // right-aligned and Column9 and Column6 are left-aligned.
                var_dataGridViewColumn2.HeaderText = "#";
                var_dataGridViewColumn2.Name = "n_ID";
                var_dataGridViewColumn2.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridTextBoxXEditControl);
                var_dataGridViewColumn2.Width = 35;
                var_dataGridViewColumn2.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                var_dataGridViewColumn3.HeaderText = "Type";
                var_dataGridViewColumn3.Name = "t";
                var_dataGridViewColumn3.Width = 80;
                var_dataGridViewColumn3.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                var_dataGridViewColumn4.HeaderText = "Close Time";
                var_dataGridViewColumn4.Name = "ct";
                var_dataGridViewColumn4.Width = 90;
                var_dataGridViewColumn4.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                var_dataGridViewColumn4.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                var_dataGridViewColumn5.HeaderText = "Lots";
                var_dataGridViewColumn5.Name = "amt";
                var_dataGridViewColumn5.Width = 70;
                var_dataGridViewColumn5.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                var_dataGridViewColumn5.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                var_dataGridViewColumn6.HeaderText = "Column6";
                var_dataGridViewColumn6.Name = "column6";
                var_dataGridViewColumn6.Width = 70;
                var_dataGridViewColumn6.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
                var_dataGridViewColumn7.HeaderText = "Column7";
                var_dataGridViewColumn7.Name = "column7";
                var_dataGridViewColumn7.Width = 90;
                var_dataGridViewColumn7.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                var_dataGridViewColumn8.HeaderText = "Column8";
                var_dataGridViewColumn8.Name = "column8";
                var_dataGridViewColumn8.Width = 90;
                var_dataGridViewColumn8.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                var_dataGridViewColumn10.HeaderText = "Column10";
                var_dataGridViewColumn10.Name = "column10";
                var_dataGridViewColumn10.Width = 90;
                var_dataGridViewColumn10.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                var_dataGridViewColumn10.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                var_dataGridViewColumn11.HeaderText = "Column11";
                var_dataGridViewColumn11.Name = "column11";
                var_dataGridViewColumn11.Width = 90;
                var_dataGridViewColumn11.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
                var_dataGridViewColumn11.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
                // The order of these Add calls sets the left-to-right layout: Column9, #, Type,
                // Column6, Lots, Column7, Column8, Column10, Open Time, Close Time, Column11. For
                // example, Open Time is created first but is added ninth, so it appears ninth.
                // Reordering these calls moves columns on screen without changing their settings.
                withBlock.Columns.Add(var_dataGridViewColumn9);
                withBlock.Columns.Add(var_dataGridViewColumn2);
                withBlock.Columns.Add(var_dataGridViewColumn3);
                withBlock.Columns.Add(var_dataGridViewColumn6);
                withBlock.Columns.Add(var_dataGridViewColumn5);
                withBlock.Columns.Add(var_dataGridViewColumn7);
                withBlock.Columns.Add(var_dataGridViewColumn8);
                withBlock.Columns.Add(var_dataGridViewColumn10);
                withBlock.Columns.Add(var_dataGridViewColumn1);
                withBlock.Columns.Add(var_dataGridViewColumn4);
                withBlock.Columns.Add(var_dataGridViewColumn11);
            }
        }

        /// <summary>
        /// Both the horizontal and vertical scroll bars of the given grid get the ApplicationScroll
        /// appearance, so the two match; nothing else about the grid changes.
        /// </summary>
        private void SetupGridScrollBars(MySuperGrid grid)
        {
            grid.HScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
            grid.VScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
        }
    }
}
