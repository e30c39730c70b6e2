/*
 * Validates script source, strips the marked-out regions, pulls out tag and statement sections,
 * and evaluates them into a ScriptState. ParseScript fills runtime.Tags, runtime.Names,
 * runtime.Variables and runtime.Label, and reads and writes the shared instance state Variables2,
 * Fields, Result and HasErrors. After each statement is evaluated, RemoveVariables drops the
 * variables that the statement added to Variables2. ParseScript returns an empty string when it
 * finishes and a message string when it stops early.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Engine;
#pragma warning disable RCS1163, RCS1234, IDE0060

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        /// <summary>
        /// Keeps only the Variables2 entries whose keys are in calledVars, and sets each visited
        /// variable's Name to its dictionary key. A null list returns before anything is removed or
        /// renamed. The keys are collected first and removed in a second pass, so the dictionary is
        /// not changed while the first loop enumerates it.
        /// </summary>
        private void RemoveVariables(ref List<string> calledVars)
        {
            if (calledVars == null) return;
            List<string> removalList = new List<string>();

            foreach (var vr in Variables2)
            {
                if (!calledVars.Contains(vr.Key))
                {
                    removalList.Add(vr.Key);
                }
                vr.Value.Name = vr.Key;
            }

            foreach (var it in removalList) Variables2.TryRemove(it, out _);
        }


        /// <summary>
        /// Initially parses the code
        /// </summary>
        private string ParseScript(string code,
                            beeUserFunctionManager.UserFunctionManager UserFunctions,
                            ScriptState runtime,
                            Dictionary<string, TaSdkField> fields,
                            ConcurrentDictionary<string, Variable> vars)
        {
            // A null runtime ends parsing at once with an empty string, which is also the value
            // returned after a full parse.
            if (runtime == null) return string.Empty;

            Timestamp = TradeSimulator2.GetCurrentTimestamp(858, '͑');
            code = StrategyHelpers.ToUpperText(code, '$', 'r');

            ReplaceText(ref code, StringTables.DecodeString(4, 1232954641, ']'), TradeSimulator.DecodeLookup(1743620075, null, 2));
            ReplaceText(ref code, SerializationSupport.DecodeCachedString(3, null, 1586999807), TradeSimulator.DecodeLookup(1743620078, null, 7));
            ReplaceText(ref code, StringTables.DecodeString(0, 1232954645, 'f'), TradeSimulator.DecodeLookup(1743620079, null, 6));
            ReplaceText(ref code, SerializationSupport.DecodeCachedString(7, null, 1586999803), TradeSimulator.DecodeLookup(1743620074, null, 3));
            ReplaceText(ref code, StringTables.DecodeString(7, 1232954646, '\u0092'), ScriptState.DecodeString(typeof(TradeSimulator), 6, 1652895874, null));

            code = NormalizeText(code);
            // Only code from 1 to 63999 characters long after normalizing goes on; shorter or
            // longer code returns a message instead.
            if (TradeSimulator.GetStringLength(code, 688, 651) < 1)
                return ScriptState.DecodeLabel(typeof(TechnicalAnalysis.TypicalPriceCalculator), 3L, 857715959, 4);
            if (TradeSimulator.GetStringLength(code, 697, 642) > 63999)
                return SerializationSupport.DecodeCachedString(8, null, 1586999803);

            code = StrategyHelpers.ToUpperText(code, '̿', 'ͩ');
            Result = string.Empty;
            OutputText = string.Empty;
            Buffer = string.Empty;
            // Variables2 is a new dictionary copied from vars, so variables added or removed
            // during evaluation do not change the caller's dictionary.
            Variables2 = new ConcurrentDictionary<string, Variable>(vars);

            int ifrom, iend;

            // Each match starts a cut that runs to two characters past the matched end marker. If
            // no end marker follows, everything from the match onward is dropped. The search then
            // starts again on the shortened code.
            for (ifrom = TradeSimulator2.IndexOfChar(code, '#', 242, 173); ifrom > -1; ifrom = TradeSimulator2.IndexOfChar(code, '#', 409, 454))
            {
                iend = Constants.IndexOfSubstring(code, ScriptState.DecodeString(typeof(TechnicalAnalysis.AverageCalc), 2, 1652895878, null), ifrom, 418, 'ǣ');
                code = iend > -1
                    ? Constants.ConcatTwoStrings(TradeSimulator2.SubstringOf(code, 0, ifrom, 5, 'z'), BacktestErrorArgs.SubstringFrom(code, iend + 2, 791, 830), '˰', '˔')
                    : TradeSimulator2.SubstringOf(code, 0, ifrom, 44, 'S');
            }

            // This loop uses the same cut-or-truncate rule as the '#' loop, with a different start
            // marker and end marker.
            for (ifrom = StrategyHelpers.IndexOfText(code, TradeSimulator2.DecodeStringFromCharKey('Q', 642964492, 0), 'ǰ', 452);
                 ifrom > -1;
                 ifrom = StrategyHelpers.IndexOfText(code, TradeSimulator2.DecodeStringFromCharKey('`', 642964490, 6), 'q', 69))
            {
                iend = Constants.IndexOfSubstring(code, ScriptState.DecodeString(typeof(OutputSeries), 8, 1652895884, null), ifrom, 215, '\u0096');
                code = iend > -1
                    ? Constants.ConcatTwoStrings(TradeSimulator2.SubstringOf(code, 0, ifrom, 495, 'Ɛ'), BacktestErrorArgs.SubstringFrom(code, iend + 2, 121, 80), 'x', '\\')
                    : TradeSimulator2.SubstringOf(code, 0, ifrom, 288, 'ş');
            }

            runtime.Tags.Clear();

            char[] d = { '(', ')' };
            for (ifrom = StrategyHelpers.IndexOfText(code, TradeSimulator.DecodeLookup(1743620076, null, 1), 'f', 82);
                 ifrom > -1;
                 ifrom = StrategyHelpers.IndexOfText(code, TradeSimulator.DecodeLookup(1743620078, null, 3), 'ȁ', 565))
            {
                // Scanning begins six characters past the match with the bracket depth at 1. For
                // example, in "TAG(A(B))", each '(' raises the depth, and the final ')' brings it
                // back to 0 and leaves iout on that final bracket.
                int ibrackets = 1, iout = -1, iafter = ifrom + 6;

                while (ibrackets > 0)
                {
                    if ((iout = Candlestick.FindIndexOfAny(code, d, iafter, 240, 203)) < 0) break;

                    iafter = iout + 1;
                    char out_index = code[iout];

                    if (out_index == '(') ibrackets++;
                    if (out_index == ')') ibrackets--;
                }

                // If the brackets never close, iout is negative and parsing stops with a message.
                if (iout < 0) return SerializationSupport.DecodeCachedString(5, null, 1586999768);

                // The tag is the trimmed text between the scan start and the closing bracket. The
                // whole tag, closing bracket included, is then cut out of the code.
                runtime.Tags.Add(MathHelpers.TrimText(TradeSimulator2.SubstringOf(code, ifrom + 6, iout - ifrom - 6, 915, 'Ϭ'), 'û', 194));
                code = Constants.ConcatTwoStrings(TradeSimulator2.SubstringOf(code, 0, ifrom, 511, 'ƀ'), BacktestErrorArgs.SubstringFrom(code, iout + 1, 286, 311), '-', '\t');
            }

            if (TradeSimulator.GetStringLength(code, 467, 488) == 0)
                return ScriptState.DecodeText(5, null, 289584568);

            // The counts of characters matched by the two predicates must be equal before parsing
            // goes on; otherwise a message is returned.
            if (code.Count(CharPredicates.Instance.IsOpenParenFlag) != code.Count(CharPredicates.Instance.IsCloseParenB))
                return TradeSimulator2.DecodeStringFromIntKey(606463162, 3, 4);

            runtime.Names.Clear();

            // The first marker is searched for first, and the second marker is tried only when the
            // first is missing. Each text before a match becomes one trimmed entry in Names if it
            // is not empty. The code then resumes two characters after the match, and the loop
            // ends when neither marker is found.
            for (ifrom = StrategyHelpers.IndexOfText(code, SerializationSupport.DecodeCachedString(6, null, 1586999777), '̮', 794);
                 ifrom > -1 || (ifrom = StrategyHelpers.IndexOfText(code, ScriptState.DecodeString(typeof(TechnicalAnalysis.ChangeVolumeCalculator), 0, 1652895876, null), 'ȭ', 537)) > -1;
                 ifrom = StrategyHelpers.IndexOfText(code, SerializationSupport.DecodeCachedString(5, null, 1586999778), '\u0002', 54))
            {
                string statement = MathHelpers.TrimText(TradeSimulator2.SubstringOf(code, 0, ifrom, 127, '\0'), 'ɨ', 593);
                if (!StrategyHelpers.IsEmptyText(statement, 627, 'Ȇ')) runtime.Names.Add(statement);
                code = BacktestErrorArgs.SubstringFrom(code, ifrom + 2, 154, 179);
            }

            ReplaceText(ref code, ScriptState.DecodeString(typeof(DateTimeTicksField), 8, 1652895884, null), TradeSimulator.DecodeLookup(1743620065, null, 8));

            // What is left after the statements are taken out becomes the main expression. It is
            // stored as Label and evaluated after all the statements.
            code = RewriteScript(NormalizeText(code));
            runtime.Label = code;
            Fields = new ConcurrentDictionary<string, TaSdkField>(fields);

            bool called = false;

            for (int in_rin = 0; in_rin != runtime.Names.Count; in_rin++)
            {
                var line = runtime.Names[in_rin];
                if (StrategyHelpers.IsEmptyText(line, 592, 'ȥ')) continue;

                // HasErrors stays true for as long as the line is being evaluated and is cleared
                // only after the line has been handled.
                HasErrors = true;
                called = false;
                Result = string.Empty;
                bool caching = false;

                // The keys are captured before evaluation so that RemoveVariables can later drop
                // every variable the line created.
                var varList = Variables2.Keys.ToList();
                object res = EvaluateLine(RewriteScript(line), UserFunctions, ref called);

                // When Result is empty and the line made a call, the runtime is marked active.
                // When it made no call, its result is cached under the line text, and a repeated
                // line keeps its first cached value.
                if (StrategyHelpers.IsEmptyText(Result, 73, '<'))
                {
                    if (called)
                    {
                        caching = true;
                        runtime.IsActive = true;
                    }
                    else if (!runtime.Variables.ContainsKey(line))
                    {
                        runtime.Variables.Add(line, (Variable)res);
                        caching = true;
                    }
                }

                if (caching) RemoveVariables(ref varList);
                HasErrors = false;
            }

            Result = string.Empty;
            called = false;

            object val = EvaluateLine(code, UserFunctions, ref called);
            // The main expression's value becomes CurrentVariable only when it made no call, left
            // Result empty and returned a Variable.
            if (!called && StrategyHelpers.IsEmptyText(Result, 122, '\u000F') && val is Variable variable)
            {
                runtime.CurrentVariable = variable;
            }

            object tempVariable;

            // Each of these seven lookups sets its property only when a Variable is found, so a
            // failed lookup leaves the earlier value in place.
            tempVariable = FindFirstVar(TradeSimulator.DecodeLookup(1743620084, null, 0));
            if (tempVariable is Variable variable1) SeventhVariable = variable1;

            tempVariable = FindFirstVar(StringTables.DecodeString(7, 1232954649, 'í'));
            if (tempVariable is Variable variable2) PrimaryVariable = variable2;

            tempVariable = FindFirstVar(ScriptState.DecodeString(typeof(TechnicalAnalysis.EnvelopeState2), 1, 1652895920, null));
            if (tempVariable is Variable variable3) SecondaryVariable = variable3;

            tempVariable = FindFirstVar(ScriptState.DecodeLabel(typeof(TechnicalAnalysis.BandState), 0L, 857716562, 4));
            if (tempVariable is Variable variable4) TertiaryVariable = variable4;

            tempVariable = FindFirstVar(ScriptState.DecodeString(typeof(TechnicalAnalysis.FourWaySelector), 4, 1652895911, null));
            if (tempVariable is Variable variable5) FourthVariable = variable5;

            tempVariable = FindFirstVar(TradeSimulator2.DecodeStringFromIntKey(606463046, 5, 2));
            if (tempVariable is Variable variable6) FifthVariable = variable6;

            tempVariable = FindFirstVar(ScriptState.DecodeLabel(typeof(TechnicalAnalysis.SignalState), 6L, 857715855, 6));
            if (tempVariable is Variable variable7) SixthVariable = variable7;

            // The size computed from the copied Fields gives each tag variable a Field array of
            // matching length.
            int size = TechnicalAnalysis.GetSize(Fields);

            foreach (var f in runtime.Tags)
            {
                var tagVariable = new Variable();
                Array.Resize(ref tagVariable.Field, size);

                // Each tag collected earlier is defined as its own variable, and its definition
                // text wraps the tag name between two fixed pieces.
                DefineVariable(SerializationSupport.DecodeCachedString(1, null, 1586999309),
                    f, tagVariable,
                    string.Concat(TradeSimulator.DecodeLookup(1743620072, null, 5), f, SerializationSupport.DecodeCachedString(4, null, 1586999600)),
                    UserFunctions, ref called);
            }

            return string.Empty;
        }
    }
}
