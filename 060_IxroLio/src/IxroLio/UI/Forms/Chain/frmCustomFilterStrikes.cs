/*
 * Lets the user choose which strikes of an option chain to show, either by ticking single strikes
 * or by typing ranges with an optional step. The result comes back through SelectedStrikes and the
 * OnSubmit event. The constructor shows the form and then calls LoadStrikes, which builds the
 * range grid's columns, gathers the distinct strikes of every trading class and expiry into
 * _allStrikes, ticks the strikes passed in, and seeds the grid from the strategy's saved ranges,
 * the passed selection or the whole chain span. While the user edits, grdRanges_EndEdit keeps each
 * strike cell and its percent cell in step, both measured against _referencePrice. On submit, the
 * active tab decides which source builds the list, and the strategy's saved ranges are rewritten
 * only after the minimum-count check passes.
 */
#region Imports

using calneVo;

using zalneBex;

using galdaLio.Strategies;

using beeUI;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using StrikesText = IxroLio.UI.Resources.frmCustomFilterStrikes;

#endregion

namespace IxroLio.UI.Forms.Chain {
	/// <summary>
	///     Form allowing the user to select what strikes to show on this chain.
	/// </summary>
	public partial class frmCustomFilterStrikes : MetroForm {
		#region Members

		/// <summary>
		/// Column references that InitializeColumns finds by the StrikesItem ID in each column's
		/// tag; any that stay null make GetCell return null, so reads of that column come back
		/// empty.
		/// </summary>
		private GridColumn _colLower;
		private GridColumn _colLowerPercent;
		private GridColumn _colUpper;
		private GridColumn _colUpperPercent;
		private GridColumn _colIncrement;
		/// <summary>
		/// Set only by the cancel button, so that grdRanges_EndEdit ignores edits that end while
		/// the form is closing.
		/// </summary>
		private bool _closing;
		/// <summary>
		/// Stays infinite until LoadStrikes finds at least one strike, then holds the highest
		/// strike of _allStrikes.
		/// </summary>
		private double _highStrike = double.PositiveInfinity;
		private double _lowStrike = double.NegativeInfinity;
		private StrategyContext _strategy;
		/// <summary>
		/// NaN until loading, then the strategy's user-defined underlying price, or 0 without a
		/// strategy; NaN or any value at or below 0 makes both percent conversions return 0.
		/// </summary>
		private double _referencePrice = double.NaN;
		/// <summary>
		/// Cleared on load and on each submit; on the ranges tab it is replaced by a new distinct
		/// list, so read SelectedStrikes after OnSubmit rather than keeping an earlier reference.
		/// </summary>
		private List<double> _selectedStrikes = new List<double>();
		/// <summary>
		/// Submit refuses a result with fewer strikes than this; the default of 1 rejects an empty
		/// selection.
		/// </summary>
		private int _minSelectedStrikes = 1;
		/// <summary>
		/// A set, so a strike listed under several trading classes or expiries is kept once; it is
		/// also the pool that PercentToStrike and step-less ranges draw from.
		/// </summary>
		private readonly HashSet<double> _allStrikes = new HashSet<double>();

		#endregion

		#region Properties

		public List<double> SelectedStrikes {
			get => _selectedStrikes;
			private set => _selectedStrikes = value;
		}

