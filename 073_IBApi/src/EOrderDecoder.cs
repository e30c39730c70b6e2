// Reads the order fields of an open-order or completed-order message for EDecoder, one wire field
// at a time, into the caller's contract, order and order state. Written from EDecoder's calls (the
// method names and their order); the field layout follows App.Transport.OrderDecoder, the older
// version of this class in 072, with the fields newer server versions add.
using System;
using System.Collections.Generic;

namespace IBApi
{
    internal sealed class EOrderDecoder
    {
        private readonly EDecoder eDecoder;
        private readonly Contract contract;
        private readonly Order order;
        private readonly OrderState orderState;
        private readonly int msgVersion;
        private readonly int serverVersion;

        public EOrderDecoder(EDecoder eDecoder, Contract contract, Order order, OrderState orderState, int msgVersion, int serverVersion)
        {
            this.eDecoder = eDecoder;
            this.contract = contract;
            this.order = order;
            this.orderState = orderState;
            this.msgVersion = msgVersion;
            this.serverVersion = serverVersion;
        }

        public void readOrderId() { order.OrderId = eDecoder.ReadInt(); }

        public void readAction() { order.Action = eDecoder.ReadString(); }

        public void readContractFields()
        {
            if (msgVersion >= 17)
                contract.ConId = eDecoder.ReadInt();
            contract.Symbol = eDecoder.ReadString();
            contract.SecType = eDecoder.ReadString();
            contract.LastTradeDateOrContractMonth = eDecoder.ReadString();
            contract.Strike = eDecoder.ReadDouble();
            contract.Right = eDecoder.ReadString();
            if (msgVersion >= 32)
                contract.Multiplier = eDecoder.ReadString();
            contract.Exchange = eDecoder.ReadString();
            contract.Currency = eDecoder.ReadString();
            if (msgVersion >= 2)
                contract.LocalSymbol = eDecoder.ReadString();
            if (msgVersion >= 32)
                contract.TradingClass = eDecoder.ReadString();
        }

        public void readTotalQuantity() { order.TotalQuantity = eDecoder.ReadDecimalFromString(); }

        public void readOrderType() { order.OrderType = eDecoder.ReadString(); }

        public void readLmtPrice() { order.LmtPrice = msgVersion < 29 ? eDecoder.ReadDouble() : eDecoder.ReadDoubleMax(); }

        public void readAuxPrice() { order.AuxPrice = msgVersion < 30 ? eDecoder.ReadDouble() : eDecoder.ReadDoubleMax(); }

        public void readTIF() { order.Tif = eDecoder.ReadString(); }

        public void readOcaGroup() { order.OcaGroup = eDecoder.ReadString(); }

        public void readAccount() { order.Account = eDecoder.ReadString(); }

        public void readOpenClose() { order.OpenClose = eDecoder.ReadString(); }

        public void readOrigin() { order.Origin = eDecoder.ReadInt(); }

        public void readOrderRef() { order.OrderRef = eDecoder.ReadString(); }

        public void readClientId()
        {
            if (msgVersion >= 3)
                order.ClientId = eDecoder.ReadInt();
        }

        public void readPermId()
        {
            if (msgVersion >= 4)
                order.PermId = eDecoder.ReadLong();
        }

        public void readOutsideRth()
        {
            if (msgVersion >= 4)
            {
                if (msgVersion < 18)
                    eDecoder.ReadBoolFromInt(); // will never happen: ignoreRth
                else
                    order.OutsideRth = eDecoder.ReadBoolFromInt();
            }
        }

        public void readHidden()
        {
            if (msgVersion >= 4)
                order.Hidden = eDecoder.ReadInt() == 1;
        }

        public void readDiscretionaryAmount()
        {
            if (msgVersion >= 4)
                order.DiscretionaryAmt = eDecoder.ReadDouble();
        }

