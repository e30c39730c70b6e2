// Missing from the source: the script's event arguments and the Heikin-Ashi output buffers, written from their callers.
using System;
using System.Collections.Generic;

namespace PrinoTec.EasyScript
{
    public class BacktestProgressEventArgs : EventArgs
    {
        public int Percent { get; }

        public BacktestProgressEventArgs(int current, int total, int start)
        {
            Percent = total > start ? (current - start) * 100 / (total - start) : 100;
        }
    }

    public class BacktestCompletedEventArgs : EventArgs
    {
        public List<Trade> Orders { get; }

        public BacktestCompletedEventArgs(List<Trade> orders)
        {
            Orders = orders;
        }
    }

    public class ScriptMessageEventArgs : EventArgs
    {
        public string Message { get; }

        public string Text => Message;

        public ScriptMessageEventArgs(string message)
        {
            Message = message;
        }
    }

    public partial class Script
    {
        internal class OutputSeries
        {
            internal double[] Prices;
            internal double[] Results;
            internal double[] Signals;
            internal double[] Weights;
        }
    }
}
