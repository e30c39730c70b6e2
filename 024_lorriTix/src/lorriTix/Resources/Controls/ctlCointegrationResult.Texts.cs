// The text getters of the ctlCointegrationResult resource class, as the ctlCointegrationResult/ctlCointegrationMonitor
// pieces call them. The class and its table are not in the source: each getter follows the decoder rule and returns "".
namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlCointegrationResult
    {
        internal static string GetTextA() { return string.Empty; }
        internal static string GetTextAa() { return string.Empty; }
        internal static string GetTextAb() { return string.Empty; }
        internal static string GetTextAc() { return string.Empty; }
        internal static string GetTextAd() { return string.Empty; }
        internal static string GetTextAe() { return string.Empty; }
        internal static string GetTextAf() { return string.Empty; }
        internal static string GetTextAg() { return string.Empty; }
        internal static string GetTextAh() { return string.Empty; }
        internal static string GetTextB() { return string.Empty; }
        internal static string GetTextC() { return string.Empty; }
        internal static string GetTextD() { return string.Empty; }
        internal static string GetTextE() { return string.Empty; }
        internal static string GetTextF() { return string.Empty; }
        internal static string GetTextG() { return string.Empty; }
        internal static string GetTextH() { return string.Empty; }
        internal static string GetTextI() { return string.Empty; }
        internal static string GetTextJ() { return string.Empty; }
        internal static string GetTextK() { return string.Empty; }
        internal static string GetTextL() { return string.Empty; }
        internal static string GetTextM() { return string.Empty; }
        internal static string GetTextN() { return string.Empty; }
        internal static string GetTextO() { return string.Empty; }
        internal static string GetTextP() { return string.Empty; }
        internal static string GetTextQ() { return string.Empty; }
        internal static string GetTextR() { return string.Empty; }
        internal static string GetTextS() { return string.Empty; }
        internal static string GetTextT() { return string.Empty; }
        internal static string GetTextU() { return string.Empty; }
        internal static string GetTextV() { return string.Empty; }
        internal static string GetTextW() { return string.Empty; }
        internal static string GetTextX() { return string.Empty; }
        internal static string GetTextY() { return string.Empty; }
        internal static string GetTextZ() { return string.Empty; }
    }
}
