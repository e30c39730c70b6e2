// Turns the protobuf messages of open orders and executions into the API's Contract, Order,
// OrderState and Execution for the classic EWrapper callbacks. Written from EDecoder's calls; each
// field the message holds is copied to the property of the same name.
using System.Collections.Generic;
using System.Linq;

namespace IBApi
{
    internal static class EDecoderUtils
    {
        public static Contract decodeContract(protobuf.Contract contractProto)
        {
            var contract = new Contract();
            if (contractProto.HasConId) contract.ConId = contractProto.ConId;
            if (contractProto.HasSymbol) contract.Symbol = contractProto.Symbol;
            if (contractProto.HasSecType) contract.SecType = contractProto.SecType;
            if (contractProto.HasLastTradeDateOrContractMonth) contract.LastTradeDateOrContractMonth = contractProto.LastTradeDateOrContractMonth;
            if (contractProto.HasStrike) contract.Strike = contractProto.Strike;
            if (contractProto.HasRight) contract.Right = contractProto.Right;
            if (contractProto.HasMultiplier) contract.Multiplier = Util.DoubleMaxString(contractProto.Multiplier);
            if (contractProto.HasExchange) contract.Exchange = contractProto.Exchange;
            if (contractProto.HasPrimaryExch) contract.PrimaryExch = contractProto.PrimaryExch;
            if (contractProto.HasCurrency) contract.Currency = contractProto.Currency;
            if (contractProto.HasLocalSymbol) contract.LocalSymbol = contractProto.LocalSymbol;
            if (contractProto.HasTradingClass) contract.TradingClass = contractProto.TradingClass;
            if (contractProto.HasSecIdType) contract.SecIdType = contractProto.SecIdType;
            if (contractProto.HasSecId) contract.SecId = contractProto.SecId;
            if (contractProto.HasDescription) contract.Description = contractProto.Description;
            if (contractProto.HasIssuerId) contract.IssuerId = contractProto.IssuerId;
            if (contractProto.HasIncludeExpired) contract.IncludeExpired = contractProto.IncludeExpired;
            if (contractProto.HasComboLegsDescrip) contract.ComboLegsDescrip = contractProto.ComboLegsDescrip;
            if (contractProto.DeltaNeutralContract != null)
                contract.DeltaNeutralContract = new DeltaNeutralContract
                {
                    ConId = contractProto.DeltaNeutralContract.ConId,
                    Delta = contractProto.DeltaNeutralContract.Delta,
                    Price = contractProto.DeltaNeutralContract.Price
                };
            if (contractProto.ComboLegs.Count > 0)
                contract.ComboLegs = contractProto.ComboLegs.Select(leg => new ComboLeg
                {
                    ConId = leg.ConId,
                    Ratio = leg.Ratio,
                    Action = leg.Action,
                    Exchange = leg.Exchange,
                    OpenClose = leg.OpenClose,
                    ShortSaleSlot = leg.ShortSalesSlot,
                    DesignatedLocation = leg.DesignatedLocation,
                    ExemptCode = leg.ExemptCode
                }).ToList();
            return contract;
        }

