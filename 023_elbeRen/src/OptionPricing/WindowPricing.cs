namespace OptionPricing
{
    /// <summary>
    /// Holders the touch and no-touch calculators keep their simulated-greeks switch in.
    /// </summary>
    internal static class WindowPricing
    {
        internal struct WindowFlag
        {
            public bool Value;
        }
    }
}
