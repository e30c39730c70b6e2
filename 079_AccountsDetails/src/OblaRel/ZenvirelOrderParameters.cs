using DataFeed;

namespace OblaRel
{
    // Written from the feed's callers: no file holds it. The broker's order parameters of a
    // position line (its position key in GetOpenPositionBySymbol, its account string in GetAccountString).
    public class ZenvirelOrderParameters : BrokerOrderParameters
    {
        public string ZenvirelAccountNominative = string.Empty;
        public string ZenvirelCurrency = string.Empty;
        public string ZenvirelMarketCode = string.Empty;
        public string ZenvirelProduct = string.Empty;
        public string ZenvirelTradingCode = string.Empty;
        public string ZenvirelOperator = string.Empty;
        public string ZenvirelOperation = string.Empty;
    }

    // The parts of the account string; parameters of another broker give empty parts.
    internal static class ZenvirelOrderParametersExtensions
    {
        public static string GetAccountNominative(this BrokerOrderParameters parameters)
        {
            return (parameters as ZenvirelOrderParameters)?.ZenvirelAccountNominative ?? string.Empty;
        }

        public static string GetProduct(this BrokerOrderParameters parameters)
        {
            return (parameters as ZenvirelOrderParameters)?.ZenvirelProduct ?? string.Empty;
        }

        public static string GetCurrency(this BrokerOrderParameters parameters)
        {
            return (parameters as ZenvirelOrderParameters)?.ZenvirelCurrency ?? string.Empty;
        }

        public static string GetOperator(this BrokerOrderParameters parameters)
        {
            return (parameters as ZenvirelOrderParameters)?.ZenvirelOperator ?? string.Empty;
        }

        public static string GetOperation(this BrokerOrderParameters parameters)
        {
            return (parameters as ZenvirelOrderParameters)?.ZenvirelOperation ?? string.Empty;
        }
    }
}
