// The resource holder's message text the form shows
// in its label (Forms.Strategy.frmEnterWhatIfVolatilityMessage's constructor). The holder's resource table is not in
// the source, so it gives no text.
namespace IxroLio.Strategy.Resources.Forms
{
    internal static partial class frmEnterWhatIfVolatilityMessage
    {
        internal static string Text
        {
            get { return string.Empty; }
        }
    }
}
