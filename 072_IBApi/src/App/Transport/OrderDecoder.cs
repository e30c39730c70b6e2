/*
 * Fills a Contract, an Order and an OrderState from one order message by reading its fields in
 * sequence from a shared MessageDecoder. Each public method handles one field or a small group,
 * and every read consumes the next value, so the caller must invoke the methods in the exact order
 * the fields appear in the message. Most methods first check the message version passed to the
 * constructor, and some check the server version, and they read nothing when the field is absent
 * for that version. Some later methods depend on values stored by earlier ones, such as the order
 * type, hedge type, algo strategy and scale price increment.
 */
using System;
using System.Collections.Generic;
using IBApi;

namespace App.Transport
{
    /// <summary>
    /// Holds no reading position of its own; all progress lives in the shared MessageDecoder, so
    /// skipping a method or calling one twice shifts every later field onto the wrong property.
    /// </summary>
    internal sealed class OrderDecoder
    {
        /// <summary>
        /// Exact order type text that DecodeReferencePeg compares against to decide whether the
        /// five reference-peg fields follow.
        /// </summary>
        private const string PeggedToBenchmarkOrderType = "PEG BENCH";

        /// <summary>
        /// Source of every value read; the Skip methods also read from it and discard the result,
        /// only to move past fields.
        /// </summary>
        private MessageDecoder eDecoder;
        /// <summary>
        /// Target objects filled in place; the caller keeps these references and sees the decoded
        /// values after the calls.
        /// </summary>
        private Contract m_contract;
        private Order m_order;
        /// <summary>
        /// Server version, the second gate next to the message version held in m_decoder; the two
        /// are compared separately, for example in DecodeShortSaleAndLocation.
        /// </summary>
        private int serverVersion;
        /// <summary>
        /// Holds the message version that most gates compare against and the OrderState that
        /// status, what-if and completion fields are written into.
        /// </summary>
        private WshEventData.DecodeContext m_decoder;

        /// <summary>
        /// Stores the decoder, the targets and both versions without reading anything, so the first
        /// field read is whichever method the caller invokes first.
        /// </summary>
        public OrderDecoder(MessageDecoder decoder, Contract contract, Order order, OrderState orderState, int version, int serverVersion)
        {
            this.eDecoder = decoder;
            this.m_contract = contract;
            this.m_order = order;
            this.m_decoder.OrderState = orderState;
            this.m_decoder.Version = version;
            this.serverVersion = serverVersion;
        }

        public void DecodeOrderId()
        {
            m_order.OrderId = this.eDecoder.ReadInt();
        }

        public void DecodeAction()
        {
            m_order.Action = this.eDecoder.ReadString();
        }

        /// <summary>
        /// Fields gated by the message version. For example, version 16 reads no ConId, Multiplier
        /// or TradingClass but does read LocalSymbol. Version 32 or higher reads all nine fields.
        /// </summary>
        public void DecodeContractFields()
        {
            if(m_decoder.Version >= 17)
                this.m_contract.ConId = this.eDecoder.ReadInt();
            this.m_contract.Symbol = this.eDecoder.ReadString();
            this.m_contract.SecType = this.eDecoder.ReadString();
            this.m_contract.LastTradeDateOrContractMonth = this.eDecoder.ReadString();
            this.m_contract.Strike = this.eDecoder.ReadDouble();
            this.m_contract.Right = this.eDecoder.ReadString();
            if (m_decoder.Version >= 32)
            {
                this.m_contract.Multiplier = this.eDecoder.ReadString();
            }
            this.m_contract.Exchange = this.eDecoder.ReadString();
            this.m_contract.Currency = this.eDecoder.ReadString();
            if (m_decoder.Version >= 2)
            {
                this.m_contract.LocalSymbol = this.eDecoder.ReadString();
            }
            if (m_decoder.Version >= 32)
            {
                this.m_contract.TradingClass = this.eDecoder.ReadString();
            }
        }

        public void DecodeTotalQuantity()
        {
            m_order.TotalQuantity = this.eDecoder.ReadDecimal();
        }

        public void DecodeOrderType()
        {
            m_order.OrderType = this.eDecoder.ReadString();
        }

