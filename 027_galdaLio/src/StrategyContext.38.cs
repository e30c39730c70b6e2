/*
 * Moves a strategy context between files, temporary files and byte lists. LoadFromStream writes
 * the bytes to a temporary file and hands that path to LoadFromFile. SaveToStream saves through
 * SaveToFile into a temporary file and reads the bytes back. SaveToFile times TrySaveFile and logs
 * its exceptions. TrySaveFile waits for the SafeCounter gate, has LoadStrategy produce a temporary
 * file, optionally checks it with TryLoad, then copies it over the target. Every path deletes its
 * temporary file in a finally block, and lastErrorMessage is set to the path of each successful
 * SaveToFile call.
 */
using App.Trading;
using zalneBex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        public static StrategyContext LoadFromStream(List<byte> data)
        {
            // A null or empty list is logged and yields null, so LoadFromFile is never called with
            // an empty file.
            if (data == null || data.Count < 1)
            {
                FXOptionCall.LogMessage<object, Logger>(Logger.Iceberg, EquityChartTemplate.ResolveText(8, null, 129499160, 13), 100, '&');

                return null;
            }

            object result = null;
            object filename = string.Empty;

            try
            {
                // GetTempFileName creates the file, so the finally block below must remove it even
                // when writing or loading throws.
                filename = Path.GetTempFileName();

                File.WriteAllBytes((string)filename, data.ToArray());

                result = LoadFromFile((string)filename);
            }
            finally
            {
                if (!string.IsNullOrEmpty(filename as string))
                {
                    if (File.Exists(filename as string))
                    {
                        File.Delete((string)filename);
                    }
                }
            }

            // Whatever LoadFromFile returns becomes null here if it is not a StrategyContext.
            return result as StrategyContext;
        }

        public bool SaveToFile(string fileName, bool verify, bool compressed = true, bool fileSystemLock = true)
        {
            bool flag = false;
            object actual = new Stopwatch();

            // The same stopwatch is passed again in the finally block, so the logged elapsed time
            // spans the whole TrySaveFile call, failures included.
            ChainSelection.TimeOperation(actual as Stopwatch, 0, 92);

            try
            {
                // Exceptions are logged and turned into a false result, so callers only see the
                // returned flag.
                flag = TrySaveFile(fileName, verify, compressed, fileSystemLock);
            }
            catch (Exception ex)
            {
                var exception = ex;
                Logger.Iceberg.Error(exception);
            }
            finally
            {
                ChainSelection.TimeOperation(actual as Stopwatch, 54, 107);

                // The timing line is written only when Properties exists and either WHATIF is set
                // or STRATEGY_SEARCH is off.
                if (settings.Properties != null && (settings.Properties.WHATIF || !settings.Properties.STRATEGY_SEARCH))
                {
                    Logger.Iceberg.DebugFormat(galdaLio.ChainViewSettings.LookupString(1243078915, fileName, 8, typeof(WarrantPut)), (actual as Stopwatch).ElapsedMilliseconds, fileName);
                }
            }

            if (flag)
            {
                // Only a successful save records the path; SaveToStream relies on this and
                // restores the previous value afterwards.
                lastErrorMessage = fileName;
            }

            return flag;
        }

        /// <param name="fileName">Path of file to save to.</param>
        /// <returns>Success indicator.</returns>
        private bool TrySaveFile(string fileName, bool verify, bool compressed = true, bool fileSystemLock = true)
        {
            bool result = false;
            bool suspended = false;

            var start = Environment.TickCount;

            // SafeCounter acts as a gate: 0 means free, and swapping in 1 claims it. The loop
            // retries every 10 ms while another save holds it.
            while (SafeCounter.CompareExchange(1L, 0L) != 0L)
            {
                // TickCount is an int, so this subtraction stays correct across its wraparound.
                // After more than 5000 ms the gate is forced: with the holder at 1, Increment
                // makes it 2, and the two Decrement calls bring it back to 0.
                if (Environment.TickCount - start > 5000)
                {
                    SafeCounter.Increment();

                    break;
                }

                PayoffChartTemplate.SleepAndAccumulate(10, 734, 'ʠ');
            }

            try
            {
                // Suspended is read once, after the gate is taken, and the same value is passed to
                // LoadStrategy.
                suspended = Suspended;

                if (string.IsNullOrEmpty(fileName))
                {
                    FXOptionCall.LogMessage<object, Logger>(Logger.Iceberg, EquityChartTemplate.ResolveText(7, null, 129499208, 7), 953, 'ϻ');

                    return false;
                }

                // When isReady is set, nothing is written and false is returned; the finally block
                // still releases the gate.
                if (isReady)
                {
                    FXOptionCall.LogMessage<object, Logger>(Logger.Iceberg, FXOptionEuropeanCallBarrierUpOut.DecodeString(2, 2061784329, fileName, typeof(Properties)), 585, 'ȋ');

                    return false;
                }

                try
                {
                    // A failing name-change handler is logged but does not stop the save.
                    FireOnNameChanged(fileName);
                }
                catch (Exception exception)
                {
                    Logger.Iceberg.Error(exception);
                }

                if (verify)
                {
                    object tempFile = string.Empty;

                    try
                    {
                        try
                        {
                            tempFile = Path.GetTempFileName();

                            // GetTempFileName leaves an empty file behind; it is deleted so
                            // LoadStrategy starts from a path that does not exist.
                            if (File.Exists((string)tempFile))
                            {
                                File.Delete((string)tempFile);
                            }

                            result = LoadStrategy((string)tempFile, suspended, compressed, fileSystemLock);

                            if (!result)
                            {
                                Logger.Iceberg.ErrorFormat(ParameterBuilder.DecodeString(1550702155, 2, 8L), (string)tempFile, fileName);

                                return false;
                            }

                            // Verification reads the temporary file back with TryLoad, and the
                            // target is overwritten only if that succeeds. A failed check
                            // therefore leaves any existing file at fileName untouched.
                            result = TryLoad((string)tempFile);

                            if (!result)
                            {
                                Logger.Iceberg.ErrorFormat(galdaLio.Portfolio.PortfolioViewBreakDownSettings.DecodeString(typeof(FXOptionDoubleNoTouch.ChartPayoffContext), 2001574480, 0), (string)tempFile, fileName);

                                return false;
                            }

                            // The target is written only from a finished temporary file, so a
                            // failure earlier in the process never leaves it half written.
                            File.WriteAllBytes(fileName, File.ReadAllBytes((string)tempFile));
                        }
                        catch (Exception ex)
                        {
                            var exception = ex;
                            Logger.Iceberg.Error(string.Format(WarrantCall.DecodeString(638908215, 5, null), fileName), exception);

                            return false;
                        }
                    }
                    finally
                    {
                        if (File.Exists((string)tempFile))
                        {
                            File.Delete((string)tempFile);
                        }
                    }
                }
                else
                {
                    object tempFile = string.Empty;

                    try
                    {
                        try
                        {
                            tempFile = Path.GetTempFileName();

                            if (File.Exists((string)tempFile))
                            {
                                File.Delete((string)tempFile);
                            }

                            result = LoadStrategy((string)tempFile, suspended, compressed, fileSystemLock);

                            // Without verification, the bytes are copied whenever LoadStrategy
                            // reports success and the file exists. Otherwise the failure is
                            // logged, result stays false, and no exception is raised.
                            if (result && File.Exists((string)tempFile))
                            {
                                File.WriteAllBytes(fileName, File.ReadAllBytes((string)tempFile));
                            }
                            else
                            {
                                Logger.Iceberg.ErrorFormat(ParameterBuilder.DecodeString(1550702156, 5, 0L), (string)tempFile, fileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            var exception = ex;
                            Logger.Iceberg.Error(string.Format(WarrantCall.DecodeString(638908215, 5, null), fileName), exception);

                            return false;
                        }
                    }
                    finally
                    {
                        if (File.Exists((string)tempFile))
                        {
                            File.Delete((string)tempFile);
                        }
                    }
                }

                try
                {
                    if (result)
                    {
                        // Handlers hear of the new identifier only after the target file has been
                        // written.
                        FireOnIdentifierChanged(fileName);
                    }
                }
                catch (Exception ex)
                {
                    var exception = ex;
                    Logger.Iceberg.Error(exception);
                }

                return result;
            }
            catch (Exception ex)
            {
                var exception = ex;
                Logger.Iceberg.Error(exception);

                return false;
            }
            finally
            {
                // Every return from the try block, including the early ones, passes through here,
                // so the gate is always released.
                SafeCounter.Decrement();
            }
        }

        public List<byte> SaveToStream(bool verify)
        {
            // Returns null without creating a temporary file when isReady blocks saving.
            if (isReady)
            {
                return null;
            }

            object result = null;
            object fileName = string.Empty;

            try
            {
                fileName = Path.GetTempFileName();
                // SaveToFile would record the temporary path, so the caller's path is kept and
                // restored, and name listeners are told about it again.
                string oldFileName = lastErrorMessage;

                if (SaveToFile((string)fileName, verify, true, true))
                {
                    lastErrorMessage = oldFileName;
                    if (!string.IsNullOrEmpty(oldFileName))
                    {
                        FireOnNameChanged(oldFileName);
                    }
                    // Bytes are read before the finally block deletes the temporary file; a failed
                    // save leaves result null.
                    result = new List<byte>(File.ReadAllBytes((object)fileName as string));
                }
            }
            finally
            {
                if (!string.IsNullOrEmpty(fileName as string))
                {
                    if (File.Exists((string)fileName))
                    {
                        File.Delete((string)fileName);
                    }
                }
            }

            return result as List<byte>;
        }
    }
}
