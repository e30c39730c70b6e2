/*
 * Runs two SuperGrid tables inside a user control: a main grid with five columns whose Expiry and
 * Value cells can be edited, and a second grid with two columns that is read-only, selects whole
 * rows and starts hidden. The constructor makes sure the window handle exists, builds both column
 * sets, applies the grid settings and hooks the grid and menu events. Dispose later unhooks the
 * grid events, clears the rows of both grids and empties the row map. Text updates wait in a
 * thread-safe queue and are applied on the window's own thread when the control receives a custom
 * window message, with one ReloadRows call per queued string.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

using beeUI;

using DataFeed;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl : UserControl
    {
        // Messaggio di notifica per l'elaborazione della coda
        private const int WM_PROCESS_UPDATES = 0x0400 + 1;

        private IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence premiumIntelligence;

        // Datasources
        private PayoffChartPanel.GridMenuState formContext = new PayoffChartPanel.GridMenuState();
        /// <summary>
        /// Concurrent, so rows can be added or looked up by Guid from more than one thread without
        /// a lock; Dispose empties it.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, GridRow> gridRowsById = new ConcurrentDictionary<Guid, GridRow>();   // Gestione righe
        /// <summary>
        /// Strings are added here without locking and are removed only inside WndProc, so every
        /// ReloadRows call runs on the thread that owns the window.
        /// </summary>
        private readonly ConcurrentQueue<string> pendingMessages = new ConcurrentQueue<string>();      // Coda Messaggi di notifica
        private SymbolSelection selectedSymbol;                                 // mia symbolo selezione

        private IContainer components;
        private DevComponents.DotNetBar.PanelEx panel;
        private beeSuperGrid superGrid;
        private ContextMenuStrip gridContextMenu;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem exportMenuItem;

        /// <summary>
        /// Hidden from designer serialization and from the property grid, so the designer never
        /// writes a value for it; it has to be assigned in code and may be null until then.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence PremiumControl
        {
            get { return premiumIntelligence; }
            set { premiumIntelligence = value; }
        }

        /// <summary>
        /// Subscribers are kept in formContext.ClickHandler, not in a field of this control, so the
        /// delegate lives in the shared menu state object.
        /// </summary>
        public event EventHandler<EventArgs> SelectionChanged
        {
            add
            {
                EventHandler<EventArgs> previous;
                EventHandler<EventArgs> current = formContext.ClickHandler;
                // Lock-free update: take a snapshot, build the combined delegate, and swap it in
                // only if the field still holds the snapshot. If another thread changed it in
                // between, CompareExchange returns the newer value, that value becomes current,
                // and the loop tries again with it, so no concurrent subscription is lost.
                do
                {
                    previous = current;
                    EventHandler<EventArgs> combined = previous + value;
                    current = Interlocked.CompareExchange(ref formContext.ClickHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<EventArgs> previous;
                EventHandler<EventArgs> current = formContext.ClickHandler;
                do
                {
                    previous = current;
                    // Removing a handler that was never added leaves the delegate as it was; the
                    // exchange then succeeds at once and the loop ends.
                    EventHandler<EventArgs> reduced = previous - value;
                    current = Interlocked.CompareExchange(ref formContext.ClickHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        /* Costruttore */
        public SymbolGridControl()
        {
            InitializeComponent();

            IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.InitializeControl<Control>(this, 693, '\u02A0');

            // Mi creo l'handle!
            if (!IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.FocusIfReady<Control>(this, 43, '8')) CreateHandle();

            // Handle di questa window
            HandleRef mhWndParent = new HandleRef(this, Handle);
            // The handle has to exist at this point. Reading Control.Handle creates it if it is
            // still missing, so WindowHandle holds a real window handle.
            formContext.WindowHandle = mhWndParent;

            // Creo le colonne della griglia
            BuildCustomColumns();

            // The main grid is editable and selects single cells, so the Expiry combo and the
            // Value cell can be edited one at a time while the other columns stay read-only
            // through their own column settings.
            formContext.Grid.Font = IxroLio.Tools.FrmExportSettings.GetControlFont<Control>(this, 50, 114);
            IxroLio.Tools.Properties.Resources.ApplyGridPanelFlags<GridPanel>(formContext.Grid.PrimaryGrid, true, '7', 57);
            formContext.Grid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Auto;
            formContext.Grid.PrimaryGrid.GroupByRow.Visible = false;
            IxroLio.Tools.Resources.ctlMarketStrategy.ApplyGridPanelFilterSettings<GridPanel>(formContext.Grid.PrimaryGrid, true, 937, '\u03FF');
            formContext.Grid.PrimaryGrid.ReadOnly = false;
            formContext.Grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
            PremiumEntryList.SetGridPanelFlags<GridPanel>(formContext.Grid.PrimaryGrid, false, 772, '\u0371');

            // Dispose removes all seven of these grid subscriptions, so a new grid handler needs a
            // matching removal there.
            formContext.Grid.BeginEdit += HandleCellEditing;
            formContext.Grid.EndEdit += HandleComboValueChanged;
            formContext.Grid.CellClick += OnCellClick;
            formContext.Grid.CellMouseUp += OnCellMouseDown;
            formContext.Grid.GetCellFormattedValue += OnCellFormatValue;
            formContext.Grid.GetCellStyle += OnCellStyle;
            formContext.Grid.CellDoubleClick += OnGridCellDoubleClick;

            BuildVolatilityColumns();

            superGrid.Font = IxroLio.Tools.FrmExportSettings.GetControlFont<Control>(this, 276, 340);
            // The second grid selects whole rows, unlike the main grid, which selects cells.
            superGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            superGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Auto;
            superGrid.PrimaryGrid.GroupByRow.Visible = false;

            // NO cells editing
            superGrid.PrimaryGrid.ReadOnly = true;
            // Together with ReadOnly, single selection and no dirty marker, this makes the second
            // grid display-only.
            superGrid.PrimaryGrid.AllowEdit = false;
            superGrid.PrimaryGrid.MultiSelect = false;
            superGrid.PrimaryGrid.ShowRowDirtyMarker = false;
            // The grid starts hidden; nothing in this constructor shows it.
            superGrid.Visible = false;

            formContext.ExportMenuItem.Click += HandleFirstAction;
            copyMenuItem.Click += HandleSecondAction;
            exportMenuItem.Click += OnSymbolSelectionChanged;
            formContext.CopyMenuItem.Click += OnClearCachesClicked;
        }

        #region // Overrides

        // Protected Dispose
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; on the finalizer path the code
            // goes straight to base.Dispose.
            if (disposing)
            {
                formContext.Grid.BeginEdit -= HandleCellEditing;
                formContext.Grid.EndEdit -= HandleComboValueChanged;

                formContext.Grid.CellClick -= OnCellClick;
                formContext.Grid.GetCellFormattedValue -= OnCellFormatValue;
                formContext.Grid.CellMouseUp -= OnCellMouseDown;
                formContext.Grid.GetCellStyle -= OnCellStyle;
                formContext.Grid.CellDoubleClick -= OnGridCellDoubleClick;
                exportMenuItem.Click -= OnSymbolSelectionChanged;
                formContext.CopyMenuItem.Click -= OnClearCachesClicked;
                IxroLio.Tools.Forms.frmAnalysisChartSettings.AddClosedHandler<ToolStripDropDown, ToolStripDropDownClosedEventHandler>(gridContextMenu, new ToolStripDropDownClosedEventHandler(OnContextMenuClosed), 756, 757);

                // Pulisco le struttura e i buffers
                IxroLio.Tools.DpdCalculator.ClearContainerRows<GridContainer>(formContext.Grid.PrimaryGrid, 88, 57);
                // Rows are cleared in both grids and the Guid map is emptied, so neither grid
                // keeps rows after disposal.
                beeSuperGrid.ClearRowsForContainer(superGrid.PrimaryGrid);
                gridRowsById.Clear();

                if (components != null)
                {
                    components.Dispose();
                    // Set to null so a second Dispose call skips this block.
                    components = null;
                }
            }
            // Runs on both paths, so the base control always frees its own resources.
            base.Dispose(disposing);
        }

        // Final WndProc
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PROCESS_UPDATES)
            {
                string sDataIn;
                // A single message empties the whole queue, so strings enqueued before the message
                // arrives are all handled in one pass, in FIFO order.
                while (pendingMessages.TryDequeue(out sDataIn)) { ReloadRows(sDataIn); }
                // Returning here keeps the custom message away from default processing.
                return;
            }

            // call base
            base.WndProc(ref m);
        }

        #endregion

        /// <summary>
        /// Builds the main grid's five columns: Symbol, a fixed 6-pixel Color strip with no header,
        /// Description, an editable Expiry combo and an editable right-aligned Value.
        /// </summary>
        private void BuildCustomColumns()
        {
            List<GenericColumnTag> cols = new List<GenericColumnTag>();
            cols.Add(new GenericColumnTag() { columnID = ColumnIdMain.Symbol, AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, HeaderText = IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString042(), Nome = DecodeString(151281984, 8, 10), ReadOnly = true });
            cols.Add(new GenericColumnTag() { columnID = ColumnIdMain.Color, AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, HeaderText = string.Empty, Nome = IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895403, null, 7, null), ReadOnly = true, Width = 6, FixedWidth = true });
            cols.Add(new GenericColumnTag() { columnID = ColumnIdMain.Description, AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, HeaderText = IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString025(), Nome = DecodeString(151282004, 1, 10), ReadOnly = true });
            // The only column with a combo editor; MinWidth 80 keeps the drop-down usable even
            // when AutoSize would make it narrower.
            cols.Add(new GenericColumnTag() { columnID = ColumnIdMain.Expiry, AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, HeaderText = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(4, null, 235148304), Nome = IxroLio.Tools.ProbabilityMapCalculator.DecodeString(438895448, null, 6, null), ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), MinWidth = 80 });
            cols.Add(new GenericColumnTag() { columnID = ColumnIdMain.Value, AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, HeaderText = DecodeString(151281953, 7, 6), Nome = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(3, null, 235148317), ReadOnly = false });

            // Clearing first means a second call rebuilds the column set instead of adding five
            // more columns.
            formContext.Grid.PrimaryGrid.Columns.Clear();

            // Ciclo
            int i = 0;
            foreach (var col in cols)
            {
                // The display index follows the list order because i counts up from zero: Symbol
                // 0, Color 1, Description 2, Expiry 3, Value 4.
                GridColumn column = IxroLio.Tools.ctlMarketStrategy.GetGridColumn<GenericColumnTag>(col, 732, 740);

                // Show column
                IxroLio.Tools.ctlVolatilityCalculator.SetColumnDisplayIndex<GridColumn>(column, i++, '\u03A9', '\u0381');

                // Aggiungo la colonna
                formContext.Grid.PrimaryGrid.Columns.Add(column);
            }
        }

        /// <summary>
        /// Builds the hidden second grid's two read-only columns, Time then Instrument, with
        /// display indexes 0 and 1 taken from j in list order.
        /// </summary>
        private void BuildVolatilityColumns()
        {
            List<GenericColumnTag> cols2 = new List<GenericColumnTag>();
            cols2.Add(new GenericColumnTag() { columnID = ColumnIdVolatility.Time, AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, HeaderText = IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString070(), Nome = IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.ctlMontecarlo), 5, 518045311), ReadOnly = true });
            cols2.Add(new GenericColumnTag() { columnID = ColumnIdVolatility.Instrument, AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, HeaderText = IxroLio.Tools.Resources.CtlPremiumIntelligence.LookupString060(), Nome = IxroLio.Tools.LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(2, null, 235148303), ReadOnly = true });

            // Clearing first here too keeps a rebuild from duplicating Time and Instrument.
            superGrid.PrimaryGrid.Columns.Clear();

            // Ciclo
            int j = 0;
            foreach (var col in cols2)
            {
                GridColumn column = IxroLio.Tools.ctlMarketStrategy.GetGridColumn<GenericColumnTag>(col, 516, 572);

                // Show column
                IxroLio.Tools.ctlVolatilityCalculator.SetColumnDisplayIndex<GridColumn>(column, j++, '\u0002', '*');

                // Aggiungo la colonna
                superGrid.PrimaryGrid.Columns.Add(column);
            }
        }
    }
}
