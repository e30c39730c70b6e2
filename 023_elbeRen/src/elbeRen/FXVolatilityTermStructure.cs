/*
 * Holds one currency pair's volatility quotes in memory and moves them to and from a SQLite table.
 * Each quote is a VolatilityTerm with ATM, RR25 and BF25 bid/ask values, keyed by expiry in years.
 * GetInstance keeps one shared, database-loaded instance per pair in a static cache.
 * ReadDataFromDatabase and SaveDataToDatabase each open their own connection, ensure the table
 * exists, then read or replace that pair's rows. GetVolatilityTermByExpiry serves any expiry, and
 * ExpiryDaysMap converts between stored tenor labels and year keys in both directions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using elbeRen.FX;

namespace elbeRen
{
    public class FXVolatilityTermStructure
    {
        /// <summary>
        /// Pair identifier written to and matched against the dataSource column. While it is empty,
        /// reading and saving both return at once, which GetInstance relies on when it builds a
        /// placeholder instance before claiming the cache slot.
        /// </summary>
        private string _mDataSource = string.Empty;

        /// <summary>
        /// Private, so instances come only from GetInstance. Passing false leaves Data empty until
        /// ReadDataFromDatabase is called.
        /// </summary>
        private FXVolatilityTermStructure(string currencyPairIdentifier, bool readDataFromDatabase = true)
        {
            _mDataSource = currencyPairIdentifier;
            if (readDataFromDatabase)
            {
                ReadDataFromDatabase();
            }
        }

        /// <summary>
        /// Relative path, so the database file is found relative to the process's current working
        /// directory.
        /// </summary>
        private static readonly string SFileName = Path.Combine(@"brameDor.Pro", "Database.sqlite");
        /// <summary>
        /// Sorted by expiry in years, which lets the interpolation treat the first and last entries
        /// as the shortest and longest tenors. The field is readonly but its contents are not, so
        /// callers may add or replace terms before saving.
        /// </summary>
        public readonly SortedDictionary<double, VolatilityTerm> Data = new SortedDictionary<double, VolatilityTerm>();

        /// <summary>
        /// Replaces Data with this pair's rows. It is a no-op while the pair identifier is empty.
        /// </summary>
        public void ReadDataFromDatabase()
        {
            if (string.IsNullOrEmpty(_mDataSource))
                return;

            // Cleared first so a reload never mixes old and new terms.
            Data.Clear();

            using (var oConnection = new SQLiteConnection("Data Source=" + SFileName))
            {
                if(oConnection.State != ConnectionState.Open)
                    oConnection.Open();

                // Ensures a first read against a fresh file finds the table instead of failing.
                CreateTableIfNotExists(oConnection);

                using (var oCommand = new SQLiteCommand(
                           "SELECT * FROM FXVTSVols WHERE dataSource=@dataSource ORDER BY expiryStr DESC",
                           oConnection))
                {
                    oCommand.Parameters.Add(new SQLiteParameter("@dataSource", DbType.String) { Value =
                        _mDataSource });
                    using (var oReader = oCommand.ExecuteReader())
                    {
                        while (oReader.Read())
                        {
                            // Ordinals follow the column order of the CREATE TABLE statement: 0
                            // dataSource, 1 expiryStr, then ATM, RR25 and BF25 bid/ask in columns
                            // 2 to 7.
                            var expiryStr = oReader.GetString(1);
                            double expiryYears;

                            // Labels not in ExpiryDaysMap become 0 years and are skipped by the
                            // next check, so unknown tenors are silently ignored.
                            if (!ExpiryDaysMap.TryGetValue(expiryStr, out expiryYears))
                                expiryYears = 0;

                            if (expiryYears < double.Epsilon)
                                continue;

                            var term = new VolatilityTerm
                            {
                                ATM =
                                {
                                    Bid = oReader.GetDouble(2),
                                    Ask = oReader.GetDouble(3)
                                },
                                RR25 =
                                {
                                    Bid = oReader.GetDouble(4),
                                    Ask = oReader.GetDouble(5)
                                },
                                BF25 =
                                {
                                    Bid = oReader.GetDouble(6),
                                    Ask = oReader.GetDouble(7)
                                }
                            };

                            // Add throws on a repeated key. The unique index and the distinct map
                            // values give one row per label per pair.
                            Data.Add(expiryYears, term);
                        }

                        oReader.Close();
                    }
                }

                oConnection.Close();
            }
        }

        /// <summary>
        /// Writes all of Data back as the pair's only rows, replacing whatever was stored. An empty
        /// pair or empty Data leaves the database untouched.
        /// </summary>
        public void SaveDataToDatabase()
        {
            if (string.IsNullOrEmpty(_mDataSource))
                return;

            if (Data == null || Data.Count < 1)
                return;

            using (var oConnection = new SQLiteConnection("Data Source=" + SFileName))
            {
                if(oConnection.State != ConnectionState.Open)
                    oConnection.Open();

                CreateTableIfNotExists(oConnection);

                // The delete and the inserts share one transaction, so a failure rolls back to the
                // previous rows rather than leaving the pair half written. The exception is
                // swallowed, so the caller gets no sign of it.
                using (var oTransaction = oConnection.BeginTransaction())
                {
                    try
                    {
                        using (var oCommand = new SQLiteCommand(
                                   "DELETE FROM FXVTSVols WHERE dataSource=@dataSource",
                                   oConnection))
                        {
                            oCommand.Parameters.Add(new SQLiteParameter("@dataSource", DbType.String) { Value =
                                _mDataSource });
                            oCommand.ExecuteNonQuery();
                        }

                        using (var oCommand = new SQLiteCommand(
                                   "INSERT INTO FXVTSVols (dataSource, expiryStr, ATMBid, ATMAsk, RR25Bid, RR25Ask, BF25Bid, BF25Ask) VALUES (@dataSource, @expiryStr, @ATMBid, @ATMAsk, @RR25Bid, @RR25Ask, @BF25Bid, @BF25Ask)",
                                   oConnection))
                        {
                            // One prepared command is reused for every row; only the parameter
                            // values change per term.
                            oCommand.Parameters.Add(new SQLiteParameter("@dataSource", DbType.String) { Value =
                                _mDataSource });

                            var expiryStr = new SQLiteParameter("@expiryStr", DbType.String);
                            var atmBid = new SQLiteParameter("@ATMBid", DbType.Double);
                            var atmAsk = new SQLiteParameter("@ATMAsk", DbType.Double);
                            var rr25Bid = new SQLiteParameter("@RR25Bid", DbType.Double);
                            var rr25Ask = new SQLiteParameter("@RR25Ask", DbType.Double);
                            var bf25Bid = new SQLiteParameter("@BF25Bid", DbType.Double);
                            var bf25Ask = new SQLiteParameter("@BF25Ask", DbType.Double);

                            oCommand.Parameters.Add(expiryStr);
                            oCommand.Parameters.Add(atmBid);
                            oCommand.Parameters.Add(atmAsk);
                            oCommand.Parameters.Add(rr25Bid);
                            oCommand.Parameters.Add(rr25Ask);
                            oCommand.Parameters.Add(bf25Bid);
                            oCommand.Parameters.Add(bf25Ask);

                            oCommand.Prepare();

                            foreach (var kvp in Data)
                            {
                                // Reverse lookup by linear scan: a key is saved only if it equals
                                // a map value within double.Epsilon. For example, 0.25 maps back
                                // to "3M", while a key such as 0.3 has no label and is dropped
                                // from the table.
                                string expiryRow = ExpiryDaysMap.Where(x => Math.Abs(x.Value - kvp.Key) < double.Epsilon)
                                    .Select(x => x.Key).FirstOrDefault();
                                if (!string.IsNullOrEmpty(expiryRow))
                                {
                                    expiryStr.Value = expiryRow;
                                    atmBid.Value = kvp.Value.ATM.Bid;
                                    atmAsk.Value = kvp.Value.ATM.Ask;
                                    rr25Bid.Value = kvp.Value.RR25.Bid;
                                    rr25Ask.Value = kvp.Value.RR25.Ask;
                                    bf25Bid.Value = kvp.Value.BF25.Bid;
                                    bf25Ask.Value = kvp.Value.BF25.Ask;

                                    oCommand.ExecuteNonQuery();
                                }
                            }
                        }

                        oTransaction.Commit();
                    }
                    catch
                    {
                        oTransaction.Rollback();
                    }
                }

                // VACUUM runs after the transaction has ended, since SQLite refuses it inside one.
                // Any failure is ignored because the data is already committed.
                try
                {
                    using (var oCommand = new SQLiteCommand(
                               "VACUUM",
                               oConnection))
                    {
                        oCommand.ExecuteNonQuery();
                    }
                }
                catch
                {
                }

                oConnection.Close();
            }
        }

        /// <summary>
        /// Does nothing unless the connection is already open. Creation errors are rolled back and
        /// swallowed, so a later query on a missing table is where the failure shows.
        /// </summary>
        private static void CreateTableIfNotExists(SQLiteConnection oConnection)
        {
            if (oConnection == null || oConnection.State != ConnectionState.Open)
                return;

            using (var oTransaction = oConnection.BeginTransaction())
            {
                try
                {
                    var commands = new List<string>
                    {
                        "CREATE TABLE IF NOT EXISTS FXVTSVols (dataSource TEXT, expiryStr TEXT, ATMBid REAL, ATMAsk REAL, RR25Bid REAL, RR25Ask REAL, BF25Bid REAL, BF25Ask REAL)"
                    };

                    // The unique index on (dataSource, expiryStr) keeps at most one row per pair
                    // and tenor label.
                    var createIndex = "CREATE UNIQUE INDEX IF NOT EXISTS FXVTSVolsIndex ";
                    createIndex = createIndex + "ON FXVTSVols ";
                    createIndex = createIndex + "(dataSource, ";
                    createIndex = createIndex + "expiryStr)";
                    commands.Add(createIndex);

                    foreach (var commandText in commands)
                    {
                        using (var oCommand = new SQLiteCommand(commandText, oConnection))
                        {
                            oCommand.ExecuteNonQuery();
                        }
                    }

                    oTransaction.Commit();
                }
                catch
                {
                    oTransaction.Rollback();
                }
            }
        }

        /// <summary>
        /// Returns null when there is no data or any step throws. Otherwise it returns a stored
        /// term at either end of the range, or a new blended term strictly between two stored
        /// expiries.
        /// </summary>
        public VolatilityTerm GetVolatilityTermByExpiry(double timeToExpiryInYears)
        {
            VolatilityTerm ret;
            try
            {
                if (Data == null || Data.Count < 1)
                {
                    ret = null;
                }
                else if (timeToExpiryInYears <= Data.Keys.Min())
                {
                    // At or before the first stored expiry the shortest quote is returned as is, and at
                    // or after the last the longest quote is. The stored term object itself is
                    // returned, not a copy, so a caller that changes it changes this cache.
                    ret = Data.FirstOrDefault().Value;
                }
                else if (timeToExpiryInYears >= Data.Keys.Max())
                {
                    ret = Data.LastOrDefault().Value;
                }
                else
                {
                    // Because the target lies strictly between the smallest and largest keys, both
                    // neighbours exist here. The null check only guards against the default pair
                    // that LastOrDefault or FirstOrDefault yields when nothing matches.
                    var nearestUnder = Data.LastOrDefault(x => x.Key < timeToExpiryInYears);
                    var nearestAbove = Data.FirstOrDefault(x => x.Key >= timeToExpiryInYears);
                    if (nearestUnder.Value == null || nearestAbove.Value == null)
                    {
                        ret = null;
                    }
                    else
                    {
                        // Weighting the lower expiry this way makes the total variance linear
                        // between both stored expiries, so each stored quote is reproduced.
                        var expiry = nearestUnder.Key * (nearestAbove.Key - timeToExpiryInYears) / (nearestAbove.Key - nearestUnder.Key);

                        // Example: stored 0.25 and 0.5 with t = 0.375 gives expiry = 0.25 * 0.125
                        // / 0.25 = 0.125. ATM quotes of 10 and 12 then give sqrt((0.01*0.125 +
                        // 0.0144*0.25)/0.375), about 11.37.
                        ret = new VolatilityTerm
                        {
                            ATM =
                            {
                                Ask = getLinearInterpolationVol(timeToExpiryInYears, expiry, nearestUnder.Value.ATM.Ask, nearestAbove.Value.ATM.Ask),
                                Bid = getLinearInterpolationVol(timeToExpiryInYears,expiry, nearestUnder.Value.ATM.Bid, nearestAbove.Value.ATM.Bid)
                            },
                            RR25 =
                            {
                                Ask = getLinearInterpolationVol(timeToExpiryInYears, expiry, nearestUnder.Value.RR25.Ask, nearestAbove.Value.RR25.Ask),
                                Bid = getLinearInterpolationVol(timeToExpiryInYears, expiry, nearestUnder.Value.RR25.Bid, nearestAbove.Value.RR25.Bid)
                            },
                            BF25 =
                            {
                                Ask = getLinearInterpolationVol(timeToExpiryInYears, expiry, nearestUnder.Value.BF25.Ask, nearestAbove.Value.BF25.Ask),
                                Bid = getLinearInterpolationVol(timeToExpiryInYears, expiry, nearestUnder.Value.BF25.Bid, nearestAbove.Value.BF25.Bid)
                            }

                        };
                    }
                }

            }
            catch
            {
                // Any exception, including from the LINQ scans over Data, is turned into a null
                // result rather than propagated.
                ret = null;
            }

            return ret;
        }

        /// <summary>
        /// Quotes are percentages, scaled by 0.01 and back by 100. t must be non-zero or the
        /// division fails.
        /// </summary>
        private static double getLinearInterpolationVol(double t, double s, double vS, double vT)
        {
            var volS = vS * 0.01;
            var volT = vT * 0.01;

            // Variance-in-time blend: s*volS^2 + (t-s)*volT^2 = t*vol^2, with s the lower expiry
            // weighted by the caller. Example: s=0.25 at 10 and t=0.5 with the upper quote 12 gives
            // sqrt((0.01*0.25 + 0.0144*0.25)/0.5) = about 11.05.
            var ret = 100 * Math.Sqrt((volS * volS * s + volT * volT * (t - s)) / t);

            // The square root is never negative, so the sign is restored separately for quotes
            // such as risk reversals that can be below zero.
            double signS = Math.Sign(vS);
            double signT = Math.Sign(vT);

            // Both quotes share a sign: the blend takes it, so -0.5 and -0.8 give a negative
            // result.
            if (signS * signT > double.Epsilon)
                return ret * signS;

            // Signs differ, or one quote is zero: the result takes the sign of whichever quote
            // lies closer to the positive blended magnitude. With a zero quote that sign is 0, so
            // the result can become 0.
            var distanceS = Math.Abs(ret - vS);
            var distanceT = Math.Abs(ret - vT);

            return distanceS < distanceT ? ret * signS : ret * signT;
        }

        /// <summary>
        /// Tenor labels mapped to year fractions: day and week tenors use days/365, month tenors
        /// months/12. Reading uses it label to years, saving searches it years to label, so its
        /// values must stay distinct.
        /// </summary>
        public static readonly Dictionary<string, double> ExpiryDaysMap = new Dictionary<string, double>
        {
            { "1d", 1d/365},
            { "1W", 7d/365},
            { "2W", 14d/365},
            { "3W", 21d/365},
            { "1M", 1d/12},
            { "2M", 2d/12},
            { "3M", 3d/12},
            { "4M", 4d/12},
            { "6M", 6d/12},
            { "9M", 9d/12},
            { "1Y", 1},
            { "18M", 18d/12},
            { "2Y", 2},
            { "3Y", 3},
            { "4Y", 4},
            { "5Y", 5},
            { "7Y", 7},
            { "10Y", 10}
        };

        /// <summary>
        /// Cache of database-loaded instances, one per pair identifier, shared by all callers until
        /// ClearCachedInstances.
        /// </summary>
        private static readonly ConcurrentDictionary<string, FXVolatilityTermStructure> _volatilityTermStructureRepo = new ConcurrentDictionary<string, FXVolatilityTermStructure>();

        /// <summary>
        /// Returns null for an empty identifier. With readDataFromDatabase false it returns a
        /// fresh, uncached, empty instance each call.
        /// </summary>
        public static FXVolatilityTermStructure GetInstance(string currencyPairIdentifier, bool readDataFromDatabase = true)
        {
            if (string.IsNullOrEmpty(currencyPairIdentifier))
                return null;
            
            if (!readDataFromDatabase)
            {
                return new FXVolatilityTermStructure(currencyPairIdentifier, false);
            }
            
            var newItem = new FXVolatilityTermStructure(string.Empty, false);
            FXVolatilityTermStructure item;
            // The placeholder is locked before it enters the dictionary, so no other caller can
            // lock it before loading has finished.
            lock (newItem)
            {
                // The update function returns the existing value, so a pair already cached keeps
                // its instance and this placeholder is discarded.
                item = _volatilityTermStructureRepo.AddOrUpdate(currencyPairIdentifier,newItem, (a, b) => b);
                if (item == newItem)
                {
                    // Only the instance returned by the dictionary is given its pair and loaded. Other
                    // callers receive it once the load has finished.
                    newItem._mDataSource = currencyPairIdentifier;
                    newItem.ReadDataFromDatabase();
                }
            }
            // Empty lock used only to wait until the thread that inserted this instance has
            // finished loading it.
            lock (item) { }
            return item;
        }

        /// <summary>
        /// Instances already handed out stay usable. The next GetInstance for each pair builds and
        /// loads a new one from the database.
        /// </summary>
        public static void ClearCachedInstances()
        {
            _volatilityTermStructureRepo.Clear();
        }
    }
}
