using System;


namespace App.Charting
{
    /// <summary>
    /// Carries a changed span of a settings collection as two indices; nothing here checks that
    /// StartIndex is not greater than EndIndex or that either is within the collection.
    /// </summary>
    internal sealed partial class IndexRangeEventArgs : EventArgs
    {
        /// <summary>
        /// The index of earliest modified element in the collection.
        /// </summary>
        public int StartIndex;


        /// <summary>
        /// The index of  latest modified element in the collection.
        /// </summary>
        public int EndIndex;


        /// <summary>
        /// Default constructor.
        /// </summary>
        public IndexRangeEventArgs()
        {
            // A default instance reports the single element at index 0, not an empty range.
            StartIndex = 0;
            EndIndex = 0;
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="start">The index of earliest modified element.</param>
        /// <param name="end">The index of  latest modified element.</param>
        public IndexRangeEventArgs(int start, int end)
        {
            StartIndex = start;
            EndIndex = end;
        }


        /// <summary>
        /// Auto layout lets the runtime reorder these reference fields, so this struct must not be
        /// passed to unmanaged code or read by field offset.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct FormControls
        {
            internal StockChartDX.OHLCParameters Parameters;
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal DevComponents.Editors.IntegerInput MaxInput;
            internal DevComponents.DotNetBar.ColorPickerButton ColorButton;
        }
    }
}
