/*
 * Two private helpers build market-to-market analysis lists by handing the collection, start date
 * and this instance's _Trades and _CapitaleIniziale to static CalcoloListe methods.
 */
using System;
using fenviLin.TradingObjects;
using DevComponents.Editors;
using System.Collections.Generic;
using beeScripts;
using calneVo;

namespace fenviLin
{
	public partial class BackTester
	{
        #region Internal Methods

        private List<AnnualAnalysisMarketToMarket> CalcolaLista_Annual_Analysis_M2M(ScriptCollection Collection,
                                                            DateTime DateStart)
        {
            // The result reflects _Trades and _CapitaleIniziale as they stand at call time.
            return CalcoloListe.CalcolaLista_Annual_Analysis(Collection, DateStart, _Trades, _CapitaleIniziale);
        }

        private List<Monthly_PeriodAnalysis_MarketToMarket> CalcolaLista_Monthly_Period_Analysis_M2M(ScriptCollection Collection,
                                                            DateTime DateStart)
        {
            // This takes the same inputs as the annual variant.
            return CalcoloListe.CalcolaLista_Monthly_Period_Analysis(Collection, DateStart, _Trades, _CapitaleIniziale);
        }
        #endregion
    }
}
