namespace Fendetix.Properties
{
    /// <summary>
    /// The assembly's resource strings. Their table is not in the source: each gives its own name, so the account summary's
    /// labels (keys of one sorted dictionary) stay distinct.
    /// </summary>
    internal static class Resources
    {
        internal static string APIconnectionFailed => nameof(APIconnectionFailed);
        internal static string DataFeedName => nameof(DataFeedName);
        internal static string DeribiMarginBalanceLabel => nameof(DeribiMarginBalanceLabel);
        internal static string FendetixAccountType => nameof(FendetixAccountType);
        internal static string FendetixAvailableFunds => nameof(FendetixAvailableFunds);
        internal static string FendetixAvailableWithdrawalFunds => nameof(FendetixAvailableWithdrawalFunds);
        internal static string FendetixBalance => nameof(FendetixBalance);
        internal static string FendetixEquityLabel => nameof(FendetixEquityLabel);
        internal static string FendetixFuturesPLLabel => nameof(FendetixFuturesPLLabel);
        internal static string FendetixFuturesSessionRealizedPLLabel => nameof(FendetixFuturesSessionRealizedPLLabel);
        internal static string FendetixFuturesSessionUnRealizedPLLabel => nameof(FendetixFuturesSessionUnRealizedPLLabel);
        internal static string FendetixInitialMarginLabel => nameof(FendetixInitialMarginLabel);
        internal static string FendetixMaintenanceMarginLabel => nameof(FendetixMaintenanceMarginLabel);
        internal static string FendetixOptionsDeltaLabelCaption => nameof(FendetixOptionsDeltaLabelCaption);
        internal static string FendetixOptionsGammaLabelCaption => nameof(FendetixOptionsGammaLabelCaption);
        internal static string FendetixOptionsPLLabel => nameof(FendetixOptionsPLLabel);
        internal static string FendetixRefferalID => nameof(FendetixRefferalID);
        internal static string FendetixSessionRealizedLabel => nameof(FendetixSessionRealizedLabel);
        internal static string FendetixSessionUnrealizedLabel => nameof(FendetixSessionUnrealizedLabel);
        internal static string FendetixTotalDeltaLabelCaption => nameof(FendetixTotalDeltaLabelCaption);
        internal static string FendetixTotalPLLabel => nameof(FendetixTotalPLLabel);
    }
}
