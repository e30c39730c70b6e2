/*
 * Static wrappers that each read or write one property, or call one method, on a chart, grid cell,
 * timer, security or payoff template passed in as a generic argument. SetPayoffColors uses its two
 * key arguments to choose which template color to set. The nested CurrencyFilter tests currency
 * dictionary entries against a name the caller stores in CurrencyName, so that field must be set
 * before IsCurrencyMatch is called.
 */
namespace PortfolioCharts
{
    using galdaLio;
    using galdaLio.Strategies;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Portfolio.Resources.Controls;
    using IxroLio.UI.Controls;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms.DataVisualization.Charting;

    internal sealed partial class ChartSettingsHelper
    {
        [System.Security.SecuritySafeCritical]
        internal static DateTime GetExpiryDate<T0>(T0 security, int key1, short key2) where T0 : Security
        {
            return security.ExpiryDate;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAlignmentStyle<T0>(T0 chartArea, AreaAlignmentStyles style, short key1, int key2) where T0 : ChartArea
        {
            chartArea.AlignmentStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetXValueIndexed<T0>(T0 series, bool indexed, char key1, char key2) where T0 : Series
        {
            series.IsXValueIndexed = indexed;
        }

        /// <summary>
        /// If the argument's runtime type is not CtlPortfolioHistoryDataChart, the cast throws
        /// InvalidCastException and SaveAsImage is never reached.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SaveChartAsImage<T0>(T0 chart, char key1, char key2)
        {
            // CtlPortfolioHistoryDataChart is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
            ((CtlPortfolioHistoryDataChart)(object)chart).SaveAsImage();
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetInterval<T0>(T0 timer, char key1, short key2) where T0 : System.Windows.Forms.Timer
        {
            return timer.Interval;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetCellValue<T0, T1>(T0 cell, T1 value, char key1, short key2) where T0 : GridCell
        {
            // If T1 is a value type, the value is boxed when it is stored in the object-typed
            // Value property.
            cell.Value = (object)value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetExpiryDate<T0>(T0 security, DateTime expiryDate, int key1, short key2) where T0 : Security
        {
            security.ExpiryDate = expiryDate;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPayoffColors<T0>(T0 template, Color color, short key1, int key2) where T0 : PayoffChartTemplate
        {
            // The XOR of the keys, minus 18, picks the property: key1 = 0 and key2 = 18 give 0
            // (top background), while key1 = 0 and key2 = 19 give 1 (grid).
            int target = (key2 ^ key1) - 18;
            // Any other result sets neither color and leaves the template unchanged.
            if (target == 0)
            {
                template.BackgroundColorTop = color;
            }
            else if (target == 1)
            {
                template.GridColor = color;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetCurrentCellValue<T0>(T0 cell, short key1, char key2) where T0 : beeUI.PriceGridCell
        {
            return cell.GetCurrentValue();
        }

        internal sealed class CurrencyFilter
        {
            /// <summary>
            /// This must be assigned before the filter is used, because every non-null entry is
            /// compared against it.
            /// </summary>
            public string CurrencyName;

            public CurrencyFilter() { }

            internal bool IsCurrencyMatch(KeyValuePair<int, SymbolManagerConnector.CurrencyDescription> entry)
            {
                // Entries with no description are rejected before the name comparison runs.
                if (entry.Value == null)
                {
                    return false;
                }
                return ctlGreeksHistogram.Ⴜ<string, string>(entry.Value.Name, this.CurrencyName, 954, 966);
            }

            /// <summary>
            /// The runtime runs this once, before the first instance is created or a static member
            /// is used, so the resolver is registered before any matching happens.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            static CurrencyFilter() { SimulationOptions.RegisterResourceResolver(); }
        }
    }
}
