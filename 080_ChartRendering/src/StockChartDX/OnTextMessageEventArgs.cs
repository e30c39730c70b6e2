/*
 * Carries a single text message string to event subscribers.
 */
using System;

namespace StockChartDX
{
    public partial class OnTextMessageEventArgs : EventArgs
    {
        public string TextMessage;
    }
}
