using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Portfolio.Resources.Controls
{
    /// <summary>
    /// The resource class the portfolio window's files call (320 calls, most of them fully
    /// qualified) and no file holds. Its string decoders read tables that are not in the source, so
    /// each returns no text; its resource texts are not in the source either. The wrappers do what
    /// their names and their twins in other classes (IsCancellationRequested, AreEqual, GetMajorGrid,
    /// DisposeObject, ...) do; the trailing char/int arguments are obfuscation. Members only files of
    /// other versions call (left out) are not written.
    /// </summary>
    internal static partial class ctlGreeksHistogram
    {
        // The table indexed around 456,48x,xxx (called DecodeString, DecodeName, DecodeText, GetText,
        // LookupString and Ⴄ).
        internal static string DecodeString(int length, int salt, int index) => string.Empty;
        internal static string DecodeName(int length, int salt, int index) => string.Empty;
        internal static string DecodeText(int length, int salt, int index) => string.Empty;
        internal static string GetText(int length, int salt, int index) => string.Empty;
        internal static string LookupString(int length, int salt, int index) => string.Empty;
        internal static string DecodeKey(int length, int index, int salt) => string.Empty;
        internal static string GetString(int length, int index, int salt) => string.Empty;
        internal static string Ⴄ(int length, int salt, int index) => string.Empty;
        internal static string Ⴈ(int length, int index, int salt) => string.Empty;

        // The table indexed around 1,713,40x,xxx.
        internal static string DecodeString(object cache, int index, int length, int salt) => string.Empty;
        internal static string DecodeText(object cache, int index, int length, int salt) => string.Empty;
        internal static string GetString(object cache, int index, int length, int salt) => string.Empty;
        internal static string GetText(object cache, int index, int length, int salt) => string.Empty;
        internal static string LookupString(object cache, int index, int length, int salt) => string.Empty;
        internal static string LookupText(object cache, int index, int length, int salt) => string.Empty;
        internal static string DecodeMessage(object cache, int index, int length, int salt) => string.Empty;
        internal static string ႷႷ(object cache, int index, int length, int salt) => string.Empty;

        // The table indexed around 1,085,29x,xxx, keyed by a type.
        internal static string DecodeString(int index, object cache, int length, Type owner) => string.Empty;
        internal static string DecodeName(int index, object cache, int length, Type owner) => string.Empty;
        internal static string DecodeText(int index, object cache, int length, Type owner) => string.Empty;
        internal static string GetString(int index, object cache, int length, Type owner) => string.Empty;
        internal static string GetMessage(int index, object cache, int length, Type owner) => string.Empty;
        internal static string GetTypedString(int index, object cache, int length, Type owner) => string.Empty;
        internal static string GetTypedText(int index, object cache, int length, Type owner) => string.Empty;
        internal static string LookupText(int index, object cache, int length, Type owner) => string.Empty;
        internal static string ႳႨ(int index, object cache, int length, Type owner) => string.Empty;

        // Resource texts (series and label titles); the resource table is not in the source.
        internal static string GetGreeksTitle() => string.Empty;
        internal static string GetStandardTitle() => string.Empty;
        internal static string GetAlternateTitle() => string.Empty;
        internal static string GetExtendedTitle() => string.Empty;
        internal static string GetTotalLabel() => string.Empty;
        internal static string GetTotalText() => string.Empty;
        internal static string StandardTitle => string.Empty;
        internal static string NormalizedTitle => string.Empty;
        internal static string CashTitle => string.Empty;
        internal static string Drift => string.Empty;
        internal static string ChartTextIV => string.Empty;
        internal static string ChartAppearanceSubMenuCaption => string.Empty;

        internal static void AddClickHandler<T0, T1>(T0 item, T1 handler, int key1, char key2) where T0 : ToolStripItem where T1 : Delegate
        {
            item.Click += (EventHandler)(object)handler;
        }

        internal static bool IsCancelled(CancellationTokenSource source, int key1, int key2) => source.IsCancellationRequested;
        internal static bool GetIsCancellationRequested(CancellationTokenSource source, int key1, int key2) => source.IsCancellationRequested;

        internal static bool AreEqual(string left, string right, int key1, int key2) => string.Equals(left, right);

        internal static void DisposeObject<T0>(T0 item, char key1, int key2) where T0 : IDisposable => item?.Dispose();

        internal static Grid GetMajorGrid<T0>(T0 axis, int key1, int key2) where T0 : Axis => axis.MajorGrid;

        internal static double GetSliderMaximum<T0>(T0 slider, int key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NRangeSlider => slider.Maximum;

        internal static void SetLegendFont<T0, T1>(T1 legend, T0 font, int key1, char key2) where T0 : class where T1 : Legend
        {
            legend.Font = (Font)(object)font;
        }

        internal static void SetImeMode(Control control, ImeMode mode, int key1, char key2)
        {
            control.ImeMode = mode;
        }

        internal static void SetTextColor<T0>(T0 style, Color color, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            style.TextColor = color;
        }

        internal static string GetCultureName(System.Globalization.CultureInfo culture, int key1, int key2) => culture.Name;

        internal static object StartProcess<T0, T1>(T0 fileName, T1 arguments, int key1, int key2) where T0 : class where T1 : class
        {
            return System.Diagnostics.Process.Start(fileName as string, arguments as string);
        }

        internal static string ShowOpenFileDialog<T0, T1, T2>(T0 title, T1 initialDirectory, T2 filter, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return beeUI.beeDialogs.ShowOpenFileDialog(title as string, initialDirectory as string, filter as string);
        }

        // SimulationSettingsPanel sets the portfolio's Monte Carlo days with it (and each strategy's
        // through HedgeSettingsControl.SetMontecarloDays); the portfolio keeps them as
        // MontecarloAnalysisDays.
        internal static void SetMontecarloDays(galdaLio.Portfolio.PortfolioData portfolio, int days, char key1, char key2)
        {
            portfolio.MontecarloAnalysisDays = days;
        }

        internal static bool IsValidNumber(double value, int key1, int key2) => !double.IsNaN(value) && !double.IsInfinity(value);
        internal static bool IsValidValue(double value, int key1, int key2) => !double.IsNaN(value) && !double.IsInfinity(value);

        // These bodies are not pinned by any caller (colour wrappers taking only obfuscation
        // arguments): each returns the empty colour.
        internal static Color Ⴃ(char key1, int key2) => Color.Empty;
        internal static Color GetThemeColor(char key1, int key2) => Color.Empty;
        internal static Color GetLineColor(char key1, int key2) => Color.Empty;
        internal static Color GetColor(char key1, int key2) => Color.Empty;
        internal static Color GetBorderColor(char key1, int key2) => Color.Empty;
    }
}
