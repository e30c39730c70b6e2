// The numeric formats the cointegration result grid gives its columns (GenericColumnTag.NumericFormat, used as
// value.ToString(format)); the class is in no file. Each pattern is read from its name (decimals after the underscore;
// CURRENCY_2 as NUMBER_2, without a currency sign, since it also formats the confidence level): a guess.
namespace lorriTix
{
    internal static class NumberFormat
    {
        internal const string NUMBER_0 = "#,##0";
        internal const string NUMBER_2 = "#,##0.00";
        internal const string NUMBER_4 = "#,##0.0000";
        internal const string CURRENCY_2 = "#,##0.00";
    }
}
