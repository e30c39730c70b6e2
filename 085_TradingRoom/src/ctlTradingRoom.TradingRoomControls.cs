using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace TradingRoom
{
    public partial class ctlTradingRoom : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Controls that belong to one controller shown in the trading room
        /// </summary>
        internal sealed class TradingRoomControls
        {
            /// <summary>
            /// The controller whose layout, button, panel and text box are grouped in this
            /// instance.
            /// </summary>
            internal ControllerItem Controller;
            /// <summary>
            /// Position is a plain int with no range check here, so any value can be stored.
            /// </summary>
            internal int Position;
            internal beeUI.beeTableLayoutPanel TableLayout;
            internal ButtonX ActionButton;
            internal PanelEx Panel;
            internal TextBoxX InputBox;

            /// <summary>
            /// Fields start null and zero until they are assigned after construction.
            /// </summary>
            internal TradingRoomControls()
            {
            }
        }
    }
}
