/*
 * Controls a wizard form for broker costs. It blocks leaving the commission page until cost
 * records exist, and it closes with an OK result once saving succeeds. Check-box handlers set each
 * box of a pair from the state of its partner and refresh the labels. The form size is also
 * recomputed, with a minimum height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
	internal sealed partial class BrokerCostForm : MetroForm
	{
		private void OnWizardNext(object sender, CancelEventArgs e)
		{
			// Only the commission page is checked here; other pages move on without any change.
			if (GridMainForm.GetWizardPage<Wizard>(pageOptions.Ⴓ, 'R', '\n') != commissionPage)
			{
				return;
			}
			// A positive recordCount lets the wizard move on without calling HasCostRecords.
			if (recordCount > 0 || HasCostRecords())
			{
				e.Cancel = false;
				return;
			}
			CommissionEntryForm.ShowMessageForm<string, IWin32Window, string>(Common.ႠႰ(), FormWizardCommissioni.ႭႷ(), true, null, 150, 226);
			// With no records, a message is shown and the wizard stays on the page.
			e.Cancel = true;
		}

		private void OnWizardFinish(object sender, CancelEventArgs e)
		{
			FormSectors.Ⴃ<CancelEventArgs>(e, !SaveSymbolChanges(), 1016, 'γ');
			// If the event is cancelled at this point, the form stays open and no result is set.
			if (ContractEditForm.GetCancel<CancelEventArgs>(e, 458, 'Ɯ'))
			{
				return;
			}
			AppDatabase.Ⴄ = true;
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		private void OnEnableCheckChanged(object sender, EventArgs e)
		{
			BrokerAccountForm.ႷႨ<EventHandler, CheckBoxX>(checkMin, OnConfirmCheckChanged, '¦', '\u008F');
			// checkMin is set from the negation of checkMax's checked state.
			MeasureHelper.ႭႼ<CheckBoxX>(checkMin, !CommissionGridForm.IsChecked<CheckBoxX>(checkMax, 'Ĥ', 263), 187, 165);
			// OnConfirmCheckChanged is attached to checkMin only after that box's state has been
			// set.
			checkMin.CheckedChanged += OnConfirmCheckChanged;
		}

		private void OnConfirmCheckChanged(object sender, EventArgs e)
		{
			BrokerAccountForm.ႷႨ<EventHandler, CheckBoxX>(checkMax, OnEnableCheckChanged, 'ǰ', 'Ǚ');
			MeasureHelper.ႭႼ<CheckBoxX>(checkMax, !CommissionGridForm.IsChecked<CheckBoxX>(checkMin, 'ώ', 1005), 798, 768);
			checkMax.CheckedChanged += OnEnableCheckChanged;
		}

		private void OnPageOptionCheckChanged(object sender, EventArgs e)
		{
			BrokerAccountForm.ႷႨ<EventHandler, CheckBoxX>(pageOptions.ႰႤ, OnSkipCheckChanged, 'Ć', 'į');
			MeasureHelper.ႭႼ<CheckBoxX>(pageOptions.ႰႤ, !CommissionGridForm.IsChecked<CheckBoxX>(checkValueBased, 'Ϝ', 1023), 238, 240);
			pageOptions.ႰႤ.CheckedChanged += OnSkipCheckChanged;
			// The labels are refreshed after the boxes are set, so the text follows the final
			// state of checkValueBased.
			UpdateLabels();
		}

		private void OnSkipCheckChanged(object sender, EventArgs e)
		{
			BrokerAccountForm.ႷႨ<EventHandler, CheckBoxX>(checkValueBased, OnPageOptionCheckChanged, '̀', 'ͩ');
			MeasureHelper.ႭႼ<CheckBoxX>(checkValueBased, !CommissionGridForm.IsChecked<CheckBoxX>(pageOptions.ႰႤ, 'Ø', 251), 660, 650);
			checkValueBased.CheckedChanged += OnPageOptionCheckChanged;
			UpdateLabels();
		}

		private void UpdateLabels()
		{
			// The page text and info label depend on checkValueBased alone.
			if (!CommissionGridForm.IsChecked<CheckBoxX>(checkValueBased, 'ȩ', 522))
			{
				pageOptions.Ⴈ.Text = FormWizardCommissioni.ႭႰ();
				infoLabel.Text = FrmDataLogin.Ⴅ(1857196840, 7, typeof(DataManagerExt), 8);
			}
			else
			{
				EditEventGetter.Ⴃ<string, Control>(pageOptions.Ⴈ, FormWizardCommissioni.ႭႨ(), 747, '˯');
				EditEventGetter.Ⴃ<string, Control>(infoLabel, ComboItemHelper.ႣႳ<NumberFormatInfo>(SymbolEditForm.GetNumberFormat<CultureInfo>(BrokerAccountForm.ResolveCulture(440, 'ǟ'), 'ː', 681), 137, 232), 524, 'Ȉ');
			}
		}

		private void ResizeForm(object sender, EventArgs e)
		{
			Size size = Common.ႤႷ<Form>(this, 539, 635);
			int width = FileBrowserForm.ComputeMax(DataManagerExt.Ⴃ(ref size, 982, 913), 740, 973, 978);
			size = Common.ႤႷ<Form>(this, 644, 740);
			// The height never drops below 520; a measured height of 480 becomes 520.
			int height = Math.Max(size.Height, 520);
			base.Size = new Size(width, height);
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only during explicit disposal and only if it was created.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
