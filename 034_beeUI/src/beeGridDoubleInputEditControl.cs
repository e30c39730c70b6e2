/*
 * Extends a SuperGrid double-input editor so typing a comma or period enters the current culture's
 * decimal separator, and pressing Enter moves focus back to the grid. The constructor attaches key
 * handlers to both the control and its free-text box. GetFreeTextBox attaches the key-press
 * handler again when the base returns a different text box. A nested class only holds label,
 * checkbox and date-input fields.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;

namespace beeUI
{
    public partial class beeGridDoubleInputEditControl: GridDoubleInputEditControl
    {
        /// <summary>
        /// The last free-text box given the key-press handler. GetFreeTextBox compares against this
        /// reference to decide whether a returned box is new.
        /// </summary>
        private TextBox beeControl;
        public beeGridDoubleInputEditControl()
        {
            KeyDown += beeGridDoubleInputEditControl_KeyDown;
            // KeyUp shares the Enter handler, so the Enter release is suppressed as well as the
            // press.
            KeyUp += beeGridDoubleInputEditControl_KeyDown;
            KeyPress += OnKeyPressHandler;

            Control control = base.GetFreeTextBox() as TextBox;
            if (control is TextBox)
            {
                beeControl = control as TextBox;
                (control as TextBox).KeyDown += beeGridDoubleInputEditControl_KeyDown;
                control.KeyUp += beeGridDoubleInputEditControl_KeyDown;
                (control as TextBox).KeyPress += OnKeyPressHandler;
            }
        }
        protected override Control GetFreeTextBox()
        {
            Control control = base.GetFreeTextBox();
            // Only a new TextBox instance gets the handler here, and only KeyPress is attached,
            // not KeyDown or KeyUp.
            if (control as TextBox is TextBox && beeControl != control as TextBox)
            {
                beeControl = (TextBox)control;
                beeControl.KeyPress += OnKeyPressHandler;
            }
            return control;
        }
        protected virtual void OnKeyPressHandler(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                // Takes the first character of the separator. Under a culture using ",", typing
                // "." yields ",".
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
        }
        private void beeGridDoubleInputEditControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            // Suppresses Enter before focusing the grid; the focus call is skipped when there is
            // no editor cell or grid.
            e.Handled = (e.SuppressKeyPress = true);
            if (base.EditorCell != null && base.EditorCell.SuperGrid != null)
            {
                ((Control)base.EditorCell.SuperGrid).Focus();
            }
        }
        internal sealed class InputControls
        {
            internal IContainer components;
            internal Label firstLabel;
            internal Label secondLabel;
            internal CheckBoxX firstCheckBox;
            internal CheckBoxX secondCheckBox;
            internal CheckBoxX thirdCheckBox;
            internal CheckBoxX fourthCheckBox;
            internal CheckBoxX fifthCheckBox;
            internal DateTimeInput dateTimeInput;
            internal InputControls()
            {
            }
        }
    }
}
