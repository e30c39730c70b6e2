using System;

namespace PremiumIntelligenceUi
{
    internal sealed partial class SymbolGridControl : System.Windows.Forms.UserControl
    {
        private void HandleFirstAction(object d, EventArgs e)
        {
            LoadSymbolGrid();
        }
		private void HandleSecondAction(object d, EventArgs e)
        {
			CollectCheckedRows();
		}
    }
}
