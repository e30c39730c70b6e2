/*
 * Hosts a Metro-styled form that disposes its held components, plus static helpers that each cast
 * a generic argument to its constrained base type and then do one thing with it: set a property,
 * read a value or make a single call. The helpers share no state and can be called in any order.
 */
using System.Security;

namespace App.PriceStyles
{
    using System;
    using static miraFen.Resources.frmSelectChartGroup;
    using DevComponents.DotNetBar.Metro;

    internal sealed class ChartGroupForm : MetroForm
    {
        private ComponentHolder componentHolder;

        /// <summary>
        /// Releases the held components only on an explicit dispose (disposing true), then always
        /// calls the base so the form's own resources are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A null Components collection is skipped, so there is nothing to release in that
            // case.
            if (disposing && this.componentHolder.Components != null)
            {
                this.componentHolder.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text goes through object to string, so a T1 that is not a string throws
        /// InvalidCastException at this cast instead of being converted.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyGridNoRowsText<T0, T1>(T0 panel, T1 text, int token1, short token2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : class
        {
            ((DevComponents.DotNetBar.SuperGrid.GridPanel)panel).NoRowsText = (string)(object)text;
        }

        [SecuritySafeCritical]
        internal static void ApplyPocColor<T0>(T0 parameters, System.Drawing.Color color, short token1, short token2) where T0 : StockChartDX.TPOParameters
        {
            ((StockChartDX.TPOParameters)parameters).POCColor = color;
        }

        [SecuritySafeCritical]
        internal static void ApplyCornerType<T0>(T0 style, DevComponents.DotNetBar.eCornerType cornerType, char token1, short token2) where T0 : DevComponents.DotNetBar.ElementStyle
        {
            ((DevComponents.DotNetBar.ElementStyle)style).CornerType = cornerType;
        }

        [SecuritySafeCritical]
        internal static double GetPercentBoxSize<T0>(T0 parameters, char token1, short token2) where T0 : StockChartDX.PointAndFigureParameters
        {
            // Returns PercentBoxSize unchanged, with no rounding or checks.
            return ((StockChartDX.PointAndFigureParameters)parameters).PercentBoxSize;
        }

        /// <summary>
        /// The target comes first and the source second, the reverse of the generic parameter
        /// order, so swapping the arguments copies the wrong way.
        /// </summary>
        [SecuritySafeCritical]
        internal static void CopyChartFont<T0, T1>(T1 target, T0 source, int token1, short token2) where T0 : StockChartDX.ChartFont where T1 : StockChartDX.ChartFont
        {
            ((StockChartDX.ChartFont)target).CopyFrom((StockChartDX.ChartFont)source);
        }

        [SecuritySafeCritical]
        internal static string ConvertToUpperText<T0>(T0 text, short token1, short token2) where T0 : class
        {
            // ToUpper uses the current culture, and a null text throws NullReferenceException
            // after the cast.
            return ((string)(object)text).ToUpper();
        }

        /// <summary>
        /// Writes straight to the UI object's myIDialogManager field and replaces any manager
        /// already set there.
        /// </summary>
        [SecuritySafeCritical]
        internal static void AssignDialogManager<T0, T1>(T1 analyzerUI, T0 dialogManager, char token1, short token2) where T0 : beeAnalyzer.IDialogManager where T1 : beeAnalyzer.beeAnalyzerUI
        {
            ((beeAnalyzer.beeAnalyzerUI)analyzerUI).myIDialogManager = (beeAnalyzer.IDialogManager)dialogManager;
        }

        [SecuritySafeCritical]
        internal static void ApplyShortPositionForeground<T0>(T0 settings, unvell.D2DLib.D2DColor color, int token1, short token2) where T0 : StockChartDX.OpenPositionSettings
        {
            ((StockChartDX.OpenPositionSettings)settings).ShortPositionForeground = color;
        }

        [SecuritySafeCritical]
        internal static int ConvertToYPixel<T0>(T0 chart, int index, double value, short token1, int token2) where T0 : StockChartDX.StockChartControl
        {
            // Passes index and value on to GetYPixel and returns its pixel result as is.
            return ((StockChartDX.StockChartControl)chart).GetYPixel(index, value);
        }

        [SecuritySafeCritical]
        internal static System.Exception GetAsyncError<T0>(T0 args, int token1, char token2) where T0 : System.ComponentModel.AsyncCompletedEventArgs
        {
            // Error is null when the asynchronous operation ended without an exception.
            return args.Error;
        }

        [SecuritySafeCritical]
        internal static void ApplyLabelPlacement<T0>(T0 layout, DevComponents.Instrumentation.DisplayPlacement placement, short token1, int token2) where T0 : DevComponents.Instrumentation.LabelLayout
        {
            ((DevComponents.Instrumentation.LabelLayout)layout).Placement = placement;
        }

        /// <summary>
        /// The mode is applied to this one column only.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ApplyAutoSizeMode<T0>(T0 column, System.Windows.Forms.DataGridViewAutoSizeColumnMode mode, int token1, char token2) where T0 : System.Windows.Forms.DataGridViewColumn
        {
            ((System.Windows.Forms.DataGridViewColumn)column).AutoSizeMode = mode;
        }
    }
}
