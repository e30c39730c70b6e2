using System;

namespace StockChartDX
{
    public class OnExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// The exception caught inside the control, passed to the host unchanged.
        /// </summary>
        public Exception Exception;
    }
}
