/*
 * Finds this assembly's embedded resources through a ResourceManager that is created on first use
 * and then cached, with an optional culture override kept alongside it. A static constructor
 * registers a resource-resolve hook on another class before any static member of this class can be
 * used. The remaining helpers each forward to a single property read, property write or method
 * call on a chart parameter object, control, color table, size or data reader, and they ignore
 * their other parameters. A ControlSet struct groups the colors, handlers and controls of one
 * options panel.
 */
using System;
using System.Drawing;
using DataFeed;
using unvell.D2DLib;

namespace miraFen.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    internal sealed partial class Resources
    {
        /// <summary>
        /// Starts as null and is filled by the first read of Manager, which then keeps returning
        /// this same instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Starts as null and holds whatever was last assigned through Culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                // Only the first read builds the manager, so the assembly lookup happens once.
                if (resourceManager == null)
                {
                    // The base name must match the embedded resource name in this assembly, or
                    // later lookups throw MissingManifestResourceException.
                    resourceManager = new global::System.Resources.ResourceManager("miraFen.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Runs once, before the first access to any static member, so the resolve hook is in place
        /// before Manager or any helper runs.
        /// </summary>
        static Resources()
        {
            global::miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
        }

        /// <summary>
        /// The generic constraint lets any subclass of the parameter type be passed without a cast;
        /// b and c are not read.
        /// </summary>
        internal static int GetLineCount<T0>(T0 a, int b, char c) where T0 : global::StockChartDX.ThreeLineBreakParameters
        {
            return a.NumLines;
        }

        /// <summary>
        /// Only b is used; c and e are ignored.
        /// </summary>
        internal static void SetUpColor<T0>(T0 a, D2DColor b, int c, short e) where T0 : global::StockChartDX.PriceStyles.Settings.LineOnCloseParameters
        {
            a.UpColor = b;
        }

        internal static D2DColor GetBestBidLineColor<T0>(T0 a, int value, char type) where T0 : global::StockChartDX.PriceStyles.Settings.HeatmapParameters
        {
            return a.BestBidLineColor;
        }

        /// <summary>
        /// The value is stored in NumDOMLevels unchanged, with no range check here; the other three
        /// arguments are ignored.
        /// </summary>
        internal static void SetDomLevels<T0>(T0 a, int value, int size, short factor) where T0 : global::StockChartDX.PriceStyles.Settings.HeatmapParameters
        {
            a.NumDOMLevels = value;
        }

        /// <summary>
        /// Removes every series from the chart in one call; b and c are ignored.
        /// </summary>
        internal static void ClearSeries<T0>(T0 a, char b, int c) where T0 : global::StockChartDX.StockChartControl
        {
            a.RemoveAllSeries();
        }

        /// <summary>
        /// The parameter called ratio is what ends up in SRLengthBars, while lastDataDate and
        /// height are not read.
        /// </summary>
        internal static void SetSrLength<T0>(T0 a, int ratio, short lastDataDate, int height) where T0 : global::StockChartDX.CandlesImbalanceParameters
        {
            a.SRLengthBars = ratio;
        }

        internal static D2DColor GetAreaColor<T0>(T0 a, short b, int c) where T0 : global::StockChartDX.PriceStyles.Settings.AreaParameters
        {
            return a.AreaColor;
        }

        /// <summary>
        /// Taking the Size by ref avoids copying the struct, and only Width is read; for a 640 by
        /// 480 size it returns 640.
        /// </summary>
        internal static int GetWidth(ref System.Drawing.Size value, char factor, char size)
        {
            return value.Width;
        }

        /// <summary>
        /// Assigns the given point to Location in a single step; factor and size are ignored.
        /// </summary>
        internal static void SetLocation<T0>(T0 a, System.Drawing.Point value, int factor, short size) where T0 : global::System.Windows.Forms.Control
        {
            a.Location = value;
        }

        internal static DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable GetControlBoxDefault<T0>(T0 a, short c, char e) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
        {
            return a.ControlBoxDefault;
        }

        /// <summary>
        /// Moves the reader to its next row and returns false once no rows remain, as
        /// DbDataReader.Read does; c and e are ignored.
        /// </summary>
        internal static bool ReadRecord<T0>(T0 a, short c, int e) where T0 : global::System.Data.Common.DbDataReader
        {
            return a.Read();
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields as it chooses, so this struct has no fixed
        /// memory layout for native code.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ControlSet
        {
            /// <summary>
            /// Three colors that describe the panel's appearance.
            /// </summary>
            internal global::System.Drawing.Color HeaderColor;
            internal global::System.Drawing.Color BorderColor;
            internal global::System.Drawing.Color AccentColor;
            internal global::DataFeed.CtlHistoryParameters HistoryParameters;
            internal global::DataFeed.ChartSelection SelectedChart;
            /// <summary>
            /// Handlers for value and index changes that are carried along with the controls.
            /// </summary>
            internal global::System.EventHandler ValueChangedHandler;
            internal global::System.EventHandler<int> IndexChangedHandler;
            /// <summary>
            /// Three layout panels that hold the other controls.
            /// </summary>
            internal global::beeUI.beeTableLayoutPanel MainLayoutPanel;
            internal global::beeUI.beeTableLayoutPanel SideLayoutPanel;
            internal global::beeUI.beeTableLayoutPanel FooterLayoutPanel;
            internal global::DevComponents.Editors.IntegerInput PeriodInput;
            internal global::System.Windows.Forms.Label TitleLabel;
            internal global::System.Windows.Forms.Label StatusLabel;
            internal global::DevComponents.DotNetBar.Controls.ComboBoxEx StrategyComboBox;
            internal global::System.Windows.Forms.Label DescriptionLabel;
            internal global::System.Windows.Forms.Label NameLabel;
            internal global::DevComponents.DotNetBar.ButtonX ApplyButton;
            internal global::System.Windows.Forms.Label StartLabel;
            internal global::System.Windows.Forms.Label EndLabel;
            internal global::System.Windows.Forms.Label UnitsLabel;
            internal global::System.Windows.Forms.Label NotesLabel;
            internal global::DevComponents.DotNetBar.Controls.GroupPanel OptionsPanel;
            internal global::DevComponents.DotNetBar.Controls.GroupPanel DisplayPanel;
            internal global::DevComponents.DotNetBar.Controls.GroupPanel RangePanel;
            /// <summary>
            /// The start and end dates of the range, each entered in its own input.
            /// </summary>
            internal global::DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
            internal global::DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeText(object unused, int id, int salt)
        {
            return string.Empty;
        }

        internal static string Ⴄ(object unused, int id, int salt)
        {
            return string.Empty;
        }

        internal static string DecryptString(object unused, int id, int salt)
        {
            return string.Empty;
        }

        internal static string GetString(object unused, int id, int salt)
        {
            return string.Empty;
        }

        internal static string GetText(object unused, int id, int salt)
        {
            return string.Empty;
        }

        internal static string DecodeString(object unused, int id, int salt)
        {
            return string.Empty;
        }
    }
}