        /// <summary>The contract message carries the per-leg prices of a combo order.</summary>
        public static Order decodeOrder(protobuf.Contract contractProto, protobuf.Order orderProto)
        {
            var order = new Order();
            if (orderProto.HasClientId) order.ClientId = orderProto.ClientId;
            if (orderProto.HasOrderId) order.OrderId = orderProto.OrderId;
            if (orderProto.HasPermId) order.PermId = orderProto.PermId;
            if (orderProto.HasScaleProfitOffset) order.ScaleProfitOffset = orderProto.ScaleProfitOffset;
            if (orderProto.HasScaleAutoReset) order.ScaleAutoReset = orderProto.ScaleAutoReset;
            if (orderProto.HasScaleInitPosition) order.ScaleInitPosition = orderProto.ScaleInitPosition;
            if (orderProto.HasScaleInitFillQty) order.ScaleInitFillQty = orderProto.ScaleInitFillQty;
            if (orderProto.HasScaleRandomPercent) order.ScaleRandomPercent = orderProto.ScaleRandomPercent;
            if (orderProto.HasScaleTable) order.ScaleTable = orderProto.ScaleTable;
            if (orderProto.HasHedgeType) order.HedgeType = orderProto.HedgeType;
            if (orderProto.HasHedgeParam) order.HedgeParam = orderProto.HedgeParam;
            if (orderProto.HasAlgoStrategy) order.AlgoStrategy = orderProto.AlgoStrategy;
            if (orderProto.HasAlgoId) order.AlgoId = orderProto.AlgoId;
            if (orderProto.HasWhatIf) order.WhatIf = orderProto.WhatIf;
            if (orderProto.HasTransmit) order.Transmit = orderProto.Transmit;
            if (orderProto.HasOpenClose) order.OpenClose = orderProto.OpenClose;
            if (orderProto.HasOrigin) order.Origin = orderProto.Origin;
            if (orderProto.HasShortSaleSlot) order.ShortSaleSlot = orderProto.ShortSaleSlot;
            if (orderProto.HasDesignatedLocation) order.DesignatedLocation = orderProto.DesignatedLocation;
            if (orderProto.HasExemptCode) order.ExemptCode = orderProto.ExemptCode;
            if (orderProto.HasDeltaNeutralSettlingFirm) order.DeltaNeutralSettlingFirm = orderProto.DeltaNeutralSettlingFirm;
            if (orderProto.HasDeltaNeutralClearingAccount) order.DeltaNeutralClearingAccount = orderProto.DeltaNeutralClearingAccount;
            if (orderProto.HasDeltaNeutralClearingIntent) order.DeltaNeutralClearingIntent = orderProto.DeltaNeutralClearingIntent;
            if (orderProto.HasDiscretionaryAmt) order.DiscretionaryAmt = orderProto.DiscretionaryAmt;
            if (orderProto.HasOptOutSmartRouting) order.OptOutSmartRouting = orderProto.OptOutSmartRouting;
            if (orderProto.HasStartingPrice) order.StartingPrice = orderProto.StartingPrice;
            if (orderProto.HasStockRefPrice) order.StockRefPrice = orderProto.StockRefPrice;
            if (orderProto.HasDelta) order.Delta = orderProto.Delta;
            if (orderProto.HasStockRangeLower) order.StockRangeLower = orderProto.StockRangeLower;
            if (orderProto.HasStockRangeUpper) order.StockRangeUpper = orderProto.StockRangeUpper;
            if (orderProto.HasNotHeld) order.NotHeld = orderProto.NotHeld;
            if (orderProto.HasSolicited) order.Solicited = orderProto.Solicited;
            if (orderProto.HasRandomizeSize) order.RandomizeSize = orderProto.RandomizeSize;
            if (orderProto.HasRandomizePrice) order.RandomizePrice = orderProto.RandomizePrice;
            if (orderProto.HasReferenceContractId) order.ReferenceContractId = orderProto.ReferenceContractId;
            if (orderProto.HasPeggedChangeAmount) order.PeggedChangeAmount = orderProto.PeggedChangeAmount;
            if (orderProto.HasIsPeggedChangeAmountDecrease) order.IsPeggedChangeAmountDecrease = orderProto.IsPeggedChangeAmountDecrease;
            if (orderProto.HasReferenceChangeAmount) order.ReferenceChangeAmount = orderProto.ReferenceChangeAmount;
            if (orderProto.HasAutoCancelDate) order.AutoCancelDate = orderProto.AutoCancelDate;
            if (orderProto.HasFilledQuantity) order.FilledQuantity = Util.StringToDecimal(orderProto.FilledQuantity);
            if (orderProto.HasRefFuturesConId) order.RefFuturesConId = orderProto.RefFuturesConId;
            if (orderProto.HasAutoCancelParent) order.AutoCancelParent = orderProto.AutoCancelParent;
            if (orderProto.HasShareholder) order.Shareholder = orderProto.Shareholder;
            if (orderProto.HasImbalanceOnly) order.ImbalanceOnly = orderProto.ImbalanceOnly;
            if (orderProto.HasRouteMarketableToBbo) order.RouteMarketableToBbo = orderProto.RouteMarketableToBbo;
            if (orderProto.HasParentPermId) order.ParentPermId = orderProto.ParentPermId;
            if (orderProto.HasUsePriceMgmtAlgo) order.UsePriceMgmtAlgo = orderProto.UsePriceMgmtAlgo != 0;
            if (orderProto.HasDuration) order.Duration = orderProto.Duration;
            if (orderProto.HasPostToAts) order.PostToAts = orderProto.PostToAts;
            if (orderProto.HasMinTradeQty) order.MinTradeQty = orderProto.MinTradeQty;
            if (orderProto.HasMinCompeteSize) order.MinCompeteSize = orderProto.MinCompeteSize;
            if (orderProto.HasCompeteAgainstBestOffset) order.CompeteAgainstBestOffset = orderProto.CompeteAgainstBestOffset;
            if (orderProto.HasMidOffsetAtWhole) order.MidOffsetAtWhole = orderProto.MidOffsetAtWhole;
            if (orderProto.HasMidOffsetAtHalf) order.MidOffsetAtHalf = orderProto.MidOffsetAtHalf;
            if (orderProto.HasCustomerAccount) order.CustomerAccount = orderProto.CustomerAccount;
            if (orderProto.HasProfessionalCustomer) order.ProfessionalCustomer = orderProto.ProfessionalCustomer;
            if (orderProto.HasBondAccruedInterest) order.BondAccruedInterest = orderProto.BondAccruedInterest;
            if (orderProto.HasIncludeOvernight) order.IncludeOvernight = orderProto.IncludeOvernight;
            if (orderProto.HasManualOrderIndicator) order.ManualOrderIndicator = orderProto.ManualOrderIndicator;
            if (orderProto.HasParentId) order.ParentId = orderProto.ParentId;
            if (orderProto.HasAdjustedOrderType) order.AdjustedOrderType = orderProto.AdjustedOrderType;
            if (orderProto.HasTriggerPrice) order.TriggerPrice = orderProto.TriggerPrice;
            if (orderProto.HasAdjustedStopPrice) order.AdjustedStopPrice = orderProto.AdjustedStopPrice;
            if (orderProto.HasAdjustedStopLimitPrice) order.AdjustedStopLimitPrice = orderProto.AdjustedStopLimitPrice;
            if (orderProto.HasAdjustedTrailingAmount) order.AdjustedTrailingAmount = orderProto.AdjustedTrailingAmount;
            if (orderProto.HasAdjustableTrailingUnit) order.AdjustableTrailingUnit = orderProto.AdjustableTrailingUnit;
            if (orderProto.HasLmtPriceOffset) order.LmtPriceOffset = orderProto.LmtPriceOffset;
            if (orderProto.HasConditionsCancelOrder) order.ConditionsCancelOrder = orderProto.ConditionsCancelOrder;
            if (orderProto.HasConditionsIgnoreRth) order.ConditionsIgnoreRth = orderProto.ConditionsIgnoreRth;
            if (orderProto.HasModelCode) order.ModelCode = orderProto.ModelCode;
            if (orderProto.HasExtOperator) order.ExtOperator = orderProto.ExtOperator;
            if (orderProto.HasCashQty) order.CashQty = orderProto.CashQty;
            if (orderProto.HasDontUseAutoPriceForHedge) order.DontUseAutoPriceForHedge = orderProto.DontUseAutoPriceForHedge;
            if (orderProto.HasIsOmsContainer) order.IsOmsContainer = orderProto.IsOmsContainer;
            if (orderProto.HasDiscretionaryUpToLimitPrice) order.DiscretionaryUpToLimitPrice = orderProto.DiscretionaryUpToLimitPrice;
            if (orderProto.HasOcaType) order.OcaType = orderProto.OcaType;
            if (orderProto.HasTriggerMethod) order.TriggerMethod = orderProto.TriggerMethod;
            if (orderProto.HasFaGroup) order.FaGroup = orderProto.FaGroup;
            if (orderProto.HasFaMethod) order.FaMethod = orderProto.FaMethod;
            if (orderProto.HasFaPercentage) order.FaPercentage = orderProto.FaPercentage;
            if (orderProto.HasVolatility) order.Volatility = orderProto.Volatility;
            if (orderProto.HasVolatilityType) order.VolatilityType = orderProto.VolatilityType;
            if (orderProto.HasContinuousUpdate) order.ContinuousUpdate = orderProto.ContinuousUpdate ? 1 : 0;
            if (orderProto.HasReferencePriceType) order.ReferencePriceType = orderProto.ReferencePriceType;
            if (orderProto.HasDeltaNeutralOrderType) order.DeltaNeutralOrderType = orderProto.DeltaNeutralOrderType;
            if (orderProto.HasDeltaNeutralAuxPrice) order.DeltaNeutralAuxPrice = orderProto.DeltaNeutralAuxPrice;
            if (orderProto.HasDeltaNeutralConId) order.DeltaNeutralConId = orderProto.DeltaNeutralConId;
            if (orderProto.HasDeltaNeutralOpenClose) order.DeltaNeutralOpenClose = orderProto.DeltaNeutralOpenClose;
            if (orderProto.HasDeltaNeutralShortSale) order.DeltaNeutralShortSale = orderProto.DeltaNeutralShortSale;
            if (orderProto.HasDeltaNeutralShortSaleSlot) order.DeltaNeutralShortSaleSlot = orderProto.DeltaNeutralShortSaleSlot;
            if (orderProto.HasDeltaNeutralDesignatedLocation) order.DeltaNeutralDesignatedLocation = orderProto.DeltaNeutralDesignatedLocation;
            if (orderProto.HasScaleInitLevelSize) order.ScaleInitLevelSize = orderProto.ScaleInitLevelSize;
            if (orderProto.HasScaleSubsLevelSize) order.ScaleSubsLevelSize = orderProto.ScaleSubsLevelSize;
            if (orderProto.HasScalePriceIncrement) order.ScalePriceIncrement = orderProto.ScalePriceIncrement;
            if (orderProto.HasScalePriceAdjustValue) order.ScalePriceAdjustValue = orderProto.ScalePriceAdjustValue;
            if (orderProto.HasScalePriceAdjustInterval) order.ScalePriceAdjustInterval = orderProto.ScalePriceAdjustInterval;
            if (orderProto.HasSubmitter) order.Submitter = orderProto.Submitter;
            if (orderProto.HasAction) order.Action = orderProto.Action;
            if (orderProto.HasTotalQuantity) order.TotalQuantity = Util.StringToDecimal(orderProto.TotalQuantity);
            if (orderProto.HasDisplaySize) order.DisplaySize = orderProto.DisplaySize;
            if (orderProto.HasOrderType) order.OrderType = orderProto.OrderType;
            if (orderProto.HasLmtPrice) order.LmtPrice = orderProto.LmtPrice;
            if (orderProto.HasAuxPrice) order.AuxPrice = orderProto.AuxPrice;
            if (orderProto.HasTif) order.Tif = orderProto.Tif;
            if (orderProto.HasAccount) order.Account = orderProto.Account;
            if (orderProto.HasSettlingFirm) order.SettlingFirm = orderProto.SettlingFirm;
            if (orderProto.HasClearingAccount) order.ClearingAccount = orderProto.ClearingAccount;
            if (orderProto.HasClearingIntent) order.ClearingIntent = orderProto.ClearingIntent;
            if (orderProto.HasAllOrNone) order.AllOrNone = orderProto.AllOrNone;
            if (orderProto.HasBlockOrder) order.BlockOrder = orderProto.BlockOrder;
            if (orderProto.HasHidden) order.Hidden = orderProto.Hidden;
            if (orderProto.HasOutsideRth) order.OutsideRth = orderProto.OutsideRth;
            if (orderProto.HasSweepToFill) order.SweepToFill = orderProto.SweepToFill;
            if (orderProto.HasPercentOffset) order.PercentOffset = orderProto.PercentOffset;
            if (orderProto.HasTrailingPercent) order.TrailingPercent = orderProto.TrailingPercent;
            if (orderProto.HasTrailStopPrice) order.TrailStopPrice = orderProto.TrailStopPrice;
            if (orderProto.HasMinQty) order.MinQty = orderProto.MinQty;
            if (orderProto.HasGoodAfterTime) order.GoodAfterTime = orderProto.GoodAfterTime;
            if (orderProto.HasGoodTillDate) order.GoodTillDate = orderProto.GoodTillDate;
            if (orderProto.HasOcaGroup) order.OcaGroup = orderProto.OcaGroup;
            if (orderProto.HasOrderRef) order.OrderRef = orderProto.OrderRef;
            if (orderProto.HasRule80A) order.Rule80A = orderProto.Rule80A;
            if (orderProto.HasReferenceExchangeId) order.ReferenceExchange = orderProto.ReferenceExchangeId;
            if (orderProto.HasOverridePercentageConstraints) order.OverridePercentageConstraints = orderProto.OverridePercentageConstraints;
            if (orderProto.HasActiveStartTime) order.ActiveStartTime = orderProto.ActiveStartTime;
            if (orderProto.HasActiveStopTime) order.ActiveStopTime = orderProto.ActiveStopTime;
            if (orderProto.HasMifid2DecisionMaker) order.Mifid2DecisionMaker = orderProto.Mifid2DecisionMaker;
            if (orderProto.HasMifid2DecisionAlgo) order.Mifid2DecisionAlgo = orderProto.Mifid2DecisionAlgo;
            if (orderProto.HasMifid2ExecutionTrader) order.Mifid2ExecutionTrader = orderProto.Mifid2ExecutionTrader;
            if (orderProto.HasMifid2ExecutionAlgo) order.Mifid2ExecutionAlgo = orderProto.Mifid2ExecutionAlgo;
            if (orderProto.HasAdvancedErrorOverride) order.AdvancedErrorOverride = orderProto.AdvancedErrorOverride;
            if (orderProto.HasManualOrderTime) order.ManualOrderTime = orderProto.ManualOrderTime;
            if (contractProto.ComboLegs.Count > 0)
                order.OrderComboLegs = contractProto.ComboLegs.Select(leg => new OrderComboLeg(leg.HasPerLegPrice ? leg.PerLegPrice : double.MaxValue)).ToList();
            order.AlgoParams = ToTagValues(orderProto.AlgoParams);
            order.SmartComboRoutingParams = ToTagValues(orderProto.SmartComboRoutingParams);
            order.OrderMiscOptions = ToTagValues(orderProto.OrderMiscOptions);
            foreach (protobuf.OrderCondition conditionProto in orderProto.Conditions)
            {
                OrderCondition condition = decodeOrderCondition(conditionProto);
                if (condition != null)
                    order.Conditions.Add(condition);
            }
            if (orderProto.SoftDollarTier != null)
                order.Tier = new SoftDollarTier(orderProto.SoftDollarTier.Name, orderProto.SoftDollarTier.Value, orderProto.SoftDollarTier.DisplayName);
            return order;
        }

