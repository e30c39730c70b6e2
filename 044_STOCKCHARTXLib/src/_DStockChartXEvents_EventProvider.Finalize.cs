using System.Runtime.InteropServices;
namespace STOCKCHARTXLib {
    internal sealed partial class _DStockChartXEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose: unadvises every sink helper still connected and releases the connection point.
        /// </summary>
        public new void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) return;
                foreach (_DStockChartXEvents_SinkHelper aSinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(aSinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
