/*
 * Builds and fills a Metro dialog for editing one record. The constructor sets `-1` defaults and
 * builds the layout. It then fills the market list from `OblaRel.DerivateMarkets`, fills the
 * account list from the database, and for an existing id loads the saved values from MySQL.
 * `LoadSecurityDetails` runs two queries in order on the shared `Connection2`. The first reads
 * `counter` keyed by `brokerId` and the manager id, and the second reads the item's market, name,
 * input text and a fallback `counter`. The `enable` flag sets `HasChanges` and disables the name,
 * input and market controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using MySql.Data.MySqlClient;

using zalneBex;
using OblaRel;

namespace SecurityGrid
{
	#region CommissionForm

	/// <summary>
	/// Contains the form delegated to edit a symbol
	/// </summary>
	internal sealed partial class CommissionForm : MetroForm
	{
		#region private fields
		/// <summary>
		/// Contract id used to look up the broker costs
		/// </summary>
		int brokerId;
		/// <summary>
		/// Contains the code of the broker costs
		/// </summary>
		int counter;

		IContainer components;
		beeUI.beeTableLayoutPanel layoutPanel;
		Label titleLabel;
		Label descriptionLabel;
		ButtonX actionButton;
		ComboBoxEx brokerComboBox;
		Label brokerLabel;
		ComboBoxEx accountComboBox;
		TextBoxX nameTextBox;
		ButtonX closeButton;
		/// <summary>
		/// Holds the item id, value label, input box and change flag that the constructor and
		/// `LoadSecurityDetails` read and write.
		/// </summary>
		BrokerSymbolForm.FormControls model;

		static readonly object ClosedEventKey;
		static readonly object EventKey;
		static readonly object ShownEventKey;
		#endregion

		#region Public methods

		public int ItemIndex()
		{
			// Returns the id passed to the constructor, or `-1` if construction stopped before it
			// was assigned.
			return this.model.ItemId;
		}

		#endregion

		#region Construction

		/// <summary>
		/// Create a new instance of the class
		/// </summary>
		/// <param name="id">Id of the new contract (-1 for a new contract)</param>
		public CommissionForm(int id, int idIBContract, string curr, bool enable)
		{
			this.model = new BrokerSymbolForm.FormControls();
			// `-1` marks "not set" for all three values until the constructor arguments are
			// stored.
			this.model.ItemId = -1;
			this.brokerId = -1;
			this.counter = -1;

			this.BuildLayout();

			this.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
				SymbolManager2.Resources.Forms.FormSectors.Ⴗ(4, null, typeof(SymbolManager2.Properties.Settings), 1750130652),
				PurchaseOrderPanel.ReadTableString(0, 1, typeof(Identity), 1009689203)));
			this.model.ValueLabel.Text = curr;
			this.model.ItemId = id;
			this.brokerId = idIBContract;
			this.nameTextBox.Text = string.Empty;
			// Texts start empty, so a new record (id below 1) keeps empty fields after
			// `LoadSecurityDetails` returns early.
			this.model.InputBox.Text = string.Empty;

			// Markets
			this.PopulateMarkets();
			// Broker costs
			ComboBoxHelper.FillFromDatabase(this.accountComboBox);

			// Runs after both combo boxes are filled, because it selects items in them by market
			// name and by `counter`.
			this.LoadSecurityDetails();

			this.model.HasChanges = enable;
			this.nameTextBox.Enabled = !enable;
			this.model.InputBox.Enabled = !enable;
			this.brokerComboBox.Enabled = !enable;
		}
		#endregion

		#region PopulateMarkets

		/// <summary>
		/// Load the markets from the data feed
		/// </summary>
		void PopulateMarkets()
		{
			int width = 0;

			this.brokerComboBox.BeginUpdate();
			try
			{
				this.brokerComboBox.Items.Clear();

				// The identity key makes `OrderBy` sort the names by the default string comparer.
				foreach (string str in OblaRel.OblaRel.DerivateMarkets.OrderBy(Identity.Apply))
				{
					this.brokerComboBox.Items.Add(str);

					Size size = TextRenderer.MeasureText(str, this.Font);
					width = Math.Max(width, size.Width);
				}

				// Example: with a 120-pixel combo, a 200-pixel longest name and a 17-pixel scroll
				// bar, the drop-down becomes 225 wide. Otherwise it keeps the combo width.
				this.brokerComboBox.DropDownWidth = this.brokerComboBox.Width;
				if (width > this.brokerComboBox.Width)
					this.brokerComboBox.DropDownWidth = width + SystemInformation.VerticalScrollBarWidth + 8;
			}
			catch (Exception ex) { Logger.SymbolManager.Error(ex); }
			finally
			{
				this.brokerComboBox.EndUpdate();

				// Sits in `finally`, so any items added before an exception still get the first
				// one selected.
				if (this.brokerComboBox.Items.Count > 0)
					this.brokerComboBox.SelectedIndex = 0;
			}
		}
		#endregion

		#region SelectMarket

		/// <summary>
		/// Selects the required Market
		/// </summary>
		/// <param name="mkt">Market to be selected</param>
		void SelectMarket(string mkt)
		{
			if (string.IsNullOrEmpty(mkt))
				return;

			// `IndexOf` needs an exact, case-sensitive match. An unknown market keeps the current
			// selection.
			int index = this.brokerComboBox.Items.IndexOf(mkt);
			if (index >= 0)
				this.brokerComboBox.SelectedIndex = index;
		}
		#endregion

		#region GetSelectedMarket

		/// <summary>
		/// Retrieve the Selected Market
		/// </summary>
		/// <returns></returns>
		string GetSelectedMarket()
		{
			// `null` when nothing is selected.
			string mkt = this.brokerComboBox.SelectedItem as string;

			return mkt;
		}
		#endregion

		#region LoadSecurityDetails

		/// <summary>
		/// Initialize the object starting from the contents of the database
		/// </summary>
		void LoadSecurityDetails()
		{
			// Ids below 1, including `-1` for a new record, skip loading, as does a closed or
			// missing connection.
			if (this.model.ItemId < 1)
				return;

			if (ConnectionHolder.Connection2 == null)
				return;

			if (ConnectionHolder.Connection2.State != ConnectionState.Open)
				return;

			// Reset so that, if the first query returns no row, the value from the item's own row
			// is used instead.
			this.counter = -1;
			using (MySqlCommand command = new MySqlCommand(this.ႷႨ(29, 'ù', 659075580, 0), ConnectionHolder.Connection2))
			{
				MySqlParameter brokerParameter = new MySqlParameter(PurchaseOrderPanel.ReadTableString(5, 0, typeof(OnSaveClick.MarketColumnMarker), 1009689094), MySqlDbType.Int32);
				brokerParameter.Value = this.brokerId;
				command.Parameters.Add(brokerParameter);

				MySqlParameter managerParameter = new MySqlParameter(LegendForm.DecodeString(174625500, 8, null), MySqlDbType.Int32);
				managerParameter.Value = CommissionEditor.GetManagerId(369, 283);
				command.Parameters.Add(managerParameter);

				using (MySqlDataReader reader = command.ExecuteReader())
				{
					// Only the first row's first column is read.
					if (reader.Read())
						this.counter = reader.GetInt32(0);

					reader.Close();
				}
			}

			using (MySqlCommand command = new MySqlCommand(PurchaseOrderPanel.ReadTableString(13, 7, typeof(ColumnWidthHelper), 1009690657), ConnectionHolder.Connection2))
			{
				MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(2, null, typeof(LogCategories), 1750130642), MySqlDbType.Int32);
				idParameter.Value = this.model.ItemId;
				command.Parameters.Add(idParameter);

				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						// Column 0 is the market name, matched against the filled market list.
						this.SelectMarket(reader.GetString(0));

						if (!reader.IsDBNull(1))
							this.nameTextBox.Text = reader.GetString(1);

						if (!reader.IsDBNull(2))
							this.model.InputBox.Text = reader.GetString(2);

						// A `counter` found by the first query takes precedence over column 3 of
						// the item row.
						if (this.counter < 0)
							this.counter = reader.GetInt32(3);

						ComboBoxHelper.SelectItemByValue(this.accountComboBox, this.counter);
					}

					reader.Close();
				}
			}
		}
		#endregion

		#region Identity

		/// <summary>
		/// Sort key that keeps the market name as it is
		/// </summary>
		sealed class Identity
		{
			/// <summary>
			/// Passed to `OrderBy` as the key selector, so market names sort by themselves.
			/// </summary>
			public static string Apply(string value)
			{
				return value;
			}
		}
		#endregion
	}
	#endregion
}
