/*
 * Looks up stored numbers and copies delimited text columns into per-item rows, both through the
 * class's shared SQLite connection field. GetStoredValue binds a key, a category and a number into
 * one query and returns the first column of the first row, or NaN when it finds nothing, rejects
 * its input or fails. RewriteSettings reads rows from one query and, while that reader is still
 * open, writes through a second command on the same connection. It splits three text columns by
 * TrimChars and inserts one row per position whose three parts all convert to doubles.
 * RewriteSettings does not check the connection state, so the connection must already be open when
 * it is called.
 */
using OblaRel.Properties;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using zalneBex;

namespace DataImport
{
    internal sealed partial class FileImporter : IDisposable
    {
        public double GetStoredValue(string key, string category, double value)
        {
            // NaN is the single "no value" result, so callers cannot tell a missing row from a
            // rejected input, a DBNull or an exception.
            double result = double.NaN;
            try
            {
                // A missing or closed connection yields NaN instead of throwing.
                if (connection == null || connection.State != ConnectionState.Open)
                {
                    return result;
                }

                if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(category))
                {
                    return result;
                }

                // Since double.Epsilon is the smallest positive double, only ±0 fails the
                // magnitude test; for example, value 0.0 returns NaN without querying, as do NaN
                // and ±Infinity.
                if (double.IsNaN(value) || double.IsInfinity(value) || Math.Abs(value) < double.Epsilon)
                {
                    return result;
                }

                // The key, the category and the number are bound as typed parameters, never
                // concatenated into the SQL text.
                using (SQLiteCommand command = new SQLiteCommand(Resources.Ⴅ(null, 'i', 1, 211915133), connection))
                {
                    command.Parameters.Add(new SQLiteParameter(Resources.Ⴅ(null, 'ӯ', 5, 211916459))
                    {
                        DbType = DbType.String,
                        Value = key
                    });
                    command.Parameters.Add(new SQLiteParameter(Resources.Ⴅ(null, '؝', 6, 211915944))
                    {
                        DbType = DbType.String,
                        Value = category
                    });
                    command.Parameters.Add(new SQLiteParameter(Resources.Ⴅ(null, 'ӛ', 8, 211917128))
                    {
                        DbType = DbType.Double,
                        Value = value
                    });
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is read; any further rows are ignored.
                        if (reader.Read() && !reader.IsDBNull(0))
                        {
                            result = reader.GetDouble(0);
                        }

                        reader.Close();
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Every exception is logged and turned into NaN, so this method never throws to
                // its caller.
                Logger.DFZenvirel.Error(ex);
                return double.NaN;
            }
        }

        private void RewriteSettings()
        {
            // The select reader stays open while inserts run on the same connection, so each
            // source row is written before the next is read.
            using (SQLiteCommand selectCommand = new SQLiteCommand(Resources.SQLite_CheckConnection, connection))
            using (DbDataReader reader = selectCommand.ExecuteReader())
            using (SQLiteCommand insertCommand = new SQLiteCommand(Resources.SQLite_AddDividend, connection))
            {
                // The insert is prepared once and then reset and rebound for each value written.
                insertCommand.Prepare();
                while (reader.Read())
                {
                    // Columns 0 and 1 are read with GetString without a DBNull check, unlike
                    // columns 2 to 4, which fall back to an empty string.
                    string Instr_code = reader.GetString(0);
                    string company = reader.GetString(1);
                    string firstValues;
                    string secondValues;
                    string thirdValues;
                    if (reader.IsDBNull(2))
                    {
                        firstValues = string.Empty;
                    }
                    else
                    {
                        firstValues = reader.GetString(2);
                    }

                    if (reader.IsDBNull(3))
                    {
                        secondValues = string.Empty;
                    }
                    else
                    {
                        secondValues = reader.GetString(3);
                    }

                    if (reader.IsDBNull(4))
                    {
                        thirdValues = string.Empty;
                    }
                    else
                    {
                        thirdValues = reader.GetString(4);
                    }

                    // A row with an empty identifier, company or any empty value column is skipped
                    // whole.
                    if (string.IsNullOrEmpty(Instr_code))
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(company))
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(firstValues))
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(secondValues))
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(thirdValues))
                    {
                        continue;
                    }

