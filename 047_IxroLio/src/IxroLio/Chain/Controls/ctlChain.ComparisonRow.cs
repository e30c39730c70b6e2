/*
 * Fills one grid row in which a call and a put at the same strike sit side by side. The method
 * first settles the currency text for each side, the theoretical quote for each option and the
 * strategy leg that matches each option. It then walks the primary grid's columns and writes each
 * usable cell according to the ChainColumns id in the column's tag. Call cases read from call,
 * callLeg and callQuote, and put cases read from their put counterparts. Once the loop ends, the
 * row is passed to HighlightRowPrices along with the strikes and the two held quantities.
 */
using System;
using System.Drawing;

using DevComponents.DotNetBar.SuperGrid;

using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeUI;
using DataFeed;
using IxroLio.Chain.Forms;


namespace IxroLio.Chain.Controls
{
    using IxroLio.UI;
    public partial class ctlChain : AbstractPartControl
    {

        /// <summary>
        /// strike is only used for the final HighlightRowPrices call, and callMaxVolume and
        /// putMaxVolume only reach the daily-volume cells. atTheMoney is not read in this method.
        /// </summary>
        private void FillComparisonRow(GridRow row, Option call, Option put, double strike, bool atTheMoney, int rowHeight, double callMaxVolume, double putMaxVolume)
        {
            // The exchange settings and the leg lookups below both read from strategy, so without
            // one the method returns before it touches the row.
            if (null == strategy)
            {
                return;
            }

            // Many cases below dereference call or put directly, so a missing option stops the
            // whole row and not just one side of it.
            if (null == row || null == call || null == put)
            {
                return;
            }

            // The row height changes only for a positive value. Zero or a negative value keeps the
            // row's current height.
            if (rowHeight > 0)
            {
                ctlQuickComparison.SetRowHeight<GridRow>(row, rowHeight, '\u036F', 801);
            }

            // Both quantities stay 0 unless a matching leg is found below. That 0 is what the
            // CALL_QTY and PUT_QTY cells show and what HighlightRowPrices receives for a side with
            // no leg.
            double callQuantity = 0d;
            double putQuantity = 0d;

            // Each side starts with its own security's currency text. The two texts can differ,
            // and the loop applies them to different column sets.
            string callCurrency = frmQuickComparison.GetCurrencyText<galdaLio.Security>(call, 193, 145);
            string putCurrency = frmQuickComparison.GetCurrencyText<galdaLio.Security>(put, 428, 508);

            // When the strategy has exchange info and its mode is anything other than NONE, both
            // sides are replaced by the one symbol from that info, so call and put columns show
            // the same currency. The exchange info is read again for each use and is not kept in a
            // local.
            if (null != IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExchangeInfo<StrategyContext>(strategy, 294, 'ċ')
                && IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExchangeMode<StrategyMonetaryExchangeInfo>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExchangeInfo<StrategyContext>(strategy, 59, '\u0016'), 'ɚ', 600) != StrategyMonetaryExchangeMode.NONE)
            {
                string exchangeSymbol = IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadCurrencySymbol<StrategyMonetaryExchangeInfo>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExchangeInfo<StrategyContext>(strategy, 860, 'ͱ'), 850, 837);
                putCurrency = exchangeSymbol;
                callCurrency = exchangeSymbol;
            }

            // These quotes are the fallback source for the Greek columns and are also passed to
            // SetTheoreticalCell and FormatPriceCellValue. Either one may be null, and the Greek
            // cases check for that before using it.
            TheoreticalQuotation callQuote = ctlQuickComparison.GetTheoreticalQuote<Option>(call, 523, 554);
            TheoreticalQuotation putQuote = ctlQuickComparison.GetTheoreticalQuote<Option>(put, 157, 188);

