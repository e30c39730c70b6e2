namespace PrinoTec.EasyScript;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using beeUserFunctionManager;
using Engine;

/// <summary>
/// SDK per gestire e utilizzare funzioni utente create dallo sviluppatore.
/// </summary>
public static partial class TechnicalAnalysis
{
    /// <summary>
    /// Richiama una funzione utente.
    /// </summary>
    /// <param name="UserFunctionManager">gestore delle funzioni utente disponibili.</param>
    /// <param name="userFunctionName">nome della funzione utente da richiamare.</param>
    /// <param name="userFunctionParameters">parametri passati al richiamo della funzione utente.</param>
    /// <param name="m_FunctionManager">script corrente che sta richiamando la funzione utente.</param>
    /// <param name="stopScript">indica se fermare lo script.</param>
    /// <param name="calledUserFunctions">elenco delle funzioni richiamate.</param>
    /// <param name="message">eventuale messaggio di errore generato dallo script richiamato.</param>
    internal static TaSdkField ResolveField(beeUserFunctionManager.UserFunctionManager UserFunctionManager, string userFunctionName, string userFunctionParameters, Script m_FunctionManager, ref bool stopScript, ref List<string> calledUserFunctions, out string message)
    {
        message = string.Empty;
        // Null inputs return null with a message rather than throwing; stopScript and
        // calledUserFunctions are left untouched in these cases.
        if (m_FunctionManager == null)
        {
            message = ScriptState.DecodeLabel(typeof(TechnicalAnalysis.EnvelopeState2), 6L, 857716221, 1);
            return null;
        }
        if (UserFunctionManager == null || UserFunctionManager.Functions == null)
        {
            message = BacktestErrorArgs.ResolveCachedText(2, null, 1371956892, 9L);
            return null;
        }
        beeUserFunctionManager.beeOptimizerUserFunction item;
        // Functions are keyed by lowercased name, so the lookup ignores the case used in the
        // script.
        if (!UserFunctionManager.Functions.TryGetValue(StringTables.ToLowerString(userFunctionName, 930, 981), out item))
        {
            item = null;
        }
        if (item == null)
        {
            message = string.Format(BacktestErrorArgs.ResolveCachedText(6, null, 1371956944, 1L), userFunctionName);
            return null;
        }
        // The list is matched by exact name, while the lookup above uses the lowercased name, so
        // differently cased calls of one function may be listed more than once.
        if (calledUserFunctions != null && !calledUserFunctions.Contains(userFunctionName))
        {
            calledUserFunctions.Add(userFunctionName);
        }
        string body = Variable.GetBody(item, 22, 45);
        List<string> parameterString = new List<string>(item.GetArguments());
        string[] array = new string[8]
        {
          string.Empty,
          string.Empty,
          string.Empty,
          string.Empty,
          string.Empty,
          string.Empty,
          string.Empty,
          string.Empty
        };
        Script.ParseArgumentsCore(userFunctionParameters, parameterString.Count, ref array[0], ref array[1], ref array[2], ref array[3], ref array[4], ref array[5], ref array[6], ref array[7], m_FunctionManager.Buffer, 8);
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        Variable[] variableArray = new Variable[8]
        {
          null,
          null,
          null,
          null,
          null,
          null,
          null,
          null
        };
        for (int index = 0; index < 8; ++index)
        {
            // Only the first 8 arguments are ever bound; slots left empty by the parser, or beyond
            // the function's declared argument count, keep a null Variable and are skipped when
            // filling inputVariables.
            if (StrategyHelpers.IsEmptyText(array[index], 248, '\u008D') || parameterString.Count <= index)
            {
                continue;
            }
            string key = array[index];
            variableArray[index] = m_FunctionManager.EvaluateVariable(key, UserFunctionManager, ref stopScript);
            // A non-empty Result after evaluating an argument means evaluation failed; the call
            // returns early with a field built from the function name, parameter and argument text
            // instead of running the body.
            if (!StrategyHelpers.IsEmptyText(m_FunctionManager.Result, 126, '\u000B'))
            {
                return new TaSdkField(m_FunctionManager.CreateVariable(userFunctionName, parameterString[index], key));
            }
            // An evaluated argument is renamed to a fresh unique name unless its name already
            // starts with the prefix checked here, or it matches (trimmed and uppercased) a known
            // script variable or a predefined recordset field name.
            bool flag = true;
            if (MathHelpers.StartsWithValue(variableArray[index].Name, TradeSimulator.DecodeLookup(1743619666, null, 0), 115, 97))
            {
                flag = false;
            }
            if (flag)
            {
                // Comparisons are made on trimmed, uppercased text, so names differing only in
                // case or surrounding whitespace count as the same variable.
                key = StrategyHelpers.ToUpperText(MathHelpers.TrimText(key, 'L', 117), '͚', '̌');
                foreach (KeyValuePair<string, Variable> current in Script.Variables3)
                {
                    if (StringTables.AreStringsEqual(StrategyHelpers.ToUpperText(MathHelpers.TrimText(current.Key, '͝', 868), 'ƕ', 'ǃ'), key, 'σ', 1014))
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    foreach (KeyValuePair<Script.PredefinedRecorsetFields, string> current in Script.PredefinedFieldsNames)
                    {
                        if (StringTables.AreStringsEqual(StrategyHelpers.ToUpperText(MathHelpers.TrimText(current.Value, '\u000C', 53), '˔', 'ʂ'), key, 'ƥ', 400))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
            }
            if (flag)
            {
                // The new name joins a fixed prefix with an uppercased new Guid, so each call gets
                // names that cannot clash with the caller's variables or with another call's.
                Guid guid = ScriptState.CreateId(959, 'Ͻ');
                variableArray[index].Name = Constants.ConcatTwoStrings(TradeSimulator.DecodeLookup(1743619674, null, 8), StrategyHelpers.ToUpperText(BacktestErrorArgs.FormatGuid(ref guid, SerializationSupport.DecodeCachedString(8, null, 1586999644), 503, 'Ư'), 'Ö', '\u0080'), 'ϐ', 'ϴ');
            }
            // Maps the function's declared parameter name to the name actually bound in the child
            // script; a later duplicate parameter name overwrites the earlier entry.
            dictionary[parameterString[index]] = variableArray[index].Name;
        }
        // Longer parameter names are replaced first so a name that is a prefix of another (e.g.
        // "len" inside "length") does not get rewritten before the longer one; descending
        // order by length puts "length" ahead of "len".
        foreach (KeyValuePair<string, string> keyValuePair in dictionary.OrderByDescending(c => c.Key.Length))
        {
            body = Candlestick.ReplaceText(body, keyValuePair.Key, keyValuePair.Value, '.', 47);
        }
        ScriptOutput scriptOutput = new ScriptOutput();
        // The child run shares the caller's records, bar settings and strategy status, so the
        // function sees the same series and position state as the calling script.
        scriptOutput.m_records = m_FunctionManager.m_records;
        scriptOutput.UseRequiredBars = m_FunctionManager.hasErrors;
        scriptOutput.RequiredBars = m_FunctionManager.BarCount;
        scriptOutput.strategyStatus = m_FunctionManager.CurrentStatus;
        // The child script starts with only the arguments bound here as inputs; duplicates by name
        // are added once, keeping the first slot's Variable.
        scriptOutput.script.inputVariables.Clear();
        for (int index = 0; index < 8; ++index)
        {
            if (variableArray[index] != null && !scriptOutput.script.inputVariables.ContainsKey(variableArray[index].Name))
            {
                scriptOutput.script.inputVariables.Add(variableArray[index].Name, variableArray[index]);
            }
        }

        // message is overwritten here by the child script's output, so any earlier text is lost.
        ConcurrentDictionary<string, TaSdkField> concurrentDictionary = scriptOutput.GetScriptOutput(body, out message, UserFunctionManager, ref stopScript);
        // Functions called inside the body are merged into the caller's list without duplicates,
        // so the list ends up holding the whole call tree.
        if (scriptOutput.calledUserFunctions != null && calledUserFunctions != null)
        {
            foreach (string calledFunction in scriptOutput.calledUserFunctions)
            {
                if (!calledUserFunctions.Contains(calledFunction))
                {
                    calledUserFunctions.Add(calledFunction);
                }
            }
        }
        TaSdkField taSdkField;
        // The result is taken from the output entry named after the function, falling back to a
        // second fixed key; a missing entry or one with no Data gives null with an error message.
        if (!concurrentDictionary.TryGetValue(userFunctionName, out taSdkField) && !concurrentDictionary.TryGetValue(TradeSimulator2.DecodeStringFromCharKey('÷', 642964950, 1), out taSdkField))
        {
            taSdkField = null;
        }
        if (taSdkField == null || taSdkField.Data == null)
        {
            message = string.Format(ScriptState.DecodeLabel(typeof(TechnicalAnalysis.BollingerMiddleSeries), 3L, 857716159, 1), userFunctionName);
            return null;
        }
        return taSdkField;
    }

    /// <summary>Restituisce il profitto della posizione attualmente aperta.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double OpenPosition(StrategyStatus strategyStatus)
    {
        // Every accessor below returns 0 when no strategy is running, so a script cannot tell "no
        // strategy" from a real zero value.
        return strategyStatus == null ? 0.0 : strategyStatus.OpenPositionProfit;
    }

    /// <summary>Restituisce la qunatità di azioni/moltiplicatore acquistato attualmente in portafoglio.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double PortfolioQty(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.PortfolioQty;
    }

    /// <summary>Restituisce il prezzo di carico medio dell'attuale posizione aperta. Se non si è in posizione verrà restituito zero.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double AverageLoadPrice(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.AveragePrice;
    }