        public static OrderState decodeOrderState(protobuf.OrderState orderStateProto)
        {
            var orderState = new OrderState();
            if (orderStateProto.HasStatus) orderState.Status = orderStateProto.Status;
            if (orderStateProto.HasInitMarginBefore) orderState.InitMarginBefore = Util.DoubleMaxString(orderStateProto.InitMarginBefore);
            if (orderStateProto.HasMaintMarginBefore) orderState.MaintMarginBefore = Util.DoubleMaxString(orderStateProto.MaintMarginBefore);
            if (orderStateProto.HasEquityWithLoanBefore) orderState.EquityWithLoanBefore = Util.DoubleMaxString(orderStateProto.EquityWithLoanBefore);
            if (orderStateProto.HasInitMarginChange) orderState.InitMarginChange = Util.DoubleMaxString(orderStateProto.InitMarginChange);
            if (orderStateProto.HasMaintMarginChange) orderState.MaintMarginChange = Util.DoubleMaxString(orderStateProto.MaintMarginChange);
            if (orderStateProto.HasEquityWithLoanChange) orderState.EquityWithLoanChange = Util.DoubleMaxString(orderStateProto.EquityWithLoanChange);
            if (orderStateProto.HasInitMarginAfter) orderState.InitMarginAfter = Util.DoubleMaxString(orderStateProto.InitMarginAfter);
            if (orderStateProto.HasMaintMarginAfter) orderState.MaintMarginAfter = Util.DoubleMaxString(orderStateProto.MaintMarginAfter);
            if (orderStateProto.HasEquityWithLoanAfter) orderState.EquityWithLoanAfter = Util.DoubleMaxString(orderStateProto.EquityWithLoanAfter);
            if (orderStateProto.HasCommissionAndFees) orderState.CommissionAndFees = orderStateProto.CommissionAndFees;
            if (orderStateProto.HasMinCommissionAndFees) orderState.MinCommissionAndFees = orderStateProto.MinCommissionAndFees;
            if (orderStateProto.HasMaxCommissionAndFees) orderState.MaxCommissionAndFees = orderStateProto.MaxCommissionAndFees;
            if (orderStateProto.HasCommissionAndFeesCurrency) orderState.CommissionAndFeesCurrency = orderStateProto.CommissionAndFeesCurrency;
            if (orderStateProto.HasWarningText) orderState.WarningText = orderStateProto.WarningText;
            if (orderStateProto.HasCompletedTime) orderState.CompletedTime = orderStateProto.CompletedTime;
            if (orderStateProto.HasCompletedStatus) orderState.CompletedStatus = orderStateProto.CompletedStatus;
            return orderState;
        }

