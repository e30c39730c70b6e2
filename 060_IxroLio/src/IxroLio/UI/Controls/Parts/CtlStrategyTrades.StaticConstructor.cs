/*
 * Runs once, before the class is first used, and sets three static fields: an empty layout filter,
 * text built from a status color, and the HTML form of Coral.
 */
using App.OptionStrategyEditors;
using System.Drawing;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyTrades : AbstractPartControl
    {
        static CtlStrategyTrades()
        {
            CtlStrategyTrades.ColumnsLayoutFilter = string.Empty;
            CtlStrategyTrades.cachedText = CtlDailyRealizedGeneric.ToHtmlColor(UnderlyingEditorControl.GetStatusColor(594, 523), 694, 693);
            CtlStrategyTrades.ColumnsLayoutKey = ColorTranslator.ToHtml(Color.Coral);
        }
    }
}