            // Looks up the strategy's option that matches the call by trading class, series,
            // strike and expiry. The null-conditional on the contract passes a null trading class,
            // and does not throw, when the call has no contract. A null result means there is no
            // call leg, which changes what the leg-dependent columns show.
            Option callLeg = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.FindOptionSeries<StrategyContext, Underlying, string>(strategy, underlying, frmQuickComparison.GetContract<galdaLio.Security>(call, 'Ϲ', 929)?.TradingClass, frmQuickComparison.GetOptionSeries<Option>(call, 1013, 'Ψ'), ctlWhatIfPlanner.GetOptionStrike<Option>(call, 364, 357), IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<galdaLio.Security>(call, 'Ś', 'Ŏ'), 965, 'θ');
            // Same lookup for the put side, built from the put's own contract, series, strike and
            // expiry.
            Option putLeg = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.FindOptionSeries<StrategyContext, Underlying, string>(strategy, underlying, frmQuickComparison.GetContract<galdaLio.Security>(put, '\u0364', 828)?.TradingClass, frmQuickComparison.GetOptionSeries<Option>(put, 437, 'Ǩ'), ctlWhatIfPlanner.GetOptionStrike<Option>(put, 810, 803), IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadExpiryDate<galdaLio.Security>(put, 'ȏ', 'ț'), 897, 'ϼ');

            // The quantity comes from the leg's trade list. Only a found leg contributes, so a
            // call side with no leg keeps 0.
            if (null != callLeg)
            {
                callQuantity = OptionChainGrid.OptionChainGridControl.GetQuantity<galdaLio.Trades.TradeList>(OptionChainGrid.OptionChainGridControl.GetTrades<galdaLio.Security>(callLeg, 234, 228), 558, 'Ȕ');
            }

            if (null != putLeg)
            {
                // Same as the call side: with no put leg, putQuantity stays 0.
                putQuantity = OptionChainGrid.OptionChainGridControl.GetQuantity<galdaLio.Trades.TradeList>(OptionChainGrid.OptionChainGridControl.GetTrades<galdaLio.Security>(putLeg, 481, 495), 710, '˼');
            }

