/*
 * Validates and saves broker commission settings entered in a wizard. Before the wizard leaves its
 * confirmation page, the same condition that SaveCommission checks must hold: at least one
 * selected item, or missing costs. If it does not, a dialog is shown and the page switch is
 * cancelled. SaveCommission reads the checkbox and numeric inputs and opens a transaction on the
 * primary connection. It then runs one of three parameterized commands, chosen by SelectedCount
 * and an access check. It commits on success, and on any exception it rolls back, logs and
 * reports.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace App.GridEditing
{
    internal sealed partial class BrokerCostsWizardForm : MetroForm
	{
        /// <summary>
        /// Only the confirmation page is guarded; switches away from any other page pass through
        /// unchanged.
        /// </summary>
        private void OnWizardBeforeSwitchPage(object sender, CancelEventArgs e)
		{
			if (!this.wizard.SelectedPage.Equals(ConfirmationPage))
			{
				return;
			}
			// Example: with SelectedCount 0 and no missing costs there is nothing to save, so the
			// code falls through to the dialog and blocks the switch.
			if (SelectedCount > 0 || IsCostsMissing())
			{
				e.Cancel = false;
				return;
			}
			FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(Common.ResourceText35(), FormWizardCommissioni.GetDefaultText(), true, null, 'ʼ', 726);
            // Cancelling keeps the user on the confirmation page until the condition is met.
            e.Cancel = true;
        }

		/// <summary>
		/// Returns true only after a commit. Returns false when the primary connection is null or
		/// not open, when there is nothing to save, or when a command throws.
		/// </summary>
		public bool SaveCommission()
		{
			bool saved;
			if (AppSettings.ConnectionPrimary != null && AppSettings.ConnectionPrimary.State == ConnectionState.Open)
			{
				if (SelectedCount <= 0 && !IsCostsMissing())
				{
					return false;
				}
				// The checkbox states become the integers 1 or 0 to match the Int32 parameters
				// below.
				int secondChecked = (this.controls.SecondCheckBox.Checked ? 1 : 0);
				int thirdChecked = (this.controls.ThirdCheckBox.Checked ? 1 : 0);
				// A numeric value is only sent when its lock-update box is checked; otherwise 0 is
				// written, so an amount of 12.5 with the box cleared is saved as 0.
				double maximum = (controls.MaximumInput.LockUpdateChecked ? controls.MaximumInput.Value : 0);
				double amount = AmountInput.LockUpdateChecked ? AmountInput.Value : 0;
				using (SymbolManagerConnector.POTransaction transaction = new SymbolManagerConnector.POTransaction(AppSettings.ConnectionPrimary))
				{
					try
					{
						// With a selection, SelectedCount is passed to the command. With none,
						// IsCostsMissing must be true and the last branch runs instead.
						if (SelectedCount > 0)
						{
							// The access check decides whether the command runs through
							// SecurityGridPanel.ExecuteCommand, or directly with an extra checksum
							// parameter.
							if (BrokerAssignmentForm.IsAccessAllowed(287, 286))
							{
								using (MySqlCommand cmd = new MySqlCommand(MainForm2.DecodeString(null, 16, 1025419958, 5), AppSettings.ConnectionPrimary))
								{
									cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 31, 1025421321, 7), MySqlDbType.String) { Value = FuturesSymbolEditForm.ReadStringValue(this.controls.NoteTextBox.Text, '?', '8') });
									cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(7, 14, null, 62026502), MySqlDbType.Int32) { Value = secondChecked });
									cmd.Parameters.Add(new MySqlParameter(DecodeString(1329794025, 'Á', 2), MySqlDbType.Int32) { Value = thirdChecked });
									cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(1, 3, null, 62025769), MySqlDbType.Double) { Value = this.controls.RateInput.Value });
									cmd.Parameters.Add(new MySqlParameter(DecodeString(1329792406, '\u0093', 5), MySqlDbType.Double) { Value = amount });
									cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(6, 7, null, 62026566), MySqlDbType.Double) { Value = maximum });
									cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(4, 6L, 1083098736), MySqlDbType.Int32) { Value = SelectedCount });
									SecurityGridPanel.ExecuteCommand<DbCommand>(cmd, 466, 470);
								}
							}
							else
							{
								using (MySqlCommand cmd = new MySqlCommand(DataFeedForm.DecodeString(8, 11L, 1083102024), AppSettings.ConnectionPrimary))
								{
									cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 0, 1025421325, 3), MySqlDbType.String) { Value = FuturesSymbolEditForm.ReadStringValue(this.controls.NoteTextBox.Text, 'ϙ', 'Ϟ') });
									cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(0, 2, null, 62026497), MySqlDbType.Int32) { Value = secondChecked });
									cmd.Parameters.Add(new MySqlParameter(DecodeString(1329794019, 'V', 8), MySqlDbType.Int32) { Value = thirdChecked });
									cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(3, 9, null, 62025771), MySqlDbType.Double) { Value = this.controls.RateInput.Value });
									cmd.Parameters.Add(new MySqlParameter(DecodeString(1329792405, 'c', 6), MySqlDbType.Double) { Value = amount });
									cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(1, 15, null, 62026561), MySqlDbType.Double) { Value = maximum });
									cmd.Parameters.Add(new MySqlParameter(DataFeedForm.DecodeString(0, 12L, 1083098740), MySqlDbType.Int32) { Value = SelectedCount });
									cmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219373, 'Z', 8), MySqlDbType.Int32) { Value = ComboBoxHelpers.ComputeChecksum(297, 265) });
									cmd.ExecuteNonQuery();
								}
							}
						}
						else
						{
							using (MySqlCommand cmd = new MySqlCommand(SymbolManager2.DataManagerExt.ResolveText(6, 8, null, 62028509), AppSettings.ConnectionPrimary))
							{
								cmd.CommandType = CommandType.Text;
								cmd.CommandText = FormWizardCommissioni.DecodeString(235224571, '¦', 3);
								// This branch passes the current UserInfo.SymbolManagerID, which
								// the other two commands do not.
								cmd.Parameters.Add(new MySqlParameter(FormWizardCommissioni.DecodeString(235219363, 'c', 6), MySqlDbType.Int32) { Value = UserInfo.SymbolManagerID });
								// Unlike the other two branches, the note text is passed as
								// entered, without ReadStringValue.
								cmd.Parameters.Add(new MySqlParameter(MainForm2.DecodeString(null, 28, 1025421322, 4), MySqlDbType.String) { Value = this.controls.NoteTextBox.Text });
								cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(8, 4, null, 62026505), MySqlDbType.Int32) { Value = secondChecked });
								cmd.Parameters.Add(new MySqlParameter(DecodeString(1329794027, 't', 0), MySqlDbType.Int32) { Value = thirdChecked });
								cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(7, 14, null, 62025775), MySqlDbType.Double) { Value = this.controls.RateInput.Value });
								cmd.Parameters.Add(new MySqlParameter(DecodeString(1329792400, ';', 3), MySqlDbType.Double) { Value = amount });
								cmd.Parameters.Add(new MySqlParameter(SymbolManager2.DataManagerExt.ResolveText(2, 8, null, 62026562), MySqlDbType.Double) { Value = maximum });
								cmd.ExecuteNonQuery();
							}
						}
						// Commit runs only if every step above succeeded; any exception skips it
						// and goes to the catch block.
						transaction.Commit();
						saved = true;
					}
					catch (Exception ex)
					{
						// Rolls back first, then logs the exception and shows it to the user with
						// its extended message before reporting false.
						transaction.Rollback();
						zalneBex.Logger.SymbolManager.Error(ex);
						beeDialogs.ShowTaskError(Common.ResourceText32(), calneVo.Extensions.ExtendedMessage(ex, -1), true, null);
						saved = false;
					}
				}
				return saved;
            }
            return false;
		}
	}
}
