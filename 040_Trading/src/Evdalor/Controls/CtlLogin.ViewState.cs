using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace Evdalor.Controls
{
    public partial class CtlLogin
    {
        /// <summary>Controls and state of the symbol selection window (FrmSymbolSelection).</summary>
        internal struct ViewState
        {
            internal bool Active;
            internal string Caption;
            internal Label HintLabel;
            internal bool IsLocked;
            internal System.Threading.Timer Poller;
            internal ButtonX SubmitButton;
            internal GridColumn NameColumn;
            internal GridColumn PriceColumn;
            internal GridColumn QuantityColumn;
            internal GridColumn SizeColumn;
        }
    }
}
