/*
 * Builds a dialog for editing one symbol's settings. The constructor fills the order-type list
 * from three resource strings and the deposit and account lists from the broker. It fills the
 * tick-table and broker-cost lists from two database queries, each ending with a -1 "none" entry.
 * When a symbol is passed in, its values are copied into the controls and the precision of both
 * numeric inputs is recomputed. OkButton_Click requires symbol text, then writes each control
 * value back into that same symbol object and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using MySql.Data.MySqlClient;
using static SymbolManagerConnector.Connection;
using ComboItem = beeUI.ComboItem;

namespace OrderFeed
{
	internal sealed partial class SymbolEditForm : MetroForm
	{

		/// <summary>
		/// OkButton_Click writes the edits into this same object, so the caller sees them through
		/// the reference it passed in.
		/// </summary>
		protected SymbolSelection SelectedSymbol;

		protected Obbeno.Obbeno Broker;

		/// <summary>
		/// A name's position in this array is the OrderType value saved on a symbol, because the
		/// combo is filled in this order and its SelectedIndex is stored directly.
		/// </summary>
		private static string[] orderTypes;

		private IContainer components;
		private beeTableLayoutPanel layoutPanel;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private PanelEx buttonPanel;
		private ComboBoxEx accountComboBox;
		private ButtonX button1;
		private ButtonX button2;
		private beeDoubleInput lotSizeInput;
		private ComboBoxEx brokerCostsComboBox;
		private BrokerSymbolSelectionWindow.SymbolFormControls controls;

		public SymbolEditForm(Obbeno.Obbeno broker, SymbolSelection symbol)
		{
			this.controls = new BrokerSymbolSelectionWindow.SymbolFormControls();
			InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolDetailsPanel.DecodeString(null, 769081550, 3, 2), SymbolDetailsPanel.DecodeString(null, 769081541, 0, 15));
			if (File.Exists(iconPath))
				this.Icon = new Icon(iconPath);
			// A minimum of double.Epsilon keeps point value and lot size above zero.
			this.controls.PriceInput.MinValue = double.Epsilon;
			this.lotSizeInput.MinValue = double.Epsilon;
			this.controls.CategoryComboBox.Items.Clear();
			foreach (string str in orderTypes)
				this.controls.CategoryComboBox.Items.Add(str);
			// Broker has to be set before the handler call below, which returns early while Broker
			// is null.
			this.Broker = broker;
			foreach (string deposit in broker.GetDeposits())
				this.controls.ExchangeComboBox.Items.Add(deposit);
			if (this.controls.ExchangeComboBox.Items.Count > 0)
				this.controls.ExchangeComboBox.SelectedIndex = 0;
			// Called directly so the account list is filled for the deposit chosen above without
			// depending on the change event.
			this.DepositComboBox_SelectedIndexChanged((object) null, (EventArgs) null);
			using (MySqlConnection mySqlConnection = (MySqlConnection) DatabaseConnection.GetConnection(ForcedDBPermissions.None, Guard.DecodeString(1704879389, typeof(SymbolCache.SymbolIdMatcher), null, 2), 0L))
			{
				// A failed query is logged and swallowed, so the dialog still opens with whatever
				// items were loaded before the failure.
				try
				{
					this.controls.SortComboBox.Items.Clear();
					using (MySqlCommand command = new MySqlCommand(BrokerSymbolSelectionWindow.ResolveCachedStringB(7, '«', 275939949), mySqlConnection))
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
							ComboItem.AddComboItem(this.controls.SortComboBox, reader.GetString(1), reader.GetInt32(0));
						reader.Close();
					}
					ComboItem.AddComboItem(this.controls.SortComboBox, Obbeno.Resources.Obbeno.NoTickTableText(), -1);
					// Selecting -1 makes the "none" entry the default until a loaded symbol's
					// TickID replaces it.
					ComboItem.SetComboItem(this.controls.SortComboBox, -1);
					this.brokerCostsComboBox.Items.Clear();
					using (MySqlCommand command = new MySqlCommand(Guard.DecodeString(1704878618, typeof(OrderParametersControl), null, 1), mySqlConnection))
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
							ComboItem.AddComboItem(this.brokerCostsComboBox, reader.GetString(1), reader.GetInt32(0));
						reader.Close();
					}
					ComboItem.AddComboItem(this.brokerCostsComboBox, Obbeno.Resources.Obbeno.NoBrokerCostsText(), -1);
					ComboItem.SetComboItem(this.brokerCostsComboBox, -1);
				}
				catch (Exception ex)
				{
					Logger.Instance.WriteError(ex);
				}
				finally
				{
					if (mySqlConnection != null)
						mySqlConnection.Close();
				}
			}
			// With no symbol, the controls keep their defaults: the first deposit and account, and
			// the -1 entries in both database lists.
			if (symbol != null)
			{
				this.controls.SymbolTextBox.Text = symbol.Name;
				this.controls.FilterTextBox.Text = symbol.Symbol;
				this.controls.CategoryComboBox.SelectedIndex = symbol.OrderType;
				this.controls.PriceInput.Value = symbol.PointValue;
				this.lotSizeInput.Value = symbol.LotSize;
				ComboItem.SetComboItem(this.controls.SortComboBox, symbol.TickID);
				ComboItem.SetComboItem(this.brokerCostsComboBox, symbol.BrokerCostsID);
				// The deposit is restored before the account because selecting a deposit reloads
				// the account list. A saved value that is not in its list leaves the current
				// selection as it is.
				int index1 = this.controls.ExchangeComboBox.Items.IndexOf((object) symbol.BrokerOrderParameters.Deposit);
				if (index1 >= 0)
					this.controls.ExchangeComboBox.SelectedIndex = index1;
				int index2 = this.accountComboBox.Items.IndexOf((object) symbol.BrokerOrderParameters.Account);
				if (index2 >= 0)
					this.accountComboBox.SelectedIndex = index2;
				// Recomputes display precision for the loaded values, so a point value of 0.25
				// shows two decimals.
				this.ValueInput_ValueChanged((object) this.controls.PriceInput, (EventArgs) null);
				this.ValueInput_ValueChanged((object) this.lotSizeInput, (EventArgs) null);
				this.SelectedSymbol = symbol;
			}
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// Only the symbol text is required. The other fields are saved as they stand.
			if (string.IsNullOrEmpty(this.controls.FilterTextBox.Text))
			{
				beeMessageBox.ShowError(Obbeno.Resources.Obbeno.MissingSymbolMessage(), Obbeno.Resources.Obbeno.MissingSymbolCaption(), true, null);
				return;
			}
			string deposit = this.controls.ExchangeComboBox.Text;
			string account = this.accountComboBox.Text;
			string dataFeed = string.Empty;
			if (this.Broker != null)
				dataFeed = this.Broker.DataFeedName;
			// Stays -1 when no ComboItem is selected, which matches the "none" entries.
			int tickId = -1;
			object selectedItem = this.controls.SortComboBox.SelectedItem;
			if (selectedItem is ComboItem)
				tickId = (int) ((ComboItem) selectedItem).Value;
			int brokerCostsId = -1;
			selectedItem = this.brokerCostsComboBox.SelectedItem;
			if (selectedItem is ComboItem)
				brokerCostsId = (int) ((ComboItem) selectedItem).Value;
			// The name is overwritten only when it differs from the symbol text, so matching text
			// in both boxes leaves the stored name as it was.
			if (this.controls.SymbolTextBox.Text != this.controls.FilterTextBox.Text)
				this.SelectedSymbol.Name = this.controls.SymbolTextBox.Text;
			this.SelectedSymbol.Symbol = this.controls.FilterTextBox.Text;
			this.SelectedSymbol.OrderType = this.controls.CategoryComboBox.SelectedIndex;
			this.SelectedSymbol.PointValue = this.controls.PriceInput.Value;
			this.SelectedSymbol.LotSize = this.lotSizeInput.Value;
			this.SelectedSymbol.TickID = tickId;
			this.SelectedSymbol.BrokerCostsID = brokerCostsId;
			this.SelectedSymbol.DataFeed = dataFeed;
			this.SelectedSymbol.BrokerOrderParameters.Account = account;
			this.SelectedSymbol.BrokerOrderParameters.Deposit = deposit;
			// Setting DialogResult closes the modal dialog. The validation branch above returns
			// without setting it, so the form stays open.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Reloads the accounts for the current deposit text and selects the first one, or leaves
		/// nothing selected when the deposit has none.
		/// </summary>
		private void DepositComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.Broker == null)
				return;
			string deposit = this.controls.ExchangeComboBox.Text;
			this.accountComboBox.Items.Clear();
			foreach (string account in this.Broker.GetAccounts(deposit))
				this.accountComboBox.Items.Add((object) account);
			if (this.accountComboBox.Items.Count > 0)
				this.accountComboBox.SelectedIndex = 0;
		}

		private void Form_Resize(object sender, EventArgs e)
		{
			// Keeps the form at least 470 by 336. For example, dragging it to 400 by 500 snaps it
			// back to 470 by 500.
			int width = Math.Max(this.Width, 470);
			int height = Math.Max(this.Height, 336);
			this.Size = new Size(width, height);
		}

		/// <summary>
		/// Sets the display precision to the number of decimals in the current value. For example,
		/// 0.125 formats as "0.125" under the invariant culture, giving 3 digits, and 25 gives 0.
		/// Small values such as 1E-05 are formatted without exponent notation, so they split on '.' too.
		/// </summary>
		private void ValueInput_ValueChanged(object sender, EventArgs e)
		{
			DoubleInput doubleInput = sender as DoubleInput;
			if (doubleInput == null)
				return;
			string text = doubleInput.Value.ToString("0.############################", (IFormatProvider) CultureInfo.InvariantCulture);
			char[] chArray = new char[1]{ '.' };
			string[] strArray = text.Split(chArray, StringSplitOptions.RemoveEmptyEntries);
			int count = 0;
			if (strArray.Length > 1)
				count = strArray[1].Length;
			// The fixed prefix plus the digit count is rebuilt on every value change, so precision
			// follows the value as it is edited.
			doubleInput.DisplayFormat = SymbolDetailsPanel.DecodeString(null, 769083107, 8, 6) + count.ToString();
		}

		/// <summary>
		/// Designer components are disposed only on explicit disposal; base.Dispose then runs in
		/// both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs before the first instance is constructed, so the constructor's loop over orderTypes
		/// always finds it filled.
		/// </summary>
		static SymbolEditForm()
		{
			SymbolEditForm.orderTypes = new string[3]{ Obbeno.Resources.Obbeno.FirstOrderType(), Obbeno.Resources.Obbeno.SecondOrderType(), Obbeno.Resources.Obbeno.ThirdOrderType() };
		}
	}
}
