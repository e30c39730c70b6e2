// The holder of the colour rows Support.PayoffSettingsControl lays out (written from its uses there).
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IxroLio.Payoff.Resources
{
    internal static partial class ctlSimplePayoff
    {
        internal sealed class PayoffColorControls
        {
            public IContainer components;
            public beeUI.beeTableLayoutPanel tableLayout;
            public Label LabelFirst, LabelSecond, LabelThird, LabelFourth, LabelFifth, LabelSixth, LabelSeventh, LabelEighth;
            public ColorPickerButton ColorButtonFirst, ColorButtonSecond, ColorButtonThird, ColorButtonFourth,
                ColorButtonFifth, ColorButtonSixth, ColorButtonSeventh, ColorButtonEighth;
        }
    }
}
