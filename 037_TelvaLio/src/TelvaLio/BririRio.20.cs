/*
 * Resolves instruments by code, first from InstrumentCache and otherwise through a request built
 * by SendWithDefaults, and rebuilds the static symbolIndexes map from a MySQL table. It also
 * forwards ticks, market depth, order status and symbol selections to the handlers held in
 * uiResources and orderStatusHandler, and reads an install path from the local machine registry.
 * FindInstrument shares InstrumentCache and ActiveAccountNames across calls, so what a lookup
 * returns depends on earlier lookups for the same code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using zalneBex;
using DataFeed;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using static SymbolManagerConnector.Connection;

namespace TelvaLio
{
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// A non-null cached entry for e is returned at once; otherwise only the first miss for e
        /// sends a request, and any later call for an uncached e returns null without another
        /// request.
        /// </summary>
        internal InstrumentModel FindInstrument(string e)
        {
            InstrumentModel message;
            bool wasInBuffer = InstrumentCache.TryGetValue(e, out message);
            if (wasInBuffer && message != null)
            {
                return message;
            }
            // e is recorded before the request is sent, so a failed, empty or non-matching
            // response is not retried on later calls for the same code.
            bool flag = !ActiveAccountNames.Contains(e);
            if (flag)
            {
                ActiveAccountNames.Add(e);
                // Only the first key of OrderParameters is sent; with no keys FirstOrDefault gives
                // null and string.Format writes it as an empty string.
                string instrumentKey = OrderParameters.Keys.FirstOrDefault<string>();
                string getInstrumentUriPath = string.Format("/api/123/instruments?instrumentCodes={0}&instrumentKeys={1}", e, instrumentKey);
                string definition = SendWithDefaults(getInstrumentUriPath);
                bool flag2 = !string.IsNullOrEmpty(definition);
                if (flag2)
                {
                    try
                    {
                        InstrumentsResponseModel result2 = null;
                        // A JSON error is logged here and leaves result2 null, so the call falls
                        // through to the final return null.
                        try
                        {
                            result2 = JsonConvert.DeserializeObject<InstrumentsResponseModel>(definition);
                        }
                        catch (Exception jsonException)
                        {
                            result2 = null;
                            Logger.DFRalvezo.Error(jsonException);
                        }
                        bool flag3 = result2 != null;
                        if (flag3)
                        {
                            bool flag4 = result2.instrumentsCollection != null;
                            if (flag4)
                            {
                                bool flag5 = result2.instrumentsCollection.instruments != null;
                                if (flag5)
                                {
                                    // A missing collection, a null array or an empty array all
                                    // skip the loop and end at the final return null.
                                    bool flag6 = result2.instrumentsCollection.instruments.Length >= 1;
                                    if (flag6)
                                    {
                                        Array array = result2.instrumentsCollection.instruments;
                                        for (int i = 0; i < array.Length; i++)
                                        {
                                            object intFromBuffer = array.GetValue(i);
                                            bool flag7 = intFromBuffer is InstrumentModel;
                                            if (flag7)
                                            {
                                                // Each instrument in the response is cached under
                                                // its own id, including ones other than e, so later
                                                // lookups for those codes hit the cache;
                                                // KeepInstrument decides the value when the id is
                                                // already present.
                                                InstrumentCache.AddOrUpdate((intFromBuffer as InstrumentModel).id, (InstrumentModel)intFromBuffer, new Func<string, InstrumentModel, InstrumentModel>(DelegateCache.Instance.KeepInstrument));
                                                bool flag8 = (intFromBuffer as InstrumentModel).id == e;
                                                if (flag8)
                                                {
                                                    // Returning here stops the loop, so instruments
                                                    // after the match are not cached.
                                                    return (intFromBuffer as InstrumentModel);
                                                }
                                            }
                                        }
                                        // Reached when the response held instruments but none had
                                        // an id equal to e.
                                        return null;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception argumentException)
                    {
                        // Failures while caching the response are logged and reported as null.
                        Logger.DFRalvezo.Error(argumentException);
                        return null;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// symbolIndexes is cleared and reloaded only when the connection is an open
        /// MySqlConnection; otherwise its current entries stay as they are.
        /// </summary>
        private static void LoadSymbolCounts()
        {
            IDbConnection mySqlConnection = OrderEntry.DataBlobAttribute.OpenConnection(default(ForcedDBPermissions), "mySQLConnectionString", 0L, 246, 219) as IDbConnection;
            try
            {
                bool flag = mySqlConnection is MySqlConnection && (mySqlConnection as MySqlConnection).State == ConnectionState.Open;
                if (flag)
                {
                    bool flag2 = symbolIndexes.Count > 0;
                    if (flag2)
                    {
                        symbolIndexes.Clear();
                    }
                    IDbCommand command = new MySqlCommand("select `instrument_id` , `window_index` from trading.instruments_to_window", mySqlConnection as MySqlConnection);
                    try
                    {
                        IDataReader reader = (command as MySqlCommand).ExecuteReader();
                        try
                        {
                            while ((reader as MySqlDataReader).Read())
                            {
                                if (reader.IsDBNull(0) || reader.IsDBNull(1))
                                {
                                    continue;
                                }
                                string instrumentId = reader.GetString(0);
                                int value = reader.GetInt32(1);
                                // Rows with an empty id or an index below 1 are skipped, so a
                                // window_index of 0 is never stored.
                                if (!string.IsNullOrEmpty(instrumentId) && value >= 1)
                                {
                                    // A repeated instrument_id makes Add throw; the outer catch
                                    // logs it and the map keeps only the rows read before it.
                                    symbolIndexes.Add(instrumentId, value);
                                }
                            }
                            reader.Close();
                        }
                        finally
                        {
                            IDataReader dataReader = reader;
                            if (dataReader != null)
                            {
                                (dataReader as MySqlDataReader).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        IDbCommand dbCommand = command;
                        if (dbCommand != null)
                        {
                            (dbCommand as MySqlCommand).Dispose();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.DFRalvezo.Error(exception);
            }
            finally
            {
                // The connection is closed and disposed whether or not it was open or the query
                // failed.
                MySqlConnection mySqlConnection2 = mySqlConnection as MySqlConnection;
                if (mySqlConnection2 != null)
                {
                    mySqlConnection2.Close();
                    (mySqlConnection2 as MySqlConnection).Dispose();
                }
            }
        }
        /// <summary>
        /// Ticks reach QuoteHandler only while IsStreaming.Value is true. Copying the handler to a
        /// local before the null check means it cannot become null between the check and the call.
        /// Handler exceptions are logged, not passed to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void OnNewQuote2(Tick e)
        {
            try
            {
                bool flag = IsStreaming.Value;
                if (flag)
                {
                    bool flag2 = e != null;
                    if (flag2)
                    {
                        NewQuoteHandler handler = uiResources.QuoteHandler;
                        if (handler != null)
                        {
                            handler(e);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.DFRalvezo.Error(exception);
            }
        }
        /// <summary>
        /// Uses the same streaming gate as OnNewQuote2 but has no try/catch, so an exception thrown
        /// by the handler propagates to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void OnMarketDepth(MarketDepth e)
        {
            bool flag = IsStreaming.Value && e != null;
            if (flag)
            {
                UpdateMarketDepthHandler handler = uiResources.MarketDepthHandler;
                if (handler != null)
                {
                    handler(e);
                }
            }
        }
        /// <summary>
        /// Order status is forwarded whether or not streaming is on, with this instance as the
        /// sender argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void OnOrderStatus(SingleRealMarketOrder e)
        {
            bool flag = e != null;
            if (flag)
            {
                OrderStatusNotificationHandler handler = orderStatusHandler;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }
        /// <summary>
        /// No streaming gate and no null check on e: a null selection is passed to the handler as
        /// is.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal void OnSymbolSelected(SymbolSelection e)
        {
            PortfolioChangedDelegate handler = uiResources.PortfolioChangedHandler;
            if (handler != null)
            {
                handler(e);
            }
        }
        /// <summary>
        /// The key under the 6_PROD name is tried first and the 12_PROD name only when that gives
        /// null. Path is read only when the opened key has a subkey named "Client.exe"; every other
        /// case, including an exception, yields an empty string.
        /// </summary>
        private static string FindInstallPath()
        {
            string environment = string.Empty;
            Stack<Microsoft.Win32.RegistryKey> registryKeyCache = new Stack<Microsoft.Win32.RegistryKey>();
            try
            {
                object reg = OpenRegistrySubKey(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\RalvezoSticks 6_PROD", ref registryKeyCache);
                bool flag = reg == null;
                if (flag)
                {
                    reg = OpenRegistrySubKey(Microsoft.Win32.Registry.LocalMachine, "SOFTWARE\\RalvezoSticks 12_PROD", ref registryKeyCache);
                }
                bool flag2 = reg is Microsoft.Win32.RegistryKey;
                if (flag2)
                {
                    string[] subKeyNames = (reg as Microsoft.Win32.RegistryKey).GetSubKeyNames();
                    bool flag3 = subKeyNames != null;
                    if (flag3)
                    {
                        bool flag4 = subKeyNames.Length >= 1;
                        if (flag4)
                        {
                            bool flag5 = subKeyNames.Contains("Client.exe");
                            if (flag5)
                            {
                                // The as cast gives null when Path is missing or not a string, so
                                // the method can return null as well as an empty string.
                                environment = (reg as Microsoft.Win32.RegistryKey).GetValue("Path") as string;
                            }
                        }
                    }
                    else
                    {
                        environment = string.Empty;
                    }
                }
                else
                {
                    environment = string.Empty;
                }
            }
            catch (Exception exception)
            {
                Logger.DFRalvezo.Error(exception);
                environment = string.Empty;
            }
            finally
            {
                // Keys left on the stack passed to OpenRegistrySubKey are popped and disposed here
                // on every path, including after an exception.
                while (registryKeyCache.Count > 0)
                {
                    object reg2 = registryKeyCache.Pop();
                    bool flag6 = reg2 != null;
                    if (flag6)
                    {
                        (reg2 as Microsoft.Win32.RegistryKey).Dispose();
                    }
                }
                registryKeyCache.Clear();
            }
            return environment;
        }
    }
}
