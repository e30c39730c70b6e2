/*
 * Shows an option chain's trading-class and expiry pairs as checkable grid rows and returns the
 * checked ones. The constructor copies the caller's previous selection, forces the window handle,
 * configures the grid and then fills it through _InitCtlTradingClasses, which pre-checks each row
 * found in that copy. A trading-class combo box, shown only when more than one distinct class
 * exists, hides the rows of other classes. OK collects the checked rows into Result, then hides
 * the form, raises OnSubmit and closes.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Forms.Chain
{
	public partial class FrmCustomFilterExpiries : DevComponents.DotNetBar.Metro.MetroForm
	{
		private DataFeed.OptionChain? _chain;
		private IContainer? _components;
		private ButtonX _btnSelectAll;
		private ButtonX _btnDeselectAll;
		private ButtonX _btnOk;
		private ToolTip _toolTip;
		private Label _lblTradingClasses;
		private ComboBoxEx _cmbTradingClasses;
		private beeUI.beeSuperGrid _tblSelection;
		private GridColumn _colIsSelected;
		/// <summary>
		/// Holds new entries built from the caller's list, so later changes to that list leave this
		/// dialog unaffected; only read to set each row's initial checkbox.
		/// </summary>
		private List<DataFeed.OptionChainTradingClassExpirySelection>? _prevSelection;

		public FrmCustomFilterExpiries(DataFeed.OptionChain chain, List<DataFeed.OptionChainTradingClassExpirySelection>? prevSelection) : base()
		{
			// Both lists are created before anything else, so they are never null while the form
			// is being built; Result stays empty until OK succeeds.
			_prevSelection = new List<DataFeed.OptionChainTradingClassExpirySelection>();
			Result = new List<DataFeed.OptionChainTradingClassExpirySelection>();
			InitializeComponent();

			CreateControl();
			if (!IsHandleCreated)
			{
				CreateHandle();
			}

			// Reading Handle creates the window handle if it still doesn't exist, so the grid is
			// configured and filled on a form that already has one.
			var _ = Handle;

			var iconSource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICON_FOLDER", "ICON_FILE");

			// If the icon file is missing, the form keeps its default icon.
			if (File.Exists(iconSource))
			{
				base.Icon = new Icon(iconSource);
			}

			_tblSelection.Font = Font;
			_tblSelection.PrimaryGrid.MultiSelect = false;
			_tblSelection.PrimaryGrid.GridLines = GridLines.None;
			_tblSelection.AllowDrop = false;
			((GridElement)_tblSelection.PrimaryGrid.GroupByRow).Visible = false;

			_tblSelection.PrimaryGrid.NoRowsText = "There isn't any trading class and expiration available";

			_tblSelection.CellClick += _tblSelection_CellClick;
			_tblSelection.CellMouseEnter += _tblSelection_CellMouseEnter;
			_tblSelection.CellMouseLeave += _tblSelection_CellMouseLeave;

			// With a null chain no rows are added and nothing is copied from prevSelection.
			if (chain is not null)
			{
				if (prevSelection is not null)
				{
					foreach (var item in prevSelection)
					{
						_prevSelection.Add(new DataFeed.OptionChainTradingClassExpirySelection(item));
					}
				}

				_chain = chain;

				_InitCtlTradingClasses();
			}
		}

		/// <summary>
		/// Never null; after a successful OK it holds the Tag objects of the rows that were
		/// checked.
		/// </summary>
		public List<DataFeed.OptionChainTradingClassExpirySelection> Result { get;
			private set; } //not null

		/// <summary>
		/// Raised only from OK, after DialogResult is set and the form is hidden but before it is
		/// closed.
		/// </summary>
		public event EventHandler<EventArgs>? OnSubmit;

		#region Form event handlers


		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_tblSelection.PrimaryGrid.Rows.Clear();

				if (_components is not null)
				{
					_components.Dispose();
					_components = null;
				}

				_chain = null;
				_prevSelection = null;
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Methods

		private void _InitCtlTradingClasses()
		{
			if (_chain is null)
			{
				return;
			}

			var result2 = _chain.GetTradingClassesAndExpiries();

			// Any other return type, or an empty list, leaves the combo box and the grid
			// untouched.
			if (!(result2 is List<DataFeed.OptionChainTradingClassExpirySelection>))
			{
				return;
			}

			if ((result2 as List<DataFeed.OptionChainTradingClassExpirySelection>)!.Count >= 1)
			{
				// For example, entries with classes B, A, B give the sorted list A, B, so the
				// combo box shows the all-classes item followed by A and B.
				var trading_classes = (result2 as List<DataFeed.OptionChainTradingClassExpirySelection>)!.Select((d) => d.TradingClass).Distinct().ToList();

				trading_classes.Sort();

				if (trading_classes!.Count > 1)
				{
					_cmbTradingClasses.BeginUpdate();
					_cmbTradingClasses.Items.Clear();
					// A null Value marks the all-classes item; the selection handler shows every
					// row when it sees null.
					_cmbTradingClasses.Items.Add(new beeUI.ComboItem("ALL_TRADING_CLASSES", null));

					foreach (var item in trading_classes)
					{
						var text = string.IsNullOrWhiteSpace(item) ? string.Empty : item;

						_cmbTradingClasses.Items.Add(new beeUI.ComboItem(text, text));
					}

					if (_cmbTradingClasses.Items.Count > 0)
					{
						// The handler is attached only after this, so selecting index 0 doesn't
						// run the filter and every row starts visible.
						_cmbTradingClasses.SelectedIndex = 0;
					}

					_cmbTradingClasses.EndUpdate();
					_cmbTradingClasses.SelectedIndexChanged += _cmbTradingClasses_SelectedIndexChanged;
				}
				else
				{
					// With a single class the filter is pointless, so the label and combo box are
					// hidden and their layout row is collapsed to zero height.
					var cellPosition = _tableMain.GetCellPosition(_lblTradingClasses);

					_lblTradingClasses.Visible = false;
					_cmbTradingClasses.Visible = false;
					_tableMain.RowStyles[cellPosition.Row].Height = 0f;
				}

				_tblSelection.PrimaryGrid.BeginDataUpdate();
				_tblSelection.PrimaryGrid.Rows.Clear();

				foreach (var item in (result2 as List<DataFeed.OptionChainTradingClassExpirySelection>)!)
				{

					// Null entries get no row.
					if (item == null)
					{
						continue;
					}

					var isRowSelected = _prevSelection is not null && _prevSelection.Contains(item);
					// The first cell holds the checkbox state and the second the entry; Tag keeps
					// the entry so the handlers and OK can recover it.
					var row = new GridRow(isRowSelected, item)
					{
						Tag = item as object,
					};

					_tblSelection.PrimaryGrid.Rows.Add(row);
				}

				_tblSelection.PrimaryGrid.EndDataUpdate();
			}
		}

		private void _cmbTradingClasses_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_cmbTradingClasses.SelectedItem is not beeUI.ComboItem selectedItem)
			{
				return;
			}

			if (selectedItem.Value == null)
			{
				foreach (GridElement element in _tblSelection.PrimaryGrid.Rows)
				{
					((GridRow)element).Visible = true;
				}

				return;
			}

			var tradingClass = selectedItem.Value.ToString();

			foreach (GridElement element in _tblSelection.PrimaryGrid.Rows)
			{
				GridRow row = (GridRow)element;

				// Rows whose Tag isn't a selection entry keep their current visibility.
				if (row.Tag is DataFeed.OptionChainTradingClassExpirySelection data)
				{
					row.Visible = data.TradingClass == tradingClass;
				}
			}
		}

		#endregion

		/// <summary>
		/// Only visible rows are changed, so with a class filter active the rows of other classes
		/// keep their state.
		/// </summary>
		private void _btnSelectAll_Click(object sender, EventArgs e)
		{
			foreach (GridElement item in _tblSelection.PrimaryGrid.Rows)
			{
				GridRow row = (GridRow)item;

				if (row.Visible)
				{
					row.Cells[0].Value = true;
				}
			}
		}

		private void _btnDeselectAll_Click(object sender, EventArgs e)
		{
			foreach (GridElement item in _tblSelection.PrimaryGrid.Rows)
			{
				GridRow row = (GridRow)item;

				if (row.Visible)
				{
					row.Cells[0].Value = false;
				}
			}
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			Result = new List<DataFeed.OptionChainTradingClassExpirySelection>();

			foreach (GridElement item in _tblSelection.PrimaryGrid.Rows)
			{
				GridRow row = (GridRow)item;
				var isSelected = false;

				try
				{
					// A null or non-bool cell value fails the cast and counts as unchecked.
					isSelected = (bool)row.Cells[0].Value;
				}
				catch
				{
					isSelected = false;
				}

				if (isSelected)
				{
					if (row.Tag is DataFeed.OptionChainTradingClassExpirySelection data)
					{
						Result.Add(data);
					}
				}
			}

			// With nothing checked, a message is shown and the dialog stays open with Result
			// empty.
			if (Result.Count < 1)
			{
				MessageBoxEx.Show(IxroLio.UI.Resources.frmCustomFilterExpiries.GetResourceString(), IxroLio.UI.Resources.frmCustomFilterExpiries.GetResourceTitle());

				return;
			}


			DialogResult = DialogResult.OK;
			base.Hide();
			OnSubmit?.Invoke(this, EventArgs.Empty);

			base.Close();
		}

		private void _btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			base.Close();
		}

		/// <summary>
		/// Clicking any cell outside the checkbox column toggles that row's checkbox; clicks on the
		/// checkbox column itself are ignored here.
		/// </summary>
		private void _tblSelection_CellClick(object sender, GridCellClickEventArgs e)
		{
			var data = e?.GridCell?.GridRow?.Tag as DataFeed.OptionChainTradingClassExpirySelection;

			if (data == null)
			{
				return;
			}

			var column = e?.GridCell?.GridColumn;

			if (column == _colIsSelected)
			{
				return;
			}

			// The null-forgiving access holds because a non-null data above required the cell and
			// its row to be non-null.
			var cell = e!.GridCell.GridRow.GetCell(_colIsSelected.ColumnIndex);

			bool isSelected2 = false;

			try
			{
				// A null or non-bool value stays false, so the first click sets it to true.
				isSelected2 = (bool)cell.Value;
			}
			catch
			{
			}

			isSelected2 = !isSelected2;
			cell.Value = isSelected2;
		}

		private void _tblSelection_CellMouseEnter(object sender, GridCellEventArgs e)
		{
			var column = e?.GridCell?.GridColumn;

			// Only the info column shows the hand cursor; every other cell resets it.
			if (column == _colInfo)
			{
				_tblSelection.Cursor = Cursors.Hand;
			}
			else
			{
				_tblSelection.Cursor = Cursors.Default;
			}
		}

		private void _tblSelection_CellMouseLeave(object sender, GridCellEventArgs e)
		{
			_tblSelection.Cursor = Cursors.Default;
		}
	}
}
