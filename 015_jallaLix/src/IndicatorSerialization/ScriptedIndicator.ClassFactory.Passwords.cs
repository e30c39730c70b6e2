/*
 * Reads parameter definitions out of a block of text and adds them to a script's Params list. It
 * returns an empty string on success or a message for the first problem found. ParseParams splits
 * the text into lines and keeps only lines that pass a marker check and contain '@'. It splits
 * each such line into definitions and hands each one to ScriptArgumentParser. ParamExists and
 * RemoveParam find existing params by trimmed name, and ParseDouble and ParseBool turn optional
 * arguments into values, falling back to zero or false.
 */
using System;
using System.Globalization;

namespace IndicatorSerialization
{
    internal static class ScriptParamParser
    {
        /// <summary>
        /// These four flags are set only by the static constructor; nothing else in this class
        /// reads or changes them.
        /// </summary>
        public static bool IsInitialized;
        public static bool IsCached;
        public static bool IsEnabled;
        public static bool IsPaused;

        /// <summary>
        /// Runs once, before the first use of any member, so RegisterResourceResolver has been
        /// called before any ParseParams call.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static ScriptParamParser()
        {
            jallaLix.Resources.Indicators.ScriptedIndicator.RegisterResourceResolver();
            IsInitialized = true;
            IsCached = false;
            IsEnabled = true;
            IsPaused = false;
        }