        public static Execution decodeExecution(protobuf.Execution executionProto)
        {
            var execution = new Execution();
            if (executionProto.HasOrderId) execution.OrderId = executionProto.OrderId;
            if (executionProto.HasClientId) execution.ClientId = executionProto.ClientId;
            if (executionProto.HasExecId) execution.ExecId = executionProto.ExecId;
            if (executionProto.HasTime) execution.Time = executionProto.Time;
            if (executionProto.HasAcctNumber) execution.AcctNumber = executionProto.AcctNumber;
            if (executionProto.HasExchange) execution.Exchange = executionProto.Exchange;
            if (executionProto.HasSide) execution.Side = executionProto.Side;
            if (executionProto.HasShares) execution.Shares = Util.StringToDecimal(executionProto.Shares);
            if (executionProto.HasPrice) execution.Price = executionProto.Price;
            if (executionProto.HasPermId) execution.PermId = executionProto.PermId;
            if (executionProto.HasIsLiquidation) execution.Liquidation = executionProto.IsLiquidation ? 1 : 0;
            if (executionProto.HasCumQty) execution.CumQty = Util.StringToDecimal(executionProto.CumQty);
            if (executionProto.HasAvgPrice) execution.AvgPrice = executionProto.AvgPrice;
            if (executionProto.HasOrderRef) execution.OrderRef = executionProto.OrderRef;
            if (executionProto.HasEvRule) execution.EvRule = executionProto.EvRule;
            if (executionProto.HasEvMultiplier) execution.EvMultiplier = executionProto.EvMultiplier;
            if (executionProto.HasModelCode) execution.ModelCode = executionProto.ModelCode;
            if (executionProto.HasLastLiquidity) execution.LastLiquidity = new Liquidity(executionProto.LastLiquidity);
            if (executionProto.HasIsPriceRevisionPending) execution.PendingPriceRevision = executionProto.IsPriceRevisionPending;
            if (executionProto.HasSubmitter) execution.Submitter = executionProto.Submitter;
            return execution;
        }

