/*
 * Copies security records from one query's result into a second command, once for each record
 * whose market maps to a positive value in the given dictionary. All rows are read and buffered
 * into a list first, and the reader is closed before any write runs on the shared
 * ConnectionHolder.Connection. The mapped value replaces the record's MarketId in the write, and
 * nullable columns keep their null state through the copy.
 */
namespace ComboEditing {
    internal static partial class RecordLoader {
        /// <summary>
        /// The dictionary m maps a source MarketId to the value sent as the second parameter of
        /// each write; only records whose MarketId is a key with a positive value are written.
        /// </summary>
        private static void SyncRecords(System.Collections.Generic.Dictionary<int, int> m) {
            // A null map means nothing can be mapped, so the method returns before touching the
            // database.
            if (m == null)
                return;

            // Buffers every row so the reader can be closed before the writes start, since the
            // MySQL connector allows only one open reader per connection.
            var commissioni = new System.Collections.Generic.List<ExtendedSecurityRecord>();

            using (var cmd =
                new MySql.Data.MySqlClient.MySqlCommand(ComboItemLookup.ႠႭ(0, 1083011240, 21),
                    ConnectionHolder.Connection)) {
                using (var rdr = cmd.ExecuteReader()) {
                    while (rdr.Read()) {
                        var commissione = new ExtendedSecurityRecord {
                            Code = rdr.GetInt32(0),
                            Group = rdr.GetInt32(1),
                            MarketId = rdr.GetInt32(2)
                        };
                        // These columns are read without a DBNull check, so a null in column 3, 6,
                        // 8, 9, 11 or 12 makes the Get call throw and stops the whole sync.
                        commissione.Symbol = rdr.GetString(3);
                        commissione.Multiplier = rdr.GetDouble(6);
                        commissione.Decimals = rdr.GetInt32(8);
                        commissione.Margin = rdr.GetDouble(9);
                        commissione.Rank = rdr.GetInt32(11);
                        commissione.IsActive = rdr.GetInt32(12) != 0;
                        // Columns 4, 5, 7 and 10 may be null; their properties are set only when a
                        // value is present.
                        if (!rdr.IsDBNull(4))
                            commissione.Description = rdr.GetString(4);
                        if (!rdr.IsDBNull(5))
                            commissione.Isin = rdr.GetString(5);
                        if (!rdr.IsDBNull(7))
                            commissione.Exchange = rdr.GetString(7);
                        if (!rdr.IsDBNull(10))
                            commissione.ExpiryDays = rdr.GetInt32(10);
                        commissioni.Add(commissione);
                    }

                    // Closes the reader explicitly so the connection is free before the insert
                    // loop below.
                    rdr.Close();
                }
            }

            foreach (var commissione in commissioni) {
                int commissioneInsert;
                // A missing key becomes -1, so it is skipped by the same check as a non-positive
                // mapping. Example: with m = {5: 12}, a record with MarketId 5 is written with 12,
                // MarketId 7 yields -1 and is skipped, and an entry {9: 0} is also skipped.
                if (!m.TryGetValue(commissione.MarketId, out commissioneInsert))
                    commissioneInsert = -1;
                if (commissioneInsert <= 0)
                    continue;

                // A missing ExpiryDays is sent as DBNull.Value so the parameter carries a database
                // null rather than a default number.
                object expiryDays = System.DBNull.Value;
                if (commissione.ExpiryDays.HasValue)
                    expiryDays = commissione.ExpiryDays.Value;

                using (var cmd = new
                           MySql.Data.MySqlClient.MySqlCommand(SymbolManager2.Properties.Resources.Ⴍ(2042845293, null, 6),
                               ConnectionHolder.Connection)) {
                    // A new command is built for every record, and its first parameter always
                    // takes the same value from ComputeKey(204, 143).
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(ParameterNames.Ⴗ(0, 376851569, null), MySql
                        .Data
                        .MySqlClient
                        .MySqlDbType
                        .Int32)).Value =
                        BrokerEditForm.ComputeKey(204, 143);
                    // Carries the mapped value from m, not the record's own MarketId.
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(ParameterNames.Ⴗ(1, 376851677, null), MySql
                            .Data
                            .MySqlClient
                            .MySqlDbType
                            .Int32))
                        .Value = commissioneInsert;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(
                        SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193017, 8, typeof(OptionChainForm), 2), MySql
                            .Data
                            .MySqlClient
                            .MySqlDbType
                            .String)).Value =
                        commissione.Symbol;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(ParameterNames.Ⴗ(3, 376851945, null),
                        MySql.Data.MySqlClient.MySqlDbType.String)).Value = commissione.Description;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(ColumnMappingWizard.DecodeString(0, null, 1188771425), MySql
                            .Data
                            .MySqlClient
                            .MySqlDbType
                            .String))
                        .Value = commissione.Isin;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(ComboItemLookup.ႠႭ(1, 1083013520, 13), MySql
                        .Data
                        .MySqlClient
                        .MySqlDbType
                        .Double)).Value =
                        commissione.Multiplier;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(
                        SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193956, 8, typeof(SymbolSelectionForm.ColumnKey), 7), MySql
                        .Data
                        .MySqlClient
                        .MySqlDbType
                        .String)).Value =
                        commissione.Exchange;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(
                        SymbolManager2.Resources.Forms.FormLegend.Ⴃ(8, 3L, null, 539264538), MySql.Data.MySqlClient
                        .MySqlDbType
                        .Int32)).Value = commissione.Decimals;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(BrokerCostForm.DecodeString(1, 15L, 1351608728), MySql
                        .Data
                        .MySqlClient
                        .MySqlDbType
                        .Double)).Value =
                        commissione.Margin;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(ParameterNames.Ⴗ(7, 376850034, null), MySql
                        .Data
                        .MySqlClient
                        .MySqlDbType
                        .Int32)).Value =
                        expiryDays;
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(
                        SymbolManager2.Resources.Forms.FrmDataLogin.Ⴅ(1857193937, 11, typeof(SymbolManager2.Resources.Forms.FormCurrencies), 3), MySql
                        .Data
                        .MySqlClient
                        .MySqlDbType
                        .Int32)).Value =
                        commissione.Rank;
                    // The boolean is sent as 1 or 0 in an Int32 parameter, the inverse of the read
                    // above, which treats any non-zero column 12 as true.
                    cmd.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter(BrokerCostForm.DecodeString(7, 12L, 1351608803), MySql
                        .Data
                        .MySqlClient
                        .MySqlDbType
                        .Int32)).Value =
                        commissione.IsActive ? 1 : 0;
                    // Each record is written with its own call and no transaction is used, so a
                    // failure partway leaves the earlier records written and the later ones not.
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
