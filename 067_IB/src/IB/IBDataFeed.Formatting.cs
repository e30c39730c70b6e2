/*
 * Turns an IB contract or execution into flat "Key=Value" text. Both helpers return an empty
 * string for null input. Otherwise they append labelled fields in a fixed order, each followed by
 * a delimiter chosen by the multiline flag. Numeric fields are formatted with the invariant
 * culture, so decimal separators do not depend on the machine's locale.
 */
namespace IB
{
    using System.Globalization;
    using System.Text;

    using DataFeed;

    using IBApi;

    // IB datafeed based on .NET API
    /// <summary>
    /// IB (Interactive Brokers) datafeed based on native .NET client API
    /// </summary>
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Serializes contract to string
        /// </summary>
        private static string ContractToString(Contract contract, bool multiline, bool withContractID)
        {
            // A null contract yields an empty string rather than an exception.
            if (contract == null)
                return string.Empty;

            StringBuilder resultStrBuilder = new StringBuilder();

            // The delimiter follows every field, including the last, so the output always ends
            // with it; a single-line result looks like "Symbol=X#SecType=STK#...#LocalSymbol=#".
            // Properties that are empty still emit their key, as in "Right=#".
            string lineDelimiter = multiline ? "\r\n" : "#";

            resultStrBuilder.Append("Symbol=").Append(contract.Symbol).Append(lineDelimiter);
            resultStrBuilder.Append("SecType=").Append(contract.SecType).Append(lineDelimiter);
            resultStrBuilder.Append("Exchange=").Append(contract.Exchange).Append(lineDelimiter);
            resultStrBuilder.Append("PrimaryExch=").Append(contract.PrimaryExch).Append(lineDelimiter);
            resultStrBuilder.Append("Currency=").Append(contract.Currency).Append(lineDelimiter);
            resultStrBuilder.Append("Multiplier=").Append(contract.Multiplier).Append(lineDelimiter);
            // The "Expiry" label carries LastTradeDateOrContractMonth.
            resultStrBuilder.Append("Expiry=").Append(contract.LastTradeDateOrContractMonth).Append(lineDelimiter);
            resultStrBuilder.Append("Right=").Append(contract.Right).Append(lineDelimiter);
            // With the invariant culture, a strike of 150.5 renders as "150.5" and never as
            // "150,5".
            resultStrBuilder.Append("Strike=").Append(contract.Strike.ToString(CultureInfo.InvariantCulture)).Append(lineDelimiter);
            resultStrBuilder.Append("TradingClass=").Append(contract.TradingClass).Append(lineDelimiter);
            resultStrBuilder.Append("LocalSymbol=").Append(contract.LocalSymbol).Append(lineDelimiter);

            // The contract ID is written only on request, and always as the final field.
            if (withContractID)
                resultStrBuilder.Append("ContractID=").Append(contract.ConId).Append(lineDelimiter);

            return resultStrBuilder.ToString();
        }

        /// <summary>
        /// Serializes an execution using the same layout and null handling as ContractToString.
        /// </summary>
        private static string ExecutionToString(Execution execution, bool multiline)
        {
            if (execution == null)
                return string.Empty;

            StringBuilder resultStrBuilder = new StringBuilder();

            string lineDelimiter = multiline ? "\r\n" : "#";

            // The delimiter is concatenated into the format string; neither "#" nor "\r\n"
            // contains braces, so the format stays valid.
            resultStrBuilder.AppendFormat("OrderId={0}" + lineDelimiter, execution.OrderId);
            resultStrBuilder.AppendFormat("ClientId={0}" + lineDelimiter, execution.ClientId);
            resultStrBuilder.AppendFormat("ExecId={0}" + lineDelimiter, execution.ExecId);
            resultStrBuilder.AppendFormat("Time={0}" + lineDelimiter, execution.Time);
            resultStrBuilder.AppendFormat("AcctNumber={0}" + lineDelimiter, execution.AcctNumber);
            resultStrBuilder.AppendFormat("Exchange={0}" + lineDelimiter, execution.Exchange);
            resultStrBuilder.AppendFormat("Side={0}" + lineDelimiter, execution.Side);
            // Numeric values are converted to invariant strings first, so AppendFormat's
            // current-culture formatting never touches them.
            resultStrBuilder.AppendFormat("Shares={0}" + lineDelimiter, execution.Shares.ToString(CultureInfo.InvariantCulture));
            resultStrBuilder.AppendFormat("Price={0}" + lineDelimiter, execution.Price.ToString(CultureInfo.InvariantCulture));
            resultStrBuilder.AppendFormat("PermId={0}" + lineDelimiter, execution.PermId);
            resultStrBuilder.AppendFormat("Liquidation={0}" + lineDelimiter, execution.Liquidation);
            resultStrBuilder.AppendFormat("CumQty={0}" + lineDelimiter, execution.CumQty.ToString(CultureInfo.InvariantCulture));
            resultStrBuilder.AppendFormat("AvgPrice={0}" + lineDelimiter, execution.AvgPrice.ToString(CultureInfo.InvariantCulture));
            resultStrBuilder.AppendFormat("OrderRef={0}" + lineDelimiter, execution.OrderRef);
            resultStrBuilder.AppendFormat("EvRule={0}" + lineDelimiter, execution.EvRule);
            resultStrBuilder.AppendFormat("EvMultiplier={0}" + lineDelimiter, execution.EvMultiplier.ToString(CultureInfo.InvariantCulture));
            resultStrBuilder.AppendFormat("ModelCode={0}" + lineDelimiter, execution.ModelCode);
            // A null LastLiquidity becomes an empty value, so the output still contains
            // "LastLiquidity=" followed by the delimiter.
            resultStrBuilder.AppendFormat("LastLiquidity={0}" + lineDelimiter, (execution.LastLiquidity != null) ? execution.LastLiquidity.ToString() : string.Empty);
            return resultStrBuilder.ToString();
        }
    }
}