        public void readGoodAfterTime()
        {
            if (msgVersion >= 5)
                order.GoodAfterTime = eDecoder.ReadString();
        }

        public void skipSharesAllocation()
        {
            if (msgVersion >= 6)
                eDecoder.ReadString();
        }

        public void readFAParams()
        {
            if (msgVersion >= 7)
            {
                order.FaGroup = eDecoder.ReadString();
                order.FaMethod = eDecoder.ReadString();
                order.FaPercentage = eDecoder.ReadString();
                if (serverVersion < 177)
                    eDecoder.ReadString(); // the FA profile, no longer sent from server version 177
            }
        }

        public void readModelCode()
        {
            if (serverVersion >= MinServerVer.MODELS_SUPPORT)
                order.ModelCode = eDecoder.ReadString();
        }

        public void readGoodTillDate()
        {
            if (msgVersion >= 8)
                order.GoodTillDate = eDecoder.ReadString();
        }

        public void readRule80A()
        {
            if (msgVersion >= 9)
                order.Rule80A = eDecoder.ReadString();
        }

        public void readPercentOffset()
        {
            if (msgVersion >= 9)
                order.PercentOffset = eDecoder.ReadDoubleMax();
        }

        public void readSettlingFirm()
        {
            if (msgVersion >= 9)
                order.SettlingFirm = eDecoder.ReadString();
        }

        public void readShortSaleParams()
        {
            if (msgVersion >= 9)
            {
                order.ShortSaleSlot = eDecoder.ReadInt();
                order.DesignatedLocation = eDecoder.ReadString();
                if (serverVersion == 51)
                    eDecoder.ReadInt(); // exemptCode of that one server version
                else if (msgVersion >= 23)
                    order.ExemptCode = eDecoder.ReadInt();
            }
        }

        public void readAuctionStrategy()
        {
            if (msgVersion >= 9)
                order.AuctionStrategy = eDecoder.ReadInt();
        }

        public void readBoxOrderParams()
        {
            if (msgVersion >= 9)
            {
                order.StartingPrice = eDecoder.ReadDoubleMax();
                order.StockRefPrice = eDecoder.ReadDoubleMax();
                order.Delta = eDecoder.ReadDoubleMax();
            }
        }

        public void readPegToStkOrVolOrderParams()
        {
            if (msgVersion >= 9)
            {
                order.StockRangeLower = eDecoder.ReadDoubleMax();
                order.StockRangeUpper = eDecoder.ReadDoubleMax();
            }
        }

        public void readDisplaySize()
        {
            if (msgVersion >= 9)
                order.DisplaySize = eDecoder.ReadIntMax();
        }

        public void readOldStyleOutsideRth()
        {
            if (msgVersion >= 9 && msgVersion < 18)
                eDecoder.ReadBoolFromInt(); // will never happen: rthOnly
        }

        public void readBlockOrder()
        {
            if (msgVersion >= 9)
                order.BlockOrder = eDecoder.ReadBoolFromInt();
        }

        public void readSweepToFill()
        {
            if (msgVersion >= 9)
                order.SweepToFill = eDecoder.ReadBoolFromInt();
        }

        public void readAllOrNone()
        {
            if (msgVersion >= 9)
                order.AllOrNone = eDecoder.ReadBoolFromInt();
        }

        public void readMinQty()
        {
            if (msgVersion >= 9)
                order.MinQty = eDecoder.ReadIntMax();
        }

        public void readOcaType()
        {
            if (msgVersion >= 9)
                order.OcaType = eDecoder.ReadInt();
        }

        public void skipETradeOnly()
        {
            if (msgVersion >= 9)
                eDecoder.ReadBoolFromInt();
        }

        public void skipFirmQuoteOnly()
        {
            if (msgVersion >= 9)
                eDecoder.ReadBoolFromInt();
        }

        public void skipNbboPriceCap()
        {
            if (msgVersion >= 9)
                eDecoder.ReadDoubleMax();
        }

