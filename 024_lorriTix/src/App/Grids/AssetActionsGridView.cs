/*
 * A user control that lists cointegration pairs in a SuperGrid with one row per pair: flag
 * columns, the pair and its two assets, editable buy, sell, optimized-up and stop-loss levels,
 * rebalance percent, two currency values, quantity and auto-trade. The constructor builds the
 * layout and the column set, applies the grid options, hooks the edit, value-change, mouse and
 * formatting events, and colours the second status label to suit the theme. ApplyViewMode picks
 * which of the two flag columns is shown for the current mode. LoadCointegrationRows rebuilds
 * every row from a dictionary of per-pair snapshots and then recomputes the total.
 */
using lorriTix.Resources.Forms;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
// ReSharper disable UnusedMember.Local
#pragma warning disable 8618
namespace App.Grids {

internal sealed partial class AssetActionsGridView : UserControl {

  /// <summary>
  /// The mode last stored by ApplyViewMode, or RealMarket as set by the constructor. Setting it
  /// does not change column visibility by itself.
  /// </summary>
  private RealMarketSettingsForm.PanelState assetModel;

  /// <summary>
  /// The selected row. LoadCointegrationRows clears it on every call, so it never points at a row
  /// from an earlier load.
  /// </summary>
  private GridRow selectedRow;
  private IContainer components;
  private beeSuperGrid grid;
  private ToolStripMenuItem menuItem;
  private ContextMenuStrip gridContextMenu;
  private ToolStripMenuItem removeMenuItem;
  private ToolStripMenuItem insertMenuItem;
  private ToolStripMenuItem deleteMenuItem;
  private ToolStripSeparator menuSeparator;
  private ToolStripMenuItem resetMenuItem;
  private ContextMenuStrip cellMenu;
  private ToolStripMenuItem sortAscMenuItem;
  private ToolStripMenuItem sortDescMenuItem;

    private beeTableLayoutPanel layoutPanel;
  private Label statusLabel;
  private Label statusLabel2;
  private ContextMenuStrip cellContextMenu;
  private ToolStripMenuItem cellMenuItem;
  /// <summary>
  /// Per-row state whose monitor reference is cleared at the start of every load, before the input
  /// is checked.
  /// </summary>
  private CointegrationGridView.ControlFields rowState;

