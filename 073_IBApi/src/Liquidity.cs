/*
 * Maps numeric liquidity codes to display names, and replaces unknown codes with 0 at construction
 * so that ToString can find a name.
 */
using System.Collections.Generic;

namespace IBApi
{
    public class Liquidity
    {
        private static readonly Dictionary<int, string> Names = new Dictionary<int, string>
        {
            { 0, "Undefined" },
            { 1, "Added_Liquidity" },
            { 2, "Removed_Liquidity" },
            { 3, "Liquidity_Routed_Out" }
        };

        public Liquidity(int liquidity)
        {
            // Code 7 is not in the table, so Value becomes 0 and ToString returns "Undefined".
            Value = Names.ContainsKey(liquidity) ? liquidity : 0;
        }

        public int Value { get; set; }

        public override string ToString()
        {
            return Names[Value];
        }
    }
}
