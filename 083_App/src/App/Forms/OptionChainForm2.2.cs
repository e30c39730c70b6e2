/*
 * Saves a broker-cost record built from the form's inputs, writes one row per id linked to the
 * current record, and exports symbol files, all through the shared MySQL connection in
 * ConnectionHolder.cn. Each save method fills a parameterized command from control values and
 * disposes it in a finally block, so it is released even when execution throws. The export clears
 * each id's old files in two sibling folders under the base directory, then starts a background
 * download per id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace App.Forms
{
	internal sealed partial class OptionChainForm2 : MetroForm
	{
		private void SaveBrokerCost(object firstValue, object secondValue, object thirdValue)
		{
			// Invalid price or amount values are replaced with 1 rather than rejected, so the
			// insert always gets a number for both.
			double price = priceInput.Value;
			double amount = amountInput.Value;
			if (!FormBrokerCosts.IsValidValue(price))
			{
				price = 1d;
			}
			if (!FormBrokerCosts.IsValidValue(amount))
			{
				amount = 1d;
			}
			MySqlCommand dbCommand = new MySqlCommand(OptionsPanel.LookupText(4L, 224313344, null, 2), ConnectionHolder.cn);
			try
			{
				dbCommand.Parameters.Add(SymbolComboHelper.DecryptString(1814564188, 7, 9L, 'ú'), MySqlDbType.Int32).Value = currentRecord.MarketId;
				dbCommand.Parameters.Add(DataFeedForm.LookupText(7L, 5, 851693945), MySqlDbType.String).Value = nameTextBox.Text;
				dbCommand.Parameters.Add(DataFeedForm2.DecodeText(26, 1071696589, 6), MySqlDbType.String).Value = firstValue;
				dbCommand.Parameters.Add(DataFeedForm.LookupText(0L, 7, 851694407), MySqlDbType.String).Value = secondValue;
				dbCommand.Parameters.Add(DataFeedForm2.DecodeText(16, 1071696606, 1), MySqlDbType.Double).Value = price;
				dbCommand.Parameters.Add(SymbolComboHelper.DecryptString(1814564008, 1, 7L, 'Ö'), MySqlDbType.String).Value = thirdValue;
				dbCommand.Parameters.Add(StringDecoder.Decode('º', 6, 1455498876, 5), MySqlDbType.Double).Value = amount;
				dbCommand.Parameters.Add(SymbolComboHelper.DecryptString(1814564181, 8, 1L, '\u00AD'), MySqlDbType.Int32).Value = SymbolComboHelper.GetSelectedValue(brokerComboBox2);
				// This stores the combo box's position, not a bound value, so reordering its items
				// changes what gets saved.
				dbCommand.Parameters.Add(OptionsPanel.LookupText(14L, 224313389, null, 6), MySqlDbType.Int32).Value = brokerComboBox.SelectedIndex;
				// The check box is stored as the integer 1 or 0.
				dbCommand.Parameters.Add(StringLookup.Lookup(961372841, null, 7, 9L), MySqlDbType.Int32).Value = (activeCheckBox.Checked ? 1 : 0);
				dbCommand.ExecuteNonQuery();
			}
			finally
			{
				(dbCommand as IDisposable)?.Dispose();
			}
		}

		private void SaveSelectedMarkets()
		{
			HashSet<int> ids = CommissionGridPanel.LoadIdSet(currentRecord.Id);
			// A null or empty set ends the method before any command is built.
			if (ids == null || ids.Count < 1)
			{
				return;
			}
			MySqlCommand command = new MySqlCommand(StringLookup.Lookup(961373826, null, 5, 9L), ConnectionHolder.cn);
			try
			{
				// This one id parameter is reused across the loop. The other values, including the
				// timestamp, are set once, so every row shares them and only the id differs.
				MySqlParameter parameter = new MySqlParameter(DataFeedForm.LookupText(6L, 5, 851693976), MySqlDbType.Int32);
				command.Parameters.Add(DataFeedForm2.DecodeText(1, 1071696297, 4), MySqlDbType.String).Value = DataFeedForm.LookupText(3L, 7, 851694443);
				command.Parameters.Add(SymbolComboHelper.DecryptString(1814564170, 8, 4L, '\u0018'), MySqlDbType.String).Value = StringDecoder.Decode('}', 9, 1455498832, 2);
				command.Parameters.Add(DataFeedForm2.DecodeText(8, 1071696295, 4), MySqlDbType.DateTime).Value = DateTime.Now;
				command.Parameters.Add(parameter);

				foreach (int item in ids)
				{
					parameter.Value = item;
					command.ExecuteNonQuery();
				}
			}
			finally
			{
				(command as IDisposable)?.Dispose();
			}
		}

		internal static void ExportSymbolFiles(int id, bool onlyThis = false)
		{
			if (id < 1)
			{
				return;
			}
			// Export quietly does nothing when the id is below 1 or the connection is missing or
			// not open.
			if (ConnectionHolder.cn == null)
			{
				return;
			}
			if (ConnectionHolder.cn.State != ConnectionState.Open)
			{
				return;
			}
			string symbolsDirectory = Path.Combine(FrmDataLogin.GetBaseDirectory(), SymbolComboHelper.DecryptString(1814564688, 8, 6L, 'Æ'));
			string secondDirectory = Path.Combine(symbolsDirectory, SymbolComboHelper.DecryptString(1814564691, 1, 0L, '÷'));
			// symbolsDirectory is reassigned only after secondDirectory is built from it, so both
			// end up as subfolders of the same parent.
			symbolsDirectory = Path.Combine(symbolsDirectory, SymbolComboHelper.DecryptString(1814564684, 0, 10L, '\u00A0'));
			Directory.CreateDirectory(symbolsDirectory);
			Directory.CreateDirectory(secondDirectory);

			HashSet<int> hashSet = new HashSet<int>();
			if (onlyThis)
			{
				hashSet.Add(id);
			}
			else
			{
				// Without onlyThis, the ids come from the lookup, and a null result ends the
				// export.
				hashSet = CommissionGridPanel.LoadIdSet(id);
			}
			if (hashSet == null)
			{
				return;
			}
			foreach (int current in hashSet)
			{
				PageDownloader downloader = new PageDownloader();
				downloader.RequestId = current;
				// Files named after the id are deleted in both folders before its download starts.
				string text = Path.Combine(symbolsDirectory, downloader.RequestId.ToString());
				if (File.Exists(text))
				{
					File.Delete(text);
				}
				text = Path.Combine(secondDirectory, downloader.RequestId.ToString());
				if (File.Exists(text))
				{
					File.Delete(text);
				}
				// Downloads run fire-and-forget, so the method returns before they finish and does
				// not observe their errors.
				Task.Factory.StartNew(new Action(downloader.Download));
			}
		}

		private void ExportCurrentMarket()
		{
			// Passing false exports every linked id, not only the current record.
			ExportSymbolFiles(currentRecord.Id, false);
		}
	}
}
