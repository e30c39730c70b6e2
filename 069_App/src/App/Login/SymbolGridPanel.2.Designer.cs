using System.Windows.Forms;
using System.Data.Common;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Security.Policy;
using System.Net.Cache;
using DataFeed;
using System.Security.Permissions;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using System.Security.Authentication;
using System.Runtime.Remoting.Messaging;
using beeUI;
using DevComponents.DotNetBar.ScrollBar;


namespace App.Login
{
    partial class SymbolGridPanel
    {
        internal sealed class SymbolFormLayout
        {
            internal beeUI.beeTableLayoutPanel LayoutPanel; 
            internal System.Windows.Forms.Label FirstLabel; 
            internal System.Windows.Forms.Label SecondLabel; 
            internal System.Windows.Forms.Label ThirdLabel;
            internal System.Windows.Forms.Label FourthLabel; 
            internal DevComponents.DotNetBar.Controls.TextBoxX FirstTextBox; 
            internal DevComponents.DotNetBar.Controls.TextBoxX SecondTextBox; 
            internal DevComponents.DotNetBar.Controls.TextBoxX ThirdTextBox; 
            internal DevComponents.DotNetBar.Controls.TextBoxX FourthTextBox; 
            internal DevComponents.DotNetBar.Controls.TextBoxX FifthTextBox; 
            internal DevComponents.DotNetBar.Controls.TextBoxX SixthTextBox;
        }
    }
}
