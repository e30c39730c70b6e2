/*
 * Copies numeric data from one query into another through the shared connection, and looks up a
 * single number for a pair of keys and a price. ImportRecords reads rows that each carry two keys
 * and three tilde-separated lists of numbers. For each position where all three lists hold a
 * number, it runs one insert with the two keys and the three numbers. QueryDoubleValue binds two
 * keys and a price to a parameterised query and returns the first non-null double from its first
 * column. It returns NaN when the input is rejected, nothing matches, or an exception is caught.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace AccountsDetails
{
    internal sealed partial class FileImporter : IDisposable
    {
        private void ImportRecords()
        {
            // These locals are declared once and reused for every row and position, so each is
            // overwritten before it is read.
            string firstKey = default;
            string secondKey = default;
            string firstText = default;
            string secondText = default;
            string thirdText = default;
            string[] firstParts = default;
            string[] secondParts = default;
            string[] thirdParts = default;
            int i = default;
            double firstValue = default, secondValue = default, thirdValue = default;
            // The select reader stays open while the insert runs on the same connection, so each
            // row is written while reading continues.
            using (SQLiteCommand selectCommand = new SQLiteCommand(AccountTabsControl.LookupString(null, 5, 1658866153, null), connection))
            using (SQLiteDataReader reader = selectCommand.ExecuteReader())
            using (SQLiteCommand insertCommand = new SQLiteCommand(AccountTabsControl.LookupString(null, 8, 1658865759, null), connection))
            {
                // The insert is prepared once, before the loop, and the same command is reused for
                // every inserted position.
                insertCommand.Prepare();
                while (reader.Read())
                {
                    // Columns 0 and 1 are the keys and columns 2 to 4 are the lists; a NULL list
                    // column becomes an empty string and is then rejected below.
                    firstKey = reader.GetString(0);
                    secondKey = reader.GetString(1);
                    if (reader.IsDBNull(2))
                        firstText = string.Empty;
                    else
                        firstText = reader.GetString(2);

                    if (reader.IsDBNull(3))
                        secondText = string.Empty;
                    else
                        secondText = reader.GetString(3);

                    if (reader.IsDBNull(4))
                        thirdText = string.Empty;
                    else
                        thirdText = reader.GetString(4);

                    // Any empty key or empty list skips the whole row, so no position of that row
                    // is inserted.
                    if (string.IsNullOrEmpty(firstKey) || string.IsNullOrEmpty(secondKey) || string.IsNullOrEmpty(firstText) || string.IsNullOrEmpty(secondText) || string.IsNullOrEmpty(thirdText))
                        continue;

                    // Empty entries are dropped, so "1~~2" yields two parts rather than three, and
                    // positions are counted after that removal.
                    firstParts = firstText.Split(TildeSeparator, StringSplitOptions.RemoveEmptyEntries);
                    secondParts = secondText.Split(TildeSeparator, StringSplitOptions.RemoveEmptyEntries);
                    thirdParts = thirdText.Split(TildeSeparator, StringSplitOptions.RemoveEmptyEntries);
                    if (firstParts == null || secondParts == null || thirdParts == null)
                        continue;
                    // The three lists are matched by index, so they must have the same non-zero
                    // length; for example "1~2~3", "4~5" and "6~7~8" give lengths 3, 2 and 3, and
                    // the row is skipped.
                    if (firstParts.Length != secondParts.Length || firstParts.Length != thirdParts.Length || firstParts.Length < 1)
                        continue;

                    for (i = 0; i < firstParts.Length; i++)
                    {
                        // Parsing uses the invariant culture with thousands separators allowed, so
                        // "1,234.5" becomes 1234.5; a failed parse is marked as NaN so the check
                        // below can reject it.
                        if (!double.TryParse(firstParts[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out firstValue))
                            firstValue = double.NaN;
                        if (!double.TryParse(secondParts[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out secondValue))
                            secondValue = double.NaN;
                        if (!double.TryParse(thirdParts[i], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out thirdValue))
                            thirdValue = double.NaN;
                        // A part that does not parse, or parses to NaN, skips only that position; the
                        // other positions of the same row are still inserted.
                        if (double.IsNaN(firstValue) || double.IsNaN(secondValue) || double.IsNaN(thirdValue))
                            continue;

                        // Reset clears the state left by the previous execution, and Clear removes
                        // the previous position's parameters before all five are bound again.
                        insertCommand.Reset();
                        insertCommand.Parameters.Clear();

                        SQLiteParameter firstKeyParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039698, 7, null));
                        firstKeyParameter.DbType = DbType.String;
                        firstKeyParameter.Value = firstKey;
                        insertCommand.Parameters.Add(firstKeyParameter);

                        SQLiteParameter secondKeyParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039686, 4, null));
                        secondKeyParameter.DbType = DbType.String;
                        secondKeyParameter.Value = secondKey;
                        insertCommand.Parameters.Add(secondKeyParameter);

                        SQLiteParameter secondValueParameter = new SQLiteParameter(AccountTabsControl.LookupString(null, 3, 1658865880, null));
                        secondValueParameter.DbType = DbType.Double;
                        secondValueParameter.Value = secondValue;
                        insertCommand.Parameters.Add(secondValueParameter);

                        SQLiteParameter thirdValueParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714037038, 0, null));
                        thirdValueParameter.DbType = DbType.Double;
                        thirdValueParameter.Value = thirdValue;
                        insertCommand.Parameters.Add(thirdValueParameter);

                        SQLiteParameter firstValueParameter = new SQLiteParameter(NamedEntry.DecodeString(1292040072, null, 0, 6));
                        firstValueParameter.DbType = DbType.Double;
                        firstValueParameter.Value = firstValue;
                        insertCommand.Parameters.Add(firstValueParameter);

                        // One row is inserted for each position whose three values are all
                        // numbers.
                        insertCommand.ExecuteNonQuery();
                    }
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Returns NaN, not an exception, for every rejected input and for every failure, so
        /// callers must test the result with double.IsNaN.
        /// </summary>
        public double QueryDoubleValue(string firstKey, string secondKey, double price)
        {
            double result = default;
            try
            {
                // NaN is the default result and is only replaced by a non-null value read from the
                // query.
                result = double.NaN;
                if (connection == null)
                    return result;
                if (connection.State != ConnectionState.Open)
                    return result;
                if (string.IsNullOrEmpty(firstKey))
                    return result;
                if (string.IsNullOrEmpty(secondKey))
                    return result;
                if (double.IsNaN(price) || double.IsInfinity(price))
                    return result;
                // No positive double is smaller than double.Epsilon, so this test rejects only a
                // price of exactly zero, positive or negative.
                if (Math.Abs(price) < double.Epsilon)
                    return result;

                using (SQLiteCommand command = new SQLiteCommand(BrokerOrderForm.DecodeString(1, typeof(global::OblaRel.OblaRel.MinTickQuery), 1185403770, 9), connection))
                {
                    SQLiteParameter firstKeyParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039703, 2, null));
                    firstKeyParameter.DbType = DbType.String;
                    firstKeyParameter.Value = firstKey;
                    command.Parameters.Add(firstKeyParameter);

                    SQLiteParameter secondKeyParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039685, 7, null));
                    secondKeyParameter.DbType = DbType.String;
                    secondKeyParameter.Value = secondKey;
                    command.Parameters.Add(secondKeyParameter);

                    SQLiteParameter priceParameter = new SQLiteParameter(BrokerOrderForm.DecodeString(8, typeof(SymbolCache.OptionListAppender), 1185403895, 20));
                    priceParameter.DbType = DbType.Double;
                    priceParameter.Value = price;
                    command.Parameters.Add(priceParameter);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // Leading rows whose first column is NULL are skipped; the first non-null
                        // value ends the loop, and any later rows are ignored.
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                            {
                                result = reader.GetDouble(0);
                                break;
                            }
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from building the command, running it or reading it, is passed to
                // this logger, and the result is forced back to NaN.
                zalneBex.Logger.DFZenvirel.Error(ex);
                result = double.NaN;
            }
            return result;
        }
    }
}
