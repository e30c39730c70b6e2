namespace galdaLio.Options.FX
{
    public partial class FXOptionEuropeanVanillaPut
    {
        // Proxy wrapper: callers test a value for being a usable number; the trailing arguments are obfuscation.
        internal static new bool ToInt64Value(double value, char key1, int key2) => !double.IsNaN(value) && !double.IsInfinity(value);
    }
}
