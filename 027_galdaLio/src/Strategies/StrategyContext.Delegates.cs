// The event delegate types StrategyContext raises (FireOnOptionSet*, FireOnMainUnderlyingChanged,
// FireOnDividendPayment, FireOnAccountMismatch, messageHandler); no file of the tree held them.
using System;
using System.Collections.Generic;
using DataFeed;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        public delegate void OnOptionSetZeroDelegate(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass);

        public delegate void OnOptionSetPricesDelegate(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass, double? bid, double? ask, double? last);

        public delegate void OnOptionSetVolatilityDelegate(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass, double volatility);

        public delegate void OnMainUnderlyingChangedDelegate(StrategyContext sender, Underlyings.Underlying underlying);

        public delegate void OnDividendPaymentDelegate(object sender, Underlyings.Underlying underlying, double currentValue, double paymentValue);

        public delegate void OnMessageNotificationDelegate(StrategyContext sender, string title, string message, NotificationPriority priority);

        public delegate void OnAccountMismatchDelegate(object source, HashSet<string> previousIBAccounts, HashSet<string> currentlySetIBAccounts);
    }
}
