/*
 * Collects a user name and password in a WinForms login panel, with the password box and check box
 * held in a separate controls object. Enter in the name box moves focus to the password box, Enter
 * in the password box raises the continue event, and Escape in either raises cancel.
 * ValidateLoginParameters checks the name before the password, so only the first empty field's
 * warning appears.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IQFeed.Resources;

namespace App.Feed
{
	internal class LoginForm : DataFeed.LoginControl
	{
		private beeTableLayoutPanel groupPanel;

		private Label productIdLabel;

		private Label passwordLabel;

		private TextBoxX loginText;

		private global::IQFeed.Resources.IQFeed.LoginControls controls = new global::IQFeed.Resources.IQFeed.LoginControls();

		public string GetUserName()
		{
			return loginText.Text;
		}

		public string GetPassword()
		{
			return controls.PasswordText.Text;
		}

		public bool GetRememberMe()
		{
			// Returns the state of the check box placed in row 2 of the grid.
			return controls.CreateAccountCheckBox.Checked;
		}

		public LoginForm()
		{
			InitializeComponent();
			// Clears both fields so each new control starts with empty input.
			loginText.Text = string.Empty;
			controls.PasswordText.Text = string.Empty;
		}

		private void LoginText_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				controls.PasswordText.Focus();
			}
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
			}
		}

		private void PasswordText_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				RaiseOnContinue();
			}
			if (e.KeyCode == Keys.Escape)
			{
				RaiseOnCancel();
			}
		}

		public override bool ValidateLoginParameters()
		{
			bool result = false;
			if (string.IsNullOrEmpty(loginText.Text))
			{
				beeDialogs.ShowTaskError(Strings.MessageCaption, Strings.ProductIDWarningMessage, true, null);
			}
			else if (string.IsNullOrEmpty(controls.PasswordText.Text))
			{
				beeDialogs.ShowTaskError(Strings.MessageCaption, Strings.PasswordWarningMessage, true, null);
			}
			else
			{
				result = true;
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the controls object's component container only when disposing is true and
			// it exists, then lets the base release the rest.
			if (disposing && controls.Components != null)
			{
				controls.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LoginForm));
			this.groupPanel = new beeTableLayoutPanel();
			this.productIdLabel = new Label();
			this.passwordLabel = new Label();
			this.loginText = new TextBoxX();
			this.controls.PasswordText = new TextBoxX();
			this.controls.CreateAccountCheckBox = new CheckBoxX();
			this.groupPanel.SuspendLayout();
			this.SuspendLayout();
			componentResourceManager.ApplyResources(this.groupPanel, "GroupPanel");
			this.groupPanel.Controls.Add(this.productIdLabel, 0, 0);
			this.groupPanel.Controls.Add(this.passwordLabel, 0, 1);
			this.groupPanel.Controls.Add(this.loginText, 1, 0);
			this.groupPanel.Controls.Add(this.controls.PasswordText, 1, 1);
			this.groupPanel.Controls.Add(this.controls.CreateAccountCheckBox, 1, 2);
			this.groupPanel.Name = "GroupPanel";
			componentResourceManager.ApplyResources(this.productIdLabel, "uxProductIDLabel");
			this.productIdLabel.Name = "uxProductIDLabel";
			componentResourceManager.ApplyResources(this.passwordLabel, "uxPasswordLabel");
			this.passwordLabel.Name = "uxPasswordLabel";
			this.loginText.Border.Class = "";
			this.loginText.Border.CornerType = eCornerType.Square;
			this.groupPanel.SetColumnSpan(this.loginText, 4);
			componentResourceManager.ApplyResources(this.loginText, "uxLoginText");
			this.loginText.Name = "uxLoginText";
			this.loginText.PreventEnterBeep = true;
			this.loginText.KeyUp += new KeyEventHandler(this.LoginText_KeyUp);
			this.controls.PasswordText.Border.Class = "";
			this.controls.PasswordText.Border.CornerType = eCornerType.Square;
			this.groupPanel.SetColumnSpan(this.controls.PasswordText, 4);
			componentResourceManager.ApplyResources(this.controls.PasswordText, "uxPasswordText");
			this.controls.PasswordText.Name = "uxPasswordText";
			this.controls.PasswordText.PreventEnterBeep = true;
			this.controls.PasswordText.KeyUp += new KeyEventHandler(this.PasswordText_KeyUp);
			this.controls.CreateAccountCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
			this.groupPanel.SetColumnSpan(this.controls.CreateAccountCheckBox, 4);
			componentResourceManager.ApplyResources(this.controls.CreateAccountCheckBox, "uxCheckBoxCreateAccount");
			this.controls.CreateAccountCheckBox.Name = "uxCheckBoxCreateAccount";
			this.controls.CreateAccountCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.groupPanel);
			this.Name = "Content";
			this.groupPanel.ResumeLayout(false);
			this.groupPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
