/*
 * Provides a modal dialog that edits one record's name, time zone and item choice and saves it to
 * MySQL. The constructor builds the controls into the shared `state` object, fills the time zone
 * and item lists, and then loads any existing values. `OkButton_Click` either inserts or updates
 * the record and writes a change-log row in one transaction, or, in read-only mode, only stores a
 * changed item choice. Static helpers check and change ownership of a record by id, with
 * administrators treated specially.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace ComboEditing;

internal sealed class SymbolSettingsForm2 : MetroForm
{
	/// <summary>
	/// Id of the edited record. Any value below 1 means "new", so `OkButton_Click` inserts and
	/// `InsertRecord` replaces it with the generated key.
	/// </summary>
	private int selectedId;

	private readonly bool isReadOnly;

	private IContainer components;

	private PanelEx mainPanel;

	private System.Windows.Forms.Label timeZoneLabel;

	private System.Windows.Forms.Label itemLabel;

	private ButtonX okButton;

	/// <summary>
	/// Holds the controls and the `ParentId` and `SelectedItemId` values that `LoadData`,
	/// `SelectTimeZone` and `OkButton_Click` all read and write. It must exist before
	/// `InitializeComponent` runs, because that method assigns controls into it.
	/// </summary>
	private ColumnLookup.SettingsState state;

	/// <summary>
	/// After a successful insert this returns the new key rather than the id passed to the
	/// constructor.
	/// </summary>
	public int SelectedId
	{
		get
		{
			return selectedId;
		}
	}

	public SymbolSettingsForm2(int id, int parentId, string title, bool readOnly)
	{
		// The state and the ids are set up before `InitializeComponent`, which fills `state` with
		// controls. The time zones are loaded before `LoadData`, because `SelectTimeZone` can only
		// pick from items already in the list.
		state = new ColumnLookup.SettingsState();
		state.ParentId = -1;
		selectedId = -1;
		state.SelectedItemId = -1;
		InitializeComponent();
		Icon = new Icon(DataLoginForm2.CombineToString<string, string, string>(FormCategories.ResolvePath<AppDomain>(ComboCellEditor.DecodeText(872, '̢'), 803, 872), SymbolManager2.Properties.Resources.DecodeString(2042843758L, null, 6), ComboItemLookup.DecodeString(7, 1083013945, 15), 103, 78));
		state.HeaderLabel.Text = title;
		selectedId = id;
		state.ParentId = parentId;
		state.NameTextBox.Text = string.Empty;
		LoadTimeZones();
		ComboItemHelper.LoadComboItems(state.ItemComboBox);
		LoadData();
		isReadOnly = readOnly;
		// Only the name box and the time zone box receive `!readOnly`. The item combo box is not
		// passed, so in read-only mode the item is the one value the user can still change.
		SymbolManager2.Properties.Resources.SetEnabled<Control>(state.NameTextBox, !readOnly, 'ȷ', 579);
		SymbolManager2.Properties.Resources.SetEnabled<Control>(state.TimeZoneComboBox, !readOnly, 'þ', 138);
		new ControlKeyBinder(new List<Control> { state.NameTextBox, state.TimeZoneComboBox, state.ItemComboBox }, okButton, state.CancelButtonX);
	}

	/// <summary>
	/// Fills the list with every system time zone, each with its Id as the item value. If a display
	/// name is wider than the combo box, the drop-down is widened. For example, a widest name of
	/// 300 px, a 250 px box and a 17 px scrollbar give a drop-down width of 300 + 17 + 8 = 325.
	/// </summary>
	private void LoadTimeZones()
	{
		int maxWidth = 0;
		state.TimeZoneComboBox.BeginUpdate();
		try
		{
			maxWidth = 0;
			state.TimeZoneComboBox.Items.Clear();
			foreach (TimeZoneInfo timeZone in TimeZoneInfo.GetSystemTimeZones())
			{
				ComboItem item = new ComboItem(timeZone.DisplayName, timeZone.Id);
				state.TimeZoneComboBox.Items.Add(item);
				Size size = TextRenderer.MeasureText(timeZone.DisplayName, Font);
				if (size.Width > maxWidth)
				{
					maxWidth = size.Width;
				}
			}
			if (maxWidth > state.TimeZoneComboBox.Width)
			{
				state.TimeZoneComboBox.DropDownWidth = maxWidth + SystemInformation.VerticalScrollBarWidth + 8;
			}
		}
		catch (Exception value)
		{
			Logger.SymbolManager.Error(value);
		}
		finally
		{
			// This runs in `finally`, so the list is unlocked and the first item is selected even
			// if filling the list throws partway through.
			state.TimeZoneComboBox.EndUpdate();
			if (state.TimeZoneComboBox.Items.Count > 0)
			{
				state.TimeZoneComboBox.SelectedIndex = 0;
			}
		}
	}

	private void LoadData()
	{
		// With no saved record, no parent or no open connection, only a default time zone is
		// selected, and the name stays empty.
		if (selectedId < 1 || state.ParentId < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
		{
			SelectTimeZone(FormLegend.DecodeString(7, 9L, null, 539263514));
			return;
		}
		// The first query, keyed by parent and `ComputeKey`, may supply the item id. The second
		// query, keyed by `selectedId`, reads the name from column 0 and the time zone from column
		// 1. Its column 2 item id is used only when the first query returned no row.
		state.SelectedItemId = -1;
		using (MySqlCommand command = new MySqlCommand(FrmDataLogin.DecodeString(1857193494, 15, typeof(OptionChainForm), 3), ConnectionHolder.Connection))
		{
			command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(3, 376851679, null), MySqlDbType.Int32)
			{
				Value = state.ParentId
			});
			command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(4, 376851573, null), MySqlDbType.Int32)
			{
				Value = BrokerEditForm.ComputeKey(857, 794)
			});
			using (MySqlDataReader reader = command.ExecuteReader())
			{
				if (reader.Read())
				{
					state.SelectedItemId = BrokerCostsForm.ReadInt32<DbDataReader>(reader, 0, 164, '½');
				}
				reader.Close();
			}
		}
		using (MySqlCommand command = new MySqlCommand(ColumnMappingWizard.DecodeString(6, null, 1188771621), ConnectionHolder.Connection))
		{
			command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193027, 11, typeof(FormWizardCommissioni), 2), MySqlDbType.Int32)
			{
				Value = selectedId
			});
			using (MySqlDataReader reader = command.ExecuteReader())
			{
				if (reader.Read())
				{
					state.NameTextBox.Text = reader.GetString(0);
					SelectTimeZone(reader.GetString(1));
					if (state.SelectedItemId < 0)
					{
						state.SelectedItemId = reader.GetInt32(2);
					}
					ComboItemHelper.SelectItemByValue(state.ItemComboBox, state.SelectedItemId);
				}
				reader.Close();
			}
		}
	}

	/// <summary>
	/// Selects the first item whose value matches `timeZoneId` and stops there. With no match, the
	/// current selection stays as it is, which after `LoadTimeZones` is index 0.
	/// </summary>
	private void SelectTimeZone(string timeZoneId)
	{
		try
		{
			int count = state.TimeZoneComboBox.Items.Count;
			for (int i = 0; i < count; i++)
			{
				ComboItem item = state.TimeZoneComboBox.Items[i] as ComboItem;
				if (item != null && DataFeedForm.IsSameValue<string, string>(ParameterNames.ToStringValue<object>(item.Value, 402, 511), timeZoneId, 284, 308))
				{
					state.TimeZoneComboBox.SelectedIndex = i;
					break;
				}
			}
		}
		catch (Exception value)
		{
			Logger.SymbolManager.Error(value);
		}
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		// Without a parent or an open connection the click does nothing and the dialog stays open.
		// The name check below applies in both modes.
		if (state.ParentId < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
		{
			return;
		}
		if (ComboItemHelper.IsEmptyString(state.NameTextBox.Text, 'ĭ', 329))
		{
			state.NameTextBox.Focus();
			return;
		}
		// Editable mode requires a selected time zone item whose value converts to a non-empty
		// string. Otherwise focus moves to the time zone box and nothing is saved.
		if (!isReadOnly)
		{
			string text = string.Empty;
			ComboItem item = state.TimeZoneComboBox.SelectedItem as ComboItem;
			if (item == null)
			{
				state.TimeZoneComboBox.Focus();
				return;
			}
			try
			{
				text = ParameterNames.ToStringValue<object>(item.Value, 439, 474);
			}
			catch
			{
				text = string.Empty;
			}
			if (ComboItemHelper.IsEmptyString(text, 'Ϲ', 925))
			{
				state.TimeZoneComboBox.Focus();
				return;
			}
			bool saved = false;
			// `InsertRecord` sets `selectedId` before `LogChange` and the commit run. The old id
			// is kept so a rolled-back insert does not leave the form pointing at a row that no
			// longer exists.
			int previousId = selectedId;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
			{
				try
				{
					// InsertRecord sets selectedId from the generated key, which AddSecurityEntry
					// uses after the commit.
					if (selectedId < 1)
					{
						InsertRecord(text);
					}
					else
					{
						UpdateRecord(text);
					}
					LogChange();
					transaction.Commit();
					saved = true;
				}
				catch (Exception value)
				{
					// On any failure the whole transaction is rolled back, the error is logged and
					// shown, and the dialog stays open for another try.
					transaction.Rollback();
					Logger.SymbolManager.Error(value);
					beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.GetErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetErrorFormat(), value.ExtendedMessage(-1)), true, null);
				}
			}
			if (!saved)
			{
				selectedId = previousId;
			}
			if (saved)
			{
				// `AddSecurityEntry` runs only for a newly inserted record, and only after the
				// commit, using the generated `selectedId`.
				if (previousId < 1)
				{
					BrokerGridPanel.AddSecurityEntry(BrokerGridPanel.BrokersColumns.BARCHART, state.ParentId, selectedId);
				}
				DialogResult = DialogResult.OK;
				// The arguments give 427 XOR 498 = 89, and 89 − 89 = 0. This selects case 0 in
				// `SetMainFormInstance`, which closes the form.
				SetMainFormInstance(this, 427, 498);
			}
			return;
		}
		// Read-only path: a missing selection (value below 1) leaves the dialog open.
		int itemId = ComboItemHelper.GetSelectedValue(state.ItemComboBox);
		if (itemId < 1)
		{
			return;
		}
		// If the item equals the one loaded by `LoadData`, no command runs and the dialog just
		// closes with OK. If it changed, two commands run in one transaction: the first keyed by
		// parent and `ComputeKey`, the second with parent, `UserInfo.SymbolManagerID` and the new
		// item. A failure rolls both back and keeps the dialog open.
		if (itemId != state.SelectedItemId)
		{
			bool updated = false;
			using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
			{
				try
				{
					using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(2, 10L, 1351609148), ConnectionHolder.Connection))
					{
						command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(3, 376851679, null), MySqlDbType.Int32)
						{
							Value = state.ParentId
						});
						command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(4, 376851573, null), MySqlDbType.Int32)
						{
							Value = BrokerEditForm.ComputeKey(739, 672)
						});
						command.ExecuteNonQuery();
					}
					using (MySqlCommand command = new MySqlCommand(ColumnMappingWizard.DecodeString(0, null, 1188771068), ConnectionHolder.Connection))
					{
						command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(2, 376851678, null), MySqlDbType.Int32)
						{
							Value = state.ParentId
						});
						command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32)
						{
							Value = UserInfo.SymbolManagerID
						});
						command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(1, 5L, null, 539264531), MySqlDbType.Int32)
						{
							Value = itemId
						});
						command.ExecuteNonQuery();
					}
					transaction.Commit();
					updated = true;
				}
				catch (Exception value)
				{
					transaction.Rollback();
					Logger.SymbolManager.Error(value);
					beeDialogs.ShowTaskError(SymbolManager2.Resources.Forms.Common.GetErrorTitle(), string.Format(SymbolManager2.Resources.NewSecurities.Common.GetErrorFormat(), value.ExtendedMessage(-1)), true, null);
				}
			}
			if (!updated)
			{
				return;
			}
		}
		DialogResult = DialogResult.OK;
		Close();
	}

	/// <summary>
	/// The insert uses the trimmed-free text of the name box, the time zone id and the selected
	/// item, and `selectedId` receives `LastInsertedId` cast to int. Exceptions are not caught
	/// here, so they reach the transaction handler in `OkButton_Click`.
	/// </summary>
	private void InsertRecord(string timeZoneId)
	{
		using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(1, 10L, 1351609160), ConnectionHolder.Connection))
		{
			command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32)
			{
				Value = BrokerEditForm.ComputeKey(610, 545)
			});
			command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(7, 376851675, null), MySqlDbType.Int32)
			{
				Value = state.ParentId
			});
			command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193019, 2, typeof(PurchaseOrderControl), 0), MySqlDbType.String)
			{
				Value = state.NameTextBox.Text
			});
			command.Parameters.Add(new MySqlParameter(ComboItemLookup.DecodeString(2, 1083013157, 11), MySqlDbType.String)
			{
				Value = timeZoneId
			});
			command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(5, 11L, null, 539264535), MySqlDbType.Int32)
			{
				Value = ComboItemHelper.GetSelectedValue(state.ItemComboBox)
			});
			command.ExecuteNonQuery();
			selectedId = (int)command.LastInsertedId;
		}
	}

	/// <summary>
	/// Updates the row identified by `selectedId` with the same three values. Like `InsertRecord`,
	/// it relies on the caller's transaction and error handling.
	/// </summary>
	private void UpdateRecord(string timeZoneId)
	{
		using (MySqlCommand command = new MySqlCommand(ColumnMappingWizard.DecodeString(6, null, 1188770919), ConnectionHolder.Connection))
		{
			command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193028, 10, typeof(BrokerCostsForm), 5), MySqlDbType.Int32)
			{
				Value = selectedId
			});
			command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193017, 2, typeof(BrokersPanel), 2), MySqlDbType.String)
			{
				Value = state.NameTextBox.Text
			});
			command.Parameters.Add(new MySqlParameter(ComboItemLookup.DecodeString(1, 1083013158, 28), MySqlDbType.String)
			{
				Value = timeZoneId
			});
			command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(3, 2L, null, 539264529), MySqlDbType.Int32)
			{
				Value = ComboItemHelper.GetSelectedValue(state.ItemComboBox)
			});
			command.ExecuteNonQuery();
		}
	}

	/// <summary>
	/// Writes one row with two fixed string values, the parent id and the current UTC time. It runs
	/// inside the same transaction as the insert or update, so a logging failure also undoes the
	/// save.
	/// </summary>
	private void LogChange()
	{
		using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(7, 9L, 1351609082), ConnectionHolder.Connection))
		{
			command.Parameters.Add(new MySqlParameter(BrokerCostForm.DecodeString(8, 12L, 1351608846), MySqlDbType.String)
			{
				Value = ComboItemLookup.DecodeString(0, 1083013179, 7)
			});
			command.Parameters.Add(new MySqlParameter(SymbolManager2.Properties.Resources.DecodeString(2042843697L, null, 3), MySqlDbType.String)
			{
				Value = ColumnMappingWizard.DecodeString(0, null, 1188771479)
			});
			command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(7, 9L, null, 539264666), MySqlDbType.Int32)
			{
				Value = state.ParentId
			});
			command.Parameters.Add(new MySqlParameter(FormLegend.DecodeString(4, 5L, null, 539264651), MySqlDbType.DateTime)
			{
				Value = DateTime.UtcNow
			});
			command.ExecuteNonQuery();
		}
	}

	/// <summary>
	/// Returns true only when the command committed and changed at least one row. Administrators
	/// run a command with only the id parameter. Other users run a different command that also
	/// binds an owner parameter from `ComputeKey`.
	/// </summary>
	public static bool TryInsertSettings(int id)
	{
		if (id < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
		{
			return false;
		}
		string sql;
		MySqlParameter ownerParameter = null;
		bool committed = false;
		int affected = 0;
		if (FormWizardCommissioni.IsAdministrator(610, 579))
		{
			sql = ComboItemLookup.DecodeString(1, 1083013135, 29);
		}
		else
		{
			sql = ComboItemLookup.DecodeString(5, 1083013358, 27);
			ownerParameter = new MySqlParameter(ParameterNames.DecodeString(5, 376851572, null), MySqlDbType.Int32)
			{
				Value = BrokerEditForm.ComputeKey(402, 465)
			};
		}
		using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
		{
			try
			{
				using (MySqlCommand command = new MySqlCommand(sql, ConnectionHolder.Connection))
				{
					command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193025, id, typeof(PurchaseOrderControl), 0), MySqlDbType.Int32)
					{
						Value = id
					});
					if (ownerParameter != null)
					{
						command.Parameters.Add(ownerParameter);
					}
					affected = command.ExecuteNonQuery();
				}
				transaction.Commit();
				committed = true;
			}
			catch (Exception value)
			{
				// Errors are logged but not shown, so callers see only a false result.
				transaction.Rollback();
				Logger.SymbolManager.Error(value);
			}
		}
		if (!committed)
		{
			return false;
		}
		return affected > 0;
	}

	/// <summary>
	/// Administrators always pass. Other users pass only when column 0 of the row read for `id`
	/// equals `UserInfo.SymbolManagerID`. No row leaves the owner at −1. This query has no try
	/// block, so database exceptions reach the caller.
	/// </summary>
	public static bool IsCurrentSymbolManager(int id)
	{
		if (ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open || id < 1)
		{
			return false;
		}
		if (FormWizardCommissioni.IsAdministrator(186, 155))
		{
			return true;
		}
		int ownerId = -1;
		using (MySqlCommand command = new MySqlCommand(FrmDataLogin.DecodeString(1857193646, 7, typeof(RecordLoader.CachedItem), 6), ConnectionHolder.Connection))
		{
			command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193025, 4, typeof(DataFeedForm), 0), MySqlDbType.Int32)
			{
				Value = id
			});
			using (MySqlDataReader reader = command.ExecuteReader())
			{
				if (reader.Read())
				{
					ownerId = reader.GetInt32(0);
				}
				reader.Close();
			}
		}
		return ownerId == UserInfo.SymbolManagerID;
	}

	/// <summary>
	/// Only administrators can run this. An `ownerId` below 1 falls back to `ComputeKey(87, 20)`;
	/// for example, 0 uses that value and 5 uses 5. The result is true only when the command
	/// committed and affected at least one row.
	/// </summary>
	public static bool TryUpdateSettings(int id, int ownerId = -1)
	{
		if (id < 1 || ConnectionHolder.Connection == null || ConnectionHolder.Connection.State != ConnectionState.Open)
		{
			return false;
		}
		if (!FormWizardCommissioni.IsAdministrator(83, 114))
		{
			return false;
		}
		bool committed = false;
		int affected = 0;
		int owner = ((ownerId >= 1) ? ownerId : BrokerEditForm.ComputeKey(87, 20));
		using (POTransaction transaction = new POTransaction(ConnectionHolder.Connection))
		{
			try
			{
				using (MySqlCommand command = new MySqlCommand(BrokerCostForm.DecodeString(1, 6L, 1351608532), ConnectionHolder.Connection))
				{
					command.Parameters.Add(new MySqlParameter(FrmDataLogin.DecodeString(1857193033, ownerId, typeof(FuturesSymbolEditor), 8), MySqlDbType.Int32)
					{
						Value = id
					});
					command.Parameters.Add(new MySqlParameter(ParameterNames.DecodeString(4, 376851573, null), MySqlDbType.Int32)
					{
						Value = owner
					});
					affected = command.ExecuteNonQuery();
				}
				transaction.Commit();
				committed = true;
			}
			catch (Exception value)
			{
				transaction.Rollback();
				Logger.SymbolManager.Error(value);
			}
		}
		if (!committed)
		{
			return false;
		}
		return affected > 0;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Places the header in row 1 spanning three columns, then the name, time zone and item rows 2
	/// to 4, and the OK and Cancel buttons in row 6. Cancel carries `DialogResult.Cancel`, so it
	/// closes the dialog without calling `OkButton_Click`. Both combo boxes are drop-down lists, so
	/// only listed items can be chosen.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(SymbolSettingsForm2));
		mainPanel = new PanelEx();
		state.LayoutPanel = new beeTableLayoutPanel();
		state.NameLabel = new System.Windows.Forms.Label();
		state.HeaderLabel = new System.Windows.Forms.Label();
		timeZoneLabel = new System.Windows.Forms.Label();
		itemLabel = new System.Windows.Forms.Label();
		state.NameTextBox = new TextBoxX();
		state.TimeZoneComboBox = new ComboBoxEx();
		state.ItemComboBox = new ComboBoxEx();
		okButton = new ButtonX();
		state.CancelButtonX = new ButtonX();
		mainPanel.SuspendLayout();
		state.LayoutPanel.SuspendLayout();
		SuspendLayout();
		mainPanel.CanvasColor = Color.Empty;
		mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		mainPanel.Controls.Add(state.LayoutPanel);
		mainPanel.DisabledBackColor = Color.Empty;
		resources.ApplyResources(mainPanel, FormLegend.DecodeString(7, 3L, null, 539264716));
		mainPanel.Name = FormLegend.DecodeString(0, 5L, null, 539264715);
		mainPanel.Style.Alignment = StringAlignment.Center;
		mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		mainPanel.Style.Border = eBorderType.SingleLine;
		mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		mainPanel.Style.GradientAngle = 90;
		resources.ApplyResources(state.LayoutPanel, ComboItemLookup.DecodeString(3, 1083013668, 1));
		state.LayoutPanel.Controls.Add(state.NameLabel, 1, 2);
		state.LayoutPanel.Controls.Add(state.HeaderLabel, 1, 1);
		state.LayoutPanel.Controls.Add(timeZoneLabel, 1, 3);
		state.LayoutPanel.Controls.Add(itemLabel, 1, 4);
		state.LayoutPanel.Controls.Add(state.NameTextBox, 2, 2);
		state.LayoutPanel.Controls.Add(state.TimeZoneComboBox, 2, 3);
		state.LayoutPanel.Controls.Add(state.ItemComboBox, 2, 4);
		state.LayoutPanel.Controls.Add(okButton, 2, 6);
		state.LayoutPanel.Controls.Add(state.CancelButtonX, 3, 6);
		state.LayoutPanel.Name = ComboItemLookup.DecodeString(0, 1083013671, 16);
		resources.ApplyResources(state.NameLabel, FrmDataLogin.DecodeString(1857193372, 2, typeof(BrokersPanel), 8));
		state.NameLabel.Name = FrmDataLogin.DecodeString(1857193366, 7, typeof(ColumnMappingWizard), 2);
		resources.ApplyResources(state.HeaderLabel, BrokerCostForm.DecodeString(5, 5L, 1351609319));
		state.LayoutPanel.SetColumnSpan(state.HeaderLabel, 3);
		state.HeaderLabel.Name = BrokerCostForm.DecodeString(5, 1L, 1351609319);
		resources.ApplyResources(timeZoneLabel, ParameterNames.DecodeString(5, 376851690, null));
		timeZoneLabel.Name = ParameterNames.DecodeString(8, 376851687, null);
		resources.ApplyResources(itemLabel, ComboItemLookup.DecodeString(3, 1083013194, 28));
		itemLabel.Name = ComboItemLookup.DecodeString(1, 1083013192, 11);
		state.NameTextBox.Border.Class = ParameterNames.DecodeString(6, 376851701, null);
		state.NameTextBox.Border.CornerType = eCornerType.Square;
		state.LayoutPanel.SetColumnSpan(state.NameTextBox, 2);
		resources.ApplyResources(state.NameTextBox, FormLegend.DecodeString(1, 15L, null, 539264454));
		state.NameTextBox.Name = FormLegend.DecodeString(4, 14L, null, 539264451);
		state.NameTextBox.PreventEnterBeep = true;
		state.LayoutPanel.SetColumnSpan(state.TimeZoneComboBox, 2);
		state.TimeZoneComboBox.DisplayMember = ColumnMappingWizard.DecodeString(3, null, 1188771439);
		resources.ApplyResources(state.TimeZoneComboBox, FrmDataLogin.DecodeString(1857193357, 0, typeof(RecordLoader.ExtendedSecurityRecord), 5));
		state.TimeZoneComboBox.DrawMode = DrawMode.OwnerDrawFixed;
		state.TimeZoneComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		state.TimeZoneComboBox.FormattingEnabled = true;
		state.TimeZoneComboBox.Name = FrmDataLogin.DecodeString(1857193358, 2, typeof(GridMainForm), 6);
		state.TimeZoneComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
		state.LayoutPanel.SetColumnSpan(state.ItemComboBox, 2);
		state.ItemComboBox.DisplayMember = ColumnMappingWizard.DecodeString(6, null, 1188771434);
		resources.ApplyResources(state.ItemComboBox, FormLegend.DecodeString(2, 11L, null, 539264458));
		state.ItemComboBox.DrawMode = DrawMode.OwnerDrawFixed;
		state.ItemComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		state.ItemComboBox.FormattingEnabled = true;
		state.ItemComboBox.Name = FormLegend.DecodeString(1, 5L, null, 539264457);
		state.ItemComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
		okButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(okButton, SymbolManager2.Properties.Resources.DecodeString(2042843314L, null, 2));
		okButton.Name = SymbolManager2.Properties.Resources.DecodeString(2042843312L, null, 0);
		okButton.Style = eDotNetBarStyle.StyleManagerControlled;
		okButton.Click += OkButton_Click;
		state.CancelButtonX.AccessibleRole = AccessibleRole.PushButton;
		state.CancelButtonX.DialogResult = DialogResult.Cancel;
		resources.ApplyResources(state.CancelButtonX, FrmDataLogin.DecodeString(1857193344, 7, typeof(FuturesSymbolEditor.SymbolDownloader), 3));
		state.CancelButtonX.Name = FrmDataLogin.DecodeString(1857193344, 14, typeof(FormCategories), 3);
		state.CancelButtonX.Style = eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(this, FormLegend.DecodeString(7, 13L, null, 539264712));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(mainPanel);
		DoubleBuffered = true;
		FormBorderStyle = FormBorderStyle.FixedSingle;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = SymbolManager2.Properties.Resources.DecodeString(2042843284L, null, 7);
		mainPanel.ResumeLayout(false);
		state.LayoutPanel.ResumeLayout(false);
		state.LayoutPanel.PerformLayout();
		ResumeLayout(false);
	}

	/// <summary>
	/// Runs `EnsureResourceResolver` once, before the type is first used.
	/// </summary>
	[SecuritySafeCritical]
	static SymbolSettingsForm2()
	{
		FuturesSymbolForm.EnsureResourceResolver();
	}

	/// <summary>
	/// Computes (`salt` XOR `key`) − 89. A result of 0 closes the form, 1 makes it
	/// `Globals.MainFormInstance`, and any other value does nothing.
	/// </summary>
	[SecuritySafeCritical]
	internal static void SetMainFormInstance<T0>(T0 form, int key, short salt) where T0 : Form
	{
		switch ((salt ^ key) - 89)
		{
		case 0:
			form.Close();
			break;
		case 1:
			beeUI.Globals.MainFormInstance = form;
			break;
		}
	}

	/// <summary>
	/// Returns the style's border color only when `salt` XOR `key` equals 3, otherwise null.
	/// </summary>
	[SecuritySafeCritical]
	internal static ColorEx GetBorderColor<T0>(T0 style, int key, short salt) where T0 : DevComponents.DotNetBar.ItemStyle
	{
		if ((salt ^ key) - 3 == 0)
		{
			return style.BorderColor;
		}
		return null;
	}

	/// <summary>
	/// `key` XOR `salt` − 52 gives 0 for the AppData folder and 1 for Documents. Any other result
	/// returns null.
	/// </summary>
	[SecuritySafeCritical]
	internal static string GetUserFolder(char key, int salt)
	{
		switch ((key ^ salt) - 52)
		{
		case 0:
			return UserFolders.AppData;
		case 1:
			return UserFolders.Documents;
		default:
			return null;
		}
	}

	/// <summary>
	/// Converts the value only when `key` XOR `salt` equals 116. Otherwise it returns the fixed
	/// constant below without converting.
	/// </summary>
	[SecuritySafeCritical]
	internal static double GetDoubleValue<T0>(T0 value, int key, char salt)
	{
		if ((key ^ salt) - 116 == 0)
		{
			return calneVo.Extensions.ConvertToDouble(value);
		}
		return 0.46050902386425124;
	}

	/// <summary>
	/// Returns the click's mouse arguments only when `salt` XOR `key` equals 71. It also returns
	/// null when they are not `MouseEventArgs`.
	/// </summary>
	[SecuritySafeCritical]
	internal static MouseEventArgs GetMouseEventArgs<T0>(T0 args, int key, int salt) where T0 : GridCellClickEventArgs
	{
		if ((salt ^ key) - 71 == 0)
		{
			return args.MouseEventArgs as MouseEventArgs;
		}
		return null;
	}

	/// <summary>
	/// Returns the style's font only when `key` XOR `salt` equals 18, otherwise null.
	/// </summary>
	[SecuritySafeCritical]
	internal static Font GetFont<T0>(T0 style, char key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
	{
		if ((key ^ salt) - 18 == 0)
		{
			return style.Font;
		}
		return null;
	}

	/// <summary>
	/// Returns `costs.Min` only when `key` XOR `salt` equals 114, otherwise the fixed constant
	/// below.
	/// </summary>
	[SecuritySafeCritical]
	internal static double GetMinCost<T0>(T0 costs, short key, char salt) where T0 : BrokerCosts
	{
		if ((key ^ salt) - 114 == 0)
		{
			return costs.Min;
		}
		return 0.23529406489192123;
	}
}
