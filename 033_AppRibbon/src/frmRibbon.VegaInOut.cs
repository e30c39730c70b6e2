/*
 * Declares a panel holder whose only member is a public ribbon results tab field.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        internal sealed class CommissionPanel
        {
            public RibbonTabItem ResultsTab;
        }
    }
}
