/*
 * A Windows Forms control that shows daily realized results in a SuperGrid, with a date column
 * followed by realized, commissions, dividends and total currency columns. The constructor runs
 * the designer setup, stores the strategy context on the grid host and the portfolio data on the
 * control, builds the columns, configures the primary grid, and then attaches the grid and menu
 * handlers. AutoSizeGrid pushes the control's font into the grid's top-level rows and their nested
 * panels. Dispose clears the primary grid and releases the host's component container.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.OptionStrategyEditors;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI.Resources;

namespace IxroLio.UI.Controls;

public sealed partial class CtlDailyRealizedGeneric : UserControl
{
    /// <summary>
    /// Starts with an empty Entries collection. The constructor fills in its Context, and Dispose
    /// releases and clears its Components.
    /// </summary>
    private UnderlyingEditorControl.SuperGridState gridHost = new() { Entries = [] };
    /// <summary>
    /// While this stays null, the refresh menu click has nothing to call.
    /// </summary>
    private ColumnPanel? columnPanel;
    private DailyRealizedDetailCells? decoderState;
    /// <summary>
    /// Assigned once in the constructor from the caller's portfolio.
    /// </summary>
    private readonly PortfolioData portfolioData;
    private DevComponents.DotNetBar.PanelEx contentPanel;
    private DevComponents.DotNetBar.StyleManagerAmbient styleAmbient;
    private ToolStripMenuItem refreshMenuItem;

    private static readonly Array SortOrderValues;
    private static readonly Array NumericFormatValues;
    private static readonly object EmptyCellValue;

    private void BuildColumns()
    {
        // The tags are listed in display order. Date is left-aligned, and the other four are
        // right-aligned currency cells. Total has no NumericFormat, unlike the three currency
        // columns before it.
        List<GenericColumnTag> list =
        [
            new GenericColumnTag
            {
                Alignment = Alignment.MiddleLeft,
                columnID = RealizedColumn.Date,
                HeaderText = UnderlyingEditor.LookupText(null, 351887010, 2, null),
                Nome = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285119, typeof(UnderlyingEditor), null, 4)
            },
            new GenericColumnTag
            {
                Alignment = Alignment.MiddleRight,
                columnID = RealizedColumn.Realized,
                HeaderText = DecodeString(6, this, null, 823595849),
                Nome = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285070, typeof(ctlStrategyTrades), null, 6),
                NumericFormat = DecodeString(8, this, null, 823595811),
                CellType = typeof(CurrencyGridCell)
            },
            new GenericColumnTag
            {
                Alignment = Alignment.MiddleRight,
                columnID = RealizedColumn.Commissions,
                HeaderText = CtlPortfolioHistoryDataChart.DecodeString(4, 10, 1119915791, 0),
                Nome = UnderlyingEditor.LookupText(null, 351887195, 0, null),
                NumericFormat = DecodeString(7, this, null, 823595820),
                CellType = typeof(CurrencyGridCell)
            },
            new GenericColumnTag
            {
                Alignment = Alignment.MiddleRight,
                columnID = RealizedColumn.Dividends,
                HeaderText = UnderlyingEditor.LookupText(null, 351887066, 3, null),
                Nome = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285073, typeof(IxroLio.UI.Resources.FrmAnalysisOutputSetup), null, 8),
                NumericFormat = DecodeString(0, this, null, 823595819),
                CellType = typeof(CurrencyGridCell)
            },
            new GenericColumnTag
            {
                Alignment = Alignment.MiddleRight,
                columnID = RealizedColumn.Total,
                HeaderText = CtlPortfolioHistoryDataChart.DecodeString(21, 25, 1119915806, 4),
                Nome = UnderlyingEditor.LookupText(null, 351887175, 8, null),
                CellType = typeof(CurrencyGridCell)
            }
        ];

        // Gives each created column a DisplayIndex equal to its position in the list, so the five
        // columns get 0 through 4.
        int index = 0;
        // Clearing first means a repeat call rebuilds the column set instead of appending a second
        // copy.
        gridHost.SuperGrid.PrimaryGrid.Columns.Clear();
        foreach (GenericColumnTag tag in list)
        {
            // Per-column auto size is turned off. Widths are instead set once, after all columns
            // exist, by AutoSizeColumns at the end.
            tag.AutoSize = false;
            object? column = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.CreateGridColumn(tag, 'ǥ', 'ǎ');
            ((GridColumn)column).DisplayIndex = index++;
            gridHost.SuperGrid.PrimaryGrid.Columns.Add(column as GridColumn);
        }

        // One frozen column keeps the date in view while the amount columns scroll sideways.
        gridHost.SuperGrid.PrimaryGrid.FrozenColumnCount = 1;
        // Resets each frozen column's DisplayIndex to its own position. With a count of 1, column
        // 0 gets DisplayIndex 0, which matches what the loop above already assigned.
        for (int i = 0; i < gridHost.SuperGrid.PrimaryGrid.FrozenColumnCount; i++)
        {
            gridHost.SuperGrid.PrimaryGrid.Columns[i].DisplayIndex = i;
        }

        // Widths are measured with the control's Font rather than the grid's own font, which is
        // assigned only after this method returns.
        GridStyle.AutoSizeColumns(gridHost.SuperGrid.PrimaryGrid, Font);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void OnRefreshClicked(object sender, EventArgs e)
    {
        // Does nothing until columnPanel has been set.
        columnPanel?.ChooseProperties();
    }

    public CtlDailyRealizedGeneric(StrategyContext? strategy, PortfolioData portfolio)
    {
        InitializeComponent();
        // The strategy may be null; it is stored as given.
        gridHost.Context = strategy;
        portfolioData = portfolio;
        // Columns are built before the grid options and handlers below are applied.
        BuildColumns();
        gridHost.SuperGrid.Font = Font;
        ctlEditUnderlyingOtherSettings.SetExpandButtonType(gridHost.SuperGrid, ExpandButtonType.None, 810, 878);
        IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings.SetPanelOption(gridHost.SuperGrid.PrimaryGrid, true, 'ĝ', 266);
        IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings.SetPanelOption(gridHost.SuperGrid.PrimaryGrid, false, '\u034F', 857);
        IxroLio.UI.Forms.Securities.TShortPutExercisePosition.SetContainerOption(gridHost.SuperGrid.PrimaryGrid, true, '̟', '̚');
        IxroLio.UI.Forms.Security_Editors.frmEditOption.SetPanelFlag(gridHost.SuperGrid.PrimaryGrid, false, 'ɀ', 'ɪ');
        SerializationSupport.SetControlFlag(gridHost.SuperGrid, false, 740, 'ˋ');
        OptionEditorControl.ApplyFilterImageVisibility(gridHost.SuperGrid.PrimaryGrid.GroupByRow, ImageVisibility.Auto, 398, 451);
        // Grouping by dragging headers is not offered, so the group-by row is hidden.
        gridHost.SuperGrid.PrimaryGrid.GroupByRow.Visible = false;
        gridHost.SuperGrid.PrimaryGrid.NoRowsText = IxroLio.UI.Forms.Securities.frmUnderlyingInfo.DecodeString(1690285289, typeof(IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings), null, 2);
        // Square expand buttons, together with the tree buttons and lines below, make nested rows
        // expandable. The expand and collapse handlers attached below react to that.
        gridHost.SuperGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
        IxroLio.UI.Forms.Portfolio.FrmPortfolioHistorySettings.SetPanelOption(gridHost.SuperGrid.PrimaryGrid, true, 'Œ', 325);
        gridHost.SuperGrid.PrimaryGrid.ShowTreeButton = true;
        gridHost.SuperGrid.PrimaryGrid.ShowTreeButtons = true;
        gridHost.SuperGrid.PrimaryGrid.ShowTreeLines = true;
        gridHost.SuperGrid.GetCellFormattedValue += OnGetCellFormattedValue;
        gridHost.SuperGrid.BeforeExpand += OnBeforeExpand;
        gridHost.SuperGrid.AfterExpand += OnAfterExpand;
        gridHost.SuperGrid.BeforeCollapse += OnGridBeforeCollapse;
        gridHost.SuperGrid.AfterCollapse += OnGridAfterCollapse;
        // The handler runs when a mouse button is released over the grid.
        gridHost.SuperGrid.MouseUp += OnGridMouseDown;
        // Attached last, so a click can only reach OnRefreshClicked after the grid is fully set
        // up.
        refreshMenuItem.Click += OnRefreshClicked;
    }

    protected override void Dispose(bool disposing)
    {
        // Managed cleanup happens only on an explicit dispose, not from the finalizer path.
        if (disposing)
        {
            CtlFuturesTermStructure.ClearContainer(gridHost.SuperGrid.PrimaryGrid, 'h', 10);
            // Components is set to null after disposal, so a second Dispose call skips this block.
            if (gridHost.Components != null)
            {
                gridHost.Components.Dispose();
                gridHost.Components = null;
            }
        }

        // The base class is disposed in both paths.
        base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void AutoSizeGrid()
    {
        CtlStrategyGreeksChart.ApplyPanelFont(gridHost.SuperGrid.PrimaryGrid, Font, 'Ŗ', 343);

        // Only GridRow items are examined, and only one level of their child rows. Deeper rows are
        // not visited.
        foreach (GridElement item in gridHost.SuperGrid.PrimaryGrid.Rows)
        {
            if (!(item is GridRow gr))
            {
                continue;
            }

            foreach (GridElement child in gr.Rows)
            {
                // Each nested ColumnPanel or DailyRealizedDetailCells reapplies the font itself.
                // Other child elements are left as they are.
                if (child is ColumnPanel panel)
                {
                    panel.ApplyFont();
                    continue;
                }

                if (child is DailyRealizedDetailCells cells)
                {
                    cells.ApplyFont();
                }
            }
        }
    }
}
