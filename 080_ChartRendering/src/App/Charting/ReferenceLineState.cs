namespace App.Charting;

/// <summary>
/// Holds one reference line's state; IsSameAs compares only index and last-update time, so weight,
/// revision and the price groups never affect equality.
/// </summary>
internal sealed class ReferenceLineState {
    private int index;
    private double weight;
    private ErrorChannelObject.ReferenceLineBag referenceLines;

    [System.Runtime.CompilerServices.SpecialName]
    public int get_Index() {
        return index;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Index(int value) {
        index = value;
    }

    /// <summary>
    /// MinValue marks a state never updated; two such states with equal index compare as the same.
    /// </summary>
    private System.DateTime lastUpdated = System.DateTime.MinValue;

    [System.Runtime.CompilerServices.SpecialName]
    public System.DateTime get_LastUpdated() {
        return lastUpdated;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_LastUpdated(System.DateTime value) {
        lastUpdated = value;
    }

    /// <summary>
    /// Starts at -1 so a state whose revision was never set can be told apart from revision 0.
    /// </summary>
    private int revision = -1;

    [System.Runtime.CompilerServices.SpecialName]
    public int get_Revision() {
        return revision;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Revision(int value) {
        revision = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public System.Collections.Generic.List<PriceAggregator> get_ReferenceLines() {
        // The list lives in the bag, not in this object, so reads and writes pass straight through
        // to it.
        return referenceLines.Ⴃ;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_ReferenceLines(System.Collections.Generic.List<PriceAggregator> value) {
        referenceLines.Ⴃ = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public double get_Weight() {
        return weight;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void set_Weight(double value) {
        weight = value;
    }

    /// <summary>
    /// Returns false for null; otherwise true only when index and last-update time both match.
    /// </summary>
    public bool IsSameAs(ReferenceLineState other) {
        if (other == null) return false;
        if (index != other.index)
            return false;

        if (lastUpdated != other.get_LastUpdated())
            return false;

        return true;
    }

    [System.Security.SecuritySafeCritical]
    internal static bool AreColorsDifferent(unvell.D2DLib.D2DColor first, unvell.D2DLib.D2DColor second, short unusedValue, char unusedMarker) {
        return first != second;
    }

    /// <summary>
    /// Interlocked.Read gives an untorn 64-bit read of the counter even in a 32-bit process.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static long ReadCounter(ref long counter, int unusedValue, char unusedMarker) {
        return System.Threading.Interlocked.Read(ref counter);
    }

    [System.Security.SecuritySafeCritical]
    internal static global::DataFeed.SymbolSelection SelectSymbol<T>(T trade, char unusedMarker, int unusedValue) where T : global::DataFeed.TimeAndSales {
        return (DataFeed.SymbolSelection)trade.Symbol;
    }

    internal sealed class ColorPair
    {
        internal int level;
        internal unvell.D2DLib.D2DColor foreground;
        internal unvell.D2DLib.D2DColor background;
    }
}
