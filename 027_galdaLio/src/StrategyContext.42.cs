/*
 * Writes a strategy's state and its underlyings into a SQLite connection, and scales price arrays
 * by an exchange rate. SaveContext binds the strategy's identifying fields, settings, enabled
 * flag, colour and profit/loss value as named parameters of a single command. SaveUnderlyings
 * clears the underlyings table, writes one ordered row per live underlying and asks each
 * underlying to save itself on the same connection. ApplyExchangeRate picks a scaling path from
 * the configured exchange mode and changes the array in place. Both save methods catch every
 * exception, log it through Logger.Iceberg and report failure as false.
 */
namespace galdaLio
{
    using DataFeed;
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Collections.Generic;
    using System.Numerics;
    using System.Text.RegularExpressions;
    using zalneBex;

    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Saves the strategy into the SQLITE memory db.
        /// </summary>
        /// <param name="sqcon">The database connection to SQLITE memory db.</param>
        /// <returns>True if save operation was success in SQLITE.</returns>
        private bool SaveContext(SQLiteConnection sqcon)
        {
            // A missing connection is reported as a failed save rather than thrown, so callers can
            // test the boolean alone.
            if (sqcon == null)
            {
                return false;
            }
            string sql = string.Empty;
            SQLiteCommand cmd;

            // Any exception from command creation, parameter binding or execution lands in the
            // catch below, gets logged and turns into a false return.
            try
            {
                SQLiteCommand command = new SQLiteCommand(sql, sqcon);
                try
                {
                    command.ExecuteNonQuery();
                }
                finally
                {
                    if (command is SQLiteCommand command1)
                    {
                        command1.Dispose();
                    }
                }

                string tradingSettings = new Regex(string.Empty).Replace(this.settings.ႼႨ, string.Empty);

                cmd = new SQLiteCommand(sql, sqcon);
                // Parameters are bound by name, so each name must match a placeholder in the
                // command text for its value to be written.
                try
                {
                    //id
                    cmd.Parameters.Add(new SQLiteParameter("id")
                    {
                        DbType = DbType.String,
                        Value = this.recordKey.ToString()
                    });

                    //lastSynchronized
                    cmd.Parameters.Add(new SQLiteParameter("lastsynchronized")
                    {
                        DbType = DbType.DateTime,
                        Value = this.startTime
                    });

                    //ViewItemTradingSettings
                    cmd.Parameters.Add(new SQLiteParameter("viewitemtradingsettings")
                    {
                        DbType = DbType.String,
                        Value = tradingSettings
                    });

                    //liveSplit
                    cmd.Parameters.Add(new SQLiteParameter("livesplit")
                    {
                        DbType = DbType.Int32,
                        Value = (this.isEnabled ? 1 : 0)
                    });

                    //Args
                    cmd.Parameters.Add(new SQLiteParameter("args")
                    {
                        DbType = DbType.String,
                        Value = this.settings.ႼႭ
                    });

                    //BackColor
                    cmd.Parameters.Add(new SQLiteParameter("backcolor")
                    {
                        DbType = DbType.Int32,
                        Value = this.color.ToArgb()
                    });

                    //ProfitLossPrice
                    cmd.Parameters.Add(new SQLiteParameter("profitlossprice")
                    {
                        DbType = DbType.Int32,
                        Value = (int)this.profitLossPrice
                    });

                    // The affected-row count is stored but not checked, so zero rows written still
                    // ends in a true return.
                    int i2 = cmd.ExecuteNonQuery();
                }
                finally
                {
                    if (cmd is SQLiteCommand cmd1)
                    {
                        cmd1.Dispose();
                    }
                }

            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves all underlyings into the SQLITE memory db.
        /// </summary>
        /// <param name="sqcon">The database connection to SQLITE memory db.</param>
        /// <returns>True if at least one underlying was saved in SQLITE.</returns>
        private bool SaveUnderlyings(SQLiteConnection sqcon)
        {
            // This stays false unless at least one underlying's own TrySave succeeds, which is
            // what the method ultimately returns.
            bool state = false;
            List<Underlying> ulys = null;
            if (sqcon == null)
            {
                return false;
            }

            try
            {
                string sql = @"
                    DELETE FROM underlyings;
                    ";

                // The delete has no strategy filter, so every row in the underlyings table goes,
                // not only this strategy's rows.
                SQLiteCommand command = new SQLiteCommand(sql, sqcon);
                try
                {
                    command.ExecuteNonQuery();
                }
                finally
                {
                    if (command is SQLiteCommand command1)
                    {
                        command1.Dispose();
                    }
                }

                if (this.UnderlyingList != null)
                {
                    // Iterating a copy keeps the loop independent of later changes to
                    // UnderlyingList during the save.
                    ulys = new List<Underlying>(this.UnderlyingList);
                }
                // When there is no list, the table has already been emptied and the method still
                // returns false.
                if (ulys == null)
                {
                    return false;
                }

                sql = @"
INSERT INTO underlyings
(
strategyid
, underlyingid
, number
) VALUES (
@strategyid
, @underlyingid
, @number
);";

                SQLiteCommand cmd1 = new SQLiteCommand(sql, sqcon);
                try
                {
                    int n = 0;
                    foreach (Security security in ulys)
                    {
                        // Entries that are not Underlying instances or are already disposed are
                        // skipped and get no number.
                        if (!(security is Underlying underlying) || underlying.IsDisposed)
                        {
                            continue;
                        }

                        // The single command is reused for every row, so the previous row's
                        // parameters must be removed before new ones are added.
                        cmd1.Parameters.Clear();

                        //strategyid
                        cmd1.Parameters.Add(new SQLiteParameter("strategyid")
                        {
                            DbType = DbType.String,
                            Value = this.recordKey.ToString()
                        });

                        //underlyingid
                        cmd1.Parameters.Add(new SQLiteParameter("underlyingid")
                        {
                            DbType = DbType.String,
                            Value = underlying.ID.ToString()
                        });

                        //number
                        cmd1.Parameters.Add(new SQLiteParameter("number")
                        {
                            DbType = DbType.Int32,
                            Value = n
                        });

                        int i2 = cmd1.ExecuteNonQuery();
                        // The counter only advances after a written row, so numbers stay
                        // consecutive from 0 even when entries are skipped.
                        n++;

                        // The row is inserted before the underlying saves itself, and a failed
                        // TrySave does not undo that row.
                        if (underlying.TrySave(sqcon))
                        {
                            state = true;
                        }
                    }
                }
                finally
                {
                    if (cmd1 is SQLiteCommand cmd11)
                    {
                        cmd11.Dispose();
                    }
                }

            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
                return false;
            }
            return state;
        }

        /// <summary>
        /// Multiplies a in place, where n must equal a.Length. The source and target rates are only
        /// passed on in UNDERLYING mode, and CUSTOM mode uses the configured current rate instead.
        /// </summary>
        private void ApplyExchangeRate(ref double[] a, double sourceMonetaryExchangeRate, double targetMonetaryExchangeRate, int n)
        {
            double factor;
            // A null, empty or wrongly sized array, or missing exchange settings, leaves the data
            // untouched.
            if ((a == null) || (a.Length < 1) || (a.Length != n) || (this.settings.ႠႥႭ == null))
            {
                return;
            }

            if (this.UserDefinedMainUnderlying == null)
            {
                return;
            }
            switch (this.settings.ႠႥႭ.ExchangeMode)
            {
                case StrategyMonetaryExchangeMode.OFF:
                    return;
                case StrategyMonetaryExchangeMode.UNDERLYING:
                    // UNDERLYING mode only acts when the configured underlying ID equals the
                    // user-defined main underlying's ID. Otherwise nothing changes.
                    if (this.settings.ႠႥႭ.UnderlyingID != this.UserDefinedMainUnderlying.ID)
                    {
                        return;
                    }
                    ႳႨ(ref a, sourceMonetaryExchangeRate, targetMonetaryExchangeRate, n);
                    return;
                case StrategyMonetaryExchangeMode.CUSTOM:
                default:
                    // Unrecognised modes fall through to CUSTOM handling. A rate of zero or less
                    // is ignored, so the values are never zeroed or sign-flipped.
                    factor = this.settings.ႠႥႭ.CurrentExchangeRate;
                    if (factor <= 0)
                    {
                        return;
                    }
                    // Without vector support, the break leaves the switch for the plain scalar
                    // loop at the end.
                    if (!Settings.UseVectors)
                    {
                        break;
                    }
                    Vector<double> v = new Vector<double>(factor);
                    int count = Vector<double>.Count;
                    int j = 0;
                    // The strict comparison leaves the final chunk to the scalar loop. For
                    // example, with n = 8 and a vector width of 4, one vector pass covers indexes
                    // 0–3, then 4 < 4 fails and indexes 4–7 are done one by one.
                    while (j < n - count)
                    {
                        Vector<double> result = new Vector<double>(a, j) * v;
                        result.CopyTo(a, j);
                        j += count;
                    }
                    // The remainder loop finishes any elements that the full-width vector steps
                    // did not cover.
                    while (j < n)
                    {
                        a[j] = a[j] * factor;
                        j++;
                    }
                    return;
            }
            // This is the scalar path, and it stops at a.Length, which the entry check guarantees
            // equals n.
            for (int i = 0; true; i++)
            {
                if (i >= a.Length)
                {
                    return;
                }
                a[i] = a[i] * factor;
            }
        }
    }
}
