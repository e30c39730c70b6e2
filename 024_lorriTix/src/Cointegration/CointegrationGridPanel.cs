/*
 * Shows a pair of assets as a two-row tree grid: one summary row per leg (A first, then B), each
 * owning a nested SpreadGridPanel of that leg's order rows. The constructor builds six columns and
 * applies panel options. PopulateRows clears and rebuilds the rows, while RefreshRows only
 * rewrites values in the two existing rows and refreshes the nested panels of expanded rows. Both
 * write cells through ApplyRowValues, which picks each figure by the column's
 * GenericColumnTag.columnID, and both pair BeginDataUpdate with EndDataUpdate in a finally block.
 * A static region holds one-line wrappers that forward to framework properties and calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DataFeed;

using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Primitives;
using beeUI;
using Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment;

namespace Cointegration
{
    internal sealed class CointegrationGridPanel : GridPanel
    {
        /// <summary>
        /// ApplyRowValues casts each column tag's columnID back to this enum, so the columnID
        /// values given in InitializeColumns must be members of it; a column whose ID matches no
        /// case is left unwritten.
        /// </summary>
        internal enum ColumnId
        {
            Asset,
            Quantity,
            AveragePrice,
            LastPrice,
            MarketValue,
            ProfitLoss
        }

        /// <summary>
        /// Holds the pair most recently passed to PopulateRows; RefreshRows works from its own
        /// argument and does not update this field.
        /// </summary>
        private GridHelper2.PairState pairState = new GridHelper2.PairState();

        /// <summary>
        /// The owner is optional and is read only to borrow a font from the form that hosts its
        /// grid; with null the panel creates its own font.
        /// </summary>
        public CointegrationGridPanel(GridElement owner = null)
        {
            InitializeColumns(owner);
            lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ApplyPanelOption<GridPanel>(this, true, 513, 'ɧ');
            lorriTix.ctlSpreadViewComplete.ApplyPanelSetting<GridPanel>(this, false, 539, 'ȏ');
            lorriTix.Resources.Controls.ctlCointegrationMonitor.ApplyContainerOption<GridContainer>(this, true, 689, 766);
            lorriTix.Resources.Controls.ctlSpreadViewComplete_it.ApplyPanelFlag<GridPanel>(this, false, 'ƪ', 496);

            ((GridElement)CointegrationPanel.GetGroupByRow<GridPanel>(this, 'ù', 'Ù')).Visible = false;

            // Circle expand buttons and tree buttons let each asset row be expanded to show the
            // nested order panel added in PopulateRows.
            ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Circle;

            ShowTreeButton = true;
            ShowTreeButtons = true;
            ShowTreeLines = true;
        }

        /// <summary>
        /// The font comes first from the form hosting the owner's grid; if there is none, a 9-point
        /// font is created, used for the columns and style, then disposed.
        /// </summary>
        private void InitializeColumns(GridElement owner)
        {
            // Every column is read-only and auto-sized; Asset is frozen, and the two
            // CurrencyGridCell columns are the ones that receive a currency symbol in
            // ApplyRowValues.
            List<GenericColumnTag> columns = new List<GenericColumnTag>
            {
                new GenericColumnTag { Alignment = Alignment.MiddleLeft, AutoSize = true, columnID = ColumnId.Asset, HeaderText = DateMath.GetText(226609347, 8, null), ReadOnly = true, Frozen = true },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.Quantity, HeaderText = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetText(1, 11, 1861652209, typeof(lorriTix.ctlCointegrationResult.ResultDelegate)), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.AveragePrice, HeaderText = lorriTix.Resources.Forms.frmInvalidData_it.GetText(1, 'Í', 1877233230), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.LastPrice, HeaderText = DateMath.GetLabel(1, 'R', 751132221), ReadOnly = true },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.MarketValue, HeaderText = lorriTix.frmSpreadGridView.GetText(0, 10, 12L, 1198448269), ReadOnly = true, CellType = typeof(CurrencyGridCell) },
                new GenericColumnTag { Alignment = Alignment.MiddleRight, AutoSize = true, columnID = ColumnId.ProfitLoss, HeaderText = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetText(8, 29, 1861652222, typeof(CointegrationFilterForm.ProgressMessageDelegate)), ReadOnly = true, CellType = typeof(CurrencyGridCell) }
            };

            Font font = null;

            // The grid lookup is null-checked before asking for its parent form; a parent that is
            // not a Form leaves font null and falls through to the created font.
            if (owner != null && lorriTix.Resources.Controls.ctlSpreadViewStrategy.GetSuperGrid<GridElement>(owner, 385, 'ƻ') != null)
            {
                Control parent = lorriTix.Resources.Forms.MainForm.Scanner.GetParentForm<Control>(lorriTix.Resources.Controls.ctlSpreadViewStrategy.GetSuperGrid<GridElement>(owner, 743, '˝'), 286, 'Ÿ');

                if (parent is Form)
                    font = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.GetFont<Control>(parent as Form, 379, 286) as Font;
            }

            // A borrowed form font is used as is and not disposed here, because this method did
            // not create it.
            if (font != null)
            {
                GenericColumnTag.CreateColumns(this, columns, font);
                GridStyle.SetGridPanelStyle(this, font);
                return;
            }

            // Created only when no form font was found; the family name comes from a text lookup
            // and the size is fixed at 9 points.
            Font ownFont = new Font(lorriTix.frmSpreadGridView.GetText(2, 6, 7L, 1198448415), 9.0f, FontStyle.Regular);

            try
            {
                GenericColumnTag.CreateColumns(this, columns, ownFont);
                lorriTix.Resources.Controls.ctlSpreadViewComplete_it.ApplyGridPanelStyle<Font, GridPanel>(this, ownFont, 803, 843);
            }
            finally
            {
                // Disposing in finally releases the font even when column creation or styling
                // throws.
                ownFont.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the grid for a pair. Rows are added only when both TradesA and TradesB exist;
        /// otherwise the grid is left empty after clearing. Leg A ends up at index 0 and leg B at
        /// index 1, which RefreshRows relies on.
        /// </summary>
        public void PopulateRows(lorriTix.CointegrationPair pair)
        {
            pairState.Pair = pair;

            GridHelper2.BeginDataUpdate<GridPanel>(this, 386, 490);

            try
            {
                // Clearing first makes repeated calls replace the rows instead of adding a second
                // set.
                lorriTix.Resources.Controls.ctlCointegrationMonitor.ClearRows<GridContainer>(this, 'Ǧ', 427);

                if (pair != null && pair.AssetsActions != null)
                {
                    if (pair.AssetsActions.TradesA != null && pair.AssetsActions.TradesB != null)
                    {
                        GridRow rowA = new GridRow();
                        // The row's tag holds the leg's trade collection, linking the summary row
                        // to its data.
                        lorriTix.Resources.Controls.ctlCointegrationMonitor.SetElementTag<object, GridElement>(rowA, pair.AssetsActions.TradesA, 928, 911);

                        lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.InitializeRow<GridPanel, GridRow>(rowA, this, 'ʜ', 763);

                        ((CustomCollection<GridElement>)GridCollections.GetRows<GridContainer>(this, 'Η', 947)).Add(rowA);

                        // Values are written only after the row has been added, because
                        // ApplyRowValues returns early when the row has no owning grid panel.
                        ApplyRowValues(rowA, pair.AssetsActions.TradesA.TotalQuantity(), pair.AssetsActions.TradesA.AveragePrice(),
                            pair.AssetsActions.TradesA.LastPrice(), pair.AssetsActions.TradesA.MarketValue(),
                            pair.AssetsActions.TradesA.ProfitLoss(),
                            pair.AssetAName,
                            lorriTix.Resources.Controls.ctlSpreadViewStrategy.GetCurrencySymbol<SymbolSelection>(pair.AssetASymbol, 210, 249)
                        );

                        // The nested panel is added as a child row of rowA, so expanding rowA
                        // shows this leg's orders; RebuildOrderRows then fills it from the same
                        // trades.
                        SpreadGridPanel panelA = new SpreadGridPanel(rowA);
                        ((CustomCollection<GridElement>)GridCollections.GetRows<GridContainer>(rowA, 'ɩ', 589)).Add(panelA);

                        panelA.RebuildOrderRows(pair.AssetsActions.TradesA);

                        GridRow rowB = new GridRow();
                        lorriTix.Resources.Controls.ctlCointegrationMonitor.SetElementTag<object, GridElement>(rowB, pair.AssetsActions.TradesB, 235, 196);

                        lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.InitializeRow<GridPanel, GridRow>(rowB, this, 'ǘ', 447);

                        ((CustomCollection<GridElement>)GridCollections.GetRows<GridContainer>(this, '̖', 818)).Add(rowB);

                        // Leg B takes its currency symbol straight from
                        // AssetBSymbol.CurrencySymbol, while leg A gets it through the symbol
                        // helper.
                        ApplyRowValues(rowB, pair.AssetsActions.TradesB.TotalQuantity(), pair.AssetsActions.TradesB.AveragePrice(),
                            pair.AssetsActions.TradesB.LastPrice(), pair.AssetsActions.TradesB.MarketValue(),
                            pair.AssetsActions.TradesB.ProfitLoss(),
                            pair.AssetBName,
                            pair.AssetBSymbol.CurrencySymbol
                        );

                        SpreadGridPanel panelB = new SpreadGridPanel(rowB);
                        ((CustomCollection<GridElement>)rowB.Rows).Add(panelB);

                        panelB.RebuildOrderRows(pair.AssetsActions.TradesB);
                    }
                }
            }
            finally
            {
                // Runs even when a step throws, so every BeginDataUpdate above is matched.
                EndDataUpdate();
            }
        }

        /// <summary>
        ///     Update a grid row
        /// </summary>
        private static void ApplyRowValues(GridRow row, double quantity, double averagePrice, double lastPrice, double marketValue, double profitLoss, string assetName, string currencySymbol)
        {
            // A null row, or a row not yet placed in a panel, is skipped without error, since the
            // columns are read from that panel.
            if (row == null) return;

            if (lorriTix.TALNOTIXResult.GetGridPanel<GridElement>(row, 906, 982) == null) return;

            // Walks the owning panel's actual columns rather than the enum, so a column without a
            // GenericColumnTag, or a cell that cannot be found, is skipped.
            IEnumerator columns = (IEnumerator)SettingsForm.GetEnumeratorOf<CollectionBase>(
                lorriTix.frmOverspreadNotification.GetColumns<GridPanel>(lorriTix.TALNOTIXResult.GetGridPanel<GridElement>(row, 843, 791), 860, 895), 626, 608);

            try
            {
                while (columns.MoveNext())
                {
                    GridColumn column = (GridColumn)columns.Current;

                    if (column == null) continue;

                    GenericColumnTag tag = BinarySerializers.GetElementTag<GridElement>(column, 274, 'ŵ') as GenericColumnTag;

                    if (tag == null) continue;

                    GridCell cell = lorriTix.Resources.Forms.FrmRealMarketSettings_it.GetCell<GridColumn, GridCellCollection>(
                        lorriTix.Resources.Forms.frmSpreadGridView_it.GetCells<GridRow>(row, 'Ⱥ', 530), column, '͊', '̑') as GridCell;

                    if (cell == null) continue;

                    CurrencyGridCell currencyCell = cell as CurrencyGridCell;

                    // The symbol is set before the value and only on CurrencyGridCell cells, which
                    // InitializeColumns gives to MarketValue and ProfitLoss.
                    if (currencyCell != null)
                        SettingsForm.SetCurrencySymbol<string, CurrencyGridCell>(currencyCell, currencySymbol, 809, 864);

                    // A failure writing one cell is caught and ignored, and the loop goes on to
                    // the next column.
                    try
                    {
                        // Example: a column tagged Quantity gets cell.Value = quantity; Asset,
                        // Quantity and ProfitLoss are assigned directly, while the three price and
                        // value columns go through the SetCellValue helper.
                        switch ((ColumnId)tag.columnID)
                        {
                            case ColumnId.Asset:
                                cell.Value = assetName;
                                break;

                            case ColumnId.Quantity:
                                cell.Value = quantity;
                                break;

                            case ColumnId.AveragePrice:
                                lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.SetCellValue<GridCell, object>(cell, averagePrice, 'ɣ', 566);
                                break;

                            case ColumnId.LastPrice:
                                lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.SetCellValue<GridCell, object>(cell, lastPrice, 'ƈ', 477);
                                break;

                            case ColumnId.MarketValue:
                                lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.SetCellValue<GridCell, object>(cell, marketValue, 'å', 176);
                                break;

                            case ColumnId.ProfitLoss:
                                cell.Value = profitLoss;
                                break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            finally
            {
                // The enumerator is disposed only if it implements IDisposable, which the
                // non-generic IEnumerator does not require.
                IDisposable disposable = columns as IDisposable;
                if (disposable != null) disposable.Dispose();
            }
        }

        /// <summary>
        /// Updates values in place without rebuilding rows. It does nothing unless both legs exist
        /// and the panel holds exactly two rows, as left by a full PopulateRows; after an empty
        /// rebuild the count is 0 and nothing changes.
        /// </summary>
        public void RefreshRows(lorriTix.CointegrationPair pair)
        {
            GridHelper2.BeginDataUpdate<GridPanel>(this, 923, 1011);

            try
            {
                if (pair != null && pair.AssetsActions != null && pair.AssetsActions.TradesA != null && pair.AssetsActions.TradesB != null)
                {
                    if (((CustomCollection<GridElement>)GridCollections.GetRows<GridContainer>(this, 'Ú', 254)).Count == 2)
                    {
                        GridRow rowA = ((CustomCollection<GridElement>)GridCollections.GetRows<GridContainer>(this, 'ǽ', 473))[0] as GridRow;

                        // Returning inside the try still runs the finally, so EndDataUpdate is
                        // called.
                        if (rowA == null) return;

                        GridRow rowB = ((CustomCollection<GridElement>)GridCollections.GetRows<GridContainer>(this, '̱', 789))[1] as GridRow;

                        if (rowB == null) return;

                        ApplyRowValues(rowA, pair.AssetsActions.TradesA.TotalQuantity(), pair.AssetsActions.TradesA.AveragePrice(),
                            pair.AssetsActions.TradesA.LastPrice(), pair.AssetsActions.TradesA.MarketValue(),
                            pair.AssetsActions.TradesA.ProfitLoss(),
                            pair.AssetAName,
                            lorriTix.Resources.Controls.ctlSpreadViewStrategy.GetCurrencySymbol<SymbolSelection>(pair.AssetASymbol, 419, 392)
                        );

                        ApplyRowValues(rowB, pair.AssetsActions.TradesB.TotalQuantity(), pair.AssetsActions.TradesB.AveragePrice(),
                            pair.AssetsActions.TradesB.LastPrice(), pair.AssetsActions.TradesB.MarketValue(),
                            pair.AssetsActions.TradesB.ProfitLoss(),
                            pair.AssetBName,
                            lorriTix.Resources.Controls.ctlSpreadViewStrategy.GetCurrencySymbol<SymbolSelection>(pair.AssetBSymbol, 587, 608)
                        );

                        // Only an expanded row has its nested order panel refreshed; collapsed
                        // rows keep their order rows untouched here.
                        if (MarketSettingsForm.GetExpanded<GridContainer>(rowA, 577, 628))
                        {
                            if (((CustomCollection<GridElement>)GridCollections.GetRows<GridContainer>(rowA, 'ƹ', 413)).Count > 0)
                            {
                                // The nested panel is expected at index 0 of the row's children,
                                // where PopulateRows adds it; any other element there fails the
                                // cast and is skipped.
                                SpreadGridPanel panelA = ((CustomCollection<GridElement>)GridCollections.GetRows<GridContainer>(rowA, 'Η', 947))[0] as SpreadGridPanel;

                                if (panelA != null)
                                    panelA.RefreshOrderRows(pair.AssetsActions.TradesA);
                            }
                        }

                        if (rowB.Expanded)
                        {
                            if (((CustomCollection<GridElement>)rowB.Rows).Count > 0)
                            {
                                SpreadGridPanel panelB = ((CustomCollection<GridElement>)rowB.Rows)[0] as SpreadGridPanel;

                                if (panelB != null)
                                    panelB.RefreshOrderRows(pair.AssetsActions.TradesB);
                            }
                        }
                    }
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        #region Statics

        /// <summary>
        /// Runs once before the type is first used, so this initialization precedes any panel
        /// construction or static call.
        /// </summary>
        static CointegrationGridPanel()
        {
            lorriTix.Resources.Forms.frmInvalidData_it.Initialize();
        }

        /// <summary>
        /// This and the wrappers below forward to one property or call; their trailing numeric or
        /// char parameters are not read, except in SetSplitterColors.
        /// </summary>
        internal static TableLayoutControlCollection GetControls<T0>(T0 panel, short tokenA, int tokenB) where T0 : TableLayoutPanel
        {
            return panel.Controls;
        }

        internal static void SetReadOnly<T0>(T0 container, bool readOnly, int tokenA, char tokenB) where T0 : GridContainer
        {
            container.ReadOnly = readOnly;
        }

        internal static void WriteToStream<T0>(T0 stream, byte[] buffer, int offset, int count, int tokenA, int tokenB) where T0 : Stream
        {
            stream.Write(buffer, offset, count);
        }

        internal static GridPanel GetGridPanel<T0>(T0 args, int tokenA, int tokenB) where T0 : GridEventArgs
        {
            return args.GridPanel;
        }

        /// <summary>
        /// Each generic argument is cast through object to string, so a non-null argument that is
        /// not a string throws InvalidCastException; the dialog's integer result is returned as is.
        /// </summary>
        internal static int ShowMessageDialog<T0, T1, T2, T3, T4, T5>(T4 caption, T0 heading, string[] buttons, T1 owner, T2 text, T5 footer, bool showIcon, T3 details, short tokenA, int tokenB)
            where T0 : class where T1 : IWin32Window where T2 : class where T3 : class where T4 : class where T5 : class
        {
            return beeDialogs.ShowTaskDialog((string)(object)caption, (string)(object)heading, buttons, owner, (string)(object)text, (string)(object)footer, showIcon, (string)(object)details);
        }

        internal static int GetControlWidth<T0>(T0 control, char tokenA, char tokenB) where T0 : Control
        {
            return control.Width;
        }

        internal static void SetSplitterColors<T0>(T0 splitter, Color color, char partA, short partB) where T0 : DevComponents.DotNetBar.ExpandableSplitter
        {
            // The selector is (partA XOR partB) minus 74. Example: partA 'K' (75) with partB 0
            // gives 1, which sets HotExpandLineColor; 0 sets BackColor, 2 sets HotGripDarkColor,
            // and any other result changes nothing.
            switch ((partA ^ partB) - 74)
            {
                case 0:
                    splitter.BackColor = color;
                    break;
                case 1:
                    splitter.HotExpandLineColor = color;
                    break;
                case 2:
                    splitter.HotGripDarkColor = color;
                    break;
            }
        }

        internal static System.Windows.Forms.DataVisualization.Charting.ElementPosition GetChartAreaPosition<T0>(T0 area, char tokenA, int tokenB) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            return area.Position;
        }

        internal static void SetLegendImageStyle<T0>(T0 item, System.Windows.Forms.DataVisualization.Charting.LegendImageStyle style, short tokenA, char tokenB) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            item.ImageStyle = style;
        }

        internal static void SetLabelForeColor<T0>(T0 properties, Color color, char tokenA, char tokenB) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            properties.LabelForeColor = color;
        }

        /// <summary>
        /// Fractional days are kept, for example 1.5 gives 36 hours.
        /// </summary>
        internal static TimeSpan ConvertDaysToTimeSpan(double days, int tokenA, char tokenB)
        {
            return TimeSpan.FromDays(days);
        }

        internal static void SetDisplayFormat<T0, T1>(T0 input, T1 format, short tokenA, int tokenB) where T0 : DevComponents.Editors.NumericInputBase where T1 : class
        {
            // The format is cast to string, so a non-null object of another type throws
            // InvalidCastException.
            input.DisplayFormat = (string)(object)format;
        }

        #endregion
    }
}