        /// <summary>
        /// Stops at the first error, so params added from earlier definitions stay in the script
        /// and a cleared list stays cleared.
        /// </summary>
        public static string ParseParams(string text, bool extended, beeScripts.ScriptBase script, bool clearParams, bool replaceExisting)
        {
            // A null script gives the same empty result as success, and nothing is parsed.
            if (script == null)
            {
                return string.Empty;
            }

            // Clearing happens before parsing, so with clearParams true and replaceExisting false
            // a name already in the script cannot cause the duplicate-name error.
            if (clearParams)
            {
                script.Params.Clear();
            }

            // Empty entries are kept here, so blank lines still reach the loop and are dropped by
            // the checks below.
            string[] lines = jallaLix.Resources.Forms.frmSignalNotification.SplitStringList<string, string>(text, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(2, null, 630845594, null), StringSplitOptions.None, 'ǋ', 'ǯ');

            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                string line = lines[lineIndex];

                // A line is used only when this helper, given the trimmed, case-converted line and
                // a resolved string, returns 0; any other result skips the line silently.
                if (jallaLix.Resources.Forms.frmSignalNotification.IndexOfText<string, string>(brameDor.FrmIndicatorParameters2.ConvertCase<string>(jallaLix.frmScriptPassword.ToTrimmedString<string>(line, 877, 829), 89, 81), jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(6, 5, 1659748724), 779, 865) != 0)
                {
                    continue;
                }

                // The definition text is the trimmed part of the trimmed line that GetSubstring
                // returns; an empty result skips the line.
                string body = jallaLix.frmScriptPassword.ToTrimmedString<string>(brameDor.SerializationSupport.GetSubstring<string>(jallaLix.frmScriptPassword.ToTrimmedString<string>(line, 631, 551), 7, 333, 'Đ'), 842, 794);

                if (brameDor.SerializationSupport.IsNullOrEmptyString<string>(body, '¯', 218))
                {
                    continue;
                }

                // Lines without an '@' anywhere in the remaining text are ignored rather than
                // reported.
                if (body.IndexOf('@') < 0)
                {
                    continue;
                }

                // RemoveEmptyEntries drops empty pieces, so consecutive separators do not create
                // empty definitions.
                string[] definitions = jallaLix.Resources.Forms.frmSignalNotification.SplitStringList<string, string>(body, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(12, 1, 1311665592), StringSplitOptions.RemoveEmptyEntries, '͊', 'ͮ');

                // An '@' line whose pieces are all empty ends the whole parse with this message
                // instead of being skipped.
                if (definitions.Length < 1)
                {
                    return jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(21, 2, 1311665607);
                }

                for (int definitionIndex = 0; definitionIndex < definitions.Length; definitionIndex++)
                {
                    // Each definition is trimmed before parsing, and any error text from the
                    // parser is returned unchanged.
                    ScriptArgumentParser parser = new ScriptArgumentParser(jallaLix.frmScriptPassword.ToTrimmedString<string>(definitions[definitionIndex], 678, 758));

                    if (!brameDor.SerializationSupport.IsNullOrEmptyString<string>(parser.ErrorMessage, 'Ɣ', 481))
                    {
                        return parser.ErrorMessage;
                    }

                    // Argument 0 is the name and argument 1 the value, so a definition with only a
                    // name is rejected.
                    if (parser.Arguments.Count < 2)
                    {
                        return jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(24, 2, 1311665650);
                    }

                    // With replaceExisting false the result is a message built around the trimmed
                    // name; with it true the old param is removed and the new one appended at the
                    // end of the list.
                    if (ParamExists(parser.Arguments[0], script))
                    {
                        if (!replaceExisting)
                        {
                            return jallaLix.Resources.Editors.ctlEditorFunction.ConcatReplaceText<string, string, string>(jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(6, null, 630845571, null), jallaLix.frmScriptPassword.ToTrimmedString<string>(parser.Arguments[0], 492, 444), jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(2, 1, 1311665498), 425, 489);
                        }

                        RemoveParam(parser.Arguments[0], script);
                    }

                    string caption = string.Empty;
                    double minimum = 0d;
                    double maximum = 0d;
                    double step = 0d;
                    bool flag = false;
                    string value = string.Empty;
                    string group = string.Empty;

                    // Minimum, maximum, step and flag stay 0 or false, and caption and group stay
                    // empty, unless the arguments below supply them.
                    string name = parser.Arguments[0];
                    value = parser.Arguments[1];

                    // In extended form the positions are name, value, min, max, step, caption,
                    // group, flag. For example, with four arguments only min and max are set and
                    // the rest keep their defaults.
                    if (extended)
                    {
                        if (parser.Arguments.Count > 2)
                        {
                            minimum = ParseDouble(parser.Arguments[2]);
                        }
                        if (parser.Arguments.Count > 3)
                        {
                            maximum = ParseDouble(parser.Arguments[3]);
                        }
                        if (parser.Arguments.Count > 4)
                        {
                            step = ParseDouble(parser.Arguments[4]);
                        }
                        if (parser.Arguments.Count > 5)
                        {
                            caption = parser.Arguments[5];
                        }
                        if (parser.Arguments.Count > 6)
                        {
                            group = parser.Arguments[6];
                        }
                        if (parser.Arguments.Count > 7)
                        {
                            flag = ParseBool(parser.Arguments[7]);
                        }
                    }
                    else
                    {
                        // In short form position 2 is the caption and position 3 the group, so
                        // numeric arguments cannot be given.
                        if (parser.Arguments.Count > 2)
                        {
                            caption = parser.Arguments[2];
                        }
                        if (parser.Arguments.Count > 3)
                        {
                            group = parser.Arguments[3];
                        }
                    }

                    // Every param is created with type string whatever its value looks like.
                    beeScripts.Param param = new beeScripts.Param(name, caption, minimum, maximum, step, flag, value, group, typeof(string));
                    script.Params.Add(param);
                }
            }

            // Reached when all lines were processed or skipped without error.
            return string.Empty;
        }

        /// <summary>
        /// Returns 0 when the text does not parse, so "abc" and "0" give the same result.
        /// </summary>
        private static double ParseDouble(string text)
        {
            double result = 0d;
            // NumberStyles.Any accepts signs, thousands separators, exponents and currency
            // symbols, read with the provider from GetInvariantCulture.
            if (!jallaLix.Resources.Editors.ctlEditorFunction.TryParseNumber<IFormatProvider, string>(text, NumberStyles.Any, jallaLix.Resources.Editors.ctlEditorExpert.GetInvariantCulture(360, 'Ğ'), ref result, 824, 779))
            {
                result = 0d;
            }
            return result;
        }

