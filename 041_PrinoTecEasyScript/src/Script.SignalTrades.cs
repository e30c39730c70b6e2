/*
 * Turns a script expression into a list of trades for one signal type. The text is upper-cased,
 * normalized and length-checked. It is then stripped of delimited segments, of bracketed arguments
 * that are collected into Arguments, and of leading sub-expressions that are collected into
 * Expressions. The sub-expressions are parsed first and the remaining expression last, and each
 * bar after BarCount where the final variable holds a true value becomes a Trade priced at that
 * bar's close. Afterwards the collected arguments are defined as variables, and several named
 * variables are copied into properties.
 */
using System;
using System.Linq;
using DataFeed;
using beeUserFunctionManager;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        /// <summary>
        /// Returns an error text from one of several early exits, or the Result text if parsing or
        /// defining the arguments set one, or otherwise an empty string. Trades reach the script
        /// through AddTrade, not through the return value.
        /// </summary>
        private string EvaluateExpression (string expression, SignalType signal, int totalContracts, double slippQuantity, double comissionPerUnit, double stakePercent, UserFunctionManager ufm, SymbolSelection selection)
        {
            // i is passed by ref to every ParseExpression and DefineVariable call; j records
            // whether the selected symbol's data feed allows non-integer quantities and is passed on to
            // CalculateQuantity.
            bool i, j;

            i = false;
            j = false;

            // With no selection, or a feed that is not an IDataFeed, non-integer quantities stay off.
            if (selection != null)
            {
                object feed = Constants.GetDataFeedForSelection<SymbolSelection>(selection, '̤', 'Ͳ');

                if (feed is IDataFeed)
                {
                    j = BacktestErrorArgs.HasFlagSet<Enum, Enum>((feed as IDataFeed).CONFIG.Features, DatafeedFeatures.NonIntegerQuantityOrders, '˧', 667);
                }
            }

            // The first upper-casing means the replacements below see upper-case text. The second,
            // after NormalizeText, makes sure anything the normalization produced is upper case as
            // well.
            expression = global::Engine.StrategyHelpers.ToUpperText<string>(expression, 'î', '¸');
            
            ReplaceText (ref expression, StringTables.DecodeString(5, 1232954640, 'ç'), global::Engine.TradeSimulator.DecodeLookup(1743620077, null, 4));
            ReplaceText (ref expression, SerializationSupport.DecodeCachedString(6, null, 1586999802), global::Engine.TradeSimulator.DecodeLookup(1743620079, null, 6));

            expression = NormalizeText(expression);

            // An expression that normalizes to nothing returns an error text at once. One longer
            // than 63999 characters is also rejected, so 63999 is the longest length accepted.
            if (global::Engine.TradeSimulator.GetStringLength<string>(expression, 355, 344) < 1)
            {
                return global::Engine.ScriptState.DecodeLabel(typeof(TaSdkField.SourceContext), 11L, 857715963, 8);
            }

            if (global::Engine.TradeSimulator.GetStringLength<string>(expression, 808, 787) > 63999)
            {
                return SerializationSupport.DecodeCachedString(8, null, 1586999803);
            }

            expression = global::Engine.StrategyHelpers.ToUpperText<string>(expression, 'ʐ', 'ˆ');

            // The output properties are cleared only after validation, so an early return above
            // leaves the previous run's values in place.
            Result = string.Empty;
            OutputText = string.Empty;

            Label = string.Empty;
            Note = string.Empty;

            Comment = string.Empty;
            Buffer = string.Empty;

            // barCount is read before LoadSymbolData runs, and it is later the length given to
            // each argument variable's Field.
            int barCount = StringTables.GetBarSerieCount<BarSerieInterface>(m_records, 'Ś', 338);

            Variables2.Clear();

            // Each '#' starts a segment that ends two characters after the next closing marker
            // found from that '#'. The segment is cut out and the search for '#' restarts from the
            // beginning of the string. For example, with '#' at 4 and the marker at 15, characters
            // 4 through 16 are removed. A '#' with no closing marker truncates the expression at
            // the '#'.
            int i1 = global::Engine.TradeSimulator2.IndexOfChar<string>(expression, '#', 871, 824);

            while (i1 > -1)
            {
                int i2 = Constants.IndexOfSubstring<string, string>(expression, global::Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis.MovingAverageName), 1, 1652895877, null), i1, 615, 'Ȧ');

                if (i2 <= -1)
                {
                    expression = global::Engine.TradeSimulator2.SubstringOf<string>(expression, 0, i1, 817, '͎');
                    break;
                }

                expression = Constants.ConcatTwoStrings<string, string> (global::Engine.TradeSimulator2.SubstringOf<string>(expression, 0, i1, 548, 'ɛ'), BacktestErrorArgs.SubstringFrom<string>(expression, i2 + 2, 494, 455), '5', '\u0011');
                i1 = global::Engine.TradeSimulator2.IndexOfChar<string>(expression, '#', 55, 104);
            }

            // A second kind of delimited segment is removed the same way, with the same truncation
            // when its end marker is missing.
            i1 = global::Engine.StrategyHelpers.IndexOfText<string, string>(expression, global::Engine.TradeSimulator2.DecodeStringFromCharKey('H', 642964494, 2), 'Ǉ', 499);

            while (i1 > -1)
            { 
                int i2 = Constants.IndexOfSubstring<string, string>(expression, global::Engine.ScriptState.DecodeString(typeof(AlertEventArgs), 8, 1652895884, null), i1, 435, 'ǲ');

                if (i2 <= -1)
                {
                    expression = global::Engine.TradeSimulator2.SubstringOf<string>(expression, 0, i1, 460, 'Ƴ');
                    break;
                }

                expression = Constants.ConcatTwoStrings<string, string>(global::Engine.TradeSimulator2.SubstringOf<string>(expression, 0, i1, 869, '̚'), BacktestErrorArgs.SubstringFrom<string>(expression, i2 + 2, 136, 161), 'Ξ', 'κ');
                i1 = global::Engine.StrategyHelpers.IndexOfText<string, string>(expression, global::Engine.TradeSimulator2.DecodeStringFromCharKey('\t', 642964489, 5), 'ŕ', 353);
            }

            Arguments.Clear();

            i1 = global::Engine.StrategyHelpers.IndexOfText<string, string>(expression, global::Engine.TradeSimulator.DecodeLookup(1743620074, null, 7), 'ǂ', 502);

            // For each argument token, the scan starts six characters past the token's start with
            // depth 1. Each '(' adds one and each ')' subtracts one until depth reaches 0. For the
            // text a(b)c) after that point, depth goes 2, 1, 0, so the last ')' is the closing
            // one. The text in between is trimmed into Arguments, and the whole construct, closing
            // bracket included, is removed.
            while (i1 > -1)
            {
                char[] brackets = new char[] { '(', ')' };
                int depth = 1;
                int closing = -1;
                int searchFrom = i1 + 6;

                do
                {
                    closing = Candlestick.FindIndexOfAny<string>(expression, brackets, searchFrom, 842, 881);

                    if (closing < 0)
                    {
                        break;
                    }

                    searchFrom = closing + 1;
                    char bracket = expression[closing];

                    if (bracket == '(')
                    {
                        depth++;
                    }

                    if (bracket == ')')
                    {
                        depth--;
                    }
                }
                while (depth > 0);

                // A token with no matching ')' aborts with an error text before any parsing.
                if (closing < 0)
                {
                    return SerializationSupport.DecodeCachedString(2, null, 1586999775);
                }

                Arguments.Add(MathHelpers.TrimText<string>(global::Engine.TradeSimulator2.SubstringOf<string>(expression, i1 + 6, closing - i1 - 6, 120, '\u0007'), 'ζ', 911));

                expression = Constants.ConcatTwoStrings<string, string>(global::Engine.TradeSimulator2.SubstringOf<string>(expression, 0, i1, 211, '¬'), BacktestErrorArgs.SubstringFrom<string>(expression, closing + 1, 589, 612), 'K', 'o');

                i1 = global::Engine.StrategyHelpers.IndexOfText<string, string>(expression, global::Engine.TradeSimulator.DecodeLookup(1743620073, null, 4), '̅', 817);
            }

            ReplaceText (ref expression, StringTables.DecodeString(0, 1232954645, '\u000F'), global::Engine.TradeSimulator.DecodeLookup(1743620074, null, 3));
            ReplaceText (ref expression, SerializationSupport.DecodeCachedString(8, null, 1586999796), global::Engine.TradeSimulator.DecodeLookup(1743620073, null, 0));
            ReplaceText (ref expression, StringTables.DecodeString(0, 1232954641, 'c'), global::Engine.ScriptState.DecodeString(typeof(global::Engine.ScriptState), 5, 1652895873, null));

            // If the replacements leave the expression empty, an error text is returned.
            if (global::Engine.TradeSimulator.GetStringLength<string>(expression, 320, 379) == 0)
            {
                return global::Engine.ScriptState.DecodeText(8, null, 289584565);
            }

            // Only the totals of '(' and ')' are compared here.
            if (expression.Count(ch => ch == '(') != expression.Count(ch => ch == ')'))
            {
                return global::Engine.TradeSimulator2.DecodeStringFromIntKey(606463165, totalContracts, 3);
            }

            // ParseScriptValue reads BarCount from the expression and is given the current value.
            // The expression is passed by ref, so the call can change it. Bars up to this index
            // are later skipped when trades are built.
            BarCount = (int)ParseScriptValue(ref expression, global::Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis.EnvelopeState2), 1, 1652895872, null), BarCount, ufm);

            Expressions.Clear();

            // Every text before a two-character separator is split off into Expressions, and the
            // rest carries on. For the text AXYBXYC with separator XY, Expressions receives A and
            // B, and C stays as the main expression.
            i1 = global::Engine.StrategyHelpers.IndexOfText<string, string>(expression, SerializationSupport.DecodeCachedString(6, null, 1586999777), 'ǔ', 480);

            while (i1 > -1)
            {
                Expressions.Add(global::Engine.TradeSimulator2.SubstringOf<string>(expression, 0, i1, 575, 'ɀ'));

                expression = BacktestErrorArgs.SubstringFrom<string>(expression, i1 + 2, 34, 11);

                i1 = global::Engine.StrategyHelpers.IndexOfText<string, string>(expression, SerializationSupport.DecodeCachedString(8, null, 1586999791), 'Ɲ', 425);
            }

            ReplaceText (ref expression, global::Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis.MovingAverageName), 6, 1652895874, null), global::Engine.TradeSimulator.DecodeLookup(1743620075, null, 2));

            expression = this.RewriteScript(NormalizeText(expression));

            string output = string.Empty;

            // The timestamp is taken before symbol data is loaded and before anything is parsed.
            Timestamp = global::Engine.TradeSimulator2.GetCurrentTimestamp(792, '̓');

            LoadSymbolData(StringTables.GetBarSerieCount<BarSerieInterface>(m_records, '͢', 874));

            if (Expressions != null)
            {
                if (Expressions.Count > 0)
                {
                    // The split-off expressions are parsed in order before the main one, each
                    // rewritten the same way. Their return values are discarded, but they share
                    // the flag i, and HasErrors is true only while each one parses.
                    var od = Expressions.ToArray();

                    for (int oc = 0; oc < od.Length; oc++)
                    {
                        object jd = od[oc];

                        if (!global::Engine.StrategyHelpers.IsEmptyText<string>(jd as string, 133, 'ð'))
                        {
                            HasErrors = true;

                            this.ParseExpression(this.RewriteScript(jd as string), ufm, ref i);

                            HasErrors = false;
                        }
                    }
                }
            }

            // The value of the main expression is the variable that decides which bars produce
            // trades.
            object indicatorHolder = this.ParseExpression(expression, ufm, ref i);

            // A Result set during any parse takes priority and is returned before trades are
            // built. A null variable, or one without a Field, sets Result to an error text
            // instead.
            if (!global::Engine.StrategyHelpers.IsEmptyText<string>(Result, 880, '̅'))
            {
                return Result;
            }

            if (indicatorHolder == null)
            {
                Result = global::Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis.SignalFlags), 6L, 857715944, 3);
                return Result;
            }

            if ((indicatorHolder as Variable).Field == null)
            {
                Result = global::Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis.SignalFlags), 6L, 857715944, 3);
                return Result;
            }

            // Bars 0 through BarCount are skipped, so with BarCount 20 the first bar that can
            // trade is 21.
            for (int ox = 0; ox < (indicatorHolder as Variable).Field.Length; ox++)
            {
                if (ox <= BarCount)
                {
                    continue;
                }

                double dr = (indicatorHolder as Variable)[ox];

                // A value equal to this marker produces no trade, and neither does a value that
                // ToBooleanValue reads as false.
                if (dr == -9.87654321e+08)
                {
                    continue;
                }

                if (!Variable.ToBooleanValue(dr, 'Ķ', 365))
                {
                    continue;
                }

                // When GetBarAt returns null, the bar is skipped.
                var item = global::Engine.TradeSimulator.GetBarAt<BarSerieInterface>(m_records, ox, 812, '̫');

                if (item != null)
                {
                    // t and xx refer to the same Trade. BUY and SELL size the order with
                    // CalculateQuantity, using the close price, the stake settings and the feed's
                    // non-integer flag. Any other signal gets quantity 0.
                    Trade t = new Trade();
                    Trade xx = t;

                    xx.Record = ox;
                    t.Signal = signal;
                    t.Date = ScriptErrorEventArgs.GetBarDate<BarInterface>(item, 201, '\u0081');
                    t.Price = StringTables.GetClosePrice<BarInterface>(item, 398, 'ƌ');

                    if (signal == SignalType.BUY)
                    {
                        t.Quantity = CalculateQuantity(t.Price, totalContracts, slippQuantity, comissionPerUnit, stakePercent, j);
                    }
                    else if (signal == SignalType.SELL)
                    {
                        t.Quantity = CalculateQuantity(t.Price, totalContracts, slippQuantity, comissionPerUnit, stakePercent, j);
                    }
                    else
                    {
                        xx.Quantity = 0;
                    }

                    this.AddTrade(xx);
                }
            }

            // Each collected argument becomes a new Variable whose Field is sized to barCount. It
            // is registered through DefineVariable with the argument text placed between a fixed
            // prefix and a fixed suffix.
            foreach (string param in Arguments)
            {
                object prm = new Variable();

                Array.Resize(ref (prm as Variable).Field, barCount);

                this.DefineVariable(SerializationSupport.DecodeCachedString(4, null, 1586999304), param, prm as Variable, string.Concat(global::Engine.TradeSimulator.DecodeLookup(1743620072, null, 5), param, SerializationSupport.DecodeCachedString(8, null, 1586999612)), ufm, ref i);
            }

            // Each of the five lookups assigns its property only when a variable is found, so a
            // name that is not found leaves that property's previous value.
            Variable im;

            im = FindFirstVar(global::Engine.TradeSimulator.DecodeLookup(1743620087, null, 3));

            if (im != null)
            {
                SeventhVariable = im;
            }

            im = FindFirstVar(StringTables.DecodeString(8, 1232954646, '\u0015'));

            if (im != null)
            {
                PrimaryVariable = im;
            }

            im = FindFirstVar(global::Engine.ScriptState.DecodeString(typeof(global::Engine.StrategyHelpers), 2, 1652895923, null));

            if (im != null)
            {
                SecondaryVariable = im;
            }

            im = FindFirstVar(global::Engine.TradeSimulator2.DecodeStringFromIntKey(606463041, 9, 5));

            if (im != null)
            {
                FifthVariable = im;
            }

            im = FindFirstVar(global::Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis.ChangeVolumeCalculator), 11L, 857715853, 4));

            if (im != null)
            {
                SixthVariable = im;
            }

            // The argument definitions can still set Result; if they do not, an empty string is
            // returned.
            if (!string.IsNullOrEmpty(Result))
            {
                output = Result;
            }

            return output;
        }
    }
}
