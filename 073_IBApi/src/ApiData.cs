// Data classes of the TWS API client that EDecoder fills and hands to EWrapper, and that the caller
// fills for requests; written from those callers (EDecoder, EClient, 067's IBDataFeed).
using System;
using System.Collections.Generic;
using System.IO;

namespace IBApi
{
    public class TagValue
    {
        public string Tag { get; set; }
        public string Value { get; set; }

        public TagValue() { }

        public TagValue(string tag, string value)
        {
            Tag = tag;
            Value = value;
        }
    }

    public class ComboLeg
    {
        public int ConId { get; set; }
        public int Ratio { get; set; }
        public string Action { get; set; }
        public string Exchange { get; set; }
        public int OpenClose { get; set; }
        public int ShortSaleSlot { get; set; }
        public string DesignatedLocation { get; set; }
        public int ExemptCode { get; set; } = -1;
    }

    public class DeltaNeutralContract
    {
        public int ConId { get; set; }
        public double Delta { get; set; }
        public double Price { get; set; }
    }

    public class ContractDetails
    {
        public Contract Contract { get; set; } = new Contract();
        public string MarketName { get; set; }
        public double MinTick { get; set; }
        public string OrderTypes { get; set; }
        public string ValidExchanges { get; set; }
        public int PriceMagnifier { get; set; }
        public int UnderConId { get; set; }
        public string LongName { get; set; }
        public string ContractMonth { get; set; }
        public string Industry { get; set; }
        public string Category { get; set; }
        public string Subcategory { get; set; }
        public string TimeZoneId { get; set; }
        public string TradingHours { get; set; }
        public string LiquidHours { get; set; }
        public string EvRule { get; set; }
        public double EvMultiplier { get; set; }
        public List<TagValue> SecIdList { get; set; }
        public int AggGroup { get; set; }
        public string UnderSymbol { get; set; }
        public string UnderSecType { get; set; }
        public string MarketRuleIds { get; set; }
        public string RealExpirationDate { get; set; }
        public string LastTradeTime { get; set; }
        public string StockType { get; set; }
        public decimal MinSize { get; set; }
        public decimal SizeIncrement { get; set; }
        public decimal SuggestedSizeIncrement { get; set; }
        public string Cusip { get; set; }
        public string Ratings { get; set; }
        public string DescAppend { get; set; }
        public string BondType { get; set; }
        public string CouponType { get; set; }
        public bool Callable { get; set; }
        public bool Putable { get; set; }
        public double Coupon { get; set; }
        public bool Convertible { get; set; }
        public string Maturity { get; set; }
        public string IssueDate { get; set; }
        public string NextOptionDate { get; set; }
        public string NextOptionType { get; set; }
        public bool NextOptionPartial { get; set; }
        public string Notes { get; set; }
        public string FundName { get; set; }
        public string FundFamily { get; set; }
        public string FundType { get; set; }
        public string FundFrontLoad { get; set; }
        public string FundBackLoad { get; set; }
        public string FundBackLoadTimeInterval { get; set; }
        public string FundManagementFee { get; set; }
        public bool FundClosed { get; set; }
        public bool FundClosedForNewInvestors { get; set; }
        public bool FundClosedForNewMoney { get; set; }
        public string FundNotifyAmount { get; set; }
        public string FundMinimumInitialPurchase { get; set; }
        public string FundSubsequentMinimumPurchase { get; set; }
        public string FundBlueSkyStates { get; set; }
        public string FundBlueSkyTerritories { get; set; }
        public FundDistributionPolicyIndicator FundDistributionPolicyIndicator { get; set; }
        public FundAssetType FundAssetType { get; set; }
        public List<IneligibilityReason> IneligibilityReasonList { get; set; }
    }

    public enum FundDistributionPolicyIndicator { None, AccumulationFund, IncomeFund }

    public enum FundAssetType { None, Others, MoneyMarket, FixedIncome, MultiAsset, Equity, Sector, Guaranteed, Alternative }

    public static class CFundDistributionPolicyIndicator
    {
        public static FundDistributionPolicyIndicator getFundDistributionPolicyIndicator(string value)
        {
            switch (value)
            {
                case "N": return FundDistributionPolicyIndicator.AccumulationFund;
                case "Y": return FundDistributionPolicyIndicator.IncomeFund;
                default: return FundDistributionPolicyIndicator.None;
            }
        }
    }

