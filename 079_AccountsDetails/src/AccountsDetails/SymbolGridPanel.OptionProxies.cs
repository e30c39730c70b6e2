/*
 * Static helpers here read a grid panel's visual style, build a Black-Scholes call or put
 * calculator for an option chain element, solve for implied volatility, read from a stream and
 * test a double for infinity. The nested FilterDelegateCache holds one shared Instance and many
 * static delegate slots typed over grid events and PreloadedSymbolData. Its instance methods are
 * of three kinds: grid event handlers that hand their event args to helpers on other controls, a
 * handler that launches an external program for the signed-in user, and accessors that each return
 * one PreloadedSymbolData property. Several accessor groups return the same property under
 * different names. No method in this file writes any of the static slots.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using elbeRen;
using static SymbolManagerConnector.UnderlyingGrid;

namespace AccountsDetails
{
    internal sealed partial class SymbolGridPanel : UserControl
    {
        /// <summary>
        /// Returns the GridPanelStyle of the given default styles, typed as a GridPanelVisualStyle.
        /// </summary>
        internal static GridPanelVisualStyle GetGridPanelStyle<T0>(T0 styles, int key1, int key2) where T0 : DefaultVisualStyles
        {
            // The property is read as the base VisualStyle type and narrowed on the next line.
            VisualStyle style = styles.GridPanelStyle;
            // The 'as' cast yields null, not an exception, when the stored style is null or is not
            // a GridPanelVisualStyle, so callers should check the result.
            return style as GridPanelVisualStyle;
        }

        /// <summary>
        /// A new calculator is created for the given chain element on each call, and nothing is
        /// cached here. OptionCalc.CreateOptionCalc (023's chain-element factory) is left out of that part: the
        /// Black-Scholes calculator of the element's series, at its expiry and strike, as 048 does.
        /// </summary>
        internal static OptionCalc ResolveOptionCalc<T0>(T0 element, char key1, char key2) where T0 : OptionChainElement
        {
            // A missing chain element gives a null calculator rather than an exception.
            if (element == null)
                return null;
            // Only OptionSeries.CALL selects the call calculator; every other series value, not
            // just a put, falls through to the put calculator.
            OptionCalc calc = element.Series == OptionSeries.CALL ? new OptionCalcBlackScholesCall() : new OptionCalcBlackScholesPut();
            // Expiry and strike are copied from the element; other calculator inputs such as
            // price, days and rate are not set here and are passed later, as
            // CalculateImpliedVolatility does.
            calc.ExpiryDate = element.Expiry;
            calc.Strike = element.Strike;
            return calc;
        }

        /// <summary>
        /// Solves for volatility with the given calculator, passing the option price, call or put
        /// flag, days to expiry, underlying price, strike and rate straight through and returning
        /// its result unchanged.
        /// </summary>
        internal static double CalculateImpliedVolatility<T0>(T0 calc, double price, bool isCall, int days, double underlying, double strike, double rate, int key1, int key2) where T0 : OptionCalc
        {
            return calc.CalculateVolatility(price, isCall, days, underlying, strike, rate);
        }

        /// <summary>
        /// Returns the number of bytes Stream.Read stored into buffer from offset onward; this can
        /// be fewer than count, and 0 means the end of the stream was reached.
        /// </summary>
        internal static int ReadFromStream<T0>(T0 stream, byte[] buffer, int offset, int count, int defaultValue, short key) where T0 : Stream
        {
            return stream.Read(buffer, offset, count);
        }

        /// <summary>
        /// True for both positive and negative infinity; NaN and every finite value give false, so
        /// 1.0/0.0 gives true but 0.0/0.0 gives false.
        /// </summary>
        internal static bool IsInfiniteValue(double value, char key1, int key2)
        {
            return double.IsInfinity(value);
        }

        [Serializable]
        internal sealed partial class FilterDelegateCache
        {
            /// <summary>
            /// One shared instance, created when the type is first used; the static delegate slots
            /// below belong to the type, not to this instance, so [Serializable] does not carry
            /// them when an instance is serialized.
            /// </summary>
            public static readonly FilterDelegateCache Instance = new FilterDelegateCache();

            /// <summary>
            /// Grid event handler slots matching the instance handlers below; each starts as null
            /// and nothing in this class assigns it.
            /// </summary>
            public static EventHandler<GridFilterPopupOpeningEventArgs> FilterPopupOpeningHandler;

            public static EventHandler<GridFilterPopupLoadEventArgs> FilterPopupLoadHandler;

            public static EventHandler<GridFilterHelpOpeningEventArgs> FilterHelpOpeningHandler;

            public static EventHandler<GridGetCellFormattedValueEventArgs> GetCellFormattedValueHandler;

            public static EventHandler<GridGetCellStyleEventArgs> GetCellStyleHandler;

            public static EventHandler GenericEventHandler;

            /// <summary>
            /// Selector and predicate slots over PreloadedSymbolData, grouped by the property type
            /// they return; like the handler slots, each starts as null.
            /// </summary>
            public static Func<PreloadedSymbolData, bool> HasOptionsPredicate;

            public static Func<PreloadedSymbolData, bool> OwnerPredicate;

            public static Func<PreloadedSymbolData, string> CategoryNameSelector;

            public static Func<PreloadedSymbolData, string> CategoryNameGetter;

            public static Func<PreloadedSymbolData, string> CategoryNameKey;

            public static Func<PreloadedSymbolData, string> CategoryNameLabel;

            public static Func<PreloadedSymbolData, int> CategoryIdSelector;

            public static Func<PreloadedSymbolData, int> CategoryIdGetter;

            public static Func<PreloadedSymbolData, int> CategoryIdKey;

            public static Func<PreloadedSymbolData, int> CategoryIdLabel;

            public static Func<PreloadedSymbolData, string> CategoryNameText;

            public static Func<PreloadedSymbolData, string> CategoryNameDisplay;

            public static Func<PreloadedSymbolData, string> CategoryNameSource;

            public static Func<PreloadedSymbolData, string> CategoryNameValue;

            public static Func<PreloadedSymbolData, int> CategoryIdText;

            public static Func<PreloadedSymbolData, int> CategoryIdDisplay;

            public static Func<PreloadedSymbolData, int> CategoryIdSource;

            public static Func<PreloadedSymbolData, int> CategoryIdValue;

            /// <summary>
            /// The expiry slots return DateTime? so that a symbol with no expiry can yield null.
            /// </summary>
            public static Func<PreloadedSymbolData, DateTime?> ExpirySelector;

            public static Func<PreloadedSymbolData, DateTime?> ExpiryGetter;

            public static Func<PreloadedSymbolData, DateTime?> ExpiryKey;

            public static Func<PreloadedSymbolData, DateTime?> ExpiryLabel;

            public static Func<PreloadedSymbolData, bool> HasOptionsTest;

            public static Func<PreloadedSymbolData, bool> OwnerTest;

            public static Func<PreloadedSymbolData, bool> HasOptionsCheck;

            public static Func<PreloadedSymbolData, bool> OwnerCheck;

            public static Func<PreloadedSymbolData, string> CurrencyNameSelector;

            public static Func<PreloadedSymbolData, string> CurrencyNameGetter;

            public static Func<PreloadedSymbolData, string> CurrencyNameKey;

            public static Func<PreloadedSymbolData, string> CurrencyNameLabel;

            public static Func<PreloadedSymbolData, double> LotSizeSelector;

            public static Func<PreloadedSymbolData, double> LotSizeGetter;

            public static Func<PreloadedSymbolData, double> LotSizeKey;

            public static Func<PreloadedSymbolData, double> LotSizeLabel;

            public static Func<PreloadedSymbolData, string> CurrencyNameText;

            public static Func<PreloadedSymbolData, string> CurrencyNameDisplay;

            public static Func<PreloadedSymbolData, string> CurrencyNameSource;

            public static Func<PreloadedSymbolData, string> CurrencyNameValue;

            public static Func<PreloadedSymbolData, int> CurrencyIdSelector;

            public static Func<PreloadedSymbolData, int> CurrencyIdGetter;

            public static Func<PreloadedSymbolData, int> CurrencyIdKey;

            public static Func<PreloadedSymbolData, int> CurrencyIdLabel;

            public static Func<PreloadedSymbolData, string> IsinSelector;

            public static Func<PreloadedSymbolData, string> IsinGetter;

            public static Func<PreloadedSymbolData, string> IsinKey;

            public static Func<PreloadedSymbolData, string> IsinLabel;

            public static Func<PreloadedSymbolData, int> CategoryIdCode;

            public static Func<PreloadedSymbolData, int> CategoryIdIndex;

            public static Func<PreloadedSymbolData, int> CategoryIdRank;

            public static Func<PreloadedSymbolData, int> CategoryIdTag;

            public static Func<PreloadedSymbolData, double> LotSizeText;

            public static Func<PreloadedSymbolData, double> LotSizeDisplay;

            public static Func<PreloadedSymbolData, double> LotSizeSource;

            public static Func<PreloadedSymbolData, double> LotSizeValue;

            public static Func<PreloadedSymbolData, string> MarketNameSelector;

            public static Func<PreloadedSymbolData, string> MarketNameGetter;

            public static Func<PreloadedSymbolData, string> MarketNameKey;

            public static Func<PreloadedSymbolData, string> MarketNameLabel;

            public static Func<PreloadedSymbolData, int> CurrencyIdCode;

            public static Func<PreloadedSymbolData, int> CurrencyIdIndex;

            public static Func<PreloadedSymbolData, int> CurrencyIdRank;

            public static Func<PreloadedSymbolData, int> CurrencyIdTag;

            public static Func<PreloadedSymbolData, string> IsinText;

            public static Func<PreloadedSymbolData, string> IsinDisplay;

            public static Func<PreloadedSymbolData, string> IsinSource;

            public static Func<PreloadedSymbolData, string> IsinValue;

            public static Func<PreloadedSymbolData, string> MarketNameText;

            public static Func<PreloadedSymbolData, string> MarketNameDisplay;

            public static Func<PreloadedSymbolData, string> MarketNameSource;

            public static Func<PreloadedSymbolData, string> MarketNameValue;

            public static Func<PreloadedSymbolData, int> CurrencyIdText;

            public static Func<PreloadedSymbolData, int> CurrencyIdDisplay;

            public static Func<PreloadedSymbolData, int> CurrencyIdSource;

            public static Func<PreloadedSymbolData, int> CurrencyIdValue;

            public static Func<PreloadedSymbolData, bool> HasOptionsMatch;

            public static Func<PreloadedSymbolData, bool> OwnerMatch;

            public static Func<PreloadedSymbolData, bool> HasOptionsFilter;

            public static Func<PreloadedSymbolData, bool> OwnerFilter;

            public static Func<PreloadedSymbolData, bool> HasOptionsAccept;

            public static Func<PreloadedSymbolData, bool> OwnerAccept;

            public static Func<PreloadedSymbolData, bool> HasOptionsValid;

            public static Func<PreloadedSymbolData, bool> OwnerValid;

            public static Func<PreloadedSymbolData, string> MarketNameAlias;

            /// <summary>
            /// The constructor does nothing; the instance exists only so its methods can be bound
            /// as delegates.
            /// </summary>
            public FilterDelegateCache()
            {
            }

            /// <summary>
            /// Passes the popup-opening args and the flag true to the BalanceGridControl helper, so
            /// the effect on the filter popup is decided there.
            /// </summary>
            internal void OnFilterPopupOpening(object sender, GridFilterPopupOpeningEventArgs e)
            {
                BalanceGridControl.SetFilterPopupCancel<GridFilterPopupOpeningEventArgs>(e, true, '\u01C4', 506);
            }

            /// <summary>
            /// Same pattern for the filter popup load event, with the flag true handed to the
            /// SymbolSelectionControl helper.
            /// </summary>
            internal void OnFilterPopupLoad(object sender, GridFilterPopupLoadEventArgs e)
            {
                SymbolSelectionControl.SetFilterPopupCancel<GridFilterPopupLoadEventArgs>(e, true, 694, 712);
            }

            /// <summary>
            /// The filter help event args go with the flag true to the StrategyParametersForm
            /// helper.
            /// </summary>
            internal void OnFilterHelpOpening(object sender, GridFilterHelpOpeningEventArgs e)
            {
                StrategyParametersForm.SetCancelFlag<GridFilterHelpOpeningEventArgs>(e, true, '\u0107', '\u0148');
            }

            /// <summary>
            /// Cell text formatting is left to the SymbolSelectionControl helper; this handler adds
            /// nothing of its own.
            /// </summary>
            internal void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
            {
                SymbolSelectionControl.FormatGridCellValue<GridGetCellFormattedValueEventArgs>(e, 849, 786);
            }

            /// <summary>
            /// Cell styling is handed back to the outer SymbolGridPanel's ForwardGetCellStyle.
            /// </summary>
            internal void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
            {
                SymbolGridPanel.ForwardGetCellStyle<GridGetCellStyleEventArgs>(e, 938, 942);
            }

            /// <summary>
            /// Builds a program path next to the startup assembly, checks it, and starts that
            /// program with the user's e-mail and password as arguments.
            /// </summary>
            internal void OpenAccountLink(object sender, EventArgs e)
            {
                // The first path part comes from the startup assembly's location, run through
                // ResolveFolderName; the second is a looked-up string; CombinePaths joins the two.
                string path = FeedHelpers.CombinePaths<string, string>(
                    SymbolGridPanel.ResolveFolderName<string>(
                        OblaRel.Properties.Resources.GetLocation<Assembly>(BalanceGridControl.GetStartupAssembly(180, 160), '\u032C', '\u0302'),
                        '\u009A', 207),
                    AccountTabsControl.LookupString(null, 7, 1658871053, null),
                    1008, 938);

                // If the path check fails, the handler returns quietly and no process is started
                // or error shown.
                if (!LoginPanel.HasValueOrFile<string>(path, '\u03C6', '\u03F4'))
                    return;

                // The looked-up format string receives the e-mail as {0} and the password as {1},
                // both read from calneVo.UserInfo at click time.
                string arguments = string.Format(AccountTabsControl.LookupString(null, 8, 1658871086, null), calneVo.UserInfo.EMail, calneVo.UserInfo.Password);

                // Process.Start launches the program and returns at once; it throws if the file
                // cannot be started, and nothing here catches that.
                Process.Start(path, arguments);
            }

            /// <summary>
            /// Returns the symbol's HasOptions flag unchanged; ReadHasOptions, FetchHasOptions,
            /// QueryHasOptions and LoadHasOptions below return the same value.
            /// </summary>
            internal bool GetHasOptions(PreloadedSymbolData data)
            {
                return data.HasOptions;
            }

            /// <summary>
            /// True only when Owner is strictly below zero, so -1 gives true while 0 and any
            /// positive owner give false.
            /// </summary>
            internal bool IsOwnerNegative(PreloadedSymbolData data)
            {
                return data.Owner < 0;
            }

            /// <summary>
            /// Returns CategoryName as stored; ReadCategoryName, FetchCategoryName and
            /// QueryCategoryName below give the identical result.
            /// </summary>
            internal string GetCategoryName(PreloadedSymbolData data)
            {
                return data.CategoryName;
            }

            /// <summary>
            /// Same result as GetCategoryName.
            /// </summary>
            internal string ReadCategoryName(PreloadedSymbolData data)
            {
                return data.CategoryName;
            }

            internal string FetchCategoryName(PreloadedSymbolData data)
            {
                return data.CategoryName;
            }

            internal string QueryCategoryName(PreloadedSymbolData data)
            {
                return data.CategoryName;
            }

            /// <summary>
            /// Returns CategoryID; the Read, Fetch and Query variants below are identical.
            /// </summary>
            internal int GetCategoryId(PreloadedSymbolData data)
            {
                return data.CategoryID;
            }

            internal int ReadCategoryId(PreloadedSymbolData data)
            {
                return data.CategoryID;
            }

            internal int FetchCategoryId(PreloadedSymbolData data)
            {
                return data.CategoryID;
            }

            internal int QueryCategoryId(PreloadedSymbolData data)
            {
                return data.CategoryID;
            }

            /// <summary>
            /// Returns CurrencyName; the three variants that follow return the same property.
            /// </summary>
            internal string GetCurrencyName(PreloadedSymbolData data)
            {
                return data.CurrencyName;
            }

            internal string ReadCurrencyName(PreloadedSymbolData data)
            {
                return data.CurrencyName;
            }

            internal string FetchCurrencyName(PreloadedSymbolData data)
            {
                return data.CurrencyName;
            }

            internal string QueryCurrencyName(PreloadedSymbolData data)
            {
                return data.CurrencyName;
            }

            /// <summary>
            /// Returns CurrencyID; the Read, Fetch and Query variants below match it.
            /// </summary>
            internal int GetCurrencyId(PreloadedSymbolData data)
            {
                return data.CurrencyID;
            }

            internal int ReadCurrencyId(PreloadedSymbolData data)
            {
                return data.CurrencyID;
            }

            internal int FetchCurrencyId(PreloadedSymbolData data)
            {
                return data.CurrencyID;
            }

            internal int QueryCurrencyId(PreloadedSymbolData data)
            {
                return data.CurrencyID;
            }

            /// <summary>
            /// Returns the nullable Expiry as is, so null means the symbol has no expiry; the three
            /// variants below return the same value.
            /// </summary>
            internal DateTime? GetExpiry(PreloadedSymbolData data)
            {
                return data.Expiry;
            }

            internal DateTime? ReadExpiry(PreloadedSymbolData data)
            {
                return data.Expiry;
            }

            internal DateTime? FetchExpiry(PreloadedSymbolData data)
            {
                return data.Expiry;
            }

            internal DateTime? QueryExpiry(PreloadedSymbolData data)
            {
                return data.Expiry;
            }

            /// <summary>
            /// Same result as GetHasOptions.
            /// </summary>
            internal bool ReadHasOptions(PreloadedSymbolData data)
            {
                return data.HasOptions;
            }

            internal bool FetchHasOptions(PreloadedSymbolData data)
            {
                return data.HasOptions;
            }

            internal bool QueryHasOptions(PreloadedSymbolData data)
            {
                return data.HasOptions;
            }

            internal bool LoadHasOptions(PreloadedSymbolData data)
            {
                return data.HasOptions;
            }

            /// <summary>
            /// Returns the Isin string as stored, with no trimming or check; the Read, Fetch and
            /// Query variants return the same value.
            /// </summary>
            internal string GetIsin(PreloadedSymbolData data)
            {
                return data.Isin;
            }

            internal string ReadIsin(PreloadedSymbolData data)
            {
                return data.Isin;
            }

            internal string FetchIsin(PreloadedSymbolData data)
            {
                return data.Isin;
            }

            internal string QueryIsin(PreloadedSymbolData data)
            {
                return data.Isin;
            }

            /// <summary>
            /// Returns LotSize as a double; the three variants below are identical.
            /// </summary>
            internal double GetLotSize(PreloadedSymbolData data)
            {
                return data.LotSize;
            }

            internal double ReadLotSize(PreloadedSymbolData data)
            {
                return data.LotSize;
            }

            internal double FetchLotSize(PreloadedSymbolData data)
            {
                return data.LotSize;
            }

            internal double QueryLotSize(PreloadedSymbolData data)
            {
                return data.LotSize;
            }

            /// <summary>
            /// Returns MarketName unchanged.
            /// </summary>
            internal string GetMarketName(PreloadedSymbolData data)
            {
                return data.MarketName;
            }

            /// <summary>
            /// Same result as GetMarketName.
            /// </summary>
            internal string ReadMarketName2(PreloadedSymbolData data)
            {
                return data.MarketName;
            }
        }
    }
}
