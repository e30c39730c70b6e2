/*
 * Plain holder of public fields bundling an underlying name, an ID, a time frame, a chart GUID,
 * series, original trades and engine options, with no behaviour of its own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.CodeDom.Compiler;
using System.CodeDom;
using beeScripts;

namespace fenviLin
{
    public class BackTesterCalcolaParametersWrapper
    {
        public string Sottostante;
        public string TS_ID;
        public TimeFrame TimeFrame_min;
        public Guid Grafico_GUID;

        public List<Serie> colSerie;
        public List<TradingObjects.Trade> OriginalNotWiredTrade;
        public BeckTestEngineOptions cBeckTestEngineOptions;
    }
}
