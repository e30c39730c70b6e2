/*
 * Loads security rows from a MySQL database into PageRecord objects. LoadPages reads every row of
 * one query into a list. GetPage(m) first runs three queries bound to m that fill a CachedRows
 * entry, stores it in SecurityCacheById and passes it to BrokerGridPanel.PopulateRows, then reads
 * the record rows with the same parameter. Both methods map the same column ordinals 0 to 17 onto
 * a record, compute IsEnabled from UserInfo and attach any cached entry found under the record's
 * Id. Both return early when ConnectionHolder.Connection2 is missing or not open, even though the
 * readers run on a connection string from AccountSetupForm.
 */
using DevComponents.DotNetBar.Metro.ColorTables;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using calneVo;
using static SymbolManagerConnector.Connection;
using System;
using System.Collections.Generic;
using System.Data;

namespace SecurityGrid
{
    internal static partial class LegendLoader
    {
        /// <summary>
        /// Returns an empty list, not null, when Connection2 is absent or not open; otherwise it
        /// returns one record per row, in reader order.
        /// </summary>
        public static List<LegendLoader.PageRecord> LoadPages()
        {
            List<LegendLoader.PageRecord> ret = new List<LegendLoader.PageRecord>();
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return ret;
            }

            MetroColorGeneratorParameters parameters = ႭႼ.Ⴃ(343, 378);
            // HighlightColor is set to one of two colors depending on whether the computed value
            // is above 127, and this happens before any row is read.
            if (OptionsPanel.Ⴍ(BrokerSymbolForm.ResolveCanvasColor(ref parameters, 852, '̲'), '\u008C', '·') > 127)
            {
                HighlightColor = BrokerGridForm.GetColor('Ǟ', 'ǒ');
            }
            else
            {
                HighlightColor = FlagHelper.ႰႭ(574, 523);
            }

            string query;
            // The query text comes from one of two sources chosen by this flag; either result is
            // cast to string, so a non-string value would throw.
            if (FlagHelper.ႷႳ(546, 538))
            {
                query = (string)CommissionForm.ႷႨ(20, 'ª', 659072111, 6);
            }
            else
            {
                query = (string)CtlSecurityDetailsVirtual.ႭႭ<object, string>(FormSectors.Ⴗ(0, null, typeof(CommissionForm.Identity), 1750126146), CommissionEditor.GetManagerId(699, 721), 3, 108);
            }

            BrokerGridPanel.RebuildCache();
            // The reader is cast with as, so the call must return a MySqlDataReader; anything else
            // leaves dbDataReader null.
            using (MySqlDataReader dbDataReader = BrokersForm.ExecuteQuery<string, string>(AccountSetupForm.GetConnectionString(default(ForcedDBPermissions), 341, 374), query, '͵', 791) as MySqlDataReader)
            {
                while (dbDataReader.Read())
                {
                    LegendLoader.PageRecord record = new LegendLoader.PageRecord();
                    // Columns are read by ordinal, so the query must return at least 18 columns in
                    // this order. Only columns 2 (Name) and 3 (ExpiryDate) are checked for DBNull,
                    // and a NULL in any other column makes its typed getter throw.
                    record.LotSize = dbDataReader.GetInt32(13);
                    record.Isin = dbDataReader.GetString(6);
                    record.SecurityType = dbDataReader.GetInt32(16);
                    record.Sector = dbDataReader.GetString(9);
                    record.Id = dbDataReader.GetInt32(0);
                    record.Factor = dbDataReader.GetDouble(5);
                    record.Category = dbDataReader.GetInt32(14);
                    record.Exchange = dbDataReader.GetString(7);
                    record.Code = dbDataReader.GetString(1);
                    record.Decimals = dbDataReader.GetInt32(12);
                    record.PointValue = dbDataReader.GetDouble(4);
                    record.Owner = dbDataReader.GetInt32(15);
                    record.Market = dbDataReader.GetString(8);
                    record.Sort = dbDataReader.GetInt32(17);
                    record.Currency = dbDataReader.GetString(10);
                    // Column 11 is an integer flag: any non-zero value, such as 1 or -1, gives
                    // true.
                    record.UseBidAsk = (dbDataReader.GetInt32(11) != 0);
                    if (!dbDataReader.IsDBNull(2))
                    {
                        record.Name = dbDataReader.GetString(2);
                    }
                    if (!dbDataReader.IsDBNull(3))
                    {
                        record.ExpiryDate = new DateTime?(dbDataReader.GetDateTime(3));
                    }
                    // This is true only for a non-admin user whose SymbolManagerID differs from
                    // the record's Decimals; for an admin it is always false.
                    record.IsEnabled = (!UserInfo.Admin && record.Decimals != UserInfo.SymbolManagerID);
                    // A record with no entry in SecurityCacheById keeps a null Cache.
                    if (!SecurityCacheById.TryGetValue(record.Id, out record.Cache))
                    {
                        record.Cache = null;
                    }
                    ret.Add(record);
                }
                dbDataReader.Close();
            }
            return ret;
        }