        public void readParentId()
        {
            if (msgVersion >= 10)
                order.ParentId = eDecoder.ReadInt();
        }

        public void readTriggerMethod()
        {
            if (msgVersion >= 10)
                order.TriggerMethod = eDecoder.ReadInt();
        }

        public void readVolOrderParams(bool readOpenOrderAttribs)
        {
            if (msgVersion < 11)
                return;
            order.Volatility = eDecoder.ReadDoubleMax();
            order.VolatilityType = eDecoder.ReadInt();
            if (msgVersion == 11)
            {
                int receivedInt = eDecoder.ReadInt();
                order.DeltaNeutralOrderType = receivedInt == 0 ? "NONE" : "MKT";
            }
            else
            {
                order.DeltaNeutralOrderType = eDecoder.ReadString();
                order.DeltaNeutralAuxPrice = eDecoder.ReadDoubleMax();

                if (msgVersion >= 27 && !Util.StringIsEmpty(order.DeltaNeutralOrderType))
                {
                    order.DeltaNeutralConId = eDecoder.ReadInt();
                    if (readOpenOrderAttribs)
                    {
                        order.DeltaNeutralSettlingFirm = eDecoder.ReadString();
                        order.DeltaNeutralClearingAccount = eDecoder.ReadString();
                        order.DeltaNeutralClearingIntent = eDecoder.ReadString();
                    }
                }

                if (msgVersion >= 31 && !Util.StringIsEmpty(order.DeltaNeutralOrderType))
                {
                    if (readOpenOrderAttribs)
                        order.DeltaNeutralOpenClose = eDecoder.ReadString();
                    order.DeltaNeutralShortSale = eDecoder.ReadBoolFromInt();
                    order.DeltaNeutralShortSaleSlot = eDecoder.ReadInt();
                    order.DeltaNeutralDesignatedLocation = eDecoder.ReadString();
                }
            }
            order.ContinuousUpdate = eDecoder.ReadInt();
            if (serverVersion == 26)
            {
                order.StockRangeLower = eDecoder.ReadDouble();
                order.StockRangeUpper = eDecoder.ReadDouble();
            }
            order.ReferencePriceType = eDecoder.ReadInt();
        }

        public void readTrailParams()
        {
            if (msgVersion >= 13)
                order.TrailStopPrice = eDecoder.ReadDoubleMax();
            if (msgVersion >= 30)
                order.TrailingPercent = eDecoder.ReadDoubleMax();
        }

        public void readBasisPoints()
        {
            if (msgVersion >= 14)
            {
                order.BasisPoints = eDecoder.ReadDoubleMax();
                order.BasisPointsType = eDecoder.ReadIntMax();
            }
        }

        public void readComboLegs()
        {
            if (msgVersion >= 14)
                contract.ComboLegsDescrip = eDecoder.ReadString();

            if (msgVersion < 29)
                return;
            int comboLegsCount = eDecoder.ReadInt();
            if (comboLegsCount > 0)
            {
                contract.ComboLegs = new List<ComboLeg>(comboLegsCount);
                for (int i = 0; i < comboLegsCount; ++i)
                {
                    contract.ComboLegs.Add(new ComboLeg
                    {
                        ConId = eDecoder.ReadInt(),
                        Ratio = eDecoder.ReadInt(),
                        Action = eDecoder.ReadString(),
                        Exchange = eDecoder.ReadString(),
                        OpenClose = eDecoder.ReadInt(),
                        ShortSaleSlot = eDecoder.ReadInt(),
                        DesignatedLocation = eDecoder.ReadString(),
                        ExemptCode = eDecoder.ReadInt()
                    });
                }
            }

            int orderComboLegsCount = eDecoder.ReadInt();
            if (orderComboLegsCount > 0)
            {
                order.OrderComboLegs = new List<OrderComboLeg>(orderComboLegsCount);
                for (int i = 0; i < orderComboLegsCount; ++i)
                    order.OrderComboLegs.Add(new OrderComboLeg(eDecoder.ReadDoubleMax()));
            }
        }

