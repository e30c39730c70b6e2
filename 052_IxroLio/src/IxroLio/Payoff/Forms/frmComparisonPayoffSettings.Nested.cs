/*
 * Nested helper types for the comparison payoff settings form: a generic method that assigns a
 * size to any control, two sealed classes that hold payoff inputs and a summary in
 * assembly-visible fields, and a struct that groups a container with six labels. The only logic is
 * the single Size assignment, so callers fill and read the fields directly.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using beeUI;
using DataFeed;
using System.Security;

namespace IxroLio.Payoff.Forms
{
    public partial class frmComparisonPayoffSettings : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Setting Size on a WinForms control raises its resize and layout handling, so this call
        /// can run event handlers attached to e.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ResizeControl<T0>(T0 e, Size m, char x, int @as) where T0: Control
        {
            e.Size = m;
        }

        /// <summary>
        /// Each field keeps its default until assigned: DateTime.MinValue for dates, 0 for numbers,
        /// and null for the arrays and strings, so readers must handle null PriceSeries and
        /// ValueSeries.
        /// </summary>
        internal sealed class PayoffParameters
        {
            internal DateTime StartDate;
            internal DateTime EndDate;
            internal double LowerBound;
            internal double UpperBound;
            internal double Increment;
            internal double Multiplier;
            internal double[] PriceSeries;
            internal double[] ValueSeries;
            internal string Title;
            internal double Offset;
            internal double Tolerance;
            internal string Label;

            internal PayoffParameters()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields, so code must not depend on their
        /// memory order.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct FormControls
        {
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label TopLabel;
            internal System.Windows.Forms.Label MiddleLabel;
            internal System.Windows.Forms.Label BottomLabel;
            internal System.Windows.Forms.Label LeftLabel;
            internal System.Windows.Forms.Label RightLabel;
            internal System.Windows.Forms.Label NoteLabel;
        }

        /// <summary>
        /// Amount stays 0 and Caption stays null until a caller sets them.
        /// </summary>
        internal sealed class PayoffSummary
        {
            internal double Amount;
            internal string Caption;

            internal PayoffSummary()
            {
            }
        }

    }
}
