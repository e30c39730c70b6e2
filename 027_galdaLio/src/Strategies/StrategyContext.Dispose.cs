using System;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
    public partial class StrategyContext
    {
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>Detaches this context from its underlyings, stops their real time and disposes them.</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing || UnderlyingList == null)
                return;
            foreach (Underlying underlying in UnderlyingList)
            {
                if (underlying == null)
                    continue;
                underlying.OnAddTrade -= FireOnAddTrade;
                underlying.OnRemoveTrade -= FireOnRemoveTrade;
                underlying.StopRealTime(true);
                underlying.Dispose();
            }
            UnderlyingList.Clear();
            UnderlyingList = null;
        }
    }
}
