/*
 * Keeps one cached set of volatility nodes per currency pair, each node holding ATM, RR25 and BF25
 * bid/ask quotes keyed by a numeric time to expiry, and reads and writes them in a SQLite file.
 * The factory gives every caller of a pair one shared instance, loaded from disk once. A load
 * reads the pair's rows, turns each expiry code into a time through ExpiryDaysMap and fills the
 * sorted node map. A save deletes the pair's rows and writes the map back, turning times into
 * codes again. InterpolateTerm answers a request for any time from the loaded nodes. Both load and
 * save run WriteTransaction on the open connection before touching rows.
 */
using elbeRen;

namespace OptionPricing
{
    using elbeRen.FX;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Linq;

    /// <summary>
    /// Caché de la estructura temporal de volatilidad (ATM, RR25, BF25) por par de divisas.
    /// </summary>
    internal sealed class VolatilitySurface
    {
        /// <summary>
        /// Path of the SQLite database shared by every instance, set once in the static
        /// constructor.
        /// </summary>
        readonly static string fileName;
        /// <summary>
        /// Cache of shared instances keyed by currency pair; VolatilitySurfaceFlush empties it, and
        /// instances already handed out keep their data.
        /// </summary>
        readonly static ConcurrentDictionary<string, VolatilitySurface> fxOptionContainer;
        /// <summary>
        /// Nodes keyed by the time ExpiryDaysMap gives for each expiry code, kept in ascending
        /// order, so the first entry is the shortest expiry and the last the longest. The field is
        /// readonly but its contents change on every load.
        /// </summary>
        public readonly SortedDictionary<double, VolatilityTerm> VolatilityTerms = new SortedDictionary<double, VolatilityTerm>();

        string c_currencyPair = string.Empty;

        /// <summary>
        /// Cadena de caracteres que contiene la clave identificativa del par de divisas a quien corresponden todos los cálculos y operaciones de este objeto.
        /// </summary>
        internal string Name { get => c_currencyPair; set => c_currencyPair = value; }

        /// <summary>
        /// With _INITIALIZE_OBJECT false the instance starts with no nodes, which the factory uses
        /// for its placeholders and for uncached objects.
        /// </summary>
        VolatilitySurface(string _PAIR, bool _INITIALIZE_OBJECT = true)
        {
            Name = _PAIR;
            if (_INITIALIZE_OBJECT) LoadVolatilityTerms();
        }

        static VolatilitySurface()
        {
            fileName = string.Empty;
            fxOptionContainer = new ConcurrentDictionary<string, VolatilitySurface>();
            // The database file is SYNTH.dat, inside the folder that GetAppDataPath returns.
            fileName = System.IO.Path.Combine(elbeRen.FX.Binary.FXOptionCalcBinaryCallWindow.GetAppDataPath(544, 609), "SYNTH.dat");
        }

        /// <summary>
        /// Obtiene una referencia compartida a un objeto de caché (desde disco) de tipo VolatilitySurface.
        /// </summary>
        /// <param name="_PAIR">Par de divisas. Si está vacío, se devuelve null.</param>
        /// <param name="_INITIALIZE_MARKET_OBJECT">Si es falso, se devuelve un objeto nuevo sin leer datos y sin pasar por la caché.</param>
        /// <returns></returns>
        public static VolatilitySurface VolatilitySurfaceFactory(string _PAIR, bool _INITIALIZE_MARKET_OBJECT = true)
        {
            // A null or empty pair gives null rather than an instance.
            if (string.IsNullOrEmpty(_PAIR)) return null;
            // This path bypasses the cache: each call returns a new instance with no nodes, and
            // saving it does not update the cached instance for the same pair.
            if (!_INITIALIZE_MARKET_OBJECT) return new VolatilitySurface(_PAIR, _INITIALIZE_OBJECT: false);
            VolatilitySurface _FX_OPTION_VOLATILITY_TERM = new VolatilitySurface(string.Empty, _INITIALIZE_OBJECT: false);
            VolatilitySurface _RESULT;
            // The lock is taken before the placeholder is offered to the dictionary, so the
            // placeholder is already held when any other thread can receive it.
            lock (_FX_OPTION_VOLATILITY_TERM)
            {
                // AddOrUpdate inserts the placeholder only if the pair is absent; otherwise the
                // update delegate returns the existing entry unchanged and the placeholder is
                // discarded.
                _RESULT = fxOptionContainer.AddOrUpdate(_PAIR,
                    _FX_OPTION_VOLATILITY_TERM,
                    (string _PAIR_EXISTING, VolatilitySurface _OLD_VALUE) => { return _OLD_VALUE; });
                // Only the caller whose placeholder was inserted names and loads it. Other callers get
                // the stored instance once that load has finished.
                if (ReferenceEquals(_RESULT, _FX_OPTION_VOLATILITY_TERM))
                {
                    _FX_OPTION_VOLATILITY_TERM.Name = _PAIR;
                    _FX_OPTION_VOLATILITY_TERM.LoadVolatilityTerms();
                }
            }
            // Taking and at once releasing the result's lock is a wait: it blocks until the
            // loading thread leaves its lock block. If that load throws, the exception reaches the
            // loading caller, and the entry stays cached under its name with whatever nodes it
            // read.
            lock (_RESULT) { }
            return _RESULT;
        }

