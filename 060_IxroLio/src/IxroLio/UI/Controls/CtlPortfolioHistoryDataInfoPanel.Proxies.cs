using System.Windows.Forms;
using zalneBex;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlPortfolioHistoryDataInfoPanel : UserControl
    {
        internal static Logger GetLogger(int key1, int key2)
        {
            return Logger.Iceberg;
        }

        internal static void SetNumericFormat<T0, T1>(T1 input, T0 format, char key1, char key2) where T1 : DevComponents.Editors.NumericInputBase
        {
            input.DisplayFormat = format as string;
        }

        internal static void ConfigureDoubleInput<T0>(T0 input, double increment, int key1, int key2) where T0 : DevComponents.Editors.DoubleInput
        {
            // 44 is the increment (StrategyEditorControl.cs sets its third input's Increment plainly beside its two 44
            // calls); 43 (frmBuySell.cs:121, followed by a 44 call with the same value) is not pinned and sets nothing.
            if ((key1 ^ key2) == 44)
                input.Increment = increment;
        }
    }
}