        public void readSmartComboRoutingParams()
        {
            if (msgVersion >= 26)
                order.SmartComboRoutingParams = ReadTagValues();
        }

        public void readScaleOrderParams()
        {
            if (msgVersion >= 15)
            {
                if (msgVersion >= 20)
                {
                    order.ScaleInitLevelSize = eDecoder.ReadIntMax();
                    order.ScaleSubsLevelSize = eDecoder.ReadIntMax();
                }
                else
                {
                    eDecoder.ReadIntMax(); // notSuppScaleNumComponents
                    order.ScaleInitLevelSize = eDecoder.ReadIntMax();
                }
                order.ScalePriceIncrement = eDecoder.ReadDoubleMax();
            }

            if (msgVersion >= 28 && order.ScalePriceIncrement > 0.0 && order.ScalePriceIncrement != double.MaxValue)
            {
                order.ScalePriceAdjustValue = eDecoder.ReadDoubleMax();
                order.ScalePriceAdjustInterval = eDecoder.ReadIntMax();
                order.ScaleProfitOffset = eDecoder.ReadDoubleMax();
                order.ScaleAutoReset = eDecoder.ReadBoolFromInt();
                order.ScaleInitPosition = eDecoder.ReadIntMax();
                order.ScaleInitFillQty = eDecoder.ReadIntMax();
                order.ScaleRandomPercent = eDecoder.ReadBoolFromInt();
            }
        }

        public void readHedgeParams()
        {
            if (msgVersion >= 24)
            {
                order.HedgeType = eDecoder.ReadString();
                if (!Util.StringIsEmpty(order.HedgeType))
                    order.HedgeParam = eDecoder.ReadString();
            }
        }

        public void readOptOutSmartRouting()
        {
            if (msgVersion >= 25)
                order.OptOutSmartRouting = eDecoder.ReadBoolFromInt();
        }

        public void readClearingParams()
        {
            if (msgVersion >= 19)
            {
                order.ClearingAccount = eDecoder.ReadString();
                order.ClearingIntent = eDecoder.ReadString();
            }
        }

        public void readNotHeld()
        {
            if (msgVersion >= 22)
                order.NotHeld = eDecoder.ReadBoolFromInt();
        }

        public void readDeltaNeutral()
        {
            if (msgVersion >= 20 && eDecoder.ReadBoolFromInt())
            {
                contract.DeltaNeutralContract = new DeltaNeutralContract
                {
                    ConId = eDecoder.ReadInt(),
                    Delta = eDecoder.ReadDouble(),
                    Price = eDecoder.ReadDouble()
                };
            }
        }

        public void readAlgoParams()
        {
            if (msgVersion >= 21)
            {
                order.AlgoStrategy = eDecoder.ReadString();
                if (!Util.StringIsEmpty(order.AlgoStrategy))
                    order.AlgoParams = ReadTagValues();
            }
        }

        public void readSolicited()
        {
            if (msgVersion >= 33)
                order.Solicited = eDecoder.ReadBoolFromInt();
        }

        public void readWhatIfInfoAndCommissionAndFees()
        {
            if (msgVersion < 16)
                return;
            order.WhatIf = eDecoder.ReadBoolFromInt();
            readOrderStatus();
            if (serverVersion >= 142)
            {
                orderState.InitMarginBefore = eDecoder.ReadString();
                orderState.MaintMarginBefore = eDecoder.ReadString();
                orderState.EquityWithLoanBefore = eDecoder.ReadString();
                orderState.InitMarginChange = eDecoder.ReadString();
                orderState.MaintMarginChange = eDecoder.ReadString();
                orderState.EquityWithLoanChange = eDecoder.ReadString();
            }
            orderState.InitMarginAfter = eDecoder.ReadString();
            orderState.MaintMarginAfter = eDecoder.ReadString();
            orderState.EquityWithLoanAfter = eDecoder.ReadString();
            orderState.CommissionAndFees = eDecoder.ReadDoubleMax();
            orderState.MinCommissionAndFees = eDecoder.ReadDoubleMax();
            orderState.MaxCommissionAndFees = eDecoder.ReadDoubleMax();
            orderState.CommissionAndFeesCurrency = eDecoder.ReadString();
            orderState.WarningText = eDecoder.ReadString();
        }

