// Classes and members of the SaxoBank feed's App.Streaming helpers that the files call and the tree
// does not hold, written from their callers. The obfuscator's string tables are not in the source,
// so its decoders return no text; the trailing char/int arguments of the helpers are obfuscation.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using calneVo;
using zalneBex;

namespace App.Streaming
{
    using AssetType = global::SaxoBank.AssetType;

    /// <summary>The account-balance view's texts, from the embedded App.Streaming.Resources table.</summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("App.Streaming.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Chart_Currency { get { return ResourceManager.GetString("Chart_Currency", Culture); } }
        internal static string CtlAccountBalance_AccountFundingLimitPT { get { return ResourceManager.GetString("CtlAccountBalance_AccountFundingLimitPT", Culture); } }
        internal static string CtlAccountBalance_AccountNetFundedAmount { get { return ResourceManager.GetString("CtlAccountBalance_AccountNetFundedAmount", Culture); } }
        internal static string CtlAccountBalance_AccountNetFundedAmountpt { get { return ResourceManager.GetString("CtlAccountBalance_AccountNetFundedAmountpt", Culture); } }
        internal static string CtlAccountBalance_AccountRemainingFunding { get { return ResourceManager.GetString("CtlAccountBalance_AccountRemainingFunding", Culture); } }
        internal static string CtlAccountBalance_AccountRemainingFundingpt { get { return ResourceManager.GetString("CtlAccountBalance_AccountRemainingFundingpt", Culture); } }
        internal static string CtlAccountBalance_AccountValueProtectionLimit { get { return ResourceManager.GetString("CtlAccountBalance_AccountValueProtectionLimit", Culture); } }
        internal static string CtlAccountBalance_AccountValueProtectionLimitpt { get { return ResourceManager.GetString("CtlAccountBalance_AccountValueProtectionLimitpt", Culture); } }
        internal static string CtlAccountBalance_CalculationReliability { get { return ResourceManager.GetString("CtlAccountBalance_CalculationReliability", Culture); } }
        internal static string CtlAccountBalance_CalculationReliabilitypt { get { return ResourceManager.GetString("CtlAccountBalance_CalculationReliabilitypt", Culture); } }
        internal static string CtlAccountBalance_CashAvailableForTrading { get { return ResourceManager.GetString("CtlAccountBalance_CashAvailableForTrading", Culture); } }
        internal static string CtlAccountBalance_CashAvailableForTradingpt { get { return ResourceManager.GetString("CtlAccountBalance_CashAvailableForTradingpt", Culture); } }
        internal static string CtlAccountBalance_CashAvailableForWithdrawal { get { return ResourceManager.GetString("CtlAccountBalance_CashAvailableForWithdrawal", Culture); } }
        internal static string CtlAccountBalance_CashAvailableForWithdrawalpt { get { return ResourceManager.GetString("CtlAccountBalance_CashAvailableForWithdrawalpt", Culture); } }
        internal static string CtlAccountBalance_CashBalance { get { return ResourceManager.GetString("CtlAccountBalance_CashBalance", Culture); } }
        internal static string CtlAccountBalance_CashBalancept { get { return ResourceManager.GetString("CtlAccountBalance_CashBalancept", Culture); } }
        internal static string CtlAccountBalance_CashBlocked { get { return ResourceManager.GetString("CtlAccountBalance_CashBlocked", Culture); } }
        internal static string CtlAccountBalance_CashBlockedpt { get { return ResourceManager.GetString("CtlAccountBalance_CashBlockedpt", Culture); } }
        internal static string CtlAccountBalance_ChangesScheduled { get { return ResourceManager.GetString("CtlAccountBalance_ChangesScheduled", Culture); } }
        internal static string CtlAccountBalance_ChangesScheduledpt { get { return ResourceManager.GetString("CtlAccountBalance_ChangesScheduledpt", Culture); } }
        internal static string CtlAccountBalance_ClosedPositionsCount { get { return ResourceManager.GetString("CtlAccountBalance_ClosedPositionsCount", Culture); } }
        internal static string CtlAccountBalance_ClosedPositionsCountpt { get { return ResourceManager.GetString("CtlAccountBalance_ClosedPositionsCountpt", Culture); } }
        internal static string CtlAccountBalance_CollateralAvailable { get { return ResourceManager.GetString("CtlAccountBalance_CollateralAvailable", Culture); } }
        internal static string CtlAccountBalance_CollateralAvailablept { get { return ResourceManager.GetString("CtlAccountBalance_CollateralAvailablept", Culture); } }
        internal static string CtlAccountBalance_CollateralCreditLine { get { return ResourceManager.GetString("CtlAccountBalance_CollateralCreditLine", Culture); } }
        internal static string CtlAccountBalance_CollateralCreditLinept { get { return ResourceManager.GetString("CtlAccountBalance_CollateralCreditLinept", Culture); } }
        internal static string CtlAccountBalance_CollateralCreditValue { get { return ResourceManager.GetString("CtlAccountBalance_CollateralCreditValue", Culture); } }
        internal static string CtlAccountBalance_CollateralCreditValuept { get { return ResourceManager.GetString("CtlAccountBalance_CollateralCreditValuept", Culture); } }
        internal static string CtlAccountBalance_CollateralLoan { get { return ResourceManager.GetString("CtlAccountBalance_CollateralLoan", Culture); } }
        internal static string CtlAccountBalance_CollateralLoanpt { get { return ResourceManager.GetString("CtlAccountBalance_CollateralLoanpt", Culture); } }
        internal static string CtlAccountBalance_CorporateActionUnrealizedAmounts { get { return ResourceManager.GetString("CtlAccountBalance_CorporateActionUnrealizedAmounts", Culture); } }
        internal static string CtlAccountBalance_CorporateActionUnrealizedAmountspt { get { return ResourceManager.GetString("CtlAccountBalance_CorporateActionUnrealizedAmountspt", Culture); } }
        internal static string CtlAccountBalance_CostToClosePositions { get { return ResourceManager.GetString("CtlAccountBalance_CostToClosePositions", Culture); } }
        internal static string CtlAccountBalance_CostToClosePositionspt { get { return ResourceManager.GetString("CtlAccountBalance_CostToClosePositionspt", Culture); } }
        internal static string CtlAccountBalance_CreditLine { get { return ResourceManager.GetString("CtlAccountBalance_CreditLine", Culture); } }
        internal static string CtlAccountBalance_CreditLinept { get { return ResourceManager.GetString("CtlAccountBalance_CreditLinept", Culture); } }
        internal static string CtlAccountBalance_CurrencyDecimals { get { return ResourceManager.GetString("CtlAccountBalance_CurrencyDecimals", Culture); } }
        internal static string CtlAccountBalance_CurrencyDecimalspt { get { return ResourceManager.GetString("CtlAccountBalance_CurrencyDecimalspt", Culture); } }
        internal static string CtlAccountBalance_Currencypt { get { return ResourceManager.GetString("CtlAccountBalance_Currencypt", Culture); } }
        internal static string CtlAccountBalance_FirstFundingDate { get { return ResourceManager.GetString("CtlAccountBalance_FirstFundingDate", Culture); } }
        internal static string CtlAccountBalance_FirstFundingDatept { get { return ResourceManager.GetString("CtlAccountBalance_FirstFundingDatept", Culture); } }
        internal static string CtlAccountBalance_InitialMargin { get { return ResourceManager.GetString("CtlAccountBalance_InitialMargin", Culture); } }
        internal static string CtlAccountBalance_InitialMarginpt { get { return ResourceManager.GetString("CtlAccountBalance_InitialMarginpt", Culture); } }
        internal static string CtlAccountBalance_IntradayMarginDiscount { get { return ResourceManager.GetString("CtlAccountBalance_IntradayMarginDiscount", Culture); } }
        internal static string CtlAccountBalance_IntradayMarginDiscountpt { get { return ResourceManager.GetString("CtlAccountBalance_IntradayMarginDiscountpt", Culture); } }
        internal static string CtlAccountBalance_IsPortfolioMarginModelSimple { get { return ResourceManager.GetString("CtlAccountBalance_IsPortfolioMarginModelSimple", Culture); } }
        internal static string CtlAccountBalance_IsPortfolioMarginModelSimplept { get { return ResourceManager.GetString("CtlAccountBalance_IsPortfolioMarginModelSimplept", Culture); } }
        internal static string CtlAccountBalance_MarginAvailableForTrading { get { return ResourceManager.GetString("CtlAccountBalance_MarginAvailableForTrading", Culture); } }
        internal static string CtlAccountBalance_MarginAvailableForTradingpt { get { return ResourceManager.GetString("CtlAccountBalance_MarginAvailableForTradingpt", Culture); } }
        internal static string CtlAccountBalance_MarginCollateralNotAvailable { get { return ResourceManager.GetString("CtlAccountBalance_MarginCollateralNotAvailable", Culture); } }
        internal static string CtlAccountBalance_MarginCollateralNotAvailablept { get { return ResourceManager.GetString("CtlAccountBalance_MarginCollateralNotAvailablept", Culture); } }
        internal static string CtlAccountBalance_MarginExposureCoveragePct { get { return ResourceManager.GetString("CtlAccountBalance_MarginExposureCoveragePct", Culture); } }
        internal static string CtlAccountBalance_MarginExposureCoveragePctpt { get { return ResourceManager.GetString("CtlAccountBalance_MarginExposureCoveragePctpt", Culture); } }
        internal static string CtlAccountBalance_MarginNetExposure { get { return ResourceManager.GetString("CtlAccountBalance_MarginNetExposure", Culture); } }
        internal static string CtlAccountBalance_MarginNetExposurept { get { return ResourceManager.GetString("CtlAccountBalance_MarginNetExposurept", Culture); } }
        internal static string CtlAccountBalance_MarginOverviewGroups { get { return ResourceManager.GetString("CtlAccountBalance_MarginOverviewGroups", Culture); } }
        internal static string CtlAccountBalance_MarginOverviewGroupspt { get { return ResourceManager.GetString("CtlAccountBalance_MarginOverviewGroupspt", Culture); } }
        internal static string CtlAccountBalance_MarginUsedByCurrentPositions { get { return ResourceManager.GetString("CtlAccountBalance_MarginUsedByCurrentPositions", Culture); } }
        internal static string CtlAccountBalance_MarginUsedByCurrentPositionspt { get { return ResourceManager.GetString("CtlAccountBalance_MarginUsedByCurrentPositionspt", Culture); } }
        internal static string CtlAccountBalance_MarginUtilizationPct { get { return ResourceManager.GetString("CtlAccountBalance_MarginUtilizationPct", Culture); } }
        internal static string CtlAccountBalance_MarginUtilizationPctpt { get { return ResourceManager.GetString("CtlAccountBalance_MarginUtilizationPctpt", Culture); } }
        internal static string CtlAccountBalance_NetEquityForMargin { get { return ResourceManager.GetString("CtlAccountBalance_NetEquityForMargin", Culture); } }
        internal static string CtlAccountBalance_NetEquityForMarginpt { get { return ResourceManager.GetString("CtlAccountBalance_NetEquityForMarginpt", Culture); } }
        internal static string CtlAccountBalance_NetPositionsCount { get { return ResourceManager.GetString("CtlAccountBalance_NetPositionsCount", Culture); } }
        internal static string CtlAccountBalance_NetPositionsCountpt { get { return ResourceManager.GetString("CtlAccountBalance_NetPositionsCountpt", Culture); } }
        internal static string CtlAccountBalance_No { get { return ResourceManager.GetString("CtlAccountBalance_No", Culture); } }
        internal static string CtlAccountBalance_NonMarginPositionsValue { get { return ResourceManager.GetString("CtlAccountBalance_NonMarginPositionsValue", Culture); } }
        internal static string CtlAccountBalance_NonMarginPositionsValuept { get { return ResourceManager.GetString("CtlAccountBalance_NonMarginPositionsValuept", Culture); } }
        internal static string CtlAccountBalance_OpenIpoOrdersCount { get { return ResourceManager.GetString("CtlAccountBalance_OpenIpoOrdersCount", Culture); } }
        internal static string CtlAccountBalance_OpenIpoOrdersCountpt { get { return ResourceManager.GetString("CtlAccountBalance_OpenIpoOrdersCountpt", Culture); } }
        internal static string CtlAccountBalance_OpenPositionsCount { get { return ResourceManager.GetString("CtlAccountBalance_OpenPositionsCount", Culture); } }
        internal static string CtlAccountBalance_OpenPositionsCountpt { get { return ResourceManager.GetString("CtlAccountBalance_OpenPositionsCountpt", Culture); } }
        internal static string CtlAccountBalance_OptionPremiumsMarketValue { get { return ResourceManager.GetString("CtlAccountBalance_OptionPremiumsMarketValue", Culture); } }
        internal static string CtlAccountBalance_OptionPremiumsMarketValuept { get { return ResourceManager.GetString("CtlAccountBalance_OptionPremiumsMarketValuept", Culture); } }
        internal static string CtlAccountBalance_OrdersCount { get { return ResourceManager.GetString("CtlAccountBalance_OrdersCount", Culture); } }
        internal static string CtlAccountBalance_OrdersCountpt { get { return ResourceManager.GetString("CtlAccountBalance_OrdersCountpt", Culture); } }
        internal static string CtlAccountBalance_OtherCollateral { get { return ResourceManager.GetString("CtlAccountBalance_OtherCollateral", Culture); } }
        internal static string CtlAccountBalance_OtherCollateralpt { get { return ResourceManager.GetString("CtlAccountBalance_OtherCollateralpt", Culture); } }
        internal static string CtlAccountBalance_SettlementLine { get { return ResourceManager.GetString("CtlAccountBalance_SettlementLine", Culture); } }
        internal static string CtlAccountBalance_SettlementLinept { get { return ResourceManager.GetString("CtlAccountBalance_SettlementLinept", Culture); } }
        internal static string CtlAccountBalance_SettlementValue { get { return ResourceManager.GetString("CtlAccountBalance_SettlementValue", Culture); } }
        internal static string CtlAccountBalance_SettlementValuept { get { return ResourceManager.GetString("CtlAccountBalance_SettlementValuept", Culture); } }
        internal static string CtlAccountBalance_SpendingPower { get { return ResourceManager.GetString("CtlAccountBalance_SpendingPower", Culture); } }
        internal static string CtlAccountBalance_SpendingPowerpt { get { return ResourceManager.GetString("CtlAccountBalance_SpendingPowerpt", Culture); } }
        internal static string CtlAccountBalance_TotalRiskLine { get { return ResourceManager.GetString("CtlAccountBalance_TotalRiskLine", Culture); } }
        internal static string CtlAccountBalance_TotalRiskLinept { get { return ResourceManager.GetString("CtlAccountBalance_TotalRiskLinept", Culture); } }
        internal static string CtlAccountBalance_TotalValue { get { return ResourceManager.GetString("CtlAccountBalance_TotalValue", Culture); } }
        internal static string CtlAccountBalance_TotalValuept { get { return ResourceManager.GetString("CtlAccountBalance_TotalValuept", Culture); } }
        internal static string CtlAccountBalance_TradingLine { get { return ResourceManager.GetString("CtlAccountBalance_TradingLine", Culture); } }
        internal static string CtlAccountBalance_TradingLinept { get { return ResourceManager.GetString("CtlAccountBalance_TradingLinept", Culture); } }
        internal static string CtlAccountBalance_TransactionsNotBooked { get { return ResourceManager.GetString("CtlAccountBalance_TransactionsNotBooked", Culture); } }
        internal static string CtlAccountBalance_TransactionsNotBookedDetail { get { return ResourceManager.GetString("CtlAccountBalance_TransactionsNotBookedDetail", Culture); } }
        internal static string CtlAccountBalance_TransactionsNotBookedpt { get { return ResourceManager.GetString("CtlAccountBalance_TransactionsNotBookedpt", Culture); } }
        internal static string CtlAccountBalance_TriggerOrdersCount { get { return ResourceManager.GetString("CtlAccountBalance_TriggerOrdersCount", Culture); } }
        internal static string CtlAccountBalance_TriggerOrdersCountpt { get { return ResourceManager.GetString("CtlAccountBalance_TriggerOrdersCountpt", Culture); } }
        internal static string CtlAccountBalance_UnrealizedMarginClosedProfitLoss { get { return ResourceManager.GetString("CtlAccountBalance_UnrealizedMarginClosedProfitLoss", Culture); } }
        internal static string CtlAccountBalance_UnrealizedMarginClosedProfitLosspt { get { return ResourceManager.GetString("CtlAccountBalance_UnrealizedMarginClosedProfitLosspt", Culture); } }
        internal static string CtlAccountBalance_UnrealizedMarginOpenProfitLoss { get { return ResourceManager.GetString("CtlAccountBalance_UnrealizedMarginOpenProfitLoss", Culture); } }
        internal static string CtlAccountBalance_UnrealizedMarginOpenProfitLosspt { get { return ResourceManager.GetString("CtlAccountBalance_UnrealizedMarginOpenProfitLosspt", Culture); } }
        internal static string CtlAccountBalance_UnrealizedMarginProfitLoss { get { return ResourceManager.GetString("CtlAccountBalance_UnrealizedMarginProfitLoss", Culture); } }
        internal static string CtlAccountBalance_UnrealizedMarginProfitLosspt { get { return ResourceManager.GetString("CtlAccountBalance_UnrealizedMarginProfitLosspt", Culture); } }
        internal static string CtlAccountBalance_UnrealizedPositionsValue { get { return ResourceManager.GetString("CtlAccountBalance_UnrealizedPositionsValue", Culture); } }
        internal static string CtlAccountBalance_UnrealizedPositionsValuept { get { return ResourceManager.GetString("CtlAccountBalance_UnrealizedPositionsValuept", Culture); } }
        internal static string CtlAccountBalance_VariationMargin { get { return ResourceManager.GetString("CtlAccountBalance_VariationMargin", Culture); } }
        internal static string CtlAccountBalance_VariationMarginCashBalance { get { return ResourceManager.GetString("CtlAccountBalance_VariationMarginCashBalance", Culture); } }
        internal static string CtlAccountBalance_VariationMarginCashBalancept { get { return ResourceManager.GetString("CtlAccountBalance_VariationMarginCashBalancept", Culture); } }
        internal static string CtlAccountBalance_VariationMarginThreshold { get { return ResourceManager.GetString("CtlAccountBalance_VariationMarginThreshold", Culture); } }
        internal static string CtlAccountBalance_VariationMarginThresholdpt { get { return ResourceManager.GetString("CtlAccountBalance_VariationMarginThresholdpt", Culture); } }
        internal static string CtlAccountBalance_VariationMarginpt { get { return ResourceManager.GetString("CtlAccountBalance_VariationMarginpt", Culture); } }
        internal static string CtlAccountBalance_Yes { get { return ResourceManager.GetString("CtlAccountBalance_Yes", Culture); } }
        internal static string FrmProperties_AccountFundingLimit { get { return ResourceManager.GetString("FrmProperties_AccountFundingLimit", Culture); } }
        internal static string Resource_Detail { get { return ResourceManager.GetString("Resource_Detail", Culture); } }
        internal static string Variables_ERROR { get { return ResourceManager.GetString("Variables_ERROR", Culture); } }
    }

    /// <summary>
    /// The names the account views use for a row's parts: label (Name), value, tooltip (Note) and
    /// nested panel; the layout calls all fill a grid panel from the rows.
    /// </summary>
    internal sealed partial class BenchmarkRow
    {
        public string Label { get { return Name; } set { Name = value; } }
        public string Key { get { return Name; } set { Name = value; } }
        public string Header1 { get { return Name; } set { Name = value; } }
        public string Header2 { get { return Value; } set { Value = value; } }
        public string ToolTip { get { return Note; } set { Note = value; } }
        public string Tooltip { get { return Note; } set { Note = value; } }
        public string Header3 { get { return Note; } set { Note = value; } }
        public string TagResource { get { return Note; } set { Note = value; } }
        public GridPanel GridPanel { get { return Panel; } set { Panel = value; } }
        public GridPanel BenchmarkPanel { get { return Panel; } set { Panel = value; } }
        public GridPanel NestedPanel { get { return Panel; } set { Panel = value; } }
        public GridPanel SubSet { get { return Panel; } set { Panel = value; } }

        public static void CreateTreeGridLayout(List<BenchmarkRow> rows, GridPanel grid) { PopulateGrid(rows, grid); }
        public static void FillPanel(List<BenchmarkRow> rows, GridPanel grid) { PopulateGrid(rows, grid); }
        public static void Populate(List<BenchmarkRow> rows, GridPanel grid) { PopulateGrid(rows, grid); }
        public static void FillGrid(List<BenchmarkRow> rows, GridPanel grid) { PopulateGrid(rows, grid); }
    }

    internal static partial class AppHelpers
    {
        internal static string ResolveLabel(int key, object table, int salt)
        {
            return "";
        }

        internal static string ResolveText(object table, int key, int salt, object owner)
        {
            return "";
        }

        internal static void Change<T0>(System.Threading.Timer timer, int dueTime, int period, int keyA, char keyB)
        {
            timer.Change(dueTime, period);
        }
    }

    internal sealed partial class JsonRestSerializer
    {
        internal static string LookupCachedName(int key, int salt, object owner)
        {
            return "";
        }

        internal static string LookupCachedString(int key, object owner, int salt)
        {
            return "";
        }

        internal static bool CompareStringsWithPrefix(string text, string prefix, int keyA, int keyB)
        {
            return text != null && prefix != null && text.StartsWith(prefix, StringComparison.Ordinal);
        }

        internal static int GetTickCount(int keyA, int keyB)
        {
            return Environment.TickCount;
        }

        internal static void LogErrorFormat<T0, T1, T2, T3>(T2 logger, T0 format, T1 first, T3 second, int keyA, int keyB) where T2 : Logger
        {
            logger.ErrorFormat(format as string, first, second);
        }

        internal static void ProcessTickItem(Tick tick, int keyA, int keyB)
        {
            TickCache.ProcessTick(tick);
        }
    }

    internal static partial class ComboBoxHelper
    {
        internal static string ResolveText(object table, int salt, int key)
        {
            return "";
        }

        internal static string DecodeString(object table, int salt, int key)
        {
            return "";
        }

        /// <summary>Links the prepared replacement to the order it replaces (SingleRealMarketOrder.EditOrder).</summary>
        internal static bool ReplaceOrder<T0, T1, T2>(T1 feed, T0 order, T2 newOrder, int keyA, int keyB) where T0 : SingleRealMarketOrder where T1 : IDataFeed where T2 : SingleRealMarketOrder
        {
            return SingleRealMarketOrder.EditOrder(feed, order, newOrder);
        }

        internal static bool TryLinkOrders(IDataFeed feed, SingleRealMarketOrder order, SingleRealMarketOrder newOrder, int keyA, int keyB)
        {
            return SingleRealMarketOrder.EditOrder(feed, order, newOrder);
        }

        /// <summary>The broker's asset type of a security type (the name the symbols carry), or null.</summary>
        internal static AssetType? ToAssetType(string securityType)
        {
            AssetType assetType;
            return Enum.TryParse(securityType, out assetType) && Enum.IsDefined(typeof(AssetType), assetType) ? assetType : null;
        }

        internal static AssetType? GetAssetType(string securityType) { return ToAssetType(securityType); }
        internal static AssetType? ConvertSecurityTypeToAssetType(string securityType) { return ToAssetType(securityType); }
        internal static AssetType? GetSaxoAssetType(string securityType) { return ToAssetType(securityType); }

        internal static Color GetLightColor(int keyA, int keyB)
        {
            return Color.LightCoral;
        }

        internal static Color GetDarkColor(int keyA, int keyB)
        {
            return Color.DarkRed;
        }
    }

    internal static partial class CodeMarkerAttribute
    {
        internal static void Pause(int milliseconds, int keyA, char keyB)
        {
            Thread.Sleep(milliseconds);
        }

        internal static string GetControlText<T0>(T0 control, char keyA, char keyB) where T0 : Control
        {
            return control.Text;
        }

        internal static string FormatText<T0, T1>(T0 format, T1 arg, int keyA, char keyB) where T0 : class
        {
            return string.Format(format as string, arg);
        }
    }

    /// <summary>The SQL of the instrument-details cache (InstrumentCache2) in its own SQLite file.</summary>
    internal static class InstrumentsDatabaseConstants
    {
        internal const string DatabaseFolder = "Database";
        internal const string DatabaseFile = "saxoInstruments.sqlite";
        internal const string ConnectionString = "Data Source={0};Version=3;";
        internal const string p0 = "@p0";
        internal const string p1 = "@p1";
        internal const string p2 = "@p2";
        internal const string CreateTabel = "CREATE TABLE IF NOT EXISTS INSTRUMENTS_CACHE (KEY TEXT PRIMARY KEY, JSON TEXT, EXPIRY DATETIME);";
        internal const string CreateIndex = "CREATE INDEX IF NOT EXISTS INSTRUMENTS_CACHE_EXPIRY ON INSTRUMENTS_CACHE (EXPIRY);";
        internal const string GetCache = "SELECT JSON FROM INSTRUMENTS_CACHE WHERE KEY = @p0;";
        internal const string GetCache2 = "SELECT JSON FROM INSTRUMENTS_CACHE WHERE KEY = @p0;";
        internal const string DeleteOldCache = "DELETE FROM INSTRUMENTS_CACHE WHERE EXPIRY IS NOT NULL AND EXPIRY < @p0;";
        internal const string UpdateCache = "INSERT OR REPLACE INTO INSTRUMENTS_CACHE (KEY, JSON, EXPIRY) VALUES (@p0, @p1, @p2);";
        internal const string CleanupCache = "DELETE FROM INSTRUMENTS_CACHE WHERE JSON IS NULL;";
        internal const string BackupDatabase = "VACUUM;";
    }

    /// <summary>
    /// How often each symbol was chosen in the symbol search, by identifier; kept in a file between
    /// sessions (SaxoBank.LogOut writes it, Login reads it back).
    /// </summary>
    internal sealed class InstrumentCache : ConcurrentDictionary<string, TradeRecord>
    {
        internal static string CachePath()
        {
            return Path.Combine(global::SaxoBank.SaxoBank.GetDatabasePath(), "instrumentCache.bin");
        }

        internal static InstrumentCache LoadFromFile(string path)
        {
            if (!File.Exists(path))
                return null;
            using (var br = new BinaryReader(File.OpenRead(path)))
                return br.ReadRecord();
        }

        internal void SaveToFile(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bw = new BinaryWriter(File.Create(path)))
                bw.WriteRecord(this);
        }

        internal static InstrumentCache ReadFrom(BinaryReader br)
        {
            var cache = new InstrumentCache();
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                TradeRecord record = br.ReadSnapshot();
                if (record != null && !string.IsNullOrEmpty(record.Name))
                    cache[record.Name] = record;
            }
            return cache;
        }

        internal void WriteTo(BinaryWriter bw)
        {
            var records = new List<TradeRecord>(Values);
            bw.Write(records.Count);
            foreach (TradeRecord record in records)
                bw.WriteSnapshot(record);
        }
    }
}
