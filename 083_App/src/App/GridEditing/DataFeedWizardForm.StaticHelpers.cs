/*
 * Static forwarding helpers for the wizard form: most set one property on a control or model
 * object, or pass their arguments to a library call, and return its result. Generic arguments
 * constrained only to class are cast through object to string before the call, so a non-string
 * argument fails at run time rather than at compile time. The static constructor registers a
 * resource resolver before the class is first used. The nested class only holds control
 * references.
 */
using System;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using beeUI;
using calneVo;
using beeNetwork;

namespace App.GridEditing
{
    internal sealed partial class DataFeedWizardForm : MetroForm
    {
        /// <summary>
        /// The runtime runs a static constructor once, before the first instance or static member
        /// access, so the resolver is registered before any helper below runs.
        /// </summary>
        [SecuritySafeCritical()]
        static DataFeedWizardForm() { FuturesSymbolDialog.RegisterResourceResolver(); }

        [SecuritySafeCritical()]
        internal static int CalculateMaxValue(int first, int second, char seedA, short seedB)
        {
            // Returns the larger argument: for example, (3, 7) gives 7, and equal values give that
            // value.
            return Math.Max(first, second);
        }

        [SecuritySafeCritical()]
        internal static void SetDoubleInputValue<T>(T input, double value, short seedA, int seedB) where T : DoubleInput
        {
            input.Value = value;
        }

        [SecuritySafeCritical()]
        internal static void SetIntegerInputValue<T>(T input, int value, char seedA, char seedB) where T : IntegerInput
        {
            input.Value = value;
        }

        [SecuritySafeCritical()]
        internal static int ShowTaskDialogResult<T0, T1, T2, T3, T4, T5>(T0 firstText, T3 secondText, string[] options, T1 owner, T5 thirdText, T4 fourthText, bool flag, T2 fifthText, char seedA, int seedB) where T0 : class where T1 : IWin32Window where T2 : class where T3 : class where T4 : class where T5 : class
        {
            // The result is whatever ShowTaskDialog returns. A null argument passes through the
            // casts as null, but a non-string object throws InvalidCastException.
            return beeDialogs.ShowTaskDialog((string)(object)firstText, (string)(object)secondText, options, owner, (string)(object)thirdText, (string)(object)fourthText, flag, (string)(object)fifthText);
        }

        [SecuritySafeCritical()]
        internal static bool TryHttpGet<T0, T1, T2>(T2 url, ref string response, ref Exception error, double firstValue, double secondValue, T0 firstArg, T1 secondArg, short seedA, short seedB) where T0 : class where T1 : class where T2 : class
        {
            // The out values from HTTPClient.Get overwrite the caller's response and error
            // variables, whatever they held before.
            return HTTPClient.Get((string)(object)url, out response, out error, firstValue, secondValue, (string)(object)firstArg, (string)(object)secondArg);
        }

        [SecuritySafeCritical()]
        internal static int GetTextLength<T>(T text, int seedA, short seedB) where T : class
        {
            // Throws NullReferenceException when text is null.
            return ((string)(object)text).Length;
        }

        [SecuritySafeCritical()]
        internal static void SetBrokerId<T>(T costs, int id, int seedA, int seedB) where T : BrokerCosts
        {
            costs.ID = id;
        }

        [SecuritySafeCritical()]
        internal static bool TryParseText<T0>(T0 text, ref int result, int seedA, short seedB) where T0 : class
        {
            // On failure, TryParse sets result to 0 and returns false. For example, "42" gives 42
            // and true, while "4.2" or null gives 0 and false.
            return int.TryParse((string)(object)text, out result);
        }

        [SecuritySafeCritical()]
        internal static void SetRibbonStyle<T>(T ribbon, eDotNetBarStyle style, int seedA, int seedB) where T : RibbonControl
        {
            ribbon.Style = style;
        }

        /// <summary>
        /// Fields start null, and nothing in this class assigns them.
        /// </summary>
        internal sealed class FormControls
        {
            internal System.ComponentModel.IContainer components;
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal System.Windows.Forms.Label titleLabel;
            internal System.Windows.Forms.Label valueLabel;
            internal beeUI.beeDoubleInput amountInput;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx firstComboBox;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx secondComboBox;
            internal DevComponents.DotNetBar.ButtonX okButton;
            internal DevComponents.DotNetBar.ButtonX cancelButton;
            internal System.Windows.Forms.Label hintLabel;

            internal FormControls()
            {
            }
        }
    }
}
