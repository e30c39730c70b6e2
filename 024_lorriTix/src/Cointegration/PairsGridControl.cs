/*
 * Shows cointegration pairs and their PairSettings in a grid, one row per non-null settings entry.
 * The constructor builds the columns, applies the grid options, wires the edit, value-change,
 * mouse and formatting events, and picks the indicator colour from the canvas luminance. SetMode
 * stores the current mode and swaps which of the two checkbox columns, ShowChart or ColumnSelect,
 * is visible. LoadPairs clears the selection held by gridHost, then rebuilds the rows from a
 * dictionary ordered by a shared key selector, tagging and formatting each row.
 */
using calneVo;
using zalneBex;
using lorriTix;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cointegration
{
    internal sealed partial class PairsGridControl : UserControl
    {
        /// <summary>
        /// Current mode. The constructor sets it to Durations, and SetMode replaces it whatever
        /// value it is given.
        /// </summary>
        private CointegrationMonitorForm.GridSettings Settings;
        private IContainer components;
        private PanelEx panel;
        private ContextMenuStrip contextMenu2;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem pasteMenuItem;
        private ToolStripMenuItem clearMenuItem;
        private beeTableLayoutPanel tableLayout;
        private Label statusLabel;
        private StyleManagerAmbient styleAmbient;
        /// <summary>
        /// Holds the grid, the indicator label and the selected row and settings that LoadPairs
        /// resets.
        /// </summary>
        private lorriTix.Resources.Forms.MainForm.Scanner.ScanContext gridHost;

        public PairsGridControl()
        {
            // Settings is set before any column exists, and the constructor never calls SetMode,
            // so the visibility of ShowChart and ColumnSelect is not switched here.
            this.Settings = CointegrationMonitorForm.GridSettings.Durations;
            this.InitializeComponent();
            // The columns are created first, so the option calls below work on a PrimaryGrid that
            // already has its full column set.
            this.SettingsLoad();
            this.gridHost.Grid.Font = this.Font;
            FrmRealMarketSettingsHeaders.ConfigureGridPanel<GridPanel>(this.gridHost.Grid.PrimaryGrid, false, 214, '³');
            SettingsForm.ApplyGridPanelOptions<GridPanel>(this.gridHost.Grid.PrimaryGrid, true, 825, 771);
            CointegrationGridPanel.SetReadOnly<GridContainer>(this.gridHost.Grid.PrimaryGrid, false, 1006, 'ϝ');
            CointegrationPanel.ApplyPanelOptions<GridPanel>(this.gridHost.Grid.PrimaryGrid, false, 983, 934);
            PairSettingsForm.SetAllowDrop<Control>(this.gridHost.Grid, true, 229, 133);
            PairOrder.SetGroupImageVisibility<GridGroupByRow>(this.gridHost.Grid.PrimaryGrid.GroupByRow, ImageVisibility.Never, 903, 972);
            // Grouping by column is hidden from the user, together with its group image set just
            // above.
            this.gridHost.Grid.PrimaryGrid.GroupByRow.Visible = false;
            frmSpreadSymbols.GetPanelHeader<GridPanel>(this.gridHost.Grid.PrimaryGrid, 'ȭ', 555).Visible = false;
            // Edits are handled at both ends: ValidateGridEdit runs on BeginEdit and
            // HandleGridEdit on EndEdit.
            this.gridHost.Grid.EndEdit += new EventHandler<GridEditEventArgs>(this.HandleGridEdit);
            this.gridHost.Grid.BeginEdit += new EventHandler<GridEditEventArgs>(this.ValidateGridEdit);
            this.gridHost.Grid.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(this.OnGridCellValueChanged);
            // The handler named OnCellMouseDown is attached to CellMouseUp, so it runs when the
            // button is released.
            this.gridHost.Grid.CellMouseUp += new EventHandler<GridCellMouseEventArgs>(this.OnCellMouseDown);
            this.gridHost.Grid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.FormatCellValue);
            // Run once before any rows are loaded, so the label starts from an empty grid.
            this.UpdateTotalLabel();
            // A luminance above 127 counts as a light canvas and gets Navy text. For example, 200
            // gives Navy, while 127 or lower gives the light yellow (255, 255, 192).
            int num = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
            this.gridHost.Indicator.ForeColor = ((num > 127) ? Color.Navy : Color.FromArgb(255, 255, 192));
        }

        /// <summary>
        /// Describes the columns as fourteen GenericColumnTag entries. Three are checkbox columns:
        /// ShowChart, ColumnSelect and arbitrageCheck. Four take doubles: StdDev, SpreadDelta,
        /// SpreadZScore and Volatility. Two take integers: HalfLife and Crossover. Each of these
        /// nine sets ReadOnly to false explicitly. Pair, TradingPair, Group, ZHigh and ZLow set no
        /// ReadOnly or editor, and ZHigh and ZLow use CurrencyGridCell as their cell type.
        /// </summary>
        private void SettingsLoad()
        {
            List<GenericColumnTag> list = new List<GenericColumnTag>
            {
                new GenericColumnTag
                {
                    columnID = ColumnId.ShowChart,
                    Alignment = Alignment.MiddleCenter,
                    HeaderText = FrmRealMarketSettingsHeaders.ShowChartHeader(),
                    AutoSize = true,
                    EditorType = typeof(GridCheckBoxXEditControl),
                    RenderType = typeof(GridCheckBoxXEditControl),
                    ReadOnly = false
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.ColumnSelect,
                    Alignment = Alignment.MiddleCenter,
                    HeaderText = FrmRealMarketSettingsHeaders.SelectHeader(),
                    AutoSize = true,
                    EditorType = typeof(GridCheckBoxXEditControl),
                    RenderType = typeof(GridCheckBoxXEditControl),
                    ReadOnly = false
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.Pair,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = FrmRealMarketSettingsHeaders.PairHeader(),
                    AutoSize = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.TradingPair,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = FrmRealMarketSettingsHeaders.TradingPairHeader(),
                    AutoSize = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.Group,
                    Alignment = Alignment.MiddleLeft,
                    HeaderText = FrmRealMarketSettingsHeaders.GroupHeader(),
                    AutoSize = true
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.StdDev,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.StdDevHeader(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.SpreadDelta,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.SpreadDeltaHeader(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.SpreadZScore,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.SpreadZScoreHeader(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.Volatility,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.VolatilityHeader(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(beeGridDoubleInputEditControl)
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.HalfLife,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.HalfLifeHeader(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridIntegerInputEditControl)
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.ZHigh,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.ZHighHeader(),
                    AutoSize = true,
                    CellType = typeof(CurrencyGridCell)
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.ZLow,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.ZLowHeader(),
                    AutoSize = true,
                    CellType = typeof(CurrencyGridCell)
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.Crossover,
                    Alignment = Alignment.MiddleRight,
                    HeaderText = FrmRealMarketSettingsHeaders.CrossoverHeader(),
                    AutoSize = true,
                    ReadOnly = false,
                    EditorType = typeof(GridIntegerInputEditControl)
                },
                new GenericColumnTag
                {
                    columnID = ColumnId.arbitrageCheck,
                    Alignment = Alignment.MiddleCenter,
                    HeaderText = FrmRealMarketSettingsHeaders.ArbitrageHeader(),
                    AutoSize = true,
                    EditorType = typeof(GridCheckBoxXEditControl),
                    RenderType = typeof(GridCheckBoxXEditControl),
                    ReadOnly = false
                }
            };
            // The control's Font is passed so the column setup uses the same font the constructor
            // later gives the grid.
            GenericColumnTag.CreateColumns(this.gridHost.Grid.PrimaryGrid, list, this.Font);
        }

        /// <summary>
        /// Only Pair and Durations change column visibility. Any other mode is still stored in
        /// Settings, but the columns stay as they were.
        /// </summary>
        public void SetMode(CointegrationMonitorForm.GridSettings Mode)
        {
            GridElement gridElement1 = null;
            GridElement gridElement2 = null;
            this.Settings = Mode;
            if (Mode == CointegrationMonitorForm.GridSettings.Pair)
            {
                // Hides the ColumnSelect column and shows the ShowChart column again, so switching
                // from one mode to another leaves only one selection column hidden.
                gridElement1 = AssetInternalPosition.FindColumn<beeSuperGrid, GridPanel, object>(this.gridHost.Grid, ColumnId.ColumnSelect, null, 808, '\u034F');
                if (gridElement1 != null)
                {
                    gridElement1.Visible = false;
                }
                gridElement2 = AssetInternalPosition.FindColumn<beeSuperGrid, GridPanel, object>(this.gridHost.Grid, ColumnId.ShowChart, null, 613, 'Ȃ');
                if (gridElement2 != null)
                {
                    gridElement2.Visible = true;
                }
            }
            else
            {
                // Durations is the reverse of Pair: ShowChart is hidden and ColumnSelect is shown.
                if (Mode == CointegrationMonitorForm.GridSettings.Durations)
                {
                    gridElement2 = AssetInternalPosition.FindColumn<beeSuperGrid, GridPanel, object>(this.gridHost.Grid, ColumnId.ShowChart, null, 613, 'Ȃ');
                    // Here ShowChart is hidden only when the element found is a GridColumn, unlike
                    // the null checks used for the other lookups.
                    if (gridElement2 is GridColumn)
                    {
                        gridElement2.Visible = false;
                    }
                    gridElement1 = AssetInternalPosition.FindColumn<beeSuperGrid, GridPanel, object>(this.gridHost.Grid, ColumnId.ColumnSelect, null, 808, '\u034F');
                    if (gridElement1 != null)
                    {
                        gridElement1.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the remembered selection first, so even an empty or null dictionary leaves no
        /// stale selected row or settings behind; a null one keeps the existing rows and the total
        /// label, and an empty one clears the rows and refreshes the total.
        /// </summary>
        internal void LoadPairs(ref Dictionary<CointegrationPair, PairSettings> dictionary)
        {
            this.gridHost.SelectedSettings = null;
            this.gridHost.SelectedRow = null;
            // A null dictionary returns after the selection reset, with no other change to the
            // grid.
            if (dictionary == null)
            {
                return;
            }
            // An empty dictionary skips the BeginDataUpdate and EndDataUpdate bracket, since
            // clearing the rows is the only change.
            if (dictionary.Count < 1)
            {
                this.gridHost.Grid.PrimaryGrid.Rows.Clear();
                this.UpdateTotalLabel();
                return;
            }
            // Row changes are batched between BeginDataUpdate and EndDataUpdate. EndDataUpdate
            // sits in the finally block, so the grid resumes updating even when building a row
            // throws.
            this.gridHost.Grid.PrimaryGrid.BeginDataUpdate();
            try
            {
                this.gridHost.Grid.PrimaryGrid.Rows.Clear();
                // Rows follow the order of Handlers.Instance.SelectPairId, not the dictionary's
                // own order, so the same data always loads in the same sequence.
                foreach (KeyValuePair<CointegrationPair, PairSettings> keyValuePair in dictionary.OrderBy(Handlers.Instance.SelectPairId))
                {
                    // Entries with null settings get no row. For example, three entries with one
                    // null value give two rows.
                    if (keyValuePair.Value == null)
                    {
                        continue;
                    }
                    GridRow gridRow = new GridRow();
                    // The PairSettings object is attached to the row before the row is prepared
                    // and added, so later handlers can read the settings back from the row.
                    ctlCointegrationMonitor.AttachTag<object, GridElement>(gridRow, keyValuePair.Value, 971, 996);
                    FrmRealMarketSettingsHeaders.PrepareRow<GridPanel, GridRow>(gridRow, this.gridHost.Grid.PrimaryGrid, 'Ġ', 327);
                    this.gridHost.Grid.PrimaryGrid.Rows.Add(gridRow);
                    // Formatting runs after the row is added to PrimaryGrid, so the row already
                    // belongs to the panel and its columns when its cells are formatted.
                    this.FormatGridRow(gridRow, keyValuePair.Value);
                }
                // The total is refreshed only after every row is added. If an exception is thrown,
                // this step is skipped and the label keeps its previous value.
                this.UpdateTotalLabel();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller gets no error and the
                // grid may keep only the rows added before the failure.
                Logger.Overspread.Error(ex);
            }
            finally
            {
                this.gridHost.Grid.PrimaryGrid.EndDataUpdate();
            }
        }
    }
}
