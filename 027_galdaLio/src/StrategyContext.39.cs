/*
 * Checks a strategy file by opening it as a second StrategyContext, recalculating that copy and
 * comparing its trade count, realized equity and each security's quantity and average price with
 * this instance. Any mismatch is logged and yields false. LoadStrategy takes a snapshot, then runs
 * a gzip or plain operation on a pool task with a ten-second limit, optionally while holding
 * syncLock. TryOpen first tries gzip deserialization and falls back to Load. Because TryOpen is
 * static and uses syncLock, that lock is shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using App.Trading;
using zalneBex;

namespace galdaLio
{
  public partial class StrategyContext
  {
    /// <summary>
    /// Returns true only when every comparison passes. Once the try block is entered, the finally
    /// block disposes the opened copy on every exit path, including the early returns.
    /// </summary>
    private bool TryLoad(string path)
    {
      if (!File.Exists(path))
      {
        Logger.Iceberg.Error(EquityChartTemplate.DecodeString(6, null, 129499267, 28));
        return false;
      }

      Exception error;
      // silent is false here, so TryOpen does not log its own exception. A failure shows up only
      // as the error message below.
      StrategyContext loaded = TryOpen(path, false, out error, true);
      if (loaded == null || loaded.isReady)
      {
        Logger.Iceberg.Error(ParameterBuilder.DecodeString(1550702080, 2, 9L));
        return false;
      }

      try
      {
        // The copy is suspended, its underlyings' download threads are aborted and real time is
        // stopped before it is recalculated at its preferred analysis date and again at now.
        loaded.Suspended = true;

        if (loaded.UnderlyingList != null)
        {
          foreach (var u in loaded.UnderlyingList)
          {
            u.AbortDownloadThread();
          }
        }

        loaded.StopRealTime();
        loaded.Calculate(loaded.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
        loaded.CalculateAtNow();

        List<Trade> loadedTrades = loaded.GetAllTrades();
        List<Trade> trades = GetAllTrades();

        // A null trade list counts as zero trades, so two null lists pass this check.
        int loadedCount = loadedTrades == null ? 0 : loadedTrades.Count;
        int count = trades == null ? 0 : trades.Count;

        if (loadedCount != count)
        {
          Logger.Iceberg.ErrorFormat(WarrantCall.DecodeString(638908271, 0, null), count, loadedCount);
          return false;
        }

        // Any difference larger than double.Epsilon fails the check. The log shows both values as
        // text from each instance's formatted property cache.
        if (Math.Abs(RealizedEquity_AssetCurrency - loaded.RealizedEquity_AssetCurrency) > double.Epsilon)
        {
          Logger.Iceberg.ErrorFormat(
            FXOptionEuropeanCallBarrierUpOut.DecodeString(6, 2061784382, path, typeof(Underlying.OnChainDownloadCompleteDelegate)),
            formattedPropertiesCache[StrategyContext.Properties.RealizedEquity_AssetCurrency].Invoke(),
            loaded.formattedPropertiesCache[StrategyContext.Properties.RealizedEquity_AssetCurrency].Invoke());
          return false;
        }

        // If either list is null, the per-security checks are skipped and the method reaches true.
        if (Securities != null && loaded.Securities != null)
        {
          // Null or disposed securities on this side are skipped. A security missing from the copy
          // fails the check, while one that is disposed in the copy is skipped.
          foreach (Security security in Securities)
          {
            if (security == null || security.IsDisposed)
              continue;

            Security found = loaded.FindSecurity(security.ID);
            if (found == null)
            {
              Logger.Iceberg.ErrorFormat(SerializationSupport.DecodeString('\u0092', 2, 809579553), security.Name, security.ID.ToString());
              return false;
            }

            if (found.IsDisposed)
              continue;

            if (security.Quantity != found.Quantity)
            {
              Logger.Iceberg.ErrorFormat(ParameterBuilder.DecodeString(1550702335, 1, 8L), security.Name, security.Quantity.ToString(), found.Quantity.ToString());
              return false;
            }

            if (Math.Abs(security.AverageLoadPrice - found.AverageLoadPrice) > double.Epsilon)
            {
              Logger.Iceberg.ErrorFormat(ParameterBuilder.DecodeString(1550702431, 0, 4L),
                security.Name,
                security.FormattedPropertiesMap[Security.Properties.AveragePrice].Invoke(),
                found.FormattedPropertiesMap[Security.Properties.AveragePrice].Invoke());
              return false;
            }
          }
        }

        return true;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
        return false;
      }
      finally
      {
        // Before disposal, STRATEGY_SEARCH is set on the copy's what-if walk state, but only when
        // that state exists.
        if (loaded.settings.WhatIfWalkState != null)
        {
          loaded.settings.WhatIfWalkState.STRATEGY_SEARCH = true;
        }
        loaded.Dispose();
      }
    }

    /// <summary>
    /// The snapshot of this instance is taken before either path runs. Any exception from either
    /// path is logged and returned as false.
    /// </summary>
    private bool LoadStrategy(string path, bool includeHeader, bool useCompression, bool locked)
    {
      try
      {
        latestSnapshot = new StrategyContextSnapshot(this);

        if (locked)
          return TryLoadLocked(path, includeHeader, useCompression);

        return LoadByMode(path, includeHeader, useCompression);
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
        return false;
      }
    }

    private bool TryLoadLocked(string path, bool includeHeader, bool useCompression)
    {
      // Waits at most one second for the lock; if it is not acquired, it falls back to
      // LoadByMode and loads without the lock.
      if (Monitor.TryEnter(syncLock, 1000))
      {
        try
        {
          return useCompression ? LoadInBackground(path, includeHeader) : LoadWithTask(path, includeHeader);
        }
        catch (Exception ex)
        {
          Logger.Iceberg.Error(ex);
          return false;
        }
        finally
        {
          Monitor.Exit(syncLock);
        }
      }

      return LoadByMode(path, includeHeader, useCompression);
    }

    /// <summary>
    /// When useCompression is true, a CompressedSaveOperation runs its TrySave. Otherwise a
    /// FileSaveOperation runs its TrySaveFile.
    /// </summary>
    private bool LoadByMode(string path, bool includeHeader, bool useCompression)
    {
      if (useCompression)
        return LoadInBackground(path, includeHeader);

      return LoadWithTask(path, includeHeader);
    }

    private bool LoadInBackground(string path, bool includeHeader)
    {
      var operation = new CompressedSaveOperation { FilePath = path, Owner = this, IncludeHeader = includeHeader };
      Task<bool> task = Task.Run<bool>(new Func<bool>(operation.TrySave));

      // When ten seconds pass, false is returned. Task.Wait does not cancel the task, so it keeps
      // running and its later result is discarded. An exception from the operation is rethrown by
      // Result as an AggregateException.
      if (!task.Wait(10000))
        return false;

      return task.Result;
    }

    private bool LoadWithTask(string path, bool includeHeader)
    {
      var operation = new FileSaveOperation { FilePath = path, Owner = this, IncludeHeader = includeHeader };
      Task<bool> task = Task.Run<bool>(new Func<bool>(operation.TrySaveFile));

      if (!task.Wait(10000))
        return false;

      return task.Result;
    }

    /// <summary>
    /// When locked is true and syncLock is acquired within one second, a missing file returns null
    /// before any read. If the lock is not acquired, or locked is false, the same reads run without
    /// the lock and without the existence check. Exceptions are logged only when silent is true.
    /// </summary>
    private static StrategyContext TryOpen(string path, bool silent, out Exception exception, bool locked = true)
    {
      exception = null;

      if (locked && Monitor.TryEnter(syncLock, 1000))
      {
        if (!File.Exists(path))
        {
          Monitor.Exit(syncLock);
          return null;
        }

        try
        {
          // If gzip deserialization returns null, including after it fails, Load is tried on the
          // same path. Load's exception output then replaces the one from OpenCompressed.
          StrategyContext result = OpenCompressed(path, silent, out exception);
          if (result != null)
            return result;

          return Load(path, silent, out exception);
        }
        catch (Exception ex)
        {
          exception = ex;
          if (silent)
            Logger.Iceberg.Error(ex);
          return null;
        }
        finally
        {
          Monitor.Exit(syncLock);
        }
      }

      try
      {
        StrategyContext result = OpenCompressed(path, silent, out exception);
        if (result != null)
          return result;

        return Load(path, silent, out exception);
      }
      catch (Exception ex)
      {
        exception = ex;
        if (silent)
          Logger.Iceberg.Error(ex);
        return null;
      }
    }

    private static StrategyContext OpenCompressed(string path, bool silent, out Exception exception)
    {
      exception = null;
      try
      {
        // FileShare.ReadWrite lets other handles keep reading or writing the file while it is open
        // here. Deserialize reads the decompressed bytes through the BinaryReader.
        using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        {
          using (var gs = new GZipStream(fileStream, CompressionMode.Decompress))
          {
            using (var bSteam = new BinaryReader(gs))
            {
              return Deserialize(bSteam);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The caught exception goes to the out parameter, so the caller can still inspect it when
        // nothing is logged.
        exception = ex;

        if (silent)
          Logger.Iceberg.Error(ex);
        return null;
      }
    }
  }
}
