using System;

namespace OptionPricing
{
    /// <summary>
    /// Math proxy the pricing code calls as TransformValue(x, key1, key2). The key pair selects the
    /// function, as the tree's other proxies do with key ^ salt: 5 is the absolute value (used on
    /// differences and steps), anything else the natural logarithm (used on price ratios).
    /// </summary>
    internal static class BinomialPricer
    {
        internal static double TransformValue(double value, char key1, int key2)
        {
            if ((key1 ^ key2) == 5)
                return Math.Abs(value);
            return Math.Log(value);
        }
    }
}
