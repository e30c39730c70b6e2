using System;
using System.Collections.Generic;
using DataFeed;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        /// <summary>
        /// The latest profit-and-loss record that PersistStrategyData writes as one row (written from
        /// that caller: the values, flags, chart range, totals and expiries it reads).
        /// </summary>
        internal sealed class PnlHistory
        {
            internal static PnlHistory Current;

            internal double Value01, Value02, Value03, Value04, Value05, Value06, Value07, Value08, Value09, Value10;
            internal double Value11, Value12, Value13, Value14, Value15, Value16, Value17, Value18, Value19, Value20;
            internal double Value21, Value22, Value23, Value24, Value25, Value26, Value27, Value28, Value29, Value30;
            internal double Value31, Value32, Value33, Value34, Value35, Value36, Value37, Value38, Value39, Value40;
            internal double Value41, Value42, Value43, Value44, Value45, Value46, Value47, Value48, Value49, Value50;
            internal double Value51, Value52, Value53, Value54, Value55, Value56, Value57, Value58, Value59;
            internal bool Flag1, Flag2;
            internal DateTime Date1, Date2, Date3;
            internal PayoffData AxisRange;
            internal SecurityTypeProperties PrimaryTypeProperties, SecondaryTypeProperties;
            internal List<OptionChainTradingClassExpirySelection> ExpirySelections = new List<OptionChainTradingClassExpirySelection>();
        }
    }
}
