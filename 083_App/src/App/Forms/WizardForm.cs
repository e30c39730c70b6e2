/*
 * A wizard dialog whose grid and option controls are filled from a MySQL connection for one record
 * id. The constructor sets the icon, grid behaviour, edit and formatting handlers, and theme
 * colors derived from the canvas color's luminance. LoadGrid then counts rows for the id and picks
 * one of three outcomes: clear the grid, load a single amount, or load a text value plus every
 * matching row into the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;

namespace App.Forms
{
	internal sealed partial class WizardForm : MetroForm
	{
		/// <summary>
		/// Holds -1 from construction until LoadGrid stores an id; every query in LoadGrid binds
		/// this value as its only parameter.
		/// </summary>
		public int PageIndex;

		private IContainer components;

		private Wizard wizard;

		private WizardPage wizardPage;

		private Label headerLabel;

		private Label ThirdPage;

		private Label SecondPage;

		private TextBoxX searchTextBox;

		private Label valueLabel;

		private beeUI.beeSuperGrid dataGrid;

		private GridColumn gridColumn;

		private beeUI.beeTableLayoutPanel buttonLayout;

		private PanelEx topPanel;

		private PanelEx bottomPanel;

		private beeUI.beeTableLayoutPanel footerLayout;

		private ControlHelper.DialogControls checkOptions;

		public WizardForm()
		{
			InitializeComponent();
			// The icon is set only when the combined path exists on disk; otherwise the form keeps
			// its default icon.
			object iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Resources.Forms.OptionsPanel.LookupText(9L, 224314732, null, 8), DataFeedForm2.DecodeText(28, 1071696219, 6));
			if (File.Exists(iconPath as string))
			{
				Icon = new System.Drawing.Icon((string)iconPath);
			}
			PageIndex = -1;
			dataGrid.Font = Font;
			SymbolManager2.Resources.Forms.FormSectors.SetGridOption(dataGrid.PrimaryGrid, false, 'ɼ', 622);
			// Cell-level selection together with editing enabled lets individual cells be edited
			// rather than whole rows.
			dataGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			OptionChainForm2.SetAllowEdit(dataGrid.PrimaryGrid, true, 188, 175);
			ProgressForm.ConfigureGrid(dataGrid.PrimaryGrid, false, 641, 756);
			ControlStyler.SetPanelFlag(dataGrid.PrimaryGrid, true, 'ż', 368);
			ControlStyler.SetPanelFlag(dataGrid.PrimaryGrid, true, 'Å', 200);
			SymbolManager2.Resources.Forms.OptionsPanel.SetPanelOption(dataGrid.PrimaryGrid, true, 'û', 'Þ');
			dataGrid.BeginEdit += OnGridDoubleEditBegin;
			dataGrid.EndEdit += OnGridDoubleEditEnd;
			dataGrid.GetCellFormattedValue += OnGridCellFormatting;
			// A luminance above 127 counts as a light canvas, so the header is darkened; at 127 or
			// below it is lightened instead.
			int num = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance();
			wizard.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
			wizard.ForeColor = ((num > 127) ? SymbolOptionsForm.PickColor(576, 587) : ColumnGridPanel.ResolveColor('φ', 'Σ'));
			wizard.HeaderStyle.BackColor = ((num > 127) ? StyleManager.MetroColorGeneratorParameters.CanvasColor.Darken(double.NaN) : StyleManager.MetroColorGeneratorParameters.CanvasColor.Lighten(double.NaN));
			// Luminance is recomputed on the header color so the header text contrasts with the
			// header itself; for example 200 gives black text and 90 gives white.
			num = wizard.HeaderStyle.BackColor.Luminance();
			wizard.HeaderStyle.TextColor = ((num > 127) ? Color.Black : Color.White);
			wizard.FooterStyle.BackColor = wizard.HeaderStyle.BackColor;
			wizard.FooterStyle.TextColor = wizard.HeaderStyle.TextColor;
			// The layouts are made transparent so the wizard's themed colors show through behind
			// them.
			checkOptions.LayoutPanel.BackColor = Color.Transparent;
			footerLayout.BackColor = Color.Transparent;
			buttonLayout.BackColor = Color.Transparent;
			checkOptions.EnableCheckBox.CheckedChanged += SyncFirstCheckWithSecond;
			checkOptions.ApplyCheckBox.CheckedChanged += SyncSecondCheckWithFirst;
		}

		/// <summary>
		/// Returns without any change, including to PageIndex, when the connection is missing or
		/// not open. On an open connection the count query chooses the outcome: 0 clears the grid,
		/// 1 loads an amount, 2 or more loads text and rows.
		/// </summary>
		public void LoadGrid(int id)
		{
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
			{
				return;
			}
			PageIndex = id;
			// If the count query yields no row, count stays 0 and the grid is just cleared.
			int count = 0;
			using (MySqlCommand countCommand = new MySqlCommand(StringLookup.LookupText(961377300, null, 5, 10L), ConnectionHolder.Connection2))
			{
				MySqlParameter countParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564189, 6, 5L, 'r'), MySqlDbType.Int32);
				countParameter.Value = PageIndex;
				countCommand.Parameters.Add(countParameter);
				using (MySqlDataReader reader = countCommand.ExecuteReader())
				{
					if (reader.Read())
					{
						count = reader.GetInt32(0);
					}
					reader.Close();
				}
			}
			if (count < 1)
			{
				dataGrid.PrimaryGrid.Rows.Clear();
				return;
			}
			// Exactly one row: the enable option is checked and the amount comes from the first
			// column of the first result row.
			if (count < 2)
			{
				checkOptions.EnableCheckBox.Checked = true;
				using (MySqlCommand amountCommand = new MySqlCommand(DataFeedForm2.DecodeText(10, 1071701425, 0), ConnectionHolder.Connection2))
				{
					MySqlParameter amountParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564191, 4, 9L, 'º'), MySqlDbType.Int32);
					amountParameter.Value = PageIndex;
					amountCommand.Parameters.Add(amountParameter);
					using (MySqlDataReader reader = amountCommand.ExecuteReader())
					{
						if (reader.Read())
						{
							// When no row is returned, AmountInput keeps whatever value it already
							// had.
							checkOptions.AmountInput.Value = reader.GetDouble(0);
						}
						reader.Close();
					}
				}
				dataGrid.PrimaryGrid.Rows.Clear();
				return;
			}
			// Two or more rows: the apply option is checked before the search text and grid rows
			// are reloaded.
			checkOptions.ApplyCheckBox.Checked = true;
			using (MySqlCommand textCommand = new MySqlCommand(DataFeedForm.LookupText(11L, 1, 851690613), ConnectionHolder.Connection2))
			{
				MySqlParameter textParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564179, 8, 15L, ']'), MySqlDbType.Int32);
				textParameter.Value = PageIndex;
				textCommand.Parameters.Add(textParameter);
				using (MySqlDataReader reader = textCommand.ExecuteReader())
				{
					if (reader.Read())
					{
						// As with the amount, the search text is left as it was if the query
						// returns no row.
						searchTextBox.Text = reader.GetString(0);
					}
					reader.Close();
				}
			}
			// Clearing and re-adding are wrapped in Begin/EndDataUpdate so the grid applies the
			// whole batch together.
			dataGrid.PrimaryGrid.BeginDataUpdate();
			dataGrid.PrimaryGrid.Rows.Clear();
			using (MySqlCommand rowsCommand = new MySqlCommand(SymbolManager2.Resources.Forms.OptionsPanel.LookupText(11L, 224319195, null, 2), ConnectionHolder.Connection2))
			{
				MySqlParameter rowsParameter = new MySqlParameter(SymbolComboHelper.DecryptString(1814564184, 3, 6L, 'Ø'), MySqlDbType.Int32);
				rowsParameter.Value = PageIndex;
				rowsCommand.Parameters.Add(rowsParameter);
				using (MySqlDataReader reader = rowsCommand.ExecuteReader())
				{
					while (reader.Read())
					{
						// Each result row is copied whole and in reader column order, so cells are
						// filled by position, not by name.
						object[] values = new object[reader.FieldCount];
						reader.GetValues(values);
						dataGrid.PrimaryGrid.Rows.Add(new GridRow(values));
					}
					reader.Close();
				}
			}
			dataGrid.PrimaryGrid.EndDataUpdate();
		}
	}
}
