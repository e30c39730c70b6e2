/*
 * Edits the date-keyed Items of a Dividends object in a three-column SuperGrid (date, amount,
 * taxation percent) and can also show a realized-dividends tab for the same object. The
 * constructor stores the object and currency symbol and hooks Load and Shown. Load builds the
 * columns, wires the grid events and fills the rows from Items. Each row keeps its date key in
 * Tag, and committed cell edits are written straight back into Items under that key and raise
 * NotifyDataChange for the timer handler. Add creates a grid row only, while Remove deletes the
 * selected keys from Items and rebuilds the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.OptionStrategyEditors;
using App.MarketSessions;
using renlaVel;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.UI.Forms.Security_Editors
{
    public partial class frmEditDividends : MetroForm
    {
        /// <summary>
        /// Used only to hand on to the realized-dividends grid in OnLoad.
        /// </summary>
        readonly string _currencySymbol;

        /// <summary>
        /// Only the reference is kept, so every change to Items below lands in the object the
        /// caller passed in.
        /// </summary>
        Dividends _object;

        /// <summary>
        /// Set by each committed edit in OnEdit and read by OnTimerTick; nothing in this form
        /// resets it.
        /// </summary>
        bool NotifyDataChange;

        public frmEditDividends(ref Dividends dividends, string currencySymbol)
        {
            InitializeComponent();

            // The icon path is the application base directory plus two resolved segments; the icon
            // is applied only when that file exists, otherwise the form keeps its default icon.
            var res = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                IxroLio.UI.Resources.CtlFuturesTermStructure.ResolveText(null, 1909685229, 3),
                IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.DecodeString(2031247023, 1L, 8, 5));

            if (File.Exists(res))
                this.Icon = new Icon(res);

            _object = dividends;

            _currencySymbol = currencySymbol;

            // Grid setup waits for Load so that the controls created by InitializeComponent exist;
            // Dispose removes both handlers again.
            this.Load += OnLoad;
            this.Shown += OnShown;
        }

        /// <summary>
        /// Hidden from the designer, so it is set only from code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WithRealizedDividendsTab
        {
            get => _tabRealizedDividends.Visible;
            set
            {
                // Selection moves to the dividends tab before hiding, so the strip is never left
                // pointing at a hidden tab.
                if (!value)
                    _tabControl.SelectedTab = _tabDividends;

                _tabRealizedDividends.Visible = value;
            }
        }

        /// <summary>
        /// Unhooks the same grid handlers OnLoad attached, plus Load and Shown, and clears the rows
        /// before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _dgDividends.CellDoubleClick -= OnDoubleClick;
                _dgDividends.BeginEdit -= OnEditPersent1;
                _dgDividends.EndEdit -= OnEdit;
                _dgDividends.KeyPress -= ro;
                this.Load -= OnLoad;
                this.Shown -= OnShown;

                _dgDividends.PrimaryGrid.Clear();

                _components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each descriptor's columnID is what GetCell uses to find a cell and what OnEdit switches
        /// on through the column Tag; list order is display order. Each call appends three more
        /// columns, so it runs once from OnLoad.
        /// </summary>
        void setGroupStyle()
        {
            var columns = new List<GenericColumnTag>
            {
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleLeft,
                    columnID = ColumnID.Date,
                    ReadOnly = false,
                    AutoSize = true,
                    HeaderText = "dd.mm.yyyy",
                    Nome = "Date",
                    EditorType = typeof(GridDateTimePickerEditControl)
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnID.Dividend,
                    ReadOnly = false,
                    AutoSize = true,
                    HeaderText = "div.",
                    Nome = "Dividend",
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    NumericFormat = "N5"
                },
                new GenericColumnTag()
                {
                    Alignment = Alignment.MiddleRight,
                    columnID = ColumnID.Taxation,
                    ReadOnly = false,
                    AutoSize = true,
                    HeaderText = "div. %.",
                    Nome = "Taxation",
                    EditorType = typeof(beeGridDoubleInputEditControl),
                    NumericFormat = "0.##"
                }
            };

            foreach (var col in columns)
                _dgDividends.PrimaryGrid.Columns.Add(IxroLio.UI.Forms.Securities.frmUnderlyingInfo.GetColumn(col, 'ʿ', 'ʔ'));
        }

        /// <summary>
        /// Rebuilds every row from Items in ascending date order. It leaves the grid untouched when
        /// the object, Items or RealizedDividends is null.
        /// </summary>
        void FillTable()
        {
            if (_object == null)
                return;

            if (_object.Items == null)
                return;

            if (_object.RealizedDividends == null)
                return;

            _dgDividends.BeginUpdate();

            try
            {
                _dgDividends.PrimaryGrid.Rows.Clear();

                // A local copy gives both passes the same contents even if Items changes in
                // between.
                var _items = new Dictionary<DateTime, DividendEntry>(_object.Items);

                // Ends as the fewest integer digits among the rounded amounts, and sets how many
                // decimals every amount is shown with.
                int prec = int.MaxValue;

                foreach (var item in _items.OrderBy(x => x.Key))
                {
                    if (item.Value == null)
                        continue;

                    var n1 = ((int)UnderlyingSettingsPanel.RoundValue(item.Value.DividendAmount, 33, 65)).ToString();

                    prec = Math.Min(prec, n1.Length);
                }

                // For example, amounts 1.25 and 12.5 give integer parts "1" and "12", so prec is
                // 1, l is 5 and the format is "N5". Six or more digits, or no entries at all
                // (prec still int.MaxValue), make l zero or negative, which selects "N5".
                var l = 6 - prec;

                var _pdd = l > 0 ? "N" + l.ToString(CultureInfo.InvariantCulture) : "N5";

                foreach (var i in _items.OrderBy(x => x.Key))
                {
                    if (i.Value == null)
                        continue;

                    var row = new GridRow();

                    // The date key lets OnEdit and OnRemove find the matching Items entry later.
                    row.Tag = i.Key;

                    row.CreateCells(_dgDividends.PrimaryGrid);

                    var c = _dgDividends.GetCell(row, ColumnID.Date);
                    var d = i.Key;
                    // Every row gets the same date format, so the date column reads uniformly.
                    c.Value = d.ToString(IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595945));

                    c = _dgDividends.GetCell(row, ColumnID.Dividend);
                    var tag = i.Value.DividendAmount;
                    c.Value = tag.ToString(_pdd, IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ResolveCulture('\n', '\u001F'));

                    c = _dgDividends.GetCell(row, ColumnID.Taxation);
                    // Invariant "0.##" shows at most two decimals, for example 12.345 becomes
                    // "12.35" and 10 becomes "10".
                    c.Value = i.Value.TaxationPercent.ToString("0.##", CultureInfo.InvariantCulture);

                    _dgDividends.PrimaryGrid.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, and the finally block still takes the grid out of update
                // mode.
                Logger.Iceberg.Error(ex);
            }
            finally { _dgDividends.EndUpdate(); }

            // Runs after EndUpdate so the widths are measured on the finished rows.
            beeUI.GridStyle.AutoSizeColumns(_dgDividends.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// Opens a cell for editing by lifting the read-only and no-edit flags on the panel, the
        /// row and the cell in turn, since any one of them could block BeginEdit. It is static and
        /// works only on the event arguments.
        /// </summary>
        private static void OnDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            try
            {
                if (e == null)
                    return;

                if (e.GridCell == null)
                    return;

                if (e.GridCell.GridRow == null)
                    return;

                if (e.GridPanel == null)
                    return;

                e.GridPanel.ReadOnly = false;
                e.GridPanel.AllowEdit = true;
                e.GridCell.GridRow.ReadOnly = false;

                e.GridCell.GridRow.AllowEdit = true;
                (e.GridCell as GridCell).ReadOnly = false;
                e.GridCell.AllowEdit = true;
                e.GridCell.BeginEdit(true);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// EndEdit handler. It finds the column through its GenericColumnTag and the entry through
        /// the row's Tag, then stores the new value in Items. Setting e.Cancel rejects the edit and
        /// leaves the cell as it was.
        /// </summary>
        void OnEdit(object sender, GridEditEventArgs e)
        {
            try
            {
                if (e == null)
                    return;

                if (e.GridCell == null)
                    return;

                if (e.GridCell.GridColumn == null)
                    return;

                if (e.GridCell.GridRow == null)
                    return;

                if (e.EditControl == null)
                    return;

                if (e.EditControl.EditorValue == null)
                    return;

                var columnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;

                if (!(columnTag is GenericColumnTag))
                    return;

                if (_object == null)
                    return;

                if (_object.Items == null)
                    return;

                // Fallback key, kept only when the row Tag is not a DateTime.
                DateTime currentKey = IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings.GetTimestamp(764, 'ˋ');

                try
                {
                    var rowTag = e.GridCell.GridRow.Tag;

                    if (rowTag is DateTime)
                        currentKey = (DateTime)rowTag;
                }
                catch
                {
                    return;
                }

                DividendEntry de;

                switch ((ColumnID)columnTag.columnID)
                {
                    case ColumnID.Date:
                        {
                            DateTime newkey;

                            try
                            {
                                newkey = (DateTime)e.EditControl.EditorValue;
                                // The time is cut to midnight so keys stay whole days, for example
                                // 14:30 on a day becomes 00:00 of that day.
                                newkey = new DateTime(newkey.Year, newkey.Month, newkey.Day, 0, 0, 0, 0);
                            }
                            catch
                            {
                                e.Cancel = true;
                                return;
                            }

                            if (e.Cancel)
                                return;

                            // Moving onto a date another entry already uses is refused.
                            // Re-entering the row's own date passes and just re-stores the entry.
                            if (newkey != currentKey && _object.Items.ContainsKey(newkey))
                            {
                                e.Cancel = true;
                                return;
                            }

                            // Remove followed by add moves the existing entry to the new key
                            // unchanged.
                            _object.Items.TryRemove(currentKey, out de);

                            _object.Items.TryAdd(newkey, de);

                            // The row now carries the new key, so later edits and removals on this
                            // row target the moved entry.
                            e.GridCell.GridRow.Tag = newkey;

                            e.GridCell.Value = newkey.ToString(IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595945));

                            NotifyDataChange = true;
                            break;
                        }

                    case ColumnID.Dividend:
                        {
                            double div = 0;

                            try
                            {
                                // A value that cannot be converted throws, and the catch cancels
                                // the edit.
                                div = IxroLio.UI.Resources.frmCustomFilterStrikes.ConvertValueToDouble<object>(e.EditControl.EditorValue, 'έ', 910);
                            }
                            catch
                            {
                                e.Cancel = true;
                                return;
                            }

                            if (e.Cancel)
                                return;

                            // An amount the check rejects is stored as 0 rather than refused.
                            if (BrokerAccountsPanel.IsInvalidValue(div, 'ļ', 264))
                                div = 0;

                            double persent = 0;

                            // A fresh entry replaces the old one and takes over its taxation
                            // percent. If no entry existed under the key, the percent stays 0.
                            if (_object.Items.TryRemove(currentKey, out de) && de != null)
                                persent = de.TaxationPercent;

                            var nde = new DividendEntry() { DividendAmount = div, TaxationPercent = persent };

                            _object.Items.TryAdd(currentKey, nde);

                            // The cell shows the stored amount as invariant text, for example 1.5
                            // becomes "1.5", until the next FillTable applies the shared N format.
                            e.GridCell.Value = div.ToString(CultureInfo.InvariantCulture);

                            NotifyDataChange = true;

                            break;
                        }

                    case ColumnID.Taxation:
                        {
                            double persent = 0;

                            try
                            {
                                persent = calneVo.Extensions.ConvertToDouble((object)e.EditControl.EditorValue);
                            }
                            catch
                            {
                                e.Cancel = true;
                                return;
                            }

                            if (e.Cancel)
                                return;

                            // Clamped to the range 0 to 100. NaN, negatives and values below
                            // double.Epsilon become 0 and anything above 100 becomes 100, for
                            // example -5 gives 0 and 150 gives 100.
                            if (double.IsNaN(persent))
                                persent = 0;

                            if (persent < double.Epsilon)
                                persent = 0;

                            if (persent > 100)
                                persent = 100;

                            double div = 0;

                            // The amount of the replaced entry is carried over; with no existing
                            // entry it is 0.
                            if (_object.Items.TryRemove(currentKey, out de) && de != null)
                                div = de.DividendAmount;

                            var ne = new DividendEntry() { DividendAmount = div, TaxationPercent = persent };

                            _object.Items.TryAdd(currentKey, ne);
                            e.GridCell.Value = persent.ToString("0.##", CultureInfo.InvariantCulture);
                            NotifyDataChange = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Turns both ',' and '.' into the current culture's decimal separator, so either key types
        /// the separator that number parsing expects.
        /// </summary>
        void ro(object i, KeyPressEventArgs z)
        {
            try
            {
                if (z == null)
                    return;

                if (z.KeyChar == ',')
                    z.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];

                if (z.KeyChar == '.')
                    z.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Appends an editable row with zero amount and taxation and opens its date cell for
        /// editing. Items is not changed here; the row reaches Items only through OnEdit when one
        /// of its cells is committed.
        /// </summary>
        void OnAdd(object i, EventArgs z)
        {
            try
            {
                var date = IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings.GetTimestamp(66, 'u');

                var row = new GridRow();

                // The date key for the new row comes from GetTimestamp.
                row.Tag = date;

                DividendsEditor.ApplyRowOptions(row, true, 395, 494);
                row.ReadOnly = false;

                row.CreateCells(_dgDividends.PrimaryGrid);

                _dgDividends.PrimaryGrid.Rows.Add(row);

                var cell = _dgDividends.GetCell(row, ColumnID.Dividend);

                if (cell != null)
                    cell.Value = 0d;

                cell = _dgDividends.GetCell(row, ColumnID.Taxation);

                if (cell != null)
                    cell.Value = 0d;

                // Editing is re-enabled on the panel in case another handler locked it.
                _dgDividends.PrimaryGrid.ReadOnly = false;
                _dgDividends.PrimaryGrid.AllowEdit = true;

                cell = _dgDividends.GetCell(row, ColumnID.Date);

                if (cell == null)
                    return;

                cell.Value = date.ToString(IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(5, null, null, 823595946));

                cell.ReadOnly = false;
                cell.AllowEdit = true;
                cell.BeginEdit(true);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Collects the date keys of all selected cells and removes them from Items, then rebuilds
        /// the grid from what is left.
        /// </summary>
        void OnRemove(object i, EventArgs z)
        {
            try
            {
                if (_object == null)
                    return;

                if (_object.Items == null)
                    return;

                // Several selected cells in one row give one key, so each entry is removed once.
                var keys = new HashSet<DateTime>();

                foreach (GridCell cell in _dgDividends.PrimaryGrid.GetSelectedCells())
                {
                    var tag = cell?.GridRow?.Tag;

                    if (tag is DateTime)
                        keys.Add((DateTime)tag);
                }

                foreach (var key in keys)
                {
                    DividendEntry deleted;

                    _object.Items.TryRemove(key, out deleted);
                }

                FillTable();
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Colours the tab strip from the Metro canvas colour and picks the close-box image by the
        /// canvas luminance, with one image above 127 and the other otherwise. It then builds the
        /// columns, makes the grid editable, hooks the handlers, fills the rows and passes the
        /// object to the realized-dividends grid.
        /// </summary>
        void OnLoad(object sender, EventArgs e)
        {
            var background = _tabControl.TabStripColor.Background;
            var colors = new Color[1];
            var parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            colors[0] = parameters.CanvasColor;
            background.Colors = colors;

            var controlBoxDefault = _tabControl.TabStripColor.ControlBoxDefault;
            parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            controlBoxDefault.Image = IxroLio.UI.Resources.ctlEditUnderlyingOtherSettings.GetColorLuminance(parameters.CanvasColor, 111, 9) > 127
                ? IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(46, 'i')
                : AbstractPartControl.GetDefaultColor(308, 335);
            _tabControl.SelectedTabIndex = 0;

            // The columns must exist before FillTable creates cells and GetCell looks them up by
            // columnID.
            setGroupStyle();

            _dgDividends.Font = this.Font;

            _dgDividends.PrimaryGrid.ReadOnly = false;
            _dgDividends.PrimaryGrid.AllowEdit = true;
            _dgDividends.PrimaryGrid.ShowRowDirtyMarker = false;
            _dgDividends.PrimaryGrid.NoRowsText = IxroLio.UI.Controls.CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595049);

            // Attached only after the columns and rows are set up; Dispose detaches exactly this
            // set.
            _dgDividends.CellDoubleClick += OnDoubleClick;
            _dgDividends.BeginEdit += OnEditPersent1;
            _dgDividends.EndEdit += OnEdit;
            _dgDividends.KeyPress += ro;

            FillTable();

            // The realized tab reads the same Dividends instance the dividends grid edits.
            _dgRealizedDividends.SetDividends(_object, _currencySymbol);
        }

        /// <summary>
        /// Enforces a minimum of 350 by 420 and keeps anything larger, for example 300 by 500
        /// becomes 350 by 500.
        /// </summary>
        void OnShown(object sender, EventArgs e)
        {
            var w = Math.Max(350, Width);
            var h = Math.Max(420, Height);

            Size = new Size(w, h);
        }

        /// <summary>
        /// Re-fits the column widths once any edit has set NotifyDataChange. Because the flag stays
        /// set, every later tick refits them again.
        /// </summary>
        void OnTimerTick(object sender, EventArgs e)
        {
            try
            {
                if (!NotifyDataChange)
                    return;

                beeUI.GridStyle.AutoSizeColumns(_dgDividends.PrimaryGrid, this.Font);
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
