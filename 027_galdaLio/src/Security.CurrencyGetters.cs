/*
 * Adds to the partial Security class a block of private getters that each hand back one stored
 * member as object, covering asset-currency amounts, contract-level and position-level
 * sensitivities, bond accruals, intrinsic values, trading figures and window dates. Two nested
 * helper types follow. PropertyChangeHandler keeps three shared preset descriptors, each filled
 * with a cell type or a label. ValueSelectors is a serializable singleton with static delegate
 * slots and instance methods that return fixed defaults, a trade test, a trade quantity and an
 * hour-minute code. Both nested static constructors call EnsureResolverRegistered before they
 * build any instance.
 */
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;

namespace galdaLio
{
    public partial class Security : IDisposable
    {
        /// <summary>
        /// Each getter from here to GetNotionalMode reads one member and returns it as object
        /// without computing, converting or checking anything, so a null or default member comes
        /// back as it is; callers must cast the result back to the member's own type.
        /// </summary>
        private object GetContractRhoCurrency()
        {
            // The _AssetCurrency suffix marks the asset-currency variant; several getters below
            // pair such a member with an unsuffixed one of the same name.
            return ContractRho_AssetCurrency;
        }
        private object GetDeltaCorrectionCurrency()
        {
            return DeltaCorrectionAmount_AssetCurrency;
        }
        private object GetPositionTimeValueCurrency()
        {
            // Position-level getters mirror the contract-level ones further down (Vanna, Vomma,
            // Charm, Veta, Color, Speed, Ultima, Zomma), each reading its own member, so the two
            // sets can differ.
            return PositionTimeValue_AssetCurrency;
        }
        private object GetPositionVannaCurrency()
        {
            return PositionVanna_AssetCurrency;
        }
        private object GetPositionVommaCurrency()
        {
            return PositionVomma_AssetCurrency;
        }
        private object GetPositionCharmCurrency()
        {
            return PositionCharm_AssetCurrency;
        }
        private object GetPositionVetaCurrency()
        {
            return PositionVeta_AssetCurrency;
        }
        private object GetPositionColorCurrency()
        {
            return PositionColor_AssetCurrency;
        }
        private object GetPositionSpeedCurrency()
        {
            return PositionSpeed_AssetCurrency;
        }
        private object GetPositionUltimaCurrency()
        {
            return PositionUltima_AssetCurrency;
        }
        private object GetPositionZommaCurrency()
        {
            return PositionZomma_AssetCurrency;
        }
        /// <summary>
        /// Contract-level counterparts of the position getters above, in the same order of
        /// sensitivities.
        /// </summary>
        private object GetContractVannaCurrency()
        {
            return ContractVanna_AssetCurrency;
        }
        private object GetContractVommaCurrency()
        {
            return ContractVomma_AssetCurrency;
        }
        private object GetContractCharmCurrency()
        {
            return ContractCharm_AssetCurrency;
        }
        private object GetContractVetaCurrency()
        {
            return ContractVeta_AssetCurrency;
        }
        private object GetContractColorCurrency()
        {
            return ContractColor_AssetCurrency;
        }
        private object GetContractSpeedCurrency()
        {
            return ContractSpeed_AssetCurrency;
        }
        private object GetContractUltimaCurrency()
        {
            return ContractUltima_AssetCurrency;
        }
        private object GetContractZommaCurrency()
        {
            // Copying into a local first adds no step; the caller gets exactly the member's value
            // as read.
            object result = ContractZomma_AssetCurrency;
            return result;
        }
        private object GetExpectedDividends()
        {
            // Same pattern as above: the local is returned unchanged, so this behaves like a
            // direct return.
            object result = ExpectedDividends_AssetCurrency;
            return result;
        }
        private object GetRealizedDividends()
        {
            return RealizedDividends_AssetCurrency;
        }
        private object GetExoticPayout()
        {
            return ExoticPayout_AssetCurrency;
        }
        private object GetRealizedGamma()
        {
            return RealizedGamma_AssetCurrency;
        }
        /// <summary>
        /// This getter reads the asset-currency member, while GetNotionalDelta2 below reads the
        /// unsuffixed NotionalDelta, so the two can return different figures.
        /// </summary>
        private object GetNotionalDeltaCurrency()
        {
            return NotionalDelta_AssetCurrency;
        }
        /// <summary>
        /// Returns the plain NotionalDelta, not the _AssetCurrency variant read by
        /// GetNotionalDeltaCurrency.
        /// </summary>
        private object GetNotionalDelta2()
        {
            return NotionalDelta;
        }
        private object GetGammaUnderlyingRatio()
        {
            return GammaUnderlyingRatio;
        }
        private object GetCoupon()
        {
            object result = Coupon;
            return result;
        }
        /// <summary>
        /// The bond accruals come in two forms: these two read the asset-currency members, and the
        /// next pair reads the unsuffixed ones.
        /// </summary>
        private object GetAccruedBondRateoCurrency()
        {
            return AccruedBondRateo_AssetCurrency;
        }
        private object GetUnRealizedBondRateoCurrency()
        {
            return UnRealizedBondRateo_AssetCurrency;
        }
        /// <summary>
        /// Unsuffixed counterpart of GetAccruedBondRateoCurrency; it reads a separate member.
        /// </summary>
        private object GetAccruedBondRateo()
        {
            return AccruedBondRateo;
        }
        private object GetUnRealizedBondRateo()
        {
            return UnRealizedBondRateo;
        }
        /// <summary>
        /// Conventions are returned boxed like the numeric figures, so a caller has to cast to the
        /// member's actual type before comparing.
        /// </summary>
        private object GetOptionPremiumConvention()
        {
            return OptionPremiumConvention;
        }
        private object GetOptionDeltaConvention()
        {
            return OptionDeltaConvention;
        }
        private object GetBidAskVolume()
        {
            return BidAskVolume;
        }
        /// <summary>
        /// The absolute change and the percent change are separate members; neither getter derives
        /// one from the other.
        /// </summary>
        private object GetDailyPriceChange()
        {
            return DailyPriceChange;
        }
        private object GetDailyPriceChangePercent()
        {
            return DailyPriceChangePercent;
        }
        private object GetAnnualizedPremiumPercent()
        {
            return AnnualizedPremiumPercent;
        }
        /// <summary>
        /// Intrinsic value is exposed in five forms: the unsuffixed IntrinsicValue here, plus
        /// contract and position level, each with and without the asset-currency suffix; every form
        /// reads its own member.
        /// </summary>
        private object GetIntrinsicValue()
        {
            return IntrinsicValue;
        }
        private object GetContractIntrinsicValueCurrency()
        {
            return ContractIntrinsicValue_AssetCurrency;
        }
        private object GetPositionIntrinsicValueCurrency()
        {
            return PositionIntrinsicValue_AssetCurrency;
        }
        private object GetContractIntrinsicValue()
        {
            return ContractIntrinsicValue;
        }
        private object GetPositionIntrinsicValue()
        {
            return PositionIntrinsicValue;
        }
        private object GetOpenInterest()
        {
            return OpenInterest;
        }
        private object GetDailyPL()
        {
            return DailyPL;
        }
        /// <summary>
        /// The window start and end dates are returned as stored; nothing here checks that the
        /// start falls before the end.
        /// </summary>
        private object GetWindowStartDate()
        {
            return WindowStartDate;
        }
        private object GetWindowEndDate()
        {
            return WindowEndDate;
        }
        private object GetNotionalMode()
        {
            return NotionalMode;
        }
        /// <summary>
        /// A small descriptor type whose instances start enabled and visible, with a null Tag and a
        /// Label from the field initializer. Its three shared presets are built once, in the static
        /// constructor.
        /// </summary>
        private sealed class PropertyChangeHandler
        {
            /// <summary>
            /// These three presets are assigned only in the static constructor below and are
            /// readonly afterwards, so every user shares the same three objects; their public
            /// fields stay writable, though.
            /// </summary>
            public static readonly PropertyChangeHandler Default;
            public static readonly PropertyChangeHandler Alternate;
            public static readonly PropertyChangeHandler Fallback;
            static PropertyChangeHandler()
            {
                // This call comes first so that whatever it registers is in place before the label
                // lookups in the initializers below run; moving it after them would change that
                // order.
                galdaLio.Options.FX.FXOptionBinaryCall.EnsureResolverRegistered();
                // Default sets only CellType. Its Label keeps the value from the field
                // initializer, and ForwardType and SourceType stay null.
                Default = new PropertyChangeHandler
                {
                    CellType = typeof(beeUI.CurrencyGridCell)
                };
                // An object initializer runs after the field initializers, so this Label replaces
                // the one assigned at declaration; CellType stays null for this preset.
                Alternate = new PropertyChangeHandler
                {
                    Label = Loader.OptionVolatilitySnapshot.GetCachedString(1, 6, 4, 1108838146)
                };
                // Fallback likewise overwrites the declared Label and leaves every Type field
                // null.
                Fallback = new PropertyChangeHandler
                {
                    Label = galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227022, 0, 15L)
                };
            }
            /// <summary>
            /// A readonly field cannot be set from an object initializer, and the type declares no
            /// constructor, so Tag is null on every instance.
            /// </summary>
            public readonly object Tag = null;
            public bool IsEnabled = true;
            public System.Type CellType;
            /// <summary>
            /// This initializer runs for each new instance before any object initializer, so each
            /// preset performs this lookup once while being built, even the two that then overwrite
            /// Label.
            /// </summary>
            public string Label = galdaLio.Portfolio.PortfolioViewHistoryDataSettings.DecodeString(356351909, 9, 7, null);
            public System.Type ForwardType;
            public bool IsVisible = true;
            public System.Type SourceType;
        }
        [Serializable]
        private sealed partial class ValueSelectors
        {
            /// <summary>
            /// The single shared instance, created in the static constructor. The instance methods
            /// below have the signatures of the static delegate fields (trade to bool, trade to
            /// double, string, object), so the fields can hold methods bound to it.
            /// </summary>
            public static readonly ValueSelectors Instance;
            /// <summary>
            /// Like every delegate slot here, this starts null until assigned, and invoking it
            /// while null throws NullReferenceException; IsTradeIncomplete below has the matching
            /// signature.
            /// </summary>
            public static Func<galdaLio.Trades.Trade, bool> TradeFilter;
            /// <summary>
            /// GetTradeRequestQuantity below has the matching signature.
            /// </summary>
            public static Func<galdaLio.Trades.Trade, double> TradeQuantitySelector;
            /// <summary>
            /// Fifty-seven text slots, the same count as the string-returning methods below
            /// (fifty-five EmptyText methods plus GetFormattedLabel and FormatTimeStamp).
            /// </summary>
            public static Func<string> TextProvider01;
            public static Func<string> TextProvider02;
            public static Func<string> TextProvider03;
            public static Func<string> TextProvider04;
            public static Func<string> TextProvider05;
            public static Func<string> TextProvider06;
            public static Func<string> TextProvider07;
            public static Func<string> TextProvider08;
            public static Func<string> TextProvider09;
            public static Func<string> TextProvider10;
            public static Func<string> TextProvider11;
            public static Func<string> TextProvider12;
            public static Func<string> TextProvider13;
            public static Func<string> TextProvider14;
            public static Func<string> TextProvider15;
            public static Func<string> TextProvider16;
            public static Func<string> TextProvider17;
            public static Func<string> TextProvider18;
            public static Func<string> TextProvider19;
            public static Func<string> TextProvider20;
            public static Func<string> TextProvider21;
            public static Func<string> TextProvider22;
            public static Func<string> TextProvider23;
            public static Func<string> TextProvider24;
            public static Func<string> TextProvider25;
            public static Func<string> TextProvider26;
            public static Func<string> TextProvider27;
            public static Func<string> TextProvider28;
            public static Func<string> TextProvider29;
            public static Func<string> TextProvider30;
            public static Func<string> TextProvider31;
            public static Func<string> TextProvider32;
            public static Func<string> TextProvider33;
            public static Func<string> TextProvider34;
            public static Func<string> TextProvider35;
            public static Func<string> TextProvider36;
            public static Func<string> TextProvider37;
            public static Func<string> TextProvider38;
            public static Func<string> TextProvider39;
            public static Func<string> TextProvider40;
            public static Func<string> TextProvider41;
            public static Func<string> TextProvider42;
            public static Func<string> TextProvider43;
            public static Func<string> TextProvider44;
            public static Func<string> TextProvider45;
            public static Func<string> TextProvider46;
            public static Func<string> TextProvider47;
            public static Func<string> TextProvider48;
            public static Func<string> TextProvider49;
            public static Func<string> TextProvider50;
            public static Func<string> TextProvider51;
            public static Func<string> TextProvider52;
            public static Func<string> TextProvider53;
            public static Func<string> TextProvider54;
            public static Func<string> TextProvider55;
            public static Func<string> TextProvider56;
            public static Func<string> TextProvider57;
            /// <summary>
            /// Object-valued slots with the signature of the GetDefaultValue, GetMinuteCode and
            /// GetMinDateValue methods below.
            /// </summary>
            public static Func<object> ValueProvider01;
            public static Func<object> ValueProvider02;
            public static Func<object> ValueProvider03;
            public static Func<object> ValueProvider04;
            public static Func<object> ValueProvider05;
            public static Func<object> ValueProvider06;
            public static Func<object> ValueProvider07;
            public static Func<object> ValueProvider08;
            public static Func<object> ValueProvider09;
            public static Func<object> ValueProvider10;
            public static Func<object> ValueProvider11;
            public static Func<object> ValueProvider12;
            public static Func<object> ValueProvider13;
            public static Func<object> ValueProvider14;
            public static Func<object> ValueProvider15;
            public static Func<object> ValueProvider16;
            public static Func<object> ValueProvider17;
            public static Func<object> ValueProvider18;
            public static Func<object> ValueProvider19;
            public static Func<object> ValueProvider20;
            public static Func<object> ValueProvider21;
            public static Func<object> ValueProvider22;
            public static Func<object> ValueProvider23;
            public static Func<object> ValueProvider24;
            public static Func<object> ValueProvider25;
            public static Func<object> ValueProvider26;
            public static Func<object> ValueProvider27;
            public static Func<object> ValueProvider28;
            public static Func<object> ValueProvider29;
            public static Func<object> ValueProvider30;
            public static Func<object> ValueProvider31;
            public static Func<object> ValueProvider32;
            public static Func<object> ValueProvider33;
            public static Func<object> ValueProvider34;
            public static Func<object> ValueProvider35;
            public static Func<object> ValueProvider36;
            public static Func<object> ValueProvider37;
            public static Func<object> ValueProvider38;
            public static Func<object> ValueProvider39;
            public static Func<object> ValueProvider40;
            public static Func<object> ValueProvider41;
            public static Func<object> ValueProvider42;
            public static Func<object> ValueProvider43;
            public static Func<object> ValueProvider44;
            public static Func<object> ValueProvider45;
            public static Func<object> ValueProvider46;
            public static Func<object> ValueProvider47;
            public static Func<object> ValueProvider48;
            public static Func<object> ValueProvider49;
            public static Func<object> ValueProvider50;
            public static Func<object> ValueProvider51;
            public static Func<object> ValueProvider52;
            public static Func<object> ValueProvider53;
            public static Func<object> ValueProvider54;
            /// <summary>
            /// Both formatters take a Security.Properties key paired with a string and return a
            /// string; they start null like the other slots.
            /// </summary>
            public static Func<System.Collections.Generic.KeyValuePair<Security.Properties, string>, string> PropertyFormatterFirst;
            public static Func<System.Collections.Generic.KeyValuePair<Security.Properties, string>, string> PropertyFormatterSecond;
            /// <summary>
            /// The same registration call as in PropertyChangeHandler runs before Instance is
            /// created, so it has happened by the time any member of this type is first used.
            /// </summary>
            static ValueSelectors()
            {
                galdaLio.Options.FX.FXOptionBinaryCall.EnsureResolverRegistered();
                Instance = new ValueSelectors();
            }
            /// <summary>
            /// A public parameterless constructor, so more instances than Instance can be made; the
            /// methods touch no instance state, so every instance behaves alike.
            /// </summary>
            public ValueSelectors()
            {
            }
            /// <summary>
            /// True exactly when the trade's IsComplete returns false; it inverts that result and
            /// adds no other test.
            /// </summary>
            internal bool IsTradeIncomplete(galdaLio.Trades.Trade trade)
            {
                return !trade.IsComplete();
            }
            /// <summary>
            /// Reads RequestQuantity as it stands; zero or negative quantities pass through
            /// unchanged.
            /// </summary>
            internal double GetTradeRequestQuantity(galdaLio.Trades.Trade trade)
            {
                return trade.RequestQuantity;
            }
            /// <summary>
            /// Each EmptyText method returns string.Empty rather than null, so a caller can
            /// concatenate or call string methods on the result without a null check.
            /// </summary>
            internal string EmptyText01()
            {
                return string.Empty;
            }
            internal string EmptyText02()
            {
                return string.Empty;
            }
            internal string EmptyText03()
            {
                return string.Empty;
            }
            internal string EmptyText04()
            {
                return string.Empty;
            }
            internal string EmptyText05()
            {
                return string.Empty;
            }
            internal string EmptyText06()
            {
                return string.Empty;
            }
            internal string EmptyText07()
            {
                return string.Empty;
            }
            internal string EmptyText08()
            {
                return string.Empty;
            }
            internal string EmptyText09()
            {
                return string.Empty;
            }
            internal string EmptyText10()
            {
                return string.Empty;
            }
            internal string EmptyText11()
            {
                return string.Empty;
            }
            internal string EmptyText12()
            {
                return string.Empty;
            }
            internal string EmptyText13()
            {
                return string.Empty;
            }
            internal string EmptyText14()
            {
                return string.Empty;
            }
            internal string EmptyText15()
            {
                return string.Empty;
            }
            internal string EmptyText16()
            {
                return string.Empty;
            }
            internal string EmptyText17()
            {
                return string.Empty;
            }
            internal string EmptyText18()
            {
                return string.Empty;
            }
            internal string EmptyText19()
            {
                return string.Empty;
            }
            internal string EmptyText20()
            {
                return string.Empty;
            }
            internal string EmptyText21()
            {
                return string.Empty;
            }
            internal string EmptyText22()
            {
                return string.Empty;
            }
            internal string EmptyText23()
            {
                return string.Empty;
            }
            internal string EmptyText24()
            {
                return string.Empty;
            }
            internal string EmptyText25()
            {
                return string.Empty;
            }
            internal string EmptyText26()
            {
                return string.Empty;
            }
            internal string EmptyText27()
            {
                return string.Empty;
            }
            internal string EmptyText28()
            {
                return string.Empty;
            }
            internal string EmptyText29()
            {
                return string.Empty;
            }
            internal string EmptyText30()
            {
                return string.Empty;
            }
            internal string EmptyText31()
            {
                return string.Empty;
            }
            internal string EmptyText32()
            {
                return string.Empty;
            }
            internal string EmptyText33()
            {
                return string.Empty;
            }
            internal string EmptyText34()
            {
                return string.Empty;
            }
            internal string EmptyText35()
            {
                return string.Empty;
            }
            internal string EmptyText36()
            {
                return string.Empty;
            }
            /// <summary>
            /// The text comes from a lookup with fixed arguments; nothing here formats or caches
            /// it.
            /// </summary>
            internal string GetFormattedLabel()
            {
                return galdaLio.Options.FX.FXOptionPutWindowBarrierUpIn.LookupString(3, 4, 1070608580);
            }
            /// <summary>
            /// Encodes the resolved time as hour times 100 plus minute, then turns it into text.
            /// Example: 14:05 gives 1405, so "1405"; 09:07 gives 907, so "907" with no leading
            /// zero; midnight gives "0". Hours run 0 to 23 and minutes 0 to 59, so results lie
            /// between 0 and 2359 and never end in 60 to 99.
            /// </summary>
            internal string FormatTimeStamp()
            {
                // The two integer arguments are fixed, and the date part of the result is ignored;
                // only Hour and Minute are used.
                DateTime timestamp = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings.ResolveTimestamp(466, 498);
                int code = timestamp.Hour * 100 + timestamp.Minute;
                return code.ToString();
            }
            /// <summary>
            /// The empty-string methods resume here after the two computed ones and behave just
            /// like EmptyText01 to EmptyText36.
            /// </summary>
            internal string EmptyText37()
            {
                return string.Empty;
            }
            internal string EmptyText38()
            {
                return string.Empty;
            }
            internal string EmptyText39()
            {
                return string.Empty;
            }
            internal string EmptyText40()
            {
                return string.Empty;
            }
            internal string EmptyText41()
            {
                return string.Empty;
            }
            internal string EmptyText42()
            {
                return string.Empty;
            }
            internal string EmptyText43()
            {
                return string.Empty;
            }
            internal string EmptyText44()
            {
                return string.Empty;
            }
            internal string EmptyText45()
            {
                return string.Empty;
            }
            internal string EmptyText46()
            {
                return string.Empty;
            }
            internal string EmptyText47()
            {
                return string.Empty;
            }
            internal string EmptyText48()
            {
                return string.Empty;
            }
            internal string EmptyText49()
            {
                return string.Empty;
            }
            internal string EmptyText50()
            {
                return string.Empty;
            }
            internal string EmptyText51()
            {
                return string.Empty;
            }
            internal string EmptyText52()
            {
                return string.Empty;
            }
            internal string EmptyText53()
            {
                return string.Empty;
            }
            internal string EmptyText54()
            {
                return string.Empty;
            }
            internal string EmptyText55()
            {
                return string.Empty;
            }
            /// <summary>
            /// Each GetDefaultValue method returns a fixed default boxed as object: string.Empty, a
            /// double 0.0, an int 0, a bool false, or in two places true or positive infinity. The
            /// boxed type matters: unboxing to any other type throws InvalidCastException, and
            /// boxed int 0 and boxed double 0.0 are not Equal. Example: (double)GetDefaultValue04()
            /// throws, because it boxes an int.
            /// </summary>
            internal object GetDefaultValue01()
            {
                return string.Empty;
            }
            /// <summary>
            /// The literal 0.0 and default(double) are the same value, so the methods below that
            /// use either form return identical boxed doubles.
            /// </summary>
            internal object GetDefaultValue02()
            {
                return 0.0;
            }
            internal object GetDefaultValue03()
            {
                return string.Empty;
            }
            internal object GetDefaultValue04()
            {
                // This boxes an int, unlike the neighbouring double defaults, so a caller
                // expecting a double must convert rather than cast.
                return default(int);
            }
            internal object GetDefaultValue05()
            {
                // Assigning to an object local boxes the int there; the result equals
                // GetDefaultValue04's.
                object result = default(int);
                return result;
            }
            internal object GetDefaultValue06()
            {
                // A string is a reference type, so the typed local changes nothing; string.Empty
                // is returned as is.
                string result = string.Empty;
                return result;
            }
            internal object GetDefaultValue07()
            {
                object result = default(int);
                return result;
            }
            internal object GetDefaultValue08()
            {
                string result = string.Empty;
                return result;
            }
            internal object GetDefaultValue09()
            {
                return 0.0;
            }
            internal object GetDefaultValue10()
            {
                return string.Empty;
            }
            internal object GetDefaultValue11()
            {
                return 0.0;
            }
            internal object GetDefaultValue12()
            {
                return 0.0;
            }
            internal object GetDefaultValue13()
            {
                return 0.0;
            }
            internal object GetDefaultValue14()
            {
                object result = 0.0;
                return result;
            }
            internal object GetDefaultValue15()
            {
                // default(bool) is false.
                return default(bool);
            }
            internal object GetDefaultValue16()
            {
                return string.Empty;
            }
            internal object GetDefaultValue17()
            {
                return default(double);
            }
            internal object GetDefaultValue18()
            {
                return default(double);
            }
            internal object GetDefaultValue19()
            {
                return 0.0;
            }
            internal object GetDefaultValue20()
            {
                return default(double);
            }
            internal object GetDefaultValue21()
            {
                return default(bool);
            }
            internal object GetDefaultValue22()
            {
                return default(double);
            }
            internal object GetDefaultValue23()
            {
                object result = default(double);
                return result;
            }
            internal object GetDefaultValue24()
            {
                return default(double);
            }
            internal object GetDefaultValue25()
            {
                object result = default(double);
                return result;
            }
            internal object GetDefaultValue26()
            {
                return 0.0;
            }
            internal object GetDefaultValue27()
            {
                return default(double);
            }
            internal object GetDefaultValue28()
            {
                return default(double);
            }
            internal object GetDefaultValue29()
            {
                return 0.0;
            }
            internal object GetDefaultValue30()
            {
                return default(double);
            }
            internal object GetDefaultValue31()
            {
                return default(double);
            }
            internal object GetDefaultValue32()
            {
                return default(double);
            }
            /// <summary>
            /// The only default here that is true; GetDefaultValue15 and GetDefaultValue21 return
            /// false.
            /// </summary>
            internal object GetDefaultValue33()
            {
                return true;
            }
            /// <summary>
            /// Same formula as FormatTimeStamp, hour times 100 plus minute, but it returns the
            /// boxed int instead of text and passes different fixed arguments to ResolveTimestamp.
            /// Example: 23:59 gives 2359, and 00:30 gives 30.
            /// </summary>
            internal object GetMinuteCode()
            {
                DateTime timestamp = galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings.ResolveTimestamp(698, 666);
                return timestamp.Hour * 100 + timestamp.Minute;
            }
            internal object GetDefaultValue34()
            {
                return string.Empty;
            }
            /// <summary>
            /// default(DateTime) equals DateTime.MinValue; both GetMinDateValue methods return that
            /// same boxed value.
            /// </summary>
            internal object GetMinDateValue01()
            {
                return default(DateTime);
            }
            internal object GetMinDateValue02()
            {
                return default(DateTime);
            }
            internal object GetDefaultValue35()
            {
                return default(double);
            }
            internal object GetDefaultValue36()
            {
                // The only non-zero numeric default. Every finite double compares less than it,
                // adding or multiplying by a positive finite number keeps it infinite, and
                // subtracting it from itself or multiplying it by zero gives NaN.
                return double.PositiveInfinity;
            }
            internal object GetDefaultValue37()
            {
                return 0.0;
            }
            /// <summary>
            /// Another int default; this and GetDefaultValue04, 05, 07, 44, 45 and 46 box int, not
            /// double.
            /// </summary>
            internal object GetDefaultValue38()
            {
                return default(int);
            }
            internal object GetDefaultValue39()
            {
                return default(double);
            }
            internal object GetDefaultValue40()
            {
                object result = default(double);
                return result;
            }
            internal object GetDefaultValue41()
            {
                return string.Empty;
            }
            internal object GetDefaultValue42()
            {
                return default(double);
            }
            internal object GetDefaultValue43()
            {
                return 0.0;
            }
            internal object GetDefaultValue44()
            {
                return default(int);
            }
            internal object GetDefaultValue45()
            {
                return default(int);
            }
            internal object GetDefaultValue46()
            {
                object result = default(int);
                return result;
            }
            internal object GetDefaultValue47()
            {
                return default(double);
            }
            /// <summary>
            /// The last default, a boxed double zero like GetDefaultValue02.
            /// </summary>
            internal object GetDefaultValue48()
            {
                return 0.0;
            }
        }
    }
}
