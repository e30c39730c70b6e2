using calneVo;

/// <summary>
/// Proxy wrappers the part's code calls under this name, written from their calls; the trailing
/// char/int arguments are obfuscation and are ignored.
/// </summary>
internal static partial class ControlHelper
{
    internal static bool ValidatePrice(double price, int key1, int key2) => price.IsValidPrice();

    internal static bool ValidatePrice(double price) => price.IsValidPrice();

    internal static string FormatText<T0, T1>(T0 format, T1 argument, char key1, int key2) => string.Format(format as string, argument);
}
