/*
 * Static wrappers that forward one property read, property write or method call to chart, grid,
 * tab, progress, import or portfolio objects, plus a private method that posts a message to the
 * host window. Generic constraints fix each target type at compile time. Several wrappers cast a
 * class-typed argument through object to string, so the call compiles for any reference type but
 * throws InvalidCastException at run time when the argument is not a string, while null passes
 * through as null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class PayoffChartControl : UserControl
    {
        #region private methods

        /// <summary>
        /// Posts message 1025 with zero parameters to the host window handle, but only when
        /// CashFlowSettingsPanel.IsControlDisposed returns false for this control; otherwise
        /// nothing is sent.
        /// </summary>
        private void RefreshLayout()
        {
            if (!CashFlowSettingsPanel.IsControlDisposed<Control>(this, 405, 477))
            {
                UIExtensions.PostMessage(HostWindow.WindowHandle.Handle, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }
        #endregion private methods

        internal static void ApplyScaleInversion<T0>(T0 scale, bool invert, int key, short check) where T0 : Nevron.Chart.NScaleConfigurator
        {
            scale.Invert = invert;
        }

        internal static int GetPointX(ref System.Drawing.Point point, int key, short check)
        {
            // Because the Point struct is taken by ref, it is not copied on the call; only its X
            // is read.
            return point.X;
        }

        internal static int GetTriangleDataIndex<T0>(T0 triangle, int key, int check) where T0 : Nevron.Chart.NSurfaceTriangle
        {
            return triangle.DataPointIndex3;
        }

        internal static int AddDataPoint<T0>(T0 points, double x, double y, short key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCollection
        {
            // AddXY returns the zero-based index of the new point in the collection, and that
            // index is handed straight back to the caller.
            return points.AddXY(x, y);
        }

        internal static void SetLegendSeriesName<T0, T1>(T0 item, T1 name, short key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem where T1 : class
        {
            item.SeriesName = (string)(object)name;
        }

        internal static galdaLio.Portfolio.PortfolioViewCashFlowSettings GetCashFlowSettings<T0>(T0 settings, short key, char check) where T0 : galdaLio.Portfolio.PortfolioViewSettings
        {
            return settings.Cashflow;
        }

        internal static System.Drawing.Color GetBackColor<T0>(T0 control, short key, char check) where T0 : System.Windows.Forms.Control
        {
            return control.BackColor;
        }

        internal static bool ShouldShutdown<T0>(T0 strategy, short key, int check) where T0 : class
        {
            return galdaLio.Portfolio.PortfolioData.ShutdownStrategy((string)(object)strategy);
        }

        internal static void SetTabAlignment<T0>(T0 tabControl, DevComponents.DotNetBar.eTabStripAlignment alignment, short key, short check) where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.TabAlignment = alignment;
        }

        internal static void SetChartPortfolio<T0, T1>(T0 chart, T1 portfolio, char key, short check) where T1 : galdaLio.Portfolio.PortfolioData
        {
            // CtlPortfolioHistoryDataChart is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
            ((IxroLio.UI.Controls.CtlPortfolioHistoryDataChart)(object)chart).Portfolio = portfolio;
        }

        internal static void ApplyHistoryColors<T0>(T0 settings, System.Drawing.Color color, short key, char selector) where T0 : galdaLio.Portfolio.PortfolioViewHistoryDataSettings
        {
            // The selector is XORed with key and then offset by 108, and only results 0 to 3 pick
            // a color property. For example, key 1 and selector 109 give 109 ^ 1 = 108, then 108 -
            // 108 = 0, so GridColor is set. Any result outside 0..3 leaves the settings unchanged.
            switch ((selector ^ key) - 108)
            {
                case 0:
                    settings.GridColor = color;
                    break;
                case 1:
                    settings.DisabledColor = color;
                    break;
                case 2:
                    settings.AtNow = color;
                    break;
                case 3:
                    settings.Commitment = color;
                    break;
            }
        }

        internal static void SetProgressText<T0, T1>(T0 progress, T1 text, char key, short check) where T0 : beeUI.frmProgress where T1 : class
        {
            progress.ChangeText((string)(object)text);
        }

        internal static void SetButtonImage<T0, T1>(T1 button, T0 image, char key, char check) where T0 : System.Drawing.Image where T1 : DevComponents.DotNetBar.ButtonX
        {
            button.Image = image;
        }

        internal static DevComponents.DotNetBar.ScrollBar.HScrollBarAdv GetHorizontalScrollBar<T0>(T0 grid, char key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            // The as cast yields null instead of throwing when the grid's horizontal scroll bar is
            // not an HScrollBarAdv, so callers must check for null.
            return grid.HScrollBar as DevComponents.DotNetBar.ScrollBar.HScrollBarAdv;
        }

        internal static System.Text.RegularExpressions.Regex GetBloombergRegex<T0>(T0 import, short key, short check) where T0 : galdaLio.BloombergImport.DbBloombergNoHistory
        {
            return import.Regex;
        }

        internal static string GetExtendedMessage<T0>(T0 exception, int level, short key, int check) where T0 : System.Exception
        {
            // Level is passed unchanged to ExtendedMessage, and the as string conversion returns
            // null rather than throwing if the result is not a string.
            return (object)calneVo.Extensions.ExtendedMessage(exception, level) as string;
        }
    }
}
