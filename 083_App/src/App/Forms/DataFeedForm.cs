/*
 * Lists records from a MySQL query in a single-select grid and opens a chosen record in a wizard
 * dialog. Each row shows an id and a name, and the owner id is stored in the row's Tag. The
 * constructor sets the icon, configures selection, wires grid events and does a first load. The
 * refresh handler and OpenSelectedRecord both show a wizard, then rebuild the grid through
 * LoadRows.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using zalneBex;
using beeUI;
using SymbolManager2.Resources.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Forms
{
	internal sealed partial class DataFeedForm : MetroForm
	{
		private IContainer components;
		private beeSuperGrid grid;
		private GridColumn keyColumn;
		private GridColumn nameColumn;
		private ButtonItem SaveButton;
		private ButtonItem refreshButton;
		private new ButtonItem CancelButton;
		private ButtonItem fourthButtonItem;
		private OptionChainForm3.ToolbarHolder columnLayout;

		public DataFeedForm()
		{
			this.InitializeComponent();
			// The icon path is the application base directory plus two looked-up parts; if that
			// file is missing, the form keeps its default icon.
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OptionsPanel.LookupText(1L, 224314720, null, 4), DataFeedForm2.DecodeText(3, 1071696220, 1));
			if (File.Exists(iconPath))
			{
				this.Icon = new Icon(iconPath);
			}
			this.fourthButtonItem.Visible = FormLegend.Ⴓ('ɑ', 586);
			this.grid.Font = this.Font;
			// With one row at a time, selected at row level, GetSelectedRow yields the row the
			// user picked.
			this.grid.PrimaryGrid.MultiSelect = false;
			this.grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			this.grid.CellDoubleClick += this.OnGridCellDoubleClick;
			this.grid.GetCellStyle += this.OnGridGetCellStyle;
			// The first load passes false, so the combo editor cache is kept; reloads after a
			// wizard pass true and clear it.
			this.LoadRows(false);
		}

		private void LoadRows(bool clearCache = true)
		{
			// This is paired with EndDataUpdate in the finally block, so the grid resumes updating
			// even when the query throws.
			this.grid.PrimaryGrid.BeginDataUpdate();
			if (clearCache)
			{
				GridComboEditor.ClearCache();
			}
			try
			{
				this.grid.PrimaryGrid.Rows.Clear();
				// Both branches read the same three columns by position; only the second binds one
				// Int32 parameter, taken from DataGridForm.ComputeCode.
				if (FormLegend.Ⴓ('+', 48))
				{
					using (MySqlCommand command = new MySqlCommand(SymbolComboHelper.DecryptString(1814566273, 4, 10L, 'j'), ConnectionHolder.Connection2))
					{
						using (MySqlDataReader reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								int id = reader.GetInt32(0);
								int ownerId = reader.GetInt32(1);
								string name = reader.GetString(2);
								GridRow row = new GridRow(new object[] { id, name });
								// The boxed int in Tag is what OpenSelectedRecord casts back and
								// compares.
								row.Tag = ownerId;
								this.grid.PrimaryGrid.Rows.Add(row);
							}
							reader.Close();
						}
					}
				}
				else
				{
					using (MySqlCommand command = new MySqlCommand(this.LookupText(9L, 8, 851691038), ConnectionHolder.Connection2))
					{
						MySqlParameter parameter = new MySqlParameter(StringLookup.ႭႠ(961373805, null, 4, 12L), MySqlDbType.Int32);
						parameter.Value = DataGridForm.ComputeCode('ʙ', 756);
						command.Parameters.Add(parameter);
						using (MySqlDataReader reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								int id = reader.GetInt32(0);
								int ownerId = reader.GetInt32(1);
								string name = reader.GetString(2);
								GridRow row = new GridRow(new object[] { id, name });
								row.Tag = ownerId;
								this.grid.PrimaryGrid.Rows.Add(row);
							}
							reader.Close();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure is logged and not rethrown, so the grid keeps whatever rows were added
				// before it.
				Logger.SymbolManager.Error(ex);
			}
			finally
			{
				this.grid.PrimaryGrid.EndDataUpdate();
			}
		}

		private void OnRefreshClicked(object sender, EventArgs e)
		{
			using (WizardForm wizard = new WizardForm())
			{
				wizard.ShowDialog();
			}
			this.Cursor = Cursors.WaitCursor;
			this.LoadRows(true);
			this.Cursor = Cursors.Default;
		}

		private GridRow GetSelectedRow()
		{
			foreach (GridElement element in this.grid.PrimaryGrid.GetSelectedRows())
			{
				GridRow row = element as GridRow;
				// Rows whose key cell is zero or negative are passed over; if none qualify, the
				// result is null.
				if (row != null && Convert.ToInt32(row.Cells[this.keyColumn.ColumnIndex].Value) > 0)
				{
					return row;
				}
			}
			return null;
		}

		private void OpenSelectedRecord(object sender, EventArgs e)
		{
			GridRow row = this.GetSelectedRow();
			if (row == null)
			{
				return;
			}
			int ownerId = (int)row.Tag;
			// When this check fails for a row owned by another id, a message is shown and no
			// wizard opens.
			if (!FormLegend.Ⴓ('ʑ', 650) && ownerId != DataGridForm.ComputeCode('ř', 308))
			{
				FormMarkets.Ⴄ<string, IWin32Window, string>(Common.ႳႨႼ(), Common.ႳႨႤ(), true, null, '˓', '˥');
				return;
			}
			int id = Convert.ToInt32(row.Cells[this.keyColumn.ColumnIndex].Value);
			if (id <= 0)
			{
				return;
			}
			using (WizardForm wizard = new WizardForm())
			{
				// The wizard loads the record's data by id before it is shown, then the grid is
				// reloaded to reflect any changes.
				wizard.LoadGrid(id);
				wizard.ShowDialog();
			}
			this.Cursor = Cursors.WaitCursor;
			this.LoadRows(true);
			this.Cursor = Cursors.Default;
		}
	}
}
