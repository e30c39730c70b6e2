/*
 * Shows the futures chain for one symbol selection as a grid of checkable rows and lets the user
 * pick contracts from it. The constructor builds the columns and shows the window with
 * "Calculating..." as the empty-grid text. The Shown event then starts a loader thread, which asks
 * the data feed matched to the selection for its futures chain. The result or a failure reaches
 * the UI thread through SendMessage with two private window messages handled in WndProc, and the
 * loaded list waits in a thread-safe holder in between. Rows are filtered by trading class, expiry
 * and multiplier, and are pre-checked against earlier selections; callers read the checked rows
 * back when OnSubmit fires.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.UI.Forms.Securities
{
    public partial class frmSelectFutures : MetroForm
    {
        /// <summary>
        /// Private message values just above WM_USER (0x0400). When WndProc receives this one, it
        /// reruns UpdateSymbols on the UI thread to show the failure text.
        /// </summary>
        private const uint WM_SHOW_LOAD_ERROR = 0x0401;
        /// <summary>
        /// When WndProc receives this one, it takes the list parked in _futuresList and fills the
        /// grid from it.
        /// </summary>
        private const uint WM_FUTURES_LOADED = 0x0402;

        /// <summary>
        /// Hand-off slot between threads. The loader thread stores the chain here, and WndProc
        /// takes it out and resets it to null, so each stored list is consumed once.
        /// </summary>
        private readonly ThreadSafeObject<IList<SymbolSelection>> _futuresList = new ThreadSafeObject<IList<SymbolSelection>>(null);
        /// <summary>
        /// When false, rows whose effective expiry is DateTime.MinValue or DateTime.MaxValue are
        /// dropped. It is set from the showContinuosFutures argument.
        /// </summary>
        private readonly bool _showExpiredFutures = true;
        private readonly string _tradingClass;
        /// <summary>
        /// Earlier choices as (trading class, effective expiry, point value × lot size). Rows that
        /// match one of them start checked, but only rows built after this is set.
        /// </summary>
        private List<Tuple<string, DateTime, double>> _selections;
        private SymbolSelection _optionSelection;
        /// <summary>
        /// When false, only the first row for each effective expiry is kept. Because rows are
        /// sorted by descending multiplier within an expiry, that first row has the largest
        /// multiplier.
        /// </summary>
        private readonly bool _showSameExpiryDifferentMultipliers = true;
        /// <summary>
        /// Window handle captured on the creating thread, so the loader thread can post messages
        /// without reading Handle itself.
        /// </summary>
        private HandleRef Handle_UI_Safe;
        /// <summary>
        /// Id of the creating thread. UpdateSymbols and FuturesChainResultsCallback compare against
        /// it to decide whether to touch the grid directly or marshal the work.
        /// </summary>
        private int _mainThreadId;

        private IContainer components = null;
        private beeTableLayoutPanel _tableLayout;
        private beeSuperGrid _futuresGrid;
        private ButtonX _okButt;
        private ButtonX _cancelButt;
        private PanelEx _panel;

        /// <summary>
        /// Column identifiers stored in each GenericColumnTag and passed to GetCell. Their order
        /// matches the order of the values in each GridRow.
        /// </summary>
        internal enum ColumnId
        {
            Flag,
            Expiry,
            Contract,
            PointValue,
            LotSize
        }

        /// <summary>
        /// Show and CreateHandle run first so that Handle exists and can be wrapped for
        /// SendMessage, and the calling thread is recorded as the UI thread. The icon is loaded
        /// only if its file exists. The grid, which InitializeComponent leaves read-only, is made
        /// editable so the Select checkboxes can change.
        /// </summary>
        public frmSelectFutures(SymbolSelection selection, string tradingClass = null, bool showContinuosFutures = true, bool showSameExpiryDifferentMultipliers = true)
        {
            InitializeComponent();
            this.Show();
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            this.Handle_UI_Safe = new HandleRef(this, this.Handle);
            this._mainThreadId = Thread.CurrentThread.ManagedThreadId;
            var icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "frmSelectFutures.Icon");
            if (File.Exists(icon))
            {
                this.Icon = new Icon(icon);
            }
            _tradingClass = tradingClass;
            _showExpiredFutures = showContinuosFutures;
            this._showSameExpiryDifferentMultipliers = showSameExpiryDifferentMultipliers;
            this.SetGridDefaultStyle();

            _futuresGrid.Font = this.Font;
            _futuresGrid.PrimaryGrid.ReadOnly = false;
            _futuresGrid.PrimaryGrid.ShowRowHeaders = true;
            _futuresGrid.PrimaryGrid.MultiSelect = false;
            _futuresGrid.PrimaryGrid.NoRowsText = "Calculating...";
            this._futuresGrid.CellClick += this.NoRowsGridCellClick;
            this._futuresGrid.CellMouseEnter += this.NoRowsGridCellMouseEnter;
            this._futuresGrid.CellMouseLeave += this.NoRowsGridCellMouseLeave;
            this._futuresGrid.GetCellFormattedValue += this.NoRowsGridGetCellFormattedValue;
            this._futuresGrid.CellDoubleClick += this.NoRowsGridCellDoubleClick;
            this._optionSelection = selection;
            base.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Raised by OkButt_Click after the form is hidden and before it closes, so handlers can
        /// still read the checked rows from the grid.
        /// </summary>
        public event EventHandler<EventArgs> OnSubmit;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _futuresGrid.PrimaryGrid.ClearAll();
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                if (this._futuresGrid != null)
                {
                    _futuresGrid.PrimaryGrid.Rows.Clear();
                    _futuresGrid.PrimaryGrid.Columns.Clear();
                }

                this._optionSelection = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both private messages are consumed here and never reach the base handler. SendMessage
        /// blocks the sending thread until this returns, so the loader thread waits until the grid
        /// is updated.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            uint msg = (uint)m.Msg;
            if (msg == WM_SHOW_LOAD_ERROR)
            {
                this.UpdateSymbols();
                return;
            }

            if (msg == WM_FUTURES_LOADED)
            {
                IList<SymbolSelection> pending = null;
                // The predicate accepts any value. The callback captures the current list and
                // returns null, which empties the slot for the next load.
                _futuresList.TestAndSet(list => true, list =>
                {
                    pending = list;
                    return null;
                });
                if (pending != null)
                {
                    this.FuturesChainResultsCallback(pending);
                }
                return;
            }

            base.WndProc(ref m);
        }

        public void SetSelectedFutures(List<Tuple<string, DateTime, double>> selections)
        {
            _selections = selections;
        }

        /// <summary>
        /// Builds one tuple per checked row: trading class, effective expiry and point value × lot
        /// size (for example, point value 50 and lot size 1 give 50). This is the same shape
        /// SetSelectedFutures accepts, so the result can be passed back in to pre-check the same
        /// rows.
        /// </summary>
        public List<Tuple<string, DateTime, double>> GetSelectedFuturesParameters()
        {
            List<Tuple<string, DateTime, double>> list = new List<Tuple<string, DateTime, double>>();
            foreach (GridElement item in _futuresGrid.PrimaryGrid.Rows)
            {
                GridRow gridRow = item as GridRow;
                if (gridRow == null)
                {
                    continue;
                }

                GridCell cell = _futuresGrid.GetCell(gridRow, ColumnId.Flag) as GridCell;
                if (cell == null)
                {
                    continue;
                }

                // A null flag value counts as unchecked.
                if (cell.Value != null && (bool)cell.Value)
                {
                    if (gridRow.Tag is SymbolSelection symbolSelection)
                    {
                        list.Add(new Tuple<string, DateTime, double>(symbolSelection.TradingClass, symbolSelection.EffectiveExpiry, symbolSelection.PointValue * symbolSelection.LotSize));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same scan as GetSelectedFuturesParameters, but it returns the SymbolSelection stored in
        /// each checked row's Tag. Checked rows without one are skipped.
        /// </summary>
        public List<SymbolSelection> GetSelectedFutures()
        {
            List<SymbolSelection> list = new List<SymbolSelection>();
            foreach (GridElement item in _futuresGrid.PrimaryGrid.Rows)
            {
                GridRow gridRow = item as GridRow;
                if (gridRow == null)
                {
                    continue;
                }

                GridCell cell = _futuresGrid.GetCell(gridRow, ColumnId.Flag) as GridCell;
                if (cell == null)
                {
                    continue;
                }

                if (cell.Value != null && (bool)cell.Value)
                {
                    SymbolSelection symbolSelection = gridRow.Tag as SymbolSelection;
                    if (symbolSelection == null)
                    {
                        continue;
                    }

                    list.Add(symbolSelection);
                }
            }

            return list;
        }

        /// <summary>
        /// Describes the five grid columns with GenericColumnTag. Only Select is editable, and it
        /// is drawn and edited as a checkbox. Display order follows list order, which matches
        /// ColumnId and the value order used when rows are built.
        /// </summary>
        private void SetGridDefaultStyle()
        {
            List<GenericColumnTag> list = new List<GenericColumnTag>();
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleCenter,
                columnID = ColumnId.Flag,
                HeaderText = "Select",
                Nome = "COLUMN_FLAG",
                ReadOnly = false,
                RenderType = typeof(GridCheckBoxXEditControl),
                EditorType = typeof(GridCheckBoxXEditControl)
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleLeft,
                columnID = ColumnId.Expiry,
                HeaderText = "Expiry",
                Nome = "COLUMN_DATE",
                ReadOnly = true
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleLeft,
                columnID = ColumnId.Contract,
                HeaderText = "Contract",
                Nome = "COLUMN_CONTRACT",
                ReadOnly = true
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.PointValue,
                HeaderText = "Point value",
                Nome = "COLUMN_POINTVALUE",
                ReadOnly = true
            });
            list.Add(new GenericColumnTag
            {
                AutoSize = false,
                Alignment = Alignment.MiddleRight,
                columnID = ColumnId.LotSize,
                HeaderText = "Lot size",
                Nome = "COLUMN_LOT_SIZE",
                ReadOnly = true
            });
            // Existing columns are removed first, so a repeated call does not add duplicate
            // columns.
            _futuresGrid.PrimaryGrid.Columns.Clear();
            int index = 0;
            foreach (GenericColumnTag genericColumnTag in list)
            {
                GridColumn column = genericColumnTag.GetColum();
                column.DisplayIndex = index++;
                _futuresGrid.PrimaryGrid.Columns.Add(column);
            }
        }

        /// <summary>
        /// Runs on the loader thread. A null selection, no matching feed, a thrown exception or a
        /// result that is not a list of SymbolSelection each end in UpdateSymbols, which shows the
        /// failure text. A null form returns without doing anything.
        /// </summary>
        private static void BackgroundThreadJobCallback(SymbolSelection selection, frmSelectFutures handle)
        {
            if (selection == null)
            {
                if (handle != null)
                {
                    handle.UpdateSymbols();
                }

                return;
            }

            if (handle == null)
            {
                return;
            }

            IDataFeed obj = AvailableDataFeeds.GetBySymbolSelection(selection);
            if (obj == null)
            {
                handle.UpdateSymbols();
                return;
            }

            object futuresChain;
            try
            {
                // Any exception from the feed is turned into the failure message and is not
                // rethrown.
                futuresChain = obj.GetFuturesChain(selection, false);
            }
            catch (Exception)
            {
                handle.UpdateSymbols();
                return;
            }
            if (!(futuresChain is IList<SymbolSelection> symbols))
            {
                handle.UpdateSymbols();
            }
            else
            {
                // A form closed during the load gets no results.
                if (handle.IsDisposed)
                {
                    return;
                }

                handle.FuturesChainResultsCallback(symbols);
            }
        }

        /// <summary>
        /// Reports a failed load through the grid's empty-grid text. Off the UI thread it sends
        /// WM_SHOW_LOAD_ERROR, and WndProc calls back in here on the UI thread. For example, Symbol
        /// "ABC" with DataFeed "XYZ" gives "No futures found for ABC on XYZ."; with no selection
        /// the generic text stays.
        /// </summary>
        private void UpdateSymbols()
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId != this._mainThreadId)
            {
                SendMessage(this.Handle_UI_Safe, WM_SHOW_LOAD_ERROR, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            string message = "Unable to load the futures chain.";
            if (_optionSelection != null)
            {
                if (string.IsNullOrWhiteSpace(_optionSelection.DataFeed))
                {
                    message = string.Concat("No futures found for ", _optionSelection.Symbol);
                }
                else
                {
                    message = string.Concat("No futures found for ", _optionSelection.Symbol, " on ", _optionSelection.DataFeed);
                }
                message = string.Concat(message, ".");
            }
            _futuresGrid.PrimaryGrid.NoRowsText = message;
        }

        /// <summary>
        /// On the UI thread it rebuilds the rows between BeginDataUpdate and EndDataUpdate. On any
        /// other thread it parks the list in _futuresList and sends WM_FUTURES_LOADED, which brings
        /// control back here on the UI thread.
        /// </summary>
        private void FuturesChainResultsCallback(IList<SymbolSelection> symbols)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (Thread.CurrentThread.ManagedThreadId == this._mainThreadId)
            {
                _futuresGrid.PrimaryGrid.BeginDataUpdate();
                this._futuresGrid.PrimaryGrid.Rows.Clear();
                if (symbols != null)
                {
                    // Effective expiries already added as rows; only the same-expiry filter reads
                    // it.
                    HashSet<DateTime> hashSet = new HashSet<DateTime>();
                    // Sorting example: two contracts with the same expiry and multipliers 5 and 50
                    // come out with 50 first. With _showSameExpiryDifferentMultipliers false, only
                    // the 50 row is kept.
                    foreach (SymbolSelection item in symbols
                                                      .OrderBy(x => x.EffectiveExpiry)
                                                      .ThenByDescending(x => x.PointValue * x.LotSize))
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        // A null _tradingClass turns off trading-class filtering.
                        if (_tradingClass != null && item.TradingClass != _tradingClass)
                        {
                            continue;
                        }

                        if (!_showExpiredFutures && (item.EffectiveExpiry == DateTime.MinValue || item.EffectiveExpiry == DateTime.MaxValue))
                        {
                            continue;
                        }

                        if (!_showSameExpiryDifferentMultipliers && hashSet.Contains(item.EffectiveExpiry))
                        {
                            continue;
                        }

                        // The Expiry column shows item.Expiry as yyyyMMdd, while sorting,
                        // filtering and saved selections all use EffectiveExpiry. The first value
                        // is the row's initial checkbox state.
                        GridRow val = new GridRow(new object[] { FilterIfSelections(item), item.Expiry.ToString("yyyyMMdd"), item.Symbol, item.PointValue, item.LotSize })
                        {
                            Tag = item
                        };
                        _futuresGrid.PrimaryGrid.Rows.Add(val);
                        hashSet.Add(item.EffectiveExpiry);
                    }
                }
                _futuresGrid.PrimaryGrid.EndDataUpdate();
                // The empty-grid text changes only after a load completes, so a chain filtered
                // down to nothing shows "No data found" instead of "Calculating...".
                _futuresGrid.PrimaryGrid.NoRowsText = "No data found";
                GridStyle.AutoSizeColumns(_futuresGrid.PrimaryGrid, this.Font);
            }
            else
            {
                _futuresList.Value = symbols;
                SendMessage(this.Handle_UI_Safe, WM_FUTURES_LOADED, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Returns the row's initial checkbox state. It is true when a saved tuple has the same
        /// trading class (ordinal string.Equals) and the same effective expiry, and its multiplier
        /// differs by less than double.Epsilon. For example, ("ABC", expiry, 50) matches a row with
        /// point value 50 and lot size 1.
        /// </summary>
        private bool FilterIfSelections(SymbolSelection x)
        {
            if (x == null)
            {
                return false;
            }

            if (_selections == null)
            {
                return false;
            }

            return _selections.Any(delegate (Tuple<string, DateTime, double> selection)
            {
                if (selection != null && string.Equals(selection.Item1, x.TradingClass) && selection.Item2 == x.EffectiveExpiry && Math.Abs(selection.Item3 - x.PointValue * x.LotSize) < double.Epsilon)
                {
                    return true;
                }

                return false;
            });
        }

        /// <summary>
        /// Starts the loader after the form is shown, when the handle, thread id and selection are
        /// already in place.
        /// </summary>
        private void frmSelectFutures_Shown(object sender, EventArgs e)
        {
            Thread thread = new Thread(new ThreadStart(LoadFuturesChain));
            thread.Name = "FuturesChainLoader";
            thread.Priority = ThreadPriority.BelowNormal;
            thread.Start();
        }

        private void CancelButt_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hidden before OnSubmit is raised and closed afterwards, so handlers run while the grid
        /// still holds its rows.
        /// </summary>
        private void OkButt_Click(object sender, EventArgs e)
        {
            this.Hide();
            if (this.OnSubmit != null)
            {
                this.OnSubmit(this, EventArgs.Empty);
            }
            this.Close();
        }

        /// <summary>
        /// Clicking any non-Select cell of a data row toggles that row's checkbox; the Select cell
        /// itself is left to its own editor. A value that cannot be read as a bool counts as
        /// unchecked, so the first click checks it.
        /// </summary>
        private void NoRowsGridCellClick(object sender, GridCellClickEventArgs e)
        {
            SymbolSelection symbolSelection = e?.GridCell?.GridRow?.Tag as SymbolSelection;
            if (symbolSelection == null)
            {
                return;
            }

            GenericColumnTag genericColumnTag = e?.GridCell?.GridColumn?.Tag as GenericColumnTag;
            if (genericColumnTag == null)
            {
                return;
            }

            if ((ColumnId)genericColumnTag.columnID == ColumnId.Flag)
            {
                return;
            }

            GridCell flagCell = _futuresGrid.GetCell(e.GridCell.GridRow, ColumnId.Flag) as GridCell;
            if (flagCell == null)
            {
                return;
            }

            bool isChecked = false;
            try
            {
                isChecked = (bool)flagCell.Value;
            }
            catch
            {
            }
            isChecked = !isChecked;
            flagCell.Value = isChecked;
        }

        /// <summary>
        /// Applies the same toggle rule as NoRowsGridCellClick to double clicks.
        /// </summary>
        private void NoRowsGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            SymbolSelection symbolSelection = e?.GridCell?.GridRow?.Tag as SymbolSelection;
            if (symbolSelection == null)
            {
                return;
            }

            GenericColumnTag genericColumnTag = e?.GridCell?.GridColumn?.Tag as GenericColumnTag;
            if (genericColumnTag == null)
            {
                return;
            }

            if ((ColumnId)genericColumnTag.columnID == ColumnId.Flag)
            {
                return;
            }

            GridCell flagCell = _futuresGrid.GetCell(e.GridCell.GridRow, ColumnId.Flag) as GridCell;
            if (flagCell == null)
            {
                return;
            }

            bool isChecked = false;
            try
            {
                isChecked = (bool)flagCell.Value;
            }
            catch
            {
            }
            isChecked = !isChecked;
            flagCell.Value = isChecked;
        }

        /// <summary>
        /// Shows a hand cursor over the Select column. The finally block sets the cursor even on
        /// the early return, which resets it to the default.
        /// </summary>
        private void NoRowsGridCellMouseEnter(object sender, GridCellEventArgs e)
        {
            Cursor cursor = Cursors.Default;
            try
            {
                GenericColumnTag genericColumnTag = e?.GridCell?.GridColumn?.Tag as GenericColumnTag;
                if (genericColumnTag == null)
                {
                    return;
                }

                if ((ColumnId)genericColumnTag.columnID == ColumnId.Flag)
                {
                    cursor = Cursors.Hand;
                }
            }
            finally
            {
                this._futuresGrid.Cursor = cursor;
            }
        }

        private void NoRowsGridCellMouseLeave(object sender, GridCellEventArgs e)
        {
            this._futuresGrid.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows point value and lot size with thousands separators and up to four decimals in
        /// invariant culture; for example, 1234.5 displays as "1,234.5". A NaN conversion leaves
        /// the default text.
        /// </summary>
        private void NoRowsGridGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            if (e == null || e.GridCell == null || e.GridCell.Value == null)
            {
                return;
            }

            GenericColumnTag genericColumnTag = e.GridCell.GridColumn?.Tag as GenericColumnTag;
            if (genericColumnTag == null)
            {
                return;
            }

            ColumnId columnId = (ColumnId)genericColumnTag.columnID;
            if (columnId != ColumnId.PointValue && columnId != ColumnId.LotSize)
            {
                return;
            }

            double value = e.GridCell.Value.ConvertToDouble();
            if (double.IsNaN(value))
            {
                return;
            }

            e.FormattedValue = value.ToString("#,##0.####", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Entry point of the loader thread. It reads _optionSelection, which is set before the
        /// Shown event starts the thread.
        /// </summary>
        private void LoadFuturesChain()
        {
            BackgroundThreadJobCallback(_optionSelection, this);
        }

        /// <summary>
        /// Designer layout: the grid spans three columns above the OK and Cancel buttons. Some grid
        /// properties are set twice and the later value wins (ReadOnly false, ShowRowGridIndex
        /// true, EnableCellMerging false); the constructor later sets ShowRowHeaders to true.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSelectFutures));
            this._tableLayout = new beeTableLayoutPanel();
            this._futuresGrid = new beeSuperGrid();
            this._okButt = new ButtonX();
            this._cancelButt = new ButtonX();
            this._panel = new PanelEx();
            this._tableLayout.SuspendLayout();
            this._panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayout
            // 
            this._tableLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this._tableLayout, "_tableLayout");
            this._tableLayout.Controls.Add(this._futuresGrid, 1, 1);
            this._tableLayout.Controls.Add(this._okButt, 2, 2);
            this._tableLayout.Controls.Add(this._cancelButt, 3, 2);
            this._tableLayout.Name = "_tableLayout";
            this._tableLayout.SetColumnSpan(this._futuresGrid, 3);
            // 
            // _futuresGrid
            // 
            resources.ApplyResources(this._futuresGrid, "_futuresGrid");
            this._futuresGrid.ExpandButtonType = ExpandButtonType.NotSet;
            this._futuresGrid.LicenseKey = "PLACEHOLDER-LICENSE-KEY";
            this._futuresGrid.Name = "_futuresGrid";
            this._futuresGrid.PrimaryGrid.ShowRowHeaders = false;
            this._futuresGrid.PrimaryGrid.AllowRowHeaderResize = true;
            this._futuresGrid.PrimaryGrid.AllowRowResize = true;
            this._futuresGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            this._futuresGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            this._futuresGrid.PrimaryGrid.DefaultRowHeight = 24;
            this._futuresGrid.PrimaryGrid.EnableCellMerging = true;
            this._futuresGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
            this._futuresGrid.PrimaryGrid.ShowRowGridIndex = false;
            this._futuresGrid.PrimaryGrid.ReadOnly = true;
            this._futuresGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            this._futuresGrid.PrimaryGrid.RowHeaderWidth = 40;
            this._futuresGrid.PrimaryGrid.UseAlternateRowStyle = false;
            this._futuresGrid.PrimaryGrid.EnableCellMerging = false;
            this._futuresGrid.PrimaryGrid.ShowRowGridIndex = true;
            this._futuresGrid.PrimaryGrid.ReadOnly = false;
            this._futuresGrid.PrimaryGrid.VirtualRowHeight = 24;
            // 
            // _okButt
            // 
            this._okButt.AccessibleRole = AccessibleRole.PushButton;
            this._okButt.DialogResult = DialogResult.OK;
            resources.ApplyResources(this._okButt, "_okButt");
            this._okButt.Name = "_okButt";
            this._okButt.Style = eDotNetBarStyle.StyleManagerControlled;
            this._okButt.Click += new EventHandler(this.OkButt_Click);
            // 
            // _cancelButt
            // 
            this._cancelButt.AccessibleRole = AccessibleRole.PushButton;
            this._cancelButt.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this._cancelButt, "_cancelButt");
            this._cancelButt.Name = "_cancelButt";
            this._cancelButt.Style = eDotNetBarStyle.StyleManagerControlled;
            this._cancelButt.Click += new EventHandler(this.CancelButt_Click);
            // 
            // _panel
            // 
            this._panel.CanvasColor = Color.Empty;
            this._panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this._panel.Controls.Add(this._tableLayout);
            this._panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this._panel, "_panel");
            this._panel.Name = "_panel";
            this._panel.Style.Alignment = StringAlignment.Center;
            this._panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this._panel.Style.Border = eBorderType.SingleLine;
            this._panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this._panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this._panel.Style.GradientAngle = 90;
            // 
            // frmSelectFutures
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._panel);
            this.DoubleBuffered = true;
            this.Name = "frmSelectFutures";
            this.Shown += new EventHandler(this.frmSelectFutures_Shown);
            this._tableLayout.ResumeLayout(false);
            this._panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
