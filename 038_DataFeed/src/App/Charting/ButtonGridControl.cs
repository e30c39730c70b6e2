/*
 * Reports an integer picked from ButtonX buttons: a click, or Enter on a button, parses the
 * button's text, stores it in SelectedValue and raises ValueSelected. Escape, on a button or on
 * the control itself, and the control losing focus all raise Cancelled instead.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.Charting
{
    internal sealed partial class ButtonGridControl : UserControl
    {
        public ButtonGridControl()
        {
            InitializeComponent();
            // Losing focus counts as a cancel.
            this.Leave += new EventHandler(ButtonGridControl_Leave);
            this.KeyUp += new KeyEventHandler(ButtonGridControl_KeyUp);
        }

        public int SelectedValue { get; private set; }

        public event EventHandler ValueSelected;

        public event EventHandler Cancelled;

        private void Button_Click(object sender, EventArgs e)
        {
            ButtonX button = sender as ButtonX;
            if (button == null)
                return;

            int value;
            // Text that is not an integer, such as "10x", is ignored: nothing is stored and no
            // event fires.
            if (!int.TryParse(button.Text, out value))
                return;

            // Set before ValueSelected fires, so handlers read the new value.
            SelectedValue = value;
            ValueSelected?.Invoke(this, EventArgs.Empty);
        }

        private void Button_KeyDown(object sender, KeyEventArgs e)
        {
            if (!(sender is ButtonX))
                return;

            if (e.KeyCode == Keys.Escape)
            {
                Cancelled?.Invoke(this, EventArgs.Empty);
                return;
            }

            // Enter reuses the click path and its parsing.
            if (e.KeyCode == Keys.Enter)
                Button_Click(sender, EventArgs.Empty);
        }

        private void ButtonGridControl_Leave(object sender, EventArgs e)
        {
            Cancelled?.Invoke(this, EventArgs.Empty);
        }

        private void ButtonGridControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
                return;

            Cancelled?.Invoke(this, EventArgs.Empty);
        }
    }
}