            // The loop iterates the primary grid's columns rather than the row's cells, so the
            // column tag decides what each cell shows. Each cell is written independently, so
            // column order does not affect the result.
            foreach (GridColumn column in FrmExtendedChain.GetGridColumns<GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(superGrid, 509, 447), 339, 342))
            {
                if (null == column)
                    continue;

                // A column with no tag carries no ChainColumns id, so it is skipped.
                if (null == OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(column, 265, 'ŧ'))
                    continue;

                // Hidden columns are skipped. Their cells keep their earlier values until the row
                // is filled again while the column is visible.
                if (!IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.IsVisible<GridElement>(column, 'Ɇ', 535))
                    continue;

                // Fetches this row's cell for the column. A null result, or a result that is not a
                // GridCell, is skipped.
                GridCell cell = IxroLio.Chain.Resources.ctlWhatIfPlanner.GetCellForColumn<GridColumn, GridCellCollection>(IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetCellCollection<GridRow>(row, 584, 527), column, 840, '\u0312') as GridCell;
                if (null == cell)
                    continue;

                // The cell returned by GetEditorCell is compared by reference and skipped, so it
                // keeps its current value through this fill.
                if (ReferenceEquals(cell, OptionChainGrid.WhatIfPlannerForm.GetEditorCell<SuperGridControl>(superGrid, 'Ȯ', 528)))
                    continue;

                // The tag is read a second time and must be a GenericColumnTag. Other tag types
                // are skipped even though the earlier null check passed.
                GenericColumnTag tag = OptionChainGrid.WhatIfPlannerForm.GetTag<GridElement>(column, 637, 'ȓ') as GenericColumnTag;
                if (null == tag)
                    continue;

                // columnID is cast straight to ChainColumns. An id that matches no case falls
                // through the switch, and the cell keeps its value apart from the currency step
                // below.
                ChainColumns cs = (ChainColumns)tag.columnID;

                // Currency is applied before the switch, so it reaches a CurrencyGridCell whatever
                // its case. If the column is in visibleColumns and the call currency is not blank,
                // the call currency is set. Failing that, a column in hiddenColumns gets the put
                // currency when that text is not blank. Otherwise the symbol is left as it was.
                CurrencyGridCell currencyCell = cell as CurrencyGridCell;
                if (null != currencyCell)
                {
                    if (visibleColumns.Contains(cs) && !OptionChainGrid.WhatIfPlannerForm.IsBlankText<string>(callCurrency, 178, 'ð'))
                    {
                        FrmExtendedChain.SetCurrencySymbol<CurrencyGridCell, string>(currencyCell, callCurrency, 'q', 58);
                    }
                    else if (hiddenColumns.Contains(cs) && !OptionChainGrid.WhatIfPlannerForm.IsBlankText<string>(putCurrency, 664, '˚'))
                    {
                        FrmExtendedChain.SetCurrencySymbol<CurrencyGridCell, string>(currencyCell, putCurrency, 'ʂ', 713);
                    }
                }

                switch (cs)
                {
                    // The status text depends only on whether the call is connected. The two
                    // possible texts come from DecodeString.
                    case ChainColumns.CallConnectionStatus:
                        CtlSimpleChain.SetCellValue<object, GridCell>(cell, FrmExtendedChain.IsSecurityConnected<galdaLio.Security>(call, 882, 876) ? IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286710, null, 1) : IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176599, 5), 538, 578);
                        break;

                    // Sets a color value, not text. One color index is used when the call is
                    // connected and another when it is not.
                    case ChainColumns.CallConnectionColor:
                        CtlSimpleChain.SetCellValue<object, GridCell>(cell, FrmExtendedChain.IsSecurityConnected<galdaLio.Security>(call, 446, 416) ? ctlWhatIfPlanner.GetColorByIndex(246, '¾') : ctlWhatIfPlanner.GetColorByIndex(850, '\u0315'), 404, 460);
                        break;

                    // This case and the plain call cases after it copy a single security value
                    // through SetGridCellValue, with no fallback and no blanking.
                    case ChainColumns.CallContractTimeValue:
                        SetGridCellValue(IxroLio.Chain.Resources.ctlComparison.GetSecurityValue<galdaLio.Security>(call, 'Ͼ', 987), cell);
                        break;

                    case ChainColumns.CallContractDailyTimeValue:
                        SetGridCellValue(ctlQuickComparison.GetSecurityPrice<galdaLio.Security>(call, 'ƹ', 482), cell);
                        break;

                    case ChainColumns.CallBreakEvenPercent:
                        SetGridCellValue(frmQuickComparison.GetOptionValue<Option>(call, '¸', 'Ý'), cell);
                        break;

                    // An empty string replaces the price when there is no leg or when the price is
                    // within double.Epsilon of zero. For example, a leg price of 0 shows a blank
                    // cell, while 1.25 passes the test and is shown as 1.25. The price is read
                    // twice: once for the test and once for the cell.
                    case ChainColumns.CALL_AVERAGE_LOAD_PRICE:
                        if (null == callLeg)
                        {
                            CtlSimpleChain.SetCellValue<object, GridCell>(cell, string.Empty, 940, 1012);
                        }
                        else if (FrmExtendedChain.GetAbsoluteValue(ctlQuickComparison.GetSecurityPrice<galdaLio.Security>(callLeg, 'å', 185), 600, 'ɂ') < double.Epsilon)
                        {
                            CtlSimpleChain.SetCellValue<object, GridCell>(cell, string.Empty, 184, 224);
                        }
                        else
                        {
                            CtlSimpleChain.SetCellValue<object, GridCell>(cell, ctlQuickComparison.GetSecurityPrice<galdaLio.Security>(callLeg, '\0', 92), 118, 46);
                        }
                        break;

                    // Unrealized is written only when a call leg exists. With no leg, the cell
                    // keeps whatever it held before.
                    case ChainColumns.CallUnRealized:
                        if (null != callLeg)
                            SetGridCellValue(WhatIfSettings.GetSecurityDouble<galdaLio.Security>(callLeg, 504, 443), cell);
                        break;

                    case ChainColumns.CallAverageAmount:
                        // The amount is written only when it is strictly positive. Zero or a
                        // negative value leaves the cell untouched instead of clearing it.
                        if (IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadAverageAmount<galdaLio.Security>(call, 959, 'Ω') > double.Epsilon)
                            SetGridCellValue(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadAverageAmount<galdaLio.Security>(call, 533, 'ȃ'), cell);
                        break;

                    case ChainColumns.CallTimeValueStrikeRatio:
                        SetGridCellValue(OptionChainGrid.WhatIfPlannerForm.GetStrikeRatio<Option>(call, 284, 337), cell);
                        break;

                    case ChainColumns.CallAnnualTimeValueStrikeRatio:
                        SetGridCellValue(OptionChainGrid.WhatIfPlannerForm.GetStrikeRatio<Option>(call, 714, 644), cell);
                        break;

                    case ChainColumns.CALL_SPREAD_PERCENT:
                        SetGridCellValue(IxroLio.Chain.Resources.ctlComparison.GetSecurityValue<galdaLio.Security>(call, 'Ň', 353), cell);
                        break;

                    case ChainColumns.CallContractExerciseValue:
                        SetGridCellValue(IxroLio.Chain.Resources.ctlComparison.GetSecurityValue<galdaLio.Security>(call, '\u038B', 940), cell);
                        break;

                    case ChainColumns.CALL_DAILY_VOLUME:
                        {
                            // Only a DailyVolumeCell gets values. The caller's maximum is assigned
                            // first, then the call's daily volume, in the same order as the put
                            // side.
                            DailyVolumeCell dailyCell = cell as DailyVolumeCell;
                            if (null != dailyCell)
                            {
                                frmQuickComparison.SetMaxVolume<DailyVolumeCell>(dailyCell, callMaxVolume, 110, 114);
                                IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.SetDailyVolume<DailyVolumeCell>(dailyCell, WhatIfSettings.GetSecurityDouble<galdaLio.Security>(call, 900, 966), 329, 277);
                            }
                        }
                        break;

                    case ChainColumns.CALL_OPEN_INTEREST:
                        SetGridCellValue(IxroLio.Chain.Resources.ctlComparison.GetSecurityValue<galdaLio.Security>(call, 'ʇ', 687), cell);
                        break;

                    case ChainColumns.CALL_RHO:
                        // Greek columns prefer the security's own value when its absolute value
                        // exceeds double.Epsilon and otherwise fall back to the theoretical quote.
                        // For example, a stored -0.04 has an absolute value of 0.04, so it is
                        // shown. A stored 0 with a quote present shows the quote's value. A stored
                        // 0 with no quote leaves the cell unchanged.
                        if (FrmExtendedChain.GetAbsoluteValue(IxroLio.Chain.Resources.ctlComparison.GetSecurityValue<galdaLio.Security>(call, 'ͺ', 851), 340, 'Ŏ') > double.Epsilon)
                            SetGridCellValue(IxroLio.Chain.Resources.ctlComparison.GetSecurityValue<galdaLio.Security>(call, 'í', 196), cell);
                        else if (null != callQuote)
                            SetGridCellValue(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadRho<TheoreticalQuotation>(callQuote, 'ϻ', 1003), cell);
                        break;

                    case ChainColumns.CALL_VEGA:
                        if (FrmExtendedChain.GetAbsoluteValue(WhatIfSettings.GetSecurityDouble<galdaLio.Security>(call, 601, 541), 310, 'Ĭ') > double.Epsilon)
                            SetGridCellValue(WhatIfSettings.GetSecurityDouble<galdaLio.Security>(call, 731, 671), cell);
                        else if (null != callQuote)
                            SetGridCellValue(OptionChainGrid.WhatIfPlannerForm.GetVega<TheoreticalQuotation>(callQuote, 629, 565), cell);
                        break;

                    case ChainColumns.CALL_THETA:
                        if (FrmExtendedChain.GetAbsoluteValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(call, 572, 611), 286, 'Ą') > double.Epsilon)
                            SetGridCellValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(call, 822, 873), cell);
                        else if (null != callQuote)
                            SetGridCellValue(CtlSimpleChain.ReadGreekValue<TheoreticalQuotation>(callQuote, 778, '\u0336'), cell);
                        break;

                    case ChainColumns.CALL_GAMMA:
                        if (FrmExtendedChain.GetAbsoluteValue(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadAverageAmount<galdaLio.Security>(call, 681, 'ʾ'), 569, 'ȣ') > double.Epsilon)
                            SetGridCellValue(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadAverageAmount<galdaLio.Security>(call, 146, '\u0085'), cell);
                        else if (null != callQuote)
                            SetGridCellValue(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadRho<TheoreticalQuotation>(callQuote, 'ɮ', 639), cell);
                        break;

                    case ChainColumns.CALL_DELTA:
                        if (FrmExtendedChain.GetAbsoluteValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(call, 142, 238), 359, 'Ž') > double.Epsilon)
                            SetGridCellValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(call, 952, 984), cell);
                        else if (null != callQuote)
                            SetGridCellValue(CtlSimpleChain.ReadGreekValue<TheoreticalQuotation>(callQuote, 461, 'ǰ'), cell);
                        break;

                    case ChainColumns.CallTheoretical:
                        // The theoretical cell receives both the option's value and callQuote, and
                        // callQuote may be null here.
                        SetTheoreticalCell(cell, frmQuickComparison.GetOptionValue<Option>(call, 'ȴ', 'ɖ'), callQuote);
                        break;

                    case ChainColumns.CallBidColor:
                        // Bid and ask color columns change the cell's back color, not its value.
                        SetCellBackColor(cell, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadBidColor<galdaLio.Security>(call, '˿', 'ʐ'));
                        break;

                    case ChainColumns.CallAskColor:
                        SetCellBackColor(cell, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadAskColor<galdaLio.Security>(call, 'Ñ', 186));
                        break;

                    case ChainColumns.CALL_BID:
                        // The bid is read by invoking the delegate stored in PropertiesMap, then
                        // handed to FormatPriceCellValue with a flag, the quote and the security's
                        // price decimals. The flag differs by column: CanTradeSecurity for bid,
                        // IsAskTheoretical for ask and IsSecurityExpired for last.
                        FormatPriceCellValue(cell, call.PropertiesMap[galdaLio.Security.Properties.Bid](), FrmExtendedChain.CanTradeSecurity<galdaLio.Security>(call, 970, 983), callQuote, FrmExtendedChain.GetPriceDecimals<galdaLio.Security>(call, 282, 310));
                        break;

                    case ChainColumns.CALL_ASK:
                        FormatPriceCellValue(cell, call.PropertiesMap[galdaLio.Security.Properties.Ask](), OptionChainGrid.WhatIfPlannerForm.IsAskTheoretical<galdaLio.Security>(call, 264, 301), callQuote, FrmExtendedChain.GetPriceDecimals<galdaLio.Security>(call, 516, 552));
                        break;

                    case ChainColumns.CALL_TIMEVALUE:
                        SetGridCellValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(call, 175, 206), cell);
                        break;

                    case ChainColumns.CallIntrinsicValue:
                        SetGridCellValue(IxroLio.Chain.Resources.ctlComparison.GetSecurityValue<galdaLio.Security>(call, 'ζ', 924), cell);
                        break;

                    case ChainColumns.CALL_LAST:
                        FormatPriceCellValue(cell, call.PropertiesMap[galdaLio.Security.Properties.Last](), CtlSimpleChain.IsSecurityExpired<galdaLio.Security>(call, 249, '\u00A0'), callQuote, FrmExtendedChain.GetPriceDecimals<galdaLio.Security>(call, 171, 135));
                        break;

                    case ChainColumns.CALL_QTY:
                        // Shows the quantity found before the loop, which is 0 when there is no
                        // call leg.
                        CtlSimpleChain.SetCellValue<object, GridCell>(cell, callQuantity, 718, 662);
                        break;

                    case ChainColumns.CallLegColor:
                        {
                            // Only a ColorGridCell is filled. The leg color is shown only for a
                            // found leg that IsOptionHidden does not report as hidden. In every
                            // other case the value is set to null, which clears any color left
                            // from an earlier fill.
                            ColorGridCell colorCell = cell as ColorGridCell;
                            if (null != colorCell)
                            {
                                if (null != callLeg && !IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.IsOptionHidden<Option>(callLeg, 269, 279))
                                    CtlSimpleChain.SetCellValue<object, GridCell>(colorCell, OptionChainGrid.PropertyGridCell.GetLegColor<galdaLio.Security>(callLeg, 'Ǳ', 467), 878, 822);
                                else
                                    CtlSimpleChain.SetCellValue<object, GridCell>(colorCell, null, 331, 275);
                            }
                        }
                        break;

                    case ChainColumns.PutLegColor:
                        {
                            // Mirrors the call leg color, using putLeg.
                            ColorGridCell colorCell = cell as ColorGridCell;
                            if (null != colorCell)
                            {
                                if (null != putLeg && !IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.IsOptionHidden<Option>(putLeg, 757, 751))
                                    CtlSimpleChain.SetCellValue<object, GridCell>(colorCell, OptionChainGrid.PropertyGridCell.GetLegColor<galdaLio.Security>(putLeg, 'ɯ', 589), 821, 877);
                                else
                                    CtlSimpleChain.SetCellValue<object, GridCell>(colorCell, null, 201, 145);
                            }
                        }
                        break;

                    case ChainColumns.PUT_QTY:
                        // From here the put cases mirror the call cases, reading put, putLeg and
                        // putQuote.
                        CtlSimpleChain.SetCellValue<object, GridCell>(cell, putQuantity, 787, 843);
                        break;

                    case ChainColumns.PutBidColor:
                        SetCellBackColor(cell, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadBidColor<galdaLio.Security>(put, 'ʀ', '˯'));
                        break;

                    case ChainColumns.PutAskColor:
                        SetCellBackColor(cell, IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadAskColor<galdaLio.Security>(put, 'Y', 50));
                        break;

                    case ChainColumns.PUT_BID:
                        // Same argument pattern as CALL_BID, but built entirely from the put
                        // security and putQuote.
                        FormatPriceCellValue(cell, put.PropertiesMap[galdaLio.Security.Properties.Bid](), FrmExtendedChain.CanTradeSecurity<galdaLio.Security>(put, 691, 686), putQuote, FrmExtendedChain.GetPriceDecimals<galdaLio.Security>(put, 469, 505));
                        break;

                    case ChainColumns.PUT_ASK:
                        FormatPriceCellValue(cell, put.PropertiesMap[galdaLio.Security.Properties.Ask](), OptionChainGrid.WhatIfPlannerForm.IsAskTheoretical<galdaLio.Security>(put, 418, 391), putQuote, FrmExtendedChain.GetPriceDecimals<galdaLio.Security>(put, 617, 581));
                        break;

                    case ChainColumns.PUT_TIMEVALUE:
                        SetGridCellValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(put, 573, 604), cell);
                        break;

                    case ChainColumns.PutIntrinsicValue:
                        SetGridCellValue(IxroLio.Chain.Resources.ctlComparison.GetSecurityValue<galdaLio.Security>(put, 'ɐ', 634), cell);
                        break;

                    case ChainColumns.PUT_LAST:
                        FormatPriceCellValue(cell, put.PropertiesMap[galdaLio.Security.Properties.Last](), CtlSimpleChain.IsSecurityExpired<galdaLio.Security>(put, 643, '˚'), putQuote, FrmExtendedChain.GetPriceDecimals<galdaLio.Security>(put, 548, 520));
                        break;

                    case ChainColumns.PutTheoretical:
                        SetTheoreticalCell(cell, frmQuickComparison.GetOptionValue<Option>(put, 'ϝ', 'ο'), putQuote);
                        break;

                    case ChainColumns.PUT_DELTA:
                        // The same prefer-then-fallback rule as the call Greeks: a nonzero stored
                        // value wins, otherwise putQuote is used if present, otherwise nothing is
                        // written.
                        if (FrmExtendedChain.GetAbsoluteValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(put, 573, 605), 389, 'Ɵ') > double.Epsilon)
                            SetGridCellValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(put, 202, 170), cell);
                        else if (null != putQuote)
                            SetGridCellValue(CtlSimpleChain.ReadGreekValue<TheoreticalQuotation>(putQuote, 385, 'Ƽ'), cell);
                        break;

                    case ChainColumns.PUT_GAMMA:
                        if (FrmExtendedChain.GetAbsoluteValue(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadAverageAmount<galdaLio.Security>(put, 51, '$'), 208, 'Ê') > double.Epsilon)
                            SetGridCellValue(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadAverageAmount<galdaLio.Security>(put, 713, '˞'), cell);
                        else if (null != putQuote)
                            SetGridCellValue(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadRho<TheoreticalQuotation>(putQuote, 'ς', 979), cell);
                        break;

                    case ChainColumns.PUT_THETA:
                        if (FrmExtendedChain.GetAbsoluteValue(ctlQuickComparison.GetSecurityValue<galdaLio.Security>(put, 780, 851), 200, 'Ò') > double.Epsilon)
                            SetGridCellValue(put.Theta, cell);
                        else if (null != putQuote)
                            SetGridCellValue(putQuote.Theta, cell);
                        break;

                    case ChainColumns.PUT_VEGA:
                        // These put Greeks test and write the option's properties directly. For
                        // example, put.Vega of 0 with a quote present shows putQuote.Vega.
                        if (Math.Abs(put.Vega) > double.Epsilon)
                            SetGridCellValue(put.Vega, cell);
                        else if (null != putQuote)
                            SetGridCellValue(putQuote.Vega, cell);
                        break;

                    case ChainColumns.PUT_RHO:
                        if (Math.Abs(put.Rho) > double.Epsilon)
                            SetGridCellValue(put.Rho, cell);
                        else if (null != putQuote)
                            SetGridCellValue(putQuote.Rho, cell);
                        break;

                    case ChainColumns.PUT_OPEN_INTEREST:
                        SetGridCellValue(put.OpenInterest, cell);
                        break;

                    case ChainColumns.PUT_DAILY_VOLUME:
                        {
                            DailyVolumeCell dailyCell = cell as DailyVolumeCell;
                            if (null != dailyCell)
                            {
                                // The caller's putMaxVolume is assigned before the volume, just as
                                // on the call side.
                                dailyCell.MaxVolume = putMaxVolume;
                                dailyCell.Volume = put.DailyVolume;
                            }
                        }
                        break;

                    case ChainColumns.PUT_SPREAD_PERCENT:
                        SetGridCellValue(put.SpreadPercent, cell);
                        break;

                    case ChainColumns.PutContractExerciseValue:
                        SetGridCellValue(put.ContractExerciseValue, cell);
                        break;

                    case ChainColumns.PutTimeValueStrikeRatio:
                        SetGridCellValue(put.TimeValueStrikeRatio, cell);
                        break;

                    case ChainColumns.PutAnnualTimeValueStrikeRatio:
                        SetGridCellValue(put.AnnualTimeValueStrikeRatio, cell);
                        break;

                    case ChainColumns.PutAverageAmount:
                        // As on the call side, only a strictly positive amount is written. Zero or
                        // a negative value leaves the cell as it was.
                        if (put.AverageAmount > double.Epsilon)
                            SetGridCellValue(put.AverageAmount, cell);
                        break;

                    case ChainColumns.PutUnRealized:
                        // With no put leg, the unrealized cell is not written and keeps its
                        // earlier value.
                        if (null != putLeg)
                            SetGridCellValue(putLeg.UnRealized, cell);
                        break;

                    case ChainColumns.PUT_AVERAGE_LOAD_PRICE:
                        // Here cell.Value is written directly, not through SetGridCellValue. An
                        // absent leg, or a price within double.Epsilon of zero, shows an empty
                        // string, so no 0 appears.
                        if (null != putLeg)
                        {
                            if (Math.Abs(putLeg.AverageLoadPrice) < double.Epsilon)
                                cell.Value = string.Empty;
                            else
                                cell.Value = putLeg.AverageLoadPrice;
                        }
                        else
                        {
                            cell.Value = string.Empty;
                        }
                        break;

                    case ChainColumns.PutBreakEvenPercent:
                        SetGridCellValue(put.BreakEvenPercent, cell);
                        break;

                    case ChainColumns.PutContractTimeValue:
                        SetGridCellValue(put.ContractTimeValue, cell);
                        break;

                    case ChainColumns.PutContractDailyTimeValue:
                        SetGridCellValue(put.ContractDailyTimeValue, cell);
                        break;

                    case ChainColumns.PutConnectionColor:
                        // The value is a Color, not text: Lime when the put is connected and Red
                        // otherwise.
                        cell.Value = put.Connected ? Color.Lime : Color.Red;
                        break;

                    case ChainColumns.PutConnectionStatus:
                        // Chooses between two decoded texts depending only on whether the put is
                        // connected.
                        cell.Value = put.Connected ? IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286704, null, 7) : IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176592, 2);
                        break;

                    case ChainColumns.CALL_BID_ASK_VOLUME:
                        {
                            // Bid and ask volumes come from the time-and-sales record for the
                            // call's symbol. When no record exists, the cell keeps its previous
                            // volumes.
                            BidAskVolumeCell bidAskCell = cell as BidAskVolumeCell;
                            if (null != bidAskCell && null != call)
                            {
                                TimeAndSales callTimeAndSales = TimeAndSalesCollection.GetTimeAndSales(call.Symbol);
                                if (null != callTimeAndSales)
                                {
                                    bidAskCell.BidVolume = callTimeAndSales.BidVolume;
                                    bidAskCell.AskVolume = callTimeAndSales.AskVolume;
                                }
                            }
                        }
                        break;

                    case ChainColumns.PUT_BID_ASK_VOLUME:
                        {
                            // Same as the call side, looked up by the put's symbol.
                            BidAskVolumeCell bidAskCell = cell as BidAskVolumeCell;
                            if (null != bidAskCell && null != put)
                            {
                                TimeAndSales putTimeAndSales = TimeAndSalesCollection.GetTimeAndSales(put.Symbol);
                                if (null != putTimeAndSales)
                                {
                                    bidAskCell.BidVolume = putTimeAndSales.BidVolume;
                                    bidAskCell.AskVolume = putTimeAndSales.AskVolume;
                                }
                            }
                        }
                        break;

                    case ChainColumns.CALL_MARKET_PRESSURE:
                        {
                            // Market pressure copies the option's current bid and ask sizes
                            // straight into the cell, with no time-and-sales lookup.
                            MarketPressureCell pressureCell = cell as MarketPressureCell;
                            if (null != pressureCell && null != call)
                            {
                                pressureCell.BidSize = call.BidSize;
                                pressureCell.AskSize = call.AskSize;
                            }
                        }
                        break;

                    case ChainColumns.PUT_MARKET_PRESSURE:
                        {
                            MarketPressureCell pressureCell = cell as MarketPressureCell;
                            if (null != pressureCell && null != put)
                            {
                                pressureCell.BidSize = put.BidSize;
                                pressureCell.AskSize = put.AskSize;
                            }
                        }
                        break;

                    case ChainColumns.CALL_LAST_VOLUME_DIRECTION:
                        {
                            // Takes the last history item from the symbol's time and sales. The
                            // null-conditional yields null when there is no record, and then
                            // nothing is written. Direction comes from the record as a whole,
                            // while price, volume and time come from the item.
                            LastVolumeDirectionCell directionCell = cell as LastVolumeDirectionCell;
                            if (null != directionCell && null != call)
                            {
                                TimeAndSales callTimeAndSales = TimeAndSalesCollection.GetTimeAndSales(call.Symbol);
                                TimeAndSalesItem lastItem = callTimeAndSales?.GetLastHistoryItem();
                                if (null != lastItem)
                                {
                                    directionCell.Price = lastItem.Price;
                                    directionCell.Volume = lastItem.Volume;
                                    directionCell.Direction = callTimeAndSales.LastTradeDirection;
                                    directionCell.Time = lastItem.Time;

                                    // The price formatter is attached only when none is set, so
                                    // later fills keep the first delegate. It needs a non-null
                                    // symbol to bind to.
                                    if (null == directionCell.OnGetPriceString && null != call.Symbol)
                                    {
                                        directionCell.OnGetPriceString = call.Symbol.GetPriceString;
                                    }
                                }
                            }
                        }
                        break;

                    case ChainColumns.PUT_LAST_VOLUME_DIRECTION:
                        {
                            // Mirrors the call side, using the put's symbol and its time-and-sales
                            // record.
                            LastVolumeDirectionCell directionCell = cell as LastVolumeDirectionCell;
                            if (null != directionCell && null != put)
                            {
                                TimeAndSales putTimeAndSales = TimeAndSalesCollection.GetTimeAndSales(put.Symbol);
                                TimeAndSalesItem lastItem = putTimeAndSales?.GetLastHistoryItem();
                                if (null != lastItem)
                                {
                                    directionCell.Price = lastItem.Price;
                                    directionCell.Volume = lastItem.Volume;
                                    directionCell.Direction = putTimeAndSales.LastTradeDirection;
                                    directionCell.Time = lastItem.Time;

                                    if (null == directionCell.OnGetPriceString && null != put.Symbol)
                                    {
                                        directionCell.OnGetPriceString = put.Symbol.GetPriceString;
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            // Runs only after every cell has been written. It passes the call's strike next to the
            // row strike, along with both quantities, which are 0 for a side without a leg.
            HighlightRowPrices(row, call.Strike, strike, callQuantity, putQuantity);
        }
    }
}
