/*
 * Splits the argument text of script function calls and turns the pieces into strings, numbers or
 * variables. SplitArguments cuts text at commas outside parentheses, and ParseArgumentsCore checks
 * the piece count against the expected count before copying pieces into the caller's ref slots.
 * The fixed-arity wrappers route through ParseArguments, which stores the returned message in
 * Result, so an empty Result means success. ReadCallBody picks a single argument by position.
 * TryAssignVariable and the TryEvaluate family convert one argument to a constant series, a
 * resolved variable or a bounded number.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.Concurrent;
using System.Numerics;
using System.Reflection;
using DataFeed;

using zalneBex;
using Engine;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        internal static Dictionary<string, Variable> Variables3;
        public DataFeed.BarSerieInterface m_records;
        internal ConcurrentDictionary<string, Variable> Variables2;
        public Dictionary<string, Variable> inputVariables = new Dictionary<string, Variable>();
        /// <summary>
        /// Holds the message from the last argument parse; ParseArguments writes an empty string
        /// here on success and error text otherwise, and ReadCallBody overwrites it when too few
        /// arguments are present.
        /// </summary>
        internal string Result;
        /// <summary>
        /// Passed to ParseArgumentsCore as the syntax text that is built into count-mismatch
        /// messages, and appended to ReadCallBody's error text.
        /// </summary>
        internal string Buffer;
        internal string OutputText;
        internal string Label;
        internal string Note;
        internal string Comment;
        internal ConcurrentDictionary<string, TaSdkField> Fields;
        internal Dictionary<int, List<Trade>> TradesByBar;
        internal DateTime Timestamp;
        internal IList<string> Expressions;
        internal bool HasErrors;
        internal bool isStopped;
        internal bool isOptimizing;
        internal int TradeQuantity;
        internal double LotSize;
        internal double PointValue;
        internal List<string> Log;
        internal List<string> Arguments;
        internal string currentFunction;
        internal bool hasErrors;
        internal int BarCount;
        internal StrategyStatus CurrentStatus;
        internal Variable PrimaryVariable;
        internal Variable SecondaryVariable;
        internal Variable TertiaryVariable;
        internal Variable FourthVariable;
        internal Variable FifthVariable;
        internal Variable SixthVariable;
        internal Variable SeventhVariable;
        public static Dictionary<PredefinedRecorsetFields, string> PredefinedFieldsNames;
        private static readonly char[] separators;
        private static readonly Vector<double> ZeroVector;
        private static readonly Vector<double> Epsilon;
        /// <summary>
        /// Number of doubles in one hardware SIMD vector, fixed for the process by the runtime.
        /// </summary>
        private static readonly int LaneCount = System.Numerics.Vector<double>.Count;
        private static readonly Random randomSource = new Random();
        private static ConcurrentDictionary<string, Variable> variableCache;
        public List<string> calledUserFunctions;
        private static ConcurrentDictionary<string, string> ResultCache;
        private static string[] Keywords;
        private static char[] Separators;
        private static readonly char[] delimiterChars;
        private EventHandler<BacktestCompletedEventArgs> backtestCompleted;
        private string lastError;
        private int BaseOffset;
        internal BarSeriesBuffer Results;
        private OutputSeries cursor;
        internal static readonly List<PredefinedRecorsetFields> recordsetFields;

        private static OnDebugLineDelegate debugLineHandler;
        private static OnDebugMultipleLinesDelegate debugMultipleLinesHandler;
        private static OnFastDebugDelegate fastDebugHandler;
        public static bool debugEnabled;
        public static bool debugOptimizing;

        private Dictionary<string, TaSdkField> debuggedFields = new Dictionary<string, TaSdkField>();


        public static readonly string beeDictionaryPath;

        private static Dictionary<string, Tuple<string, bool>> Options = null;
        private static Dictionary<string, string> aliasCache = null;
        private BacktestErrorArgs.HandlerHolder conditionState;

        /// <summary>
        /// All unused slots share one null local; because ParseArgumentsCore assigns only slots
        /// that are non-null on entry, those slots are skipped, and the caller must pass a non-null
        /// arg1 (for example string.Empty) to receive the first piece.
        /// </summary>
        void ParseOneArgument(string text, int count, ref string arg1)
        {
            string unused = null;
            ParseArguments(text, count, ref arg1, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused);
        }
        void ParseTwoArguments(string text, int count, ref string arg1, ref string arg2)
        {
            string unused = null;
            ParseArguments(text, count, ref arg1, ref arg2, ref unused, ref unused, ref unused, ref unused, ref unused, ref unused);
        }
        void ParseThreeArguments(string text, int count, ref string arg1, ref string arg2, ref string arg3)
        {
            string unused = null;
            ParseArguments(text, count, ref arg1, ref arg2, ref arg3, ref unused, ref unused, ref unused, ref unused, ref unused);
        }
        void ParseFourArguments(string text, int count, ref string arg1, ref string arg2, ref string arg3, ref string arg4)
        {
            string unused = null;
            ParseArguments(text, count, ref arg1, ref arg2, ref arg3, ref arg4, ref unused, ref unused, ref unused, ref unused);
        }
        void ParseFiveArguments(string text, int count, ref string arg1, ref string arg2, ref string arg3, ref string arg4, ref string arg5)
        {
            string unused = null;
            ParseArguments(text, count, ref arg1, ref arg2, ref arg3, ref arg4, ref arg5, ref unused, ref unused, ref unused);
        }
        void ParseSixArguments(string text, int count, ref string arg1, ref string arg2, ref string arg3, ref string arg4, ref string arg5, ref string arg6)
        {
            string unused = null;
            ParseArguments(text, count, ref arg1, ref arg2, ref arg3, ref arg4, ref arg5, ref arg6, ref unused, ref unused);
        }

        /// <summary>
        /// With the default maxCount of -1 exactly count arguments are required; a non-negative
        /// maxCount accepts any count from count to maxCount.
        /// </summary>
        void ParseArguments(string text, int count, ref string arg1, ref string arg2, ref string arg3, ref string arg4, ref string arg5, ref string arg6, ref string arg7, ref string arg8, int maxCount = -1)
        {
            Result = ParseArgumentsCore(text, count, ref arg1, ref arg2, ref arg3, ref arg4, ref arg5, ref arg6, ref arg7, ref arg8, Buffer, maxCount);
        }
        /// <summary>
        /// Returns string.Empty on success or a message on a count mismatch, and writes no ref slot
        /// when the count is wrong. The syntax text and its cached alias, when present, are built
        /// into the message.
        /// </summary>
        internal static string ParseArgumentsCore(string text, int count, ref string arg1, ref string arg2, ref string arg3, ref string arg4, ref string arg5, ref string arg6, ref string arg7, ref string arg8, string syntax, int maxCount = -1)
        {
            var parts = SplitArguments(text);
            // Too few pieces are always an error, whatever maxCount is.
            if (parts.Count < count)
            {
                if (StrategyHelpers.IsEmptyText<string>(syntax, 946, '\u03C7'))
                    return BacktestErrorArgs.ResolveCachedText(1, null, 1371956985, 0L);
                // The alias is only added to the message when the lookup finds a non-empty one;
                // otherwise the syntax text alone is appended.
                string alias = GetCachedAlias(syntax);
                if (StrategyHelpers.IsEmptyText<string>(alias, 107, '\u001E'))
                    return TradeSimulator2.DecodeStringFromIntKey(606463278, maxCount, 6) + syntax;
                return MathHelpers.FormatText<string, object, object>(TradeSimulator.DecodeLookup(1743619608, null, 8), syntax, alias, '\u0337', '\u0353');
            }
            // Example: count 2 with maxCount -1 rejects three pieces, while count 2 with maxCount
            // 4 accepts three.
            bool tooMany = maxCount < 0 ? parts.Count > count : parts.Count > maxCount;
            if (tooMany)
            {
                if (StrategyHelpers.IsEmptyText<string>(syntax, 176, '\u00C5'))
                    return StringTables.DecodeString(0, 1232954514, '\u00A1');
                string alias = GetCachedAlias(syntax);
                if (StrategyHelpers.IsEmptyText<string>(alias, 787, '\u0366'))
                    return ScriptState.DecodeText(2, text, 289584253) + syntax;
                return MathHelpers.FormatText<string, object, object>(TradeSimulator2.DecodeStringFromIntKey(606463256, count, 7), syntax, alias, '\u02D1', '\u02B5');
            }
            // A slot is filled only if it is non-null on entry and a piece exists for it, so a
            // null slot stays null even when extra pieces are present.
            if (arg1 != null && parts.Count > 0)
                arg1 = parts[0];
            if (arg2 != null && parts.Count > 1)
                arg2 = parts[1];
            if (arg3 != null && parts.Count > 2)
                arg3 = parts[2];
            if (arg4 != null && parts.Count > 3)
                arg4 = parts[3];
            if (arg5 != null && parts.Count > 4)
                arg5 = parts[4];
            if (arg6 != null && parts.Count > 5)
                arg6 = parts[5];
            if (arg7 != null && parts.Count > 6)
                arg7 = parts[6];
            if (arg8 != null && parts.Count > 7)
                arg8 = parts[7];
            return string.Empty;
        }
        /// <summary>
        /// Splits on top-level commas by comparing counts of '(' and ')' seen since the last split,
        /// so "a, f(b, c), d" yields "a", "f(b, c)" and "d". Each piece passes through
        /// NormalizeText. Empty text yields an empty list.
        /// </summary>
        internal static List<string> SplitArguments(string text)
        {
            List<string> parts = new List<string>();
            if (StrategyHelpers.IsEmptyText<string>(text, 699, '\u02CE'))
                return parts;
            var opened = 0;
            var closed = 0;
            int start = 0;
            int index = 0;
            var length = text.Length;
            while (length > index)
            {
                char current = text[index];
                if (current == '(')
                    opened++;
                else if (current == ')')
                    closed++;
                else if (current == ',' && opened == closed)
                {
                    parts.Add(NormalizeText(text.Substring(start, index - start)));
                    // Resetting the counters at each split means only parentheses inside the
                    // current piece decide whether a comma is top-level.
                    closed = 0;
                    opened = 0;
                    start = index + 1;
                }
                index++;
            }
            string last = NormalizeText(text.Substring(start));
            // Only the final piece is dropped when empty, so "a," gives one piece, while a middle
            // segment in "a,,b" is still added.
            if (!string.IsNullOrEmpty(last))
                parts.Add(last);
            return parts;
        }
        /// <summary>
        /// Returns the argument at a one-based position using the same top-level comma rule as
        /// SplitArguments. For "x, y, z", index 2 is captured at the second comma as "y"; index 3
        /// is never hit in the loop and is taken from the tail as "z". An index above the total
        /// leaves the result empty. When fewer than minimumCount arguments exist an error goes to
        /// Result, but the found text is still returned.
        /// </summary>
        string ReadCallBody(string text, int argumentIndex, int minimumCount)
        {
            int argumentCount = 0;
            int start = 0;
            var found = false;
            string result = string.Empty;
            int length = text.Length;
            int closed = 0;
            int opened = 0;
            for (int position = 0; position != length; position++)
            {
                char current = text[position];
                if (current == '(')
                    opened++;
                if (current == ')')
                    closed++;
                if (current == ',' && closed == opened)
                {
                    closed = 0;
                    opened = 0;
                    argumentCount++;
                    if (argumentCount == argumentIndex)
                    {
                        found = true;
                        result = NormalizeText(text.Substring(start, position - start));
                    }
                    start = position + 1;
                }
            }
            // Counts the segment after the last comma, so the total is commas plus one, and empty
            // text still counts as one argument.
            argumentCount++;
            if (!found && argumentIndex <= argumentCount)
            {
                result = NormalizeText(text.Substring(start));
            }
            if (argumentCount < minimumCount)
            {
                if (StrategyHelpers.IsEmptyText<string>(Buffer, 707, '\u02B6'))
                    Result = StringTables.DecodeString(0, 1232954614, 'Z');
                else
                    Result = TradeSimulator2.DecodeStringFromCharKey('!', 642964971, 7) + Buffer + ScriptState.DecodeLabel(typeof(Engine.ႨႥႷ), 14L, 857715905, 4);
            }
            return result;
        }
        /// <summary>
        /// A numeric literal is parsed with a resolved culture and copied into every slot of a
        /// Field array sized from Fields, so a constant reads like a series of the current length;
        /// the object passed in is changed and must be non-null. Other text replaces the reference
        /// with ResolveVariable's result, which counts as failure when its FieldLength is zero.
        /// </summary>
        bool TryAssignVariable(string text, ref Variable variable)
        {
            if (StrategyHelpers.IsEmptyText<string>(text, 556, '\u0259'))
                return false;
            if (IsNumeric(text))
            {
                variable.Value = StringTables.ParseDoubleWithProvider<string, IFormatProvider>(text, StrategyHelpers.ResolveCulture(547, 599), '\u0120', 307);
                int size = TechnicalAnalysis.GetSize(Fields);
                Array.Resize(ref variable.Field, size);
                for (int index = 0; index < size; index++)
                {
                    variable.Field[index] = variable.Value;
                }
                return true;
            }
            variable = ResolveVariable(text);
            if (variable.FieldLength == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Accepts only numeric text; empty or non-numeric text returns false and leaves value
        /// untouched. When a range check fails the parsed number has already been written to value,
        /// a message is passed to ResolveVariable3, and false is returned.
        /// </summary>
        bool TryEvaluateNumber(string fieldName, string text, ref double value, bool checkSize = true, bool checkBarsAgo = false)
        {
            if (StrategyHelpers.IsEmptyText<string>(text, 308, '\u0141'))
                return false;
            if (!IsNumeric(text))
                return false;
            value = StringTables.ParseDoubleWithProvider<string, IFormatProvider>(text, StrategyHelpers.ResolveCulture(457, 445), '(', 59);
            int size = TechnicalAnalysis.GetSize(Fields);
            // With checkSize set, a value larger than the size derived from Fields is rejected; a
            // value equal to the size passes.
            if (checkSize && value > size)
            {
                ResolveVariable3(StringTables.DecodeString(7, 1232954576, '\u00F8') + fieldName + StringTables.DecodeString(6, 1232954588, '\u00F9'));
                return false;
            }
            // The bars-ago check is exclusive at both ends: 10.5 passes, while 0 and 11 fail.
            if (checkBarsAgo && (value <= 0d || value >= 11d))
            {
                ResolveVariable3(StringTables.DecodeString(3, 1232954580, '\u0015') + fieldName + SerializationSupport.DecodeCachedString(3, null, 1586999691));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Always disables the bars-ago check, leaving only the optional size check.
        /// </summary>
        bool TryEvaluateNumberStrict(string fieldName, string text, ref double value, bool checkSize = true)
        {
            var result = false;
            result = this.TryEvaluateNumber(fieldName, text, ref value, checkSize, false);
            return result;
        }
        /// <summary>
        /// Keeps the size check on, so numbers larger than the size from Fields fail.
        /// </summary>
        bool TryEvaluateNumberChecked(string fieldName, string text, ref double value)
        {
            return TryEvaluateNumberStrict(fieldName, text, ref value, true);
        }
        /// <summary>
        /// Runs the size-checked numeric parse and truncates the result toward zero, so 3.9 becomes
        /// 3. Value is reset to 0 first, so every failure leaves 0 rather than a partly parsed
        /// number.
        /// </summary>
        bool TryEvaluateInteger(string fieldName, string text, ref int value)
        {
            value = 0;
            double number = 0d;
            bool success = this.TryEvaluateNumber(fieldName, text, ref number, true, false);
            if (success)
            {
                value = (int)number;
            }
            return success;
        }

    }

}
