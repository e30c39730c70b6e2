namespace galdaLio.Underlyings
{
    public partial class Underlying
    {
        // Fields the Underlying pieces read and write and no piece declares (written from those callers).
        private double m_scaleFactor;
        private double vegaMultiplier;

        // The pending-trade scan (StrategyContext.30) skips issuer underlyings; nothing marks one yet.
        public bool IsIssuer { get; set; }

        // The date format the FX option pieces show window dates in.
        public virtual string DateFormat => System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
    }
}
