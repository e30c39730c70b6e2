/*
 * Saves a combo-box choice made in a SuperGrid cell to the database and then updates the cell. It
 * also builds a list of combo items with a measured drop-down width and keeps that list in a
 * shared cache. SaveGridEdit checks the connection, the edit arguments, the field name and the id,
 * and reads the selected item's integer value. It then runs one parameterized command inside a
 * transaction and changes the record and cell only after a commit. MeasureComboItems keeps its
 * result in the shared cachedItems field, so it queries the database only while that field is
 * null, and ResetCache2 sets the field back to null.
 */
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using static SymbolManagerConnector.Connection;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SecurityGrid;

internal static partial class ComboCellEditor
{
	public static void SaveGridEdit(GridEditEventArgs e, string fieldName, int id, LegendLoader.PageRecord record)
	{
		EventArgsHelper.Ⴀ(e, true, 801, '̣');
		if (ConnectionHolder.Connection2 == null || LegendForm.GetConnectionState(ConnectionHolder.Connection2, 749, 754) != ConnectionState.Open)
		{
			return;
		}
		if (e == null)
		{
			return;
		}
		if (EventArgsHelper.Ⴐ(e, '·', 897) == null)
		{
			return;
		}
		if (SymbolManager2.Resources.NewSecurities.Common.Ⴈ(EventArgsHelper.Ⴐ(e, 'ʕ', 659), 402, 394) == null)
		{
			return;
		}
		if (ProgressForm.GetGridColumn(EventArgsHelper.Ⴐ(e, 'H', 78), 88, 24) == null)
		{
			return;
		}
		if (OptionChainForm.GetGridPanel(e, 763, 689) == null)
		{
			return;
		}
		if (GetEditControl(e, 'ϗ', 1008) == null)
		{
			return;
		}
		// Each guard from here on returns before any database work, so a failed check leaves the
		// record and cell as they were.
		if (PurchaseOrderPanel.IsTextEmpty(fieldName, '̆', 892))
		{
			return;
		}
		// fieldName goes into building the command text rather than into a parameter, so only
		// letters, digits, underscore and dot pass; a name such as "qty;x" returns here.
		if (!fieldName.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.'))
		{
			return;
		}
		// Only positive ids reach the update; 0 or -3 return here.
		if (id <= 0)
		{
			return;
		}
		if (record == null)
		{
			return;
		}
		GridComboBoxExEditControl editControl = GetEditControl(e, 'ȃ', 548) as GridComboBoxExEditControl;
		if (editControl == null)
		{
			return;
		}
		beeUI.ComboItem selectedItem = SymbolManager2.Resources.NewSecurities.Common.Ⴐ<ComboBox>(editControl, '¨', 171) as beeUI.ComboItem;
		if (selectedItem == null)
		{
			return;
		}
		int value;
		// The unboxing cast succeeds only when Value holds an int; a long or a string ends up in
		// the catch, and no save happens.
		try
		{
			value = (int)selectedItem.Value;
		}
		catch
		{
			EventArgsHelper.Ⴀ(e, true, 615, 'ɥ');
			return;
		}
		using (SymbolManagerConnector.POTransaction pOTransaction = new SymbolManagerConnector.POTransaction(ConnectionHolder.Connection2))
		{
			// On any failure the transaction is rolled back, the error is logged and e.Cancel is
			// set to true before returning, so the record and the cell keep their old values.
			try
			{
				MySqlParameter managerParameter = null;
				string text = SymbolManager2.CtlSecurityDetailsVirtual.ႭႭ<object, string>(CommissionForm.ႷႨ(11, 'È', 659074128, 2), fieldName, 863, 816) as string;
				// The flag picks one of two command texts; only the second needs a manager id
				// parameter, which is added to the command below only when it is not null.
				if (FeatureFlags.ႷႳ(691, 651))
				{
					text = FuturesSymbolForm.ConcatText(text, SymbolManager2.Resources.Forms.FormSectors.Ⴗ(7, null, typeof(LegendLoader.CachedRows), 1750124424), 327, 'ĥ');
				}
				else
				{
					text = FuturesSymbolForm.ConcatText(text, CommissionForm.ႷႨ(7, 'Ñ', 659074163, 3), 442, 'ǘ');
					managerParameter = new MySqlParameter(LegendForm.DecodeString(174625492, 0, null), MySqlDbType.Int32);
					PurchaseOrderForm.SetParameterValue(managerParameter, (object)CommissionEditor.GetManagerId(85, 63), 178, '\u0093');
				}
				using (MySqlCommand command = new MySqlCommand(text, ConnectionHolder.Connection2))
				{
					if (managerParameter != null)
					{
						BrokerGridForm.AddParameter(FuturesSymbolForm.GetParameters(command, '`', 68), managerParameter, 'Ǘ', 506);
					}
					MySqlParameterCollection parameters = FuturesSymbolForm.GetParameters(command, 'ƻ', 415);
					MySqlParameter valueParameter = new MySqlParameter(BrokersForm.DecodeLookupString(2, 510000201, null), MySqlDbType.Int32);
					PurchaseOrderForm.SetParameterValue(valueParameter, (object)value, 57, '\u0018');
					BrokerGridForm.AddParameter(parameters, valueParameter, 'ͫ', 838);
					MySqlParameterCollection idParameters = FuturesSymbolForm.GetParameters(command, 'Ë', 239);
					// The row is targeted by the integer id, which is bound as a parameter like
					// the selected value.
					MySqlParameter idParameter = new MySqlParameter(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(2, null, typeof(LegendLoader.CodeRecord), 1750130642), MySqlDbType.Int32);
					idParameter.Value = id;
					idParameters.Add(idParameter);
					command.ExecuteNonQuery();
				}
				pOTransaction.Commit();
			}
			catch (Exception ex)
			{
				pOTransaction.Rollback();
				zalneBex.Logger.SymbolManager.Error(ex);
				e.Cancel = true;
				return;
			}
		}
		// This is reached only after a successful commit, so the record and the cell show what was
		// stored.
		record.Category = value;
		record.Exchange = selectedItem.Text;
		e.GridCell.Value = selectedItem.Text;
		((GridElement)e.GridCell).InvalidateRender();
		e.Cancel = false;
		// AutoSizeMode is set to None and then restored to its saved value, so the column applies
		// its sizing again for the new text while keeping its setting.
		ColumnAutoSizeMode autoSizeMode = e.GridCell.GridColumn.AutoSizeMode;
		e.GridCell.GridColumn.AutoSizeMode = ColumnAutoSizeMode.None;
		e.GridCell.GridColumn.AutoSizeMode = autoSizeMode;
		if (((GridElement)e.GridCell).SuperGrid != null)
		{
			((Control)((GridElement)e.GridCell).SuperGrid).Update();
		}
	}

	/// <summary>
	/// Returns the cached list when one exists; on an exception it logs and returns null without
	/// caching, so the next call queries again.
	/// </summary>
	private static ComboItemCache MeasureComboItems(Font font)
	{
		if (cachedItems != null)
		{
			return cachedItems;
		}
		ComboItemCache cache = new ComboItemCache();
		try
		{
			string query;
			MySqlParameter managerParameter = null;
			if (FeatureFlags.ႷႳ(637, 581))
			{
				query = LegendForm.DecodeString(174628542, 5, null);
			}
			else
			{
				query = LegendForm.DecodeStringAlt(14L, 12, 3, 1476784086);
				managerParameter = new MySqlParameter(LegendForm.DecodeString(174625493, 1, null), MySqlDbType.Int32);
				PurchaseOrderForm.SetParameterValue(managerParameter, (object)CommissionEditor.GetManagerId(964, 942), 725, '˴');
			}
			int width = 0;
			StringBuilder texts = new StringBuilder();
			// The parameter array is empty unless the flag branch created a manager parameter.
			MySqlParameter[] parameters = (managerParameter == null)
				? Array.Empty<MySqlParameter>()
				: new MySqlParameter[1] { managerParameter };
			using (MySqlDataReader reader = SymbolManagerForm.ExecuteReader(AccountSetupForm.GetConnectionString(default(ForcedDBPermissions), 1019, 984), query, parameters, 0, 103) as MySqlDataReader)
			{
				while (SymbolManager2.Resources.Forms.Common.Ⴅ(reader, 931, 'Ν'))
				{
					int itemValue = SymbolManager2.Resources.Forms.FormLegend.Ⴄ(reader, 0, 350, 279);
					string itemText = PurchaseOrderPanel.GetStringColumn(reader, 1, 320, 308) as string;
					cache.Items.Add(new beeUI.ComboItem(itemText, itemValue));
					FormExtensions.ႥႠ(texts, itemText, 'ɦ', 559);
				}
				CommissionEditorForm.CloseReader(reader, 690, '˝');
			}
			// With no font given, a temporary 9-point font is created for measuring and is
			// disposed afterwards.
			if (font == null)
			{
				using (Font defaultFont = new Font(SymbolManager2.Resources.Forms.FormSectors.Ⴗ(0, null, typeof(LegendLoader.CacheUpdater), 1750129645), 9f, FontStyle.Regular))
				{
					// The text measured is built from every item text, with the measuring area
					// bounded at 2000 by 2000 pixels.
					Size size = TextRenderer.MeasureText(ComboUpdater.ႤႤ<object>(texts, '^', 111), defaultFont, new Size(2000, 2000), TextFormatFlags.TextBoxControl);
					width = size.Width;
				}
			}
			else
			{
				Size size = CommissionEditor.ႳႭ(ComboUpdater.ႤႤ<object>(texts, '͆', 887), font, new Size(2000, 2000), TextFormatFlags.TextBoxControl, 862, 811);
				width = ComboBoxHelper.GetWidth(ref size, 'ĝ', 'ī');
			}
			// Example: an empty list measures 0, becomes 100, and with a 17-pixel scroll bar ends
			// as 100 + 17 + 8 = 125.
			if (width < 1)
			{
				width = 100;
			}
			width += SystemInformation.VerticalScrollBarWidth + 8;
			// The final pixel width is stored in cache.ItemIndex.
			cache.ItemIndex = width;
		}
		catch (Exception ex)
		{
			zalneBex.Logger.SymbolManager.Error(ex);
			return null;
		}
		cachedItems = cache;
		return cache;
	}

	/// <summary>
	/// After this call, the next MeasureComboItems call reloads the items from the database and
	/// measures them again.
	/// </summary>
	public static void ResetCache2()
	{
		cachedItems = null;
	}
}