        /// <summary>
        /// Vacía la cache de las instancias
        /// </summary>
        public static void VolatilitySurfaceFlush() { fxOptionContainer.Clear(); }

        /// <summary>
        /// Lee de disco los datos de volatilidad del par de divisas de este objeto.
        /// </summary>
        public void LoadVolatilityTerms()
        {
            // An unnamed instance returns before the clear, so its node map stays as it was.
            if (string.IsNullOrEmpty(Name)) return;
            // Clearing first makes a reload replace the nodes rather than merge with them.
            VolatilityTerms.Clear();
            using (System.Data.SQLite.SQLiteConnection _SQLITE_CONN = new System.Data.SQLite.SQLiteConnection(connectionString: $"Data Source={fileName}; mode=ReadOnly;"))
            {
                _SQLITE_CONN.Open();
                WriteTransaction(_SQLITE_CONN);
                // All pairs share one table and are told apart by the currencypair column. The
                // descending order does not affect the result, since the sorted map reorders the
                // keys by time.
                using (System.Data.SQLite.SQLiteCommand _SQL_COMMAND = new System.Data.SQLite.SQLiteCommand($"SELECT use_days_to_0d,bidatm,atm,bidrr,rr,bidbf,bf from tEURUSD WHERE currencypair=@cp order by use_days_to_0d desc", _SQLITE_CONN))
                {
                    _SQL_COMMAND.Parameters.Add(new SQLiteParameter("@cp", System.Data.DbType.String) { Value = Name });
                    using (var _READ = _SQL_COMMAND.ExecuteReader())
                    {
                        while (_READ.Read())
                        {
                            double _TIME_TO = 0;
                            // Rows whose expiry code is not in ExpiryDaysMap are skipped. The cast
                            // throws if the column holds something other than text.
                            if (FXVolatilityTermStructure.ExpiryDaysMap.TryGetValue((string)_READ[0], out _TIME_TO))
                            {
                                // A time of zero or less is dropped, so every stored key is
                                // positive.
                                if (_TIME_TO < double.Epsilon)
                                    continue;
                                else
                                {
                                    var _NODE = new VolatilityTerm();
                                    // Each quote pair is read as the bid column into Bid and the
                                    // unprefixed column into Ask.
                                    _NODE.ATM.Bid = _READ.GetDouble(1);
                                    _NODE.ATM.Ask = _READ.GetDouble(2);
                                    _NODE.RR25.Bid = _READ.GetDouble(3);
                                    _NODE.RR25.Ask = _READ.GetDouble(4);
                                    _NODE.BF25.Bid = _READ.GetDouble(5);
                                    _NODE.BF25.Ask = _READ.GetDouble(6);
                                    // Add throws if two codes map to the same time, and the nodes
                                    // read before that row remain in the map.
                                    VolatilityTerms.Add(_TIME_TO, _NODE);
                                }
                            }
                            else
                                _TIME_TO = 0;
                        }
                        _READ.Close();
                    }
                }
                _SQLITE_CONN.Close();
            }
            return;
        }

