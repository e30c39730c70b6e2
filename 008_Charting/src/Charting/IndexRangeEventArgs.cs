/*
 * Carries a start and end record index through an EventArgs subclass, and also holds small static
 * helpers that set a control's size or read a StockChartX chart's first visible record. A nested
 * holder groups dialog controls so they can be passed around together.
 */
using System;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Runtime.Versioning;

using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;
using DataFeed;

using DevComponents.Instrumentation;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;


using beeScripts;

namespace Charting
{
    #region Event arguments

    internal sealed partial class IndexRangeEventArgs : EventArgs
    {
        /// <summary>
        /// Both ends are public, mutable fields, so a handler can read or change the range after
        /// the arguments are built; nothing here checks their order or sign.
        /// </summary>
        public int StartIndex;
        public int EndIndex;

        public IndexRangeEventArgs()
        {
            StartIndex = 0;
            EndIndex = 0;
        }

        public IndexRangeEventArgs(int startIndex, int endIndex)
        {
            StartIndex = startIndex;
            EndIndex = endIndex;
        }

        /// <summary>
        /// String decoders callers name in this class; their table is not in the source, so they
        /// return no text.
        /// </summary>
        internal static string ResolveString(int id, int salt, int length, long extra)
        {
            return string.Empty;
        }

        /// <summary>
        /// Assigns the size directly to the control; the two char arguments play no part in the
        /// result.
        /// </summary>
        internal static void ApplyControlSize<T0>(T0 control, System.Drawing.Size size, char key1, char key2) where T0 : System.Windows.Forms.Control
        {
            control.Size = size;
        }

        /// <summary>
        /// Returns the chart's FirstVisibleRecord as it stands at call time; the int and char
        /// arguments are not used.
        /// </summary>
        internal static int GetFirstVisibleRecord<T0>(T0 chart, int key1, char key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
            return chart.FirstVisibleRecord;
        }

        /// <summary>
        /// Designer controls of ParameterInputForm and the mode text it keeps with them.
        /// </summary>
        internal sealed class DialogControls
        {
            /// <summary>
            /// The class only holds references: it neither creates nor disposes these controls, so
            /// whoever fills the fields owns their lifetime.
            /// </summary>
            internal System.ComponentModel.IContainer Components;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label StatusLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX InputBox;
            internal string Title;
        }
    }

    #endregion
}
