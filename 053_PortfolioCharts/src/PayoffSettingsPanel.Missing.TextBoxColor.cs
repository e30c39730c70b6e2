using System.Drawing;
using DevComponents.DotNetBar.Controls;

namespace PortfolioCharts
{
    // The name box's disabled back colour its designer sets, which no file holds.
    internal sealed partial class PayoffSettingsPanel
    {
        internal static void SetDisabledBackColor(TextBoxX textBox, Color color, int key1, int key2)
        {
            textBox.DisabledBackColor = color;
        }
    }
}