    public static class CFundAssetType
    {
        public static FundAssetType getFundAssetType(string value)
        {
            switch (value)
            {
                case "000": return FundAssetType.Others;
                case "001": return FundAssetType.MoneyMarket;
                case "002": return FundAssetType.FixedIncome;
                case "003": return FundAssetType.MultiAsset;
                case "004": return FundAssetType.Equity;
                case "005": return FundAssetType.Sector;
                case "006": return FundAssetType.Guaranteed;
                case "007": return FundAssetType.Alternative;
                default: return FundAssetType.None;
            }
        }
    }

    public class ContractDescription
    {
        public Contract Contract { get; set; }
        public string[] DerivativeSecTypes { get; set; }

        public ContractDescription(Contract contract, string[] derivativeSecTypes)
        {
            Contract = contract;
            DerivativeSecTypes = derivativeSecTypes;
        }
    }

    public class Execution
    {
        public int OrderId { get; set; }
        public int ClientId { get; set; }
        public string ExecId { get; set; }
        public string Time { get; set; }
        public string AcctNumber { get; set; }
        public string Exchange { get; set; }
        public string Side { get; set; }
        public decimal Shares { get; set; }
        public double Price { get; set; }
        public long PermId { get; set; }
        public int Liquidation { get; set; }
        public decimal CumQty { get; set; }
        public double AvgPrice { get; set; }
        public string OrderRef { get; set; }
        public string EvRule { get; set; }
        public double EvMultiplier { get; set; }
        public string ModelCode { get; set; }
        public Liquidity LastLiquidity { get; set; }
        public bool PendingPriceRevision { get; set; }
        public string Submitter { get; set; }
    
        // String decoder of the obfuscated protobuf descriptors; its table is not in the source,
        // so it returns no text.
        internal static string Ⴜ(int a, int b, long c)
        {
            return "";
        }

        internal static string ႤႭ(int a, int b, int c)
        {
            return "";
        }
    }

    public class ExecutionFilter
    {
        public int ClientId { get; set; }
        public string AcctCode { get; set; }
        public string Time { get; set; }
        public string Symbol { get; set; }
        public string SecType { get; set; }
        public string Exchange { get; set; }
        public string Side { get; set; }
        public int LastNDays { get; set; } = int.MaxValue;
        public List<int> SpecificDates { get; set; }

        public ExecutionFilter() { }

        public ExecutionFilter(int clientId, string acctCode, string time, string symbol, string secType, string exchange, string side)
        {
            ClientId = clientId;
            AcctCode = acctCode;
            Time = time;
            Symbol = symbol;
            SecType = secType;
            Exchange = exchange;
            Side = side;
        }
    }

    public class CommissionAndFeesReport
    {
        public string ExecId { get; set; }
        public double CommissionAndFees { get; set; }
        public string Currency { get; set; }
        public double RealizedPNL { get; set; }
        public double Yield { get; set; }
        public int YieldRedemptionDate { get; set; }
    }

    public class Bar
    {
        public string Time { get; private set; }
        public double Open { get; private set; }
        public double High { get; private set; }
        public double Low { get; private set; }
        public double Close { get; private set; }
        public decimal Volume { get; private set; }
        public int Count { get; private set; }
        public decimal WAP { get; private set; }

        public Bar(string time, double open, double high, double low, double close, decimal volume, int count, decimal wap)
        {
            Time = time;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
            Count = count;
            WAP = wap;
        }
    }

    public class TickAttrib
    {
        public bool CanAutoExecute { get; set; }
        public bool PastLimit { get; set; }
        public bool PreOpen { get; set; }
    
        // Writes a one-byte protobuf tag.
        internal static void WriteRawTag(ref Google.Protobuf.WriteContext output, byte tag, int a, char b)
        {
            output.WriteRawTag(tag);
        }
    }

    public class HistoricalTick
    {
        public long Time { get; private set; }
        public double Price { get; private set; }
        public decimal Size { get; private set; }

        public HistoricalTick(long time, double price, decimal size)
        {
            Time = time;
            Price = price;
            Size = size;
        }
    }

    public class HistoricalTickBidAsk
    {
        public long Time { get; private set; }
        public TickAttribBidAsk TickAttribBidAsk { get; private set; }
        public double PriceBid { get; private set; }
        public double PriceAsk { get; private set; }
        public decimal SizeBid { get; private set; }
        public decimal SizeAsk { get; private set; }

