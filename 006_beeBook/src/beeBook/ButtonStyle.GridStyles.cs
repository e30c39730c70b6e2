/*
 * Thin static generic wrappers that each forward a single property read or write, method call or
 * event removal to a grid, button, numeric input, chart source, progress bar, logger or dialog
 * object. Each type parameter is bound by a constraint, so a caller can pass any derived type
 * without a cast. The class keeps no state, and the helpers do not depend on one another or on
 * call order. Two of the setters choose which property to write from the XOR of two selector
 * arguments, and the dialog helper turns its generic arguments into strings before showing the
 * dialog.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using Nevron.UI.WinForm.Controls;
using System;
using System.Security;
using System.Windows.Forms;

namespace beeBook
{
    public partial class ButtonStyle
    {
        internal sealed partial class ControlHelpers
        {
            [SecuritySafeCritical]
            internal static void SetGridPanelFilterLevel<T0>(T0 panel, FilterLevel filterLevel, short token1, char token2) where T0 : GridPanel
            {
                panel.FilterLevel = filterLevel;
            }

            [SecuritySafeCritical]
            internal static void SetButtonAutoCheckOnClick<T0>(T0 button, bool autoCheck, int token1, int token2) where T0 : ButtonX
            {
                button.AutoCheckOnClick = autoCheck;
            }

            [SecuritySafeCritical]
            internal static DevComponents.DotNetBar.ElementStyle GetBackgroundStyle<T0>(T0 control, int token1, int token2) where T0 : VisualControlBase
            {
                return control.BackgroundStyle;
            }

            [SecuritySafeCritical]
            internal static InputButtonSettings GetButtonFreeText<T0>(T0 input, int token1, char token2) where T0 : NumericInputBase
            {
                return input.ButtonFreeText;
            }

            [SecuritySafeCritical]
            internal static void SetValueChangedTrigger<T0>(T0 input, eTriggerType trigger, int token1, char token2) where T0 : NumericInputBase
            {
                input.ValueChangedTrigger = trigger;
            }

            [SecuritySafeCritical]
            internal static void ResetVisualInputPosition<T0>(T0 control, char token1, char token2) where T0 : VisualControlBase
            {
                control.ResetInputPosition();
            }

            /// <summary>
            /// Returns whatever name the source's own GetChartName produces for the given flag.
            /// </summary>
            [SecuritySafeCritical]
            internal static string GetChartName<T0>(T0 source, bool flag, int token1, int token2) where T0 : IChartSource
            {
                return source.GetChartName(flag);
            }

            /// <summary>
            /// Unsubscribes with the -= operator, so the handler must be the same delegate that was
            /// subscribed earlier.
            /// </summary>
            [SecuritySafeCritical]
            internal static void RemoveNewQuoteHandler<T0>(T0 events, HistoryContextEvents.OnNewQuoteDelegate handler, char token1, short token2) where T0 : HistoryContextEvents
            {
                events.OnNewQuote -= handler;
            }

            /// <summary>
            /// Reads the row style by position, so the index must lie within the collection's
            /// current rows.
            /// </summary>
            [SecuritySafeCritical]
            internal static System.Windows.Forms.RowStyle GetRowStyle<T0>(T0 rowStyles, int index, short token1, short token2) where T0 : TableLayoutRowStyleCollection
            {
                return rowStyles[index];
            }

            /// <summary>
            /// The comparison is done by the first source's IsEqual, so the result follows that
            /// implementation and may not be symmetric.
            /// </summary>
            [SecuritySafeCritical]
            internal static bool IsChartSourceEqual<T0, T1>(T1 source, T0 other, bool flag, short token1, int token2) where T0 : IChartSource where T1 : IChartSource
            {
                return source.IsEqual(other, flag);
            }

            /// <summary>
            /// Switches one of two highlight flags on the cell, chosen by the selector pair.
            /// </summary>
            [SecuritySafeCritical]
            internal static void SetPriceGridHighlight<T0>(T0 cell, bool enabled, char selector1, int selector2) where T0 : beeUI.PriceGridCell
            {
                // Selectors whose XOR is 22 give 0, for example 20 ^ 2, and selectors whose XOR is
                // 23 give 1, for example 20 ^ 3. Any other pair leaves the cell unchanged.
                switch ((selector1 ^ selector2) - 22)
                {
                    case 0:
                        // Case 0 writes the general highlight flag.
                        cell.EnableHighlight = enabled;
                        break;
                    case 1:
                        // Case 1 writes the order-highlight flag instead.
                        cell.HighlightOrders = enabled;
                        break;
                }
            }

            [SecuritySafeCritical]
            internal static void SetPriceGridSupportsNeutral<T0>(T0 cell, bool supportsNeutral, char token1, short token2) where T0 : beeUI.PriceGridCell
            {
                cell.SupportsNeutral = supportsNeutral;
            }

            [SecuritySafeCritical]
            internal static void SetGridCellValue<T0, T1>(T0 cell, T1 value, char token1, int token2) where T0 : GridCell
            {
                cell.Value = value;
            }

            /// <summary>
            /// Passes the exception object itself to the logger's Error method; nothing is
            /// formatted here.
            /// </summary>
            [SecuritySafeCritical]
            internal static void LogError<T0, T1>(T1 logger, T0 exception, int token1, short token2) where T0 : Exception where T1 : zalneBex.Logger
            {
                logger.Error(exception);
            }

            [SecuritySafeCritical]
            internal static void SetProgressMinimum<T0>(T0 properties, int minimum, int token1, short token2) where T0 : NProgressBarProperties
            {
                properties.Minimum = minimum;
            }

            /// <summary>
            /// The same amount goes either to the upper bound or to the current value of the
            /// progress bar, depending on the selectors.
            /// </summary>
            [SecuritySafeCritical]
            internal static void SetProgressMaximumAndValue<T0>(T0 properties, int amount, int selector1, short selector2) where T0 : NProgressBarProperties
            {
                // A XOR of 119 gives case 0, for example 118 ^ 1, and a XOR of 120 gives case 1,
                // for example 121 ^ 1. Any other result writes nothing.
                switch ((selector1 ^ selector2) - 119)
                {
                    case 0:
                        properties.Maximum = amount;
                        break;
                    case 1:
                        properties.Value = amount;
                        break;
                }
            }

            [SecuritySafeCritical]
            internal static System.Drawing.Size GetControlClientSize<T0>(T0 control, int token1, short token2) where T0 : Control
            {
                return control.ClientSize;
            }

            /// <summary>
            /// Returns the integer that the task dialog reports for the user's choice, passing the
            /// button captions array through unchanged.
            /// </summary>
            [SecuritySafeCritical]
            internal static int ShowTaskDialogWithResult<T0, T1, T2, T3, T4, T5>(T3 title, T1 heading, string[] buttons, T2 owner, T5 content, T0 footer, bool flag, T4 detail, int token1, short token2) where T0 : class where T1 : class where T2 : IWin32Window where T3 : class where T4 : class where T5 : class
            {
                // Each class-typed argument is converted with "as string". An argument that is not
                // a string therefore reaches the dialog as null instead of raising an exception.
                return beeUI.beeDialogs.ShowTaskDialog(title as string, heading as string, buttons, owner, content as string, footer as string, flag, detail as string);
            }
        }
    }
}
