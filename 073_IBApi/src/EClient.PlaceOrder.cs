// placeOrder, which 067's order entry sends through EClient and the tree's EClient pieces do not
// hold; written from that call and from the Order fields EOrderDecoder reads back, in the order
// TWS reads a new order (text encoding).
using System.IO;

namespace IBApi
{
    public abstract partial class EClient
    {
        public void placeOrder(int id, Contract contract, Order order)
        {
            if (!CheckConnection()) return;
            var paramsList = new BinaryWriter(new MemoryStream());
            uint lengthPos = prepareBuffer(paramsList);
            try
            {
                paramsList.AddParameter(OutgoingMessages.PlaceOrder, serverVersion);
                if (serverVersion < MinServerVer.ORDER_CONTAINER)
                    paramsList.AddParameter(45);
                paramsList.AddParameter(id);

                paramsList.AddParameter(contract.ConId);
                paramsList.AddParameter(contract.Symbol);
                paramsList.AddParameter(contract.SecType);
                paramsList.AddParameter(contract.LastTradeDateOrContractMonth);
                paramsList.AddParameterMax(contract.Strike);
                paramsList.AddParameter(contract.Right);
                paramsList.AddParameter(contract.Multiplier);
                paramsList.AddParameter(contract.Exchange);
                paramsList.AddParameter(contract.PrimaryExch);
                paramsList.AddParameter(contract.Currency);
                paramsList.AddParameter(contract.LocalSymbol);
                paramsList.AddParameter(contract.TradingClass);
                paramsList.AddParameter(contract.SecIdType);
                paramsList.AddParameter(contract.SecId);

                paramsList.AddParameter(order.Action);
                paramsList.AddParameter(Util.DecimalMaxString(order.TotalQuantity));
                paramsList.AddParameter(order.OrderType);
                paramsList.AddParameterMax(order.LmtPrice);
                paramsList.AddParameterMax(order.AuxPrice);
                paramsList.AddParameter(order.Tif);
                paramsList.AddParameter(order.OcaGroup);
                paramsList.AddParameter(order.Account);
                paramsList.AddParameter(order.OpenClose);
                paramsList.AddParameter(order.Origin);
                paramsList.AddParameter(order.OrderRef);
                paramsList.AddParameter(order.Transmit);
                paramsList.AddParameter(order.ParentId);
                paramsList.AddParameter(order.BlockOrder);
                paramsList.AddParameter(order.SweepToFill);
                paramsList.AddParameterMax(order.DisplaySize);
                paramsList.AddParameter(order.TriggerMethod);
                paramsList.AddParameter(order.OutsideRth);
                paramsList.AddParameter(order.Hidden);

                if (Util.StringCompare("BAG", contract.SecType) == 0)
                {
                    paramsList.AddParameter(contract.ComboLegs == null ? 0 : contract.ComboLegs.Count);
                    if (contract.ComboLegs != null)
                        foreach (ComboLeg leg in contract.ComboLegs)
                        {
                            paramsList.AddParameter(leg.ConId);
                            paramsList.AddParameter(leg.Ratio);
                            paramsList.AddParameter(leg.Action);
                            paramsList.AddParameter(leg.Exchange);
                            paramsList.AddParameter(leg.OpenClose);
                            paramsList.AddParameter(leg.ShortSaleSlot);
                            paramsList.AddParameter(leg.DesignatedLocation);
                            paramsList.AddParameter(leg.ExemptCode);
                        }
                    paramsList.AddParameter(order.OrderComboLegs == null ? 0 : order.OrderComboLegs.Count);
                    if (order.OrderComboLegs != null)
                        foreach (OrderComboLeg leg in order.OrderComboLegs)
                            paramsList.AddParameterMax(leg.Price);
                    AddTagValues(paramsList, order.SmartComboRoutingParams);
                }

                paramsList.AddParameter(""); // shares allocation, no longer used
                paramsList.AddParameter(order.DiscretionaryAmt);
                paramsList.AddParameter(order.GoodAfterTime);
                paramsList.AddParameter(order.GoodTillDate);
                paramsList.AddParameter(order.FaGroup);
                paramsList.AddParameter(order.FaMethod);
                paramsList.AddParameter(order.FaPercentage);
                if (serverVersion < 177)
                    paramsList.AddParameter(""); // FA profile, dropped from server version 177
                paramsList.AddParameter(order.ModelCode);
                paramsList.AddParameter(order.ShortSaleSlot);
                paramsList.AddParameter(order.DesignatedLocation);
                paramsList.AddParameter(order.ExemptCode);
                paramsList.AddParameter(order.OcaType);
                paramsList.AddParameter(order.Rule80A);
                paramsList.AddParameter(order.SettlingFirm);
                paramsList.AddParameter(order.AllOrNone);
                paramsList.AddParameterMax(order.MinQty);
                paramsList.AddParameterMax(order.PercentOffset);
                paramsList.AddParameter(false); // e-trade only, no longer used
                paramsList.AddParameter(false); // firm quote only, no longer used
                paramsList.AddParameterMax(double.MaxValue); // NBBO price cap, no longer used
                paramsList.AddParameter(order.AuctionStrategy);
                paramsList.AddParameterMax(order.StartingPrice);
                paramsList.AddParameterMax(order.StockRefPrice);
                paramsList.AddParameterMax(order.Delta);
                paramsList.AddParameterMax(order.StockRangeLower);
                paramsList.AddParameterMax(order.StockRangeUpper);
                paramsList.AddParameter(order.OverridePercentageConstraints);

                paramsList.AddParameterMax(order.Volatility);
                paramsList.AddParameterMax(order.VolatilityType);
                paramsList.AddParameter(order.DeltaNeutralOrderType);
                paramsList.AddParameterMax(order.DeltaNeutralAuxPrice);
                if (!Util.StringIsEmpty(order.DeltaNeutralOrderType))
                {
                    paramsList.AddParameter(order.DeltaNeutralConId);
                    paramsList.AddParameter(order.DeltaNeutralSettlingFirm);
                    paramsList.AddParameter(order.DeltaNeutralClearingAccount);
                    paramsList.AddParameter(order.DeltaNeutralClearingIntent);
                    paramsList.AddParameter(order.DeltaNeutralOpenClose);
                    paramsList.AddParameter(order.DeltaNeutralShortSale);
                    paramsList.AddParameter(order.DeltaNeutralShortSaleSlot);
                    paramsList.AddParameter(order.DeltaNeutralDesignatedLocation);
                }
                paramsList.AddParameter(order.ContinuousUpdate);
                paramsList.AddParameterMax(order.ReferencePriceType);
                paramsList.AddParameterMax(order.TrailStopPrice);
                paramsList.AddParameterMax(order.TrailingPercent);

                paramsList.AddParameterMax(order.ScaleInitLevelSize);
                paramsList.AddParameterMax(order.ScaleSubsLevelSize);
                paramsList.AddParameterMax(order.ScalePriceIncrement);
                if (order.ScalePriceIncrement > 0.0 && order.ScalePriceIncrement != double.MaxValue)
                {
                    paramsList.AddParameterMax(order.ScalePriceAdjustValue);
                    paramsList.AddParameterMax(order.ScalePriceAdjustInterval);
                    paramsList.AddParameterMax(order.ScaleProfitOffset);
                    paramsList.AddParameter(order.ScaleAutoReset);
                    paramsList.AddParameterMax(order.ScaleInitPosition);
                    paramsList.AddParameterMax(order.ScaleInitFillQty);
                    paramsList.AddParameter(order.ScaleRandomPercent);
                }
                paramsList.AddParameter(order.ScaleTable);
                paramsList.AddParameter(order.ActiveStartTime);
                paramsList.AddParameter(order.ActiveStopTime);

                paramsList.AddParameter(order.HedgeType);
                if (!Util.StringIsEmpty(order.HedgeType))
                    paramsList.AddParameter(order.HedgeParam);
                paramsList.AddParameter(order.OptOutSmartRouting);
                paramsList.AddParameter(order.ClearingAccount);
                paramsList.AddParameter(order.ClearingIntent);
                paramsList.AddParameter(order.NotHeld);

                if (contract.DeltaNeutralContract != null)
                {
                    paramsList.AddParameter(true);
                    paramsList.AddParameter(contract.DeltaNeutralContract.ConId);
                    paramsList.AddParameter(contract.DeltaNeutralContract.Delta);
                    paramsList.AddParameter(contract.DeltaNeutralContract.Price);
                }
                else
                {
                    paramsList.AddParameter(false);
                }

                paramsList.AddParameter(order.AlgoStrategy);
                if (!Util.StringIsEmpty(order.AlgoStrategy))
                    AddTagValues(paramsList, order.AlgoParams);
                paramsList.AddParameter(order.AlgoId);
                paramsList.AddParameter(order.WhatIf);
                paramsList.AddParameter(order.OrderMiscOptions);
                paramsList.AddParameter(order.Solicited);
                paramsList.AddParameter(order.RandomizeSize);
                paramsList.AddParameter(order.RandomizePrice);

                if (order.OrderType == "PEG BENCH")
                {
                    paramsList.AddParameter(order.ReferenceContractId);
                    paramsList.AddParameter(order.IsPeggedChangeAmountDecrease);
                    paramsList.AddParameter(order.PeggedChangeAmount);
                    paramsList.AddParameter(order.ReferenceChangeAmount);
                    paramsList.AddParameter(order.ReferenceExchange);
                }

                paramsList.AddParameter(order.Conditions.Count);
                if (order.Conditions.Count > 0)
                {
                    foreach (OrderCondition condition in order.Conditions)
                    {
                        paramsList.AddParameter((int)condition.Type);
                        condition.Serialize(paramsList);
                    }
                    paramsList.AddParameter(order.ConditionsIgnoreRth);
                    paramsList.AddParameter(order.ConditionsCancelOrder);
                }

                paramsList.AddParameter(order.AdjustedOrderType);
                paramsList.AddParameterMax(order.TriggerPrice);
                paramsList.AddParameterMax(order.LmtPriceOffset);
                paramsList.AddParameterMax(order.AdjustedStopPrice);
                paramsList.AddParameterMax(order.AdjustedStopLimitPrice);
                paramsList.AddParameterMax(order.AdjustedTrailingAmount);
                paramsList.AddParameter(order.AdjustableTrailingUnit);
                paramsList.AddParameter(order.ExtOperator);
                paramsList.AddParameter(order.Tier.Name);
                paramsList.AddParameter(order.Tier.Value);
                paramsList.AddParameterMax(order.CashQty);
                paramsList.AddParameter(order.Mifid2DecisionMaker);
                paramsList.AddParameter(order.Mifid2DecisionAlgo);
                paramsList.AddParameter(order.Mifid2ExecutionTrader);
                paramsList.AddParameter(order.Mifid2ExecutionAlgo);
                paramsList.AddParameter(order.DontUseAutoPriceForHedge);
                paramsList.AddParameter(order.IsOmsContainer);
                paramsList.AddParameter(order.DiscretionaryUpToLimitPrice);
                if (serverVersion >= 151)
                    paramsList.AddParameter(order.UsePriceMgmtAlgo.HasValue ? (order.UsePriceMgmtAlgo.Value ? "1" : "0") : "");
                if (serverVersion >= 158)
                    paramsList.AddParameterMax(order.Duration);
                if (serverVersion >= 160)
                    paramsList.AddParameterMax(order.PostToAts);
                if (serverVersion >= 162)
                    paramsList.AddParameter(order.AutoCancelParent);
                if (serverVersion >= 166)
                    paramsList.AddParameter(order.AdvancedErrorOverride);
                if (serverVersion >= 169)
                    paramsList.AddParameter(order.ManualOrderTime);
                if (serverVersion >= 170)
                {
                    if (contract.Exchange == "IBKRATS")
                        paramsList.AddParameterMax(order.MinTradeQty);
                    bool pegBest = order.OrderType == "PEG BEST";
                    bool pegMid = order.OrderType == "PEG MID";
                    if (pegBest)
                    {
                        paramsList.AddParameterMax(order.MinCompeteSize);
                        paramsList.AddParameterMax(order.CompeteAgainstBestOffset);
                    }
                    if (pegMid || (pegBest && order.CompeteAgainstBestOffset == double.PositiveInfinity))
                    {
                        paramsList.AddParameterMax(order.MidOffsetAtWhole);
                        paramsList.AddParameterMax(order.MidOffsetAtHalf);
                    }
                }
                if (serverVersion >= 183)
                    paramsList.AddParameter(order.CustomerAccount);
                if (serverVersion >= 184)
                    paramsList.AddParameter(order.ProfessionalCustomer);
                if (serverVersion >= 187 && serverVersion < 190)
                {
                    paramsList.AddParameter("");
                    paramsList.AddParameterMax(int.MaxValue);
                }
                if (serverVersion >= 189)
                    paramsList.AddParameter(order.IncludeOvernight);
                if (serverVersion >= 192)
                    paramsList.AddParameterMax(order.ManualOrderIndicator);
                if (serverVersion >= 199)
                    paramsList.AddParameter(order.ImbalanceOnly);
            }
            catch (EClientException e)
            {
                wrapper.error(id, Util.CurrentTimeMillis(), e.Err.Code, e.Err.Message + e.Text, "");
                return;
            }
            CloseAndSend(id, paramsList, lengthPos, EClientErrors.FAIL_SEND_ORDER);
        }

        private static void AddTagValues(BinaryWriter paramsList, System.Collections.Generic.List<TagValue> tagValues)
        {
            paramsList.AddParameter(tagValues == null ? 0 : tagValues.Count);
            if (tagValues != null)
                foreach (TagValue tagValue in tagValues)
                {
                    paramsList.AddParameter(tagValue.Tag);
                    paramsList.AddParameter(tagValue.Value);
                }
        }
    }
}
