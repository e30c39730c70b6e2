/*
 * Wizard dialog that loads one record's cost settings over the MySQL connection in AppDatabase.Ⴍ
 * and shows them in one of two layouts. The constructor builds the layout, sets the icon, grid
 * options, edit and formatting handlers, and colors derived from the current Metro palette, then
 * wires the two check boxes. LoadRecords first reads a count for the given id, and that count
 * decides the outcome: the grid is emptied, a single rate goes into rateInput under
 * activeCheckBox, or a name and a list of rows fill the grid under the check box in brokerCosts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using calneVo;
using beeUI;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
	internal sealed partial class BrokerCostsWizardForm : MetroForm
	{
		/// <summary>
		/// Id of the record on show: -1 from construction until LoadRecords runs against an open
		/// connection.
		/// </summary>
		public int RecordId;

		private IContainer components;
		private Wizard wizard;
		private WizardPage anchorPage;
		private WizardPage costsPage;
		private System.Windows.Forms.Label labelFirst;
		private System.Windows.Forms.Label descriptionLabel;
		private beeDoubleInput rateInput;
		private System.Windows.Forms.Label nameLabel;
		private TextBoxX nameTextBox;
		private System.Windows.Forms.Label codeLabel;
		private WizardPage summaryPage;
		private System.Windows.Forms.Label gridLabel;
		private beeSuperGrid dataGrid;
		private GridColumn dataColumn;
		private CheckBoxX activeCheckBox;
		private beeTableLayoutPanel mainLayoutPanel;
		private PanelEx contentPanel;
		private PanelEx footerPanel;
		private beeTableLayoutPanel pageLayoutPanel;
		private PanelEx bottomPanel;
		private FormBrokerCosts.BrokerCostsPageSet brokerCosts;

		public BrokerCostsWizardForm()
		{
			// Created before BuildWizardLayout is called, so the field is already set during the
			// layout build and for the styling further down.
			this.brokerCosts = new FormBrokerCosts.BrokerCostsPageSet();
			this.BuildWizardLayout();
			#region Icon
			{
				string icon = DataLoginForm2.CombineToString<string, string, string>(
					SymbolManager2.Resources.Forms.FormCategories.Ⴈ<AppDomain>(AppDomain.CurrentDomain, 479, 404),
					SymbolManager2.Properties.Resources.Ⴍ(2042843759, null, 7),
					FormText.ႠႭ(2, 1083013948, 8), 50, 27);

				// The icon is only replaced when this check on the combined path passes; otherwise
				// the form keeps its default icon.
				if (FuturesSymbolDialog.ႭႭ<string>(icon, 189, 174))
					this.Icon = new System.Drawing.Icon(icon);
			}
			#endregion
			RecordId = -1;
			#region LayoutGrid
			SymbolManager2.Resources.Forms.FormDividends.Ⴅ<System.Drawing.Font, SuperGridControl>(this.dataGrid, GetControlFont<System.Windows.Forms.Control>(this, 'ˋ', 757), 627, 'ɷ');
			SymbolManager2.Editors.FormIBContractID.ႨႰ<GridPanel>(this.dataGrid.PrimaryGrid, false, 'Ƭ', 486);
			// Cell granularity makes selection and editing act on single cells, which the
			// BeginEdit and EndEdit handlers below depend on.
			this.dataGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			SymbolManager2.Properties.Resources.ႠႰ<GridPanel>(this.dataGrid.PrimaryGrid, true, 333, 278);
			BrokerCostsForm.SetGridFlags<GridContainer>(this.dataGrid.PrimaryGrid, false, 385, 453);
			SymbolManager2.Editors.FormIBContractID.ႨႰ<GridPanel>(this.dataGrid.PrimaryGrid, true, 'ɿ', 562);
			SymbolManager2.Resources.Forms.FormDividends.Ⴍ<GridPanel>(this.dataGrid.PrimaryGrid, true, 110, 69);
			SymbolManager2.Editors.FormIBContractID.ႨႰ<GridPanel>(this.dataGrid.PrimaryGrid, true, 'Ì', 130);
			#endregion
			this.dataGrid.BeginEdit += this.OnCostCellEditBegin;
			this.dataGrid.EndEdit += this.OnCostCellEditEnd;
			this.dataGrid.GetCellFormattedValue += this.FormatCostCellValue;
			#region Style

			int l;
			MetroColorGeneratorParameters p = StyleManager.MetroColorGeneratorParameters;
			// Luminance above 127 counts as a light color, so black foreground text is chosen.
			l = SymbolManager2.Resources.Forms.FormMarkets.ႠႰ(ref p, '͡', 788).Luminance();
			// p was passed by ref above and could have been changed, so the palette parameters are
			// read again before the second call.
			p = StyleManager.MetroColorGeneratorParameters;
			this.wizard.BackColor = SymbolManager2.Resources.Forms.FormMarkets.ႠႰ(ref p, 'y', 12);
			this.wizard.ForeColor = l > 127 ? System.Drawing.Color.Black : ContractEditForm.MakeColor('̿', 831);

			// A dark base (l at most 127) gets a lightened header, and a light base gets a
			// darkened one; for example, l = 200 darkens the canvas color.
			this.wizard.HeaderStyle.BackColor = l <= 127
				? StyleManager.MetroColorGeneratorParameters.CanvasColor.Lighten()
				: StyleManager.MetroColorGeneratorParameters.CanvasColor.Darken();

			// The header color differs from the base, so its own luminance decides the header and
			// footer text color.
			l = this.wizard.HeaderStyle.BackColor.Luminance();
			this.wizard.HeaderStyle.TextColor = l > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
			this.wizard.FooterStyle.BackColor = this.wizard.HeaderStyle.BackColor;
			this.wizard.FooterStyle.TextColor = this.wizard.HeaderStyle.TextColor;

			// Transparent backgrounds let these containers show the wizard colors set above
			// instead of their own.
			this.mainLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.pageLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.brokerCosts.ႰႣ.BackColor = System.Drawing.Color.Transparent;
			#endregion
			this.activeCheckBox.CheckedChanged += new EventHandler(this.OnPrimaryCheckChanged);
			this.brokerCosts.ႰႰ.CheckedChanged += new EventHandler(this.OnSecondaryCheckChanged);
		}

		/// <summary>
		/// Loads record m into the form, choosing a branch from the count read by the first query;
		/// the grid is always cleared once the count is read.
		/// </summary>
		public void LoadRecords(int m)
		{
			int count;

			// Returning here leaves RecordId, the inputs and the grid unchanged.
			if (AppDatabase.Ⴍ == null)
			{
				return;
			}
			else if (AppDatabase.Ⴍ.State != ConnectionState.Open)
			{
				return;
			}

			this.RecordId = m;
			count = 0;
			using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042840446, null, 6), AppDatabase.Ⴍ))
			{
				command.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193024, 14, typeof(SecurityGridPanel), 1), MySqlDbType.Int32) { Value = this.RecordId, });
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						// If the query returns no row, count stays 0 and the grid is just cleared.
						count = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			if (count < 1)
			{
				this.dataGrid.PrimaryGrid.Rows.Clear();
				return;
			}
			// A count of exactly 1 means the single-rate layout: activeCheckBox is checked and
			// rateInput is filled.
			if (count < 2)
			{
				this.activeCheckBox.Checked = true;
				using (MySqlCommand command = new MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042840362, null, 4), AppDatabase.Ⴍ))
				{
					command.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193027, m, typeof(SymbolSelectionForm.ColumnKey), 2), MySqlDbType.Int32) { Value = this.RecordId, });
					using (MySqlDataReader reader = command.ExecuteReader())
					{
						if (reader.Read())
						{
							// When no row comes back, rateInput keeps whatever value it held
							// before.
							this.rateInput.Value = reader.GetDouble(0);
						}
						reader.Close();
					}
				}
				this.dataGrid.PrimaryGrid.Rows.Clear();
				return;
			}
			// A count of 2 or more selects the grid layout: a name plus one grid row per result
			// row.
			this.brokerCosts.ႰႰ.Checked = true;
			using (MySqlCommand command = new MySqlCommand(ColumnMappingWizard.DecodeString(2, null, 1188766923), AppDatabase.Ⴍ))
			{
				command.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193027, 11, typeof(ColumnTypeMap), 2), MySqlDbType.Int32) { Value = this.RecordId, });
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					if (reader.Read())
					{
						this.nameTextBox.Text = reader.GetString(0);
					}
					reader.Close();
				}
			}
			// Wrapping the clear and refill in BeginDataUpdate/EndDataUpdate holds off grid
			// updates until every row has been added.
			this.dataGrid.PrimaryGrid.BeginDataUpdate();
			this.dataGrid.PrimaryGrid.Rows.Clear();
			using (MySqlCommand command = new MySqlCommand(EditEventGetter.Ⴗ(2, 376855709, null), AppDatabase.Ⴍ))
			{
				command.Parameters.Add(new MySqlParameter(FrmDataLogin.Ⴅ(1857193029, m, typeof(ColumnLocator), 4), MySqlDbType.Int32) { Value = this.RecordId, });
				using (MySqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						// Each row's cells follow the reader's column order, so the query's
						// columns must line up with the grid's columns.
						object[] values = new object[reader.FieldCount];
						reader.GetValues(values);
						GridRow row = new GridRow(values);
						this.dataGrid.PrimaryGrid.Rows.Add(row);
					}
					reader.Close();
				}
			}
			this.dataGrid.PrimaryGrid.EndDataUpdate();
		}
	}
}
