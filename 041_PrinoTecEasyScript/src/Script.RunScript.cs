/*
 * Rewrites one line of script text into a normalised form and keeps the results in ResultCache,
 * keyed by the trimmed input. RewriteScript trims the input and answers from the cache when it
 * can. Otherwise it sets aside a leading assignment prefix up to the first '=' and applies a fixed
 * series of literal replacements, including ones built around each of the first 14 Keywords
 * entries. It then wraps the body in one of two prefix/suffix pairs, inserts text at fixed
 * patterns and after marker texts, and evens out parentheses. Last, it puts the prefix back and
 * stores the result unless caching was turned off for this input. The public RunScript overload
 * only forwards to a fuller overload, and IsConditionScript reads and writes the shared
 * conditionState flag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using beeUserFunctionManager;
using Engine;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        #region properties
        /// <summary>
        /// Mirrors conditionState.IsActive, so a read always shows the shared state's current
        /// value; only this class can change it.
        /// </summary>
        public bool IsConditionScript {
            get => conditionState.IsActive;
            private set => conditionState.IsActive = value;
        }
        #endregion

        /// <summary>
        /// Passes false for the extra boolean of the six-argument overload and hands multipass
        /// through by reference, so the callee's change to it reaches the caller.
        /// </summary>
        public string RunScript(string script, bool iterate, UserFunctionManager Ufm, string wrappedScript, ref bool multipass)
        {
            return RunScript(script, iterate, false, Ufm, wrappedScript, ref multipass);
        }

        #region methods
        private string RewriteScript(string script)
        {
            script = MathHelpers.TrimText(script, 'ǹ', 448);
            // Empty input returns at once and is never cached.
            if (StrategyHelpers.IsEmptyText(script, 724, 'ʡ')) return string.Empty;

            // The trimmed input is the cache key for both the lookup below and every later store,
            // so inputs that differ only in the trimmed character share one entry.
            string originalScript = script;
            // Caching is turned off when the input contains a certain text, but the lookup on the
            // next lines still runs for such inputs.
            bool doCache = StrategyHelpers.IndexOfText(originalScript, TradeSimulator.DecodeLookup(1743619664, null, 2), 'ª', 158) < 0;

            string cachedResult;
            if (ResultCache.TryGetValue(originalScript, out cachedResult)) return cachedResult;

            string variableBackup = string.Empty;
            // When the script starts with a certain text, everything up to and including the first
            // '=' is held in variableBackup and only the rest is rewritten. For example, with '='
            // at index 4 the backup holds the first five characters and the remainder is trimmed
            // again.
            if (MathHelpers.StartsWithValue(script, TradeSimulator.DecodeLookup(1743618652, null, 7), 299, 313))
            {
                int equalIndex = TradeSimulator2.IndexOfChar(script, '=', 972, 915);
                if (equalIndex > -1)
                {
                    variableBackup = MathHelpers.SubstringEx(script, 0, equalIndex + 1);
                    script = MathHelpers.TrimText(MathHelpers.SubstringEx(script, equalIndex + 1), '\u0084', 189);
                }
            }

            // If nothing is left after the prefix, that empty remainder is cached and returned as
            // it is, without the saved prefix.
            if (StrategyHelpers.IsEmptyText(script, 526, 'ɻ'))
            {
                if (doCache) ResultCache.TryAdd(originalScript, script);
                return script;
            }

            ReplaceText(ref script, ScriptState.DecodeString(typeof(AlertIdentification), 0, 1652895979, null), ScriptState.DecodeText(5, null, 289583111));
            ReplaceText(ref script, TradeSimulator2.DecodeStringFromCharKey('÷', 642963712, 1), TradeSimulator2.DecodeStringFromCharKey('À', 642964530, 1));
            ReplaceText(ref script, TradeSimulator2.DecodeStringFromIntKey(606462156, 10, 7), ScriptState.DecodeString(typeof(ScriptMessageEventArgs), 4, 1652895978, null));
            ReplaceText(ref script, StringTables.DecodeString(3, 1232953556, '\u0089'), SerializationSupport.DecodeCachedString(5, null, 1586999395));
            ReplaceText(ref script, SerializationSupport.DecodeCachedString(3, null, 1587000699), TradeSimulator2.DecodeStringFromCharKey('N', 642964526, 0));
            ReplaceText(ref script, ScriptState.DecodeText(2, null, 289583110), SerializationSupport.DecodeCachedString(5, null, 1586999398));
            ReplaceText(ref script, ScriptState.DecodeLabel(typeof(TechnicalAnalysis.BollingerOutputs), 0L, 857714709, 2), ScriptState.DecodeString(typeof(TechnicalAnalysis.PreviousValueCalculator), 5, 1652895997, null));

            bool keywordFound = false;
            // Keywords 0 to 11 each get two replacements, each built as prefix + keyword + suffix
            // and swapped for another prefix + keyword + suffix. These run whether or not the
            // keyword occurs, and Keywords needs at least 14 entries for this and the next loop.
            for (int index = 0; index != 12; index++)
            {
                string keyword = Keywords[index];
                ReplaceText(ref script,
                    Constants.ConcatThreeStrings(TradeSimulator.DecodeLookup(1743620074, null, 3), keyword, TradeSimulator.DecodeLookup(1743620077, null, 4), 'ʜ', 722),
                    Constants.ConcatThreeStrings(BacktestErrorArgs.ResolveCachedText(6, null, 1371955798, 12L), keyword, BacktestErrorArgs.ResolveCachedText(3, null, 1371955795, 15L), '˵', 699));
                ReplaceText(ref script,
                    Constants.ConcatThreeStrings(BacktestErrorArgs.ResolveCachedText(0, null, 1371955792, 15L), keyword, BacktestErrorArgs.ResolveCachedText(1, null, 1371955793, 11L), 'Ĥ', 362),
                    Constants.ConcatThreeStrings(TradeSimulator2.DecodeStringFromIntKey(606462159, 10, 2), keyword, TradeSimulator2.DecodeStringFromIntKey(606462148, 3, 4), '̢', 876));
            }

            // Keywords 12 and 13 are rewritten only when present, and finding either one picks the
            // first wrapping pair below instead of the second.
            for (int index = 12; index != 14; index++)
            {
                string keyword = Keywords[index];
                if (MathHelpers.IndexOfEx(script, keyword) == -1) continue;

                keywordFound = true;
                ReplaceText(ref script,
                    Constants.ConcatThreeStrings(TradeSimulator.DecodeLookup(1743620074, null, 3), keyword, TradeSimulator.DecodeLookup(1743620073, null, 0), '>', 112),
                    Constants.ConcatThreeStrings(BacktestErrorArgs.ResolveCachedText(1, null, 1371955793, 15L), keyword, BacktestErrorArgs.ResolveCachedText(8, null, 1371955800, 4L), '(', 102));
                ReplaceText(ref script,
                    Constants.ConcatThreeStrings(BacktestErrorArgs.ResolveCachedText(0, null, 1371955792, 6L), keyword, BacktestErrorArgs.ResolveCachedText(2, null, 1371955794, 11L), '*', 100),
                    Constants.ConcatThreeStrings(SerializationSupport.DecodeCachedString(1, null, 1587000703), keyword, SerializationSupport.DecodeCachedString(3, null, 1587000695), '\r', 67));
            }

            // The whole body is wrapped before the next replacements, so those also see the added
            // prefix and suffix.
            if (keywordFound)
            {
                script = Constants.ConcatTwoStrings(TradeSimulator2.DecodeStringFromIntKey(606462169, 8, 2), script, '̳', '̗');
                script = Constants.ConcatTwoStrings(script, ScriptState.DecodeLabel(typeof(TechnicalAnalysis.SquareCalculator), 5L, 857714716, 2), 'ə', 'ɽ');
            }
            else
            {
                script = Constants.ConcatTwoStrings(ScriptState.DecodeText(5, null, 289584302), script, 'ř', 'Ž');
                script = Constants.ConcatTwoStrings(script, SerializationSupport.DecodeCachedString(4, null, 1586999600), 'Ĩ', 'Č');
            }

            ReplaceText(ref script, SerializationSupport.DecodeCachedString(5, null, 1586999801), TradeSimulator.DecodeLookup(1743620079, null, 6));
            ReplaceText(ref script, TradeSimulator2.DecodeStringFromIntKey(606462144, 0, 0), ScriptState.DecodeText(2, null, 289584297));
            ReplaceText(ref script, TradeSimulator.DecodeLookup(1743619804, null, 7), SerializationSupport.DecodeCachedString(3, null, 1586999607));

            // Unlike the loop above, these operator rewrites for keywords 12 and 13 run whether or
            // not either keyword was found.
            for (int index = 12; index != 14; index++)
            {
                ReplaceOperator(ref script,
                    Constants.ConcatTwoStrings(Keywords[index], SerializationSupport.DecodeCachedString(3, null, 1586999607), 'ʮ', 'ʊ'),
                    Constants.ConcatTwoStrings(Keywords[index], TradeSimulator.DecodeLookup(1743619795, null, 8), 'Ĝ', 'ĸ'));
                ReplaceOperator(ref script,
                    Constants.ConcatTwoStrings(Keywords[index], ScriptState.DecodeText(0, script, 289584299), 'Ã', 'ç'),
                    Constants.ConcatTwoStrings(Keywords[index], TradeSimulator2.DecodeStringFromIntKey(606462151, 0, 7), 'ʏ', 'ʫ'));
            }

            // A result that is empty or equal to a certain text returns an empty string, and
            // nothing is cached for it.
            if (StrategyHelpers.IsEmptyText(script, 781, '\u0378')) return string.Empty;
            if (StringTables.AreStringsEqual(script, ScriptState.DecodeLabel(typeof(TechnicalAnalysis.PairOutputSelector), 0L, 857714713, 2), '\u0002', 55)) return string.Empty;

            int foundIndex = -1;
            int lastFoundIndex = -1;

            // Slides a three-character window covering pos-2 to pos and, on a match, inserts text
            // at pos, between the window's second and third characters. The bound is reread each
            // pass because insertion grows the string. The extra 2 plus the loop step moves pos
            // three places on. Starting at 3 means no window begins at index 0.
            for (int pos = 3; pos != TradeSimulator.GetStringLength(script, 141, 182); pos++)
            {
                if (StringTables.AreStringsEqual(MathHelpers.SubstringEx(script, pos - 2, 3), TradeSimulator2.DecodeStringFromIntKey(606462168, 1, 6), 'ͥ', 848))
                {
                    script = Constants.ConcatThreeStrings(MathHelpers.SubstringEx(script, 0, pos), ScriptState.DecodeText(3, null, 289584296), MathHelpers.SubstringEx(script, pos), 'ǌ', 386);
                    pos += 2;
                }
            }

            // Each pass finds a marker text, falling back to a second marker from the same start.
            // It then finds a third text from that spot and inserts text just before it. The loop
            // ends when no marker is found or the search returns the same position as the pass
            // before, which stops it from repeating on one spot.
            while (true)
            {
                foundIndex = MathHelpers.IndexOfEx(script, SerializationSupport.DecodeCachedString(8, null, 1587000642), foundIndex);
                if (foundIndex == -1) foundIndex = MathHelpers.IndexOfEx(script, SerializationSupport.DecodeCachedString(1, null, 1587000642), foundIndex);
                if (foundIndex == -1 || lastFoundIndex == foundIndex) break;

                lastFoundIndex = foundIndex;
                foundIndex = MathHelpers.IndexOfEx(script, ScriptState.DecodeString(typeof(TechnicalAnalysis.StateHolder), 8, 1652896907, null), foundIndex);
                if (foundIndex != -1)
                    script = Constants.ConcatThreeStrings(MathHelpers.SubstringEx(script, 0, foundIndex), SerializationSupport.DecodeCachedString(0, null, 1586999604), MathHelpers.SubstringEx(script, foundIndex), 'ƨ', 486);
            }

            // Same sliding insertion with a six-character window starting at pos-2; the length
            // check keeps short scripts out. Text goes in at pos, after the window's second
            // character.
            if (TradeSimulator.GetStringLength(script, 345, 354) > 5)
            {
                for (int pos = 6; pos != TradeSimulator.GetStringLength(script, 673, 666); pos++)
                {
                    if (StringTables.AreStringsEqual(MathHelpers.SubstringEx(script, pos - 2, 6), TradeSimulator2.DecodeStringFromIntKey(606462165, 8, 5), '\u0003', 54))
                    {
                        script = Constants.ConcatThreeStrings(MathHelpers.SubstringEx(script, 0, pos), ScriptState.DecodeText(6, script, 289584301), MathHelpers.SubstringEx(script, pos), 'ͤ', 810);
                        pos += 2;
                    }
                }
            }

            foundIndex = -1;
            lastFoundIndex = -1;
            // Same marker-then-insert loop as above, with a different pair of markers and inserted
            // text.
            while (true)
            {
                foundIndex = MathHelpers.IndexOfEx(script, SerializationSupport.DecodeCachedString(3, null, 1587000667), foundIndex);
                if (foundIndex == -1) foundIndex = MathHelpers.IndexOfEx(script, SerializationSupport.DecodeCachedString(6, null, 1587000660), foundIndex);
                if (foundIndex == -1 || lastFoundIndex == foundIndex) break;

                lastFoundIndex = foundIndex;
                foundIndex = MathHelpers.IndexOfEx(script, ScriptState.DecodeString(typeof(StringTables), 5, 1652896902, null), foundIndex);
                if (foundIndex != -1)
                    script = Constants.ConcatThreeStrings(MathHelpers.SubstringEx(script, 0, foundIndex), SerializationSupport.DecodeCachedString(5, null, 1586999601), MathHelpers.SubstringEx(script, foundIndex), 'œ', 285);
            }

            // Same sliding insertion with a nine-character window, used only on scripts longer
            // than eight characters.
            if (TradeSimulator.GetStringLength(script, 4, 63) > 8)
            {
                for (int pos = 9; pos != TradeSimulator.GetStringLength(script, 252, 199); pos++)
                {
                    if (StringTables.AreStringsEqual(MathHelpers.SubstringEx(script, pos - 2, 9), TradeSimulator2.DecodeStringFromIntKey(606462121, 0, 6), '̵', 768))
                    {
                        script = Constants.ConcatThreeStrings(MathHelpers.SubstringEx(script, 0, pos), ScriptState.DecodeText(1, null, 289584298), MathHelpers.SubstringEx(script, pos), 'Ż', 309);
                        pos += 2;
                    }
                }
            }

            foundIndex = -1;
            lastFoundIndex = -1;
            // Third marker loop, with the same stop rule based on lastFoundIndex.
            while (true)
            {
                foundIndex = MathHelpers.IndexOfEx(script, SerializationSupport.DecodeCachedString(3, null, 1587000751), foundIndex);
                if (foundIndex == -1) foundIndex = MathHelpers.IndexOfEx(script, SerializationSupport.DecodeCachedString(4, null, 1587000767), foundIndex);
                if (foundIndex == -1 || lastFoundIndex == foundIndex) break;

                lastFoundIndex = foundIndex;
                foundIndex = MathHelpers.IndexOfEx(script, ScriptState.DecodeString(typeof(Script.OutputSeries), 5, 1652896902, null), foundIndex);
                if (foundIndex != -1)
                    script = MathHelpers.SubstringEx(script, 0, foundIndex) + SerializationSupport.DecodeCachedString(2, null, 1586999606) + MathHelpers.SubstringEx(script, foundIndex);
            }

            // Counts raw '(' and ')' characters over the whole rewritten text, including
            // characters added by the steps above.
            int screwBall = script.Count(ch => ch == '(');
            int screwBall2 = script.Count(ch => ch == ')');

            // Extra opening parentheses get one fixed text appended per missing closing one. For
            // example, 3 '(' and 1 ')' gives a difference of 2, so the text is appended twice.
            if (screwBall > screwBall2)
            {
                int screwBalldiff = screwBall - screwBall2;
                for (int x = 0; x < screwBalldiff; x++)
                {
                    script = script + SerializationSupport.DecodeCachedString(6, null, 1586999602);
                }
            }

            // Extra closing parentheses get one fixed text prepended for each one over.
            if (screwBall < screwBall2)
            {
                int screwBalldiff = screwBall2 - screwBall;
                for (int x = 0; x < screwBalldiff; x++)
                {
                    script = ScriptState.DecodeText(6, null, 289584301) + script;
                }
            }

            // The saved assignment prefix goes back in front only after balancing, so its
            // characters never count toward the parenthesis totals. The full result, prefix
            // included, is what gets cached.
            script = variableBackup + script;
            if (doCache) ResultCache.TryAdd(originalScript, script);
            return script;
        }
        #endregion
    }
}
