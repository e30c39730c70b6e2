using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using DataFeed;

namespace galdaLio.Resources
{
    // Proxy wrappers the callers name in this class: each does what its name says; the trailing
    // int/char arguments are obfuscation and ignored. A decoder's table is not in the source, so it returns no text.
    public partial class ColumnsHelper
    {
        internal static string AskStatus => "";
        internal static string BidStatus => "";
        internal static string ColorFormat => "";
        internal static string ControlFormat => "";
        internal static string DaysToExpiry => "";
        internal static string DecimalFormat => "";
        internal static string DefaultDateTimeFormat => "";
        internal static string DefaultNumberFormat => "";
        internal static string DeltaFormat => "";
        internal static string DirectionalFormat => "";
        internal static string Enabled => "";
        internal static string FutureFormat => "";
        internal static string GammaFormat => "";
        internal static string GreekColor => "";
        internal static string GreekFormat => "";
        internal static string LastStatus => "";
        internal static string LotFormat => "";
        internal static string MultiplierFormat => "";
        internal static string PercentFormat => "";
        internal static string PercentMoneyFormat => "";
        internal static string PercentSpreadFormat => "";
        internal static string PercentageFormat => "";
        internal static string PortfolioFormat => "";
        internal static string PriceFormat => "";
        internal static string QuantityFormat => "";
        internal static string RateFormat => "";
        internal static string RateSpreadFormat => "";
        internal static string RatioFormat => "";
        internal static string RealtimeFormat => "";
        internal static string RhoFormat => "";
        internal static string SecondGreekFormat => "";
        internal static string SpreadFormat => "";
        internal static string ThetaFormat => "";
        internal static string ThirdGreekFormat => "";
        internal static string TickFormat => "";
        internal static string TimeFormat => "";
        internal static string ValueFormat => "";
        internal static string VegaFormat => "";
        internal static string VetaFormat => "";
        internal static string VommaFormat => "";
        internal static string ZommaFormat => "";
    }
}
