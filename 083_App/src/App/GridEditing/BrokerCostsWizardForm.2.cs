/*
 * Handles the broker costs wizard form's closing, checkbox pairing, label text and sizing. Closing
 * is only accepted once the commission is saved. Each of two checkbox pairs is kept as opposite
 * values. The third checkbox picks which texts the title and status labels show. The form is
 * resized to a minimum size.
 */
using DevComponents.DotNetBar.Metro;
using SymbolManager2.Resources.Forms;
using System;
using System.Windows.Forms;
namespace App.GridEditing
{
	internal sealed partial class BrokerCostsWizardForm : MetroForm
	{
		/// <summary>
		/// If SaveCommission returns false the close is cancelled and nothing else changes; only a
		/// successful save marks the settings initialized and returns OK.
		/// </summary>
		private void ValidateBeforeClose(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !SaveCommission();
			if (e.Cancel)
				return;
			AppSettings.IsInitialized = true;
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}// Accept wizard
		private void BindCheckBoxAChanged(object sender, System.EventArgs e)
		{
			// The partner's handler is detached while its value is flipped, so that change does
			// not call back into this pair and bounce between the two boxes.
			controls.SecondCheckBox.CheckedChanged -= OnCheckBoxAChanged;
			controls.SecondCheckBox.Checked = !controls.FirstCheckBox.Checked;
			controls.SecondCheckBox.CheckedChanged += OnCheckBoxAChanged;
		}
		private void OnCheckBoxAChanged(object sender, System.EventArgs e)
		{
			controls.FirstCheckBox.CheckedChanged -= BindCheckBoxAChanged;
			controls.FirstCheckBox.Checked = !controls.SecondCheckBox.Checked;
			controls.FirstCheckBox.CheckedChanged += BindCheckBoxAChanged;
		}
		private void BindCheckBoxCChanged(object sender, System.EventArgs e)
		{
			controls.FourthCheckBox.CheckedChanged -= OnCheckBoxCChanged;
			controls.FourthCheckBox.Checked = !controls.ThirdCheckBox.Checked;
			controls.FourthCheckBox.CheckedChanged += OnCheckBoxCChanged;
			// The labels depend on the third checkbox, so this pair refreshes them after every
			// change.
			RefreshLabels();
		}
		private void OnCheckBoxCChanged(object sender, System.EventArgs e)
		{
			controls.ThirdCheckBox.CheckedChanged -= BindCheckBoxCChanged;
			controls.ThirdCheckBox.Checked = !controls.FourthCheckBox.Checked;
			controls.ThirdCheckBox.CheckedChanged += BindCheckBoxCChanged;
			RefreshLabels();
		}
		private void RefreshLabels()
		{
			// An unchecked third checkbox selects the first set of texts and returns early; a
			// checked one selects the second set.
			if (!controls.ThirdCheckBox.Checked)
			{
				((System.Windows.Forms.Control)titleLabel).Text = SymbolManager2.Resources.Forms.FormWizardCommissioni.GetMessageText();
				((System.Windows.Forms.Control)statusLabel).Text = SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235224221, '\u0084', 3);
				return;
			}
			SymbolManager2.Resources.Forms.FormBrokerCosts.SetControlText(titleLabel, SymbolManager2.Resources.Forms.FormWizardCommissioni.GetCaptionText(), 'İ', 323);
			((System.Windows.Forms.Control)statusLabel).Text = ConnectDialog.GetNumberSymbol(ControlStateHelper.GetNumberFormat(ComboEditHelper.GetCurrentCulture(254, 141), 708, 678), 'Ƥ', 450);
		}
		private void ResizeToFit(object sender, System.EventArgs e)
		{
			System.Drawing.Size size = SymbolManager2.Resources.Forms.FrmDataLogin.GetFormSize(this, 1005, 988);
			// The width is never below 740, so a measured width of 600 becomes 740.
			int width = System.Math.Max(size.Width, 740);
			size = SymbolManager2.Resources.Forms.FrmDataLogin.GetFormSize(this, 682, 667);
			// The height is never below 520.
			int height = System.Math.Max(size.Height, 520);
			base.Size = new System.Drawing.Size(width, height);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	} // BrokerCostsWizardForm
} // App.GridEditing
