/*
 * Shows a list of symbol selections in a grid, with a read-only symbol column and a checkbox
 * column, and copies the checked rows into a second collection on request. SetSelections supplies
 * the full list and the collection of chosen items, then RefreshRows rebuilds one row per non-null
 * entry and RegRow fills each row's cells from CurrentSelections. The full list's
 * CollectionChanged event triggers a fresh rebuild. Checkbox edits, including the select-all and
 * unselect-all menu items, live only in the grid until RebuildSelectionList clears
 * CurrentSelections and refills it from the checked rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;

namespace Ui.Helpers
{
	internal sealed partial class SymbolSearchPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stored in each column's GenericColumnTag.columnID; RegRow switches on it to choose each
		/// cell's value, and GetCell looks cells up by it.
		/// </summary>
		internal enum SelectionColumnId
		{
			Symbol,
			Selected
		}

		/// <summary>
		/// Full list shown as rows; SetSelections moves the CollectionChanged subscription whenever
		/// this is replaced.
		/// </summary>
		ObservableCollection<SymbolSelection> _selections;
		/// <summary>
		/// Read by RegRow to set checkboxes and rewritten by RebuildSelectionList; unlike the full
		/// list, nothing subscribes to its changes.
		/// </summary>
		ObservableCollection<SymbolSelection> _currentSelections;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObservableCollection<SymbolSelection> Selections
        {
            get { return _selections; }
            private set { _selections = value; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObservableCollection<SymbolSelection> CurrentSelections
        {
            get { return _currentSelections; }
            private set { _currentSelections = value; }
        }
        /// <summary>
        /// The settings after the standard styling override some from InitializeComponent:
        /// MultiSelect, for example, goes from false to true.
        /// </summary>
        public SymbolSearchPanel()
		{
			//
			// Required designer support code
			//
			InitializeComponent();
			InitializeColumns();
			beeUI.GridStyle.ConfigureGridStandard(this.Grid, this.Font);
            SearchOptionsPanel.ApplyGridPanelFlags(Grid.PrimaryGrid, false, 599, 635);
            SearchOptionsPanel.ApplyGridPanelFlags(Grid.PrimaryGrid, true, 509, 464);
            StrategyEditor.ConfigureGridContainer(Grid.PrimaryGrid, false, 700, '\u02B4');
            Grid.PrimaryGrid.MultiSelect = true;
            Grid.PrimaryGrid.EnableSelectionBuffering = true;
            Grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            Grid.PrimaryGrid.NoRowsText = "-";
        }

        void InitializeColumns()
        {

            // Symbol is read-only text; Selected is the only editable column, a checkbox.
            List<beeUI.GenericColumnTag> columns = new List<beeUI.GenericColumnTag>()
            {
                new beeUI.GenericColumnTag { columnID = SelectionColumnId.Symbol, HeaderText = "Symbol", Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, ReadOnly = true, AutoSize = true },
                new beeUI.GenericColumnTag { columnID = SelectionColumnId.Selected, HeaderText = "Selected", Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, ReadOnly = false, AutoSize = false, RenderType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxEditControl), EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxEditControl) }
            };

            beeUI.GenericColumnTag.CreateColumns(this.Grid.PrimaryGrid, (List<beeUI.GenericColumnTag>)columns, this.Font);

            beeUI.GridStyle.AutoSizeColumns(this.Grid.PrimaryGrid, this.Font);

        }

        /// <summary>
        /// The old collection is unsubscribed first so its later changes stop rebuilding this grid;
        /// a null selections argument leaves the grid with no rows.
        /// </summary>
        public void SetSelections(ObservableCollection<SymbolSelection> selections, ObservableCollection<SymbolSelection> currentSelections)
		{
            if (this.Selections != null)
                this.Selections.CollectionChanged -= new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Selections_CollectionChanged);

            this.Selections = selections;

            if (this.Selections != null)
                this.Selections.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Selections_CollectionChanged);

            this.CurrentSelections = currentSelections;

            RefreshRows();
		}

        internal void RefreshRows()
		{
			// The try/finally makes sure EndDataUpdate runs even if building a row throws.
			Grid.PrimaryGrid.BeginDataUpdate();

			try
			{
				this.Grid.PrimaryGrid.Rows.Clear();

				if (this.Selections != null)
					foreach (SymbolSelection sel in this.Selections)
					{
						// Null entries get no row, so the row count can be lower than the
						// collection count.
						if (sel == null)
							continue;

						GridRow row = new GridRow();
						row.Tag = sel;

						row.InitializeCells(this.Grid.PrimaryGrid);

						this.Grid.PrimaryGrid.Rows.Add(row);

						// Must run after Rows.Add, because RegRow returns early while the row has
						// no GridPanel.
						RegRow(row);
					}

				beeUI.GridStyle.AutoSizeColumns(this.Grid.PrimaryGrid, this.Font);
			}
			finally
			{
				Grid.PrimaryGrid.EndDataUpdate();
			}
		}

		void RegRow(GridRow r)
		{
			if (r == null || r.GridPanel == null)
				return;

			SymbolSelection sel = r.Tag as SymbolSelection;
			if (sel == null)
				return;

			foreach (GridElement el in r.GridPanel.Columns)
			{
				GridColumn c = el as GridColumn;
				if (c == null)
					continue;

				GridCell cell = r.Cells[c] as GridCell;

				if (cell == null)
					continue;

				// The cell currently active in the grid keeps its value and is not overwritten.
				if (cell == this.Grid.ActiveCell)
					continue;

				beeUI.GenericColumnTag tag = c.Tag as beeUI.GenericColumnTag;
				if (tag == null)
					continue;

				switch (((SelectionColumnId)tag.columnID))
				{
					case SelectionColumnId.Symbol:
						{
							cell.Value = sel.ClassDef;

							break;
						}

					case SelectionColumnId.Selected:
						{
							// Matching is by Identifier, not by reference: with CurrentSelections
							// holding A and C and rows A, B, C, rows A and C are checked and B is
							// not.
							bool val = CurrentSelections != null ? CurrentSelections.Select(s => s.Identifier).Contains(sel.Identifier) : false;

                            cell.Value = val;

							break;
						}
				}
			}
		}

        /// <summary>
        /// Reads check states from the grid, not from the collections; with CurrentSelections null
        /// nothing happens.
        /// </summary>
        public void RebuildSelectionList()
        {
            if (CurrentSelections == null) return;

            List<SymbolSelection> obj = new List<SymbolSelection>();
            var children = Grid.PrimaryGrid.Rows;

            foreach (object child in children)
            {
                GridRow r = (GridRow)child;

                if (r == null) 
                    continue;

                SymbolSelection el = r.Tag as SymbolSelection;

                if (el == null) continue;

                GridCell cell = this.Grid.GetCell(r, SelectionColumnId.Selected) as GridCell;

                if (cell == null) continue;

                bool bSel = false;

                // A null or non-bool cell value makes the cast throw and counts as unchecked.
                try
                {
                    bSel = (bool)cell.Value;
                }
                catch
                {
                    bSel = false;
                }

                if (bSel)
                    obj.Add(el);
            }

            // Checked items are gathered before clearing, so CurrentSelections ends up in grid row
            // order; it raises one event for the clear and one per added item.
            CurrentSelections.Clear();
            foreach (object o in obj)
                CurrentSelections.Add((SymbolSelection)o);
        }

        /// <summary>
        /// Any kind of change rebuilds every row from CurrentSelections, so checkbox edits not yet
        /// written back by RebuildSelectionList are lost.
        /// </summary>
        void Selections_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RefreshRows();
        }

        void refreshMenuItem_Click(object sender, EventArgs e)
        {
            RefreshRows();
        }

        /// <summary>
        /// Changes only the grid cells; CurrentSelections stays as it was until
        /// RebuildSelectionList runs.
        /// </summary>
        void selectAllMenuItem_Click(object sender, EventArgs e)
        {
            Grid.PrimaryGrid.BeginDataUpdate();

            try
            {
                var children = Grid.PrimaryGrid.Rows;

                foreach (object child in children)
                {
                    GridRow r = (GridRow)child;
                    if (r == null) continue;

                    GridCell cell = this.Grid.GetCell(r, SelectionColumnId.Selected) as GridCell;
                    if (cell == null) continue;

                    cell.Value = true;
                    cell.InvalidateRender();
                }
            }
            finally
            {
                Grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Same as select all but sets every checkbox to false; CurrentSelections is not touched.
        /// </summary>
        void unselectAllMenuItem_Click(object sender, EventArgs e)
        {
            Grid.PrimaryGrid.BeginDataUpdate();

            try
            {
                var children = Grid.PrimaryGrid.Rows;

                foreach (object child in children)
                {
                    GridRow r = (GridRow)child;
                    if (r == null) continue;

                    GridCell cell = this.Grid.GetCell(r, SelectionColumnId.Selected) as GridCell;
                    if (cell == null) continue;

                    cell.Value = false;
                    cell.InvalidateRender();
                }
            }
            finally
            {
                Grid.PrimaryGrid.EndDataUpdate();
            }
        }
    }
}