        /// <summary>
        /// Guarda en disco los datos de volatilidad de los vencimientos del par de divisas de este objeto.
        /// </summary>
        public void SaveVolatilityTerms()
        {
            // With no name or no nodes nothing is written, so the pair's existing rows are not
            // deleted.
            if (string.IsNullOrEmpty(Name)) return;
            if (VolatilityTerms == null) return;
            if (VolatilityTerms.Count < 1) return;
            // A save is a full replacement: every row of the pair is deleted, then one row is
            // inserted per node, all inside one transaction.
            const string _QUERY_SELECT = "DELETE FROM tEURUSD WHERE currencypair=@cp";
            const string _QUERY_INSERT = "INSERT INTO tEURUSD(bidatm,atm,bidrr,rr,bidbf,bf,currencypair,use_days_to_0d) VALUES (@bidatm,@atm,@bidrr,@rr,@bidbf,@bf,@cp,@ed)";
            using (SQLiteConnection _SQLITE_CONN = new System.Data.SQLite.SQLiteConnection(connectionString: $"Data Source={fileName}; mode=ReadWrite;"))
            {
                _SQLITE_CONN.Open();
                WriteTransaction(conn: _SQLITE_CONN);
                // Serializable isolation keeps the delete and the inserts one unit in the file.
                using (SQLiteTransaction _SQL_TRANSACTION = _SQLITE_CONN.BeginTransaction(System.Data.IsolationLevel.Serializable))
                {
                    try
                    {
                        using (System.Data.SQLite.SQLiteCommand _SQL_COMMAND = new System.Data.SQLite.SQLiteCommand(_QUERY_SELECT, _SQLITE_CONN))
                        {
                            _SQL_COMMAND.Parameters.Add(new SQLiteParameter("@cp", System.Data.DbType.String) { Value = Name });
                            _SQL_COMMAND.ExecuteNonQuery();
                        }

                        using (System.Data.SQLite.SQLiteCommand _SQL_COMMAND = new System.Data.SQLite.SQLiteCommand(_QUERY_INSERT, _SQLITE_CONN))
                        {
                            // The parameters are created and prepared once, and only their values
                            // change for each node in the loop.
                            SQLiteParameter _SQLITE_PARAM_EXPIRY_DATE_CODE = new System.Data.SQLite.SQLiteParameter("@ed", System.Data.DbType.String),
                                _SQLITE_PARAM_BIDATM = new System.Data.SQLite.SQLiteParameter("@bidatm", System.Data.DbType.Double),
                                _SQLITE_PARAM_ATM = new System.Data.SQLite.SQLiteParameter("@atm", System.Data.DbType.Double),
                                _SQLITE_PARAM_RR25 = new System.Data.SQLite.SQLiteParameter("@rr", System.Data.DbType.Double),
                                _SQLITE_PARAM_BIDRR = new System.Data.SQLite.SQLiteParameter("@bidrr", System.Data.DbType.Double),
                                _SQLITE_PARAM_BF25 = new System.Data.SQLite.SQLiteParameter("@bf", System.Data.DbType.Double),
                                _SQLITE_PARAM_BIDBF = new System.Data.SQLite.SQLiteParameter("@bidbf", System.Data.DbType.Double);
                            _SQL_COMMAND.Parameters.Add(new SQLiteParameter("@cp", System.Data.DbType.String) { Value = Name });
                            _SQL_COMMAND.Parameters.Add(_SQLITE_PARAM_EXPIRY_DATE_CODE);
                            _SQL_COMMAND.Parameters.Add(_SQLITE_PARAM_ATM);
                            _SQL_COMMAND.Parameters.Add(_SQLITE_PARAM_BIDATM);
                            _SQL_COMMAND.Parameters.Add(_SQLITE_PARAM_BF25);
                            _SQL_COMMAND.Parameters.Add(_SQLITE_PARAM_BIDBF);
                            _SQL_COMMAND.Parameters.Add(_SQLITE_PARAM_RR25);
                            _SQL_COMMAND.Parameters.Add(_SQLITE_PARAM_BIDRR);
                            _SQL_COMMAND.Prepare();
                            foreach (var _NODE in VolatilityTerms)
                            {
                                // The time is turned back into its code by a reverse search of
                                // ExpiryDaysMap. If several codes map to the same time, the first
                                // in the map's enumeration order is used.
                                string _EXPIRY_DATE_CODE = FXVolatilityTermStructure.ExpiryDaysMap.Where(v => System.Math.Abs(value: v.Value - _NODE.Key) < double.Epsilon).Select(s => s.Key).FirstOrDefault();
                                // A node whose time matches no code is skipped, so it is lost on
                                // the next load.
                                if (string.IsNullOrEmpty(_EXPIRY_DATE_CODE)) continue;
                                _SQLITE_PARAM_EXPIRY_DATE_CODE.Value = _EXPIRY_DATE_CODE;
                                _SQLITE_PARAM_BIDATM.Value = _NODE.Value.ATM.Bid;
                                _SQLITE_PARAM_ATM.Value = _NODE.Value.ATM.Ask;
                                _SQLITE_PARAM_BIDRR.Value = _NODE.Value.RR25.Bid;
                                _SQLITE_PARAM_RR25.Value = _NODE.Value.RR25.Ask;
                                _SQLITE_PARAM_BIDBF.Value = _NODE.Value.BF25.Bid;
                                _SQLITE_PARAM_BF25.Value = _NODE.Value.BF25.Ask;
                                _SQL_COMMAND.ExecuteNonQuery();
                            }
                        }

                        _SQL_TRANSACTION.Commit();
                    }
                    catch
                    {
                        // On any failure the delete and the inserts are undone together, so the
                        // previous rows stay. The exception is swallowed, so the caller is not
                        // told.
                        _SQL_TRANSACTION.Rollback();
                    }
                }

                try
                {
                    // VACUUM runs after the transaction has been disposed, because SQLite refuses
                    // it inside an open transaction. Its failures are ignored.
                    using (System.Data.SQLite.SQLiteCommand _SQL_COMMAND = new System.Data.SQLite.SQLiteCommand(commandText: "VACUUM;", _SQLITE_CONN))
                    {
                        _SQL_COMMAND.ExecuteNonQuery();
                    }
                }
                catch { }

                _SQLITE_CONN.Close();
            }
        }

