/*
 * Holds a view-state struct that groups chart series, colors and UI controls, plus static helpers
 * that each make one call on a library or application type and return its result unchanged. The
 * helpers share no state and need no call order, so each can be called on its own.
 */
namespace PortfolioCharts
{
    using calneVo;
    using elbeRen;
    using galdaLio;
    using galdaLio.BloombergImport;
    using DevComponents.Editors;
    using RestSharp;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using galdaLio.Portfolio;

    internal sealed partial class BloombergStrategyImporter : SecurityImporterBase
    {
        [StructLayout(LayoutKind.Auto)]
        internal partial struct PartViewState
        {
            /// <summary>
            /// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be
            /// passed to unmanaged code by its layout. Copying the struct copies the Series and
            /// control references, so both copies point at the same objects.
            /// </summary>
            internal Series SecondSeries;
            internal Series FourthSeries;
            internal Series FifthSeries;
            internal Series SixthSeries;
            internal Series SeventhSeries;
            internal Series NinthSeries;
            internal Series TenthSeries;
            /// <summary>
            /// Keyed by Series, so each series maps to at most one partner series.
            /// </summary>
            internal Dictionary<Series, Series> SeriesPairs;
            internal ThreadSafeBool IsBusy;
            internal Color PrimaryColor;
            internal Color SecondaryColor;
            internal Control HostControl;
            internal ToolTip ToolTip;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;
            internal DevComponents.DotNetBar.PanelEx Panel;
        }

        /// <summary>
        /// SecuritySafeCritical lets security-transparent callers invoke this member under the .NET
        /// Framework transparency model, and every helper here carries it.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static PortfolioSimulationParameters GetSimulationParameters<T0>(T0 portfolio, char key1, char key2) where T0 : PortfolioData
        {
            return portfolio.SimulationParameters;
        }

        [System.Security.SecuritySafeCritical]
        internal static double ComputeAdjustedValue(double value, bool round, char key1, short key2)
        {
            // The result depends only on value and round, which are handed straight to NiceNumber.
            return calneVo.Extensions.NiceNumber(value, round);
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] SplitStrings<T0>(T0 text, string[] separators, StringSplitOptions options, int key1, short key2) where T0 : class
        {
            // The cast through object throws InvalidCastException when text is not a string. A
            // null text reaches Split as null and throws NullReferenceException.
            return ((string)(object)text).Split(separators, options);
        }

        [System.Security.SecuritySafeCritical]
        internal static IRestResponse ExecuteRestRequest<T0, T1>(T0 client, T1 request, char key1, int key2) where T0 : RestClient where T1 : IRestRequest
        {
            // Execute runs the request synchronously, so calling this from the UI thread blocks
            // the form until the response arrives.
            return client.Execute(request);
        }

        [System.Security.SecuritySafeCritical]
        internal static double ComputeRiskAdjustedRate(int key1, int key2)
        {
            // Returns the fixed default rate from OptionCalc whatever the two integers are.
            return OptionCalc.DEFAULT_RISK_FREE_RATE;
        }

        [System.Security.SecuritySafeCritical]
        internal static Regex GetBloombergRegex<T0>(T0 data, char key1, short key2) where T0 : DbBloombergNoHistory
        {
            return data.Regex;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsAdminUser(char key1, int key2)
        {
            // Reads the admin flag again on each call instead of caching it.
            return UserInfo.Admin;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ResetInputPositions<T0>(T0 control, short key1, int key2) where T0 : VisualControlBase
        {
            control.ResetInputPosition();
        }
    }
}
