/*
 * Holds a portfolio-loaded handler, a refresh handler, and static generic helpers that each read,
 * write or call one member of a UI, grid, strategy or market-data object. Each helper takes two
 * integer-like keys and XORs them. It acts only when that XOR, minus a fixed constant, gives the
 * case it expects. Otherwise it falls back to a default value, null, false, true, or no action.
 * The helpers keep no state, so callers only need to pass a key pair that matches each helper's
 * constant.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyPanels
{
    internal sealed partial class PositionImportControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Does no work itself: it passes be.Handler, this control, EventArgs.Empty and two fixed
        /// integers on to SecurityPickerForm.InvokeHandler.
        /// </summary>
        private void OnPortfolioLoaded()
        {
            SecurityPickerForm.InvokeHandler<EventArgs, object, EventHandler>(be.Handler, this, EventArgs.Empty, 705, 738);
        }

        private void OnRefreshRequested()
        {
            // Refresh requests go straight to RefreshContent with no extra checks.
            RefreshContent();
        }

        [System.Security.SecuritySafeCritical]
        internal static Color ReadSecondaryColor<T0>(T0 item, short key1, int key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            // Example: key1 = 100 and key2 = 2 give 100 ^ 2 = 102, so Color2 is returned. Any
            // other pair yields default(Color), which equals Color.Empty.
            if ((key1 ^ key2) - 102 == 0)
            {
                return item.Color2;
            }
            return default(Color);
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Underlyings.UnderlyingFuture CreateUnderlyingFuture<T0>(T0 item, char key1, int key2)
            where T0 : DataFeed.SymbolSelection
        {
            // The variable is typed as the base Underlying, so the as-cast below returns null both
            // when the keys fail and when CreateFuture returns something that is not an
            // UnderlyingFuture.
            galdaLio.Underlyings.Underlying underlying = null;
            if ((key2 ^ key1) - 115 == 0)
            {
                underlying = galdaLio.Underlyings.UnderlyingFuture.CreateFuture(item);
            }
            return underlying as galdaLio.Underlyings.UnderlyingFuture;
        }

        [System.Security.SecuritySafeCritical]
        internal static void FillQuotationGreeks<T0>(T0 item, double value, short key1, char key2)
            where T0 : beeTheoreticals.TheoreticalQuotation
        {
            // The offset picks the one property that receives value: 0 implied volatility, 1
            // theta, 2 time value, 3 risk-free rate, 4 price. Example: key1 = 4 and key2 = '@'
            // (64) give 68, and 68 - 66 = 2, so TimeValue is set. Offsets outside 0–4 leave item
            // unchanged.
            switch ((key2 ^ key1) - 66)
            {
                case 0:
                    item.ImplVolatility = value;
                    break;
                case 1:
                    item.Theta = value;
                    break;
                case 2:
                    item.TimeValue = value;
                    break;
                case 3:
                    item.RiskFreeRate = value;
                    break;
                case 4:
                    item.Price = value;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Control.ControlCollection GetChildControls<T0>(T0 item, short key1, char key2)
            where T0 : Control
        {
            // A mismatched key pair gives null, not an empty collection.
            if ((key2 ^ key1) - 7 == 0)
            {
                return item.Controls;
            }
            return null;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetControlVisibility<T0>(T0 item, bool visible, char key1, char key2)
            where T0 : Control
        {
            // On a key mismatch, Visible is left as it was.
            if ((key2 ^ key1) - 73 == 0)
            {
                item.Visible = visible;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDisabledBackColor<T0>(T0 item, Color color, int key1, int key2)
            where T0 : DevComponents.DotNetBar.PanelEx
        {
            if ((key1 ^ key2) - 108 == 0)
            {
                item.DisabledBackColor = color;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetWindowState<T0>(T0 item, FormWindowState state, int key1, char key2)
            where T0 : DevComponents.DotNetBar.RibbonForm
        {
            if ((key1 ^ key2) - 112 == 0)
            {
                item.WindowState = state;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool SaveWorkflowList<T0>(T0 item, int key1, int key2)
            where T0 : IxroLio.Workflow.Designer.ctlWorkflowList
        {
            // Offset 0 only reports whether the list is editing. Offset 1 calls SaveChanges and
            // returns its result. Any other offset returns false without touching the list.
            switch ((key2 ^ key1) - 93)
            {
                case 0:
                    return item.Editing;
                case 1:
                    return item.SaveChanges();
                default:
                    return false;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsUnderlyingDownloading<T0>(T0 item, int key1, char key2)
            where T0 : galdaLio.Underlyings.Underlying
        {
            // Unlike the other readers, a mismatch returns true, so the caller sees the underlying
            // as still downloading.
            if ((key2 ^ key1) - 80 == 0)
            {
                return item.IsDownloadingData;
            }
            return true;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ResetComparisonFilters<T0>(T0 item, short key1, short key2)
            where T0 : IxroLio.Chain.Controls.ctlComparison
        {
            // Offset 0 resets the filters to their defaults and offset 1 opens the quick
            // comparison. Other offsets do nothing.
            switch ((key2 ^ key1) - 115)
            {
                case 0:
                    item.SetDefaultFilters();
                    break;
                case 1:
                    item.OpenQuickComparison();
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetHorizontalText<T0>(T0 item, bool horizontal, int key1, short key2)
            where T0 : DevComponents.DotNetBar.SuperTabControl
        {
            if ((key1 ^ key2) - 97 == 0)
            {
                item.HorizontalText = horizontal;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetPopupStyle<T0>(T0 item, DevComponents.DotNetBar.eDotNetBarStyle style, short key1, int key2)
            where T0 : DevComponents.DotNetBar.PopupItemControl
        {
            if ((key2 ^ key1) - 38 == 0)
            {
                item.Style = style;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsCheckedBox<T0>(T0 item, short key1, int key2)
            where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            // A mismatch returns false, which cannot be told apart from an unchecked box.
            if ((key2 ^ key1) - 16 == 0)
            {
                return item.Checked;
            }
            return false;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackColor2SchemePart<T0>(T0 item, DevComponents.DotNetBar.eColorSchemePart part, int key1, char key2)
            where T0 : DevComponents.DotNetBar.ElementStyle
        {
            if ((key1 ^ key2) - 20 == 0)
            {
                item.BackColor2SchemePart = part;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorderTopWidth<T0>(T0 item, int width, char key1, short key2)
            where T0 : DevComponents.DotNetBar.ElementStyle
        {
            if ((key1 ^ key2) - 75 == 0)
            {
                item.BorderTopWidth = width;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Strategies.VARConfidenceLevel GetConfidenceLevel<T0>(T0 item, char key1, char key2)
            where T0 : galdaLio.Strategies.StrategySettings
        {
            // A mismatch returns the enum's zero value, which cannot be told apart from a real
            // setting that has that value.
            if ((key2 ^ key1) - 118 == 0)
            {
                return item.ConfidenceLevel;
            }
            return default(galdaLio.Strategies.VARConfidenceLevel);
        }
    }
}
