/*
 * Wires Enter and Escape handling into a form's input controls so that the keyboard can move
 * through a field list and then accept or close the dialog. The constructor stores the ordered
 * control list and the accept button in a shared group, then gives each recognized control a small
 * handler object that remembers the binder and its own control. Every handler sends its events to
 * OnKeyDown, which uses NextControl to find where Enter should move focus. The file also holds
 * static helpers that act only when two key arguments XOR to a fixed value, and two plain holder
 * classes for groups of controls.
 */
namespace ComboEditing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Drawing;
    using System.Security;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.Editors;

    internal sealed class ControlKeyBinder
    {
        /// <summary>
        /// Button handed to a helper when Escape is pressed; null disables that step.
        /// </summary>
        private ButtonX btn_close;
        /// <summary>
        /// Shared by NextControl and OnKeyDown: the ordered control list defines the Enter
        /// sequence, and its Button is clicked when no later control qualifies.
        /// </summary>
        private ComboItemHelper.ControlGroup _group = new ComboItemHelper.ControlGroup();

        /// <summary>
        /// Controls are matched against the type tests in order and the first matching branch wins.
        /// Controls of any other type get no handler but stay in the list, so they can still
        /// receive focus from a neighbour. A null list leaves the binder inert.
        /// </summary>
        public ControlKeyBinder(IList<Control> controls, ButtonX btn_accept, ButtonX btn_close)
        {
            this._group.Controls = controls;
            this._group.Button = btn_accept;
            this.btn_close = btn_close;
            if (this._group.Controls != null)
            {
                foreach (Control target in this._group.Controls)
                {
                    if (target is TextBoxX)
                    {
                        this.Wrap((TextBoxX)target);
                    }
                    else if (target is ComboBoxEx)
                    {
                        this.Wrap((ComboBoxEx)target);
                    }
                    else if (target is IntegerInput)
                    {
                        this.Wrap((IntegerInput)target);
                    }
                    else if (target is beeDoubleInput)
                    {
                        this.Wrap((beeDoubleInput)target);
                    }
                    else if (target is beeCheckBoxList)
                    {
                        this.Wrap((beeCheckBoxList)target);
                    }
                    else if (target is CheckBoxX)
                    {
                        this.Wrap((CheckBoxX)target);
                    }
                }
            }
        }

        /// <summary>
        /// Scans forward from the current control and returns the first later entry that is
        /// non-null and passes both helper checks. It returns null when there is no list, when
        /// current is not in it, or when current is last. Example: with list [a, null, c, d] where
        /// c fails a check and current is a, index 1 is skipped, c is rejected and d is returned.
        /// </summary>
        private Control NextControl(Control current)
        {
            if (this._group.Controls == null)
            {
                return null;
            }
            int index = this._group.Controls.IndexOf(current);
            if (index < 0)
            {
                return null;
            }
            int count = this._group.Controls.Count;
            // A last control has no successor, so OnKeyDown falls through to clicking the accept
            // button.
            if (index == count - 1)
            {
                return null;
            }
            for (int next = index + 1; next < count; next++)
            {
                Control control = this._group.Controls[next];
                if (control == null)
                {
                    continue;
                }
                // Both checks must return true; a control failing either one is passed over, not
                // returned.
                if (CommissionGridForm.IsControlEnabled<Control>(control, 758, 716)
                    && SymbolManager2.Resources.Forms.Common.Ⴐ<Control>(control, 544, 623))
                {
                    return control;
                }
            }
            return null;
        }

        /// <summary>
        /// Each Wrap overload creates its own handler instance, so the handler's stored control,
        /// not the event sender, is what reaches OnKeyDown and is looked up by IndexOf.
        /// </summary>
        private void Wrap(TextBoxX textBox)
        {
            TextBoxHandler handler = new TextBoxHandler();
            handler.owner = this;
            handler.textBox = textBox;
            if (handler.textBox != null)
            {
                FileBrowserForm.AddKeyUpHandler<Control, KeyEventHandler>(handler.textBox, new KeyEventHandler(handler.ForwardKeyDown), 963, 985);
            }
        }

        /// <summary>
        /// Uses ForwardIfNotEmpty instead of ForwardKeyDown, so a helper check on the combo box can
        /// stop the key from reaching OnKeyDown.
        /// </summary>
        private void Wrap(ComboBoxEx comboBox)
        {
            ComboBoxHandler handler = new ComboBoxHandler();
            handler.comboBox = comboBox;
            handler.owner = this;
            if (handler.comboBox != null)
            {
                FileBrowserForm.AddKeyUpHandler<Control, KeyEventHandler>(handler.comboBox, new KeyEventHandler(handler.ForwardIfNotEmpty), 377, 355);
            }
        }

        private void Wrap(CheckBoxX checkBox)
        {
            CheckBoxHandler handler = new CheckBoxHandler();
            handler.owner = this;
            handler.checkBox = checkBox;
            if (handler.checkBox != null)
            {
                FileBrowserForm.AddKeyUpHandler<Control, KeyEventHandler>(handler.checkBox, new KeyEventHandler(handler.ForwardKeyDown), 499, 489);
            }
        }

        private void Wrap(IntegerInput integerInput)
        {
            IntegerInputHandler handler = new IntegerInputHandler();
            handler.owner = this;
            handler.integerInput = integerInput;
            if (handler.integerInput != null)
            {
                FileBrowserForm.AddKeyUpHandler<Control, KeyEventHandler>(handler.integerInput, new KeyEventHandler(handler.ForwardKeyDown), 584, 594);
            }
        }

        private void Wrap(beeDoubleInput doubleInput)
        {
            DoubleInputHandler handler = new DoubleInputHandler();
            handler.owner = this;
            handler.doubleInput = doubleInput;
            if (handler.doubleInput != null)
            {
                FileBrowserForm.AddKeyUpHandler<Control, KeyEventHandler>(handler.doubleInput, new KeyEventHandler(handler.ForwardKeyDown), 568, 546);
            }
        }

        private void Wrap(beeCheckBoxList checkBoxList)
        {
            CheckBoxListHandler handler = new CheckBoxListHandler();
            handler.owner = this;
            handler.checkBoxList = checkBoxList;
            if (handler.checkBoxList != null)
            {
                FileBrowserForm.AddKeyUpHandler<Control, KeyEventHandler>(handler.checkBoxList, new KeyEventHandler(handler.ForwardKeyDown), 140, 150);
            }
        }

        /// <summary>
        /// The successor is computed for every key, though only Enter uses it. Setting handled
        /// before acting keeps the control from also processing the Enter or Escape key. Enter
        /// moves to the next qualifying control, or, when there is none, clicks the accept button
        /// if one was given.
        /// </summary>
        private void OnKeyDown(Control sender, KeyEventArgs e)
        {
            if (e != null)
            {
                Control current = this.NextControl(sender);
                Keys key = SymbolManager2.Resources.Forms.FormSectors.Ⴄ<KeyEventArgs>(e, 581, 614);
                if (key == Keys.Enter)
                {
                    SymbolEditForm.SetKeyHandled<KeyEventArgs>(e, true, 82, 88);
                    if (current != null)
                    {
                        current.Focus();
                    }
                    else
                    {
                        // Reached when sender is last, absent from the list, or followed only by
                        // controls that fail the checks; a null button makes Enter do nothing
                        // beyond marking it handled.
                        ButtonX accept = this._group.Button;
                        if (accept != null)
                        {
                            accept.PerformClick();
                        }
                    }
                }
                else if (key == Keys.Escape)
                {
                    SymbolEditForm.SetKeyHandled<KeyEventArgs>(e, true, 293, 303);
                    ButtonX close = this.btn_close;
                    if (close != null)
                    {
                        // The close button goes to a helper with two fixed char arguments; a null
                        // button leaves Escape marked handled with no further effect.
                        SymbolManager2.Resources.Forms.FormSectors.ႷႨ<PopupItemControl>(close, '\u027A', '\u027D');
                    }
                }
            }
        }

        [SecuritySafeCritical]
        static ControlKeyBinder()
        {
            // A static constructor runs once, before first use of the type, so the resolver call
            // happens before any instance or static helper is used; each nested handler class
            // repeats the same call.
            FuturesSymbolForm.EnsureResourceResolver();
        }

        [SecuritySafeCritical]
        internal static void CommitTransaction<T>(T transaction, char key, int seed) where T : SymbolManagerConnector.POTransaction
        {
            // Commits only when seed XOR key equals 11; any other pair returns without touching
            // the transaction.
            if ((seed ^ key) - 11 == 0)
            {
                transaction.Commit();
            }
        }

        [SecuritySafeCritical]
        internal static Color ResolveAccentColor(int selector, char key)
        {
            // XOR result 126 gives the system control colour, 127 gives IndianRed, and anything
            // else gives the default, empty Color.
            switch ((selector ^ key) - 126)
            {
                case 0:
                    return SystemColors.Control;
                case 1:
                    return Color.IndianRed;
                default:
                    return new Color();
            }
        }

        [SecuritySafeCritical]
        internal static float ComputeScaledValue(float value, short key, short seed)
        {
            // When seed XOR key equals 42 the absolute value is returned; otherwise the input is
            // ignored and a fixed constant comes back.
            if ((seed ^ key) - 42 == 0)
            {
                return Math.Abs(value);
            }
            return 0.22562784f;
        }

        [SecuritySafeCritical]
        internal static void ApplyFormSize<T>(T form, Size size, char key, char seed) where T : Form
        {
            // XOR 27 sets the outer Size, XOR 28 sets ClientSize, and any other value leaves the
            // form unchanged.
            switch ((seed ^ key) - 27)
            {
                case 0:
                    form.Size = size;
                    break;
                case 1:
                    form.ClientSize = size;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static MetroColorGeneratorParameters[] GetPredefinedThemes(int selector, int key)
        {
            // Returns the full predefined theme array only when the XOR equals 126, otherwise
            // null, so callers must handle a null result.
            if ((selector ^ key) - 126 == 0)
            {
                return (MetroColorGeneratorParameters[])MetroColorGeneratorParameters.GetAllPredefinedThemes();
            }
            return null;
        }

        [SecuritySafeCritical]
        internal static void SetSettingValue<T0, T1, T2>(T0 settings, T1 name, T2 value, short key, int seed) where T0 : SettingsBase where T1 : class
        {
            // Writes the setting only when key XOR seed equals 45. The name is cast through
            // object, so at runtime it must be a string or null, or the cast throws
            // InvalidCastException.
            if ((key ^ seed) - 45 == 0)
            {
                settings[(string)(object)name] = value;
            }
        }

        /// <summary>
        /// Binds a check box list's event to the owner; owner and checkBoxList are set right after
        /// construction and before the event is subscribed.
        /// </summary>
        private sealed class CheckBoxListHandler
        {
            public ControlKeyBinder owner;
            public beeCheckBoxList checkBoxList;

            internal void ForwardKeyDown(object sender, KeyEventArgs e)
            {
                this.owner.OnKeyDown(this.checkBoxList, e);
            }

            [SecuritySafeCritical]
            static CheckBoxListHandler()
            {
                FuturesSymbolForm.EnsureResourceResolver();
            }
        }

        private sealed class TextBoxHandler
        {
            public ControlKeyBinder owner;
            public TextBoxX textBox;

            internal void ForwardKeyDown(object sender, KeyEventArgs e)
            {
                this.owner.OnKeyDown(this.textBox, e);
            }

            [SecuritySafeCritical]
            static TextBoxHandler()
            {
                FuturesSymbolForm.EnsureResourceResolver();
            }
        }

        private sealed class ComboBoxHandler
        {
            public ComboBoxEx comboBox;
            public ControlKeyBinder owner;

            /// <summary>
            /// When the helper check on the combo box returns true, the key is left entirely to the
            /// combo box: it is not marked handled and focus does not move.
            /// </summary>
            internal void ForwardIfNotEmpty(object sender, KeyEventArgs e)
            {
                if (CommissionEntryForm.IsComboPopupOpen<ComboBoxEx>(this.comboBox, 983, 911))
                {
                    return;
                }
                this.owner.OnKeyDown(this.comboBox, e);
            }

            [SecuritySafeCritical]
            static ComboBoxHandler()
            {
                FuturesSymbolForm.EnsureResourceResolver();
            }
        }

        private sealed class CheckBoxHandler
        {
            public ControlKeyBinder owner;
            public CheckBoxX checkBox;

            internal void ForwardKeyDown(object sender, KeyEventArgs e)
            {
                this.owner.OnKeyDown(this.checkBox, e);
            }

            [SecuritySafeCritical]
            static CheckBoxHandler()
            {
                FuturesSymbolForm.EnsureResourceResolver();
            }
        }

        private sealed class IntegerInputHandler
        {
            public ControlKeyBinder owner;
            public IntegerInput integerInput;

            internal void ForwardKeyDown(object sender, KeyEventArgs e)
            {
                this.owner.OnKeyDown(this.integerInput, e);
            }

            [SecuritySafeCritical]
            static IntegerInputHandler()
            {
                FuturesSymbolForm.EnsureResourceResolver();
            }
        }

        private sealed class DoubleInputHandler
        {
            public ControlKeyBinder owner;
            public beeDoubleInput doubleInput;

            internal void ForwardKeyDown(object sender, KeyEventArgs e)
            {
                this.owner.OnKeyDown(this.doubleInput, e);
            }

            [SecuritySafeCritical]
            static DoubleInputHandler()
            {
                FuturesSymbolForm.EnsureResourceResolver();
            }
        }

        /// <summary>
        /// Plain holder for related view controls with no behaviour of its own; the fields are
        /// filled by whoever creates it.
        /// </summary>
        internal sealed class ViewControls
        {
            internal bool isVisible;
            internal beeTableLayoutPanel layoutPanel;
            internal PictureBox pictureBox;
            internal PanelEx panel;
            internal ButtonX button;

            internal ViewControls()
            {
            }
        }

        /// <summary>
        /// Holder for a dialog's component container, close button, footer panel and combo box; it
        /// does nothing with them itself.
        /// </summary>
        internal sealed class DialogControls
        {
            internal IContainer components;
            internal ButtonX closeButton;
            internal PanelEx footerPanel;
            internal ComboBoxEx comboBox;

            internal DialogControls()
            {
            }
        }
    }
}
