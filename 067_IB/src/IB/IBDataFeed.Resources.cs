using System.Globalization;
using System.Resources;

// Resource strings the feed reads that the part's resource classes lack; looked up by name like the generated members
// (no resource file with these names is in the source, so the lookups give null).
namespace IB.Properties
{
    internal partial class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager => resourceManager ??= new ResourceManager("IB.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo Culture { get; set; }

        internal static string Additional__0_1076821416 => ResourceManager.GetString("Additional__0_1076821416", Culture);
        internal static string Additional__0_1623496724 => ResourceManager.GetString("Additional__0_1623496724", Culture);
        internal static string Additional__0_1623497347 => ResourceManager.GetString("Additional__0_1623497347", Culture);
        internal static string Additional__0_1623497359 => ResourceManager.GetString("Additional__0_1623497359", Culture);
        internal static string Additional__0_1623497454 => ResourceManager.GetString("Additional__0_1623497454", Culture);
        internal static string Additional__0_2__2037113697 => ResourceManager.GetString("Additional__0_2__2037113697", Culture);
        internal static string Additional__0_32551517 => ResourceManager.GetString("Additional__0_32551517", Culture);
        internal static string Additional__0_4_1816092666 => ResourceManager.GetString("Additional__0_4_1816092666", Culture);
        internal static string Additional__1_79190800 => ResourceManager.GetString("Additional__1_79190800", Culture);
        internal static string Additional__3_1076821386 => ResourceManager.GetString("Additional__3_1076821386", Culture);
        internal static string Additional__6_1076821422 => ResourceManager.GetString("Additional__6_1076821422", Culture);
        internal static string DFIB_IB_Product => ResourceManager.GetString("DFIB_IB_Product", Culture);
        internal static string IB_XL_InCurrencyConverter => ResourceManager.GetString("IB_XL_InCurrencyConverter", Culture);
        internal static string InvalidTradingGroup => ResourceManager.GetString("InvalidTradingGroup", Culture);
        internal static string MultiLeg_parameter_is_null => ResourceManager.GetString("MultiLeg_parameter_is_null", Culture);
        internal static string NonGuaranteedComboFooter => ResourceManager.GetString("NonGuaranteedComboFooter", Culture);
        internal static string NonGuaranteedComboKey => ResourceManager.GetString("NonGuaranteedComboKey", Culture);
        internal static string OptionsChain_Completed => ResourceManager.GetString("OptionsChain_Completed", Culture);
        internal static string OrderIDNotFound => ResourceManager.GetString("OrderIDNotFound", Culture);
        internal static string OrderRequestNotFound => ResourceManager.GetString("OrderRequestNotFound", Culture);
        internal static string PaperTradingOnly => ResourceManager.GetString("PaperTradingOnly", Culture);
        internal static string Request_parameter_is_null => ResourceManager.GetString("Request_parameter_is_null", Culture);
        internal static string SC => ResourceManager.GetString("SC", Culture);
        internal static string SC_2 => ResourceManager.GetString("SC_2", Culture);
        internal static string SQLNull => ResourceManager.GetString("SQLNull", Culture);
        internal static string SendOrder => ResourceManager.GetString("SendOrder", Culture);
        internal static string SymbolManagerConnector_UnderlyingGrid_PreloadedSymbolsTable => ResourceManager.GetString("SymbolManagerConnector_UnderlyingGrid_PreloadedSymbolsTable", Culture);
        internal static string UnableToLocateOrder => ResourceManager.GetString("UnableToLocateOrder", Culture);
        internal static string UnableToRetrieveOrderRequest => ResourceManager.GetString("UnableToRetrieveOrderRequest", Culture);
        internal static string beeBookControl_all => ResourceManager.GetString("beeBookControl_all", Culture);
        internal static string ctlBookSettings__0_55820428 => ResourceManager.GetString("ctlBookSettings__0_55820428", Culture);
        internal static string ctlBook_IB_LP_ClearingIDform => ResourceManager.GetString("ctlBook_IB_LP_ClearingIDform", Culture);
        internal static string ctlBook_IB_LP_Clearingformform => ResourceManager.GetString("ctlBook_IB_LP_Clearingformform", Culture);
        internal static string ctlBook_IB_LP_ContractVolform => ResourceManager.GetString("ctlBook_IB_LP_ContractVolform", Culture);
        internal static string ctlBook_IB_LP_Denominationform => ResourceManager.GetString("ctlBook_IB_LP_Denominationform", Culture);
        internal static string ctlBook_IB_LP_FuturesString => ResourceManager.GetString("ctlBook_IB_LP_FuturesString", Culture);
        internal static string ctlBook_IB_LP_LocalString => ResourceManager.GetString("ctlBook_IB_LP_LocalString", Culture);
        internal static string ctlBook_IB_LP_SMART => ResourceManager.GetString("ctlBook_IB_LP_SMART", Culture);
        internal static string ctlBook_IB_LP_TickValueform => ResourceManager.GetString("ctlBook_IB_LP_TickValueform", Culture);
        internal static string Cache => ResourceManager.GetString("Cache", Culture);
        internal static string ctlIBAccounts_INT_DownloadAndMergeContractsCache_Downloadingcha => ResourceManager.GetString("ctlIBAccounts_INT_DownloadAndMergeContractsCache_Downloadingcha", Culture);
        internal static string ctlIBAccounts_INT_DownloadAndMergeContractsCache_Clearingup => ResourceManager.GetString("ctlIBAccounts_INT_DownloadAndMergeContractsCache_Clearingup", Culture);

        internal static DataFeed.BracketOrderType GetBracketOrderType<T>(T order, int key1, char key2) where T : DataFeed.RealMarketOrder => order.BracketOrderType;
    }
}

