/*
 * Loads a portfolio from a file or a byte list and normalises its hedge weights so they total 100.
 * The file loader tries a snapshot first. If that fails, it falls back to the three-argument
 * loader and then ResetPortfolio. ResetPortfolio reloads strategies, rebinds each extension to its
 * stored blob and checks that every required data feed is connected. If any feed is down, it
 * undoes the strategy and watcher setup, shows a message and returns null. The loaders turn the
 * wait cursor on and off around the work.
 */
using App.Trading;
using galdaLio.Analysis;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.Resources;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio;
using galdaLio.WhatIf;
using DataFeed;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using EasyScript;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Symbol;
using SymbolManagerClient;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

#nullable disable
namespace galdaLio
{
  public partial class PortfolioData : IDisposable
  {
    /// <summary>
    /// Scales every weight by 100 divided by the current total, so weights 1 and 3 (total 4, factor
    /// 25) become 25 and 75.
    /// </summary>
    public void NormalizeHedgeWeight()
    {
      if (this.HedgeWeights.Count < 1)
        return;
      double num1 = this.HedgeWeights.Select<KeyValuePair<string, double>, double>((Func<KeyValuePair<string, double>, double>) (item => item.Value)).Sum();
      double num2 = 100.0 / num1;
      // A new dictionary is built and then swapped in, because writing to HedgeWeights while
      // enumerating it would throw.
      Dictionary<string, double> dictionary = new Dictionary<string, double>();
      foreach (KeyValuePair<string, double> hedgeWeight in this.HedgeWeights)
        dictionary.Add(hedgeWeight.Key, hedgeWeight.Value * num2);
      this.HedgeWeights = dictionary;
    }

    public static PortfolioData LoadFromFile(string fileName)
    {
      if (!File.Exists(fileName))
        return (PortfolioData) null;
      Application.UseWaitCursor = true;
      try
      {
        // A non-null snapshot is restored directly. Only the fallback loader's result goes through
        // ResetPortfolio.
        ItemSnapshot snapshot = ItemSnapshot.LoadFile(fileName);
        if (snapshot != null)
        {
          PortfolioData portfolioData = PortfolioData.RestoreFromSnapshot(snapshot, true, File.GetLastWriteTime(fileName));
          if (portfolioData != null)
          {
            portfolioData.PortfolioFileName = fileName;
            return portfolioData;
          }
        }
        else
        {
          PortfolioData portfolioData = PortfolioData.LoadFromFile(fileName, true, out Exception _);
          if (portfolioData != null)
          {
            portfolioData.PortfolioFileName = fileName;
            return PortfolioData.ResetPortfolio(portfolioData);
          }
        }
        // Reached when either path produces null, so a failed restore and a failed fallback load
        // log the same message.
        Logger.Iceberg.Error((object) "Portfolio file could not be loaded.");
        return (PortfolioData) null;
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex as Exception);
        return (PortfolioData) null;
      }
      finally
      {
        // Runs on every exit, including early returns and caught exceptions, so the wait cursor is
        // never left on.
        Application.UseWaitCursor = false;
      }
    }

    public static PortfolioData LoadFromStream(
      List<byte> stream,
      bool showErrorMessage,
      DateTime portfolioFileDateTime)
    {
      // Null or empty input returns null without logging.
      if (stream == null || stream.Count < 1)
        return (PortfolioData) null;
      object obj = ItemSnapshot.FromBytes(stream);
      if (obj is ItemSnapshot)
        return PortfolioData.RestoreFromSnapshot((ItemSnapshot) obj, showErrorMessage, portfolioFileDateTime);
      // When the bytes are not a snapshot, any recorded exception is logged in preference to the
      // generic message.
      Exception exception = FXOptionEuropeanPutBarrierDoubleOut.GetLastException('Χ', 914) as Exception;
      if (exception != null)
      {
        Logger.Iceberg.Error(exception);
        return (PortfolioData) null;
      }
      Logger.Iceberg.Error((object) "Portfolio data could not be read.");
      return (PortfolioData) null;
    }

