/*
 * Initializes this control's shared static title, column caption and settings key once, in a
 * static constructor that runs before the type is first used.
 */
#pragma warning disable IDE0060
#pragma warning disable IDE0058
using System.Drawing;
using System.Windows.Forms;

using galdaLio;
using renlaVel;

using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
namespace IxroLio.UI.Controls.Parts
{
    public partial class ctlStrategyTrades : AbstractPartControl
    {
		static ctlStrategyTrades()
		{
			titleText = string.Empty;
			columnCaption = "";
			// The settings key is whatever text ColorTranslator.ToHtml returns for Coral, not a
			// literal.
			settingsKey = ColorTranslator.ToHtml(Color.Coral);
		}
	}
}