		public int MinSelectedStrikes {
			get => _minSelectedStrikes;
			set => _minSelectedStrikes = value;
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised only after a submit passes its checks, while the form is hidden but not yet
		/// closed.
		/// </summary>
		public event EventHandler<EventArgs> OnSubmit;

		#endregion

		#region Constructor

		/// <summary>
		///     Constructor
		/// </summary>
		public frmCustomFilterStrikes(StrategyContext strategy, OptionChain chain, List<double> selectedStrikes) {
			InitializeComponent();
			// The form is shown and its window handle forced into existence before any list or
			// grid is filled.
			Show();
			if (!IsHandleCreated) {
				CreateHandle();
			}

			// Reading Handle creates the handle if it does not exist yet; the value itself is
			// discarded.
			_ = Handle;

			// The icon is read from the application's base directory and replaced only if the file
			// exists; otherwise the default icon stays.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eoptions.png");
			if (File.Exists(iconPath)) {
				base.Icon = new Icon(iconPath);
			}

			LoadStrikes(strategy, chain, selectedStrikes);
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing) {
			if (disposing) {
				grdRanges.PrimaryGrid.Rows.Clear();

				if (components != null) {
					components.Dispose();
					components = null;
				}

				// SelectedStrikes is cleared here, so a caller that needs the result must copy it
				// before the form is disposed.
				SelectedStrikes?.Clear();
				_allStrikes?.Clear();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Loading

		/// <summary>
		/// Exceptions are logged and swallowed, so a failure part-way leaves whatever was loaded up
		/// to that point.
		/// </summary>
		private void LoadStrikes(StrategyContext strategy, OptionChain chain, List<double> selectedStrikes) {
			try {
				// Columns must exist before any row is added, because the five values of each
				// GridRow below fill these columns in order.
				InitializeColumns();

				grdRanges.Font = Font;
				grdRanges.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
				grdRanges.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Auto;
				grdRanges.PrimaryGrid.GroupByRow.Visible = false;
				// These runtime settings override the designer's read-only, non-editable grid.
				grdRanges.PrimaryGrid.ReadOnly = false;
				grdRanges.PrimaryGrid.AllowEdit = true;
				grdRanges.PrimaryGrid.ShowInsertRow = true;
				grdRanges.PrimaryGrid.AutoGenerateColumns = false;
				grdRanges.PrimaryGrid.AllowRowInsert = true;
				grdRanges.PrimaryGrid.KeyboardEditMode = KeyboardEditMode.EditOnF2;
				grdRanges.PrimaryGrid.MouseEditMode = MouseEditMode.SingleClick;
				grdRanges.PrimaryGrid.ShowTreeLines = false;
				grdRanges.BeginEdit += grdRanges_BeginEdit;
				grdRanges.EndEdit += grdRanges_EndEdit;

				tabOptions.TabStripColor.Background.Colors = new Color[] {
					StyleManager.MetroColorGeneratorParameters.CanvasColor
				};
				// A canvas luminance above 127 counts as light, so the control box image goes
				// black and the info label maroon; a dark canvas keeps white and the designer's
				// pale yellow.
				tabOptions.TabStripColor.ControlBoxDefault.Image = GetLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127
					? Color.Black
					: Color.White;
				tabOptions.SelectedTabIndex = 0;

				if (GetLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127) {
					lblRangesInfo.ForeColor = Color.Maroon;
				}

				// Cleared before the null check, so a null chain still leaves an empty selection.
				SelectedStrikes.Clear();

				if (chain == null) {
					return;
				}

				listStrikes.Items.Clear();
				_strategy = strategy;
				_referencePrice = strategy != null ? strategy.UserDefinedMainUnderlyingPrice : 0d;

				List<string> tradingClasses = chain.GetTradingClasses();
				if (tradingClasses != null) {
					foreach (string tradingClass in tradingClasses) {
						// The type pattern skips any trading class whose expiries come back null.
						if (chain.GetExpiries(tradingClass) is List<DateTime> expiries) {
							foreach (DateTime expiry in expiries) {
								foreach (double strike in chain.GetStrikes(tradingClass, expiry)) {
									_allStrikes.Add(strike);
								}
							}
						}
					}
				}

				if (_allStrikes.Count > 0) {
					_lowStrike = _allStrikes.Min();
					_highStrike = _allStrikes.Max();
				}

				// Items are added in ascending order, and Tag keeps the numeric strike so submit
				// never parses the culture-formatted text.
				foreach (double strike in _allStrikes.OrderBy(s => s)) {
					ListViewItem item = new ListViewItem(strike.ToString(CultureInfo.CurrentCulture));
					item.Tag = strike;
					item.Checked = selectedStrikes != null && selectedStrikes.Contains(strike);

					listStrikes.Items.Add(item);
				}

				// Saved ranges take priority: when any exist, the grid shows them and the return
				// skips seeding a row from the selection, while the ticks still follow
				// selectedStrikes. Ranges with a NaN bound are left out.
				if (_strategy != null
					&& _strategy.ChainViewSettings != null
					&& _strategy.ChainViewSettings.CustomStrikeRanges != null
					&& _strategy.ChainViewSettings.CustomStrikeRanges.Count > 0) {
					foreach (ChainStrikeRangeSettings range in _strategy.ChainViewSettings.CustomStrikeRanges) {
						if (range == null || double.IsNaN(range.From) || double.IsNaN(range.To)) {
							continue;
						}

						double fromPercent = StrikeToPercent(range.From);
						double toPercent = StrikeToPercent(range.To);
						GridRow rangeRow = new GridRow(range.From, fromPercent, range.To, toPercent, range.Step);
						grdRanges.PrimaryGrid.Rows.Add(rangeRow);
					}

					return;
				}

				if (selectedStrikes != null && selectedStrikes.Count > 0) {
					// Sorts the caller's list in place. Example: selection {100, 105, 110, 120}
					// gives low 100, next 105, high 120 and increment 5; with a reference price of
					// 110 the percents are round(-9.09, 1) = -9.1 and 9.1.
					selectedStrikes.Sort();
					double low = selectedStrikes.Min();
					// With a single distinct strike FirstOrDefault returns 0, so the increment
					// becomes 0.
					double next = selectedStrikes.Where(s => s > low).FirstOrDefault();
					double high = selectedStrikes.Max();
					double increment = next > 0d ? next - low : 0d;
					double lowPercent = StrikeToPercent(low);
					double highPercent = StrikeToPercent(high);
					GridRow row = new GridRow(low, lowPercent, high, highPercent, increment);
					grdRanges.PrimaryGrid.Rows.Add(row);

					// Scrolls to the listed strike nearest the selection's average; because the
					// comparison is strict, a tie keeps the earlier, lower strike.
					double closestDistance = double.PositiveInfinity;
					ListViewItem closestItem = null;
					double average = selectedStrikes.Average();
					foreach (ListViewItem item in listStrikes.Items) {
						double distance = Math.Abs((double)item.Tag - average);
						if (distance < closestDistance) {
							closestDistance = distance;
							closestItem = item;
						}
					}

					if (closestItem != null) {
						listStrikes.EnsureVisible(closestItem.Index);
					}
				} else if (_allStrikes.Count > 0) {
					double low = _lowStrike;
					double next = _allStrikes.Where(s => s > low).OrderBy(s => s).FirstOrDefault();
					double high = _highStrike;
					double increment = next > 0d ? next - low : 0d;
					double lowPercent = StrikeToPercent(low);
					double highPercent = StrikeToPercent(high);
					GridRow row = new GridRow(low, lowPercent, high, highPercent, increment);
					grdRanges.PrimaryGrid.Rows.Add(row);
				}
			} catch (Exception ex) {
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Returns true only when all five columns were created and found back by their tag IDs; an
		/// exception is logged and gives false.
		/// </summary>
		private bool InitializeColumns() {
			try {
				List<GenericColumnTag> columnsTag = new List<GenericColumnTag> {
					new GenericColumnTag {
						Alignment = Alignment.MiddleCenter,
						AutoSize = true,
						ReadOnly = false,
						EditorType = typeof(beeGridDoubleInputEditControl),
						HeaderText = StrikesText.GetLocalizedText1(),
						columnID = StrikesItem.Lower,
						Nome = "colLower",
						MinWidth = 50
					},

					new GenericColumnTag {
						Alignment = Alignment.MiddleCenter,
						AutoSize = true,
						ReadOnly = false,
						EditorType = typeof(beeGridDoubleInputEditControl),
						HeaderText = StrikesText.GetLocalizedText2(),
						columnID = StrikesItem.LowerPercent,
						Nome = "colLowerPercent",
						MinWidth = 30
					},

					new GenericColumnTag {
						Alignment = Alignment.MiddleCenter,
						AutoSize = true,
						ReadOnly = false,
						EditorType = typeof(beeGridDoubleInputEditControl),
						HeaderText = StrikesText.GetLocalizedText4(),
						columnID = StrikesItem.Upper,
						Nome = "colUpper",
						MinWidth = 50
					},

					new GenericColumnTag {
						Alignment = Alignment.MiddleCenter,
						AutoSize = true,
						ReadOnly = false,
						EditorType = typeof(beeGridDoubleInputEditControl),
						HeaderText = StrikesText.GetLocalizedText5(),
						columnID = StrikesItem.UpperPercent,
						Nome = "colUpperPercent",
						MinWidth = 30
					},

					new GenericColumnTag {
						Alignment = Alignment.MiddleCenter,
						AutoSize = true,
						ReadOnly = false,
						EditorType = typeof(beeGridDoubleInputEditControl),
						HeaderText = StrikesText.GetLocalizedText3(),
						columnID = StrikesItem.Increment,
						Nome = "colIncrement",
						MinWidth = 50
					}
				};

				GenericColumnTag.CreateColumns(grdRanges.PrimaryGrid, columnsTag, Font);

				foreach (GridColumn columnItem in grdRanges.PrimaryGrid.Columns) {
					if (!(columnItem.Tag is GenericColumnTag columnTag) || !(columnTag.columnID is StrikesItem columnID)) {
						continue;
					}

					switch (columnID) {
						case StrikesItem.Lower:
							_colLower = columnItem;

							break;

						case StrikesItem.LowerPercent:
							_colLowerPercent = columnItem;

							break;

						case StrikesItem.Upper:
							_colUpper = columnItem;

							break;

						case StrikesItem.UpperPercent:
							_colUpperPercent = columnItem;

							break;

						case StrikesItem.Increment:
							_colIncrement = columnItem;

							break;
					}
				}

				return _colLower != null
					&& _colLowerPercent != null
					&& _colUpper != null
					&& _colUpperPercent != null
					&& _colIncrement != null;
			} catch (Exception ex) {
				Logger.Iceberg.Error(ex);

				return false;
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Distance of a strike from the reference price in percent, rounded to one decimal: with a
		/// reference of 200, strike 210 gives 5.0 and strike 190 gives -5.0.
		/// </summary>
		private double StrikeToPercent(double strike) {
			if (double.IsNaN(_referencePrice) || _referencePrice <= 0d) {
				return 0d;
			}

			return Math.Round(strike * 100d / _referencePrice - 100d, 1);
		}

		/// <summary>
		/// Inverse of StrikeToPercent: with a reference of 200, -5 percent gives 190, which is then
		/// passed with the chain's strikes to FindNearest.
		/// </summary>
		private double PercentToStrike(double percent) {
			if (double.IsNaN(_referencePrice) || _referencePrice <= 0d) {
				return 0d;
			}

			double strike = percent * _referencePrice * 0.01 + _referencePrice;

			return calneVo.Extensions.FindNearest(_allStrikes, strike);
		}

		/// <summary>
		/// Returns null for a null row or column and also when the index lookup throws.
		/// </summary>
		private static GridCell GetCell(GridRow row, GridColumn column) {
			if (row == null || column == null) {
				return null;
			}

			GridCell cell = null;
			try {
				cell = row.Cells[column.ColumnIndex];
			} catch {
				cell = null;
			}

			return cell;
		}

		private static void SetCellValue(GridRow row, GridColumn column, object value) {
			GridCell cell = GetCell(row, column);
			if (cell != null) {
				cell.Value = value;
			}
		}

		/// <summary>
		/// Null for an empty cell or one that converts to NaN; submit then reads null as 0, which
		/// counts as a missing bound.
		/// </summary>
		private static decimal? GetCellDecimal(GridCell cell) {
			if (cell == null || cell.Value == null) {
				return null;
			}

			double value = calneVo.Extensions.ConvertToDouble(cell.Value);
			if (double.IsNaN(value)) {
				return null;
			}

			return (decimal)value;
		}

		/// <summary>
		/// Weighted brightness from 0 for black to 255 for white, compared against 127 to tell
		/// light canvases from dark.
		/// </summary>
		private static int GetLuminance(Color color) {
			return (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
		}

		#endregion

		#region Event Handlers

		private void btnSelectAll_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listStrikes.Items) {
				item.Checked = true;
			}
		}

		private void btnSelectNone_Click(object sender, EventArgs e) {
			foreach (ListViewItem item in listStrikes.Items) {
				item.Checked = false;
			}
		}

		private void btnSubmit_Click(object sender, EventArgs e) {
			try {
				// Saved ranges are replaced only once the submit passes its checks. On the
				// single-strike tab they are cleared and nothing is added back.
				List<ChainStrikeRangeSettings> newRanges = new List<ChainStrikeRangeSettings>();

				SelectedStrikes.Clear();

				// The visible tab, not what was edited, decides the source: ticked items on one,
				// grid ranges on the other.
				if (tabOptions.SelectedTab == tabCustom) {
					foreach (ListViewItem item in listStrikes.Items) {
						if (!item.Checked) {
							continue;
						}

						double strike = (double)item.Tag;
						SelectedStrikes.Add(strike);
					}
				} else {
					int rowCount = grdRanges.PrimaryGrid.Rows.Count;
					// Every row in the collection is read as a range.
					for (int i = 0; i < rowCount; i++) {
						GridRow rowItem;
						try {
							rowItem = grdRanges.PrimaryGrid.Rows[i] as GridRow;
						} catch {
							rowItem = null;
						}

						// Rows marked deleted are skipped and add nothing.
						if (rowItem == null || rowItem.IsDeleted) {
							continue;
						}

						// An empty cell reads as 0, so a row with only an upper bound of 120
						// becomes 0 to 120.
						decimal low = GetCellDecimal(GetCell(rowItem, _colLower)).GetValueOrDefault();
						decimal high = GetCellDecimal(GetCell(rowItem, _colUpper)).GetValueOrDefault();
						decimal increment = GetCellDecimal(GetCell(rowItem, _colIncrement)).GetValueOrDefault();

						// A row with neither bound stops the whole submit. Ranges from earlier
						// rows are not saved to the strategy.
						if (low == 0m && high == 0m) {
							beeDialogs.ShowTaskMessage(StrikesText.GetLocalizedText8(), StrikesText.GetLocalizedText7(), true, null);
							grdRanges.Focus();

							return;
						}

						// A negative step counts as 0, which means "use the chain's own strikes in
						// the range".
						if (increment <= 0m) {
							increment = 0m;
						}

						// Reversed bounds are swapped, so 120 to 100 is read as 100 to 120.
						if (low > high) {
							decimal swap = low;
							low = high;
							high = swap;
						}

						// A range is stored only if the strategy has a range list; strikes are
						// collected either way.
						if (_strategy != null
							&& _strategy.ChainViewSettings != null
							&& _strategy.ChainViewSettings.CustomStrikeRanges != null) {
							ChainStrikeRangeSettings newRange = new ChainStrikeRangeSettings((double)low, (double)high, (double)increment);
							if (newRange != null) {
								newRanges.Add(newRange);
							}
						}

						// Without a step, chain strikes inside the inclusive bounds are taken.
						// With a step, values are generated from low in decimal so repeated adds
						// do not drift: 100 to 112 by 5 gives 100, 105 and 110, which need not
						// exist in the chain.
						if (increment == 0m) {
							SelectedStrikes.AddRange(_allStrikes.Where(s => (decimal)s >= low && (decimal)s <= high));
						} else {
							decimal value = low;
							while (value <= high) {
								SelectedStrikes.Add((double)value);
								value += increment;
							}
						}
					}

					// Removes strikes shared by overlapping rows; order follows first appearance,
					// not value.
					SelectedStrikes = SelectedStrikes.Distinct().ToList();
				}

				// Applies to both tabs; on failure the form stays open and the saved ranges are
				// left unchanged.
				if (SelectedStrikes.Count < MinSelectedStrikes) {
					beeDialogs.ShowTaskMessage(StrikesText.GetLocalizedText9(), string.Format(StrikesText.GetLocalizedText6(), MinSelectedStrikes), true, null);

					return;
				}

				StrategyContext strategy = _strategy;
				if (strategy != null) {
					ChainViewSettings chainSettings = strategy.ChainViewSettings;
					if (chainSettings != null) {
						List<ChainStrikeRangeSettings> strikeRanges = chainSettings.CustomStrikeRanges;
						if (strikeRanges != null) {
							strikeRanges.Clear();
							strikeRanges.AddRange(newRanges);
						}
					}
				}

				// Handlers of OnSubmit run after DialogResult is set and the form is hidden, but
				// before Close, so they can still read SelectedStrikes.
				DialogResult = DialogResult.OK;
				Hide();
				OnSubmit?.Invoke(this, EventArgs.Empty);

				Close();
			} catch (Exception ex) {
				Logger.Iceberg.Error(ex);
			}
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			// Set before Close so that any grid edit ending during closing is ignored.
			_closing = true;
			DialogResult = DialogResult.Cancel;

			Close();
		}

		private void grdRanges_EndEdit(object sender, GridEditEventArgs e) {
			try {
				if (_closing) {
					return;
				}

				if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null) {
					return;
				}

				// A null editor value leaves the cell unchanged and skips the autosize.
				if (e.EditControl == null || e.EditControl.EditorValue == null) {
					return;
				}

				GridColumn column = e.GridCell.GridColumn;

				// A percent edit is turned into a strike, written to the strike cell, and the
				// percent is then recomputed from that strike, so the shown percent may differ
				// from the typed one.
				if (column == _colLowerPercent) {
					double percent = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
					if (double.IsNaN(percent)) {
						e.Cancel = true;

						return;
					}

					double strike = PercentToStrike(percent);
					SetCellValue(e.GridCell.GridRow, _colLower, strike);
					e.GridCell.Value = StrikeToPercent(strike);
				} else if (column == _colUpperPercent) {
					double percent = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
					if (double.IsNaN(percent)) {
						e.Cancel = true;

						return;
					}

					double strike = PercentToStrike(percent);
					SetCellValue(e.GridCell.GridRow, _colUpper, strike);
					e.GridCell.Value = StrikeToPercent(strike);
				} else if (column == _colLower) {
					double value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
					if (double.IsNaN(value)) {
						e.Cancel = true;

						return;
					}

					SetCellValue(e.GridCell.GridRow, _colLowerPercent, StrikeToPercent(value));
					e.GridCell.Value = value;
				} else if (column == _colUpper) {
					double value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
					if (double.IsNaN(value)) {
						e.Cancel = true;

						return;
					}

					SetCellValue(e.GridCell.GridRow, _colUpperPercent, StrikeToPercent(value));
					e.GridCell.Value = value;
				} else if (column == _colIncrement) {
					double value = calneVo.Extensions.ConvertToDouble(e.EditControl.EditorValue);
					if (double.IsNaN(value)) {
						e.Cancel = true;

						return;
					}

					e.GridCell.Value = value;
				}

				// Columns are resized after every accepted edit so the new values fit.
				GridStyle.AutoSizeColumns(grdRanges.PrimaryGrid, Font);
			} catch (Exception ex) {
				Logger.Iceberg.Error(ex);
			}
		}

		#endregion

		#region Designer

		private IContainer components;
		private beeTableLayoutPanel tableLayoutMain;
		private ButtonX btnCancel;
		private ButtonX btnOk;
		private SuperTabControl tabOptions;
		private SuperTabControlPanel tabPanelCustom;
		private PanelEx panelCustom;
		private beeTableLayoutPanel tableLayoutCustom;
		private Label lblCustom;
		private beeCheckBoxList listStrikes;
		private ButtonX btnSelectAll;
		private ButtonX btnSelectNone;
		private SuperTabItem tabCustom;
		private SuperTabControlPanel tabPanelRanges;
		private PanelEx panelRanges;
		private beeTableLayoutPanel tableLayoutRanges;
		private Label lblRanges;
		private Label lblRangesInfo;
		private beeSuperGrid grdRanges;
		private SuperTabItem tabRanges;
		private PanelEx panelMain;

		/// <summary>
		/// Builds the form: the tick list with its select-all and select-none buttons on tabCustom,
		/// the range grid on tabRanges, and OK wired to btnSubmit_Click; tabCustom is added first,
		/// so index 0 opens the tick list.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCustomFilterStrikes));
			this.tableLayoutMain = new beeTableLayoutPanel();
			this.btnCancel = new ButtonX();
			this.btnOk = new ButtonX();
			this.tabOptions = new SuperTabControl();
			this.tabPanelCustom = new SuperTabControlPanel();
			this.panelCustom = new PanelEx();
			this.tableLayoutCustom = new beeTableLayoutPanel();
			this.lblCustom = new Label();
			this.listStrikes = new beeCheckBoxList();
			this.btnSelectAll = new ButtonX();
			this.btnSelectNone = new ButtonX();
			this.tabCustom = new SuperTabItem();
			this.tabPanelRanges = new SuperTabControlPanel();
			this.panelRanges = new PanelEx();
			this.tableLayoutRanges = new beeTableLayoutPanel();
			this.lblRanges = new Label();
			this.lblRangesInfo = new Label();
			this.grdRanges = new beeSuperGrid();
			this.tabRanges = new SuperTabItem();
			this.panelMain = new PanelEx();
			this.tableLayoutMain.SuspendLayout();
			((ISupportInitialize)this.tabOptions).BeginInit();
			this.tabOptions.SuspendLayout();
			this.tabPanelCustom.SuspendLayout();
			this.panelCustom.SuspendLayout();
			this.tableLayoutCustom.SuspendLayout();
			this.tabPanelRanges.SuspendLayout();
			this.panelRanges.SuspendLayout();
			this.tableLayoutRanges.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutMain
			// 
			this.tableLayoutMain.BackColor = Color.Transparent;
			resources.ApplyResources(this.tableLayoutMain, "tableLayoutMain");
			this.tableLayoutMain.Controls.Add(this.btnCancel, 3, 2);
			this.tableLayoutMain.Controls.Add(this.btnOk, 1, 2);
			this.tableLayoutMain.Controls.Add(this.tabOptions, 0, 0);
			this.tableLayoutMain.Name = "tableLayoutMain";
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnOk.Click += new EventHandler(this.btnSubmit_Click);
			// 
			// tabOptions
			// 
			this.tabOptions.BackColor = Color.White;
			this.tabOptions.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tableLayoutMain.SetColumnSpan(this.tabOptions, 5);
			this.tabOptions.ControlBox.CloseBox.Name = "";
			this.tabOptions.ControlBox.MenuBox.Name = "";
			this.tabOptions.ControlBox.Name = "";
			this.tabOptions.ControlBox.SubItems.AddRange(new BaseItem[] {
				this.tabOptions.ControlBox.MenuBox,
				this.tabOptions.ControlBox.CloseBox
			});
			this.tabOptions.Controls.Add(this.tabPanelRanges);
			this.tabOptions.Controls.Add(this.tabPanelCustom);
			resources.ApplyResources(this.tabOptions, "tabOptions");
			this.tabOptions.ForeColor = Color.Black;
			this.tabOptions.HorizontalText = false;
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.ReorderTabsEnabled = true;
			this.tabOptions.SelectedTabIndex = 0;
			this.tabOptions.TabLayoutType = eSuperTabLayoutType.MultiLine;
			this.tabOptions.Tabs.AddRange(new BaseItem[] {
				this.tabCustom,
				this.tabRanges
			});
			this.tabOptions.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			// 
			// tabPanelCustom
			// 
			this.tabPanelCustom.Controls.Add(this.panelCustom);
			resources.ApplyResources(this.tabPanelCustom, "tabPanelCustom");
			this.tabPanelCustom.Name = "tabPanelCustom";
			this.tabPanelCustom.TabItem = this.tabCustom;
			// 
			// panelCustom
			// 
			this.panelCustom.CanvasColor = Color.Empty;
			this.panelCustom.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelCustom.Controls.Add(this.tableLayoutCustom);
			this.panelCustom.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelCustom, "panelCustom");
			this.panelCustom.Name = "panelCustom";
			this.panelCustom.Style.Alignment = StringAlignment.Center;
			this.panelCustom.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelCustom.Style.Border = eBorderType.SingleLine;
			this.panelCustom.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelCustom.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelCustom.Style.GradientAngle = 90;
			// 
			// tableLayoutCustom
			// 
			this.tableLayoutCustom.BackColor = Color.Transparent;
			resources.ApplyResources(this.tableLayoutCustom, "tableLayoutCustom");
			this.tableLayoutCustom.Controls.Add(this.lblCustom, 1, 1);
			this.tableLayoutCustom.Controls.Add(this.listStrikes, 1, 2);
			this.tableLayoutCustom.Controls.Add(this.btnSelectAll, 1, 3);
			this.tableLayoutCustom.Controls.Add(this.btnSelectNone, 3, 3);
			this.tableLayoutCustom.Name = "tableLayoutCustom";
			// 
			// lblCustom
			// 
			resources.ApplyResources(this.lblCustom, "lblCustom");
			this.tableLayoutCustom.SetColumnSpan(this.lblCustom, 3);
			this.lblCustom.Name = "lblCustom";
			// 
			// listStrikes
			// 
			this.listStrikes.BackColor = Color.White;
			this.listStrikes.Border.Class = "ListViewBorder";
			this.listStrikes.Border.CornerType = eCornerType.Square;
			this.listStrikes.CheckBoxes = true;
			this.tableLayoutCustom.SetColumnSpan(this.listStrikes, 3);
			this.listStrikes.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.listStrikes, "listStrikes");
			this.listStrikes.ForeColor = Color.Black;
			this.listStrikes.HeaderStyle = ColumnHeaderStyle.None;
			this.listStrikes.HideSelection = false;
			this.listStrikes.MultiSelect = false;
			this.listStrikes.Name = "listStrikes";
			this.listStrikes.UseCompatibleStateImageBehavior = false;
			this.listStrikes.View = View.Details;
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
			// 
			// btnSelectNone
			// 
			this.btnSelectNone.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnSelectNone, "btnSelectNone");
			this.btnSelectNone.Name = "btnSelectNone";
			this.btnSelectNone.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnSelectNone.Click += new EventHandler(this.btnSelectNone_Click);
			// 
			// tabCustom
			// 
			this.tabCustom.AttachedControl = this.tabPanelCustom;
			this.tabCustom.GlobalItem = false;
			this.tabCustom.Name = "tabCustom";
			this.tabCustom.PredefinedColor = eTabItemColor.SilverMist;
			resources.ApplyResources(this.tabCustom, "tabCustom");
			// 
			// tabPanelRanges
			// 
			this.tabPanelRanges.Controls.Add(this.panelRanges);
			resources.ApplyResources(this.tabPanelRanges, "tabPanelRanges");
			this.tabPanelRanges.Name = "tabPanelRanges";
			this.tabPanelRanges.TabItem = this.tabRanges;
			// 
			// panelRanges
			// 
			this.panelRanges.CanvasColor = Color.Empty;
			this.panelRanges.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelRanges.Controls.Add(this.tableLayoutRanges);
			this.panelRanges.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelRanges, "panelRanges");
			this.panelRanges.Name = "panelRanges";
			this.panelRanges.Style.Alignment = StringAlignment.Center;
			this.panelRanges.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelRanges.Style.Border = eBorderType.SingleLine;
			this.panelRanges.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelRanges.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelRanges.Style.GradientAngle = 90;
			// 
			// tableLayoutRanges
			// 
			resources.ApplyResources(this.tableLayoutRanges, "tableLayoutRanges");
			this.tableLayoutRanges.Controls.Add(this.lblRanges, 1, 1);
			this.tableLayoutRanges.Controls.Add(this.lblRangesInfo, 1, 4);
			this.tableLayoutRanges.Controls.Add(this.grdRanges, 1, 2);
			this.tableLayoutRanges.Name = "tableLayoutRanges";
			// 
			// lblRanges
			// 
			resources.ApplyResources(this.lblRanges, "lblRanges");
			this.tableLayoutRanges.SetColumnSpan(this.lblRanges, 2);
			this.lblRanges.Name = "lblRanges";
			// 
			// lblRangesInfo
			// 
			resources.ApplyResources(this.lblRangesInfo, "lblRangesInfo");
			this.tableLayoutRanges.SetColumnSpan(this.lblRangesInfo, 2);
			this.lblRangesInfo.ForeColor = Color.FromArgb(255, 255, 192);
			this.lblRangesInfo.Name = "lblRangesInfo";
			// 
			// grdRanges
			// 
			this.grdRanges.BackColor = Color.White;
			this.tableLayoutRanges.SetColumnSpan(this.grdRanges, 2);
			resources.ApplyResources(this.grdRanges, "grdRanges");
			this.grdRanges.ExpandButtonType = ExpandButtonType.None;
			this.grdRanges.FilterExprColors.SysFunction = Color.DarkRed;
			this.grdRanges.ForeColor = Color.Black;
			this.grdRanges.LicenseKey = "YOUR-SUPERGRID-LICENSE-KEY";
			this.grdRanges.Name = "grdRanges";
			this.grdRanges.PrimaryGrid.AllowEdit = false;
			this.grdRanges.PrimaryGrid.AllowRowDelete = true;
			this.grdRanges.PrimaryGrid.AllowRowHeaderResize = true;
			this.grdRanges.PrimaryGrid.AllowRowInsert = true;
			this.grdRanges.PrimaryGrid.AllowRowResize = true;
			this.grdRanges.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			this.grdRanges.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.grdRanges.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			this.grdRanges.PrimaryGrid.FilterLevel = FilterLevel.None;
			this.grdRanges.PrimaryGrid.Footer.AllowSelection = false;
			this.grdRanges.PrimaryGrid.Footer.RowHeight = 40;
			this.grdRanges.PrimaryGrid.Footer.Visible = false;
			this.grdRanges.PrimaryGrid.GroupByRow.WatermarkText = "Drag a column header here to group by that column";
			this.grdRanges.PrimaryGrid.MultiSelect = false;
			this.grdRanges.PrimaryGrid.ReadOnly = true;
			this.grdRanges.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.grdRanges.PrimaryGrid.RowHeaderWidth = 40;
			this.grdRanges.PrimaryGrid.ShowCheckBox = false;
			this.grdRanges.PrimaryGrid.ShowDropShadow = false;
			this.grdRanges.PrimaryGrid.ShowInsertRow = true;
			this.grdRanges.PrimaryGrid.ShowRowGridIndex = true;
			this.grdRanges.PrimaryGrid.ShowTreeButton = false;
			// 
			// tabRanges
			// 
			this.tabRanges.AttachedControl = this.tabPanelRanges;
			this.tabRanges.GlobalItem = false;
			this.tabRanges.Name = "tabRanges";
			this.tabRanges.PredefinedColor = eTabItemColor.Tan;
			resources.ApplyResources(this.tabRanges, "tabRanges");
			// 
			// panelMain
			// 
			this.panelMain.CanvasColor = Color.Empty;
			this.panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelMain.Controls.Add(this.tableLayoutMain);
			this.panelMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Name = "panelMain";
			this.panelMain.Style.Alignment = StringAlignment.Center;
			this.panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelMain.Style.Border = eBorderType.SingleLine;
			this.panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelMain.Style.GradientAngle = 90;
			// 
			// frmCustomFilterStrikes
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCustomFilterStrikes";
			this.tableLayoutMain.ResumeLayout(false);
			((ISupportInitialize)this.tabOptions).EndInit();
			this.tabOptions.ResumeLayout(false);
			this.tabPanelCustom.ResumeLayout(false);
			this.panelCustom.ResumeLayout(false);
			this.tableLayoutCustom.ResumeLayout(false);
			this.tableLayoutCustom.PerformLayout();
			this.tabPanelRanges.ResumeLayout(false);
			this.panelRanges.ResumeLayout(false);
			this.tableLayoutRanges.ResumeLayout(false);
			this.tableLayoutRanges.PerformLayout();
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