    /// <summary>Restituisce il calo massimo della posizione corrente.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double PositionMaxDrawDown(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.DrawDown;
    }

    /// <summary>Restituisce la massima crescita della posizione corrente.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double PositionMaxRunUp(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.RunUp;
    }

    /// <summary>Restituisce il risultato netto della strategia dall'inizio del backtest o dall'inizio del live trading.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double TotalNetProfit(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.TotalNetProfit;
    }

    /// <summary>Restituisce le commissioni totali della strategia dall'inizio del backtest o dall'inizio del live trading.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double TotalBrokerCosts(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.TotalBrokerCosts;
    }

    /// <summary>
    /// Restituisce il prezzo dell'ultimo ingresso eseguito.
    /// </summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double LastEntryPrice(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.LastEntryPrice;
    }

    /// <summary>Restituisce l'indice dell'ultimo ingresso eseguito con successo dal sistema.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double LastEntryRecord(StrategyStatus strategyStatus)
    {
        // Record indexes are returned as double to fit the script's numeric type.
        return strategyStatus == null ? 0.0 : strategyStatus.LastEntryRecord;
    }

    /// <summary>Restituisce l'indice dell'ultima uscita eseguita con successo dal sistema.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double LastExitRecord(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.LastExitRecord;
    }

    /// <summary>Restituisce l'indice dell'ultimo ingresso eseguito con successo e che è stato utilizzato per aprire la posizione corrente.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double LastPositionOpenedRecord(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.LastPositionOpenedRecord;
    }

    /// <summary>Restituisce il numero consecutivo di ingressi in posizione.</summary>
    /// <param name="strategyStatus">impostazioni riguardo alle opzioni utente.</param>
    public static double ConsecutiveEntries(StrategyStatus strategyStatus)
    {
        return strategyStatus == null ? 0.0 : strategyStatus.ConsecutiveEntries;
    }
}