        /// <summary>
        /// Tries three fixed words first, then numbers, and returns false when nothing matches.
        /// </summary>
        private static bool ParseBool(string text)
        {
            double number = 0d;
            int integer;

            // The text is trimmed and case-converted before every comparison below, including the
            // numeric parses.
            text = brameDor.FrmIndicatorParameters2.ConvertCase<string>(jallaLix.frmScriptPassword.ToTrimmedString<string>(text, 696, 744), 217, 209);

            // A match with any of the three resolved strings returns true without trying a numeric
            // parse.
            if (jallaLix.Resources.Editors.ctlIndicatorOutput.CompareStrings<string, string>(text, jallaLix.Resources.Editors.ctlIndicatorOutput.DecodeString(4, null, 630846314, null), 191, 150)
                || jallaLix.Resources.Editors.ctlIndicatorOutput.CompareStrings<string, string>(text, jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(4, 6, 1311665200), 667, 690)
                || jallaLix.Resources.Editors.ctlIndicatorOutput.CompareStrings<string, string>(text, jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(9, 8, 1659748675), 183, 158))
            {
                return true;
            }

            // Unparseable text counts as 0, so it falls through to the integer check.
            if (!jallaLix.Resources.Editors.ctlEditorFunction.TryParseNumber<IFormatProvider, string>(text, NumberStyles.Any, jallaLix.Resources.Editors.ctlEditorExpert.GetInvariantCulture(598, 'Ƞ'), ref number, 698, 649))
            {
                number = 0d;
            }

            // Any non-zero number counts as true. For example, "0.5" and "-1" return true and "0"
            // does not.
            if (Math.Abs(number) > double.Epsilon)
            {
                return true;
            }

            // The last check parses the same text as an integer and treats only a non-zero result
            // as true.
            if (!int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out integer))
            {
                integer = 0;
            }

            return integer != 0;
        }

        /// <summary>
        /// Goes through the list in order and returns true at the first Param whose trimmed name
        /// matches the trimmed name given.
        /// </summary>
        private static bool ParamExists(string name, beeScripts.ScriptBase script)
        {
            if (script == null)
            {
                return false;
            }

            for (int i = 0; i < script.Params.Count; i++)
            {
                object item = script.Params[i];
                // Entries that are not Param objects are skipped, not treated as errors.
                if (!(item is beeScripts.Param))
                {
                    continue;
                }

                // Both names are trimmed before comparing, so " x " matches "x"; whether case
                // matters depends on CompareStrings.
                if (jallaLix.Resources.Editors.ctlIndicatorOutput.CompareStrings<string, string>(jallaLix.frmScriptPassword.ToTrimmedString<string>(jallaLix.Resources.Editors.ctlEditorIndicator.GetDeclarationName<beeScripts.Param>(item as beeScripts.Param, 'ʡ', '˴'), 577, 529), jallaLix.frmScriptPassword.ToTrimmedString<string>(name, 319, 367), 498, 475))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes at most one entry, the first match found by the same trimmed-name comparison as
        /// ParamExists.
        /// </summary>
        private static void RemoveParam(string name, beeScripts.ScriptBase script)
        {
            if (script == null)
            {
                return;
            }

            for (int i = 0; i < script.Params.Count; i++)
            {
                object item = script.Params[i];
                if (!(item is beeScripts.Param))
                {
                    continue;
                }

                if (jallaLix.Resources.Editors.ctlIndicatorOutput.CompareStrings<string, string>(jallaLix.frmScriptPassword.ToTrimmedString<string>(jallaLix.Resources.Editors.ctlEditorIndicator.GetDeclarationName<beeScripts.Param>(item as beeScripts.Param, 'ď', 'Ś'), 327, 279), jallaLix.frmScriptPassword.ToTrimmedString<string>(name, 448, 400), 878, 839))
                {
                    // Returning right after Remove keeps the loop from reading the shifted list.
                    // Later duplicates of the name stay in the list.
                    script.Params.Remove(item as beeScripts.Param);
                    return;
                }
            }
        }
    }
}