        /// <summary>
        /// Prepara la base de datos ejecutando sus sentencias dentro de una transacción sobre una conexión abierta.
        /// </summary>
        /// <param name="conn">Conexión abierta.</param>
        static void WriteTransaction(SQLiteConnection conn)
        {
            // Returns silently if there is no connection or it is not open.
            if (conn == null) return;
            if (conn.State != System.Data.ConnectionState.Open) return;
            // Every statement runs in one transaction, so they succeed or are undone together.
            using (SQLiteTransaction _SQL_TRANSACTION = conn.BeginTransaction())
            {
                try
                {
                    // The first statement is resolved in a single call; the second is built by
                    // joining four resolved fragments in this order.
                    List<string> _QUERIES = new List<string>() { elbeRen.FX.Binary.FXOptionCalcTouchCallWindow.ResolveString(2, null, 846431084) };
                    string _QUERY = OptionPricer3.ResolveCachedString(8, 22, 2065295729);
                    _QUERY = _QUERY + elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowDownOut.LookupString(13, 8, 1300167303, 10);
                    _QUERY = _QUERY + elbeRen.OptionCalcAbstractCall.DecodeString(856461927, 4, 7L);
                    _QUERY = _QUERY + OptionPricer2.ResolveSymbolName(typeof(OptionValuation.OptionResult), 2003575892, '¢', 7);
                    _QUERIES.Add(_QUERY);
                    foreach (string _QUERY_TEXT in _QUERIES)
                    {
                        using (System.Data.SQLite.SQLiteCommand _SQL_COMMAND = new System.Data.SQLite.SQLiteCommand(_QUERY_TEXT, conn))
                        {
                            _SQL_COMMAND.ExecuteNonQuery();
                        }
                    }
                    _SQL_TRANSACTION.Commit();
                }
                catch
                {
                    // A failure undoes all statements and is swallowed, so the calling load or
                    // save carries on as usual.
                    _SQL_TRANSACTION.Rollback();
                }
            }
        }