        public void readOrderStatus() { orderState.Status = eDecoder.ReadString(); }

        public void readVolRandomizeFlags()
        {
            if (msgVersion >= 34)
            {
                order.RandomizeSize = eDecoder.ReadBoolFromInt();
                order.RandomizePrice = eDecoder.ReadBoolFromInt();
            }
        }

        public void readPegToBenchParams()
        {
            if (serverVersion >= 102 && order.OrderType == "PEG BENCH")
            {
                order.ReferenceContractId = eDecoder.ReadInt();
                order.IsPeggedChangeAmountDecrease = eDecoder.ReadBoolFromInt();
                order.PeggedChangeAmount = eDecoder.ReadDoubleMax();
                order.ReferenceChangeAmount = eDecoder.ReadDoubleMax();
                order.ReferenceExchange = eDecoder.ReadString();
            }
        }

        public void readConditions()
        {
            if (serverVersion < 102)
                return;
            int conditionsCount = eDecoder.ReadInt();
            if (conditionsCount > 0)
            {
                for (int i = 0; i < conditionsCount; ++i)
                {
                    OrderCondition orderCondition = OrderCondition.Create((OrderConditionType)eDecoder.ReadInt());
                    orderCondition.Deserialize(eDecoder);
                    order.Conditions.Add(orderCondition);
                }
                order.ConditionsIgnoreRth = eDecoder.ReadBoolFromInt();
                order.ConditionsCancelOrder = eDecoder.ReadBoolFromInt();
            }
        }

        public void readAdjustedOrderParams()
        {
            if (serverVersion >= 102)
            {
                order.AdjustedOrderType = eDecoder.ReadString();
                order.TriggerPrice = eDecoder.ReadDoubleMax();
                readStopPriceAndLmtPriceOffset();
                order.AdjustedStopPrice = eDecoder.ReadDoubleMax();
                order.AdjustedStopLimitPrice = eDecoder.ReadDoubleMax();
                order.AdjustedTrailingAmount = eDecoder.ReadDoubleMax();
                order.AdjustableTrailingUnit = eDecoder.ReadInt();
            }
        }

        public void readStopPriceAndLmtPriceOffset()
        {
            order.TrailStopPrice = eDecoder.ReadDoubleMax();
            order.LmtPriceOffset = eDecoder.ReadDoubleMax();
        }

        public void readSoftDollarTier()
        {
            if (serverVersion >= 106)
                order.Tier = new SoftDollarTier(eDecoder.ReadString(), eDecoder.ReadString(), eDecoder.ReadString());
        }

        public void readCashQty()
        {
            if (serverVersion >= 111)
                order.CashQty = eDecoder.ReadDoubleMax();
        }

        public void readDontUseAutoPriceForHedge()
        {
            if (serverVersion >= 141)
                order.DontUseAutoPriceForHedge = eDecoder.ReadBoolFromInt();
        }

        public void readIsOmsContainer()
        {
            if (serverVersion >= MinServerVer.ORDER_CONTAINER)
                order.IsOmsContainer = eDecoder.ReadBoolFromInt();
        }

        public void readDiscretionaryUpToLimitPrice()
        {
            if (serverVersion >= 148)
                order.DiscretionaryUpToLimitPrice = eDecoder.ReadBoolFromInt();
        }

