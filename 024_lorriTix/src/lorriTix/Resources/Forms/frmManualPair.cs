/*
 * Supplies the lazily built ResourceManager for the "lorriTix.Resources.Forms.frmManualPair"
 * resource set and two getters that look up text in it, using the culture held in resourceCulture.
 * Alongside it are small static helpers that each read or set one property on a DotNetBar grid,
 * ribbon or splitter, a WinForms control, a chart grid or axis, or a price series, or that pause
 * the calling thread. The static constructor runs before any of these members, so the resolver
 * set-up always comes before the first resource lookup.
 */
namespace lorriTix.Resources.Forms
{
    using System;
    using System.Drawing;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;
    using lorriTix.Resources.Controls;
    using lorriTix.Resources.Classes;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    sealed partial class frmManualPair
    {
        /// <summary>
        /// Null until ResourceManager is first read, then reused by every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Stays null until Culture is assigned, and it is passed as-is to both text lookups.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal frmManualPair()
        {
        }

        /// <summary>
        /// The runtime runs this once, before any static member is first touched, so
        /// InitializeResolver runs before ResourceManager creates its manager.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static frmManualPair() { ctlCointegrationMonitor.InitializeResolver(); }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is built on first access only. After that, the same instance is
                // returned.
                if (ReferenceEquals(resourceMan, null))
                {
                    // The first argument is the base name of the embedded resource set. The owning
                    // assembly is supplied by GetOwnerAssembly for this type.
                    resourceMan = new global::System.Resources.ResourceManager("lorriTix.Resources.Forms.frmManualPair", CtlPairsPortfolio_it.GetOwnerAssembly<Type>(typeof(frmManualPair), '\u0321', 873));
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }

            // Assigning a culture changes the result of later GetFirstText and GetSecondText
            // calls, because both pass resourceCulture.
            set
            {
                resourceCulture = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal static string GetFirstText()
        {
            // The resource key is produced by the decode call. Reading ResourceManager here
            // creates the manager if it does not exist yet.
            return ctlCointegrationResult_it.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, Filters.DecodeString(1, '\u00F6', 1780460907, 10), resourceCulture, 948, '\u03CA');
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal static string GetSecondText()
        {
            // Works the same way as GetFirstText, but the key comes from a different decode call.
            return ctlCointegrationResult_it.GetLocalizedString<global::System.Globalization.CultureInfo, global::System.Resources.ResourceManager, string>(ResourceManager, global::App.Charting.PairChartControl.DecodeString(8, 34843441, 14, typeof(Common_it)), resourceCulture, 800, '\u035E');
        }

        [System.Security.SecuritySafeCritical]
        internal static GridColumnCollection GetColumns<T0>(T0 panel, short key, int check) where T0 : GridPanel
        {
            // Returns the panel's own column collection, so changes made to it apply directly to
            // the grid.
            return panel.Columns;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAllowSelection<T0>(T0 element, bool allow, int key, char check) where T0 : GridElement
        {
            element.AllowSelection = allow;
        }

        [System.Security.SecuritySafeCritical]
        internal static SubItemsCollection GetQuickToolbarItems<T0>(T0 ribbon, int key, char check) where T0 : RibbonControl
        {
            return ribbon.QuickToolbarItems;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool GetControlState<T0>(T0 control, char key, int check) where T0 : System.Windows.Forms.Control
        {
            // Reports the control's Enabled flag, not whether it is visible.
            return control.Enabled;
        }

        [System.Security.SecuritySafeCritical]
        internal static double ComputeLastPriceValue<T0>(T0 series, short key, int check) where T0 : DataFeed.BarSerieInterface
        {
            return series.GetLastPrice();
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplySplitterColors<T0>(T0 splitter, Color color, int key, char check) where T0 : ExpandableSplitter
        {
            // All four colour properties get the same value, so the splitter's background,
            // gradient end, expand fill and expand line all show one colour.
            splitter.BackColor = color;
            splitter.ExpandFillColor = color;
            splitter.BackColor2 = color;
            splitter.ExpandLineColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplySplitterStyle<T0>(T0 splitter, eSplitterStyle style, int key, char check) where T0 : ExpandableSplitter
        {
            splitter.Style = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGridLineColor<T0>(T0 grid, Color color, char key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.Grid
        {
            grid.LineColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.DataVisualization.Charting.AxisScaleView GetScaleView<T0>(T0 axis, int key, char check) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            // Returns the axis's own scale view, so zoom or position changes made through it
            // affect the chart.
            return axis.ScaleView;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WaitMilliseconds(int milliseconds, char key, short check)
        {
            // Blocks the calling thread for the given number of milliseconds. On the UI thread,
            // the form does not respond until the wait ends.
            System.Threading.Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Holds references to one splitter, a header panel, a body panel and a preview picture so
        /// they can be passed around together. Each field is null until a caller assigns it.
        /// </summary>
        internal sealed class PairControlSet
        {
            internal DevComponents.DotNetBar.ExpandableSplitter Splitter;
            internal System.Windows.Forms.Panel HeaderPanel;
            internal System.Windows.Forms.Panel BodyPanel;
            internal System.Windows.Forms.PictureBox PreviewPicture;

            internal PairControlSet()
            {
            }
        }
    }
}