        public HistoricalTickBidAsk(long time, TickAttribBidAsk tickAttribBidAsk, double priceBid, double priceAsk, decimal sizeBid, decimal sizeAsk)
        {
            Time = time;
            TickAttribBidAsk = tickAttribBidAsk;
            PriceBid = priceBid;
            PriceAsk = priceAsk;
            SizeBid = sizeBid;
            SizeAsk = sizeAsk;
        }

        // Read state of EDecoder: negotiated server version, reader over the current message and
        // the count of bytes read from it.
        internal sealed class Context
        {
            internal int Version;
            internal BinaryReader BinaryReader;
            internal int MsgId;
        }
    }

    public class HistoricalTickLast
    {
        public long Time { get; private set; }
        public TickAttribLast TickAttribLast { get; private set; }
        public double Price { get; private set; }
        public decimal Size { get; private set; }
        public string Exchange { get; private set; }
        public string SpecialConditions { get; private set; }

        public HistoricalTickLast(long time, TickAttribLast tickAttribLast, double price, decimal size, string exchange, string specialConditions)
        {
            Time = time;
            TickAttribLast = tickAttribLast;
            Price = price;
            Size = size;
            Exchange = exchange;
            SpecialConditions = specialConditions;
        }
    
        // Bytes of a base64 protobuf descriptor text.
        internal static byte[] FromBase64String<T>(T text, int a, int b) where T : class
        {
            return Convert.FromBase64String((string)(object)text);
        }

        // Hash of a protobuf message part.
        internal static int Ⴍ<T>(T value, int a, int b)
        {
            return value.GetHashCode();
        }
    }

    public struct HistogramEntry
    {
        public double Price { get; set; }
        public decimal Size { get; set; }
    }

    public class PriceIncrement
    {
        public double LowEdge { get; set; }
        public double Increment { get; set; }

        public PriceIncrement()
        {
        }

        public PriceIncrement(double lowEdge, double increment)
        {
            LowEdge = lowEdge;
            Increment = increment;
        }
    
        // Reads a double protobuf field value.
        internal static double ReadDouble(ref Google.Protobuf.ParseContext input, char a, int b)
        {
            return input.ReadDouble();
        }
    }

    public class FamilyCode
    {
        public string AccountID { get; set; }
        public string FamilyCodeStr { get; set; }

        public FamilyCode(string accountID, string familyCodeStr)
        {
            AccountID = accountID;
            FamilyCodeStr = familyCodeStr;
        }
    
        // String decoder of the obfuscated protobuf descriptors; its table is not in the source,
        // so it returns no text.
        internal static string Ⴗ(int a, long b, int c)
        {
            return "";
        }

        // Writes an int32 protobuf field value.
        internal static void WriteInt32(ref Google.Protobuf.WriteContext output, int value, int a, char b)
        {
            output.WriteInt32(value);
        }
    }

    public class DepthMktDataDescription
    {
        public string Exchange { get; set; }
        public string SecType { get; set; }
        public string ListingExch { get; set; }
        public string ServiceDataType { get; set; }
        public int AggGroup { get; set; }

        public DepthMktDataDescription(string exchange, string secType, string listingExch, string serviceDataType, int aggGroup)
        {
            Exchange = exchange;
            SecType = secType;
            ListingExch = listingExch;
            ServiceDataType = serviceDataType;
            AggGroup = aggGroup;
        }
    
        // Copy of a protobuf message's unknown fields.
        internal static T Clone<T>(T unknownFields, int a, char b) where T : class
        {
            return (T)(object)Google.Protobuf.UnknownFieldSet.Clone(unknownFields as Google.Protobuf.UnknownFieldSet);
        }
    }

    public class SoftDollarTier
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string DisplayName { get; set; }

        public SoftDollarTier() { }

        public SoftDollarTier(string name, string value, string displayName)
        {
            Name = name;
            Value = value;
            DisplayName = displayName;
        }

        // Holder of the text App.Transport.ConfigHolder reads values from.
        internal sealed class Ⴓ
        {
            internal string Ⴃ;
        }
    }

    public class HistoricalSession
    {
        public string StartDateTime { get; set; }
        public string EndDateTime { get; set; }
        public string RefDate { get; set; }

        public HistoricalSession(string startDateTime, string endDateTime, string refDate)
        {
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
            RefDate = refDate;
        }
    }
}