        /// <summary>
        /// Below message version 29 the limit price is read with ReadDouble; from 29 on it uses
        /// ReadDoubleMax, the reader used for most optional numeric fields here.
        /// </summary>
        public void DecodeLmtPrice()
        {
            if (m_decoder.Version < 29)
            {
                m_order.LmtPrice = this.eDecoder.ReadDouble();
            }
            else
            {
                m_order.LmtPrice = this.eDecoder.ReadDoubleMax();
            }
        }

        /// <summary>
        /// Same split as DecodeLmtPrice, but the switch to ReadDoubleMax happens at message version
        /// 30 instead of 29.
        /// </summary>
        public void DecodeAuxPrice()
        {
            if (m_decoder.Version < 30)
            {
                m_order.AuxPrice = this.eDecoder.ReadDouble();
            }
            else
            {
                m_order.AuxPrice = this.eDecoder.ReadDoubleMax();
            }
        }

        public void DecodeTif()
        {
            m_order.Tif = this.eDecoder.ReadString();
        }

        public void DecodeOcaGroup()
        {
            m_order.OcaGroup = this.eDecoder.ReadString();
        }

        public void DecodeAccount()
        {
            m_order.Account = this.eDecoder.ReadString();
        }

        public void DecodeOpenClose()
        {
            m_order.OpenClose = this.eDecoder.ReadString();
        }

        public void DecodeOrigin()
        {
            m_order.Origin = this.eDecoder.ReadInt();
        }

        public void DecodeOrderRef()
        {
            m_order.OrderRef = this.eDecoder.ReadString();
        }

        /// <summary>
        /// Message versions 1 and 2 carry no client id, so ClientId keeps whatever value the Order
        /// already had.
        /// </summary>
        public void DecodeClientId()
        {
            if (m_decoder.Version >= 3)
            {
                m_order.ClientId = this.eDecoder.ReadInt();
            }
        }

        public void DecodePermId()
        {
            if (m_decoder.Version >= 4)
            {
                m_order.PermId = this.eDecoder.ReadInt();
            }
        }

        /// <summary>
        /// Versions 4 to 17 carry this flag but it is read and thrown away. From version 18 it is
        /// stored, and below 4 nothing is read.
        /// </summary>
        public void DecodeOutsideRth()
        {
            if (m_decoder.Version >= 4)
            {
                if (m_decoder.Version < 18)
                {
                    this.eDecoder.ReadBoolFromInt();
                }
                else
                {
                    m_order.OutsideRth = this.eDecoder.ReadBoolFromInt();
                }
            }
        }

        /// <summary>
        /// Only an integer of exactly 1 sets Hidden. A value of 0, 2 or any other number leaves it
        /// false.
        /// </summary>
        public void DecodeHidden()
        {
            if (m_decoder.Version >= 4)
            {
                m_order.Hidden = this.eDecoder.ReadInt() == 1;
            }
        }

        public void DecodeDiscretionaryAmt()
        {
            if (m_decoder.Version >= 4)
            {
                m_order.DiscretionaryAmt = this.eDecoder.ReadDouble();
            }
        }

        public void DecodeGoodAfterTime()
        {
            if (m_decoder.Version >= 5)
            {
                m_order.GoodAfterTime = this.eDecoder.ReadString();
            }
        }

        /// <summary>
        /// Consumes one string from message version 6 onward without storing it, keeping the
        /// following fields aligned.
        /// </summary>
        public void SkipLegacyStringField()
        {
            if (m_decoder.Version >= 6)
            {
                this.eDecoder.ReadString();
            }
        }

        /// <summary>
        /// All four FA fields arrive together from message version 7, so they are read as a block
        /// in this fixed order.
        /// </summary>
        public void DecodeFaInfo()
        {
            if (m_decoder.Version >= 7)
            {
                m_order.FaGroup = this.eDecoder.ReadString();
                m_order.FaMethod = this.eDecoder.ReadString();
                m_order.FaPercentage = this.eDecoder.ReadString();
                m_order.FaProfile = this.eDecoder.ReadString();
            }
        }

        /// <summary>
        /// Gated by the server version, not the message version, so a message version alone cannot
        /// tell whether this string is present.
        /// </summary>
        public void DecodeModelCode()
        {
            if (serverVersion >= MinServerVer.MODELS_SUPPORT)
            {
                m_order.ModelCode = this.eDecoder.ReadString();
            }
        }

