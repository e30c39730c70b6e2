/*
 * Carries the key of a drawing object about to be deleted, along with internal nested types for a
 * drawing's state and for labeled weights.
 */
using System;
using System.Runtime.InteropServices;

namespace StockChartDX
{
    /// <summary>
    /// Аргументы события, возникающего перед удалением графического объекта
    /// </summary>
    public class OnDrawingDeletingEventArgs : EventArgs
    {
        public string Key;

        /// <summary>
        /// Pairs arbitrary data with a start and end time.
        /// </summary>
        internal sealed class DrawingState
        {
            internal object Data;
            internal DateTime Start;
            internal DateTime End;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct LabeledValue
        {
            internal string Label;
            internal double Weight;
        }
    }
}
