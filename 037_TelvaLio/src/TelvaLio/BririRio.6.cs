/*
 * Builds an option chain for a selected underlying, either from a per-symbol cache file in the
 * temp folder or by paging through a derivatives-list web endpoint. Downloaded series become
 * OptionChainElement entries grouped by trading class, currency and market code. Each group is
 * then given a tick-size table taken from one of its instruments. Groups left empty are filled
 * through GetOptionChain2. A non-empty result has open interest attached and is written back to
 * the cache. Every path, including early returns and failures, logs the elapsed time.
 */
using DataFeed;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace TelvaLio
{
    public partial class BririRio : DataFeed.IDataFeed
    {
        /// <summary>
        /// Returns null when the selection is missing, when no login account is known, or when an
        /// unexpected exception escapes the main body; otherwise it returns a chain, which may be
        /// empty.
        /// </summary>
        public OptionChain GetOptionChain(SymbolSelection selection, OptionsChainDownloadFlags flags = 0, ChainDownloadProgressDelegate OnProgress = null, Guid? requestId = null)
        {
            // The timer is stopped and reported in the finally block, so the duration is logged
            // even for the early null returns.
            Stopwatch c = new Stopwatch();
            c.Start();

            try
            {
                if (selection == null)
                {
                    return null;
                }

                // A non-empty OrderParameters map is the login precondition; its first key is used
                // as the account segment of every request URL.
                if (OrderParameters == null || OrderParameters.Count < 1)
                {
                    zalneBex.Logger.DFRalvezo.Warn("GetQuote, not logged in, refusing to request quote");
                    return null;
                }

                var account = OrderParameters.Keys.FirstOrDefault();

                if (String.IsNullOrEmpty(account))
                {
                    zalneBex.Logger.DFRalvezo.Warn("GetQuote, not logged in, refusing to request quote");
                    return null;
                }

                // The delayed-feed flag only bypasses reading the cache; a freshly downloaded
                // chain is still saved to the same file afterwards.
                bool delayedFeed = flags.HasFlag(OptionsChainDownloadFlags.DelayedFeed);
                if (OnProgress != null)
                {
                    OnProgress.Invoke(0, 0, "Calculating order sizes", null, requestId);
                }

                // Cache files live under <temp>/optionsCache/Options, and the folder is created if
                // it does not exist yet.
                string filePath = Path.Combine(Path.GetTempPath(), "optionsCache");
                filePath = Path.Combine(filePath, "Options");
                Directory.CreateDirectory(filePath);

                // The pattern removes every character except ASCII letters, digits, space and
                // hyphen from the symbol identification, so "AB.C/1" becomes the file name "ABC1".
                Regex rgx = new Regex(string.Format("[^a-zA-Z0-9 -]", Regex.Escape(ConfigKey)));
                filePath = Path.Combine(filePath, rgx.Replace(GetSymbolIdentification(selection), string.Empty));

                // The cache is read only when the file exists, IsOptionChainCacheExpired reports
                // it as fresh, and the delayed feed was not requested.
                if (File.Exists(filePath) && !IsOptionChainCacheExpired(filePath, true) && !delayedFeed)
                {
                    OptionChain loaded_chain = null;

                    try
                    {
                        // A file that cannot be parsed is treated as a cache miss and the chain is
                        // downloaded again.
                        loaded_chain = OptionChain.LoadFromFile(filePath);
                    }
                    catch
                    {
                        loaded_chain = null;
                    }

                    if (loaded_chain != null)
                    {
                        // Expiries are sorted ascending so that index 0 is the nearest expiry.
                        var expiries = loaded_chain.GetAllTradingClassExpiries();
                        (expiries as List<DateTime>).Sort();
                        if ((expiries as List<DateTime>).Count > 0)
                        {
                            var expiry = (expiries as List<DateTime>)[0];
                            // Adding 86399 seconds moves a midnight expiry to 23:59:59 of the same
                            // day; once that moment has passed, the cached chain is ignored and
                            // rebuilt.
                            var timeLeft = expiry.AddSeconds(86399) - DateTime.Now;
                            if (timeLeft.TotalDays > 0)
                            {
                                // Symbols restored from the file receive the caller's current
                                // broker order parameters.
                                foreach (var element in loaded_chain.GetElementsAsList())
                                {
                                    if (!(element is OptionChainElement optionChainElement))
                                    {
                                        continue;
                                    }

                                    if (optionChainElement.Symbol != null)
                                    {
                                        optionChainElement.Symbol.BrokerOrderParameters = (selection as SymbolSelection).BrokerOrderParameters;

                                        // A stored lot size of exactly 1 is swapped with the point
                                        // value; for example, LotSize 1 with PointValue 100
                                        // becomes LotSize 100 with PointValue 1.
                                        if (Math.Abs((optionChainElement as OptionChainElement).Symbol.LotSize - 1) < double.Epsilon)
                                        {
                                            /*** swap point value and lot size ***/
                                            (optionChainElement as OptionChainElement).Symbol.LotSize = (optionChainElement as OptionChainElement).Symbol.PointValue;
                                            (optionChainElement as OptionChainElement).Symbol.PointValue = 1;
                                        }
                                    }
                                }

                                // Open interest is loaded fresh on each cache hit before the chain
                                // is returned.
                                OpenInterest.LoadOpenInterest(selection, loaded_chain);
                                return (OptionChain)loaded_chain;
                            }
                        }
                    }
                }

                OptionChain chain = new OptionChain();
                // Maps each option class, keyed by symbol, currency and market identification
                // code, to the elements built for it. Later passes use this map to assign tick
                // tables and to detect empty classes.
                ConcurrentDictionary<ChainKey, List<OptionChainElement>> classSeriesMap = new ConcurrentDictionary<ChainKey, List<OptionChainElement>>();

                // The loop has no exit condition of its own; it ends on an empty response, a
                // response without classes, or the short-page test below. The block offset
                // advances by 90 each time.
                for (int blocks = 0; ; blocks += 90)
                {
                    if (OnProgress != null)
                    {
                        OnProgress.Invoke(0, 0, "Downloading option chain data", null, requestId);
                    }

                    // The first request sends block=0&count=89 and the second sends
                    // block=90&count=179.
                    int until = blocks + 90 - 1;
                    string range = string.Format("block={0}&count={1}", blocks, until);
                    string requestUrl = string.Format("{0}/{1}/{2}/derivatives/list?{3}",
                        "https://o-trading.ralvezo.com/tradingapi/orderticket", account, selection.LocalSymbol, range);

                    string jsonResp = SendWithDefaults(requestUrl);

                    // An empty body is taken as the end of the listing.
                    if (String.IsNullOrEmpty(jsonResp))
                    {
                        zalneBex.Logger.DFRalvezo.DebugFormat("Option chain download completed, last request {0}", requestUrl);
                        break; // download option chain completed
                    }

                    // An exception while handling one page is logged, and the loop then moves on
                    // to the next block.
                    try
                    {
                        object json = null;

                        try
                        {
                            json = JsonConvert.DeserializeObject<DerivativesResponseModel>(jsonResp);
                        }
                        catch (Exception ex)
                        {
                            json = null;
                            zalneBex.Logger.DFRalvezo.Error(ex);
                        }

                        if (json == null || (json as DerivativesResponseModel).derivativesCollection == null ||
                            (json as DerivativesResponseModel).derivativesCollection.classes == null ||
                            ((DerivativesResponseModel)json).derivativesCollection.classes.Length < 1)
                        {
                            break;
                        }

                        // The counter starts at the number of classes on the page and then grows
                        // by the series count of each option class. Together with the flag, it
                        // decides whether another page is requested.
                        int classMapLen = (json as DerivativesResponseModel).derivativesCollection.classes.Length;
                        bool fCustomExpiryClass = false;

                        foreach (var classInfo in ((DerivativesResponseModel)json).derivativesCollection.classes)
                        {
                            if (classInfo == null)
                            {
                                continue;
                            }

                            // Only classes whose type is exactly "Option" are processed; all other
                            // derivative types are skipped.
                            if (!(classInfo.type == "Option"))
                            {
                                if (classInfo.type != "Option")
                                {
                                    continue;
                                }
                            }

                            List<OptionChainElement> classOptions = new List<OptionChainElement>();

                            if (classInfo.series != null && classInfo.series.Length > 0)
                            {
                                // With two option classes of 40 series each, the counter reaches 2
                                // + 80 = 82, which is below 90, so paging stops after this page.
                                classMapLen += classInfo.series.Length;

                                fCustomExpiryClass |= classInfo.series.Length < 90;

                                foreach (var series in classInfo.series)
                                {
                                    if (series != null)
                                    {
                                        // A series whose expiration date cannot be parsed is left
                                        // out entirely.
                                        if (!DateTime.TryParse(series.expirationDate, out DateTime seriesDate))
                                        {
                                            seriesDate = DateTime.MinValue;
                                        }

                                        if (seriesDate != DateTime.MinValue)
                                        {
                                            var expiryDate = seriesDate;

                                            // A local midnight timestamp is pushed to 23:59:59 of
                                            // that day.
                                            if (Math.Abs(expiryDate.TimeOfDay.TotalSeconds) < double.Epsilon)
                                            {
                                                expiryDate = expiryDate.AddDays(1).AddSeconds(-1); // last second of the day
                                            }

                                            // If the value still falls on UTC midnight, it is
                                            // converted to UTC and moved to the last second of
                                            // that UTC day.
                                            if (Math.Abs(expiryDate.ToUniversalTime().TimeOfDay.TotalSeconds) < double.Epsilon)
                                            {
                                                expiryDate = expiryDate.ToUniversalTime().AddDays(1).AddSeconds(-1);
                                            }

                                            var instrumentId = series.instrumentId;

                                            // LocalSymbol keeps the raw instrument id, which is
                                            // later used for FindInstrument. Symbol starts as that
                                            // id and is replaced by the readable name built below.
                                            var selectionNew = new SymbolSelection
                                            {
                                                DataFeed = "BririRio",
                                                LocalSymbol = instrumentId,
                                                Symbol = instrumentId,
                                                BrokerOrderParameters = (selection as SymbolSelection).BrokerOrderParameters,
                                                Strike = (series as DerivativeSeriesInfoModel).strike.GetValueOrDefault(),
                                                Expiry = expiryDate,
                                                PointValue = 1,
                                                Currency = selection.Currency,
                                                TradingClass = classInfo.symbol
                                            };

                                            // The lot size comes from the series when its contract
                                            // size exceeds 1, otherwise from the class contract
                                            // size if one is present; if neither applies, the
                                            // SymbolSelection default is kept.
                                            if (series.contractSize.HasValue && series.contractSize.Value > 1)
                                            {
                                                selectionNew.LotSize = (series as DerivativeSeriesInfoModel).contractSize.Value;
                                            }
                                            else if (classInfo.contractSize.HasValue)
                                            {
                                                selectionNew.LotSize = (classInfo as DerivativesClassInfoModel).contractSize.Value;
                                            }

                                            // Any option type other than "CALL" is named and
                                            // classed as a put. For example, a call with strike
                                            // 12.5 in class XYZ is named "C12.5 yyMMdd XYZ", with
                                            // the expiry date formatted as yyMMdd.
                                            string optionSymbol = series.optionType != "CALL" ? "P" : "C";
                                            optionSymbol += selectionNew.Strike.ToString(CultureInfo.InvariantCulture);
                                            optionSymbol = optionSymbol + " " + expiryDate.ToString("yyMMdd");

                                            // The trading class is appended only when it is
                                            // non-blank after trimming.
                                            string tradingClass = ((selectionNew as SymbolSelection).TradingClass as string).Trim();

                                            if (!String.IsNullOrEmpty(tradingClass))
                                            {
                                                optionSymbol += string.Format(" {0}", tradingClass);
                                            }

                                            selectionNew.Symbol = optionSymbol;

                                            var optionChainResult = new OptionChainElement
                                            {
                                                Expiry = expiryDate,
                                                Strike = (selectionNew as SymbolSelection).Strike,
                                                Symbol = selectionNew as SymbolSelection,
                                                Series = ((series as DerivativeSeriesInfoModel).optionType == "CALL" ? OptionSeries.Call : OptionSeries.Put)
                                            };

                                            (chain as OptionChain).Add(optionChainResult as OptionChainElement);
                                            // Each element goes into the result chain and also
                                            // into its class list, so the later tick-table pass
                                            // can reach the same object.
                                            classOptions.Add(optionChainResult as OptionChainElement);
                                        }
                                    }
                                }
                            }

                            ChainKey classKeyMap = new ChainKey
                            {
                                Code = classInfo.symbol,
                                Detail = classInfo.currency,
                                Label = classInfo.marketIdentificationCode
                            };

                            // When the same class key appears again on a later page, the stored
                            // list is replaced by this page's list rather than merged with it.
                            classSeriesMap.AddOrUpdate(classKeyMap, classOptions, (ChainKey item, List<OptionChainElement> prev) => classOptions);
                        }

                        if (classMapLen < 90 || fCustomExpiryClass)
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        zalneBex.Logger.DFRalvezo.Error(ex);
                    }
                }

                // If no option class was seen, the empty chain is returned without writing a cache
                // file.
                if (classSeriesMap.Count < 1)
                {
                    zalneBex.Logger.DFRalvezo.Warn(String.Format("Empty derivatives structure in RALVEZO chain, selection {0}", selection.Name));
                    return chain as OptionChain;
                }

                foreach (var keyItem in classSeriesMap)
                {
                    if (OnProgress != null)
                    {
                        OnProgress.Invoke(0, 0, "Downloading strikes", null, requestId);
                    }

                    if (keyItem.Value == null || keyItem.Value.Count < 1)
                    {
                        continue;
                    }

                    // Tick sizes are looked up once per class, using the first element's
                    // instrument id. The resulting table is then applied to every option in that
                    // class.
                    string instrumentId = keyItem.Value[0].Symbol.LocalSymbol;

                    if (String.IsNullOrEmpty(instrumentId))
                    {
                        continue;
                    }

                    var instrumentDetails = FindInstrument(instrumentId as string, account);
                    if (instrumentDetails == null || (instrumentDetails as InstrumentModel).tickSizeCollection == null ||
                        (instrumentDetails as InstrumentModel).tickSizeCollection.tickSizes == null ||
                        (instrumentDetails as InstrumentModel).tickSizeCollection.tickSizes.Length == 0)
                    {
                        continue; // could not obtain ticks map for instrument
                    }

                    // The table maps each 'from' price threshold to its tick size in ascending
                    // order. A duplicate threshold makes Add throw; the outer handler catches it
                    // and the method returns null.
                    SortedDictionary<double, double> ticksMap = new SortedDictionary<double, double>();

                    foreach (var tickSize in (instrumentDetails as InstrumentModel).tickSizeCollection.tickSizes)
                    {
                        if (tickSize == null || !tickSize.from.HasValue)
                        {
                            continue;
                        }

                        if (!tickSize.size.HasValue)
                        {
                            continue;
                        }

                        // Entries that lack either a threshold or a size are skipped rather than
                        // stored.
                        ticksMap.Add(tickSize.from.Value, tickSize.size.Value);
                    }

                    // All options in the class share the same dictionary instance.
                    foreach (var option in keyItem.Value)
                    {
                        if (!(option is OptionChainElement))
                        {
                            continue;
                        }

                        if ((option as OptionChainElement).Symbol == null)
                        {
                            continue;
                        }

                        (option as OptionChainElement).Symbol.SetTicksMap(ticksMap);
                    }
                }

                // A class that produced no elements from the listing is filled by GetOptionChain2,
                // which uses only the class key and the account.
                foreach (var entry in classSeriesMap)
                {
                    if (entry.Value == null || entry.Value.Count < 1)
                    {
                        foreach (var option in GetOptionChain2(account, entry.Key, OnProgress, requestId))
                        {
                            if (option is OptionChainElement)
                            {
                                (chain as OptionChain).Add(option as OptionChainElement);
                            }
                        }
                    }
                }

                // Only a chain with at least one expiry is logged, given open interest and saved
                // to the cache file.
                if (chain.ExpiriesCount > 0)
                {
                    zalneBex.Logger.DFRalvezo.Info(String.Format("Downloaded {0} containing {1} options.", selection.Name, (chain as OptionChain).OptionsCount));

                    try
                    {
                        // A failure while loading open interest or saving the file is ignored, and
                        // the chain is still returned uncached.
                        OpenInterest.LoadOpenInterest(selection, (OptionChain)chain);

                        (chain as OptionChain).SaveToFile(filePath as string);
                    }
                    catch
                    { }
                }

                return chain as OptionChain;
            }
            catch (Exception ex)
            {
                // Any other unexpected error is logged and reported to the caller as a null chain.
                zalneBex.Logger.DFRalvezo.Error(ex);
                return null;
            }
            finally
            {
                // Runs on every exit path, so each call produces exactly one timing log line.
                c.Stop();
                zalneBex.Logger.DFRalvezo.DebugFormat("GetOptionChain(): Completed in {0} ms", c.ElapsedMilliseconds);
            }
        }
    }
}
