// Missing from the source: the statement evaluator the script runner calls (assignment, operators with their
// precedence, variables, indicator and user-function calls), written from its callers and the operator routines
// (MergeVariableValues, SubtractOperands, MultiplyOperands, ProcessSeries, ProcessPower, ProcessGreater, ...) beside it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using beeUserFunctionManager;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        private const string SIGNAL_OPEN_LONG = nameof(SignalType.BUY);
        private const string SIGNAL_EXIT_LONG = nameof(SignalType.EXIT_LONG);
        private const string SIGNAL_OPEN_SHORT = nameof(SignalType.SELL);
        private const string SIGNAL_EXIT_SHORT = nameof(SignalType.EXIT_SHORT);
        private const string SIGNAL_STRATEGY = "STRATEGY";

        private static ConcurrentDictionary<string, List<string>> TokenCache;

        private static void CreateScriptCache()
        {
            TokenCache = new ConcurrentDictionary<string, List<string>>();
        }

        /// <summary>
        /// Runs one statement. "NAME = expression" stores the value under NAME; anything else is evaluated. Errors
        /// go to Result and give null.
        /// </summary>
        private Variable EvaluateStatement(string script, UserFunctionManager functions, ref bool modified)
        {
            if (string.IsNullOrWhiteSpace(script))
                return null;
            List<string> tokens = TokenCache.GetOrAdd(script, Tokenize);
            int pos = 0;
            string target = null;
            if (tokens.Count > 2 && IsIdentifier(tokens[0]) && tokens[1] == "=")
            {
                target = tokens[0];
                pos = 2;
            }
            Variable value = ParseOr(tokens, ref pos, functions);
            if (value == null)
                return null;
            if (pos < tokens.Count)
            {
                Result = $"Syntax error near \"{tokens[pos]}\"";
                return null;
            }
            if (target == null)
                return value;
            if (AssignVariable(target, value) < 0)
                return null;
            modified = true;
            return FindFirstVar(target) ?? value;
        }

        private Variable EvaluateLine(string script, UserFunctionManager functions, ref bool modified)
        {
            return EvaluateStatement(script, functions, ref modified);
        }

        private object ParseExpression(string script, UserFunctionManager functions, ref bool modified)
        {
            return EvaluateStatement(script, functions, ref modified);
        }

        internal Variable EvaluateVariable(string script, UserFunctionManager functions, ref bool modified)
        {
            return EvaluateStatement(script, functions, ref modified);
        }

        /// <summary>Makes the variable known under name, so statements can read and assign it.</summary>
        private Variable DefineVariable(string kind, string name, Variable variable, string text, UserFunctionManager functions, ref bool modified)
        {
            name = name.Trim();
            variable.Name = name;
            Variables2.AddOrUpdate(name, variable, (k, v) => variable);
            return variable;
        }

        private Variable DeclareVariable(string kind, string name, Variable variable, string text, UserFunctionManager functions, ref bool modified)
        {
            return DefineVariable(kind, name, variable, text, functions, ref modified);
        }

        private Variable ParseData(string kind, string name, Variable variable, string text, UserFunctionManager functions, ref bool modified)
        {
            return DefineVariable(kind, name, variable, text, functions, ref modified);
        }

        /// <summary>
        /// Takes "NAME = number" out of the script and returns the number; without it the default comes back.
        /// </summary>
        private double ParseScriptValue(ref string script, string name, double defaultValue, UserFunctionManager functions)
        {
            if (string.IsNullOrEmpty(script) || string.IsNullOrEmpty(name))
                return defaultValue;
            int start = script.IndexOf(name, StringComparison.OrdinalIgnoreCase);
            if (start < 0)
                return defaultValue;
            int end = script.IndexOfAny(new[] { '\r', '\n', ';' }, start);
            if (end < 0)
                end = script.Length;
            string[] parts = script.Substring(start, end - start).Split('=');
            double value;
            if (parts.Length != 2 || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return defaultValue;
            script = script.Remove(start, end - start);
            return value;
        }

        private static List<string> Tokenize(string script)
        {
            var tokens = new List<string>();
            int i = 0;
            while (i < script.Length)
            {
                char c = script[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                int start = i;
                if (char.IsDigit(c) || (c == '.' && i + 1 < script.Length && char.IsDigit(script[i + 1])))
                {
                    while (i < script.Length && (char.IsDigit(script[i]) || script[i] == '.')) i++;
                    if (i < script.Length && (script[i] == 'E' || script[i] == 'e') && i + 1 < script.Length
                        && (char.IsDigit(script[i + 1]) || ((script[i + 1] == '-' || script[i + 1] == '+') && i + 2 < script.Length && char.IsDigit(script[i + 2]))))
                    {
                        i += 2;
                        while (i < script.Length && char.IsDigit(script[i])) i++;
                    }
                }
                else if (char.IsLetter(c) || c == '_' || c == '$')
                {
                    while (i < script.Length && (char.IsLetterOrDigit(script[i]) || script[i] == '_' || script[i] == '$' || script[i] == '.')) i++;
                }
                else if (i + 1 < script.Length && new[] { ">=", "<=", "<>", "!=", "==", "&&", "||" }.Contains(script.Substring(i, 2)))
                {
                    i += 2;
                }
                else
                {
                    i++;
                }
                tokens.Add(script.Substring(start, i - start));
            }
            return tokens;
        }

        private static bool IsIdentifier(string token)
        {
            return token.Length > 0 && (char.IsLetter(token[0]) || token[0] == '_' || token[0] == '$') && !IsKeyword(token, "AND") && !IsKeyword(token, "OR") && !IsKeyword(token, "NOT");
        }

        private static bool IsKeyword(string token, string keyword)
        {
            return string.Equals(token, keyword, StringComparison.OrdinalIgnoreCase);
        }

        private static string Peek(List<string> tokens, int pos)
        {
            return pos < tokens.Count ? tokens[pos] : null;
        }

        private Variable ParseOr(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            Variable left = ParseAnd(tokens, ref pos, functions);
            while (left != null && Peek(tokens, pos) is string op && (IsKeyword(op, "OR") || op == "||"))
            {
                pos++;
                Variable right = ParseAnd(tokens, ref pos, functions);
                left = right == null ? null : Combine(left, right, (a, b) => a != 0 || b != 0);
            }
            return left;
        }

        private Variable ParseAnd(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            Variable left = ParseNot(tokens, ref pos, functions);
            while (left != null && Peek(tokens, pos) is string op && (IsKeyword(op, "AND") || op == "&&"))
            {
                pos++;
                Variable right = ParseNot(tokens, ref pos, functions);
                left = right == null ? null : Combine(left, right, (a, b) => a != 0 && b != 0);
            }
            return left;
        }

        private Variable ParseNot(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            string op = Peek(tokens, pos);
            if (op == null || !(IsKeyword(op, "NOT") || op == "!"))
                return ParseComparison(tokens, ref pos, functions);
            pos++;
            Variable operand = ParseNot(tokens, ref pos, functions);
            if (operand == null)
                return null;
            Variable a = operand.Clone(), b = operand.Clone(), e = operand.Clone();
            ProcessNot(ref a, ref b, ref e);
            return e;
        }

        private Variable ParseComparison(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            Variable left = ParseAdditive(tokens, ref pos, functions);
            while (left != null && Peek(tokens, pos) is string op && new[] { ">", "<", ">=", "<=", "=", "==", "<>", "!=" }.Contains(op))
            {
                pos++;
                Variable right = ParseAdditive(tokens, ref pos, functions);
                left = right == null ? null : Apply(op, left, right);
            }
            return left;
        }

        private Variable ParseAdditive(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            Variable left = ParseMultiplicative(tokens, ref pos, functions);
            while (left != null && Peek(tokens, pos) is string op && (op == "+" || op == "-"))
            {
                pos++;
                Variable right = ParseMultiplicative(tokens, ref pos, functions);
                left = right == null ? null : Apply(op, left, right);
            }
            return left;
        }

        private Variable ParseMultiplicative(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            Variable left = ParseUnary(tokens, ref pos, functions);
            while (left != null && Peek(tokens, pos) is string op && (op == "*" || op == "/"))
            {
                pos++;
                Variable right = ParseUnary(tokens, ref pos, functions);
                left = right == null ? null : Apply(op, left, right);
            }
            return left;
        }

        private Variable ParseUnary(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            string op = Peek(tokens, pos);
            if (op != "-" && op != "+")
                return ParsePower(tokens, ref pos, functions);
            pos++;
            Variable operand = ParseUnary(tokens, ref pos, functions);
            if (operand == null || op == "+")
                return operand;
            return Apply("-", new Variable(), operand);
        }

        private Variable ParsePower(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            Variable left = ParsePrimary(tokens, ref pos, functions);
            if (left == null || Peek(tokens, pos) != "^")
                return left;
            pos++;
            Variable right = ParseUnary(tokens, ref pos, functions);
            return right == null ? null : Apply("^", left, right);
        }

        private Variable ParsePrimary(List<string> tokens, ref int pos, UserFunctionManager functions)
        {
            string token = Peek(tokens, pos);
            if (token == null)
            {
                Result = "Unexpected end of expression";
                return null;
            }
            pos++;
            double number;
            if (char.IsDigit(token[0]) || token[0] == '.')
            {
                if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    return new Variable { Value = number };
                Result = $"Invalid number \"{token}\"";
                return null;
            }
            if (token == "(")
            {
                Variable inner = ParseOr(tokens, ref pos, functions);
                if (inner != null && Peek(tokens, pos) != ")")
                {
                    Result = "Missing \")\"";
                    return null;
                }
                pos++;
                return inner;
            }
            if (!IsIdentifier(token))
            {
                Result = $"Syntax error near \"{token}\"";
                return null;
            }
            if (Peek(tokens, pos) != "(")
                return LookupName(token);
            pos++;
            var arguments = new List<Variable>();
            var texts = new List<string>();
            while (Peek(tokens, pos) != ")")
            {
                int start = pos;
                Variable argument = ParseOr(tokens, ref pos, functions);
                if (argument == null)
                    return null;
                arguments.Add(argument);
                texts.Add(string.Join(" ", tokens.Skip(start).Take(pos - start)));
                if (Peek(tokens, pos) == ",")
                    pos++;
                else if (Peek(tokens, pos) != ")")
                {
                    Result = "Missing \")\"";
                    return null;
                }
            }
            pos++;
            return CallFunction(token, arguments, texts, functions);
        }

        private Variable LookupName(string name)
        {
            Variable found = FindFirstVar(name);
            if (found != null)
                return found;
            foreach (var pair in Variables2)
                if (pair.Value != null && string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                    return pair.Value;
            found = ResolveVariable(name);
            return string.IsNullOrEmpty(Result) ? found : null;
        }

        /// <summary>
        /// A user function of the function manager, else the TechnicalAnalysis indicator of that name (any case) whose
        /// parameters take the arguments: a series for a TaSdkField, the value for a number.
        /// </summary>
        private Variable CallFunction(string name, List<Variable> arguments, List<string> texts, UserFunctionManager functions)
        {
            int size = TechnicalAnalysis.GetSize(Fields);
            if (functions != null && functions.Functions != null && functions.Functions.ContainsKey(name.ToLower()))
            {
                bool stop = false;
                string message;
                TaSdkField field = TechnicalAnalysis.ResolveField(functions, name, string.Join(",", texts), this, ref stop, ref calledUserFunctions, out message);
                if (!string.IsNullOrEmpty(message))
                {
                    Result = message;
                    return null;
                }
                return field == null ? null : new Variable { Name = field.Name, Field = field.Data };
            }
            foreach (MethodInfo method in typeof(TechnicalAnalysis).GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (!string.Equals(method.Name, name, StringComparison.OrdinalIgnoreCase) || parameters.Length != arguments.Count
                    || method.ReturnType != typeof(TaSdkField) || !parameters.All(p => p.ParameterType == typeof(TaSdkField) || p.ParameterType == typeof(int) || p.ParameterType == typeof(double)))
                    continue;
                var values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i].ParameterType == typeof(TaSdkField))
                        values[i] = new TaSdkField(arguments[i], size);
                    else if (parameters[i].ParameterType == typeof(int))
                        values[i] = (int)arguments[i].Value;
                    else
                        values[i] = arguments[i].Value;
                }
                var result = (TaSdkField)method.Invoke(null, values);
                return result == null ? null : new Variable { Name = result.Name, Field = result.Data };
            }
            Result = $"Unknown function \"{name}\"";
            return null;
        }

        private static Variable Apply(string op, Variable left, Variable right)
        {
            int size = Math.Max(left.FieldLength, right.FieldLength);
            Variable a = left.Clone(), b = right.Clone();
            if (size > 0)
            {
                a.Resize(size, a.Value);
                b.Resize(size, b.Value);
            }
            Variable e = a.Clone();
            switch (op)
            {
                case "+": MergeVariableValues(ref a, ref b, ref e); break;
                case "-": SubtractOperands(ref a, ref b, ref e); break;
                case "*": MultiplyOperands(ref a, ref b, ref e); break;
                case "/": ProcessSeries(ref a, ref b, ref e); break;
                case "^": ProcessPower(ref a, ref b, ref e); break;
                case ">": ProcessGreater(ref a, ref b, ref e); break;
                case "<": ProcessLess(ref a, ref b, ref e); break;
                case ">=": ProcessGreaterOrEqual(ref a, ref b, ref e); break;
                case "<=": ProcessLessOrEqual(ref a, ref b, ref e); break;
                case "=":
                case "==": ProcessEqual(ref a, ref b, ref e); break;
                default: ProcessNotEqual(ref a, ref b, ref e); break;
            }
            e.Name = null;
            return e;
        }

        private static Variable Combine(Variable left, Variable right, Func<double, double, bool> test)
        {
            int size = Math.Max(left.FieldLength, right.FieldLength);
            var e = new Variable { Value = test(left.Value, right.Value) ? 1 : 0 };
            if (size > 0)
            {
                e.Field = new double[size];
                for (int i = 0; i < size; i++)
                    e.Field[i] = test(left[i], right[i]) ? 1 : 0;
            }
            return e;
        }
    }
}
