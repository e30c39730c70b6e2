/*
 * Rebuilds the option-chain grid from scratch. A reentrancy guard comes first, then checks for an
 * underlying, its option chain and a further condition on the underlying. It prices every trading
 * class and expiry in parallel through a shared ChainPricingContext. It then adds one expanded
 * group row per visible expiry and, under it, one row for each strike whose call and put both have
 * priced entries. The context carries the owner and underlying used by both the pricing pass and
 * the strike ordering, and RedrawFlags supplies the redraw guard, expiry filter, selected strikes
 * and column widths.
 */
using System.Linq;

namespace IxroLio.UI.Controls
{
    public partial class ctlChainPreview : AbstractPartControl
    {
        protected override void INT_FullRedraw()
        {
            // The context is built before the guard, but its Underlying must be set before
            // Parallel.ForEach and the strike ordering both read it.
            ChainPricingContext context = new ChainPricingContext();
            context.Owner = this;

            // IsRedrawing is set inside the try and cleared only in its finally, so a nested or
            // overlapping call returns here without touching the grid.
            if (RedrawFlags.IsRedrawing)
            {
                return;
            }

            object info = null;
            int rowCount = 0;
            DevComponents.DotNetBar.SuperGrid.GridRow rowsContainer;
            DevComponents.DotNetBar.SuperGrid.GridRow strikeRow;
            DevComponents.DotNetBar.SuperGrid.GridCell expiryCell;
            System.Collections.Generic.List<double> strikes;
            System.Collections.Generic.List<galdaLio.Options.Option> optionsForExpiry;
            int iCol;

            // The call and put found in the chain for the current strike
            DataFeed.OptionChainElement optionForStrikeCall = null;
            DataFeed.OptionChainElement optionForStrikePut = null;

            ChainEntry callEntry;
            ChainEntry putEntry;

            try
            {
                // Once this flag is set, every exit below, including the early returns and a
                // caught exception, passes through the finally that clears it and ends the data
                // update.
                RedrawFlags.IsRedrawing = true;

                superGrid.PrimaryGrid.BeginDataUpdate();
                // All rows are dropped before any check, so each bail-out below leaves an empty
                // grid.
                superGrid.PrimaryGrid.Rows.Clear();

                // Use the control's underlying, or else the strategy's one
                context.Underlying = underlying;
                if (context.Underlying == null && strategy != null)
                {
                    context.Underlying = strategy.Underlying;
                }

                // Each of these three bail-outs puts its own text into NoRowsText and sets
                // m_fullRedrawRequired before returning.
                if (context.Underlying == null)
                {
                    superGrid.PrimaryGrid.NoRowsText = App.OptionInfo.Accumulator.ႷႳ(2, 3, 1586392829);
                    m_fullRedrawRequired = true;
                    return;
                }

                if (context.Underlying.OptionChain == null)
                {
                    superGrid.PrimaryGrid.NoRowsText = IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 3, typeof(CtlFuturesTermStructure.ႠႰႼႷ), 452559904);
                    m_fullRedrawRequired = true;
                    return;
                }

                // A false result from this call stops the redraw in the same way as a missing
                // underlying or chain.
                if (!IxroLio.UI.Forms.Securities.frmSetSettlement.ႰႨ<galdaLio.Underlyings.Underlying>(context.Underlying, 457, 'Ǒ'))
                {
                    superGrid.PrimaryGrid.NoRowsText = IxroLio.UI.Resources.frmSelectOptions.Ⴅ(null, 5, typeof(App.OptionInfo.AxisHelpers), 452560375);
                    m_fullRedrawRequired = true;
                    return;
                }

                // Get the trading classes and expiries of the option chain
                rowCount = 0;
                info = context.Underlying.OptionChain.GetTradingClassesAndExpiries();

                // Unlike the checks above, a result of another type or an empty list returns
                // without NoRowsText or m_fullRedrawRequired being set.
                if (!(info is System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection>))
                {
                    return;
                }

                System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection> expiries = (System.Collections.Generic.List<DataFeed.OptionChainTradingClassExpirySelection>)info;

                if (expiries.Count < 1)
                {
                    return;
                }

                lastUpdated = App.OptionInfo.StrategyContexts.ႷႰ<galdaLio.Strategies.StrategyContext>(strategy, 254, '«');
                underlyingValue = IxroLio.UI.Resources.ctlStrategyHistoricalGreeksComposition.ႰႳ<galdaLio.Security>(context.Underlying, 238, 138);

                // Price the whole chain in parallel before the rows are built
                ResetChainEntries();
                System.Threading.Tasks.Parallel.ForEach(expiries, context.PriceChain);

                foreach (DataFeed.OptionChainTradingClassExpirySelection eachExpiryEntry in expiries)
                {
                    ExpiryMatcher matcher = new ExpiryMatcher();
                    matcher.Expiry = eachExpiryEntry;

                    if (matcher.Expiry == null)
                    {
                        continue;
                    }

                    // Expiries used by the strategy are always shown, the others only
                    // when they pass the expiry filter or, without a filter, the row limit
                    if (strategy == null || strategy.Expiries == null || !strategy.Expiries.Contains(matcher.Expiry))
                    {
                        // A non-null OpenPositions set replaces the row limit entirely:
                        // non-strategy expiries not in it are skipped however few rows exist.
                        if (RedrawFlags.OpenPositions != null)
                        {
                            if (!RedrawFlags.OpenPositions.Contains(matcher.Expiry))
                            {
                                continue;
                            }
                        }
                        else if (rowCount >= maxExpiryRows)
                        {
                            continue;
                        }
                    }

                    rowCount++;

                    // Create the expiry row
                    rowsContainer = new DevComponents.DotNetBar.SuperGrid.GridRow();
                    rowsContainer.Cells.Clear();

                    // One empty cell per grid column keeps every columnsByKey index valid on this
                    // row.
                    for (iCol = 0; iCol < superGrid.PrimaryGrid.Columns.Count; iCol++)
                    {
                        rowsContainer.Cells.Add(new DevComponents.DotNetBar.SuperGrid.GridCell());
                    }

                    // The group row's Tag holds the expiry selection, while its Quantity cell
                    // shows the expiry's text.
                    rowsContainer.Tag = matcher.Expiry;

                    expiryCell = rowsContainer.Cells[columnsByKey[ChainColumn.Quantity]];
                    expiryCell.Value = matcher.Expiry.ToString();
                    ApplyStyleColors(expiryCell, foreColor, backColor, accentColor, RedrawFlags.ColumnWidths);

                    rowsContainer.Expanded = true;
                    superGrid.PrimaryGrid.Rows.Add(rowsContainer);

                    // Use the strikes chosen by the user, or else those nearest the money
                    if (RedrawFlags.SelectedStrikes != null)
                    {
                        // ToList gives a new list, so the strategy strikes added below do not
                        // change the user's selection.
                        strikes = RedrawFlags.SelectedStrikes.ToList();
                    }
                    else
                    {
                        strikes = context.Underlying.OptionChain.GetStrikes(matcher.Expiry.Expiry, matcher.Expiry.TradingClass);
                        // Strikes are ranked ascending by the context's AbsoluteStrikeDistance
                        // key, cut to maxStrikesPerExpiry, then sorted by value for display. If
                        // the key ranks 100, 105 and 95 lowest and the limit is 3, the rows read
                        // 95, 100, 105.
                        strikes = strikes.OrderBy(context.AbsoluteStrikeDistance).ToList();

                        if (strikes.Count > maxStrikesPerExpiry)
                        {
                            strikes = strikes.Take(maxStrikesPerExpiry).ToList();
                        }

                        strikes.Sort();
                    }

                    // Add the strikes of the strategy's options for this expiry
                    if (strategy != null && strategy.Options != null)
                    {
                        // Strikes of matching strategy options are appended after the sort, with
                        // duplicates skipped, so any strike not already present appears at the end
                        // of the expiry rather than in order.
                        optionsForExpiry = strategy.Options.Where(matcher.MatchesExpiry).ToList();

                        foreach (galdaLio.Options.Option eachOption in optionsForExpiry)
                        {
                            if (eachOption is galdaLio.Options.Option)
                            {
                                if (strikes.Contains(eachOption.Strike) == false)
                                {
                                    strikes.Add(eachOption.Strike);
                                }
                            }
                        }
                    }

                    // Add a row for each strike that has both a priced call and a priced put
                    foreach (double strike in strikes)
                    {
                        // The call and put elements are passed by ref. A strike gets a row only
                        // when both end up non-null and both have an entry from the pricing pass.
                        IxroLio.UI.Controls.Parts.ctlStrategyPropertiesHorizontal.ႠႤ<string, DataFeed.OptionChain>(
                            context.Underlying.OptionChain,
                            matcher.Expiry.Expiry,
                            matcher.Expiry.TradingClass,
                            strike,
                            ref optionForStrikeCall, ref optionForStrikePut,
                            14,
                            48);

                        if (optionForStrikeCall == null || optionForStrikePut == null)
                        {
                            continue;
                        }

                        chainEntries.TryGetValue(optionForStrikeCall, out callEntry);
                        chainEntries.TryGetValue(optionForStrikePut, out putEntry);

                        if (callEntry == null || putEntry == null)
                        {
                            continue;
                        }

                        strikeRow = new DevComponents.DotNetBar.SuperGrid.GridRow();
                        App.OptionInfo.Accumulator.ႷႠ<DevComponents.DotNetBar.SuperGrid.GridPanel, DevComponents.DotNetBar.SuperGrid.GridRow>(strikeRow, superGrid.PrimaryGrid, 853, 889);

                        RefreshRow(strikeRow, false, true, true);
                        // The row's Tag pairs the priced call and put entries that later code
                        // reads back from the row.
                        strikeRow.Tag = new ChainGridElement() { Call = callEntry, Put = putEntry };
                        rowsContainer.Rows.Add(strikeRow);

                        // Set the strike price for this row
                        strikeRow.Cells[columnsByKey[ChainColumn.Quantity]].Value = strike.ToString((System.IFormatProvider)IxroLio.UI.Properties.Resources.Ⴜ(749, 'ʯ'));
                        strikeRow.Cells[columnsByKey[ChainColumn.Quantity]].Tag = strike;

                        // Mark the call and the put that are already held
                        if (positionElements.Contains(optionForStrikeCall))
                        {
                            strikeRow.Cells[columnsByKey[ChainColumn.Caption]].Value = App.OptionInfo.ChainLookup.ႠႣ(1936993513, 4L, 5);
                        }
                        else
                        {
                            strikeRow.Cells[columnsByKey[ChainColumn.Caption]].Value = App.OptionInfo.ChainLookup.ႠႣ(1936993499, 15L, 0);
                        }

                        if (positionElements.Contains(optionForStrikePut))
                        {
                            strikeRow.Cells[columnsByKey[ChainColumn.Price]].Value = App.OptionInfo.ChainLookup.ႠႣ(1936993517, 12L, 1);
                        }
                        else
                        {
                            strikeRow.Cells[columnsByKey[ChainColumn.Price]].Value = App.OptionInfo.ChainLookup.ႠႣ(1936993502, 1L, 5);
                        }

                        // UpdateChainRow runs after the Tag and position texts are set, and the
                        // Quantity cell is styled last.
                        UpdateChainRow(strikeRow, context.Underlying);
                        ApplyStyleColors(strikeRow.Cells[columnsByKey[ChainColumn.Quantity]], foreColor, backColor, accentColor, RedrawFlags.ColumnWidths);
                    }
                }

                // NoRowsText and m_autoSize are updated only when the whole build finishes without
                // an early return or exception.
                superGrid.PrimaryGrid.NoRowsText = App.OptionInfo.ChainLookup.ႠႷ(7, 13L, typeof(ctlStrategyGreeksChart.OrderKeyCache), 1348390320);
                m_autoSize = true;
            }
            catch (System.Exception ex)
            {
                // An exception is logged and swallowed, leaving whatever rows were added before it
                // in the grid.
                zalneBex.Logger.Iceberg.Error(ex as System.Exception);
            }
            finally
            {
                // Pairs with BeginDataUpdate above, so the grid leaves update mode on success,
                // early return or error.
                superGrid.PrimaryGrid.EndDataUpdate();

                RedrawFlags.IsRedrawing = false;
            }
        }
    }
}
