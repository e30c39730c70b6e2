using System;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    // Proxy wrapper of SymbolDefinitionList that its callers name and no file holds; the trailing arguments are obfuscation.
    public partial class SymbolDefinitionList
    {
        internal static void CalculateSecurity<T0>(T0 security, DateTime analysisDate, bool fastCalculations, int key1, char key2) where T0 : galdaLio.Security
        {
            security.Calculate(analysisDate, fastCalculations);
        }
    }
}
