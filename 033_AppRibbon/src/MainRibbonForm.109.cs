using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
    }
}
