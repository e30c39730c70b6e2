/*
 * Shows a login form with three text boxes for user name, password and OTP secret. Each box first
 * gets a built-in value, and the first three lines of a file in a default location replace all
 * three when that file holds at least three lines. Callers read the user name as text and the
 * password and OTP boxes as integers with fallbacks. Enter moves focus through the boxes in order,
 * and Escape cancels. Two layout overrides move the same labels and boxes between two table
 * panels.
 */
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace OrderEntry
{
    internal sealed partial class LoginPanel : DataFeed.LoginControl
    {
        public LoginPanel()
        {
            InitializeComponent();

            // Built-in values are set first so that each box has text when no file is found or the
            // file is too short.
            controlGroup.LotSizeBox.Text = ChartOrderForm.DecodeResourceString(null, 32552199, 5, 5L);
            otpSecretTextBox.Text = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943426, 5);
            passwordTextBox.Text = OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.bj), 838803543, '\u0094', 7);

            // The file name is joined to the default location from
            // ContractQuote.GetDefaultLocation, and the File.Exists check means a missing file
            // leaves the built-in values in place.
            string path = Path.Combine(ContractQuote.GetDefaultLocation(283, 265), ItemGridControl.ReadResourceName(2, '¾', 2125341061, 2L));
            if (File.Exists(path))
            {
                string[] s = File.ReadAllLines(path);
                // The file is used only when it has three or more lines. Line one fills the user
                // box, line two the password box and line three the OTP box, and any further lines
                // are ignored. A shorter file keeps all three built-in values rather than mixing
                // them with file values.
                if (s != null && s.Length >= 3)
                {
                    controlGroup.LotSizeBox.Text = s[0];
                    passwordTextBox.Text = s[1];
                    otpSecretTextBox.Text = s[2];
                }
            }
        }

        public string GetUserName()
        {
            return controlGroup.LotSizeBox.Text;
        }

        /// <summary>
        /// Returns the password box text as an integer. Any text that int.TryParse rejects, such as
        /// "" or "12a", gives 7496 instead.
        /// </summary>
        public int ParsePassword()
        {
            if (int.TryParse(passwordTextBox.Text, out int value))
                return value;

            return 7496;
        }

        /// <summary>
        /// Reads the OTP box as an integer, so "42" gives 42, while "" or any other text that fails
        /// to parse gives 1.
        /// </summary>
        public int ParseStatusValue()
        {
            if (int.TryParse(otpSecretTextBox.Text, out int value))
                return value;

            return 1;
        }

        /// <summary>
        /// Together the three KeyUp handlers move Enter from user name to password to OTP, and
        /// Enter in the OTP box raises continue. Escape in any of the boxes raises cancel.
        /// </summary>
        private void UserNameTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                passwordTextBox.Focus();
            else if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();
        }

        private void PasswordTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                otpSecretTextBox.Focus();
            else if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();
        }

        private void OtpSecretTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                RaiseOnContinue();
            else if (e.KeyCode == Keys.Escape)
                RaiseOnCancel();
        }

        /// <summary>
        /// Moves all six controls from smallLayoutPanel into controlGroup.LayoutPanel as one row
        /// per field. Labels go in column 0 and boxes in column 1, each box spanning two columns.
        /// The emptied panel is hidden and the filled one is brought to the front.
        /// </summary>
        public override void SmallLayout()
        {
            smallLayoutPanel.Controls.Remove(userNameLabel);
            smallLayoutPanel.Controls.Remove(passwordLabel);
            smallLayoutPanel.Controls.Remove(otpSecretLabel);
            smallLayoutPanel.Controls.Remove(controlGroup.LotSizeBox);
            smallLayoutPanel.Controls.Remove(passwordTextBox);
            smallLayoutPanel.Controls.Remove(otpSecretTextBox);
            smallLayoutPanel.Visible = false;
            controlGroup.LayoutPanel.Controls.Add(userNameLabel, 0, 0);
            controlGroup.LayoutPanel.Controls.Add(passwordLabel, 0, 1);
            controlGroup.LayoutPanel.Controls.Add(otpSecretLabel, 0, 2);
            controlGroup.LayoutPanel.Controls.Add(controlGroup.LotSizeBox, 1, 0);
            controlGroup.LayoutPanel.Controls.Add(passwordTextBox, 1, 1);
            controlGroup.LayoutPanel.Controls.Add(otpSecretTextBox, 1, 2);
            controlGroup.LayoutPanel.SetColumnSpan(controlGroup.LotSizeBox, 2);
            controlGroup.LayoutPanel.SetColumnSpan(passwordTextBox, 2);
            controlGroup.LayoutPanel.SetColumnSpan(otpSecretTextBox, 2);
            controlGroup.LayoutPanel.Visible = true;
            controlGroup.LayoutPanel.BringToFront();
            // Switching layout fills the OTP box with a built-in value only when it is empty, so an
            // entered value or one loaded from the file is kept.
            if (string.IsNullOrEmpty(otpSecretTextBox.Text))
                otpSecretTextBox.Text = ChartOrderForm.DecodeResourceString(null, 32550923, 0, 5L);
        }

        /// <summary>
        /// Reverses SmallLayout into a denser grid. User name and password share row 0, with labels
        /// in columns 0 and 3 and boxes in columns 1 and 4. OTP takes row 1.
        /// </summary>
        public override void LargeLayout()
        {
            controlGroup.LayoutPanel.Controls.Remove(userNameLabel);
            controlGroup.LayoutPanel.Controls.Remove(passwordLabel);
            controlGroup.LayoutPanel.Controls.Remove(otpSecretLabel);
            controlGroup.LayoutPanel.Controls.Remove(controlGroup.LotSizeBox);
            controlGroup.LayoutPanel.Controls.Remove(passwordTextBox);
            controlGroup.LayoutPanel.Controls.Remove(otpSecretTextBox);
            controlGroup.LayoutPanel.Visible = false;
            smallLayoutPanel.Controls.Add(userNameLabel, 0, 0);
            smallLayoutPanel.Controls.Add(passwordLabel, 3, 0);
            smallLayoutPanel.Controls.Add(otpSecretLabel, 0, 1);
            smallLayoutPanel.Controls.Add(controlGroup.LotSizeBox, 1, 0);
            smallLayoutPanel.Controls.Add(passwordTextBox, 4, 0);
            smallLayoutPanel.Controls.Add(otpSecretTextBox, 1, 1);
            smallLayoutPanel.SetColumnSpan(controlGroup.LotSizeBox, 2);
            smallLayoutPanel.SetColumnSpan(passwordTextBox, 2);
            smallLayoutPanel.SetColumnSpan(otpSecretTextBox, 2);
            smallLayoutPanel.Visible = true;
            smallLayoutPanel.BringToFront();
            // An empty OTP box gets a different built-in value than SmallLayout gives, so an empty
            // box's text depends on which layout was applied last.
            if (string.IsNullOrEmpty(otpSecretTextBox.Text))
                otpSecretTextBox.Text = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943425, 6);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) 
        {
            // The designer components container is disposed only on an explicit Dispose call,
            // while base disposal runs in both cases.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