namespace IB.Resources
{
    // Also holds the obfuscator decoder DecodeString, whose string table is not in the source.
    internal sealed partial class ResourceBatch
    {
        internal static string DecodeString(int key1, int key2) => "";

        internal static string Commission => ResourceManager.GetString("Commission", resourceCulture);
        internal static string CommissionCurrency => ResourceManager.GetString("CommissionCurrency", resourceCulture);
        internal static string DataFeedName => ResourceManager.GetString("DataFeedName", resourceCulture);
        internal static string EquityAfter => ResourceManager.GetString("EquityAfter", resourceCulture);
        internal static string EquityBefore => ResourceManager.GetString("EquityBefore", resourceCulture);
        internal static string EquityChange => ResourceManager.GetString("EquityChange", resourceCulture);
        internal static string ErrorCannotFindRequestIDToStopDownloading_ => ResourceManager.GetString("ErrorCannotFindRequestIDToStopDownloading_", resourceCulture);
        internal static string FutureDescriptionFormat => ResourceManager.GetString("FutureDescriptionFormat", resourceCulture);
        internal static string FutureShortDescriptionFormat => ResourceManager.GetString("FutureShortDescriptionFormat", resourceCulture);
        internal static string IBDataFeed_securityDefinitionOptionParameterEnd_ReqId__0_End_arrived_ => ResourceManager.GetString("IBDataFeed_securityDefinitionOptionParameterEnd_ReqId__0_End_arrived_", resourceCulture);
        internal static string IBDataFeed_securityDefinitionOptionParameter_End_arrived_invalid_reqID__0_ => ResourceManager.GetString("IBDataFeed_securityDefinitionOptionParameter_End_arrived_invalid_reqID__0_", resourceCulture);
        internal static string IBDataFeed_securityDefinitionOptionParameter_OptionChain_Arrived__Request__ => ResourceManager.GetString("IBDataFeed_securityDefinitionOptionParameter_OptionChain_Arrived__Request__", resourceCulture);
        internal static string IBDataFeed_securityDefinitionOptionParameter_OptionChain_Arrived__without_call_ => ResourceManager.GetString("IBDataFeed_securityDefinitionOptionParameter_OptionChain_Arrived__without_call_", resourceCulture);
        internal static string IBDataFeed_securityDefinitionOptionParameter__ => ResourceManager.GetString("IBDataFeed_securityDefinitionOptionParameter__", resourceCulture);
        internal static string IB_ConnectBeforeGettingHistory => ResourceManager.GetString("IB_ConnectBeforeGettingHistory", resourceCulture);
        internal static string IB_DataFeed_Exit => ResourceManager.GetString("IB_DataFeed_Exit", resourceCulture);
        internal static string IB_ErrorHistoryNoResult => ResourceManager.GetString("IB_ErrorHistoryNoResult", resourceCulture);
        internal static string IB_ErrorIntervalsNotValid => ResourceManager.GetString("IB_ErrorIntervalsNotValid", resourceCulture);
        internal static string InitialMarginAfter => ResourceManager.GetString("InitialMarginAfter", resourceCulture);
        internal static string InitialMarginBefore => ResourceManager.GetString("InitialMarginBefore", resourceCulture);
        internal static string InitialMarginChange => ResourceManager.GetString("InitialMarginChange", resourceCulture);
        internal static string LoggingConnectToServerFailMessage_ => ResourceManager.GetString("LoggingConnectToServerFailMessage_", resourceCulture);
        internal static string MaintenanceMarginAfter => ResourceManager.GetString("MaintenanceMarginAfter", resourceCulture);
        internal static string MaintenanceMarginBefore => ResourceManager.GetString("MaintenanceMarginBefore", resourceCulture);
        internal static string MaintenanceMarginChange => ResourceManager.GetString("MaintenanceMarginChange", resourceCulture);
        internal static string Market => ResourceManager.GetString("Market", resourceCulture);
        internal static string MaxCommission => ResourceManager.GetString("MaxCommission", resourceCulture);
        internal static string MinCommission => ResourceManager.GetString("MinCommission", resourceCulture);
        internal static string NoneDesc => ResourceManager.GetString("NoneDesc", resourceCulture);
        internal static string OptionDescriptionFormat => ResourceManager.GetString("OptionDescriptionFormat", resourceCulture);
        internal static string OptionShortDescriptionFormat => ResourceManager.GetString("OptionShortDescriptionFormat", resourceCulture);
        internal static string OrderStatus_PreSubmitted => ResourceManager.GetString("OrderStatus_PreSubmitted", resourceCulture);
        internal static string Parent_control_cannot_be_null => ResourceManager.GetString("Parent_control_cannot_be_null", resourceCulture);
        internal static string Previous_order_not_found => ResourceManager.GetString("Previous_order_not_found", resourceCulture);
        internal static string Status => ResourceManager.GetString("Status", resourceCulture);
        internal static string StrikeFormat => ResourceManager.GetString("StrikeFormat", resourceCulture);
        internal static string WarningText => ResourceManager.GetString("WarningText", resourceCulture);
        internal static string slRequest_cannot_be_null => ResourceManager.GetString("slRequest_cannot_be_null", resourceCulture);
        internal static string tpRequest_cannot_be_null => ResourceManager.GetString("tpRequest_cannot_be_null", resourceCulture);
    }
}
