/*
 * Loads, orders and applies the strategy columns of the alerts grid, and passes the selected
 * strategy to a handler. LoadColumnLayout reads the stored or default column list, and
 * NormalizeColumns moves Colour, Level and Name to its front. ApplyColumnLayout shows the listed
 * columns in that order and stores the list in the portfolio layout. ColumnStateChanged reads the
 * visible order back through GetVisibleColumns, so changes the user makes in the grid are saved to
 * the same layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;

using IxroLio.UI;
using galdaLio.Strategies;
using AbstractPartControl = IxroLio.UI.AbstractPartControl;


namespace PortfolioCharts {
	internal sealed partial class AlertsPartControl : AbstractPartControl {

		#region Static Methods
		/// <summary>
		/// Loads the strategy columns of the current layout, or the default layout when none is stored.
		/// </summary>
		/// <returns>normalized list of columns, or <c>null</c></returns>
		public static List<StrategyContext.Properties> LoadColumnLayout() {
			object _s = null;
			var _layout = PortfolioHistoryForm.GetLayout(779, 863) as PortfolioLayout;
			if (_layout != null) {
				_s = _layout.StrategiesColumns;
			}

			// A missing layout leaves _s null, and an empty stored list counts as missing, so
			// either case falls back to the default layout.
			var _current = (List<StrategyContext.Properties>)_s;
			if (_current == null || _current.Count < 1) {
				_s = StrategyContext.GetDefaultLayout(false);
			}

			if (_s is List<StrategyContext.Properties>) {
				NormalizeColumns((List<StrategyContext.Properties>)_s);
				return _s as List<StrategyContext.Properties>;
			}

			return null;
		}

		/// <summary>
		/// Moves the colour, level and name columns to the front of the list.
		/// </summary>
		/// <param name="columns">list of columns</param>
		private static void NormalizeColumns(List<StrategyContext.Properties> columns) {
			if (columns == null) {
				return;
			}

			// Each column is removed once and then inserted at index 0 in reverse order, so
			// [Price, Name, Qty] becomes [Colour, Level, Name, Price, Qty]. The caller's list is
			// changed in place.
			if (columns.Contains(StrategyContext.Properties.Level)) {
				columns.Remove(StrategyContext.Properties.Level);
			}
			if (columns.Contains(StrategyContext.Properties.Colour)) {
				columns.Remove(StrategyContext.Properties.Colour);
			}
			if (columns.Contains(StrategyContext.Properties.Name)) {
				columns.Remove(StrategyContext.Properties.Name);
			}

			// Add fields in reverse order
			columns.Insert(0, StrategyContext.Properties.Name);
			columns.Insert(0, StrategyContext.Properties.Level);
			columns.Insert(0, StrategyContext.Properties.Colour);
		}
		#endregion


		#region Column layout
		/// <summary>
		/// Gets list of <c>StrategyContext.Properties</c> of the visible columns in display order.
		/// </summary>
		/// <returns>list of <c>StrategyContext.Properties</c></returns>
		public List<StrategyContext.Properties> GetVisibleColumns() {
			// Keying by DisplayIndex sorts the visible columns by their on-screen position, not by
			// their order in the Columns collection.
			var _d = new SortedDictionary<int, Tuple<StrategyContext.Properties, string>>();
			foreach (GridColumn _t in this.superGrid.PrimaryGrid.Columns) {
				var _tag = _t.Tag as GenericColumnTag;
				if (_tag == null) {
					continue;
				}
				var _id = (StrategyContext.Properties)_tag.columnID;

				var _name = StrategyContext.PropertiesHeaders[_id];
				var _tt = new Tuple<StrategyContext.Properties, string>(_id, _name);
				if (_t.Visible == false) {
					continue;
				}
				_d.Add(_t.DisplayIndex, _tt);
			}
			var _l = new List<StrategyContext.Properties>();
			foreach (var _k in _d) {
				_l.Add(_k.Value.Item1);
			}

			// The three leading columns are added back here even if the user hid them.
			NormalizeColumns(_l);

			return _l;
		}

		public void ApplyColumnLayout(List<StrategyContext.Properties> val) {
			if (val == null) {
				return;
			}

			NormalizeColumns(val);

			// Frozen columns, untagged columns and columns without an id keep their visibility and
			// are counted first. With two such columns, the first listed column gets DisplayIndex
			// 2.
			var _index = 0;
			foreach (GridColumn _t in this.superGrid.PrimaryGrid.Columns) {
				var _tag = _t.Tag as GenericColumnTag;
				if (_t.IsHFrozen) {
					_index++;
					continue;
				}
				if (_tag == null) {
					_index++;
					continue;
				}

				if (_tag.columnID == null) {
					_index++;
					continue;
				}

				_t.Visible = false;
			}

			// Listed properties with no matching grid column, or whose column is frozen, are
			// skipped without using an index.
			foreach (var _s in val) {
				var _x = FindColumnByProperty(_s);
				if (_x == null) {
					continue;
				}
				if (_x.IsHFrozen) {
					continue;
				}

				_x.Visible = true;
				_x.DisplayIndex = _index++;
			}

			// The columns still hidden get the remaining indices, so they sit after all visible
			// ones.
			foreach (GridColumn _x in this.superGrid.PrimaryGrid.Columns) {
				if (_x.Visible == true) {
					continue;
				}

				_x.DisplayIndex = _index++;
			}

			// An empty list is never written back to the portfolio layout.
			if (this.portfolio != null && this.portfolio.PortfolioLayout != null && val.Count > 0) {
				portfolio.PortfolioLayout.StrategiesColumns = val;
			}
		}

		private GridColumn FindColumnByProperty(StrategyContext.Properties property) {
			foreach (GridColumn _column in this.superGrid.PrimaryGrid.Columns) {
				var _tag = _column.Tag as GenericColumnTag;
				if (_tag == null || _tag.columnID == null) {
					continue;
				}

				if ((StrategyContext.Properties)_tag.columnID == property) {
					return _column;
				}
			}

			return null;
		}
		#endregion


		#region Event handlers
		private void GridSelectionChanged(object sender, GridEventArgs e) {
			var _s = this.superGrid.GetSelectedRows();
			if (!(_s is SelectedElementCollection)) {
				return;
			}

			foreach (var _x in ((SelectedElementCollection)_s)) {
				var _row = _x as GridRow;
				if (_row == null) {
					continue;
				}

				// A row in a nested panel is replaced by the GridRow that owns the panel,
				// repeatedly, until the row belongs to the primary grid. If the chain ends, the
				// row is skipped.
				while (_row != null && _row.GridPanel != this.superGrid.PrimaryGrid) {
					var _panel = _row.GridPanel;
					_row = (_panel == null ? null : _panel.Parent) as GridRow;
				}
				if (_row == null) {
					continue;
				}

				var _z = _row.Tag as SuspendedStrategy;
				if (_z == null) {
					continue;
				}

				if (_z.Context() == null) {
					continue;
				}

				var _handler = this.cellClickHandler;
				if (_handler != null) {
					_handler(this, _z.Context());
				}
				// Only the first selected row with a strategy context is passed to the handler.
				return;
			}
		}

		private void ColumnStateChanged(object sender, GridColumnEventArgs e) {
			var _s = this.GetVisibleColumns();

			if (!(_s is List<StrategyContext.Properties>)) {
				return;
			}

			// Nothing is stored unless there is a non-empty list and a portfolio with a layout.
			if (((List<StrategyContext.Properties>)_s).Count <= 0) {
				return;
			}

			if (portfolio == null) {
				return;
			}

			if (portfolio.PortfolioLayout == null) {
				return;
			}
			portfolio.PortfolioLayout.StrategiesColumns = _s as List<StrategyContext.Properties>;
		}
		#endregion
	}
}
