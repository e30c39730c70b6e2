// Missing member of ConditionData, written from its caller (ChartSettingsControl): the chart settings' controls and the condition they show.
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace beeExpertGenerator
{
    public partial class ConditionData
    {
        internal sealed class ConditionControls
        {
            internal ConditionData Data;
            internal CheckBoxX ChartCheckBox;
            internal IntegerInput ViewBarsInput;
            internal IntegerInput HeightInput;
            internal ListView IndicatorList;
        }
    }
}
