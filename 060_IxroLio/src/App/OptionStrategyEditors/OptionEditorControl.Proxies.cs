using System;
using System.Windows.Forms;
using elbeRen;

namespace App.OptionStrategyEditors
{
    internal sealed partial class OptionEditorControl : UserControl
    {
        internal static DateTime GetExpiryDate(OptionCalc calc, char key1 = '\0', char key2 = '\0')
        {
            return calc.ExpiryDate;
        }
    }
}
