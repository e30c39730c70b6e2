namespace IxroLio.Tools.Resources
{
    // piece of ctlStrategyAnalysis.resx.cs: the net price proxy the skew calculator calls
    internal sealed partial class ctlStrategyEvaluator {
        
        internal static double CalculateNetPrice<T0, T1>(T1 underlying, global::System.DateTime firstDate, T0 text, global::System.DateTime secondDate, double value, int code1, short code2) where T0 : class where T1 : global::galdaLio.Underlyings.Underlying {
            // The text argument is cast to string through object. Anything other than a string or
            // null throws InvalidCastException here, before GetNetPrice runs. The dates and value
            // go to the underlying unchanged.
            return underlying.GetNetPrice(firstDate, (string)(object)text, secondDate, value);
        }
    }
}
