/*
 * Runs a compiled script for one column of bar data and returns a signal string. It copies the
 * field and variable maps into the instance and evaluates each named line in order, merging
 * results for this column into the state's global variables. It then reads a boolean from the
 * current variable or the evaluated label, fills several variable properties by name and declares
 * one variable per tag. A non-empty Result after any evaluation step ends the run and is returned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using beeUserFunctionManager;
using Engine;

namespace PrinoTec.EasyScript
{
    public partial class Script
    {
        #region Compiler

        private string ExecuteScript(UserFunctionManager userFunction, ScriptState state, int columnData, int headbar, Dictionary<string, TaSdkField> fieldData, ConcurrentDictionary<string, Variable> varData)
        {
            var succeeded = false;
            // Output is reset because Result is checked after each step, and text left from an
            // earlier call would end this run early.
            Timestamp = TradeSimulator2.GetCurrentTimestamp(179, '¸');
            Result = string.Empty;
            Buffer = string.Empty;
            // The constructor copies the entries, so evaluation writes to these maps and not to
            // the caller's dictionaries.
            Fields = new ConcurrentDictionary<string, TaSdkField>(fieldData);
            Variables2 = new ConcurrentDictionary<string, Variable>(varData);
            // v sets the Field length of each tag variable declared at the end.
            var v = TechnicalAnalysis.GetSize(Fields);
            // With headbar 10, columnData 8 gives 8 - 10 + 1 = -1 and returns an empty string,
            // while columnData 9 gives 0 and runs.
            if (columnData - headbar + 1 < 0)
                return string.Empty;

            for (var i = 0; i < state.Names.Count; i++)
            {
                var accessor = new VariableAccessor();
                var line = MathHelpers.TrimText<string>(state.Names[i], '΄', 957);
                if (StrategyHelpers.IsEmptyText<string>(line, 955, 'ώ'))
                    continue;

                // If EvaluateLine throws, HasErrors stays true, because it is cleared only after a
                // line finishes.
                HasErrors = true;
                accessor.Current = EvaluateLine(RewriteScript(line), userFunction, ref succeeded);
                // Only a successful result that holds a value at this column is merged into the
                // globals.
                if (succeeded && accessor.Current != null && accessor.Current.Field != null && accessor.Current.Field.Length > columnData)
                {
                    if (state.GlobalVariables.ContainsKey(accessor.Current.Name))
                    {
                        object existing = state.GlobalVariables[accessor.Current.Name];
                        if (existing is Variable)
                        {
                            var value = (Variable)existing;
                            // An existing global takes only this column's value and keeps its
                            // other columns; if it is too short, the new result replaces it.
                            if (value.Field != null && value.Field.Length > columnData)
                            {
                                value.Field[columnData] = accessor.Current.Field[columnData];
                                accessor.Current = value;
                            }
                        }

                        // Removing the name first lets the Add below work for both new and
                        // existing names without a duplicate-key error.
                        state.GlobalVariables.Remove(accessor.Current.Name);
                        Variables2.AddOrUpdate(accessor.Current.Name, accessor.Current, accessor.Get);
                    }

                    state.GlobalVariables.Add(accessor.Current.Name, accessor.Current);
                }

                HasErrors = false;
                if (!StrategyHelpers.IsEmptyText<string>(Result, 383, 'Ċ'))
                    return Result;
            }

            object result = null;
            if (state.CurrentVariable != null)
            {
                result = state.CurrentVariable;
            }
            else
            {
                result = EvaluateLine(state.Label, userFunction, ref succeeded);
                if (!StrategyHelpers.IsEmptyText<string>(Result, 631, 'Ȃ'))
                    return Result;
            }

            // When no result variable exists, a fixed message is stored in Result and returned.
            if ((Variable)result == null)
            {
                Result = ScriptState.DecodeLabel(typeof(TradeSimulator), 15L, 857715939, 8);
                return Result;
            }

            var signal = Variable.ToBooleanValue(((Variable)result)[columnData], '\0', 91);

            // Each property changes only when a Variable is found, so a miss keeps the value from
            // an earlier run.
            object found = FindFirstVar(TradeSimulator.DecodeLookup(1743620080, null, 4));
            if (found is Variable)
                SeventhVariable = (Variable)found;

            found = FindFirstVar(StringTables.DecodeString(2, 1232954652, 'D'));
            if (found is Variable)
                PrimaryVariable = (Variable)found;

            found = FindFirstVar(ScriptState.DecodeString(typeof(TechnicalAnalysis.RangePosition), 4, 1652895925, null));
            if ((Variable)found != null)
                SecondaryVariable = (Variable)found;

            found = FindFirstVar(ScriptState.DecodeLabel(typeof(TechnicalAnalysis.BollingerPriceSeries), 14L, 857716574, 8));
            if ((Variable)found != null)
                TertiaryVariable = (Variable)found;

            found = FindFirstVar(ScriptState.DecodeString(typeof(ConstantAssigner), 5, 1652895910, null));
            if ((Variable)found != null)
                FourthVariable = found as Variable;

            found = FindFirstVar(TradeSimulator2.DecodeStringFromIntKey(606463047, 11, 3));
            if ((Variable)found != null)
                FifthVariable = found as Variable;

            found = FindFirstVar(ScriptState.DecodeLabel(typeof(TechnicalAnalysis), 7L, 857715851, 2));
            if ((Variable)found != null)
                SixthVariable = found as Variable;

            foreach (var tag in state.Tags)
            {
                var variable = new Variable();
                Array.Resize(ref variable.Field, v);
                DeclareVariable(SerializationSupport.DecodeCachedString(5, null, 1586999305), tag, variable, Constants.ConcatThreeStrings<string, string, string>(TradeSimulator.DecodeLookup(1743620078, null, 3), tag, SerializationSupport.DecodeCachedString(8, null, 1586999612), 'ƺ', 500), userFunction, ref succeeded);
            }

            // A true signal returns a fixed string; otherwise Result is returned, which may be
            // empty.
            if (signal)
                return StringTables.DecodeString(3, 1232954475, '\u0084');

            return Result;
        }

        #endregion
    }
}
