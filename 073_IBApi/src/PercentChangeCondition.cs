/*
 * Holds a percent-change threshold as a double and exposes it as the base condition's string
 * Value.
 */
using System; using System.Globalization; using System.Reflection;

namespace IBApi
{
    public class PercentChangeCondition : ContractCondition
    {

        protected override string Value 
        {
            set
            {
                // Invariant culture makes "1.5" parse the same under any locale; non-numeric text
                // throws.
                ChangePercent = double.Parse(value, CultureInfo.InvariantCulture);
            }
            get
            {
                return ChangePercent.ToString(CultureInfo.InvariantCulture);
            }
        }
        public double ChangePercent { get; set; }
    }
}