        public void DecodeGoodTillDate()
        {
            if (m_decoder.Version >= 8)
            {
                m_order.GoodTillDate = this.eDecoder.ReadString();
            }
        }

        public void DecodeRule80A()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.Rule80A = this.eDecoder.ReadString();
            }
        }

        public void DecodePercentOffset()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.PercentOffset = this.eDecoder.ReadDoubleMax();
            }
        }

        public void DecodeSettlingFirm()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.SettlingFirm = this.eDecoder.ReadString();
            }
        }

        /// <summary>
        /// The short-sale slot and location come at message version 9. After them, a server version
        /// exactly equal to SSHORTX_OLD reads and discards one integer. Otherwise, message version
        /// 23 or higher reads that integer into ExemptCode.
        /// </summary>
        public void DecodeShortSaleAndLocation()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.ShortSaleSlot = this.eDecoder.ReadInt();
                m_order.DesignatedLocation = this.eDecoder.ReadString();
                if (this.serverVersion == MinServerVer.SSHORTX_OLD)
                {
                    this.eDecoder.ReadInt();
                }
                else if (m_decoder.Version >= 23)
                {
                    m_order.ExemptCode = this.eDecoder.ReadInt();
                }
            }
        }

        public void DecodeAuctionStrategy()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.AuctionStrategy = this.eDecoder.ReadInt();
            }
        }

        /// <summary>
        /// Three prices read together in this order from message version 9; all use ReadDoubleMax.
        /// </summary>
        public void DecodeStartingPrice()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.StartingPrice = this.eDecoder.ReadDoubleMax();
                m_order.StockRefPrice = this.eDecoder.ReadDoubleMax();
                m_order.Delta = this.eDecoder.ReadDoubleMax();
            }
        }

        public void DecodeStockRange()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.StockRangeLower = this.eDecoder.ReadDoubleMax();
                m_order.StockRangeUpper = this.eDecoder.ReadDoubleMax();
            }
        }

        public void DecodeDisplaySize()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.DisplaySize = this.eDecoder.ReadIntMax();
            }
        }

        /// <summary>
        /// Reads and discards a flag only in message versions 9 to 17. From 18 this position no
        /// longer carries it.
        /// </summary>
        public void SkipLegacyBoolFieldA()
        {
            if (m_decoder.Version >= 9 && m_decoder.Version < 18)
            {
                this.eDecoder.ReadBoolFromInt();
            }
        }

        public void DecodeBlockOrder()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.BlockOrder = this.eDecoder.ReadBoolFromInt();
            }
        }

        public void DecodeSweepToFill()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.SweepToFill = this.eDecoder.ReadBoolFromInt();
            }
        }

        public void DecodeAllOrNone()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.AllOrNone = this.eDecoder.ReadBoolFromInt();
            }
        }

        public void DecodeMinQty()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.MinQty = this.eDecoder.ReadIntMax();
            }
        }

        public void DecodeOcaType()
        {
            if (m_decoder.Version >= 9)
            {
                m_order.OcaType = this.eDecoder.ReadInt();
            }
        }

        /// <summary>
        /// SkipLegacyBoolFieldB, SkipLegacyBoolFieldC and SkipLegacyDoubleField each discard one
        /// value from message version 9, and they must still be called in sequence to keep the
        /// stream aligned.
        /// </summary>
        public void SkipLegacyBoolFieldB()
        {
            if (m_decoder.Version >= 9)
            {
                this.eDecoder.ReadBoolFromInt();
            }
        }

        public void SkipLegacyBoolFieldC()
        {
            if (m_decoder.Version >= 9)
            {
                this.eDecoder.ReadBoolFromInt();
            }
        }

        public void SkipLegacyDoubleField()
        {
            if (m_decoder.Version >= 9)
            {
                this.eDecoder.ReadDoubleMax();
            }
        }

        public void DecodeParentId()
        {
            if (m_decoder.Version >= 10)
            {
                m_order.ParentId = this.eDecoder.ReadInt();
            }
        }

        public void DecodeTriggerMethod()
        {
            if (m_decoder.Version >= 10)
            {
                m_order.TriggerMethod = this.eDecoder.ReadInt();
            }
        }
        
        /// <summary>
        /// From message version 11, reads volatility, its type and the delta-neutral order fields,
        /// then the continuous-update flag and the reference price type. When readOpenOrderAttribs
        /// is false, the settling firm, clearing account, clearing intent and open/close fields are
        /// not read at all. That assumes the message omits them rather than leaving them empty.
        /// </summary>
        public void DecodeVolatilityAndDeltaNeutral(bool readOpenOrderAttribs)
        {
            if (m_decoder.Version >= 11)
            {
                m_order.Volatility = this.eDecoder.ReadDoubleMax();
                m_order.VolatilityType = this.eDecoder.ReadInt();
                // Version 11 sends an integer instead of an order type. A value of 0 becomes
                // OrderType.NONE, and 1 or any other number becomes "MKT".
                if (m_decoder.Version == 11)
                {
                    int receivedInt = this.eDecoder.ReadInt();
                    m_order.DeltaNeutralOrderType = (receivedInt == 0 ? OrderType.NONE : "MKT");
                }
                else
                {
                    m_order.DeltaNeutralOrderType = this.eDecoder.ReadString();
                    m_order.DeltaNeutralAuxPrice = this.eDecoder.ReadDoubleMax();

                    // The conId and the fields after it are present only when the order type just
                    // read is non-empty. An empty type skips both blocks even at version 31.
                    if (m_decoder.Version >= 27 && !Util.StringIsEmpty(m_order.DeltaNeutralOrderType))
                    {
                        m_order.DeltaNeutralConId = this.eDecoder.ReadInt();
                        if (readOpenOrderAttribs)
                        {
                            m_order.DeltaNeutralSettlingFirm = this.eDecoder.ReadString();
                            m_order.DeltaNeutralClearingAccount = this.eDecoder.ReadString();
                            m_order.DeltaNeutralClearingIntent = this.eDecoder.ReadString();
                        }
                    }

                    if (m_decoder.Version >= 31 && !Util.StringIsEmpty(m_order.DeltaNeutralOrderType))
                    {
                        if (readOpenOrderAttribs)
                        {
                            m_order.DeltaNeutralOpenClose = this.eDecoder.ReadString();
                        }

                        m_order.DeltaNeutralShortSale = this.eDecoder.ReadBoolFromInt();
                        m_order.DeltaNeutralShortSaleSlot = this.eDecoder.ReadInt();
                        m_order.DeltaNeutralDesignatedLocation = this.eDecoder.ReadString();
                    }
                }
                this.m_order.ContinuousUpdate = this.eDecoder.ReadInt();
                // The stock range pair appears here only when the server version is exactly 26,
                // using plain ReadDouble, and it overwrites what DecodeStockRange stored.
                if (serverVersion == 26)
                {
                    this.m_order.StockRangeLower = this.eDecoder.ReadDouble();
                    this.m_order.StockRangeUpper = this.eDecoder.ReadDouble();
                }
                this.m_order.ReferencePriceType = this.eDecoder.ReadInt();
            }
        }

        /// <summary>
        /// The two fields have separate gates: version 13 to 29 reads only TrailStopPrice, and 30
        /// or higher reads both.
        /// </summary>
        public void DecodeTrailing()
        {
            if (m_decoder.Version >= 13)
            {
                m_order.TrailStopPrice = this.eDecoder.ReadDoubleMax();
            }
            if (m_decoder.Version >= 30)
            {
                m_order.TrailingPercent = this.eDecoder.ReadDoubleMax();
            }
        }

        public void DecodeBasisPoints()
        {
            if (m_decoder.Version >= 14)
            {
                m_order.BasisPoints = this.eDecoder.ReadDoubleMax();
                m_order.BasisPointsType = this.eDecoder.ReadIntMax();
            }
        }

        /// <summary>
        /// The description is read from message version 14, and the two leg lists from version 29.
        /// A count of zero or less creates no list, leaving the existing ComboLegs or
        /// OrderComboLegs untouched. Each contract leg takes eight reads in constructor-argument
        /// order, and each order leg takes one price.
        /// </summary>
        public void DecodeComboLegs()
        {
            if (m_decoder.Version >= 14)
            {
                m_contract.ComboLegsDescription = this.eDecoder.ReadString();
            }
            if (m_decoder.Version >= 29)
            {
                var comboLegsCount = this.eDecoder.ReadInt();
                if (comboLegsCount > 0)
                {
                    m_contract.ComboLegs = new List<ComboLeg>(comboLegsCount);
                    for (var i = 0; i < comboLegsCount; ++i)
                    {
                        var comboLeg = new ComboLeg(
                            this.eDecoder.ReadInt(),
                            this.eDecoder.ReadInt(),
                            this.eDecoder.ReadString(),
                            this.eDecoder.ReadString(),
                            this.eDecoder.ReadInt(),
                            this.eDecoder.ReadInt(),
                            this.eDecoder.ReadString(),
                            this.eDecoder.ReadInt());
                        m_contract.ComboLegs.Add(comboLeg);
                    }
                }

                var orderComboLegsCount = this.eDecoder.ReadInt();
                if (orderComboLegsCount > 0)
                {
                    m_order.OrderComboLegs = new List<OrderComboLeg>(orderComboLegsCount);
                    for (var i = 0; i < orderComboLegsCount; ++i)
                    {
                        var orderComboLeg = new OrderComboLeg(this.eDecoder.ReadDoubleMax());
                        m_order.OrderComboLegs.Add(orderComboLeg);
                    }
                }
            }
        }

        /// <summary>
        /// Tag and value are read as string pairs, and the list is allocated only for a positive
        /// count.
        /// </summary>
        public void DecodeSmartComboRoutingParams()
        {
            if (m_decoder.Version >= 26)
            {
                var smartComboRoutingParamsCount = this.eDecoder.ReadInt();
                if (smartComboRoutingParamsCount > 0)
                {
                    m_order.SmartComboRoutingParams = new List<TagValue>(smartComboRoutingParamsCount);
                    for (var i = 0; i < smartComboRoutingParamsCount; ++i)
                    {
                        var tagValue = new TagValue();
                        tagValue.Tag = this.eDecoder.ReadString();
                        tagValue.Value = this.eDecoder.ReadString();
                        m_order.SmartComboRoutingParams.Add(tagValue);
                    }
                }
            }
        }

        /// <summary>
        /// From message version 20, two level sizes are read. Versions 15 to 19 discard the first
        /// integer and read the initial size from the second, and SubsLevelSize is not set.
        /// </summary>
        public void DecodeScaleOrder()
        {
            if (m_decoder.Version >= 15)
            {
                if (m_decoder.Version >= 20)
                {
                    m_order.ScaleInitLevelSize = this.eDecoder.ReadIntMax();
                    m_order.ScaleSubsLevelSize = this.eDecoder.ReadIntMax();
                }
                else
                {
                    this.eDecoder.ReadIntMax();
                    m_order.ScaleInitLevelSize = this.eDecoder.ReadIntMax();
                }
                m_order.ScalePriceIncrement = this.eDecoder.ReadDoubleMax();
            }

            // The seven adjustment fields follow only for a positive increment other than
            // double.MaxValue, which this check treats as unset. For example, an increment of 0.05
            // reads all seven, while 0 or double.MaxValue reads none.
            if (m_decoder.Version >= 28 && m_order.ScalePriceIncrement > 0.0 && m_order.ScalePriceIncrement != double.MaxValue)
            {
                m_order.ScalePriceAdjustValue = this.eDecoder.ReadDoubleMax();
                m_order.ScalePriceAdjustInterval = this.eDecoder.ReadIntMax();
                m_order.ScaleProfitOffset = this.eDecoder.ReadDoubleMax();
                m_order.ScaleAutoReset = this.eDecoder.ReadBoolFromInt();
                m_order.ScaleInitPosition = this.eDecoder.ReadIntMax();
                m_order.ScaleInitFillQty = this.eDecoder.ReadIntMax();
                m_order.ScaleRandomPercent = this.eDecoder.ReadBoolFromInt();
            }
        }

        /// <summary>
        /// HedgeParam is read only when the hedge type just read is non-empty, so an empty type
        /// consumes one string, not two.
        /// </summary>
        public void DecodeHedge()
        {
            if (m_decoder.Version >= 24)
            {
                m_order.HedgeType = this.eDecoder.ReadString();
                if (!Util.StringIsEmpty(m_order.HedgeType))
                {
                    m_order.HedgeParam = this.eDecoder.ReadString();
                }
            }
        }

        public void DecodeOptOutSmartRouting()
        {
            if (m_decoder.Version >= 25)
            {
                m_order.OptOutSmartRouting = this.eDecoder.ReadBoolFromInt();
            }
        }

        public void DecodeClearing()
        {
            if (m_decoder.Version >= 19)
            {
                m_order.ClearingAccount = this.eDecoder.ReadString();
                m_order.ClearingIntent = this.eDecoder.ReadString();
            }
        }

        public void DecodeNotHeld()
        {
            if (m_decoder.Version >= 22)
            {
                m_order.NotHeld = this.eDecoder.ReadBoolFromInt();
            }
        }

        /// <summary>
        /// A leading flag says whether a delta-neutral contract follows. When it is false, no
        /// further fields are read and the contract's existing value stays.
        /// </summary>
        public void DecodeDeltaNeutralContract()
        {
            if (m_decoder.Version >= 20)
            {
                if (this.eDecoder.ReadBoolFromInt())
                {
                    var underComp = new DeltaNeutralContract();
                    underComp.ConId = this.eDecoder.ReadInt();
                    underComp.Delta = this.eDecoder.ReadDouble();
                    underComp.Price = this.eDecoder.ReadDouble();
                    m_contract.DeltaNeutralContract = underComp;
                }
            }
        }

        /// <summary>
        /// Parameters follow only for a non-empty strategy. The count is read even when it is zero,
        /// but the list is created only for a positive count.
        /// </summary>
        public void DecodeAlgo()
        {
            if (m_decoder.Version >= 21)
            {
                m_order.AlgoStrategy = this.eDecoder.ReadString();
                if (!Util.StringIsEmpty(m_order.AlgoStrategy))
                {
                    var algoParamsCount = this.eDecoder.ReadInt();
                    if (algoParamsCount > 0)
                    {
                        m_order.AlgoParams = new List<TagValue>(algoParamsCount);
                        for (var i = 0; i < algoParamsCount; ++i)
                        {
                            var tagValue = new TagValue();
                            tagValue.Tag = this.eDecoder.ReadString();
                            tagValue.Value = this.eDecoder.ReadString();
                            m_order.AlgoParams.Add(tagValue);
                        }
                    }
                }
            }
        }

        public void DecodeSolicited()
        {
            if (m_decoder.Version >= 33)
            {
                m_order.Solicited = this.eDecoder.ReadBoolFromInt();
            }
        }

        /// <summary>
        /// From message version 16, reads the what-if flag, then the status through
        /// DecodeOrderStatus. The six before/change margin strings come next only at servers with
        /// WHAT_IF_EXT_FIELDS, followed by the after values, commissions, currency and warning. The
        /// caller must not call DecodeOrderStatus separately for such messages, or the status would
        /// be read twice.
        /// </summary>
        public void DecodeWhatIfInfo()
        {
            if (m_decoder.Version >= 16)
            {
                m_order.WhatIf = this.eDecoder.ReadBoolFromInt();
                DecodeOrderStatus();

                if (this.serverVersion >= MinServerVer.WHAT_IF_EXT_FIELDS)
                {
                    m_decoder.OrderState.InitMarginBefore = this.eDecoder.ReadString();
                    m_decoder.OrderState.MaintMarginBefore = this.eDecoder.ReadString();
                    m_decoder.OrderState.EquityWithLoanBefore = this.eDecoder.ReadString();
                    m_decoder.OrderState.InitMarginChange = this.eDecoder.ReadString();
                    m_decoder.OrderState.MaintMarginChange = this.eDecoder.ReadString();
                    m_decoder.OrderState.EquityWithLoanChange = this.eDecoder.ReadString();
                }

                m_decoder.OrderState.InitMarginAfter = this.eDecoder.ReadString();
                m_decoder.OrderState.MaintMarginAfter = this.eDecoder.ReadString();
                m_decoder.OrderState.EquityWithLoanAfter = this.eDecoder.ReadString();

                m_decoder.OrderState.Commission = this.eDecoder.ReadDoubleMax();
                m_decoder.OrderState.MinCommission = this.eDecoder.ReadDoubleMax();
                m_decoder.OrderState.MaxCommission = this.eDecoder.ReadDoubleMax();
                m_decoder.OrderState.CommissionCurrency = this.eDecoder.ReadString();
                m_decoder.OrderState.WarningText = this.eDecoder.ReadString();
            }
        }

        /// <summary>
        /// Has no version gate and is also called from DecodeWhatIfInfo.
        /// </summary>
        public void DecodeOrderStatus()
        {
            m_decoder.OrderState.Status = this.eDecoder.ReadString();
        }

        public void DecodeRandomize()
        {
            if (m_decoder.Version >= 34)
            {
                m_order.RandomizeSize = this.eDecoder.ReadBoolFromInt();
                m_order.RandomizePrice = this.eDecoder.ReadBoolFromInt();
            }
        }

        /// <summary>
        /// Depends on DecodeOrderType having run earlier. The block is read only at server version
        /// 102 or higher and when OrderType equals PeggedToBenchmarkOrderType exactly.
        /// </summary>
        public void DecodeReferencePeg()
        {
            if (this.serverVersion >= 102)
            {
                if (m_order.OrderType == PeggedToBenchmarkOrderType)
                {
                    m_order.ReferenceContractId = this.eDecoder.ReadInt();
                    m_order.IsPeggedChangeAmountDecrease = this.eDecoder.ReadBoolFromInt();
                    m_order.PeggedChangeAmount = this.eDecoder.ReadDoubleMax();
                    m_order.ReferenceChangeAmount = this.eDecoder.ReadDoubleMax();
                    m_order.ReferenceExchange = this.eDecoder.ReadString();
                }
            }
        }

        /// <summary>
        /// Each condition's type integer selects the object that OrderCondition.Create builds, and
        /// that object then reads its own fields from the same decoder. The two trailing flags are
        /// present only when the count is positive.
        /// </summary>
        public void DecodeConditions()
        {
            if (this.serverVersion >= 102)
            {
                var conditionsCount = this.eDecoder.ReadInt();
                if (conditionsCount > 0)
                {
                    for (var i = 0; i < conditionsCount; ++i)
                    {
                        var orderCondition = OrderCondition.Create((OrderConditionType)this.eDecoder.ReadInt());
                        orderCondition.Deserialize(this.eDecoder);
                        m_order.Conditions.Add(orderCondition);
                    }

                    m_order.ConditionsIgnoreRth = this.eDecoder.ReadBoolFromInt();
                    m_order.ConditionsCancelOrder = this.eDecoder.ReadBoolFromInt();
                }
            }
        }

        /// <summary>
        /// TrailStopPrice and LmtPriceOffset are read in the middle of the adjusted-order block
        /// through DecodeTrailStopAndLmtOffset, so TrailStopPrice here replaces any value
        /// DecodeTrailing stored.
        /// </summary>
        public void DecodeAdjustedOrder()
        {
            if (this.serverVersion >= 102)
            {
                m_order.AdjustedOrderType = this.eDecoder.ReadString();
                m_order.TriggerPrice = this.eDecoder.ReadDoubleMax();
                DecodeTrailStopAndLmtOffset();
                m_order.AdjustedStopPrice = this.eDecoder.ReadDoubleMax();
                m_order.AdjustedStopLimitPrice = this.eDecoder.ReadDoubleMax();
                m_order.AdjustedTrailingAmount = this.eDecoder.ReadDoubleMax();
                m_order.AdjustableTrailingUnit = this.eDecoder.ReadInt();
            }
        }

        /// <summary>
        /// Has no version gate of its own, so the caller decides when these two values are present,
        /// as DecodeAdjustedOrder does.
        /// </summary>
        public void DecodeTrailStopAndLmtOffset()
        {
            m_order.TrailStopPrice = this.eDecoder.ReadDoubleMax();
            m_order.LmtPriceOffset = this.eDecoder.ReadDoubleMax();
        }

        public void DecodeSoftDollarTier()
        {
            if (this.serverVersion >= 106)
            {
                // The three strings are read in constructor-argument order and replace any
                // existing Tier.
                m_order.Tier = new SoftDollarTier(this.eDecoder.ReadString(), this.eDecoder.ReadString(), this.eDecoder.ReadString());
            }
        }

        public void DecodeCashQty()
        {
            if(this.serverVersion >= 111)
                m_order.CashQty = this.eDecoder.ReadDoubleMax();
        }

        public void DecodeDontUseAutoPriceForHedge()
        {
            if(this.serverVersion >= MinServerVer.AUTO_PRICE_FOR_HEDGE)
                m_order.DontUseAutoPriceForHedge = this.eDecoder.ReadBoolFromInt();
        }

        public void DecodeIsOmsContainer()
        {
            if (this.serverVersion >= MinServerVer.ORDER_CONTAINER)
                m_order.IsOmsContainer = this.eDecoder.ReadBoolFromInt();
        }

        public void DecodeDiscretionaryUpToLimitPrice()
        {
            if (this.serverVersion >= MinServerVer.D_PEG_ORDERS)
                m_order.DiscretionaryUpToLimitPrice = this.eDecoder.ReadBoolFromInt();
        }

        /// <summary>
        /// This method and the unguarded readers after it do no version check; the caller must
        /// invoke them only when the message carries the field.
        /// </summary>
        public void DecodeAutoCancelDate()
        {
            m_order.AutoCancelDate = this.eDecoder.ReadString();
        }

        public void DecodeFilledQuantity()
        {
            m_order.FilledQuantity = this.eDecoder.ReadDecimal();
        }

        public void DecodeRefFuturesConId()
        {
            m_order.RefFuturesConId = this.eDecoder.ReadInt();
        }

        /// <summary>
        /// Applies DecodeAutoCancelParentForVersion with a minimum server version of 100.
        /// </summary>
        public void DecodeAutoCancelParentField()
        {
            DecodeAutoCancelParentForVersion(100);
        }

        /// <summary>
        /// The flag is read only when the server version is at least minVersion; for example,
        /// server 99 with minVersion 100 reads nothing.
        /// </summary>
        public void DecodeAutoCancelParentForVersion(int minVersion)
        {
            if(this.serverVersion >= minVersion)
                m_order.AutoCancelParent = this.eDecoder.ReadBoolFromInt();
        }

        public void DecodeShareholder()
        {
            m_order.Shareholder = this.eDecoder.ReadString();
        }

        public void DecodeImbalanceOnly()
        {
            m_order.ImbalanceOnly = this.eDecoder.ReadBoolFromInt();
        }

        public void DecodeRouteMarketableToBbo()
        {
            m_order.RouteMarketableToBbo = this.eDecoder.ReadBoolFromInt();
        }

        /// <summary>
        /// Read as a long, unlike PermId, which DecodePermId reads as an int.
        /// </summary>
        public void DecodeParentPermId()
        {
            m_order.ParentPermId = this.eDecoder.ReadLong();
        }

        /// <summary>
        /// Both completion fields go into the shared OrderState rather than the Order, and neither
        /// has a version gate.
        /// </summary>
        public void DecodeCompletedTime()
        {
            m_decoder.OrderState.CompletedTime = this.eDecoder.ReadString();
        }

        public void DecodeCompletedStatus()
        {
            m_decoder.OrderState.CompletedStatus = this.eDecoder.ReadString();
        }

        public void DecodeUsePriceMgmtAlgo()
        {
            if (this.serverVersion >= MinServerVer.PRICE_MGMT_ALGO)
            {
                this.m_order.UsePriceMgmtAlgo = this.eDecoder.ReadBoolFromInt();
            }
        }

        public void DecodeDuration()
        {
            if (this.serverVersion >= MinServerVer.DURATION)
            {
                this.m_order.Duration = this.eDecoder.ReadIntMax();
            }
        }

        public void DecodePostToAts()
        {
            if (this.serverVersion >= MinServerVer.POST_TO_ATS)
            {
                this.m_order.PostToAts = this.eDecoder.ReadIntMax();
            }
        }

        /// <summary>
        /// Server 170 or higher reads five values in this fixed order. Below 170 none is read and
        /// all five keep their existing values.
        /// </summary>
        public void DecodeMinTradeQtyAndMidOffsets()
        {
            if (this.serverVersion >= 170)
            {
                this.m_order.MinTradeQty = this.eDecoder.ReadIntMax();
                this.m_order.MinCompeteSize = this.eDecoder.ReadIntMax();
                this.m_order.CompeteAgainstBestOffset = this.eDecoder.ReadDoubleMax();
                this.m_order.MidOffsetAtWhole = this.eDecoder.ReadDoubleMax();
                this.m_order.MidOffsetAtHalf = this.eDecoder.ReadDoubleMax();
            }
        }
    }
}
