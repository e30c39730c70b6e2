/*
 * Clears the chart's selection and provides static helpers that read or set one property on chart
 * points, series, grid containers, controls, range sliders, binary readers and wait handles, or
 * show a task dialog and format text. Three helpers choose what to do from an XOR of two arguments
 * minus a constant. Each of the rest makes a single call or property access. The helpers keep no
 * state of their own, so they can be called in any order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using galdaLio;
using beeUI;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        #region Control methods
        /// <summary>
        /// Event handler that sets both selection ends in the view state to -1 before notifying
        /// listeners, so any listener that reads the view state while handling the change already
        /// sees the cleared selection.
        /// </summary>
        private void ResetSelection(object sender, EventArgs e)
        {
            this.viewState.SelectionStart = -1;
            this.viewState.SelectionEnd   = -1;
            // NaN is passed instead of a price.
            RaisePriceChanged(Double.NaN);
        }
        #endregion

        #region Functions
        internal static int ReadInt<TReader>(TReader reader, int key, short salt) where TReader : BinaryReader
        {
            // Reads four bytes from the reader's current position as a little-endian Int32 and
            // moves the position past them.
            return reader.ReadInt32();
        }

        internal static bool CompareGuids(Guid left, Guid right, char kind, int key)
        {
            // If key XOR kind is 94, this tests inequality, and if it is 95, equality. Any other
            // value returns true without comparing the GUIDs.
            switch ((key ^ kind) - 94)
            {
                case 0:
                    return left != right;
                case 1:
                    return left == right;
                default:
                    return true;
            }
        }

        internal static void DisposeHandle<THandle>(THandle handle, int key, short salt) where THandle : WaitHandle
        {
            handle.Dispose();
        }

        internal static void SetPointColors<TProperties>(TProperties properties, Color color, char kind, short key) where TProperties : DataPointCustomProperties
        {
            // If kind XOR key is 13, the fill color is set. From 14 to 16 it sets the border,
            // marker border and secondary back color in turn. Any other value leaves the
            // properties unchanged.
            switch ((kind ^ key) - 13)
            {
                case 0:
                    properties.Color = color;
                    break;
                case 1:
                    properties.BorderColor = color;
                    break;
                case 2:
                    properties.MarkerBorderColor = color;
                    break;
                case 3:
                    properties.BackSecondaryColor = color;
                    break;
            }
        }

        internal static int ShowDialog<TMessage, TFooter, TTitle, TOwner, TContent, TExpanded>(TTitle title, TMessage message, string[] buttons, TOwner owner, TContent content, TFooter footer, bool showCheckBox, TExpanded expanded, char kind, char key)
            where TMessage : class
            where TFooter : class
            where TTitle : class
            where TContent : class
            where TOwner : IWin32Window
            where TExpanded : class
        {
            // Each generic text argument is cast with as, so an argument that is not a string
            // reaches the dialog as null. The dialog's integer result is returned unchanged.
            return beeDialogs.ShowTaskDialog(title as string, message as string, buttons, owner, content as string, footer as string, showCheckBox, expanded as string);
        }

        internal static int GetPriceDecimals<TSecurity>(TSecurity security, short key, int fallback) where TSecurity : Security
        {
            return security.PriceDecimalDigits;
        }

        internal static string FormatText<TFormat, TArg1, TArg0>(TFormat format, TArg0 arg0, TArg1 arg1, short key, int salt) where TFormat : class
        {
            // If format is not a string, the cast yields null and string.Format throws
            // ArgumentNullException.
            return string.Format(format as string, arg0, arg1);
        }

        internal static int GetMarkerMetric<TProperties>(TProperties properties, int key, char kind) where TProperties : DataPointCustomProperties
        {
            // If kind XOR key is 48, this returns the marker border width, and if it is 49, the
            // marker size. Any other value gives 0.
            switch ((kind ^ key) - 48)
            {
                case 0:
                    return properties.MarkerBorderWidth;
                case 1:
                    return properties.MarkerSize;
                default:
                    return 0;
            }
        }

        internal static SeriesChartType GetChartType<TSeries>(TSeries series, char key, int salt) where TSeries : Series
        {
            return series.ChartType;
        }

        internal static bool IsPointEmpty<TPoint>(TPoint point, int key, int salt) where TPoint : DataPoint
        {
            return point.IsEmpty;
        }

        internal static void SetReadOnly<TContainer>(TContainer container, bool readOnly, short key, int salt) where TContainer : GridContainer
        {
            container.ReadOnly = readOnly;
        }

        internal static void SetForeColor<TControl>(TControl control, Color color, int key, char salt) where TControl : Control
        {
            control.ForeColor = color;
        }

        internal static NRange1DD GetRange<TSlider>(TSlider slider, short key, char salt) where TSlider : NRangeSlider
        {
            // This accessor returns the slider's selected range, while the next two return the
            // bounds of the whole slider.
            return slider.Range;
        }

        internal static double GetMinimum<TSlider>(TSlider slider, short key, short salt) where TSlider : NRangeSlider
        {
            return slider.Minimum;
        }

        internal static double GetMaximum<TSlider>(TSlider slider, short key, char salt) where TSlider : NRangeSlider
        {
            return slider.Maximum;
        }
        #endregion
    }
}
