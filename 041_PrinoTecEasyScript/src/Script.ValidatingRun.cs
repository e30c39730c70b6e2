/*
 * Runs a script over bar data and returns either a result text or an error text. When validate is
 * set it first replaces m_records with 1500 random daily bars and marks the run as optimizing. A
 * raw script is upper-cased, cleaned, stripped of delimited sections, split into argument
 * definitions and leading commands, checked, and rewritten. A pre-built wrappedScript skips all of
 * that preprocessing. Bar data is then loaded, each Log statement is evaluated before the main
 * script, and in a non-validating run each collected argument definition is parsed into its own
 * Variable.
 */
using Engine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrinoTec.EasyScript
{
   public partial class Script
    {

        public string RunScript(string script, bool iterate, bool validate, beeUserFunctionManager.UserFunctionManager Ufm, string wrappedScript, ref bool multipass)
        {
            // The function manager is stored on the shared condition state so that evaluations
            // later in this call can resolve user functions through it.
            conditionState.FunctionManager = Ufm;

            int size = m_records.Count;

            // Both flags are reset on every call. Only the validate branch sets isOptimizing back
            // to true, and that flag later decides whether argument definitions are parsed.
            isOptimizing = false;

            IsConditionScript = false;

            if (validate)
            {
                // Synthetic series start 1500 days back and step one day per bar, so the last bar
                // falls one day before now.
                size = 1500;

                m_records.Clear();

                DateTime dt = DateTime.Now.AddDays(-size);

                double o = 10, h = 10, l = 10, c = 10;
                long volume = 100000;

                Random rand = new Random();

                for (int i = 0; i < size; ++i)
                {
                    // The open moves from the previous close by up to ±5% of that close, because
                    // (0.5 - r) lies in (-0.5, 0.5] and is multiplied by c/10. For example, with c
                    // = 10 and r = 0.25 the open is 10 + 0.25 * 1 = 10.25.
                    o = c + (0.5 - rand.NextDouble()) * (c / 10);
                    // The close moves from the open by up to ±2.5%. The high and low then extend
                    // above and below the body by up to a thirtieth of the close.
                    c = o + (0.5 - rand.NextDouble()) * (o / 20);
                    h = Math.Max(o, c) + rand.NextDouble() * (c / 30);
                    l = Math.Min(o, c) - rand.NextDouble() * (c / 30);
                    // The volume factor is 0.5 plus a value of at least zero, so volume never
                    // falls. With volume = 100000 and r = 0.5 it grows by 1.0 * 5000 to 105000.
                    volume += (long)((0.5 + rand.NextDouble()) * (volume / 20d));

                    DataFeed.BarInterface bar = new DataFeed.ReadOnlyBar(dt, o, h, l, c, volume);

                    m_records.Append(bar);

                    dt = dt.AddDays(1);
                }

                isOptimizing = true;
            }

            if (string.IsNullOrEmpty(wrappedScript))
            {
                // The script is upper-cased first so that every replacement and search below
                // matches regardless of how the input was typed.
                script = script.ToUpper();

                ReplaceText(ref script, StringTables.DecodeString(2, 1232954647, '?'), TradeSimulator.DecodeLookup(1743620079, null, 6));
                ReplaceText(ref script, SerializationSupport.DecodeCachedString(6, null, 1586999802), TradeSimulator.DecodeLookup(1743620076, null, 5));
                ReplaceText(ref script, StringTables.DecodeString(8, 1232954653, 'c'), TradeSimulator.DecodeLookup(1743620076, null, 5));
                ReplaceText(ref script, SerializationSupport.DecodeCachedString(4, null, 1586999800), TradeSimulator.DecodeLookup(1743620078, null, 7));
                ReplaceText(ref script, StringTables.DecodeString(0, 1232954641, '¼'), ScriptState.DecodeString(typeof(TradeSimulator), 8, 1652895884, null));

                script = NormalizeText(script);

                // After normalization an empty script, or one longer than 63999 characters, is
                // rejected with an error text instead of being run.
                if (script.Length < 1)
                    return SerializationSupport.DecodeCachedString(6, null, 1586999797);

                if (script.Length > 63999)
                    return ScriptState.DecodeLabel(typeof(TechnicalAnalysis.FieldSelector), 15L, 857715959, 4);

                // Output fields and the named variables from any earlier run are cleared, so none
                // of their values carry into this one.
                Result = string.Empty;
                OutputText = string.Empty;
                Label = string.Empty;
                Note = string.Empty;
                Comment = string.Empty;
                Buffer = string.Empty;

                Variables2.Clear();
                PrimaryVariable = null;
                SecondaryVariable = null;
                FifthVariable = null;
                SixthVariable = null;
                SeventhVariable = null;

                // Each section starting at '#' is removed up to the end marker plus two more
                // characters. If no end marker follows, everything from '#' onward is dropped.
                int startPos = script.IndexOf('#');

                while (startPos > -1)
                {
                    int endPos = script.IndexOf(ScriptState.DecodeString(typeof(Script.TicksCountField), 4, 1652895872, null), startPos);

                    if (endPos > -1)
                        script = script.Substring(0, startPos) + script.Substring(endPos + 2);
                    else
                        script = script.Substring(0, startPos);

                    startPos = script.IndexOf('#');
                }

                // A second delimited kind of section is stripped in the same way, cutting the rest
                // of the script when it is unterminated.
                startPos = script.IndexOf(TradeSimulator2.DecodeStringFromCharKey('@', 642964495, 3));

                while (startPos > -1)
                {
                    int endPos = script.IndexOf(ScriptState.DecodeString(typeof(TechnicalAnalysis.EnvelopeNameSource), 8, 1652895884, null), startPos);

                    if (endPos > -1)
                        script = script.Substring(0, startPos) + script.Substring(endPos + 2);
                    else
                        script = script.Substring(0, startPos);

                    startPos = script.IndexOf(TradeSimulator2.DecodeStringFromCharKey('æ', 642964490, 6));
                }

                Arguments.Clear();

                int definitionPos = script.IndexOf(TradeSimulator.DecodeLookup(1743620073, null, 4));

                // Each definition is found, and its text after the first six characters is scanned
                // to the matching close parenthesis. Depth starts at 1, so for "x(y))" the scan
                // goes 2, 1, 0 and stops at the last ')'.
                while (definitionPos > -1)
                {
                    char[] parentheses = new char[] { '(', ')' };
                    int depth = 1;
                    int closePos = -1;
                    int searchPos = definitionPos + 6;

                    while (depth > 0)
                    {
                        closePos = script.IndexOfAny(parentheses, searchPos);

                        if (closePos < 0)
                            break;

                        searchPos = closePos + 1;

                        char found = script[closePos];

                        if (found == '(')
                            depth++;

                        if (found == ')')
                            depth--;
                    }

                    // A definition without a matching close parenthesis aborts the run with an
                    // error text.
                    if (closePos < 0)
                        return SerializationSupport.DecodeCachedString(2, null, 1586999775);

                    // The trimmed inner text is stored as an argument, and the whole definition is
                    // cut out so the loop can find the next one.
                    Arguments.Add(script.Substring(definitionPos + 6, closePos - definitionPos - 6).Trim());

                    script = script.Substring(0, definitionPos) + script.Substring(closePos + 1);

                    definitionPos = script.IndexOf(TradeSimulator.DecodeLookup(1743620074, null, 7));
                }

                if (script.Length == 0)
                    return ScriptState.DecodeText(7, null, 289584570);

                // Unequal counts of '(' and ')' in the remaining script return an error before any
                // evaluation.
                if (script.Count(ch => ch == '(') != script.Count(ch => ch == ')'))
                    return TradeSimulator2.DecodeStringFromIntKey(606463164, 15, 2);

                // The value parsed from the script replaces BarCount, with the current BarCount
                // passed as the fallback. The cast to int truncates any fraction.
                BarCount = (int)ParseScriptValue(ref script, ScriptState.DecodeString(typeof(TechnicalAnalysis.EnvelopeNameSource), 4, 1652895877, null), BarCount, Ufm);

                // Log is emptied here, and its entries are later evaluated one by one ahead of the
                // main script.
                Log.Clear();

                int commandPos = script.IndexOf(SerializationSupport.DecodeCachedString(2, null, 1586999781));

                while (commandPos > -1)
                {
                    string command = script.Substring(0, commandPos);
                    string message = string.Empty;

                    // Results -3, -2 and -1 each abort with their own error text built from
                    // message. Any other result lets parsing continue past the separator.
                    switch (ParseCommand(command, ref message))
                    {
                        case -3:
                            return string.Format(StringTables.DecodeString(1, 1232953564, 'â'), message);
                        case -2:
                            return string.Format(ScriptState.DecodeLabel(typeof(StringTables.Entries), 14L, 857714692, 0), message);
                        case -1:
                            return string.Format(BacktestErrorArgs.ResolveCachedText(7, null, 1371955795, 4L), message);
                    }

                    script = script.Substring(commandPos + 2);

                    commandPos = script.IndexOf(ScriptState.DecodeString(typeof(TechnicalAnalysis.FractalChaosState), 8, 1652895884, null));
                }

                // The run is rejected when the first '=' is the last character. An empty remainder
                // is rejected too, because IndexOf then returns -1, which equals Length - 1.
                if (script.IndexOf('=') == script.Length - 1)
                    return SerializationSupport.DecodeCachedString(7, null, 1586999414);

                if (script.IndexOf(SerializationSupport.DecodeCachedString(3, null, 1586999780)) > -1)
                {
                    string lastMessage = string.Empty;
                    // The whole remaining script is also passed through ParseCommand, but its
                    // result and message are ignored. Only the text replacement below affects what
                    // runs.
                    ParseCommand(script, ref lastMessage);

                    ReplaceText(ref script, ScriptState.DecodeString(typeof(Script.ColorIndexWriter), 3, 1652895879, null), TradeSimulator.DecodeLookup(1743620065, null, 8));
                }

                script = RewriteScript(NormalizeText(script));
            }
            else
            {
                // A wrapped script arrives already prepared, so it is used as given with the
                // current record count and only the variables and missing fields are reset.
                size = m_records.Count;
                Variables2.Clear();
                RemoveMissingFields();
                script = wrappedScript;
            }

            currentFunction = script;
            string returnValue = string.Empty;
            Timestamp = DateTime.Now;

            if (iterate)
            {
                // With errors present and a positive BarCount, trimmed symbol data is loaded
                // instead of the full series. In iterate mode evaluation results are not
                // collected.
                if (hasErrors && BarCount > 0)
                {
                    if (LoadTrimmedSymbolData())
                    {
                        // The loop goes over a copy of Log, so any change evaluation makes to Log
                        // cannot disturb the iteration.
                        foreach (string statement in new List<string>(Log))
                        {
                            if (!string.IsNullOrEmpty(statement))
                                EvaluateStatement(RewriteScript(statement), Ufm, ref multipass);
                        }

                        if (!string.IsNullOrEmpty(script))
                        {
                            // IsConditionScript is true when the script does not begin with the
                            // given prefix.
                            IsConditionScript = !script.StartsWith(SerializationSupport.DecodeCachedString(1, null, 1586999782));
                            EvaluateStatement(script, Ufm, ref multipass);
                        }
                    }
                }
                else if (LoadSymbolData(size))
                {
                    foreach (string statement in new List<string>(Log))
                    {
                        if (!string.IsNullOrEmpty(statement))
                            EvaluateStatement(RewriteScript(statement), Ufm, ref multipass);
                    }

                    if (!string.IsNullOrEmpty(script))
                    {
                        IsConditionScript = !script.StartsWith(SerializationSupport.DecodeCachedString(7, null, 1586999776));
                        EvaluateStatement(script, Ufm, ref multipass);
                    }
                }
            }
            else
            {
                if (hasErrors && BarCount > 0)
                {
                    // In non-iterate mode evaluation still proceeds during a validating run even
                    // if loading fails, because the synthetic records are already in place.
                    if (LoadTrimmedSymbolData() || isOptimizing)
                    {
                        foreach (string statement in new List<string>(Log))
                        {
                            if (!string.IsNullOrEmpty(statement))
                                EvaluateStatement(RewriteScript(statement), Ufm, ref multipass);
                        }

                        if (!string.IsNullOrEmpty(script))
                        {
                            IsConditionScript = !script.StartsWith(SerializationSupport.DecodeCachedString(3, null, 1586999780));

                            // The main script's value is converted to a boolean, and only a true
                            // result sets the fixed return text.
                            if (Convert.ToBoolean(EvaluateStatement(script, Ufm, ref multipass).Value))
                                returnValue = StringTables.DecodeString(8, 1232954464, '£');
                        }
                    }
                }
                else if (LoadSymbolData(m_records.Count) || isOptimizing)
                {
                    foreach (string statement in new List<string>(Log))
                    {
                        if (!string.IsNullOrEmpty(statement))
                            EvaluateStatement(RewriteScript(statement), Ufm, ref multipass);
                    }

                    if (!string.IsNullOrEmpty(script))
                    {
                        IsConditionScript = !script.StartsWith(SerializationSupport.DecodeCachedString(8, null, 1586999791));

                        if (Convert.ToBoolean(EvaluateStatement(script, Ufm, ref multipass).Value))
                            returnValue = StringTables.DecodeString(5, 1232954477, 'F');
                    }
                }
            }

            // Argument definitions are parsed only outside validation. Each one gets a fresh
            // Variable whose Field array is resized to the bar count used for this run.
            if (!isOptimizing)
            {
                foreach (string definition in new List<string>(Arguments))
                {
                    Variable variable = new Variable();
                    Array.Resize(ref variable.Field, size);

                    ParseData(SerializationSupport.DecodeCachedString(7, null, 1586999307), definition, variable, string.Concat(TradeSimulator.DecodeLookup(1743620073, null, 4), definition, SerializationSupport.DecodeCachedString(6, null, 1586999602)), Ufm, ref multipass);
                }
            }

            // A non-empty Result takes precedence over any text set by the evaluation branches
            // above.
            if (!string.IsNullOrEmpty(Result))
                returnValue = Result;

            return returnValue;
        }
    }
}