        /// <summary>
        /// Returns null when the connection is not open or the final query yields no rows. When
        /// that query yields several rows, each one overwrites ret, so the last row is returned.
        /// </summary>
        public static LegendLoader.PageRecord GetPage(int m)
        {
            LegendLoader.CachedEntryLookup lookup = new LegendLoader.CachedEntryLookup();
            LegendLoader.PageRecord ret = null;
            if (ConnectionHolder.Connection2 == null || ConnectionHolder.Connection2.State != ConnectionState.Open)
            {
                return null;
            }

            string connectionString = AccountSetupForm.GetConnectionString(default(ForcedDBPermissions), 989, 1022);
            // This single Int32 parameter holding m is shared by all four commands below, so each
            // query must use the same parameter name.
            MySqlParameter mySqlParameter = new MySqlParameter(FormSectors.Ⴗ(5, null, typeof(global::App.GridEditing.AppSettings.FixedCategories), 1750130645), MySqlDbType.Int32);
            mySqlParameter.Value = m;
            lookup.Entry = new LegendLoader.CachedRows();

            string query = LegendForm.DecodeStringAlt(0L, 27, 7, 1476786016);
            using (MySqlDataReader dataReader = SymbolManagerForm.ExecuteReader<string, string>(connectionString, query, new MySqlParameter[] { mySqlParameter }, 655, 744) as MySqlDataReader)
            {
                // Only whether a first row exists matters: IsLoaded becomes true if the query
                // returns anything, and none of its columns are read.
                if (dataReader.Read())
                {
                    lookup.Entry.IsLoaded = true;
                }
                dataReader.Close();
            }

            query = FormSectors.Ⴗ(3, null, typeof(FuturesPanel), 1750125733);
            using (MySqlDataReader dataReader = SymbolManagerForm.ExecuteReader<string, string>(connectionString, query, new MySqlParameter[] { mySqlParameter }, 790, 881) as MySqlDataReader)
            {
                while (dataReader.Read())
                {
                    // Column 0 of each row is added as an active id; the next query collects
                    // pending ids the same way.
                    lookup.Entry.AddActiveId(dataReader.GetInt32(0));
                }
                dataReader.Close();
            }

            query = FormSectors.Ⴗ(3, null, typeof(LegendForm.InteropHeader), 1750125666);
            using (MySqlDataReader dataReader = SymbolManagerForm.ExecuteReader<string, string>(connectionString, query, new MySqlParameter[] { mySqlParameter }, 228, 131) as MySqlDataReader)
            {
                while (dataReader.Read())
                {
                    lookup.Entry.AddPendingId(dataReader.GetInt32(0));
                }
                dataReader.Close();
            }

            // The entry is stored under m before the record query runs, so a returned row whose Id
            // equals m finds it in the Cache lookup below. lookup.Lookup is passed for the case
            // where m already has an entry.
            SecurityCacheById.AddOrUpdate(m, lookup.Entry, lookup.Lookup);
            BrokerGridPanel.PopulateRows(m, lookup.Entry);

            if (FlagHelper.ႷႳ(224, 216))
            {
                query = LegendForm.DecodeString(174621495, 7, null);
            }
            else
            {
                query = (string)CtlSecurityDetailsVirtual.ႭႭ<object, string>(CommissionForm.ႷႨ(19, '\u007F', 659071533, 0), CommissionEditor.GetManagerId(624, 538), 535, 632);
            }

            using (MySqlDataReader dataReader = SymbolManagerForm.ExecuteReader<string, string>(connectionString, query, new MySqlParameter[] { mySqlParameter }, 215, 176) as MySqlDataReader)
            {
                while (dataReader.Read())
                {
                    LegendLoader.PageRecord record = new LegendLoader.PageRecord();
                    record.LotSize = dataReader.GetInt32(13);
                    record.Isin = dataReader.GetString(6);
                    record.SecurityType = dataReader.GetInt32(16);
                    record.Sector = dataReader.GetString(9);
                    record.Id = dataReader.GetInt32(0);
                    record.Factor = dataReader.GetDouble(5);
                    record.Category = dataReader.GetInt32(14);
                    record.Exchange = dataReader.GetString(7);
                    record.Code = dataReader.GetString(1);
                    record.Decimals = dataReader.GetInt32(12);
                    record.PointValue = dataReader.GetDouble(4);
                    record.Owner = dataReader.GetInt32(15);
                    record.Market = dataReader.GetString(8);
                    record.Sort = dataReader.GetInt32(17);
                    record.Currency = dataReader.GetString(10);
                    record.UseBidAsk = (dataReader.GetInt32(11) != 0);
                    // ret now refers to the newest record, and Name, ExpiryDate, IsEnabled and
                    // Cache are set on it the same way as in LoadPages.
                    ret = record;
                    if (!dataReader.IsDBNull(2))
                    {
                        ret.Name = dataReader.GetString(2);
                    }
                    if (!dataReader.IsDBNull(3))
                    {
                        ret.ExpiryDate = new DateTime?(dataReader.GetDateTime(3));
                    }
                    ret.IsEnabled = (!UserInfo.Admin && ret.Decimals != UserInfo.SymbolManagerID);
                    if (!SecurityCacheById.TryGetValue(ret.Id, out ret.Cache))
                    {
                        ret.Cache = null;
                    }
                }
                dataReader.Close();
            }
            return ret;
        }
    }
}
