/*
 * Preprocesses a script and runs it through the evaluator for one handle, returning either a
 * message string or the evaluator's Result. The text is normalized and length-checked, and it is
 * rejected if symbol data fails to load. Three marker-driven passes then strip comment-like spans
 * and pull out parenthesized arguments, after which text replacements run and the parentheses are
 * checked for balance. Leading statements ended by a separator go into Expressions, are each
 * evaluated first, and any non-empty Result stops the run. The remaining script is evaluated last,
 * the extracted arguments are declared as variables, and named variables are copied into the
 * instance's variable slots.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using zalneBex;
using beeUserFunctionManager;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        #region ***** Preprocessing script statements *****
        private string EvaluateExpression(string script, UserFunctionManager functions, int handleId, int barCount)
        {
            // BaseOffset and Timestamp are set before any early return, so even a rejected script
            // leaves them updated for this handle.
            this.BaseOffset = handleId;
            Timestamp = global::Engine.TradeSimulator2.GetCurrentTimestamp(748, '˧');
            script = global::Engine.StrategyHelpers.ToUpperText<string>(script, 'ɡ', 'ȷ');

            script = NormalizeText(script);
            // Empty input after normalization is rejected here, and anything longer than 63999
            // characters is rejected next, so the accepted length range is 1 to 63999.
            if (global::Engine.TradeSimulator.GetStringLength<string>(script, 128, 187) < 1)
                return global::Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis.EaseOfMovement2), 15L, 857715958, 5);
            if (global::Engine.TradeSimulator.GetStringLength<string>(script, 930, 921) > 63999)
                return SerializationSupport.DecodeCachedString(7, null, 1586999796);

            script = global::Engine.StrategyHelpers.ToUpperText<string>(script, 'ʦ', '˰');
            // Result, OutputText, Buffer and Variables2 carry state from a previous run and are
            // cleared so that the Result checks below only see output from this call.
            Result = string.Empty;
            OutputText = string.Empty;
            Buffer = string.Empty;
            Variables2.Clear();
            // Symbol data for handleId must load before any evaluation, and a failure returns a
            // message without touching the script further.
            if (!this.LoadSymbolData(handleId))
                return global::Engine.TradeSimulator2.DecodeStringFromCharKey('\u000C', 642963813, 0);

            // Each '#' starts a span that runs through a terminator; the span and the two
            // characters at the terminator are cut out, and an unterminated span truncates the
            // script at the '#'. The search restarts from the beginning after each cut, so the
            // loop ends once no '#' remains.
            int startIdx = global::Engine.TradeSimulator2.IndexOfChar<string>(script, '#', 315, 356);
            while (startIdx > -1)
            {
                int endIdx = Constants.IndexOfSubstring<string, string>(script, global::Engine.ScriptState.DecodeString(typeof(global::Engine.TradeJournal), 2, 1652895878, null), startIdx, 64, '\u0001');
                if (endIdx > -1)
                    script = Constants.ConcatTwoStrings<string, string>(global::Engine.TradeSimulator2.SubstringOf<string>(script, 0, startIdx, 225, '\u009E'), BacktestErrorArgs.SubstringFrom<string>(script, endIdx + 2, 275, 314), 'ȸ', 'Ȝ');
                else
                    script = global::Engine.TradeSimulator2.SubstringOf<string>(script, 0, startIdx, 144, 'ï');
                startIdx = global::Engine.TradeSimulator2.IndexOfChar<string>(script, '#', 490, 437);
            }

            // Same removal as the '#' loop, but the span starts at a different marker text;
            // without a matching end marker everything from the start marker onward is dropped.
            startIdx = global::Engine.StrategyHelpers.IndexOfText<string, string>(script, global::Engine.TradeSimulator2.DecodeStringFromCharKey('\u0089', 642964488, 4), '\u008D', 185);
            while (startIdx > -1)
            {
                int endIdx = Constants.IndexOfSubstring<string, string>(script, global::Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis.DirectionalMovementOutputs), 5, 1652895873, null), startIdx, 609, 'Ƞ');
                if (endIdx > -1)
                    script = Constants.ConcatTwoStrings<string, string>(global::Engine.TradeSimulator2.SubstringOf<string>(script, 0, startIdx, 163, 'Ü'), BacktestErrorArgs.SubstringFrom<string>(script, endIdx + 2, 942, 903), 'ȕ', 'ȱ');
                else
                    script = global::Engine.TradeSimulator2.SubstringOf<string>(script, 0, startIdx, 1020, '\u0383');
                startIdx = global::Engine.StrategyHelpers.IndexOfText<string, string>(script, global::Engine.TradeSimulator2.DecodeStringFromCharKey('\u0093', 642964492, 0), '\u008F', 187);
            }

            // Arguments is rebuilt on every call from the marker calls found in the script.
            Arguments.Clear();
            startIdx = global::Engine.StrategyHelpers.IndexOfText<string, string>(script, global::Engine.TradeSimulator.DecodeLookup(1743620069, null, 8), 'Θ', 940);
            while (startIdx > -1)
            {
                char[] parentheses = new char[] { '(', ')' };
                int depth = 1;
                int closeParenthesisIdx = -1;
                // Scanning begins six characters past the marker with depth 1, so nested
                // parentheses are skipped. For example, in "(A(B)C)" following the opening, '('
                // raises depth to 2, the first ')' lowers it to 1, and the second ')' reaches 0
                // and becomes closeParenthesisIdx.
                int searchIdx = startIdx + 6;
                while (depth > 0)
                {
                    closeParenthesisIdx = Candlestick.FindIndexOfAny<string>(script, parentheses, searchIdx, 870, 861);
                    if (closeParenthesisIdx < 0)
                        break;

                    searchIdx = closeParenthesisIdx + 1;
                    char ch = ScriptErrorEventArgs.GetCharAt<string>(script, closeParenthesisIdx, 849, '̢');
                    if (ch == '(')
                        depth++;
                    if (ch == ')')
                        depth--;
                }

                // If the text runs out before depth reaches 0, the call has no closing parenthesis
                // and a message is returned.
                if (closeParenthesisIdx < 0)
                    return SerializationSupport.DecodeCachedString(1, null, 1586999772);

                // The trimmed text between the six-character prefix and the matching ')' is kept
                // as an argument, and the whole marker call, including ')', is removed from the
                // script.
                Arguments.Add(MathHelpers.TrimText<string>(global::Engine.TradeSimulator2.SubstringOf<string>(script, startIdx + 6, closeParenthesisIdx - startIdx - 6, 1020, '\u0383'), 'Ƹ', 385));
                script = Constants.ConcatTwoStrings<string, string>(global::Engine.TradeSimulator2.SubstringOf<string>(script, 0, startIdx, 553, 'ɖ'), BacktestErrorArgs.SubstringFrom<string>(script, closeParenthesisIdx + 1, 19, 58), '\u0081', '¥');
                startIdx = global::Engine.StrategyHelpers.IndexOfText<string, string>(script, global::Engine.TradeSimulator.DecodeLookup(1743620069, null, 8), 'θ', 908);
            }

            ReplaceText(ref script, StringTables.DecodeString(3, 1232954646, '×'), global::Engine.TradeSimulator.DecodeLookup(1743620074, null, 3));
            ReplaceText(ref script, StringTables.DecodeString(1, 1232954644, 'h'), global::Engine.TradeSimulator.DecodeLookup(1743620074, null, 3));
            ReplaceText(ref script, SerializationSupport.DecodeCachedString(3, null, 1586999807), global::Engine.TradeSimulator.DecodeLookup(1743620078, null, 7));
            ReplaceText(ref script, SerializationSupport.DecodeCachedString(8, null, 1586999796), global::Engine.TradeSimulator.DecodeLookup(1743620075, null, 2));
            ReplaceText(ref script, StringTables.DecodeString(1, 1232954640, '«'), global::Engine.ScriptState.DecodeString(typeof(DateTimeTicksField), 0, 1652895876, null));

            // The removals above can leave nothing, which is reported separately from the initial
            // empty check.
            if (global::Engine.TradeSimulator.GetStringLength<string>(script, 205, 246) == 0)
                return global::Engine.ScriptState.DecodeText(8, null, 289584565);

            // Only the total counts of '(' and ')' are compared, so ")(" passes this check while
            // "(()" fails.
            if (script.Count(ch => ch == '(') != script.Count(ch => ch == ')'))
                return global::Engine.TradeSimulator2.DecodeStringFromIntKey(606463162, barCount, 4);

            Expressions.Clear();
            // Each separator found splits off the trimmed text before it as a separate expression,
            // and the script keeps only what follows the two characters at the separator. Empty
            // pieces are not stored.
            startIdx = global::Engine.StrategyHelpers.IndexOfText<string, string>(script, SerializationSupport.DecodeCachedString(8, null, 1586999791), 'Ĥ', 272);
            while (startIdx > -1)
            {
                startIdx = global::Engine.StrategyHelpers.IndexOfText<string, string>(script, global::Engine.ScriptState.DecodeString(typeof(PredefinedRecorsetFields), 8, 1652895884, null), '\u0381', 949);
                if (startIdx <= -1)
                    break;

                string expression = MathHelpers.TrimText<string>(global::Engine.TradeSimulator2.SubstringOf<string>(script, 0, startIdx, 284, 'ţ'), 'û', 194);
                if (!global::Engine.StrategyHelpers.IsEmptyText<string>(expression, 69, '0'))
                    Expressions.Add(expression);

                script = BacktestErrorArgs.SubstringFrom<string>(script, startIdx + 2, 567, 542);
                startIdx = global::Engine.StrategyHelpers.IndexOfText<string, string>(script, SerializationSupport.DecodeCachedString(4, null, 1586999779), 'Ɯ', 424);
            }

            ReplaceText(ref script, global::Engine.ScriptState.DecodeString(typeof(ColorIndexWriter), 3, 1652895879, null), global::Engine.TradeSimulator.DecodeLookup(1743620065, null, 8));
            // What remains after the separators is normalized and rewritten, and it becomes the
            // final statement evaluated below.
            script = this.RewriteScript(NormalizeText(script));

            // modified is passed by ref to every EvaluateStatement and DeclareVariable call, so
            // all of them share one flag.
            bool modified = false;
            if (Expressions != null && Expressions.Count > 0)
            {
                string[] expressions = Expressions.ToArray();
                for (int idx = 0; idx < expressions.Length; idx++)
                {
                    // HasErrors is true only while a leading expression is being evaluated. A
                    // non-empty Result after any of them is returned at once, and later
                    // expressions and the main statement are then skipped.
                    HasErrors = true;
                    this.EvaluateStatement(this.RewriteScript(expressions[idx]), functions, ref modified);
                    HasErrors = false;
                    if (!global::Engine.StrategyHelpers.IsEmptyText<string>(Result, 436, 'ǁ'))
                        return Result;
                }
            }

            Variable result = this.EvaluateStatement(script, functions, ref modified);
            if (!global::Engine.StrategyHelpers.IsEmptyText<string>(Result, 561, 'Ʉ'))
                return Result;

            // A null result with an empty Result is turned into a message that is stored in Result
            // and returned.
            if (result == null)
            {
                Result = global::Engine.ScriptState.DecodeLabel(typeof(AlertEventArgs), 6L, 857715949, 6);
                return Result;
            }

            // The boolean value of the main statement's result decides the final return, but it is
            // read before the arguments are declared.
            bool signaled = Variable.ToBooleanValue(result.Value, 't', 47);
            int size = TechnicalAnalysis.GetSize(Fields);

            foreach (string argument in Arguments)
            {
                Variable variable = new Variable();
                // Each argument variable gets a Field array sized to match Fields.
                Array.Resize<double>(ref variable.Field, size);
                this.DeclareVariable(SerializationSupport.DecodeCachedString(6, null, 1586999306), argument, variable, Constants.ConcatThreeStrings<string, string, string>(global::Engine.TradeSimulator.DecodeLookup(1743620075, null, 6), argument, SerializationSupport.DecodeCachedString(7, null, 1586999603), '´', 250), functions, ref modified);
            }

            // Each slot is assigned only when the lookup finds a variable, so a slot not found in
            // this run keeps the value it already had.
            Variable found = FindFirstVar(global::Engine.TradeSimulator.DecodeLookup(1743620082, null, 6));
            if (found != null)
                SeventhVariable = found;

            found = FindFirstVar(StringTables.DecodeString(7, 1232954649, 'î'));
            if (found != null)
                PrimaryVariable = found;

            found = FindFirstVar(global::Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis.EaseOfMovement2), 2, 1652895923, null));
            if (found != null)
                SecondaryVariable = found;

            found = FindFirstVar(global::Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis.ChaikinVolatilityState), 4L, 857716565, 3));
            if (found != null)
                TertiaryVariable = found;

            found = FindFirstVar(global::Engine.ScriptState.DecodeString(typeof(TechnicalAnalysis.RandomWalkState2), 0, 1652895907, null));
            if (found != null)
                FourthVariable = found;

            found = FindFirstVar(global::Engine.TradeSimulator2.DecodeStringFromIntKey(606463052, 4, 8));
            if (found != null)
                FifthVariable = found;

            found = FindFirstVar(global::Engine.ScriptState.DecodeLabel(typeof(TechnicalAnalysis.WeightedMovingAverageState), 13L, 857715848, 1));
            if (found != null)
                SixthVariable = found;

            // A true signal returns a fixed message, and otherwise Result is returned.
            if (signaled)
                return StringTables.DecodeString(8, 1232954464, '\u001E');

            return Result;
        }

        /// <summary>
        /// Returns null for a null dictionary or an empty name, returns null for a name that is not
        /// present, and returns the stored variable for any other name.
        /// </summary>
        internal static Variable FindVariable(ref Dictionary<string, Variable> m_Globals, string varName)
        {
            if (m_Globals is null)
                return null;
            if (global::Engine.StrategyHelpers.IsEmptyText<string>(varName, 126, '\u000B'))
                return null;

            return m_Globals.TryGetValue(varName, out var val) ? val : null;
        }
        #endregion ***** Preprocessing script statements *****
    }
}
