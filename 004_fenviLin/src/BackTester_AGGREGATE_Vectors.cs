/*
 * Adapts a parameter wrapper to the seven-argument Calcola_ByTrade overload inherited or declared
 * elsewhere on the class, so callers can run a backtest from one object; both public methods
 * unpack the wrapper the same way and return that overload's BackTestResults.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using zalneBex;
using DevComponents.DotNetBar;
using Itenso.TimePeriod;
using static fenviLin.BackTester;

namespace fenviLin
{
    [Serializable]
    public partial class BackTester_AGGREGATE_Vectors : BackTester
    {
        public BackTester_AGGREGATE_Vectors()
        {
        }
        /// <summary>
        /// Entry point that takes every input from the wrapper and hands it on unchanged.
        /// </summary>
        public BackTestResults Calcola(BackTesterCalcolaParametersWrapper yourBackTesterCalcolaParametersWrapper)
        {
            BackTesterCalcolaParametersWrapper ALIAS = yourBackTesterCalcolaParametersWrapper;
            // Arguments are positional, so their order must match the overload's parameter list.
            return Calcola_ByTrade(
             ALIAS.Sottostante,     
            ALIAS.TS_ID,     
            ALIAS.TimeFrame_min,     
            ALIAS.Grafico_GUID,  
            ALIAS.cBeckTestEngineOptions,     
            ALIAS.colSerie, 
            ALIAS.OriginalNotWiredTrade);

        }


        /// <summary>
        /// Forwards the same seven wrapper values to the same overload as Calcola.
        /// </summary>
        public BackTestResults Calcola_ByTrade(BackTesterCalcolaParametersWrapper yourBackTesterCalcolaParametersWrapper)
        {
            BackTesterCalcolaParametersWrapper ALIAS = yourBackTesterCalcolaParametersWrapper;
            return Calcola_ByTrade(
             ALIAS.Sottostante,     
            ALIAS.TS_ID,     
            ALIAS.TimeFrame_min,     
            ALIAS.Grafico_GUID,  
            ALIAS.cBeckTestEngineOptions,     
            ALIAS.colSerie, 
            ALIAS.OriginalNotWiredTrade);


        }
    }
}
