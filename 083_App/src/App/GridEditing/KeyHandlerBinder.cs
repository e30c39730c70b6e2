/*
 * Wires keyboard handling for a set of edit controls. The constructor walks an ordered list of
 * controls, attaches a key-up relay to each control of a recognised editor type, and stores an
 * Enter button and an Escape button in a shared ButtonGroup. Every relay passes its own control
 * and the key event to HandleKey, which reads that shared state. On Enter, focus moves to the next
 * eligible control in list order, or the Enter button is clicked when none follows; Escape
 * triggers the Escape button. The list order therefore sets the navigation sequence.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using beeUI;
using SymbolManager2.Resources.Forms;

namespace App.GridEditing
{
  internal sealed class KeyHandlerBinder
  {
    /// <summary>
    /// Holds the control list and the two buttons. It is filled once in the constructor and read by
    /// FindNextControl and HandleKey on each key-up.
    /// </summary>
    private FormMarkets.ButtonGroup buttons = new FormMarkets.ButtonGroup ();

    public KeyHandlerBinder (IList <Control> controls, DevComponents.DotNetBar.ButtonX enterButton, DevComponents.DotNetBar.ButtonX escapeButton)
    {
      buttons.Controls = controls;
      buttons.FirstButton = enterButton;
      buttons.SecondButton = escapeButton;
      // With a null list, the buttons are still stored but no control gets a handler, so no key
      // handling ever runs.
      if (buttons.Controls == null)
        return;
      foreach (Control control in buttons.Controls)
        {
          if (control == null)
            continue;
          // The first matching type wins, so the order of these checks matters for a control that
          // matches more than one type. Controls of any other type get no handler.
          if (control is TextBoxX) {
            BindTextBox ((TextBoxX)control);
          } else if (control is ComboBoxEx) {
            BindComboBox ((ComboBoxEx)control);
          } else if (control is DevComponents.Editors.IntegerInput) {
            BindIntegerInput ((DevComponents.Editors.IntegerInput)control);
          } else if (control is beeDoubleInput) {
            BindDoubleInput ((beeDoubleInput)control);
          } else if (control is beeCheckBoxList) {
            BindCheckBoxList ((beeCheckBoxList)control);
          } else if (control is CheckBoxX) {
            BindCheckBox ((CheckBoxX)control);
          }
        }
    }

    /// <summary>
    /// Returns the first control after the given one in list order that is non-null and passes both
    /// IsControlReady and IsControlVisible. It returns null when the control is absent, is last, or
    /// is followed only by failing candidates. Example: for [A, B, C] where B fails a check, A at
    /// index 0 yields C, and C at index 2 yields null. IndexOf finds the first occurrence, so a
    /// control listed twice always resumes after its earlier position.
    /// </summary>
    private Control FindNextControl (Control control) {
      if (buttons.Controls == null)
        return null;
      int index = buttons.Controls.IndexOf (control);
      if (index < 0)
        return null;
      int count = buttons.Controls.Count;
      if (index == count - 1)
        return null;
      for (int i = index + 1; i < count; i++) {
        Control candidate = buttons.Controls [i];
        if (candidate != null
          && FormTicks.IsControlReady<Control> (candidate, 105, 116)
          && DataGridForm.IsControlVisible<Control> (candidate, 603, 571))
          return candidate;
      }
      return null;
    }

    private void BindTextBox (TextBoxX textBox) {
      // The relay captures both this binder and the control, so the shared HandleKey knows which
      // control raised the event; the sender argument is ignored.
      TextBoxKeyRelay relay = new TextBoxKeyRelay { Owner = this, TextBox = textBox };
      if (relay.TextBox == null)
        return;
      SymbolGridForm.AddKeyUpHandler<System.Windows.Forms.KeyEventHandler, Control> (relay.TextBox,
        new System.Windows.Forms.KeyEventHandler (relay.Forward), 'ɿ', 'ɬ');
    }

    private void BindComboBox (ComboBoxEx comboBox) {
      ComboBoxKeyRelay relay = new ComboBoxKeyRelay { ComboBox = comboBox, Owner = this };
      if (relay.ComboBox == null)
        return;
      SymbolGridForm.AddKeyUpHandler<System.Windows.Forms.KeyEventHandler, Control> (relay.ComboBox,
        new System.Windows.Forms.KeyEventHandler (relay.Forward), 'Ǆ', 'Ǘ');
    }

    private void BindCheckBox (CheckBoxX checkBox) {
      CheckBoxKeyRelay relay = new CheckBoxKeyRelay { Owner = this, CheckBox = checkBox };
      if (relay.CheckBox == null)
        return;
      SymbolGridForm.AddKeyUpHandler<System.Windows.Forms.KeyEventHandler, Control> (relay.CheckBox,
        new System.Windows.Forms.KeyEventHandler (relay.Forward), '͇', '͔');
    }

    private void BindIntegerInput (DevComponents.Editors.IntegerInput integerInput) {
      IntegerInputKeyRelay relay = new IntegerInputKeyRelay { Owner = this, IntegerInput = integerInput };
      if (relay.IntegerInput == null)
        return;
      SymbolGridForm.AddKeyUpHandler<System.Windows.Forms.KeyEventHandler, Control> (relay.IntegerInput,
        new System.Windows.Forms.KeyEventHandler (relay.Forward), '̑', '̂');
    }

    private void BindDoubleInput (beeDoubleInput doubleInput) {
      DoubleInputKeyRelay relay = new DoubleInputKeyRelay { Owner = this, DoubleInput = doubleInput };
      if (relay.DoubleInput == null)
        return;
      SymbolGridForm.AddKeyUpHandler<System.Windows.Forms.KeyEventHandler, Control> (relay.DoubleInput,
        new System.Windows.Forms.KeyEventHandler (relay.Forward), 'ɽ', 'ɮ');
    }

    private void BindCheckBoxList (beeCheckBoxList checkBoxList) {
      CheckBoxListKeyRelay relay = new CheckBoxListKeyRelay { Owner = this, CheckBoxList = checkBoxList };
      if (relay.CheckBoxList == null)
        return;
      SymbolGridForm.AddKeyUpHandler<System.Windows.Forms.KeyEventHandler, Control> (relay.CheckBoxList,
        new System.Windows.Forms.KeyEventHandler (relay.Forward), 'ϧ', 'ϴ');
    }

    /// <summary>
    /// Called by every relay on key-up. Only Enter (key code 13) and Escape are acted on, and other
    /// keys pass through untouched. The next control is looked up before the key is inspected.
    /// </summary>
    private void HandleKey (Control control, KeyEventArgs e) {
      if (e == null)
        return;
      Control next = FindNextControl (control);
      Keys keyCode = OptionChainForm2.GetKeyCode<KeyEventArgs> (e, 'ĝ', 294);
      if ((int)keyCode == 13) {
        // The event is marked through SetHandled before focus moves or a button is clicked,
        // whichever Enter outcome follows.
        SymbolGridForm.SetHandled<KeyEventArgs> (e, true, 964, 930);
        if (next is Control) {
          next.Focus ();
          return;
        }
        // Reached when no eligible control follows, such as on the last field, so Enter falls back
        // to the first button. If that button is null, Enter does nothing further.
        DevComponents.DotNetBar.ButtonX firstButton = buttons.FirstButton;
        if (firstButton == null)
          return;
        firstButton.PerformClick ();
        return;
      }
      if (keyCode == Keys.Escape) {
        SymbolGridForm.SetHandled<KeyEventArgs> (e, true, 358, 256);
        DevComponents.DotNetBar.ButtonX secondButton = buttons.SecondButton;
        if (secondButton == null)
          return;
        // Escape activates the second button through ClickPopupItem, whereas Enter uses
        // PerformClick.
        SecurityGridPanel.ClickPopupItem<DevComponents.DotNetBar.PopupItemControl> (secondButton, 617, 'Ȧ');
      }
    }

    #region Nested type: CheckBoxListKeyRelay
    /// <summary>
    /// Each relay type pairs one editor with the binder. They differ only in the control type they
    /// hold, except that the combo-box relay adds a guard.
    /// </summary>
    private sealed class CheckBoxListKeyRelay
    {
      public KeyHandlerBinder Owner;
      public beeCheckBoxList CheckBoxList;
      internal void Forward (object sender, KeyEventArgs e) {
        Owner.HandleKey (CheckBoxList, e);
      }
    }
    #endregion
    #region Nested type: TextBoxKeyRelay
    private sealed class TextBoxKeyRelay
    {
      public KeyHandlerBinder Owner;
      public TextBoxX TextBox;
      internal void Forward (object sender, KeyEventArgs e) {
        Owner.HandleKey (TextBox, e);
      }
    }
    #endregion
    #region Nested type: ComboBoxKeyRelay
    private sealed class ComboBoxKeyRelay
    {
      public ComboBoxEx ComboBox;
      public KeyHandlerBinder Owner;
      internal void Forward (object sender, KeyEventArgs e) {
        // While IsComboPopupOpen returns true, the key is not forwarded, so Enter or Escape
        // pressed in the open list leaves navigation and the buttons alone.
        if (ControlStateHelper.IsComboPopupOpen<ComboBoxEx> (ComboBox, 187, 219)) {
          return;
        }
        Owner.HandleKey (ComboBox, e);
      }
    }
    #endregion
    #region Nested type: CheckBoxKeyRelay
    private sealed class CheckBoxKeyRelay
    {
      public KeyHandlerBinder Owner;
      public CheckBoxX CheckBox;
      internal void Forward (object sender, KeyEventArgs e) {
        Owner.HandleKey (CheckBox, e);
      }
    }
    #endregion
    #region Nested type: IntegerInputKeyRelay
    private sealed class IntegerInputKeyRelay
    {
      public KeyHandlerBinder Owner;
      public DevComponents.Editors.IntegerInput IntegerInput;
      internal void Forward (object sender, KeyEventArgs e) {
        Owner.HandleKey (IntegerInput, e);
      }
    }
    #endregion
    #region Nested type: DoubleInputKeyRelay
    private sealed class DoubleInputKeyRelay
    {
      public KeyHandlerBinder Owner;
      public beeDoubleInput DoubleInput;
      internal void Forward (object sender, KeyEventArgs e) {
        Owner.HandleKey (DoubleInput, e);
      }
    }
    #endregion
  }
}
