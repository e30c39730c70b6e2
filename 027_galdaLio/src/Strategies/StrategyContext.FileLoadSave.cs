/*
 * Saves a strategy context to a file or a byte list and loads one back, always going through a
 * temporary file on disk. The loaders check their input, read the file with LoadStrategy, set
 * cachedKey to the path that was read and register the context with AlertDispatcher. SaveToFile
 * times and wraps SaveToFileCore, which waits on activeRequests, writes a snapshot to a temporary
 * file, optionally restores it to check it, then copies the bytes to the target. SaveToStream
 * reuses SaveToFile with a temporary path and then puts the previous cachedKey and name back.
 */
using calneVo;
using zalneBex;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Serialization to/from file or memory stream

        /// <summary>
        /// Returns null, after logging, if the file is missing or LoadStrategy yields nothing; on
        /// success the path becomes cachedKey and the context is registered for alerts before it is
        /// returned.
        /// </summary>
        public static StrategyContext LoadFromFile(string fileName)
        {
            if ( !File.Exists(fileName) )
            {
                Logger.Iceberg.WarnFormat("Cannot deserialize signals file from file: {0}", fileName);
                return null;
            }

            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Any failure detail comes back through ex rather than as a thrown exception, so it is
            // logged here only when the candidate is null.
            IDisposable strategyCandidate = LoadStrategy(fileName, false, out Exception ex, true);
            if ( strategyCandidate == null )
            {
                if ( ex != null )
                {
                    Logger.Iceberg.Error(ex);
                }

                Logger.Iceberg.Error("Strategy cannot be deserialized");
                return null;
            }

            (strategyCandidate as StrategyContext).cachedKey = fileName;
            AlertDispatcher.RegisterContext(strategyCandidate as StrategyContext);

            sw.Stop();
            Logger.Iceberg.DebugFormat("Strategy opened at {0} ms, file: {1}", (sw.ElapsedMilliseconds).ToString(), fileName);

            return strategyCandidate as StrategyContext;
        }

        /// <summary>
        /// Null and empty input both give a count below 1 and return null, so no temporary file is
        /// created for them.
        /// </summary>
        public static StrategyContext LoadFromStream(List<Byte> data)
        {
            StrategyContext result = null;

            if ( (data?.Count ?? 0) < 1 )
            {
                Logger.Iceberg.WarnFormat("Empty data sequence passed");
                return null;
            }

            string tempFile = string.Empty;
            try
            {
                tempFile = Path.GetTempFileName();
                File.WriteAllBytes(tempFile, data.ToArray());

                // The bytes are loaded through LoadFromFile, so they get the same checks, logging
                // and registration as a file on disk.
                result = StrategyContext.LoadFromFile(tempFile);
            }
            finally
            {
                // tempFile stays empty if GetTempFileName throws, so the delete is attempted only
                // for a path that was actually obtained.
                if ( !string.IsNullOrEmpty(tempFile) )
                {
                    if ( File.Exists(tempFile) )
                    {
                        File.Delete(tempFile);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// <see cref="LoadFromFile"/>
        /// </summary>
        /// <param name="fileName"></param>
        public bool SaveToFile(string fileName, bool verify, bool compressed = true, bool fileSystemLock = true)
        {
            bool result = false;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                result = SaveToFileCore(fileName, verify, compressed, fileSystemLock);
            }
            #region Exception handling
            catch ( Exception ex )
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                sw.Stop();
                // The elapsed time is logged only when Settings exists, WHATIF is off and
                // STRATEGY_SEARCH is on; the other saves are timed but not logged.
                if ( Settings != null && !Settings.WHATIF && Settings.STRATEGY_SEARCH )
                {
                    Logger.Iceberg.DebugFormat(@"Strategy saved at {0} ms, file: {1}", sw.ElapsedMilliseconds, fileName);
                }
            }
            #endregion
            // cachedKey moves to the new path only after a successful save, so a failed save keeps
            // the previous key.
            if ( result )
            {
                cachedKey = fileName;
            }
            return result;
        }

        private bool SaveToFileCore(string fileName, bool verify, bool compressed = true, bool fileSystemLock = true)
        {
            bool result = false;
            bool resultTmp = false;

            bool oldSuspendedState = false;

            // The loop retries every 10 ms until TryIncrementCounter returns true; once more than
            // 5000 ms have passed it calls NextSequence and stops waiting, and the save then goes
            // ahead.
            int startTicks = Environment.TickCount;
            while ( !PortfolioHedgeHistoryData.TryIncrementCounter(activeRequests, 0L, '\u03f0', 901) )
            {
                if ( Environment.TickCount - startTicks > 5000 )
                {
                    FXOptionCallWindowBarrierUpOut.NextSequence(activeRequests, 156, '\u00f0');
                    break;
                }

                Thread.Sleep(10);
            }

            try
            {
                // The suspended state is read once here and passed to TryCreateSnapshot in both
                // branches below.
                oldSuspendedState = Suspended;

                if ( string.IsNullOrEmpty(fileName) )
                {
                    Logger.Iceberg.Warn("Cannot save strategy, file name is empty");
                    return false;
                }

                if ( IsDisposed )
                {
                    Logger.Iceberg.Warn("Strategy is disposed, cannot save");
                    return false;
                }

                // An exception from a notification handler is logged and does not stop the save.
                try
                {
                    FireOnNotification(fileName);
                }
                catch ( Exception ex )
                {
                    Logger.Iceberg.Error(ex);
                }

                if ( verify )
                {
                    string tempFile = string.Empty;
                    try
                    {
                        // GetTempFileName creates an empty file, which is deleted so the snapshot
                        // is written to a path where nothing exists yet.
                        tempFile = Path.GetTempFileName();
                        if ( File.Exists(tempFile) )
                        {
                            File.Delete(tempFile);
                        }

                        resultTmp = TryCreateSnapshot(tempFile, oldSuspendedState, compressed, fileSystemLock);
                        if ( !resultTmp )
                        {
                            Logger.Iceberg.ErrorFormat("Cannot write strategy to temporary file '{0}' for '{1}'", tempFile, fileName);
                            return false;
                        }

                        // Restoring the snapshot checks that it can be read back, and the target
                        // is written only after both steps succeed. A failure at either step
                        // returns false and leaves fileName untouched.
                        resultTmp = TryRestore(tempFile);
                        if ( !resultTmp )
                        {
                            Logger.Iceberg.ErrorFormat("Verification of temporary file '{0}' for '{1}' failed", tempFile, fileName);
                            return false;
                        }

                        // The target is overwritten in a single write of the checked bytes.
                        File.WriteAllBytes(fileName, File.ReadAllBytes(tempFile));
                    }
                    catch ( Exception ex )
                    {
                        Logger.Iceberg.Error(string.Format("Cannot save strategy {0} to file because serialization error", fileName), ex);
                        return false;
                    }
                    finally
                    {
                        if ( File.Exists(tempFile) )
                        {
                            File.Delete(tempFile);
                        }
                    }
                }
                else
                {
                    string tempFile = string.Empty;
                    try
                    {
                        tempFile = Path.GetTempFileName();
                        if ( File.Exists(tempFile) )
                        {
                            File.Delete(tempFile);
                        }

                        resultTmp = TryCreateSnapshot(tempFile, oldSuspendedState, compressed, fileSystemLock);
                        // Without verification the snapshot's bytes are copied only when it
                        // reports success and the file exists; otherwise resultTmp stays false,
                        // the error is logged and the method later returns false without raising
                        // NameChanged.
                        if ( resultTmp && File.Exists(tempFile) )
                        {
                            File.WriteAllBytes(fileName, File.ReadAllBytes(tempFile));
                        }
                        else
                        {
                            Logger.Iceberg.ErrorFormat("Cannot write strategy to temporary file '{0}' for '{1}'", tempFile, fileName);
                        }
                    }
                    catch ( Exception ex )
                    {
                        Logger.Iceberg.Error(string.Format("Cannot save strategy {0} to file because serialization error", fileName), ex);
                        return false;
                    }
                    finally
                    {
                        // Each branch deletes its temporary file on every exit path, including the
                        // early returns.
                        if ( File.Exists(tempFile) )
                        {
                            File.Delete(tempFile);
                        }
                    }
                }

                try
                {
                    // Listeners learn the new name only after the bytes have reached fileName.
                    if ( resultTmp )
                    {
                        RaiseNameChanged(fileName);
                    }
                }
                catch ( Exception ex )
                {
                    Logger.Iceberg.Error(ex);
                }

                result = resultTmp;
            }
            catch ( Exception ex )
            {
                Logger.Iceberg.Error(ex);
                result = false;
            }
            finally
            {
                // activeRequests is decremented on every path out of the try block, early returns
                // included.
                activeRequests.Decrement();
            }

            return result;
        }

        /// <summary>
        /// Returns null when the context is disposed or the save fails; otherwise it returns the
        /// saved bytes, using the default compression and file system lock.
        /// </summary>
        public List<Byte> SaveToStream(bool verify)
        {
            List<Byte> result = null;

            if ( IsDisposed )
            {
                return result;
            }

            string tempFile = string.Empty;
            try
            {
                tempFile = Path.GetTempFileName();
                // SaveToFile sets cachedKey to the temporary path and raises NameChanged with it,
                // so the old key is kept to be put back afterwards.
                string oldKey = cachedKey;
                if ( SaveToFile(tempFile, verify) )
                {
                    cachedKey = oldKey;
                    // The old name is announced again only when one existed; an empty key is
                    // restored without an event.
                    if ( !string.IsNullOrEmpty(oldKey) )
                    {
                        RaiseNameChanged(oldKey);
                    }
                    result = new List<Byte>(File.ReadAllBytes(tempFile));
                }
            }
            finally
            {
                if ( !string.IsNullOrEmpty(tempFile) )
                {
                    if ( File.Exists(tempFile) )
                    {
                        File.Delete(tempFile);
                    }
                }
            }

            return result;
        }

        #endregion
    }
}
