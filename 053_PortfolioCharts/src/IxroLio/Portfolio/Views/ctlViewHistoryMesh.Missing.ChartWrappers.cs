using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Views
{
    // The wrappers the charts (the portfolio's grouping period, a date's day, an
    // axis's major grid, a point added, a line's width, a range slider's metro style after the designer, as ExposureChartControl styles its own), the summaries (a security's symbol, as PortfolioHistoryForm.GetSecuritySymbol)
    // and the cash-flow histogram (its label colour and chart back colour) call, and the decoder-key types the designers name, which
    // no file holds; the keys are obfuscation, except where they pick the getter.
    public partial class ctlViewHistoryMesh
    {
        internal sealed class StringKeys { }
        internal sealed class LambdaCache { }
        internal sealed class DisplayClass { }
        internal sealed class ႰႰႤႨ { }
        internal sealed class ႳႳႰ { }

        internal static PortfolioGroupByPeriod GetGroupByPeriod<T0>(T0 portfolio, char key1, char key2) where T0 : PortfolioData => portfolio.GroupingPeriod;
        internal static DateTime GetDate(ref DateTime date, char key1, int key2) => date.Date;
        internal static string GetSecuritySymbol<T0>(T0 security, char key1, int key2) where T0 : Security => security.Symbol.Symbol;
        internal static Grid GetMajorGrid<T0>(T0 axis, char key1, int key2) where T0 : Axis => axis.MajorGrid;
        internal static int AddXY<T0>(T0 points, int x, double y, int key1, int key2) where T0 : DataPointCollection => points.AddXY(x, y);
        internal static void SetBorderWidth<T0>(T0 series, int width, char key1, int key2) where T0 : DataPointCustomProperties => series.BorderWidth = width;
        internal static void InitializeRangeSlider(Nevron.UI.WinForm.Controls.NHRangeSlider slider, char key1, char key2) => beeUI.UIStyler.SetMetroStyle(slider);
        internal static void SetMetroStyle<T0>(T0 slider, char key1, char key2) where T0 : Nevron.UI.WinForm.Controls.NHRangeSlider => beeUI.UIStyler.SetMetroStyle(slider);

        internal static Color GetPositiveValueColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewCashFlowSettings
        {
            switch ((key1 ^ key2) - 43)
            {
                case 0: return settings.PositiveValueFontColor;
                case 1: return settings.BackgroundBottomColor;
                default: return default(Color);
            }
        }
    }
}