    /// <summary>
    /// Only the mode field is set here. Column visibility for that mode changes only when
    /// ApplyViewMode is called.
    /// </summary>
    public AssetActionsGridView() {
        rowState=new CointegrationGridView.ControlFields();
    assetModel=RealMarketSettingsForm.PanelState.RealMarket;
    // The constructor never assigns the grid field, yet every call after this one uses it, so
    // BuildLayout must run first. The columns are then built before the panel options and event
    // handlers are applied to that grid.
    BuildLayout();
    BuildColumnTags();
    lorriTix.Resources.Forms.MainForm.Common_it.SetFont<Font, SuperGridControl>(grid, lorriTix.Resources.Controls.ctlSpreadViewTechnical_it.GetFont<Control>(this, 122, 103), 76, 55);
    lorriTix.Resources.Controls.Columns_it.SetPanelOption<GridPanel>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 316, 'Ş'), false, 914, '\u038D');
    ApplyGridPanelOptions<GridPanel>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 522, 'ɨ'), true, '\u0005', 'x');
    lorriTix.Resources.Forms.frmSpreadSymbols.SetContainerOption<GridContainer>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 248, '\u009A'), false, 919, 897);
    ApplyGridPanelOptions<GridPanel>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 637, 'ȟ'), false, 'č', 'ų');
    PairsGridPanel.SetControlVisibility<Control>(grid, true, 953, 997);
    lorriTix.Resources.Controls.CtlPairsPortfolio.SetImageVisibility<GridGroupByRow>(lorriTix.CointegrationParams.GetGroupByRow<GridPanel>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 301, 'ŏ'), 'ƙ', 456), ImageVisibility.Never, '.', 'M');
    lorriTix.Resources.Classes.AssetInternalPosition.SetVisible<GridElement>(lorriTix.CointegrationParams.GetGroupByRow<GridPanel>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 367, 'č'), '̰', 865), false, 'ʛ', 764);
    ((GridElement) lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 979, 'α').Footer).Visible = false;
    ((SuperGridControl) grid).EndEdit += HandleGridEdit;
    ((SuperGridControl) grid).BeginEdit += ValidateAssetEdit;
    ((SuperGridControl) grid).CellValueChanged += OnCellValueChanged;
    ((SuperGridControl) grid).CellMouseUp += OnCellMouseDown;
    ((SuperGridControl) grid).GetCellFormattedValue += OnGetCellFormattedValue;
    // The total is computed once here so the status area has a value before any rows are loaded.
    RecalculateTotal();
    // A luminance above 127 counts as a light canvas and gets Navy text; anything lower gets pale
    // yellow. For example, a value of 200 gives Navy and a value of 40 gives the yellow.
    var c=calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor);
    ((Control) statusLabel2).ForeColor=c>127?Color.Navy:Color.FromArgb(255, 255, 192);
  }


    /// <summary>
    /// Builds fourteen column descriptions and creates the grid's columns from them, in list order.
    /// The three flag columns use check-box editors. The four level columns take doubles. Rebalance
    /// percent and quantity take integers. The two value columns use a currency cell type. Pair and
    /// asset columns set no editor.
    /// </summary>
    private void BuildColumnTags() {
        var c=new List<GenericColumnTag> {
            new GenericColumnTag {
                columnID=ColumnId.Active,
                Alignment=Alignment.MiddleCenter,
                HeaderText=FrmRealMarketSettingsHeaders.ActiveHeader(),
                AutoSize=true,
                EditorType=typeof(GridCheckBoxXEditControl),
                RenderType=typeof(GridCheckBoxXEditControl),
                ReadOnly=false
            },
            new GenericColumnTag {
                columnID=ColumnId.RealMarket,
                Alignment=Alignment.MiddleCenter,
                HeaderText=FrmRealMarketSettingsHeaders.RealMarketHeader(),
                AutoSize=true,
                EditorType=typeof(GridCheckBoxXEditControl),
                RenderType=typeof(GridCheckBoxXEditControl),
                ReadOnly=false
            },
            new GenericColumnTag {
                columnID=ColumnId.Pair,
                Alignment=Alignment.MiddleLeft,
                HeaderText=FrmRealMarketSettingsHeaders.PairHeader(),
                AutoSize=true
            },
            new GenericColumnTag {
                columnID=ColumnId.FirstAsset,
                Alignment=Alignment.MiddleLeft,
                HeaderText=FrmRealMarketSettingsHeaders.FirstAssetHeader(),
                AutoSize=true
            },
            new GenericColumnTag {
                columnID=ColumnId.SecondAsset,
                Alignment=Alignment.MiddleLeft,
                HeaderText=FrmRealMarketSettingsHeaders.SecondAssetHeader(),
                AutoSize=true
            },
            new GenericColumnTag {
                columnID=ColumnId.BuyLevel,
                Alignment=Alignment.MiddleRight,
                HeaderText=FrmRealMarketSettingsHeaders.BuyLevelHeader(),
                AutoSize=true,
                ReadOnly=false,
                EditorType=typeof(beeGridDoubleInputEditControl)
            },
            new GenericColumnTag {
                columnID=ColumnId.SellLevel,
                Alignment=Alignment.MiddleRight,
                HeaderText=FrmRealMarketSettingsHeaders.SellLevelHeader(),
                AutoSize=true,
                ReadOnly=false,
                EditorType=typeof(beeGridDoubleInputEditControl)
            },
            new GenericColumnTag {
                columnID=ColumnId.OptimizedUpLevel,
                Alignment=Alignment.MiddleRight,
                HeaderText=FrmRealMarketSettingsHeaders.OptimizedUpLevelHeader(),
                AutoSize=true,
                ReadOnly=false,
                EditorType=typeof(beeGridDoubleInputEditControl)
            },
            new GenericColumnTag {
                columnID=ColumnId.StopLoss,
                Alignment=Alignment.MiddleRight,
                HeaderText=FrmRealMarketSettingsHeaders.StopLossHeader(),
                AutoSize=true,
                ReadOnly=false,
                EditorType=typeof(beeGridDoubleInputEditControl)
            },
            new GenericColumnTag {
                columnID=ColumnId.RebalancePercent,
                Alignment=Alignment.MiddleRight,
                HeaderText=FrmRealMarketSettingsHeaders.RebalancePercentHeader(),
                AutoSize=true,
                ReadOnly=false,
                EditorType=typeof(GridIntegerInputEditControl)
            },
            new GenericColumnTag {
                columnID=ColumnId.FirstValue,
                Alignment=Alignment.MiddleRight,
                HeaderText=FrmRealMarketSettingsHeaders.FirstValueHeader(),
                AutoSize=true,
                CellType=typeof(CurrencyGridCell)
            },
            new GenericColumnTag {
                columnID=ColumnId.SecondValue,
                Alignment=Alignment.MiddleRight,
                HeaderText=FrmRealMarketSettingsHeaders.SecondValueHeader(),
                AutoSize=true,
                CellType=typeof(CurrencyGridCell)
            },
            new GenericColumnTag {
                columnID=ColumnId.Quantity,
                Alignment=Alignment.MiddleRight,
                HeaderText=FrmRealMarketSettingsHeaders.QuantityHeader(),
                AutoSize=true,
                ReadOnly=false,
                EditorType=typeof(GridIntegerInputEditControl)
            },
            new GenericColumnTag {
                columnID=ColumnId.AutoTrade,
                Alignment=Alignment.MiddleCenter,
                HeaderText=FrmRealMarketSettingsHeaders.AutoTradeHeader(),
                AutoSize=true,
                EditorType=typeof(GridCheckBoxXEditControl),
                RenderType=typeof(GridCheckBoxXEditControl),
                ReadOnly=false
            }
        };

        // The control's own Font is passed along with the list, so the new columns are created
        // with that font.
        GenericColumnTag.CreateColumns(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 193, '£'), c, Font);
    }

    /// <summary>
    /// The mode is stored first, then one flag column is hidden: Simulation hides the live trading
    /// column and RealMarket hides the active column. Any other mode changes no visibility. The
    /// flag column that belongs to the chosen mode is made visible again.
    /// </summary>
    public void ApplyViewMode(RealMarketSettingsForm.PanelState c) {
        // The mode is stored even when it matches neither branch below, so callers can read back a
        // mode that changed no columns.
        assetModel=c;
        if (c==RealMarketSettingsForm.PanelState.Simulation) {
            // The lookup returns object; the pattern match below skips the change when no
            // GridColumn comes back, so a missing column is ignored without an error.
            var realMarketColumn=SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(grid, ColumnId.RealMarket, null, 'Ͼ', 898);
            if (realMarketColumn is GridColumn column) {
                lorriTix.Resources.Classes.AssetInternalPosition.SetVisible<GridElement>(column, false, '}', 26);
            }
            if (SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(grid, ColumnId.Active, null, 'θ', 964) is GridColumn shownColumn) {
                shownColumn.Visible=true;
            }

            // Returning here keeps the Simulation result from being followed by the RealMarket
            // checks.
            return;
        }

        // In this branch the two columns swap roles: Active is hidden and RealMarket is shown.
        if (c==RealMarketSettingsForm.PanelState.RealMarket) {
            var activeColumn=SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(grid, ColumnId.Active, null, 'θ', 964);
            if (activeColumn is GridColumn gridColumn) {
                gridColumn.Visible=false;
            }
            if (SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(grid, ColumnId.RealMarket, null, 'Ͼ', 898) is GridColumn shownColumn) {
                shownColumn.Visible=true;
            }
        }
    }

    /// <summary>
    /// The dictionary is passed by ref but only read here. Rows are rebuilt in key order, and pairs
    /// whose snapshot is null get no row.
    /// </summary>
    internal void LoadCointegrationRows(ref Dictionary<lorriTix.CointegrationPair, PairSettingsSnapshot> c) {
        // These are cleared before the null check, so even a null dictionary drops the monitor and
        // the selection. The rows already shown stay in place, and the total is not recomputed.
        rowState.monitor=null;
        selectedRow=null;
        if (c==null) {
            return;
        }

        // An empty dictionary clears the rows from the previous load and returns here, so the
        // grid matches the empty set.
        if (c.Count<1) {
            // This path clears the rows outside the data-update bracket used below, then refreshes
            // the total so it reflects zero rows.
            BinaryHelpers.CustomCollectionHelper.GetRows<GridContainer>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 201, '«'), 697, 'ʄ').Clear();
            RecalculateTotal();
            return;
        }

        // Bulk changes are wrapped between begin and end data update. The finally block makes sure
        // the end call runs even when building a row throws.
        BorderHelper.BeginDataUpdate<GridPanel>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 10, 'h'), 766, 763);
        try {
            // All old rows are removed before any new one is added, so a second load replaces the
            // first and does not add to it.
            BinaryHelpers.CustomCollectionHelper.GetRows<GridContainer>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 201, '«'), 697, 'ʄ').Clear();
            // Sorting by the selector's pair id gives the same row order for the same set of
            // pairs, whatever order the dictionary enumerates in.
            foreach (var pair in c.OrderBy(PairIdSelector.Instance.GetPairId)) {
                // A null snapshot is skipped instead of producing an empty row, so the row count
                // can be lower than the dictionary count.
                if (pair.Value==null) {
                    continue;
                }

                var row=new GridRow();
                // The snapshot is attached to the row before the row is initialised against the
                // panel and added.
                lorriTix.Resources.Forms.MainForm.Common.SetTag<GridElement, object>(row, pair.Value, 924, 'ϻ');
                lorriTix.Resources.Forms.MainForm.Views.InitializeRow<GridPanel, GridRow>(row, lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 169, 'Ë'), 'ƺ', 'Ƒ');
                BinaryHelpers.CustomCollectionHelper.GetRows<GridContainer>(lorriTix.ctlSpreadViewStategy.GetPrimaryGrid<SuperGridControl>(grid, 656, '˲'), 376, 'Ņ').Add(row);
                // Cells are filled only after the row has been added to the panel's rows.
                PopulateAssetRow(row, pair.Value);
            }

            // The total is recomputed once, after all rows exist, not once per row.
            RecalculateTotal();
        } catch (Exception ex) {
            // The exception is logged and not rethrown, so the caller sees no failure. Rows added
            // before the fault stay in the grid, and the total is not recomputed.
            Logger.Overspread.Error(ex);
        } finally {
            ((SuperGridControl) grid).PrimaryGrid.EndDataUpdate();
        }
    }
    }
}
