/*
 * Runs a Windows Forms dialog that edits a SymbolSelection object in place. The constructor fills
 * the account list from the data feed. It fills the tick-size and broker-cost combo boxes from two
 * MySQL tables, each ending with an extra -1 "not set" entry. It then copies the selection's
 * values into the inputs. The apply handler writes the inputs back onto that same object and sets
 * DialogResult to OK, so the caller reads the edited selection itself.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using beeUI;
using DataFeed;
using MySql.Data.MySqlClient;

using DevComponents.DotNetBar.Metro;

using zalneBex;

namespace App.OrderEntry
{
	internal sealed partial class SymbolEditDialog : MetroForm
	{
		/// <summary>
		/// The object passed to the constructor, kept by reference so that applying changes the
		/// caller's instance.
		/// </summary>
		protected SymbolSelection CurrentSymbol;
		protected IDataFeed Feed;

		private global::System.ComponentModel.IContainer components = null;
		private global::beeUI.beeTableLayoutPanel tlpMain;
		private global::System.Windows.Forms.Label lblName;
		private global::System.Windows.Forms.Label lblSymbol;
		private global::System.Windows.Forms.Label lblTickSize;
		private global::System.Windows.Forms.Label lblLotSize;
		private global::System.Windows.Forms.Label lblBrokerCosts;
		private global::System.Windows.Forms.Label lblCosts;
		private global::beeUI.beeTableLayoutPanel tlpButtons;
		private global::DevComponents.DotNetBar.ButtonX utilApplyBtn;
		private global::DevComponents.DotNetBar.ButtonX btnCancel;
		private global::System.Windows.Forms.Label lblTradingAccount;
		private global::DevComponents.DotNetBar.Controls.ComboBoxEx utilAccountDD;
		private global::DevComponents.DotNetBar.PanelEx pnlContainer;
		private global::DevComponents.DotNetBar.Controls.TextBoxX utilNameB;
		private global::DevComponents.DotNetBar.Controls.TextBoxX utilSymbolB;
		private global::beeUI.beeDoubleInput costsSize;
		private global::beeUI.beeDoubleInput beeDoubleInput1;
		private global::DevComponents.DotNetBar.Controls.ComboBoxEx cbBrokerCFD;
		private global::DevComponents.DotNetBar.Controls.ComboBoxEx cbCommission;

		public SymbolEditDialog(IDataFeed datafeed, SymbolSelection selection)
		{
			InitializeComponent();
			string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "tokenicon.ico");
			if (File.Exists(icon))
			{
				this.Icon = new Icon(icon);
			}
			// double.Epsilon is the smallest positive double, so these two inputs have a lower
			// bound just above zero.
			costsSize.MinValue = double.Epsilon;
			beeDoubleInput1.MinValue = double.Epsilon;
			utilAccountDD.Items.Clear();
			if (datafeed != null)
			{
				// Each account object is added through an "as string" cast.
				foreach (object a in datafeed.GetAccounts(string.Empty))
				{
					utilAccountDD.Items.Add(a as string);
				}
				// Picking the first account gives a default choice; a matching account on the
				// selection replaces it further down.
				if (utilAccountDD.Items.Count > 0)
				{
					utilAccountDD.SelectedIndex = 0;
				}
			}
			using (DbConnection connection = LannoVia.Properties.Resources.GetHistoricalDbConnection())
			{
				try
				{
					cbBrokerCFD.Items.Clear();
					using (MySqlCommand cmd = new MySqlCommand("SELECT ID, Name FROM TickSizes", connection as MySqlConnection))
					using (MySqlDataReader mySqlDataReader = cmd.ExecuteReader())
					{
						while (mySqlDataReader.Read())
						{
							// Column 0 is the ID and column 1 the display name; the ComboItem
							// keeps the ID as its value for use when applying.
							cbBrokerCFD.Items.Add(new ComboItem(mySqlDataReader.GetString(1), mySqlDataReader.GetInt32(0)));
						}
						mySqlDataReader.Close();
					}
					// The -1 entry is appended after the table rows and selected as the default,
					// so a symbol without a stored tick ID shows "not set".
					cbBrokerCFD.Items.Add(new ComboItem(LannoVia.Resources.LannoVia.TickNotSet, -1));
					ComboItem.SetComboItem(cbBrokerCFD, -1);
					cbCommission.Items.Clear();
					using (MySqlCommand cmd2 = new MySqlCommand("SELECT ID, Name FROM BrokerCosts", connection as MySqlConnection))
					using (MySqlDataReader mySqlDataReader2 = cmd2.ExecuteReader())
					{
						while (mySqlDataReader2.Read())
						{
							cbCommission.Items.Add(new ComboItem(mySqlDataReader2.GetString(1), mySqlDataReader2.GetInt32(0)));
						}
						mySqlDataReader2.Close();
					}
					cbCommission.Items.Add(new ComboItem(LannoVia.Resources.LannoVia.CostsNotSet, -1));
					ComboItem.SetComboItem(cbCommission, -1);
				}
				catch (global::System.Exception error)
				{
					// A failed connection or query is only logged, so the dialog still opens with
					// whatever combo items were added before the failure.
					Logger.DFIWBank.Error(error);
				}
				finally
				{
					connection?.Close();
				}
			}
			if (selection != null)
			{
				utilNameB.Text = selection.Name;
				utilSymbolB.Text = selection.Symbol;
				costsSize.Value = selection.PointValue;
				beeDoubleInput1.Value = selection.LotSize;
				// IndexOf returns -1 when the stored account is not in the feed's list, and the
				// default first account then stays selected.
				int num = utilAccountDD.Items.IndexOf(selection.BrokerOrderParameters.Account);
				if (num >= 0)
				{
					utilAccountDD.SelectedIndex = num;
				}
				ComboItem.SetComboItem(cbBrokerCFD, selection.TickID);
				ComboItem.SetComboItem(cbCommission, selection.BrokerCostsID);
				costsSize.SetDisplayFormat();
				beeDoubleInput1.SetDisplayFormat();
				Feed = datafeed;
				CurrentSymbol = selection;
			}
		}

		private void utilApplyBtn_Click(object sender, EventArgs e)
		{
			int perm_tick = -1;
			int perm_cost = -1;
			object selectedItem;

			// With no symbol the message is shown and DialogResult is left unset, so the dialog
			// stays open for correction.
			if (string.IsNullOrEmpty(utilSymbolB.Text))
			{
				MessageBox.Show(LannoVia.Resources.LannoVia.SymbolRequired, LannoVia.Resources.LannoVia.SymbolRequiredTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				string account = utilAccountDD.Text;
				string dataFeedName = (Feed == null) ? string.Empty : Feed.DataFeedName;
				selectedItem = cbBrokerCFD.SelectedItem;
				if (selectedItem is ComboItem)
				{
					// If nothing is selected in a combo box, the -1 "not set" ID set above is
					// stored instead.
					perm_tick = (int)((ComboItem)selectedItem).Value;
				}
				selectedItem = cbCommission.SelectedItem;
				if (selectedItem is ComboItem)
				{
					perm_cost = (int)((ComboItem)selectedItem).Value;
				}
				// The name is only written when it differs from the symbol text. For example, name
				// "ABC" with symbol "ABC" leaves the previous Name untouched.
				if (utilNameB.Text != utilSymbolB.Text)
				{
					CurrentSymbol.Name = utilNameB.Text;
				}
				// Symbols are stored upper-case, so "eurusd" becomes "EURUSD"; the security type
				// is always set to "CFD".
				CurrentSymbol.Symbol = utilSymbolB.Text.ToUpper();
				CurrentSymbol.SecurityType = "CFD";
				CurrentSymbol.PointValue = costsSize.Value;
				CurrentSymbol.LotSize = beeDoubleInput1.Value;
				CurrentSymbol.TickID = perm_tick;
				CurrentSymbol.BrokerCostsID = perm_cost;
				CurrentSymbol.DataFeed = dataFeedName;
				CurrentSymbol.BrokerOrderParameters.Account = account;
				// Setting DialogResult on a modal form closes it and returns OK to the caller.
				base.DialogResult = DialogResult.OK;
			}
		}

		private void ctlAssetsEditor_Shown(object sender, EventArgs e)
		{
			// Enforces a minimum size of 470 by 266 pixels when the form is first shown, keeping
			// any larger size.
			int num = Math.Max(this.Width, 470);
			int height = Math.Max(this.Height, 266);
			this.Size = new Size(num, height);
		}

		protected override void Dispose(bool disposing)
		{
			// Components are only disposed on an explicit dispose, not during finalization.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
