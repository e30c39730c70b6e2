/*
 * Helper members of the Script class for checking assignment commands, preparing test data and
 * handling expression text and variables. ParseCommand checks one command line, records accepted
 * lines in Log and reports errors as negative codes with the offending text. LoadTestData fills a
 * shared field dictionary with fixed series for testing a calculator. The text helpers rewrite or
 * inspect expression strings. SetVariable stores values in Variables3, and FindFirstVar searches
 * Variables2 first and then Variables3.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.Concurrent;

using Engine;

namespace PrinoTec.EasyScript
{
    /// <summary>
    /// Easy script object model <br />
    /// to create and configure the script settings  <br />
    /// and receive script output if all tests done
    /// </summary>
    public partial class Script
	{
		/// <summary>
		/// Returns 0 on success or when there is nothing to check, -1 when the text has no left and
		/// right side around '=', -2 when the left side is not a single term, and -3 when the name
		/// is a known option whose flag is false; info receives the text that caused the error.
		/// </summary>
		private int ParseCommand(string line, ref string info)
		{
		    // Reset first so that info is empty on every 0 result.
		    info = string.Empty;
			if (string.IsNullOrEmpty(line))
				return 0;
			// The first four characters are treated as a prefix and skipped, so a line of four
			// characters or fewer has no body and is accepted without being logged.
			if (line.Length <= 4)
				return 0;
			var command = line.Substring(4);
            // Empty pieces are dropped, so "A=" and "=5" each give one token and return -1, while
            // "A=5=6" passes with only tokens[0] checked.
            var tokens = command.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length < 2)
			{
				info = command;
				return -1;
			}
			// A left side that splits into several terms, or that contains only separators and so
			// gives zero terms, is rejected with -2.
			var terms = tokens[0].Split(Separators, StringSplitOptions.RemoveEmptyEntries);
			if (terms == null || terms.Length != 1)
			{
				info = tokens[0];
				return -2;
			}
			// Option keys are matched in upper case with the current culture's rules, after
			// trimming.
			var name = tokens[0].Trim().ToUpper();
			// Only a name found in Options with Item2 false is rejected, and only if it also fails
			// both decoded-name exceptions; names that are not in Options always pass.
			if (!name.StartsWith(ScriptState.DecodeText(6, line, 289584297)) &&
				name != TradeSimulator2.DecodeStringFromIntKey(606463371, 9, 7) &&
				Options.ContainsKey(name) && !Options[name].Item2)
			{
				info = name;
				return -3;
			}
			// Only lines that pass every check are recorded, so an empty or short line returns 0
			// but leaves no trace in Log.
			Log.Add(line);
			return 0;
		}
		/// <summary>
		/// Fill the Script Data arrays 
		/// to allow to test a Script Calculator
		/// </summary>
		public static void LoadTestData(ConcurrentDictionary<string, TaSdkField> fields)
		{
			object f;

			// Eight fields are registered, each with the argument 25; the blocks below write
			// indices 0 through 25, which is 26 values per field.
			TechnicalAnalysis.AddField(ScriptState.DecodeString(typeof(TechnicalAnalysis.EmaKey), 7, 1652895936, null), 25, fields);
			TechnicalAnalysis.AddField(TradeSimulator2.DecodeStringFromIntKey(606463058, 10, 6), 25, fields);
			TechnicalAnalysis.AddField(BacktestErrorArgs.ResolveCachedText(0, null, 1371956768, 12L), 25, fields);
			TechnicalAnalysis.AddField(ScriptState.DecodeText(1, null, 289584191), 25, fields);
			TechnicalAnalysis.AddField(SerializationSupport.DecodeCachedString(6, null, 1586999641), 25, fields);
			TechnicalAnalysis.AddField(StringTables.DecodeString(0, 1232954554, '¾'), 25, fields);
			TechnicalAnalysis.AddField(SerializationSupport.DecodeCachedString(8, null, 1586999561), 25, fields);
			TechnicalAnalysis.AddField(BacktestErrorArgs.ResolveCachedText(4, null, 1371956771, 7L), 25, fields);


			// f is declared as object, so each write casts it back to TaSdkField.
			f = TechnicalAnalysis.GetField(ScriptState.DecodeString(typeof(AlertEventArgs), 5, 1652895938, null), fields);
			// The series counts up from the base, so index 0 holds 24000 and index 25 holds 24025.
			for (int i = 0; i < 26; i++)
			{
				((TaSdkField)f).Data[i] = i + 24000;
			}
			f = TechnicalAnalysis.GetField("DateTimeYYYYMMdd", fields);
			// Consecutive integers, from the base value at index 0 to base + 25 at index 25.
			for (int i = 0; i < 26; i++)
			{
				((TaSdkField)f).Data[i] = 20130101 + i;
			}
			f = TechnicalAnalysis.GetField("O", fields);
			// This series is set to zero at every index.
			for (int i = 0; i < 26; i++)
			{
				((TaSdkField)f).Data[i] = 0;
			}
			// From here on each named field gets a fixed list of 26 literal values.
			f = TechnicalAnalysis.GetField("BTC", fields);
			(f as TaSdkField).Data[0] = 21.95;
			(f as TaSdkField).Data[1] = 21.98;
			(f as TaSdkField).Data[2] = 21.97;
			(f as TaSdkField).Data[3] = 21.88;
			(f as TaSdkField).Data[4] = 21.96;
			(f as TaSdkField).Data[5] = 21.99;
			(f as TaSdkField).Data[6] = 21.98;
			(f as TaSdkField).Data[7] = 21.88;
			(f as TaSdkField).Data[8] = 22.05;
			(f as TaSdkField).Data[9] = 22.02;
			(f as TaSdkField).Data[10] = 22.02;
			(f as TaSdkField).Data[11] = 22.09;
			(f as TaSdkField).Data[12] = 22.05;
			(f as TaSdkField).Data[13] = 22.05;
			(f as TaSdkField).Data[14] = 22.06;
			(f as TaSdkField).Data[15] = 22.03;
			(f as TaSdkField).Data[16] = 22.06;
			(f as TaSdkField).Data[17] = 22.04;
			(f as TaSdkField).Data[18] = 22.01;
			(f as TaSdkField).Data[19] = 22.02;
			(f as TaSdkField).Data[20] = 22.05;
			(f as TaSdkField).Data[21] = 22.05;
			(f as TaSdkField).Data[22] = 22.02;
			(f as TaSdkField).Data[23] = 22;
			(f as TaSdkField).Data[24] = 22;
			(f as TaSdkField).Data[25] = 22.02;
			f = TechnicalAnalysis.GetField("ETH", fields);
			(f as TaSdkField).Data[0] = 21.95;
			(f as TaSdkField).Data[1] = 22.04;
			(f as TaSdkField).Data[2] = 21.97;
			(f as TaSdkField).Data[3] = 21.95;
			(f as TaSdkField).Data[4] = 22;
			(f as TaSdkField).Data[5] = 22;
			(f as TaSdkField).Data[6] = 22.05;
			(f as TaSdkField).Data[7] = 22.05;
			(f as TaSdkField).Data[8] = 22.08;
			(f as TaSdkField).Data[9] = 22.06;
			(f as TaSdkField).Data[10] = 22.12;
			(f as TaSdkField).Data[11] = 22.1;
			(f as TaSdkField).Data[12] = 22.08;
			(f as TaSdkField).Data[13] = 22.08;
			(f as TaSdkField).Data[14] = 22.07;
			(f as TaSdkField).Data[15] = 22.08;
			(f as TaSdkField).Data[16] = 22.07;
			(f as TaSdkField).Data[17] = 22.04;
			(f as TaSdkField).Data[18] = 22.02;
			(f as TaSdkField).Data[19] = 22.06;
			(f as TaSdkField).Data[20] = 22.06;
			(f as TaSdkField).Data[21] = 22.05;
			(f as TaSdkField).Data[22] = 22.02;
			(f as TaSdkField).Data[23] = 22.01;
			(f as TaSdkField).Data[24] = 22.01;
			(f as TaSdkField).Data[25] = 22.09;
			f = TechnicalAnalysis.GetField("BNB", fields);
			(f as TaSdkField).Data[0] = 21.95;
			(f as TaSdkField).Data[1] = 21.98;
			(f as TaSdkField).Data[2] = 21.86;
			(f as TaSdkField).Data[3] = 21.88;
			(f as TaSdkField).Data[4] = 21.96;
			(f as TaSdkField).Data[5] = 21.96;
			(f as TaSdkField).Data[6] = 21.88;
			(f as TaSdkField).Data[7] = 21.88;
			(f as TaSdkField).Data[8] = 22.02;
			(f as TaSdkField).Data[9] = 22.01;
			(f as TaSdkField).Data[10] = 22.02;
			(f as TaSdkField).Data[11] = 22.03;
			(f as TaSdkField).Data[12] = 22.03;
			(f as TaSdkField).Data[13] = 22;
			(f as TaSdkField).Data[14] = 22.04;
			(f as TaSdkField).Data[15] = 22.03;
			(f as TaSdkField).Data[16] = 22.04;
			(f as TaSdkField).Data[17] = 22.01;
			(f as TaSdkField).Data[18] = 22.01;
			(f as TaSdkField).Data[19] = 22.01;
			(f as TaSdkField).Data[20] = 22.04;
			(f as TaSdkField).Data[21] = 22.01;
			(f as TaSdkField).Data[22] = 22;
			(f as TaSdkField).Data[23] = 22;
			(f as TaSdkField).Data[24] = 22;
			(f as TaSdkField).Data[25] = 22;
			f = TechnicalAnalysis.GetField("ADA", fields);
			(f as TaSdkField).Data[0] = 21.95;
			(f as TaSdkField).Data[1] = 22;
			(f as TaSdkField).Data[2] = 21.88;
			(f as TaSdkField).Data[3] = 21.95;
			(f as TaSdkField).Data[4] = 22;
			(f as TaSdkField).Data[5] = 21.97;
			(f as TaSdkField).Data[6] = 21.88;
			(f as TaSdkField).Data[7] = 22.05;
			(f as TaSdkField).Data[8] = 22.02;
			(f as TaSdkField).Data[9] = 22.01;
			(f as TaSdkField).Data[10] = 22.11;
			(f as TaSdkField).Data[11] = 22.05;
			(f as TaSdkField).Data[12] = 22.06;
			(f as TaSdkField).Data[13] = 22.08;
			(f as TaSdkField).Data[14] = 22.04;
			(f as TaSdkField).Data[15] = 22.08;
			(f as TaSdkField).Data[16] = 22.04;
			(f as TaSdkField).Data[17] = 22.02;
			(f as TaSdkField).Data[18] = 22.02;
			(f as TaSdkField).Data[19] = 22.04;
			(f as TaSdkField).Data[20] = 22.06;
			(f as TaSdkField).Data[21] = 22.01;
			(f as TaSdkField).Data[22] = 22;
			(f as TaSdkField).Data[23] = 22;
			(f as TaSdkField).Data[24] = 22.01;
			(f as TaSdkField).Data[25] = 22.01;
			// This series holds whole numbers in the hundreds and thousands, unlike the values
			// near 22 above.
			f = TechnicalAnalysis.GetField("MBD", fields);
			(f as TaSdkField).Data[0] = 1900;
			(f as TaSdkField).Data[1] = 1900;
			(f as TaSdkField).Data[2] = 6600;
			(f as TaSdkField).Data[3] = 23300;
			(f as TaSdkField).Data[4] = 5400;
			(f as TaSdkField).Data[5] = 2800;
			(f as TaSdkField).Data[6] = 16600;
			(f as TaSdkField).Data[7] = 21700;
			(f as TaSdkField).Data[8] = 9100;
			(f as TaSdkField).Data[9] = 6800;
			(f as TaSdkField).Data[10] = 3200;
			(f as TaSdkField).Data[11] = 2600;
			(f as TaSdkField).Data[12] = 3700;
			(f as TaSdkField).Data[13] = 9300;
			(f as TaSdkField).Data[14] = 2800;
			(f as TaSdkField).Data[15] = 9900;
			(f as TaSdkField).Data[16] = 6800;
			(f as TaSdkField).Data[17] = 3800;
			(f as TaSdkField).Data[18] = 1200;
			(f as TaSdkField).Data[19] = 5000;
			(f as TaSdkField).Data[20] = 7200;
			(f as TaSdkField).Data[21] = 1500;
			(f as TaSdkField).Data[22] = 6000;
			(f as TaSdkField).Data[23] = 2800;
			(f as TaSdkField).Data[24] = 9000;
			(f as TaSdkField).Data[25] = 8500;
		}

        /// <summary>
        /// replaces all occurrences of a value in a string
        /// </summary>
        /// <param name="s"></param>
        private static void ReplaceText(ref string s, string oldValue, string newValue)
        {
            // string.Replace is ordinal and replaces every match; it throws if oldValue is null or
            // empty.
            s = s.Replace(oldValue, newValue);
        }
        // Methods
        /// <summary>
        /// Checks whether a string can be converted to numeric or not
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsNumeric(string s)
        {
            double relation;
            // With NumberStyles.Any and invariant rules, '.' is the decimal point and ',' a
            // thousands separator, so "1,000.5" passes; surrounding white space, a sign,
            // parentheses and an exponent are also accepted. A null string returns false, and the
            // parsed value is discarded.
            return double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out relation);
        }

		/// <summary>
		/// replaces a pattern when the symbol before it is an operator, a bracket or a space
		/// </summary>
		/// <param name="s">expression</param>
		private static void ReplaceOperator(ref string s, string pattern, string replacement)
		{
			int position;
			char c;
			// Every occurrence is tested on its own preceding character and replaced only when
			// that character qualifies.
			int start = 0;
			while ((position = s.IndexOf(pattern, start)) != -1)
			{
				// The search resumes after the match, so a rejected occurrence is not found again.
				start = position + pattern.Length;
				// A match at index 0 has no preceding character and is never replaced.
				if (position > 0)
				{
					c = s[position - 1];
					// Accepted predecessors are &, +, -, /, \, *, ^, space, >, <, = and the
					// closing bracket ')'.
					if ((c == '&') || (c == '+') ||
						(c == '-') || (c == '/') ||
						(c == '\\') || (c == '*') ||
						(c == '^') || (c == ' ') ||
						(c == '>') || (c == '<') ||
						(c == '=') || (c == ')'))
					{
						// Example: s "a+sin(x)", pattern "sin", replacement "S"; the match at 2
						// follows '+', so s becomes "a+S(x)".
						s = s.Substring(0, position) + replacement + s.Substring(position + pattern.Length);
						// The search resumes after the inserted text, so a replacement that
						// contains the pattern is not replaced again; in the example, start
						// becomes 3.
						start = position + replacement.Length;
					}
				}
			}					
		}

		private static int IndexOfText(string s, string pattern)
		{
			// string.IndexOf(string) compares using the current culture and returns -1 when the
			// pattern is absent.
			return s.IndexOf(pattern);
		}

		/// <summary>
		/// removes leading and trailing white space
		/// </summary>
		/// <param name="s"></param>
		private static string NormalizeText(string lines)
		{
			// Trim removes white space at both ends only and throws on null.
			return lines.Trim();
		}

        /// <summary>
        /// method to convert a real number to a string, with a specified precision
        /// </summary>
        /// <param name="x"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        public static string toString(double x, int precision)
		{
			// The format string is a decoded prefix followed by the precision digits, so precision
			// 3 appends "3"; invariant format info keeps '.' as the decimal separator on every
			// machine.
			return x.ToString(ScriptState.DecodeString(typeof(Variable), 5, 1652896906, null) + precision, NumberFormatInfo.InvariantInfo);
		}

		/// <summary>
		/// method to assign a defined variable of type Vaiable
		/// </summary>
		/// <param name="name"></param>
		/// <param name="value"></param>
		private static void SetVariable(string name, double value)
		{
			Variable variable;

			// A new Variable object is built on every call, so a reference to an older entry keeps
			// its old value.
			variable = new Variable();
            variable.Name = name;
            variable.Value = value;

			// Removing first lets Add replace an existing name instead of throwing on a duplicate
			// key.
			if (Variables3.ContainsKey(name))
				Variables3.Remove(name);

			Variables3.Add(name, variable);
		}

		/// <summary>
		/// Empties Variables2 and Fields only; entries that SetVariable put in Variables3 are kept.
		/// </summary>
		private void ClearAll()
		{
			Variables2.Clear();
			Fields.Clear();
		}

		/// <summary>
		/// method to find the first variable that matches it's name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public Variable FindFirstVar(string name)
		{
			Variable var;

			// One specific name is looked up under a different decoded name.
			if (name == TradeSimulator2.DecodeStringFromIntKey(606462036, 1, 5))
				name = StringTables.DecodeString(1, 1232954785, '¦');
			// Variables2 is searched first, so an entry there hides one with the same name in
			// Variables3.
			if (Variables2.TryGetValue(name, out var))
				if (null != var)
					return var;
			// A null entry in Variables2 does not end the search; the lookup continues here.
			if (Variables3.TryGetValue(name, out var))
				if (null != var)
					return var;
			// The result is null when neither dictionary has a non-null entry for the name.
			return null;
		}
	}
}
