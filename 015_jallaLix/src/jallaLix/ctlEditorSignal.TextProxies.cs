/*
 * Static helpers for this control, each wrapping one library operation such as a string length, a
 * range clone, a regex replacement, or a property read or write on an editor, tab, grid or text
 * box. Each helper works on its own arguments, and they share no state. Two of them pick which
 * member to use by XOR-ing a selector with a key. A struct at the end holds six control references
 * together.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using beeScripts;

namespace jallaLix
{
    public partial class ctlEditorSignal : UserControl, IEditor
    {
        [SecuritySafeCritical]
        internal static int MeasureTextLength<T0>(T0 text, int key, char salt) where T0 : class
        {
            return (text as string).Length;
        }

        [SecuritySafeCritical]
        internal static FastColoredTextBoxNS.Range CloneRange<T0>(T0 range, int key, short salt) where T0 : FastColoredTextBoxNS.Range
        {
            return range.Clone();
        }

        [SecuritySafeCritical]
        internal static string ReplaceWithPattern<T0, T1, T2>(T1 input, T0 pattern, T2 replacement, RegexOptions options, short key, int salt) where T0 : class where T1 : class where T2 : class
        {
            return Regex.Replace(input as string, pattern as string, replacement as string, options);
        }

        [SecuritySafeCritical]
        internal static byte GetGreenComponent(ref Color color, int key, short salt)
        {
            return color.G;
        }

        [SecuritySafeCritical]
        internal static void SetItemHeight<T0>(T0 args, int height, short key, int salt) where T0 : MeasureItemEventArgs
        {
            args.ItemHeight = height;
        }

        [SecuritySafeCritical]
        internal static string GetStrategyScriptText<T0>(T0 script, int selector, int key) where T0 : StrategyScript
        {
            // The case is (selector XOR key) minus 2. For example, selector 3 and key 1 give
            // 3^1=2, so case 0 returns Script1_Sell. Selector 2 and key 1 give 3, so case 1
            // returns Script2_ExitLong. Any other combination returns null.
            switch ((selector ^ key) - 2)
            {
                case 0:
                    return script.Script1_Sell;
                case 1:
                    return script.Script2_ExitLong;
                default:
                    return null;
            }
        }

        [SecuritySafeCritical]
        internal static string GetSelectedText<T0>(T0 editor, char key, short salt) where T0 : FastColoredTextBoxNS.FastColoredTextBox
        {
            return editor.SelectedText;
        }

        [SecuritySafeCritical]
        internal static void ApplyTabOptions<T0>(T0 tabControl, bool value, int selector, char key) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            // The case is (selector XOR key) minus 110. For example, selector 108 with key (char)2
            // gives 110, which sets HorizontalText; 111 sets CloseButtonOnTabsAlwaysDisplayed. Any
            // other result leaves the tab control unchanged.
            switch ((selector ^ key) - 110)
            {
                case 0:
                    tabControl.HorizontalText = value;
                    break;
                case 1:
                    tabControl.CloseButtonOnTabsAlwaysDisplayed = value;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyDisabledBackColor<T0>(T0 textBox, Color color, short key, int salt) where T0 : DevComponents.DotNetBar.Controls.TextBoxX
        {
            textBox.DisabledBackColor = color;
        }

        [SecuritySafeCritical]
        internal static bool IsLetterChar(char value, short key, int salt)
        {
            return char.IsLetter(value);
        }

        [SecuritySafeCritical]
        internal static void SetExpertMessage<T0, T1>(T0 script, T1 message, char key, short salt) where T0 : ExpertScript where T1 : class
        {
            // A message that is not a string is stored as null because of the as cast.
            script.Message3 = message as string;
        }

        [SecuritySafeCritical]
        internal static double GetAbsoluteValue(double value, int key, int salt)
        {
            // NaN stays NaN, and negative zero becomes positive zero.
            return System.Math.Abs(value);
        }

        [SecuritySafeCritical]
        internal static Size GetClientSize<T0>(T0 control, int key, char salt) where T0 : Control
        {
            return control.ClientSize;
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable GetControlBoxDefaultColors<T0>(T0 colorTable, char key, char salt) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            return colorTable.ControlBoxDefault;
        }

        [SecuritySafeCritical]
        internal static void SetSysFunction<T0>(T0 colors, Color color, short key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.ExpressionColors
        {
            colors.SysFunction = color;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ControlBundle
        {
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal System.Windows.Forms.Label StatusLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX OptionCheckBox;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.LabelX TitleLabel;
            internal DevComponents.DotNetBar.LabelX HintLabel;
        }
    }
}