        /// <summary>
        /// Retorna la volatilidad correspondiente al vencimiento indicado por el parámetro, interpolada entre los nodos disponibles.
        /// </summary>
        /// <param name="_T">Tiempo hasta el vencimiento.</param>
        /// <returns></returns>
        public VolatilityTerm InterpolateTerm(double _T)
        {
            VolatilityTerm _VOLATILITY;
            try
            {
                // An instance with no nodes gives null, as does any exception below.
                if (VolatilityTerms == null) return null;
                if (VolatilityTerms.Count < 1) return null;

                // A time at or below the shortest expiry gets the shortest node itself, not an
                // extrapolation. The same stored instance is returned, so changes to it alter the
                // cache.
                if (_T <= VolatilityTerms.Keys.Min())
                {
                    _VOLATILITY = VolatilityTerms.FirstOrDefault().Value;
                }
                // Si el tiempo de vencimiento es superior al máximos disponible...
                else if (_T >= VolatilityTerms.Keys.Max())
                {
                    // For a time at or above the longest expiry, the last stored node is returned
                    // without extrapolation, again as the cached instance itself.
                    _VOLATILITY = VolatilityTerms.LastOrDefault().Value;
                }
                else
                {
                    // Ante is the last node strictly before _T and post the first node at or after
                    // it. For keys 30 and 90 and _T = 60 they are 30 and 90. A missing match gives
                    // a default pair with a null Value, which the next checks turn into null.
                    var _ANTE_NODE = VolatilityTerms.LastOrDefault(_KVP => _KVP.Key < _T);
                    var _POST_NODE = VolatilityTerms.FirstOrDefault(_KVP => _KVP.Key >= _T);


                    if (_ANTE_NODE.Value == null)
                        _VOLATILITY = null;
                    else
                    {
                        if (_POST_NODE.Value == null)
                            _VOLATILITY = null;
                        else
                        {
                            // Weighting the lower node time this way makes the total variance linear between both nodes.
                            var _T1 = _ANTE_NODE.Key * (_POST_NODE.Key - _T) / (_POST_NODE.Key - _ANTE_NODE.Key);
                            // For keys 30 and 90 and _T = 60, _T1 = 30·30/60 = 15. ATM values of
                            // 10 and 12 then give 100·√((0.01·15 + 0.0144·45)/60) ≈ 11.53. At _T =
                            // 30, _T1 is 30 and the lower value is returned; at _T = 90, _T1 is 0
                            // and the upper one is.
                            _VOLATILITY = new VolatilityTerm()
                            {
                                ATM =
                                {
                                    Ask = Interpolate(_T, _T1, _ANTE_NODE.Value.ATM.Ask, _POST_NODE.Value.ATM.Ask),
                                    Bid = Interpolate(_T, _T1, _ANTE_NODE.Value.ATM.Bid, _POST_NODE.Value.ATM.Bid),
                                },
                                BF25 =
                                {
                                    Ask = Interpolate(_T, _T1, _ANTE_NODE.Value.BF25.Ask, _POST_NODE.Value.BF25.Ask),
                                    Bid = Interpolate(_T, _T1, _ANTE_NODE.Value.BF25.Bid, _POST_NODE.Value.BF25.Bid)
                                },
                                RR25 =
                                {
                                    Ask = Interpolate(_T, _T1, _ANTE_NODE.Value.RR25.Ask, _POST_NODE.Value.RR25.Ask),
                                    Bid = Interpolate(_T, _T1, _ANTE_NODE.Value.RR25.Bid, _POST_NODE.Value.RR25.Bid),
                                }
                            };
                        }
                    }
                }
            }
            catch
            {
                // Any exception is turned into null, so a caller gets the same null for an empty
                // surface and for a failure.
                _VOLATILITY = null;
            }
            return _VOLATILITY;
        }

        /// <summary>
        /// Interpola la volatilidad en varianza total entre dos vencimientos y retorna la cifra interpolada con el signo que corresponda.
        /// </summary>
        /// <param name="x">Tiempo hasta el vencimiento buscado.</param>
        /// <param name="x1">Peso temporal del nodo anterior.</param>
        /// <param name="y1">Valor del nodo anterior, en porcentaje.</param>
        /// <param name="y2">Valor del nodo posterior, en porcentaje.</param>
        /// <returns></returns>
        static double Interpolate(double x, double x1, double y1, double y2)
        {
            // Quotes are in percent and are turned into fractions before squaring; the result is
            // scaled back by 100.
            var _V1 = y1 * 0.01;
            var _V2 = y2 * 0.01;
            // Squaring removes the sign of a negative quote such as a risk reversal, so the
            // magnitude is always non-negative and the sign is chosen below.
            var _RESULT = 100d * System.Math.Sqrt((_V1 * _V1 * x1 + _V2 * _V2 * (x - x1)) / x);

            double _SIGN1 = System.Math.Sign(y1);
            double _SIGN2 = System.Math.Sign(y2);
            // When both quotes are nonzero and share a sign, that sign is applied.
            if (_SIGN1 * _SIGN2 > double.Epsilon)
                return _RESULT * _SIGN1;

            // Otherwise the sign comes from whichever quote lies closer to the unsigned result.
            // For y1 = -0.5, y2 = 0.3 and a result of 0.4, the distances are 0.9 and 0.1, so the
            // result stays +0.4. A zero quote gives sign 0, so its side returns 0.
            if (System.Math.Abs(value: _RESULT - y1) < System.Math.Abs(value: _RESULT - y2))
                return _RESULT * _SIGN1;
            else
                return _RESULT * _SIGN2;
        }
    }
}