                    string[] firstParts = firstValues.Split(TrimChars, StringSplitOptions.RemoveEmptyEntries);
                    string[] secondParts = secondValues.Split(TrimChars, StringSplitOptions.RemoveEmptyEntries);
                    string[] thirdParts = thirdValues.Split(TrimChars, StringSplitOptions.RemoveEmptyEntries);
                    if (firstParts == null)
                    {
                        continue;
                    }

                    if (secondParts == null)
                    {
                        continue;
                    }

                    if (thirdParts == null)
                    {
                        continue;
                    }

                    // The three lists must split to the same, nonzero count. For example, parts of
                    // lengths 3, 3 and 2 skip the row, while 3, 3 and 3 allow up to three inserts.
                    if (firstParts.Length != secondParts.Length)
                    {
                        continue;
                    }

                    if (firstParts.Length != thirdParts.Length)
                    {
                        continue;
                    }

                    if (firstParts.Length < 1)
                    {
                        continue;
                    }

                    // Each position pairs the parts with the same index from the three lists.
                    for (int index = 0; index < firstParts.Length; index++)
                    {
                        double firstValue = NameValuePair.ConvertToDoubleValue<object>(firstParts[index], 996, 1018);
                        double secondValue = NameValuePair.ConvertToDoubleValue<object>(secondParts[index], 566, 552);
                        double thirdValue = NameValuePair.ConvertToDoubleValue<object>(thirdParts[index], 419, 445);
                        // A position where any part converts to NaN is dropped on its own. For
                        // example, if the middle part of the second list fails at index 1, only
                        // indexes 0 and 2 are inserted.
                        if (double.IsNaN(firstValue))
                        {
                            continue;
                        }

                        if (double.IsNaN(secondValue))
                        {
                            continue;
                        }

                        if (double.IsNaN(thirdValue))
                        {
                            continue;
                        }

                        // Reset followed by Parameters.Clear gives each execution a fresh set of
                        // five bindings, so no value carries over from the previous position.
                        insertCommand.Reset();
                        insertCommand.Parameters.Clear();
                        SQLiteParameter codeParameter = new SQLiteParameter(Resources.SQLite_PARAM_Instr_code, DbType.String);
                        codeParameter.Value = Instr_code;
                        insertCommand.Parameters.Add(codeParameter);
                        SQLiteParameter companyParameter = new SQLiteParameter(Resources.SQLite_PARAM_KM_SOCIETA, DbType.String);
                        companyParameter.Value = company;
                        insertCommand.Parameters.Add(companyParameter);
                        SQLiteParameter paymentParameter = new SQLiteParameter(Resources.SQLite_PARAM_KM_DATA_PAGAMENTO, DbType.Double);
                        // The bindings do not follow the read order: the second value goes to the
                        // KM_DATA_PAGAMENTO parameter, the third to KM_IMPORTO_DEC, and the first
                        // to KM_DATA_STACCO.
                        paymentParameter.Value = secondValue;
                        insertCommand.Parameters.Add(paymentParameter);
                        SQLiteParameter amountParameter = new SQLiteParameter(Resources.SQLite_PARAM_KM_IMPORTO_DEC, DbType.Double);
                        amountParameter.Value = thirdValue;
                        insertCommand.Parameters.Add(amountParameter);
                        SQLiteParameter exDateParameter = new SQLiteParameter(Resources.SQLite_PARAM_KM_DATA_STACCO, DbType.Double);
                        exDateParameter.Value = firstValue;
                        insertCommand.Parameters.Add(exDateParameter);
                        // No transaction is opened here, and each position is inserted by its own
                        // ExecuteNonQuery call.
                        insertCommand.ExecuteNonQuery();
                    }
                }

                reader.Close();
            }
        }
    }
}
