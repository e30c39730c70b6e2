namespace galdaLio.Underlyings
{
    public partial class Underlying
    {
        // Fields the Underlying pieces read and write and no piece declares (written from those callers).
        // m_scaleFactor (1 from the constructors) is the vega multiplier VegaMultiplier reads and the stream saves.
        private double m_scaleFactor;

        // The pending-trade scan (StrategyContext.PendingTrades) skips issuer underlyings; nothing marks one yet.
        public bool IsIssuer { get; set; }

        // The date format the FX option pieces show window dates in.
        public virtual string DateFormat => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
    }
}
