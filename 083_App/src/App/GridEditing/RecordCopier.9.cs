/*
 * Builds the column layout of a securities grid and loads the security records shown in it from
 * the primary database connection. BuildColumns turns a list of GenericColumnTag descriptors into
 * grid columns, and in minimal mode it adds a details button column in front, then turns off
 * filtering on that column and gives the five combo columns fixed widths. LoadSecurities returns
 * an empty list unless the primary connection is open. Otherwise it stores a highlight color in
 * currentColor, picks the query text by an access check, initializes the broker column map and
 * maps each result row to a SecurityRecord. Each record's Filter is taken from RowStyleCache by
 * the record's Order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Drawing;
using System.Data;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.ComponentModel;
using System.Data.SQLite;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;
using ResourceForms = SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.GridEditing
{
	internal static partial class RecordCopier
	{
		#region Private Fields
		/// <summary>
		/// The highlight color chosen by the theme check in LoadSecurities. It is overwritten on
		/// each load that finds an open connection.
		/// </summary>
		/// <summary>
		/// Cached row entries keyed by a record's Order. They are looked up when loading to fill
		/// each record's Filter.
		/// </summary>
		#endregion

		#region|| --*** Form Methods ***--||

		public static void BuildColumns(GridPanel panel, Font rFont, bool minimal = false)
		{
			// Returns without building anything when either the panel or the font is null, so the
			// panel is left unchanged.
			if (panel == null || rFont == null)
				return;
			// Descriptors are created in display order. The five ID columns are read-only and
			// hidden, and the owner column is shown only when the access check passes. In minimal
			// mode the five combo columns turn AutoSize off, because the loop below sets their
			// widths.
			var columnsInfo = new List<GenericColumnTag>
			{
				new GenericColumnTag { columnID = SecuritiesColumns.NAME, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = false, Frozen = true, MinWidth = 50, HeaderText = ResourceForms.Common.ResourceText36() },
				new GenericColumnTag { columnID = SecuritiesColumns.ISIN, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = false, Frozen = true, MinWidth = 50, HeaderText = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681886, 31, 19, 6) },
				new GenericColumnTag { columnID = SecuritiesColumns.EXPIRY, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = false, EditorType = typeof (GridDateTimePickerEditControl), HeaderText = ResourceForms.Common.ResourceText30() },
				new GenericColumnTag { columnID = SecuritiesColumns.POINT_VALUE, Alignment = Alignment.MiddleRight, AutoSize = true, ReadOnly = false, MinWidth = 50, EditorType = typeof (beeGridDoubleInputEditControl), HeaderText = DataFeedForm.DecodeString(5, 7L, 1083100403) },
				new GenericColumnTag { columnID = SecuritiesColumns.LOT_SIZE, Alignment = Alignment.MiddleRight, AutoSize = true, ReadOnly = false, MinWidth = 50, EditorType = typeof (beeGridDoubleInputEditControl), HeaderText = BrokerCostsWizardForm.DecodeString(1329791872, '\'', 4) },
				new GenericColumnTag { columnID = SecuritiesColumns.CATEGORY, Alignment = Alignment.MiddleLeft, AutoSize = !minimal, ReadOnly = false, EditorType = typeof (GridComboBoxExEditControl), HeaderText = ResourceForms.Common.ResourceText05() },
				new GenericColumnTag { columnID = SecuritiesColumns.MARKET, Alignment = Alignment.MiddleLeft, AutoSize = !minimal, ReadOnly = false, EditorType = typeof (GridComboBoxExEditControl), HeaderText = ResourceForms.Common.ResourceText34() },
				new GenericColumnTag { columnID = SecuritiesColumns.SECTOR, Alignment = Alignment.MiddleLeft, AutoSize = !minimal, ReadOnly = false, EditorType = typeof (GridComboBoxExEditControl), HeaderText = ResourceForms.Common.ResourceText45() },
				new GenericColumnTag { columnID = SecuritiesColumns.CURRENCY, Alignment = Alignment.MiddleLeft, AutoSize = !minimal, ReadOnly = false, EditorType = typeof (GridComboBoxExEditControl), HeaderText = ResourceForms.Common.ResourceText19() },
				new GenericColumnTag { columnID = SecuritiesColumns.TICK, Alignment = Alignment.MiddleLeft, AutoSize = !minimal, ReadOnly = false, EditorType = typeof (GridComboBoxExEditControl), HeaderText = ComboBoxHelpers.GetCachedString('Ò', 0, 1185772685, null) },
				new GenericColumnTag { columnID = SecuritiesColumns.USE_BIDASK, Alignment = Alignment.MiddleCenter, AutoSize = true, ReadOnly = false, HeaderText = ComboBoxHelpers.GetCachedString('¹', 3, 1185772695, null), EditorType = typeof (GridCheckBoxXEditControl), RenderType = typeof (GridCheckBoxXEditControl) },
				new GenericColumnTag { columnID = SecuritiesColumns.OWNER, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = DataFeedForm.DecodeString(0, 14L, 1083100292), IsVisible = BrokerAssignmentForm.IsAccessAllowed(1020, 1021) },
				new GenericColumnTag { columnID = SecuritiesColumns.CATEGORY_ID, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681876, 5, 22, 7), IsVisible = false },
				new GenericColumnTag { columnID = SecuritiesColumns.MARKET_ID, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681871, 28, 31, 3), IsVisible = false },
				new GenericColumnTag { columnID = SecuritiesColumns.SECTOR_ID, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681918, 10, 4, 5), IsVisible = false },
				new GenericColumnTag { columnID = SecuritiesColumns.CURRENCY_ID, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681911, 9, 25, 1), IsVisible = false },
				new GenericColumnTag { columnID = SecuritiesColumns.TICK_ID, Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true, HeaderText = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681888, 12, 7, 3), IsVisible = false },
				new GenericColumnTag { columnID = SecuritiesColumns.TOTAL_RETURN, Alignment = Alignment.MiddleCenter, AutoSize = true, ReadOnly = false, HeaderText = SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681817, 25, 10, 1), EditorType = typeof (GridCheckBoxXEditControl), RenderType = typeof (GridCheckBoxXEditControl) }
			};

			// In minimal mode a frozen, read-only details button column is inserted at index 0, so
			// it comes before the name column.
			if (minimal)
				columnsInfo.Insert(0, new GenericColumnTag { columnID = SecuritiesColumns.DETAILS, Alignment = Alignment.MiddleCenter, AutoSize = true, ReadOnly = true, HeaderText = ResourceForms.Common.ResourceText25(), IsVisible = true, Frozen = true, CellType = typeof(DetailsButtonControl), RenderType = typeof(DetailsButtonControl) });
			// The adjustments below work on the columns this call creates on the panel, so they
			// must come after it.
			GenericColumnTag.CreateColumns(panel, columnsInfo, rFont);
			// Full mode keeps the auto sizing from the descriptors and needs no further changes.
			if (!minimal)
				return;
			// Goes through the panel's grid columns. Columns whose tag is not a GenericColumnTag
			// are skipped.
			foreach (var column in ((IEnumerable)ResourceForms.FormDividends.GetColumns<GridPanel>(panel, 382, 344)).OfType<GridColumn>())
			{
				var tag = ResourceForms.FormTicks.GetTag<GridElement>(column, 237, 146) as GenericColumnTag;
				if (!(tag is GenericColumnTag gColumn))
					continue;
				// The stored columnID is cast back to SecuritiesColumns to choose the adjustment.
				// Columns not named in the switch keep their settings.
				var categoryId = (SecuritiesColumns)gColumn.columnID;
				var columnWidth = -1;
				switch (categoryId)
				{
					case SecuritiesColumns.DETAILS:
						// Filtering is turned off for the details button column.
						ResourceForms.FormCurrencies.SetColumnFiltering<GridColumn>(column, Tbool.False, 'Η', 'ζ');
						break;
					case SecuritiesColumns.CATEGORY:
					case SecuritiesColumns.MARKET:
					case SecuritiesColumns.SECTOR:
					case SecuritiesColumns.CURRENCY:
					case SecuritiesColumns.TICK:
						// Each combo column gets the width that ComboEditHelper returns for its
						// column kind, in place of the auto sizing turned off above.
						columnWidth = ComboEditHelper.GetColumnWidth(categoryId);
						column.Width = columnWidth;
						break;
				}
			}
		}

		/// <summary>
		/// Returns the security records read from the primary connection, with visibility and a
		/// cached Filter set on each record. The list is empty when there is no open connection.
		/// </summary>
		public static List<SecurityRecord> LoadSecurities()
		{
			var securities = new List<SecurityRecord>();
			var commandText = "";
			// If the connection is null or not open, this returns before currentColor is set, so
			// the color from an earlier load stays in place.
			if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 582, 601) != ConnectionState.Open)
				return securities;

			var colorParameters = ResourceForms.FrmDataLogin.GetMetroColorParameters('˸', 758);
			// One of two state colors is chosen by whether the canvas color's luminance is above
			// 127, and it is stored in the shared currentColor field.
			if (ResourceForms.FuturesPanel.GetColorLuminance(SecurityDetailsPanel.GetCanvasColor(ref colorParameters, 'Ϣ', 907), '&', 56) > 127)
				currentColor = ResourceForms.FrmDataLogin.GetStateColor('ƪ', 385);
			else
				currentColor = ResourceForms.FrmDataLogin.GetStateColor('Ş', 372);

			// The access check decides which query text is used. The other branch builds its text
			// by formatting resolved text with a computed value.
			if (BrokerAssignmentForm.IsAccessAllowed(962, 963))
				commandText = ResourceForms.FormWizardCommissioni.DecodeString(235218322, 'ç', 2) as string;
			else
				commandText = ConvertHelpers.FormatText<string, object>(SymbolManager2.DataManagerExt.ResolveText(1, 14, null, 62027122), ComboBoxHelpers.ComputeChecksum(163, 131), 964, 928) as string;

			// The column map is initialized before any rows are read.
			BrokerGridPanel.InitializeColumnMap();
			// The using block disposes the reader even when reading a row throws.
			using (var dReader = ResourceForms.FormWizardCommissioni.ExecuteQuery<string, string>(BrokerSelectionForm.GetConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 681, 673), commandText, 'Ζ', 932) as MySqlDataReader)
			{
				while (dReader.Read())
				{
					// Fields are read by fixed column ordinals, so the query's column order must
					// match these positions. Tag, IsLocked and IsReadOnly are read directly, and
					// any nonzero integer counts as true.
					var t = new SecurityRecord
					{
						Id = ResourceForms.Common.ReadInt<DbDataReader>(dReader, 13, 41, 49),
						Title = ResourceForms.Common.ReadString<DbDataReader>(dReader, 6, 794, 793),
						Width = ResourceForms.Common.ReadInt<DbDataReader>(dReader, 16, 253, 229),
						Description = ResourceForms.Common.ReadString<DbDataReader>(dReader, 9, 923, 920),
						Order = ResourceForms.Common.ReadInt<DbDataReader>(dReader, 0, 337, 329),
						MinWidth = DataGridForm.GetDoubleValue<DbDataReader>(dReader, 5, 'Ğ', 355),
						Precision = ResourceForms.Common.ReadInt<DbDataReader>(dReader, 14, 384, 408),
						Format = ResourceForms.Common.ReadString<DbDataReader>(dReader, 7, 670, 669),
						Label = ResourceForms.Common.ReadString<DbDataReader>(dReader, 1, 718, 717),
						Depth = ResourceForms.Common.ReadInt<DbDataReader>(dReader, 12, 973, 981),
						MaxWidth = DataGridForm.GetDoubleValue<DbDataReader>(dReader, 4, 'Ȍ', 625),
						Offset = ResourceForms.Common.ReadInt<DbDataReader>(dReader, 15, 114, 106),
						Owner = ResourceForms.Common.ReadString<DbDataReader>(dReader, 8, 996, 999),
						Limit = ResourceForms.Common.ReadInt<DbDataReader>(dReader, 17, 917, 909),
						Tag = dReader.GetString(10),
						IsLocked = dReader.GetInt32(11) != 0,
						IsReadOnly = dReader.GetInt32(18) != 0
					};
					// Prefix and LastUpdated are set only when their columns are not DB null.
					// Otherwise they keep their default values.
					if (!dReader.IsDBNull(2))
						t.Prefix = dReader.GetString(2);
					if (!dReader.IsDBNull(3))
						t.LastUpdated = new DateTime?(dReader.GetDateTime(3));
					// A record is visible only for a non-admin user and only when its Depth
					// differs from the user's SymbolManagerID. For example, an admin sees every
					// record as not visible.
					t.IsVisible = !calneVo.UserInfo.Admin && t.Depth != calneVo.UserInfo.SymbolManagerID;
					// The Filter is looked up in RowStyleCache by Order. A record with no cache
					// entry gets a null Filter.
					if (!RowStyleCache.TryGetValue(t.Order, out t.Filter))
						t.Filter = null;
					securities.Add(t);
				}
				// The reader is closed after the last row, before the using block disposes it.
				dReader.Close();
			}

			return securities;
		}
		#endregion
	}
}
