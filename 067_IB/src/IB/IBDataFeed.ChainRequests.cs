/*
 * Nested helper types of the IB data feed. One posts a local cache file to a configured URL as a
 * multipart form. Another turns one strike of an option chain part into one chain element per
 * requested right and adds them to the request's chain. Small holder classes return a stored value
 * from callbacks of the form (key, old value), ignoring both arguments. The other types wrap a
 * strike average, a contracts-cache progress dialog, and the kinds of contract-details request.
 */
using System;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Threading.Tasks;
using System.Net.Http;

using DataFeed;
using IB.Resources;
using beeUI;

using IBApi;
using beeNetwork;
using zalneBex;
using System.Globalization;
using calneVo;
using OrderEntry;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        private sealed class CacheRequest
        {
            public string fileName;

            /// <summary>
            /// Any failure while reading or posting is caught and logged, so awaiting this task
            /// does not fault on upload errors. The URL lookup and file-name extraction run before
            /// the try, so they are not covered.
            /// </summary>
            internal async Task UploadFileAsync()
            {
                var url = ConfigurationManager.AppSettings.Get("IBCacheUploadURL");
                var fileName2 = Path.GetFileName(fileName);

                HttpClient httpClient = null;

                try
                {
                    byte[] fileData;

                    // The file is read under the shared local-cache lock, so the read cannot
                    // overlap other code that takes the same lock.
                    lock (m_localCacheLocker)
                        fileData = File.ReadAllBytes(fileName);

                    var formData = new MultipartFormDataContent();
                    formData.Add(new StringContent(fileName2), "fileName");
                    // The form has two parts: a plain field carrying the bare file name, and the
                    // raw file bytes sent with that same name as the file name.
                    formData.Add(new ByteArrayContent(fileData, 0, fileData.Length), "Fichier_à_intégrer", fileName2);

                    httpClient = new HttpClient();

                    var response = await httpClient.PostAsync(url, formData);
                    // A non-success HTTP status throws here and ends up in the catch, where it is
                    // logged like any other failure.
                    response.EnsureSuccessStatusCode();
                }

                catch (Exception ex)
                {
                    var errorMessage = $"Upload du cache {fileName2} sur le serveur ({url})";

                    Logger.DFIB.Error(errorMessage, ex);
                }

                finally
                {
                    // Each call creates its own client, and this disposes it whether the post
                    // succeeded or not.
                    if (httpClient != null)
                        httpClient.Dispose();
                }
            }
        }

        private sealed class ExpiryHolder
        {
            public OptionChainSelectionSnapshot selected;

            /// <summary>
            /// Both arguments are ignored, so any existing entry is replaced by the stored
            /// selection.
            /// </summary>
            internal OptionChainSelectionSnapshot SelectFrom(DateTime oldKey, OptionChainSelectionSnapshot oldValue)
            {
                return selected;
            }
        }

        internal sealed class ChainRequest
        {
            public SymbolSelection selection;
            public OptionChain chain;
            public double strikeMultiplier;
        }

        private sealed class ChainContext
        {
            public OptionsChainSimpleResult part;
            public ChainRequest request;
        }

        private sealed class OptionChainBuilder
        {
            public string exp;
            public string[] rights;
            public int priceMagnifier;
            public DateTime expiryDateTime;
            public ChainContext chainContext;

            /// <summary>
            /// For each right, the contract combines the underlying's currency, security type and
            /// symbol with the chain part's exchange, multiplier and trading class. Rights whose
            /// contract resolves to no SymbolSelection are skipped. Each resolved one is filled in
            /// and appended to the request's chain.
            /// </summary>
            internal void AddOptionElements(double strike)
            {
                var part = chainContext.part;
                var selection = chainContext.request.selection;

                foreach (var right in rights)
                {
                    var contract = new Contract
                    {
                        Currency = selection.OptionsData.IB_Symbol.Currency,
                        Exchange = part.Exchange,
                        Multiplier = part.Multiplier,
                        Right = right,
                        LastTradeDateOrContractMonth = exp,
                        Strike = strike,
                        SecType = selection.OptionsData.IB_Symbol.SecurityType,
                        Symbol = selection.OptionsData.IB_Symbol.Symbol,
                        TradingClass = part.TradingClass
                    };

                    var symbolSel = GetSymbolSelectionFromContract(contract, null, false);

                    if (symbolSel == null)
                        continue;

                    // A magnifier of 0 is treated as 1, so the stored magnifier is never zero.
                    symbolSel.PriceMagnifier = priceMagnifier;

                    if (symbolSel.PriceMagnifier == 0)
                        symbolSel.PriceMagnifier = 1;

                    symbolSel.SmartExchangeCombo = selection.OptionsData.IB_Symbol.SmartExchangeCombo;

                    // The element's strike is scaled by strikeMultiplier, for example 25 × 0.01 =
                    // 0.25. The unscaled strike is kept on Symbol.Strike further down.
                    var optionElement = new OptionChainElement
                    {
                        Expiry = expiryDateTime,
                        Strike = strike * chainContext.request.strikeMultiplier,
                        Series = right == "C" ? OptionSeries.CALL : OptionSeries.PUT,
                        Symbol = symbolSel
                    };

                    optionElement.Symbol.PointValue = selection.OptionsData.PointValue;
                    optionElement.Symbol.LotSize = selection.OptionsData.LotSize;

                    //Les SymbolSelection possèdent des infos comme le nom ou le lot size, necessaire pour eDate. On les complète si besoin
                    var value = optionElement.Symbol.PointValue * optionElement.Symbol.LotSize;

                    //Si le point value est différent de celui rentré dans les propriétés de l'option, on calcule 
                    if (value.ToString(CultureInfo.InvariantCulture) != part.Multiplier)
                    {
                        //Le multiplier renvoyé par le serveur n'est pas pertinent pour les contrats EFP
                        if (optionElement.Symbol.SecurityType != SecurityType.EFP)
                        {
                            optionElement.Symbol.Multiplier = part.Multiplier;

                            // The value variable is reused as the parse target. Example:
                            // PointValue 1, LotSize 1 and multiplier "100" give "1" ≠ "100", so
                            // LotSize becomes 100 / 1 = 100. With PointValue 10, LotSize 1 and
                            // multiplier "50", the else branch sets PointValue to 50 / 1 = 50.
                            if (double.TryParse(part.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                            {
                                if (Math.Abs(optionElement.Symbol.PointValue - 1.0) < double.Epsilon)
                                {
                                    //On calcule le lotsize quand pointvalue vaut 1 => l'intérêt est de pouvoir calculer un PL.
                                    optionElement.Symbol.LotSize = value / optionElement.Symbol.PointValue;
                                }
                                else
                                {
                                    optionElement.Symbol.PointValue = value / optionElement.Symbol.LotSize;
                                }
                            }
                        }
                    }

                    optionElement.Symbol.Strike = strike;

                    // on construit ici l'id selon le format utilisé dans la DB pour les options au lieu de prendre ce qui va être écrit dans le contrat chez IB qui a bien souvent une expression beaucoup plus courte (problèmes de longueur de symboles chez IB notamment)
                    var sb = new StringBuilder();
                    // The name is built as right letter, scaled strike in invariant culture, a
                    // space, then the converted expiry date. A non-blank trading class is appended
                    // in brackets, for example "C125 <date>[XYZ]".
                    sb.Append(optionElement.Series == OptionSeries.CALL ? "C" : "P");
                    sb.Append(optionElement.Strike.ToString(CultureInfo.InvariantCulture));
                    sb.Append(' ');
                    sb.Append(optionElement.Expiry.DateFromAmericanToEuropeanDDMMYYYY());

                    if (!string.IsNullOrWhiteSpace(part.TradingClass))
                        sb.Append('[').Append(part.TradingClass).Append(']');

                    optionElement.Symbol.Name = sb.ToString();
                    optionElement.Symbol.TickID = selection.OptionsData.TickID;
                    optionElement.Symbol.BrokerCostsID = selection.OptionsData.BrokerCostsID;

                    // A currency ID already resolved from the contract is kept. Only a
                    // non-positive one is replaced by the underlying's ID.
                    if (optionElement.Symbol.CurrencyID <= 0)
                        optionElement.Symbol.CurrencyID = selection.OptionsData.IB_Symbol.CurrencyID;

                    // A new list is created, so later changes to the selection's market IDs do not
                    // show through on the element.
                    if (selection.OptionsMarketIDs != null)
                        optionElement.Symbol.MarketIDs = new List<int>(selection.OptionsMarketIDs);

                    chainContext.request.chain.Add(optionElement);
                }
            }
        }

        private sealed class StrikeAverager
        {
            public double avgStrike;
            public Func<double, double> strikeSelector;

            internal double DeviationFromAverage(double strike)
            {
                // The result is the absolute distance from the average, for example an average of
                // 100 and a strike of 95 give 5.
                return Math.Abs(strike - avgStrike);
            }
        }

        private sealed class ContractDetailsHolder
        {
            public ContractDetails condet;

            /// <summary>
            /// Ignores both arguments and returns the stored details, replacing any existing value.
            /// </summary>
            internal ContractDetails GetContractDetails(string oldKey, ContractDetails oldValue)
            {
                return condet;
            }
        }

        private sealed class ExpiryPairHolder
        {
            public Tuple<int, DateTime> pair;

            /// <summary>
            /// Returns the stored pair no matter what the key or old value are.
            /// </summary>
            internal Tuple<int, DateTime> GetFirstPair(string oldKey, Tuple<int, DateTime> oldValue)
            {
                return pair;
            }

            /// <summary>
            /// Same behaviour as GetFirstPair, returning the one stored pair.
            /// </summary>
            internal Tuple<int, DateTime> GetSecondPair(string oldKey, Tuple<int, DateTime> oldValue)
            {
                return pair;
            }
        }

        internal sealed class ContractsCacheProgressHandler
        {
            public frmProgress progress;
            public bool modal;

            /// <summary>
            /// Must run before ShowModal or CloseProgress, because both use the progress field
            /// without a null check.
            /// </summary>
            internal void CreateProgress()
            {
                progress = CreateContractsCacheProgress();
            }

            internal void ShowModal()
            {
                // The flag is set before ShowDialog blocks this thread, so code checking it while
                // the dialog is open sees true.
                modal = true;
                progress.ShowDialog();
            }

            internal void CloseProgress()
            {
                // Disposing the dialog also closes it, whether it was shown modally or not.
                progress.Dispose();
            }
        }

        /// <summary>
        /// Values are given explicitly, so the numeric value of each kind stays fixed if members
        /// are reordered.
        /// </summary>
        private enum ContractDetailsRequestType
        {
            OPTIONS_CHAIN = 0,
            FUTURES_CHAIN = 1,
            TICKS = 2,
            CONTRACT_ID = 3,
            OPTIONS_CHAIN_SIMPLE = 4,
        }
    }
}
