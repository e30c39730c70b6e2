// FrmFutureOptionWarning.GetLocalizedString, the warning's message
// text FuturesOptionsWarningForm shows. Its resource table is not in the source, so it gives no text.
namespace IxroLio.Strategy.Resources.Forms
{
    partial class FrmFutureOptionWarning
    {
        internal static string GetLocalizedString() => string.Empty;
    }
}