        public void readAutoCancelDate() { order.AutoCancelDate = eDecoder.ReadString(); }

        public void readFilledQuantity() { order.FilledQuantity = eDecoder.ReadDecimalFromString(); }

        public void readRefFuturesConId() { order.RefFuturesConId = eDecoder.ReadInt(); }

        public void readAutoCancelParent() { readAutoCancelParent(MinServerVer.MIN_VERSION); }

        public void readAutoCancelParent(int minVersionAutoCancelParent)
        {
            if (serverVersion >= minVersionAutoCancelParent)
                order.AutoCancelParent = eDecoder.ReadBoolFromInt();
        }

        public void readShareholder() { order.Shareholder = eDecoder.ReadString(); }

        public void readImbalanceOnly() { readImbalanceOnly(MinServerVer.MIN_VERSION); }

        public void readImbalanceOnly(int minVersionImbalanceOnly)
        {
            if (serverVersion >= minVersionImbalanceOnly)
                order.ImbalanceOnly = eDecoder.ReadBoolFromInt();
        }

        public void readRouteMarketableToBbo() { order.RouteMarketableToBbo = eDecoder.ReadBoolFromInt(); }

        public void readParentPermId() { order.ParentPermId = eDecoder.ReadLong(); }

        public void readCompletedTime() { orderState.CompletedTime = eDecoder.ReadString(); }

        public void readCompletedStatus() { orderState.CompletedStatus = eDecoder.ReadString(); }

        public void readUsePriceMgmtAlgo()
        {
            if (serverVersion >= 151)
            {
                int usePriceMgmtAlgo = eDecoder.ReadIntMax();
                order.UsePriceMgmtAlgo = usePriceMgmtAlgo == int.MaxValue ? null : usePriceMgmtAlgo != 0;
            }
        }

        public void readDuration()
        {
            if (serverVersion >= 158)
                order.Duration = eDecoder.ReadIntMax();
        }

        public void readPostToAts()
        {
            if (serverVersion >= 160)
                order.PostToAts = eDecoder.ReadIntMax();
        }

        public void readPegBestPegMidOrderAttributes()
        {
            if (serverVersion >= 170)
            {
                order.MinTradeQty = eDecoder.ReadIntMax();
                order.MinCompeteSize = eDecoder.ReadIntMax();
                order.CompeteAgainstBestOffset = eDecoder.ReadDoubleMax();
                order.MidOffsetAtWhole = eDecoder.ReadDoubleMax();
                order.MidOffsetAtHalf = eDecoder.ReadDoubleMax();
            }
        }

        public void readCustomerAccount()
        {
            if (serverVersion >= 183)
                order.CustomerAccount = eDecoder.ReadString();
        }

        public void readProfessionalCustomer()
        {
            if (serverVersion >= 184)
                order.ProfessionalCustomer = eDecoder.ReadBoolFromInt();
        }

        public void readBondAccruedInterest()
        {
            if (serverVersion >= 185)
                order.BondAccruedInterest = eDecoder.ReadString();
        }

        public void readIncludeOvernight()
        {
            if (serverVersion >= 189)
                order.IncludeOvernight = eDecoder.ReadBoolFromInt();
        }

        public void readCMETaggingFields()
        {
            if (serverVersion >= 193)
            {
                order.ExtOperator = eDecoder.ReadString();
                order.ManualOrderIndicator = eDecoder.ReadIntMax();
            }
        }

        public void readSubmitter()
        {
            if (serverVersion >= 198)
                order.Submitter = eDecoder.ReadString();
        }

        private List<TagValue> ReadTagValues()
        {
            int count = eDecoder.ReadInt();
            if (count <= 0)
                return null;
            var tagValues = new List<TagValue>(count);
            for (int i = 0; i < count; ++i)
                tagValues.Add(new TagValue(eDecoder.ReadString(), eDecoder.ReadString()));
            return tagValues;
        }
    }
}