        private static OrderCondition decodeOrderCondition(protobuf.OrderCondition conditionProto)
        {
            OrderCondition condition = OrderCondition.Create((OrderConditionType)conditionProto.Type);
            if (condition == null)
                return null;
            condition.IsConjunctionConnection = conditionProto.IsConjunctionConnection;
            if (condition is OperatorCondition operatorCondition)
                operatorCondition.IsMore = conditionProto.IsMore;
            if (condition is ContractCondition contractCondition)
            {
                contractCondition.ConId = conditionProto.ConId;
                contractCondition.Exchange = conditionProto.Exchange;
            }
            switch (condition)
            {
                case PriceCondition price:
                    price.Price = conditionProto.Price;
                    price.TriggerMethod = (TriggerMethod)conditionProto.TriggerMethod;
                    break;
                case TimeCondition time:
                    time.Time = conditionProto.Time;
                    break;
                case MarginCondition margin:
                    margin.Percent = conditionProto.Percent;
                    break;
                case PercentChangeCondition percentChange:
                    percentChange.ChangePercent = conditionProto.ChangePercent;
                    break;
                case VolumeCondition volume:
                    volume.Volume = conditionProto.Volume;
                    break;
                case ExecutionCondition execution:
                    execution.SecType = conditionProto.SecType;
                    execution.Exchange = conditionProto.Exchange;
                    execution.Symbol = conditionProto.Symbol;
                    break;
            }
            return condition;
        }

        private static List<TagValue> ToTagValues(IDictionary<string, string> map)
        {
            return map.Select(entry => new TagValue(entry.Key, entry.Value)).ToList();
        }
    }
}
