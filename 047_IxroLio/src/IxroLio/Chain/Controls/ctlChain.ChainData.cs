/*
 * Fills the option chain grid for one underlying. It first checks for disposal, a repeated call
 * and missing data, then picks a reference price and builds a header row. Next it adds one row per
 * visible trading class and expiry, each holding child rows that pair the call and put at one
 * strike. Visible expiries come from the strategy and planner selections, and visible strikes are
 * those nearest each expiry's ATM strike plus any strike the strategy's options use. Each built
 * leg is registered in planner.ElementsById and planner.ChainOptions, and strategy-leg real-time
 * data, auto-sizing and the planner reset timer start only once the grid is built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using zalneBex;
using galdaLio.Options;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.UI;

using ChainResources = IxroLio.Chain.Resources.ctlChain;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Rebuilds the chain grid for one underlying. The grid is cleared and planner.ElementsById is
        /// reset before any status check, so an early return leaves an empty grid. Set forced to
        /// rebuild even when the same underlying and chain are passed again.
        /// </summary>
        public void INTERNAL_SetChainData(Underlying u, OptionChain chain, bool forced = false)
        {
            // A disposed control has no usable grid or panels, so nothing is touched; this check
            // runs again after Application.DoEvents below.
            if (IsDisposed)
            {
                return;
            }

            if (!forced)
            {
                // The rebuild is skipped only when both underlyings have a symbol with the same
                // Identifier and the chain is the very same instance as CurrentChain; a new chain
                // object for the same symbol still rebuilds.
                if ((underlying != null) && (underlying.Symbol != null) && (u != null) && (u.Symbol != null)
                    && (underlying.Symbol.Identifier == u.Symbol.Identifier)
                    && (CurrentChain != null) && (CurrentChain == chain))
                {
                    return;
                }
            }

            // Without a strategy no legs can be created, so the method leaves before clearing
            // anything and the grid keeps its previous rows.
            if (strategy == null)
            {
                return;
            }

            // Marks that INT_AutoSize at the end must resize, because the rows are about to be
            // replaced.
            AutoSizeRequired = true;
            ClearChain();
            if (planner.ElementsById == null)
            {
                planner.ElementsById = new Dictionary<Guid, OptionChainElement>();
            }
            else
            {
                // The map is emptied rather than replaced when it already exists, so any holder of
                // the same dictionary sees the new contents after the rebuild.
                planner.ElementsById.Clear();
            }

            // Pending window messages run here, and one of them can dispose the control, which is
            // why IsDisposed is checked again right after.
            Application.DoEvents();
            if (IsDisposed)
            {
                return;
            }

            if (superGrid == null)
            {
                return;
            }

            if (u == null)
            {
                // With no underlying the grid only shows a no-rows message and the content panel
                // is hidden.
                superGrid.PrimaryGrid.NoRowsText = ChainResources.GetChainString01();
                contentPanel.Visible = false;
                return;
            }

            if (chain == null)
            {
                // A missing chain while the underlying is still downloading shows a progress
                // message in the grid, the planner label and the status label, and keeps the
                // content panel visible; otherwise the download-free message is shown and the
                // panel hidden.
                if (u.IsDownloadingData)
                {
                    superGrid.PrimaryGrid.NoRowsText = ChainResources.GetChainString13();
                    planner.MessageLabel.Text = ChainResources.GetChainString13();
                    progressBar.ColorTable = eProgressBarItemColor.Normal;
                    ChainDownloadStatus cds = u.OptionsChainDownloadStatus;
                    // The download status may be null, in which case the status label is cleared.
                    statusLabel2.Text = (cds == null) ? null : cds.Message;
                    contentPanel.Visible = true;
                    return;
                }

                superGrid.PrimaryGrid.NoRowsText = ChainResources.GetChainString11();
                contentPanel.Visible = false;
                return;
            }

            // CurrentChain is set before the expiry and price checks, so a later early return
            // still leaves it pointing at this chain.
            CurrentChain = chain;
            List<OptionChainTradingClassExpirySelection> cUnderlyingExpires = CurrentChain.GetTradingClassesAndExpiries();
            if ((cUnderlyingExpires == null) || (cUnderlyingExpires.Count < 1))
            {
                // A chain with no trading class and expiry combinations gives nothing to display.
                superGrid.PrimaryGrid.NoRowsText = ChainResources.GetChainString11();
                contentPanel.Visible = false;
                return;
            }

            DateTime now = DateTime.Now;
            // DateTime.MinValue and DateTime.MaxValue act as "no analysis date", and then the wall
            // clock is used; any other planner date shifts both the expired-series test and the
            // ATM strike calculation.
            if ((planner.AnalysisDate != DateTime.MinValue) && (planner.AnalysisDate != DateTime.MaxValue))
            {
                now = planner.AnalysisDate;
            }

            // The saved selections are kept only if at least one non-expired expiry is in the
            // strategy or planner list. If none is, the selections and fixed strikes are reset, so
            // the first atmStrikeIndex expiries and the numStrikes nearest strikes are shown
            // instead. This check runs only when the chain holds options.
            if (CurrentChain.OptionsCount > 0)
            {
                bool found = false;

                foreach (OptionChainTradingClassExpirySelection ocxs in cUnderlyingExpires)
                {
                    if (ocxs == null)
                    {
                        continue;
                    }

                    // Expired series are not considered
                    if (ocxs.Expiry < now)
                    {
                        continue;
                    }

                    if ((strategy.Expiries != null) && strategy.Expiries.Contains(ocxs))
                    {
                        found = true;
                        break;
                    }

                    if ((planner.Expiries != null) && planner.Expiries.Contains(ocxs))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    planner.Expiries = null;
                    strikePrices = null;
                    atmStrikeIndex = 4;
                    numStrikes = 9;
                }
            }

            // Price fallback order: the latest available profit and loss price, then the last
            // historical bar. A value below double.Epsilon, zero included, counts as missing.
            double price = u.GetProfitLossPrice(ProfitLossPrice.LatestAvailable);
            if (price < double.Epsilon)
            {
                BarSerieInterface bars = u.HistoricalData;
                if ((bars != null) && (bars.Count > 0))
                {
                    price = bars.GetLastPrice();
                }

                if (price < double.Epsilon)
                {
                    // With no usable price the chain form is opened, an error-coloured progress
                    // bar and message are shown and the method stops, leaving the grid empty.
                    OpenChainForm();
                    superGrid.PrimaryGrid.NoRowsText = ChainResources.GetChainString14();
                    progressBar.ColorTable = eProgressBarItemColor.Error;
                    planner.MessageLabel.Text = string.Empty;
                    statusLabel2.Text = ChainResources.GetChainString14();
                    contentPanel.Visible = true;
                    return;
                }

                // A price from historical bars is usable, so the chain form is closed and a status
                // message is shown while the grid builds.
                CloseChainForm();
                statusLabel2.Text = ChainResources.GetChainString07();
                contentPanel.Visible = true;
            }

            // The underlying field is only updated once a price is known; earlier returns keep the
            // previous one.
            underlying = u;
            int expiriesAdded = 0;
            List<GridRow> RowsCenters = new List<GridRow>();
            ChainStrikesOrder strikesOrder = ChainStrikesOrder.Ascending;
            try
            {
                // Any exception while reading the strike order setting falls back to Ascending.
                strikesOrder = (ChainStrikesOrder)beeSettings.Iceberg.Chain.StrikeOrder;
            }
            catch
            {
                strikesOrder = ChainStrikesOrder.Ascending;
            }

            bool placeholderAdded = false;
            try
            {
                // The header row gets one empty cell per grid column so that columnMap indexes are
                // valid on it; only its strike cell is filled, with the planner title shown as a
                // button.
                GridRow headerRow = new GridRow();
                headerRow.Cells.Clear();
                int columnSelectedIdx = 0;
                while (columnSelectedIdx < superGrid.PrimaryGrid.Columns.Count)
                {
                    headerRow.Cells.Add(new GridCell());
                    columnSelectedIdx++;
                }

                superGrid.PrimaryGrid.Rows.Add(headerRow);
                GridCell cellSelected = headerRow.Cells[columnMap[ChainColumns.Strike]];
                if (cellSelected != null)
                {
                    cellSelected.Value = planner.TitleItem.Text;
                    beeSuperGrid.DisplayAsButton(cellSelected);
                }

                // Marks that the grid holds the header row, so the check after the loop can tell a
                // header-only grid from a filled one.
                placeholderAdded = true;
                int columnsConfig = ConfigureColumns();

                try
                {
                    try
                    {
                        // BeginDataUpdate batches the row additions, and the finally block below
                        // calls EndDataUpdate even when building a row throws.
                        superGrid.PrimaryGrid.BeginDataUpdate();

                        foreach (OptionChainTradingClassExpirySelection TradingClassExpirySelection in cUnderlyingExpires)
                        {
                            if (TradingClassExpirySelection == null)
                            {
                                continue;
                            }

                            // Expiries with open positions remain always visible
                            bool openPositionsExpiry = (strategy.OptionsWithOpenPositionsExpiries != null) && strategy.OptionsWithOpenPositionsExpiries.Contains(TradingClassExpirySelection);
                            // Without an open position, an expiry is shown only if the planner
                            // selection contains it. With no planner selection, expiries are shown
                            // until expiriesAdded reaches atmStrikeIndex. Since open-position
                            // expiries also raise expiriesAdded, they use up that limit too.
                            if (!openPositionsExpiry)
                            {
                                if (planner.Expiries != null)
                                {
                                    if (!planner.Expiries.Contains(TradingClassExpirySelection))
                                    {
                                        continue;
                                    }
                                }
                                else if (expiriesAdded >= atmStrikeIndex)
                                {
                                    continue;
                                }
                            }

                            // The ATM strike of this expiry comes from the underlying's net price
                            // at the analysis date for its trading class and expiry, and it drives
                            // both the header text and the nearest-strike choice.
                            double atmStrike = underlying.GetNetPrice(now, TradingClassExpirySelection.TradingClass, TradingClassExpirySelection.Expiry, price);
                            int priceDecimals = underlying.PriceDecimalDigits;
                            expiriesAdded++;

                            GridRow TradingClassExpiriesCurrent = new GridRow();
                            TradingClassExpiriesCurrent.Cells.Clear();
                            int columnIdx = 0;
                            while (columnIdx < superGrid.PrimaryGrid.Columns.Count)
                            {
                                GridColumn column = superGrid.PrimaryGrid.Columns[columnIdx];
                                if (column != null)
                                {
                                    GenericColumnTag columnTag = column.Tag as GenericColumnTag;
                                    if (columnTag != null)
                                    {
                                        GridCell cell = new GridCell();
                                        ChainColumns columnId = (ChainColumns)columnTag.columnID;
                                        // Call and put price cells of the expiry row use a label
                                        // editor with an empty value, so no number is shown at
                                        // expiry level.
                                        if ((columnId == ChainColumns.CallPrice) || (columnId == ChainColumns.PutPrice))
                                        {
                                            cell.EditorType = typeof(GridLabelXEditControl);
                                            cell.RenderType = typeof(GridLabelXEditControl);
                                            cell.Value = string.Empty;
                                        }

                                        TradingClassExpiriesCurrent.Cells.Add(cell);
                                    }
                                }

                                columnIdx++;
                            }

                            TradingClassExpiriesCurrent.Tag = TradingClassExpirySelection;
                            // When expirySelections is null every expiry row is expanded at the
                            // end; otherwise only rows whose selection is in that list are.
                            if ((expirySelections == null) || expirySelections.Contains(TradingClassExpirySelection))
                            {
                                RowsCenters.Add(TradingClassExpiriesCurrent);
                            }

                            TradingClassExpiriesCurrent.RowHeight = 32;
                            cellSelected = TradingClassExpiriesCurrent.Cells[columnMap[ChainColumns.Strike]];
                            // The strike cell holds expiry and ATM strike text, so wrapping is
                            // enabled in every cell style state to keep the text inside the 32
                            // pixel row height.
                            cellSelected.CellStyles.Default.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.Empty.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.MouseOver.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.NotSelectable.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.ReadOnly.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.ReadOnlyMouseOver.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.ReadOnlySelected.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.ReadOnlySelectedMouseOver.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.Selected.AllowWrap = Tbool.True;
                            cellSelected.CellStyles.SelectedMouseOver.AllowWrap = Tbool.True;

                            string strikeText;
                            if (underlying.Symbol != null)
                            {
                                strikeText = underlying.Symbol.GetPriceString(atmStrike);
                            }
                            else
                            {
                                // Without a symbol the strike is formatted with a format string
                                // built from a resource text and the underlying's decimal digit
                                // count, using invariant culture.
                                strikeText = atmStrike.ToString(CtlSimpleChain.ReadResourceString(null, 1, 193703350) + priceDecimals.ToString(), CultureInfo.InvariantCulture);
                            }

                            cellSelected.Value = string.Format(frmQuickComparison.DecodeString(null, 16, 5, 1264984517), TradingClassExpirySelection, strikeText);
                            StyleExpiryCell(cellSelected, TradingClassExpirySelection.TradingClass);
                            superGrid.PrimaryGrid.Rows.Add(TradingClassExpiriesCurrent);

                            List<double> strikes = chain.GetStrikes(TradingClassExpirySelection.TradingClass, TradingClassExpirySelection.Expiry);

                            // Strikes nearest to the forward price of this expiry
                            List<double> LimitedStrikes = null;
                            // A fixed strikePrices list, when set, replaces the nearest-strike
                            // choice for every expiry.
                            if (strikePrices != null)
                            {
                                LimitedStrikes = strikePrices;
                            }
                            else
                            {
                                LimitedStrikes = new List<double>();
                                LimitedStrikes.AddRange(strikes);
                                // Example: strikes 90, 95, 100, 105, 110 with atmStrike 101 and
                                // numStrikes 3 sort by distance as 100 (1), 105 (4), 95 (6), 90
                                // (11), 110 (9), and the first three, 100, 105 and 95, are kept.
                                LimitedStrikes = LimitedStrikes.OrderBy(item => Math.Abs(item - atmStrike)).ToList();
                                if (LimitedStrikes.Count > numStrikes)
                                {
                                    LimitedStrikes = LimitedStrikes.Take(numStrikes).ToList();
                                }
                            }

                            // Strikes of the strategy options stay visible
                            if (strategy.Options != null)
                            {
                                DateTime expiryDate = TradingClassExpirySelection.Expiry.Date;
                                // Strategy options match on trading class and on expiry calendar
                                // date only, ignoring time of day. Continuing the example, a
                                // strategy option at 110 adds 110 to the kept strikes.
                                List<Option> WhatIfOptions = strategy.Options.Where(target => (target.TradingClass == TradingClassExpirySelection.TradingClass) && (target.ExpiryDate.Date == expiryDate)).ToList();
                                if (WhatIfOptions != null)
                                {
                                    foreach (Option op in WhatIfOptions)
                                    {
                                        if (op == null)
                                        {
                                            continue;
                                        }

                                        if (!LimitedStrikes.Contains(op.Strike))
                                        {
                                            LimitedStrikes.Add(op.Strike);
                                        }
                                    }
                                }
                            }

                            // The full strike list, not LimitedStrikes, sets the row order, so the
                            // example above yields rows 95, 100, 105, 110 in ascending order, or
                            // reversed when Descending is set.
                            if (strikesOrder == ChainStrikesOrder.Descending)
                            {
                                strikes.Reverse();
                            }

                            foreach (double strike in strikes)
                            {
                                if (!LimitedStrikes.Contains(strike))
                                {
                                    continue;
                                }

                                OptionChainElement ChainElementCALL = null;
                                OptionChainElement ChainElementPUT = null;
                                chain.GetElements(TradingClassExpirySelection.TradingClass, TradingClassExpirySelection.Expiry, strike, out ChainElementCALL, out ChainElementPUT);

                                // A strike is shown only when both the call and the put element
                                // exist, and only when the strategy can create an option for each.
                                if (ChainElementCALL == null)
                                {
                                    continue;
                                }

                                if (ChainElementPUT == null)
                                {
                                    continue;
                                }

                                Option OPTIONCALL = strategy.CreateOption(underlying, ChainElementCALL, false, true);
                                Option OPTIONPUT = strategy.CreateOption(underlying, ChainElementPUT, false, true);

                                if (OPTIONCALL == null)
                                {
                                    continue;
                                }

                                if (OPTIONPUT == null)
                                {
                                    continue;
                                }

                                // Legs that are connected but hidden have their real-time feed
                                // stopped, so only displayed legs keep receiving data.
                                if (OPTIONCALL.Connected && OPTIONCALL.Hidden)
                                {
                                    OPTIONCALL.StopRealTime(true);
                                }

                                if (OPTIONPUT.Connected && OPTIONPUT.Hidden)
                                {
                                    OPTIONPUT.StopRealTime(true);
                                }

                                // planner.ElementsById is keyed by leg Id, and Dictionary.Add throws on a
                                // duplicate key. A leg whose Id is already present gets new Guids
                                // until the key is free.
                                while (planner.ElementsById.ContainsKey(OPTIONCALL.ID))
                                {
                                    OPTIONCALL.ID = Guid.NewGuid();
                                }

                                while (planner.ElementsById.ContainsKey(OPTIONPUT.ID))
                                {
                                    OPTIONPUT.ID = Guid.NewGuid();
                                }

                                planner.ElementsById.Add(OPTIONCALL.ID, ChainElementCALL);
                                planner.ElementsById.Add(OPTIONPUT.ID, ChainElementPUT);

                                // Options are calculated right away only outside what-if mode.
                                if (!WhatIf)
                                {
                                    OPTIONCALL.Calculate();
                                    OPTIONPUT.Calculate();
                                }

                                // ChainOptions may be null, in which case the legs are only
                                // registered in ElementsById.
                                planner.ChainOptions?.Add(OPTIONCALL);
                                planner.ChainOptions?.Add(OPTIONPUT);

                                if ((ChainElementCALL.Symbol != null) && (OPTIONCALL.TheoreticalQuote != null))
                                {
                                    ChainElementCALL.Symbol.GetMinTick(OPTIONCALL.TheoreticalQuote.Price);
                                }

                                if ((ChainElementPUT.Symbol != null) && (OPTIONPUT.TheoreticalQuote != null))
                                {
                                    ChainElementPUT.Symbol.GetMinTick(OPTIONPUT.TheoreticalQuote.Price);
                                }

                                GridRow RowInsert = new GridRow();
                                // CreateRowCells builds the cells from the grid's columns so that
                                // columnMap indexes line up with this row's cells.
                                GenericColumnTag.CreateRowCells(RowInsert, superGrid.PrimaryGrid);
                                SetRowHighlight(RowInsert, false, true, true);

                                // The row Tag keeps the call and put pair, with the call first,
                                // for later handlers of this row.
                                RowInsert.Tag = new Tuple<Option, Option>(OPTIONCALL, OPTIONPUT);
                                TradingClassExpiriesCurrent.Rows.Add(RowInsert);

                                RowInsert.Cells[columnMap[ChainColumns.CallBuy]].Value = ctlQuickComparison.DecodeString(966056602, null, 2);
                                RowInsert.Cells[columnMap[ChainColumns.CallSell]].Value = WhatIfSettings.DecodeString(13L, 1052198172, 5);
                                if (planner.bWhatIf)
                                {
                                    RowInsert.Cells[columnMap[ChainColumns.CallWhatIf]].Value = FrmMissingUnderlyingPrice.DecodeString(null, 215176593, 3);
                                }

                                // Delta, volatility and price cells start at zero and are then
                                // filled by FillComparisonRow.
                                RowInsert.Cells[columnMap[ChainColumns.CALL_DELTA]].Value = 0;
                                RowInsert.Cells[columnMap[ChainColumns.CALL_VOLATILITY]].Value = 0;
                                RowInsert.Cells[columnMap[ChainColumns.CallPrice]].Value = 0;

                                // Strike Price
                                RowInsert.Cells[columnMap[ChainColumns.Strike]].Value = (ChainElementCALL.Symbol != null) ? ChainElementCALL.Symbol.GetPriceString(strike, int.MinValue, true) : strike.ToString(CultureInfo.InvariantCulture);
                                // The strike cell keeps the raw strike as a double in its Tag,
                                // while its Value is only the formatted text.
                                RowInsert.Cells[columnMap[ChainColumns.Strike]].Tag = strike;

                                RowInsert.Cells[columnMap[ChainColumns.PutPrice]].Value = 0;
                                RowInsert.Cells[columnMap[ChainColumns.PUT_VOLATILITY]].Value = 0;
                                RowInsert.Cells[columnMap[ChainColumns.PUT_DELTA]].Value = 0;

                                // What-if cells get a value and a button only when the planner is
                                // in what-if mode, for both call and put.
                                if (planner.bWhatIf)
                                {
                                    RowInsert.Cells[columnMap[ChainColumns.PutWhatIf]].Value = FrmMissingUnderlyingPrice.DecodeString(null, 215176592, 2);
                                }

                                RowInsert.Cells[columnMap[ChainColumns.PutSell]].Value = WhatIfSettings.DecodeString(7L, 1052198168, 1);
                                RowInsert.Cells[columnMap[ChainColumns.PutBuy]].Value = ctlQuickComparison.DecodeString(966056601, null, 1);

                                // Icons depend on the theme brightness
                                MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
                                // A canvas luminance above 127 counts as a light theme and picks
                                // one pair of info icons; 127 or below picks the other pair.
                                if (calneVo.Extensions.Luminance(colorParameters.CanvasColor) > 127)
                                {
                                    RowInsert.Cells[columnMap[ChainColumns.CallInfo]].Value = frmQuickComparison.DecodeString(null, 9, 7, 1264985775);
                                    RowInsert.Cells[columnMap[ChainColumns.PutInfo]].Value = frmQuickComparison.DecodeString(null, 16, 1, 1264985769);
                                }
                                else
                                {
                                    RowInsert.Cells[columnMap[ChainColumns.CallInfo]].Value = ChainResources.DecodeString(null, 1182286525, null, 0);
                                    RowInsert.Cells[columnMap[ChainColumns.PutInfo]].Value = ChainResources.DecodeString(null, 1182286517, null, 8);
                                }

                                // The row's price columns are filled from the call and put legs,
                                // the expiry's ATM strike and the column configuration taken from
                                // ConfigureColumns above.
                                FillComparisonRow(RowInsert, OPTIONCALL, OPTIONPUT, atmStrike, false, columnsConfig, 0d, 0d);

                                beeSuperGrid.DisplayAsButton(RowInsert.Cells[columnMap[ChainColumns.CallBuy]]);
                                beeSuperGrid.DisplayAsButton(RowInsert.Cells[columnMap[ChainColumns.CallSell]]);

                                if (planner.bWhatIf)
                                {
                                    beeSuperGrid.DisplayAsButton(RowInsert.Cells[columnMap[ChainColumns.CallWhatIf]]);
                                }

                                beeSuperGrid.DisplayAsButton(RowInsert.Cells[columnMap[ChainColumns.PutBuy]]);
                                beeSuperGrid.DisplayAsButton(RowInsert.Cells[columnMap[ChainColumns.PutSell]]);

                                if (planner.bWhatIf)
                                {
                                    beeSuperGrid.DisplayAsButton(RowInsert.Cells[columnMap[ChainColumns.PutWhatIf]]);
                                }

                                // The strike cell gets the strike colours for both the normal and
                                // the selected state.
                                SetCellTextColors(RowInsert.Cells[columnMap[ChainColumns.Strike]], ColorStrikeBack, ColorStrikeSelectedBack);
                            }
                        }

                        // Expansion happens after all child rows are added, so expanded rows
                        // already show their strikes.
                        foreach (GridRow tr in RowsCenters)
                        {
                            tr.Expanded = true;
                        }

                        // If no expiry row was added, only the header remains, and it is removed
                        // so the grid shows its no-rows text instead.
                        if (placeholderAdded && (superGrid.PrimaryGrid.Rows.Count == 1))
                        {
                            superGrid.PrimaryGrid.Rows.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors while building rows are logged, and the rows added before the
                        // error stay in the grid.
                        Logger.Iceberg.Error(ex);
                    }
                }
                finally
                {
                    superGrid.PrimaryGrid.EndDataUpdate();
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // The content panel is hidden on both success and failure once building ends.
                contentPanel.Visible = false;
            }

            // After clearing, a non-null empty expirySelections means a later rebuild expands no
            // expiry rows unless the list is filled again first.
            expirySelections?.Clear();

            superGrid.PrimaryGrid.NoRowsText = ChainResources.GetChainString12();
            OnGridGroupChanged(null, null);
            // Real-time data for the strategy legs starts only after every row and every
            // planner.ElementsById entry exists.
            StartRealTimeStrategyLegs();
            INT_AutoSize();
            // When a reset timer exists, it is restarted with 5000 ms as both due time and period.
            planner.ResetTimer?.Change(5000, 5000);
        }
    }
}
