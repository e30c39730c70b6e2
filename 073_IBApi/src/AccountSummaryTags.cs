// Stands in for the TWS API's AccountSummaryTags (not in the tree): the account summary tag names
// a reqAccountSummary request lists, written from its callers (the IB feed asks for all of them).
namespace IBApi
{
    public class AccountSummaryTags
    {
        public const string AccountType = "AccountType";
        public const string NetLiquidation = "NetLiquidation";
        public const string TotalCashValue = "TotalCashValue";
        public const string SettledCash = "SettledCash";
        public const string AccruedCash = "AccruedCash";
        public const string BuyingPower = "BuyingPower";
        public const string EquityWithLoanValue = "EquityWithLoanValue";
        public const string PreviousEquityWithLoanValue = "PreviousEquityWithLoanValue";
        public const string GrossPositionValue = "GrossPositionValue";
        public const string ReqTEquity = "ReqTEquity";
        public const string ReqTMargin = "ReqTMargin";
        public const string SMA = "SMA";
        public const string InitMarginReq = "InitMarginReq";
        public const string MaintMarginReq = "MaintMarginReq";
        public const string AvailableFunds = "AvailableFunds";
        public const string ExcessLiquidity = "ExcessLiquidity";
        public const string Cushion = "Cushion";
        public const string FullInitMarginReq = "FullInitMarginReq";
        public const string FullMaintMarginReq = "FullMaintMarginReq";
        public const string FullAvailableFunds = "FullAvailableFunds";
        public const string FullExcessLiquidity = "FullExcessLiquidity";
        public const string LookAheadNextChange = "LookAheadNextChange";
        public const string LookAheadInitMarginReq = "LookAheadInitMarginReq";
        public const string LookAheadMaintMarginReq = "LookAheadMaintMarginReq";
        public const string LookAheadAvailableFunds = "LookAheadAvailableFunds";
        public const string LookAheadExcessLiquidity = "LookAheadExcessLiquidity";
        public const string HighestSeverity = "HighestSeverity";
        public const string DayTradesRemaining = "DayTradesRemaining";
        public const string Leverage = "Leverage";

        /// <summary>Every tag above, comma separated, as reqAccountSummary takes them.</summary>
        public static string GetAllTags()
        {
            return string.Join(",", AccountType, NetLiquidation, TotalCashValue, SettledCash, AccruedCash, BuyingPower, EquityWithLoanValue,
                PreviousEquityWithLoanValue, GrossPositionValue, ReqTEquity, ReqTMargin, SMA, InitMarginReq, MaintMarginReq, AvailableFunds,
                ExcessLiquidity, Cushion, FullInitMarginReq, FullMaintMarginReq, FullAvailableFunds, FullExcessLiquidity, LookAheadNextChange,
                LookAheadInitMarginReq, LookAheadMaintMarginReq, LookAheadAvailableFunds, LookAheadExcessLiquidity, HighestSeverity,
                DayTradesRemaining, Leverage);
        }
    }
}
