/*
 * Loads securities from the MySQL database into the shared cache and into record lists, and builds
 * the grid columns that show them. LoadSecurities proceeds only when Connection2 is open. It runs
 * four parallel preparation steps on an admin or non-admin path, clears and refills the cache
 * keyed by the integer in the first result column, then runs three parallel read steps on the same
 * context. ReadSecurities maps result rows to SecurityRecord objects and attaches each record's
 * cache entry by Id. BuildColumns does not touch the data and only lays out a GridPanel, with an
 * extra popup layout.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using calneVo;
using beeUI;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;
using static SymbolManagerConnector.Connection;

namespace App.Forms
{
    internal static partial class DividendWriter
    {

        /// <summary>
        /// Resets dictionary of the securities and repopulates it from database 
        /// </summary>
		public static void LoadSecurities()
        { // LoadSecurities
			// One context holds the connection string and is the target of every parallel delegate
			// below, so both parallel phases share this instance.
			QueryContext context = new QueryContext();

			// When the connection is missing or not open nothing runs, so the cache keeps its
			// previous contents.
			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
				return;

			context.ConnectionString = SymbolSelectionForm.ResolveConnectionString(ForcedDBPermissions.None, 193, 'Ì');

			// Both paths run four iterations (indices 0 to 3). Parallel.For returns only after all
			// of them finish, so the cache is not cleared while they are still running.
			if (UserInfo.Admin)
			{
				Parallel.For(0, 4, new Action<int>(context.StoreScalarIds));
			}
			else
			{
				// The batch wraps the same context as its Loader, plus a single Int32 parameter
				// that every SaveSecurity iteration shares.
				ParameterBatch batch = new ParameterBatch();
				batch.Loader = context;
				MySqlParameter parameter = new MySqlParameter(StringLookup.GetText(961373801, null, 0, 10L), MySqlDbType.Int32);
				parameter.Value = DataGridForm.ComputeCode('"', 79);
				batch.Parameters = new MySqlParameter[] { parameter };
				Parallel.For(0, 4, new Action<int>(batch.SaveSecurity));
			}

			// Clearing comes after preparation and before the reload, so ids the query no longer
			// returns drop out of the cache.
			cache.Clear();

			// The result is cast with as, so a null or non-MySqlDataReader result leaves reader
			// null; the loop then ends at once and the cache stays empty.
			MySqlDataReader reader = SymbolEditForm2.ExecuteReaderOrNull<string, string>(context.ConnectionString, DataFeedForm2.DecodeText(13, 1071695596, 5), 868, 857) as MySqlDataReader;
			try
			{
				int symbol;
				while (reader != null && reader.Read())
				{
					EntryHolder holder = new EntryHolder();
					symbol = reader.GetInt32(0);
					holder.Set = new CacheEntry();
					// A new key gets the fresh CacheEntry. If the same symbol appears twice in the
					// result set, the stored value is whatever holder.GetSet returns.
					cache.AddOrUpdate(symbol, holder.Set, new Func<int, CacheEntry, CacheEntry>(holder.GetSet));
				}
				reader?.Close();
			}
			finally
			{
				// Dispose runs even if Read or GetInt32 throws, for example on a NULL in the first
				// column.
				if (reader != null)
					reader.Dispose();
			}

			// This runs only after the cache is refilled, with three iterations (0 to 2) on the
			// same context, and the method returns once all of them complete.
			Parallel.For(0, 3, new Action<int>(context.ReadSecurities));

        } // LoadSecurities


        /// <summary>
        /// When formatForPopup is set, a details column is added in front and the combo columns get
        /// fixed widths instead of auto size.
        /// </summary>
        public static void BuildColumns(GridPanel panel, Font font, bool formatForPopup = false)
        { // BuildColumns
			// A null panel or font makes the call a silent no-op instead of an exception.
			if (panel == null)
				return;

			if (font == null)
				return;

			// The list order is the order passed to CreateColumns. The trailing Id columns are
			// read-only and hidden, and the owner column is visible only to admins.
			List<GenericColumnTag> genericColumns = new List<GenericColumnTag>
			{                
				new GenericColumnTag{columnID = SecuritiesColumns.NAME, Alignment = Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = false, Frozen = true, MinWidth = 50, HeaderText = Common.Symbol()},                
				new GenericColumnTag{columnID = SecuritiesColumns.ISIN, Alignment = Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = false, Frozen = true, MinWidth = 50, HeaderText = OptionsPanel.LookupText(10L, 224315428, null, 2)},                
				new GenericColumnTag{columnID = SecuritiesColumns.EXPIRY, Alignment = Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = false, EditorType = typeof(GridDateTimePickerEditControl), HeaderText = Common.Expiry()},                
				new GenericColumnTag{columnID = SecuritiesColumns.POINT_VALUE, Alignment = Alignment.MiddleRight,
					AutoSize = true, ReadOnly = false, MinWidth = 50, EditorType = typeof(beeGridDoubleInputEditControl), HeaderText = OptionsPanel.LookupText(6L, 224315437, null, 0)},
				new GenericColumnTag{columnID = SecuritiesColumns.LOT_SIZE, Alignment = Alignment.MiddleRight,
					AutoSize = true, ReadOnly = false, MinWidth = 50, EditorType = typeof(beeGridDoubleInputEditControl), HeaderText = StringLookup.GetText(961375646, null, 0, 12L)},
				new GenericColumnTag{columnID = SecuritiesColumns.CATEGORY, Alignment = Alignment.MiddleLeft,
					AutoSize = !formatForPopup, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = Common.Category()},                
				new GenericColumnTag{columnID = SecuritiesColumns.MARKET, Alignment = Alignment.MiddleLeft,
					AutoSize = !formatForPopup, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = Common.Market()},                
				new GenericColumnTag{columnID = SecuritiesColumns.SECTOR, Alignment = Alignment.MiddleLeft,
					AutoSize = !formatForPopup, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = Common.Sector()},
				new GenericColumnTag{columnID = SecuritiesColumns.CURRENCY, Alignment = Alignment.MiddleLeft,
					AutoSize = !formatForPopup, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = Common.Currency()},                
				new GenericColumnTag{columnID = SecuritiesColumns.TICK, Alignment = Alignment.MiddleLeft,
					AutoSize = !formatForPopup, ReadOnly = false, EditorType = typeof(GridComboBoxExEditControl), HeaderText = StringLookup.GetText(961375631, null, 0, 0L)},                
				new GenericColumnTag{columnID = SecuritiesColumns.USE_BIDASK, Alignment = Alignment.MiddleCenter,
					AutoSize = true, ReadOnly = false, HeaderText = DataFeedForm.LookupText(5L, 7, 851696780), EditorType = typeof(GridCheckBoxXEditControl), RenderType = typeof(GridCheckBoxXEditControl)},
				new GenericColumnTag{columnID = SecuritiesColumns.OWNER, Alignment = Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = true,HeaderText = StringLookup.GetText(961375624, null, 8, 3L), IsVisible = UserInfo.Admin},                
				new GenericColumnTag{columnID = SecuritiesColumns.CATEGORY_ID, Alignment =  Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = true, HeaderText = StringDecoder.Decode('ç', 2, 1455499891, 1), IsVisible = false},                
				new GenericColumnTag{columnID = SecuritiesColumns.MARKET_ID, Alignment = Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = true, HeaderText = DataFeedForm2.DecodeText(25, 1071695566, 4), IsVisible = false},                
				new GenericColumnTag{columnID = SecuritiesColumns.SECTOR_ID, Alignment = Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = true, HeaderText = StringDecoder.Decode('`', 5, 1455499855, 8), IsVisible = false},
				new GenericColumnTag{columnID = SecuritiesColumns.CURRENCY_ID, Alignment = Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = true, HeaderText = DataFeedForm2.DecodeText(17, 1071695555, 2), IsVisible = false},                
				new GenericColumnTag{columnID = SecuritiesColumns.TICK_ID, Alignment = Alignment.MiddleLeft,
					AutoSize = true, ReadOnly = true, HeaderText = StringDecoder.Decode('C', 2, 1455499855, 5), IsVisible = false},
			};

			// Inserting at index 0 places the frozen details column ahead of the frozen symbol and
			// ISIN columns, so popup mode has three leading frozen columns.
			if (formatForPopup)
			{
				genericColumns.Insert(0, new GenericColumnTag
				{
					columnID = SecuritiesColumns.DETAILS,
					Alignment = Alignment.MiddleCenter,
					AutoSize = true,
					ReadOnly = true,
					HeaderText = Common.DetailsColumn(),
					IsVisible = true,
					Frozen = true,
					CellType = typeof(DetailsCell),
					RenderType = typeof(DetailsCell)
				});
			}

			GenericColumnTag.CreateColumns(panel, genericColumns, font);

			// This has to run after CreateColumns because it adjusts the GridColumn objects that
			// call created, finding each one through its Tag.
			if(formatForPopup == true)
            {
				foreach(GridColumn gridColumn in panel.Columns)
                {
					GenericColumnTag gridColumnTag = gridColumn?.Tag as GenericColumnTag;
					// Columns without a GenericColumnTag are left unchanged.
					if (gridColumnTag == null)
						continue;

					SecuritiesColumns columnID = (SecuritiesColumns)gridColumnTag.columnID;
					switch (columnID)
					{
						case SecuritiesColumns.DETAILS:
							FormTicks.SetColumnOption<GridColumn>(gridColumn, Tbool.False, 942, 1013);
							break;
						case SecuritiesColumns.CATEGORY:
						case SecuritiesColumns.MARKET:
						case SecuritiesColumns.SECTOR:
						case SecuritiesColumns.CURRENCY:
						case SecuritiesColumns.TICK:
							// In popup mode these five combo columns had AutoSize turned off, so
							// each gets an explicit width looked up by its column id.
							gridColumn.Width = GridComboEditor.GetColumnValue(columnID);
							break;
						default:
							break;
					}
				}
            }


		} // BuildColumns


		/// <summary>
		/// Returns list of all securities for current user
		/// </summary>
		public static List<SecurityRecord> ReadSecurities()
        { // ReadSecurities
			// The method returns an empty list, never null, when there is no open connection.
			List<SecurityRecord> data = new List<SecurityRecord>();

			if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
				return data;

			MetroColorGeneratorParameters colorParameters = GridComboEditor.GetMetroColorParameters('\u0085', 237);
			// A colour component above 127, the midpoint of the 0–255 range, selects the first
			// colour; 127 or below selects the second. The choice goes into the shared
			// highlightColor field, not into the records.
			if (FormSectors.GetColorComponent(DataGridForm.GetCanvasColor(ref colorParameters, 'ƾ', 423), 'Ǚ', 'ǉ') > 127)
				highlightColor = SymbolManager2.Properties.Resources.GetAccentColor('̣', '̙');
			else
				highlightColor = SymbolOptionsForm.PickColor(740, 746);

			string DBQuery;
			// Admins and other users read with different queries; the non-admin query text is
			// formatted with a computed value.
			if (UserInfo.Admin)
				DBQuery = SymbolComboHelper.DecryptString(1814560827, 4, 5L, 'ë');
			else
				DBQuery = BrokerSelectionForm.FormatText<object, string>(OptionsPanel.LookupText(8L, 224315448, null, 7), (object)DataGridForm.ComputeCode('Ȃ', 623), 226, 129);

			// Brokers are loaded before the reader is opened.
			BrokerGridPanel.LoadAllBrokers();

			// The using block disposes the reader. A null reader yields an empty list.
			using (MySqlDataReader reader = SymbolEditForm2.ExecuteReaderOrNull<string, string>(SymbolSelectionForm.ResolveConnectionString(ForcedDBPermissions.None, 724, '˙'), DBQuery, 673, 668) as MySqlDataReader)
			{
				while (reader != null && reader.Read())
				{
					SecurityRecord record = new SecurityRecord();
					// Values are read by ordinal, so the query must return at least 18 columns in
					// this layout (0 Id, 1 Code … 17 MarketId). Every ordinal except 2 and 3 is
					// read without a NULL check, so a NULL there throws.
					record.LotSize = reader.GetInt32(13);
					record.Isin = reader.GetString(6);
					record.CategoryId = reader.GetInt32(16);
					record.Market = reader.GetString(9);
					record.Id = reader.GetInt32(0);
					record.LotScale = reader.GetString(5);
					record.TickSize = reader.GetInt32(14);
					record.Sector = reader.GetString(7);
					record.Code = reader.GetString(1);
					record.PointValue = reader.GetInt32(12);
					record.PointScale = reader.GetString(4);
					record.Owner = reader.GetInt32(15);
					record.Category = reader.GetString(8);
					record.MarketId = reader.GetInt32(17);
					record.Currency = reader.GetString(10);
					// Any non-zero value counts as true; for example 2 gives true and 0 gives
					// false.
					record.UseBidAsk = reader.GetInt32(11) != 0;
					// Name and ExpiryDate are optional; a NULL leaves each at its default.
					if (!reader.IsDBNull(2))
						record.Name = reader.GetString(2);
					if (!reader.IsDBNull(3))
						record.ExpiryDate = reader.GetDateTime(3);
					// Admins always get Enabled false.
					record.Enabled = !UserInfo.Admin && record.PointValue != UserInfo.SymbolManagerID;
					// Filter is the CacheEntry that LoadSecurities stored for this Id, or null
					// when the Id is not in the cache.
					if (!cache.TryGetValue(record.Id, out record.Filter))
					{
						record.Filter = null;
					}
					data.Add(record);
				}
				reader?.Close();
			}

			return data;

		} // ReadSecurities

	} // DividendWriter

} // App.Forms