    private static PortfolioData ResetPortfolio(PortfolioData portfolio)
    {
      try
      {
        // A null portfolio means the fallback load failed. The user sees the recorded exception's
        // extended message, or the unknown-error text if none was recorded.
        if (portfolio == null)
        {
          Exception lastException = FXOptionEuropeanPutBarrierDoubleOut.GetLastException('ϐ', 997) as Exception;
          string message = string.Format(Resources.PortfolioData.PortfolioLoadErrorFormat(), lastException != null ? (object) OptionBAWCall.GetExtendedMessage<Exception>(lastException, -1, '\u00AD', 239) : (object) Resources.PortfolioData.UnknownError());
          // The cursor is cleared before the modal dialog so the user is not shown a busy cursor
          // while reading it.
          Application.UseWaitCursor = false;
          beeDialogs.ShowTaskMessage(Resources.PortfolioData.PortfolioLoadErrorTitle(), message, true, (IWin32Window) null);
          return (PortfolioData) null;
        }
        if (!PortfolioData.TryLoadStrategies(portfolio))
          return (PortfolioData) null;
        // Existing contexts are cleared so that strategy processing starts from an empty set.
        if (portfolio.strategyContexts == null)
          portfolio.strategyContexts = new ConcurrentDictionary<string, StrategyContext>();
        else
          portfolio.strategyContexts.Clear();
        if (portfolio.blobsByName == null)
          portfolio.blobsByName = new Dictionary<string, List<byte>>();
        // Extension types are registered again when none exist or their count differs from the
        // number of stored blobs.
        if (portfolio.extensions == null || portfolio.extensions.Count != portfolio.blobsByName.Count)
          portfolio.RegisterExtensionTypes();
        foreach (PortfolioExtension portfolioExtension in portfolio.extensions)
        {
          if (portfolioExtension == null)
            continue;
          List<byte> sourceArrayDict;
          // Blobs are keyed by the extension's full type name. An extension with no blob keeps its
          // current data but still gets the back-reference below.
          if (!portfolio.blobsByName.TryGetValue(portfolioExtension.GetType().FullName, out sourceArrayDict))
            sourceArrayDict = (List<byte>) null;
          if (sourceArrayDict != null)
            portfolioExtension.SetExtensionData(sourceArrayDict);
          portfolioExtension.Portfolio = portfolio;
        }
        // ProcessStrategyNames fills this thread-safe bag with the names of the data feeds the
        // strategies need.
        ConcurrentBag<string> dataFeeds = new ConcurrentBag<string>();
        PortfolioData.ProcessStrategyNames(portfolio, dataFeeds);
        if (DataManager.CheckAllDataFeedsConnected((IList<string>) dataFeeds.ToArray()))
        {
          // With every feed connected, the last recalculation time is reset to DateTime.MinValue
          // before the portfolio is returned.
          portfolio.CurrencyState.LastRecalculation = DateTime.MinValue;
          Application.UseWaitCursor = false;
          return portfolio;
        }
        // Any feed is disconnected, so each opened strategy file is closed and each file watcher
        // disposed before null is returned.
        foreach (KeyValuePair<string, StrategyContext> keyValuePair in portfolio.strategyContexts)
          StrategiesManagement.CloseStrategyFile(keyValuePair.Key);
        portfolio.strategyContexts.Clear();
        foreach (KeyValuePair<string, FileSystemWatcher> keyValuePair in portfolio.CurrencyState.FileWatchers)
          keyValuePair.Value.Dispose();
        portfolio.CurrencyState.FileWatchers.Clear();
        Application.UseWaitCursor = false;
        // Feed names are sorted alphabetically and joined with ", " so the message is the same on
        // every attempt.
        string dataFeedsResult = string.Format(Resources.PortfolioData.DataFeedsNotConnectedFormat(), (object) string.Join(", ", (IEnumerable<string>) dataFeeds.OrderBy<string, string>((Func<string, string>) (item => item))), (object) FXOptionEuropeanPutBarrierDoubleOut.GetUserEmail('^', 52));
        beeDialogs.ShowTaskMessage(Resources.PortfolioData.DataFeedsNotConnectedTitle(), dataFeedsResult, true, (IWin32Window) null);
        return (PortfolioData) null;
      }
      catch (Exception ex)
      {
        // Any exception, including one from an extension or a data-feed check, is logged and
        // yields null instead of propagating.
        Logger.Iceberg.Error(ex as Exception);
        return (PortfolioData) null;
      }
      finally
      {
        Application.UseWaitCursor = false;
      }
    }
  }
}
