/*
 * Shows a list of underlying symbols in a SuperGrid and lets the user edit some columns per row:
 * an enabled checkbox, a base quantity, a trading class and a specific contract ID. The host
 * supplies the underlyings collection, the chains to skip, dividends, base quantities and
 * trading-class filters, either one at a time through properties or together through
 * SetUnderlyingAndSkip. Only the Underlyings and ChainsToSkip setters call DisplayData; the three
 * dictionary setters just store the reference. SetUnderlyingAndSkip assigns all five values first
 * and then calls DisplayData once. The constructor builds the columns once and subscribes the
 * grid's formatting, edit, click and key handlers.
 */
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using System;
using System.Collections.Generic;
using IxroLio.Search.Engine;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList : UserControl
    {
        /// <summary>
        /// Backing store for ChainsToSkip.
        /// </summary>
        private List<SymbolSelection> SelectedSymbols;
        /// <summary>
        /// Backing store for ReadOnly.
        /// </summary>
        private bool IsLoaded;
        private Dictionary<string, double> baseQuantities;
        private Dictionary<string, TradingClassFilter> FiltersByName;
        /// <summary>
        /// Backing store for MaxNumUnderlying. The constructor sets it to int.MaxValue, so there is
        /// no practical cap until a caller lowers it.
        /// </summary>
        private int RowCount;
        private IContainer components;
        private ToolStripSeparator SeparatorItem;
        private ToolStripMenuItem menuItem;
        private ObservableCollection<SymbolSelection> _un;
        private Dictionary<string, renlaVel.Dividends> _dv;
        private SuperGridControl txtRead;

        public event EventHandler OnUnderlyingsChanged;

        /// <summary>
        /// Hidden from the designer and from serialization because the collection is runtime data.
        /// Assigning stores the caller's collection reference and calls DisplayData straight away,
        /// using whatever dictionaries are set at that moment.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObservableCollection<SymbolSelection> Underlyings
        {
            get { return _un; }
            set {
                _un = value;
                DisplayData();
            }
        }

        /// <summary>
        /// Reads and writes SelectedSymbols. Like Underlyings, assigning it calls DisplayData
        /// immediately.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<SymbolSelection> ChainsToSkip
        {
            get { return SelectedSymbols; }
            set {
                SelectedSymbols = value;
                DisplayData();
            }
        }

        /// <summary>
        /// Only reads and writes the IsLoaded flag. Setting it neither changes the grid's
        /// AllowEdit, which the constructor sets to true, nor refreshes the display.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnly
        {
            get { return IsLoaded; }
            set { IsLoaded = value; }
        }

        /// <summary>
        /// The setter only stores the map and does not call DisplayData. Set it before Underlyings
        /// or ChainsToSkip, or pass it through SetUnderlyingAndSkip, if it should affect the next
        /// display.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, renlaVel.Dividends> Dividends
        {
            get
            {
                return this._dv;
            }
            set
            {
                _dv = value;
            }
        }

        /// <summary>
        /// Maps keys to base quantities. As with Dividends, assigning it does not call DisplayData.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, double> BaseQuantity
        {
            get
            {
                return this.baseQuantities;
            }
            set
            {
                baseQuantities = value;
            }
        }

        /// <summary>
        /// Maps keys to TradingClassFilter values. Assigning it stores the reference without
        /// calling DisplayData.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, TradingClassFilter> TradingClassFilters
        {
            get
            {
                return this.FiltersByName;
            }
            set
            {
                FiltersByName = value;
            }
        }

        /// <summary>
        /// Reads and writes RowCount. Setting a lower value does not trim rows that are already
        /// shown or call DisplayData.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxNumUnderlying
        {
            get
            {
                return this.RowCount;
            }
            set
            {
                this.RowCount = value;
            }
        }

        public CtlUnderlyingList()
        {
            // Set before InitializeComponent so the limit already holds when designer-generated
            // code runs.
            this.RowCount = int.MaxValue;
            InitializeComponent();
            // Must come after InitializeComponent, because the columns are added to
            // designControls.grid, which exists only from that point.
            InitializeColumns();

            designControls.grid.Font = this.Font;
            designControls.grid.PrimaryGrid.AllowEdit = true;
            designControls.grid.PrimaryGrid.ShowTreeButtons = false;
            designControls.grid.PrimaryGrid.ShowRowGridIndex = true;
            designControls.grid.PrimaryGrid.MultiSelect = true;
            // Together with ShowRowGridIndex, an offset of 1 numbers the row headers from 1
            // instead of 0.
            designControls.grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            designControls.grid.PrimaryGrid.RowHeaderWidth = 40;
            designControls.grid.PrimaryGrid.UseAlternateRowStyle = true;
            // Selection is by whole row with the current cell highlighted, and MultiSelect allows
            // several rows at once.
            designControls.grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
            designControls.grid.NoRowsText = "No underlying selected";

            // These subscriptions are made once here; the handlers drive formatting, value
            // changes, clicks and editing for every row.
            designControls.grid.GetCellFormattedValue += HandleGridCellFormatting;
            designControls.grid.CellValueChanged += HandleGridCellValueChanged;
            designControls.grid.CellClick += HandleGridCellClick;
            designControls.grid.BeginEdit += HandleGridEditBegin;
            designControls.grid.EndEdit += HandleGridEditCommit;
            // The KeyUp event is routed to HandleGridKeyDown.
            designControls.grid.KeyUp += HandleGridKeyDown;
            // The control starts with no dividend map until a caller supplies one.
            this.Dividends = null;
        }

        /// <summary>
        /// Describes every column as a GenericColumnTag and then builds the grid columns from that
        /// list.
        /// </summary>
        private void InitializeColumns()
        {
            List<GenericColumnTag> tagList = new List<GenericColumnTag>
            {
                        new GenericColumnTag()
                        {
                            // Four columns are editable: Enabled (checkbox), Base Qty (double
                            // input), trading class (combo box) and specific contract ID (text
                            // box). The rest are read-only. The SecType, TradingClass and
                            // SpecificContractID headers come from GetMessage keys, not literals.
                            columnID = ColumnId.EnableChain,
                            HeaderText = "Enabled",
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                            ReadOnly = false,
                            AutoSize = true,
                            RenderType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxEditControl),
                            EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxEditControl)
                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.Symbol,
                            HeaderText = "Symbol",
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                            ReadOnly = true,
                            AutoSize = true
                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.SecType,
                            HeaderText = GetMessage("MsgSecType"),
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                            ReadOnly = true,
                            AutoSize = true
                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.Price,
                            HeaderText = "Last price at last search",
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                            ReadOnly = true,
                            AutoSize = true,

                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.Exchange,
                            HeaderText = "Exchange",
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                            ReadOnly = true,
                            AutoSize = true

                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.Currency,
                            HeaderText = "Currency",
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                            ReadOnly = true,
                            AutoSize = true

                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.WeightedPriceForThisUnderlying,
                            HeaderText = "Weight",
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                            ReadOnly = true,
                            AutoSize = true

                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.Dividends,
                            HeaderText = "Dividends",
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
                            ReadOnly = true,
                            AutoSize = true

                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.BaseQuantity,
                            HeaderText = "Base Qty",
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
                            ReadOnly = false,
                            AutoSize = true,
                            EditorType = typeof(beeGridDoubleInputEditControl)

                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.TradingClass,
                            HeaderText = GetMessage("MsgTradingClass"),
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                            ReadOnly = false,
                            AutoSize = true,
                            EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridComboBoxExEditControl)

                        },
                        new GenericColumnTag()
                        {
                            columnID = ColumnId.SpecificContractID,
                            HeaderText = GetMessage("MsgSpecificContractID"),
                            Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                            ReadOnly = false,
                            AutoSize = true,
                            EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridTextBoxXEditControl)

                        }
            };

            // Hands the tag list to CreateColumns for the primary grid, then auto-sizes the
            // columns with the control's font so the headers fit.
            beeUI.GenericColumnTag.CreateColumns(this.designControls.grid.PrimaryGrid, tagList, this.Font);
            beeUI.GridStyle.AutoSizeColumns(this.designControls.grid.PrimaryGrid, this.Font);
        }

        /// <summary>
        /// Replaces all the list data at once and redisplays a single time. This avoids the
        /// repeated DisplayData calls that setting Underlyings and ChainsToSkip separately would
        /// cause.
        /// </summary>
        public void SetUnderlyingAndSkip(ObservableCollection<SymbolSelection> underlyings , List<SymbolSelection> chainsToSkip, 
            Dictionary<string, renlaVel.Dividends> dividends, Dictionary<string, double> baseQuantity, Dictionary<string, TradingClassFilter> tradingClassFilters)
        {
            // If either list is null, nothing is changed, including the three dictionaries, and
            // the current display stays as it is.
            if ((underlyings == null) || (chainsToSkip == null))
                return;

            // Writes the backing fields directly instead of going through the Underlyings and
            // ChainsToSkip setters, each of which would call DisplayData before the dictionaries
            // are in place. The dictionaries, by contrast, may be null.
            this._un = underlyings;
            this.SelectedSymbols = chainsToSkip;
            this.Dividends = dividends;
            this.BaseQuantity = baseQuantity;
            this.TradingClassFilters = tradingClassFilters;
            // Runs only after all five values are assigned, so the display sees the underlyings,
            // skip list, dividends, base quantities and filters together.
            DisplayData();
        }
    }
}
