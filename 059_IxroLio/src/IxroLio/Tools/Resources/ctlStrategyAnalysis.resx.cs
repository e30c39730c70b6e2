/*
 * Static helpers for a strategy evaluation control: a resource manager created on first use with
 * an overridable culture, two localized string getters, and many thin generic wrappers that each
 * read or set one property or call one method on a grid, chart, panel, slider, writer or similar
 * object. The static constructor runs an initialization call before any member is first used, so
 * every getter and wrapper runs after it. Both localized getters read the Resources property and
 * pass the shared culture field along. Apart from the two switch-based methods, the wrappers
 * ignore their trailing code arguments. A nested class holds per-evaluation state as plain fields.
 */
using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Security.Permissions;
using galdaLio;
using System.Drawing;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Resources;
using System.IO;
using System.Globalization;

namespace IxroLio.Tools.Resources {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlStrategyEvaluator {
        
        /// <summary>
        /// Cached resource manager; it stays null until the first read of Resources, which creates
        /// it and stores it here for reuse.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to both localized lookups; it starts null and changes only through the
        /// Culture setter.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ctlStrategyEvaluator() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Resources {
            // Builds the manager on first access only, using the base name of this class's
            // resources and an assembly obtained through a helper on another type; later reads
            // return the same instance.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("IxroLio.Tools.Resources.ctlStrategyEvaluator", global::IxroLio.Tools.LongShortPremiumIntelligence.CtlPremiumIntelligence.GetTypeAssembly<global::System.Type>(typeof(ctlStrategyEvaluator), 'Ȳ', 621));
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Returns whatever was last assigned, or null if nothing was set.
            get {
                return resourceCulture;
            }
            // Changing this affects all later lookups made through GetLocalizedText and
            // GetLocalizedLabel, because both read the shared field.
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Resolves a resource key through a lookup helper, then fetches that entry from the cached
        /// manager using the current culture field; the two trailing numbers are passed unchanged
        /// to the lookup method.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string GetLocalizedText() {
            return ctlMarketStrategy.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(Resources, global::IxroLio.Tools.Forms.frmVolatilityCalculator.LookupString(typeof(global::IxroLio.Tools.ctlMontecarlo), 5, 518045680), resourceCulture, 231, 151);
        }
        /// <summary>
        /// Same path as GetLocalizedText but with a key from a different lookup helper and
        /// different trailing numbers.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static string GetLocalizedLabel() {
            return ctlMarketStrategy.LookupResourceString<string, global::System.Resources.ResourceManager, global::System.Globalization.CultureInfo>(Resources, global::IxroLio.Tools.LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(12, 0, 2000925673), resourceCulture, 355, 275);
        }
        
        /// <summary>
        /// The runtime runs a static constructor once, before the first access to any static
        /// member, so this initialization precedes every resource read and wrapper call below.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        static ctlStrategyEvaluator() {
            global::PremiumIntelligenceUi.PremiumEntryList.EnsureInitialized();
        }
        
        /// <summary>
        /// Uses an as-cast, so the result is null when the panel's Style is not an ItemStyle rather
        /// than throwing.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.ItemStyle GetPanelStyle<T0>(T0 panel, int code1, char code2) where T0 : global::DevComponents.DotNetBar.PanelEx {
            return panel.Style as global::DevComponents.DotNetBar.ItemStyle;
        }

        /// <summary>
        /// Returns the live item collection, so changes made through it show up in the combo box
        /// itself.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.ComboBox.ObjectCollection GetComboItems<T0>(T0 comboBox, int code1, int code2) where T0 : global::DevComponents.DotNetBar.Controls.ComboBoxEx {
            return comboBox.Items;
        }
        
        /// <summary>
        /// BinaryWriter writes the double as 8 bytes at the writer's current position and advances
        /// it.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void WriteValue<T0>(T0 writer, double value, short code1, short code2) where T0 : global::System.IO.BinaryWriter {
            writer.Write(value);
        }
        
        /// <summary>
        /// Picks a property from the XOR of the two codes: when the XOR is 26 it returns
        /// IsDisposed, when it is 27 it returns Visible, and any other value gives false. For
        /// example, code1 'A' (65) with code2 '[' (91) gives 65 XOR 91 = 26, so the control's
        /// IsDisposed is returned.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static bool IsControlActive<T0>(T0 control, char code1, char code2) where T0 : global::System.Windows.Forms.Control {
            switch ((code2 ^ code1) - 26) {
                case 0:
                    return control.IsDisposed;
                case 1:
                    return control.Visible;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Returns the column that owns the given cell.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>(T0 cell, char code1, int code2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCell {
            return cell.GridColumn;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetWatermarkColor<T0>(T0 style, global::System.Drawing.Color color, char code1, char code2) where T0 : global::DevComponents.DotNetBar.SuperGrid.Style.GroupByVisualStyle {
            style.WatermarkTextColor = color;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetExpandButtonType<T0>(T0 panel, global::DevComponents.DotNetBar.SuperGrid.ExpandButtonType buttonType, short code1, int code2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.ExpandButtonType = buttonType;
        }
        
        /// <summary>
        /// Reads the text shown in the column header.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static string GetHeaderText<T0>(T0 column, int code1, int code2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
            return column.HeaderText;
        }
        
        /// <summary>
        /// Returns the column named by the event arguments.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumn GetColumnFromArgs<T0>(T0 args, int code1, short code2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumnEventArgs {
            return args.GridColumn;
        }
        
        /// <summary>
        /// Returns the event's row typed as its container base class.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.DotNetBar.SuperGrid.GridContainer GetGridContainer<T0>(T0 args, int code1, char code2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridRowEventArgs {
            return args.GridRow;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static bool AreGuidsEqual(global::System.Guid first, global::System.Guid second, int code1, short code2) {
            return first != second;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DataVisualization.Charting.TitleCollection GetChartTitles<T0>(T0 chart, int code1, int code2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
            return chart.Titles;
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static int GetDataLength<T0>(T0 field, short code1, short code2) where T0 : global::PrinoTec.EasyScript.TaSdkField {
            return field.DataLength;
        }
        
        /// <summary>
        /// Chooses which legend color to set from the XOR of the codes: 104 sets ForeColor, 105
        /// sets TitleForeColor, and any other value leaves the legend unchanged.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetLegendColors<T0>(T0 legend, global::System.Drawing.Color color, char code1, char code2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Legend {
            switch ((code2 ^ code1) - 104) {
                case 0:
                    legend.ForeColor = color;
                    break;
                case 1:
                    legend.TitleForeColor = color;
                    break;
            }
        }
        
        /// <summary>
        /// Returns the settings object for the input's free-text button; callers configure the
        /// button through it.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::DevComponents.Editors.InputButtonSettings GetInputButtonSettings<T0>(T0 input, char code1, short code2) where T0 : global::DevComponents.Editors.NumericInputBase {
            return input.ButtonFreeText;
        }
        
        /// <summary>
        /// Reads the slider's lower bound.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static int GetSliderMinimum<T0>(T0 slider, short code1, int code2) where T0 : global::DevComponents.DotNetBar.Controls.Slider {
            return slider.Minimum;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetBorderDashStyle<T0>(T0 chart, global::System.Windows.Forms.DataVisualization.Charting.ChartDashStyle dashStyle, int code1, char code2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Chart {
            chart.BorderlineDashStyle = dashStyle;
        }
        
        /// <summary>
        /// Path.GetTempFileName creates an empty file on disk and returns its full path, so the
        /// caller owns that file; it throws IOException if no unique name can be created.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static string GetTempFilePath(char code1, short code2) {
            return global::System.IO.Path.GetTempFileName();
        }

        /// <summary>
        /// Returns which input parameter the evaluator input is set to.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::galdaLio.Analysis.InputParameterType GetInputParameterType<T0>(T0 input, int code1, char code2) where T0 : global::galdaLio.Analysis.OptionEvaluatorInput {
            return input.InputParameter;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetAutoSizeMode<T0>(T0 column, global::DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode mode, short code1, char code2) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
            column.AutoSizeMode = mode;
        }
        
        /// <summary>
        /// Removes all data points from the series.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void ClearDataSeries<T0>(T0 series, int code1, int code2) where T0 : global::Nevron.Chart.NDataSeriesBase {
            series.Clear();
        }
        
        [global::System.Security.SecuritySafeCritical]
        internal static void SetTitleDocking<T0>(T0 title, global::System.Windows.Forms.DataVisualization.Charting.Docking docking, short code1, int code2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Title {
            title.Docking = docking;
        }

        /// <summary>
        /// Sets the range's flag for rounded values.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void SetRoundedValues<T0>(T0 range, bool rounded, int code1, char code2) where T0 : global::galdaLio.Analysis.PayoffRange {
            range.RoundedValues = rounded;
        }

        /// <summary>
        /// The handler is boxed to object and then cast, so a handler that is not a
        /// MouseEventHandler throws InvalidCastException here instead of subscribing.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static void AddMouseUpHandler<T0, T1>(T1 control, T0 handler, int code1, short code2) where T1 : global::System.Windows.Forms.Control {
            control.MouseUp += (global::System.Windows.Forms.MouseEventHandler)(object)handler;
        }
        
        /// <summary>
        /// Takes the point by reference and only reads its X coordinate.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static int GetPointX(ref global::System.Drawing.Point point, short code1, short code2) {
            return point.X;
        }

        [global::System.Security.SecuritySafeCritical]
        internal static void SetAutoScroll<T0>(T0 control, bool autoScroll, char code1, int code2) where T0 : global::System.Windows.Forms.ScrollableControl {
            control.AutoScroll = autoScroll;
        }
        
        /// <summary>
        /// Returns the number of logical processors of the machine, regardless of the code
        /// arguments.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static int GetWorkerCount(int code1, int code2) {
            return global::System.Environment.ProcessorCount;
        }
        
        /// <summary>
        /// Tells whether the series is plotted against the primary or secondary Y axis.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.DataVisualization.Charting.AxisType GetYAxisType<T0>(T0 series, short code1, short code2) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Series {
            return series.YAxisType;
        }
        
        /// <summary>
        /// Padding is a struct, so the result is a copy and changing it does not change the
        /// control's margin.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        internal static global::System.Windows.Forms.Padding GetControlMargin<T0>(T0 control, char code1, short code2) where T0 : global::System.Windows.Forms.Control {
            return control.Margin;
        }

        /// <summary>
        /// Mutable holder for one evaluation's handler, context, skewness status, numeric
        /// parameters, value array, readiness flag, identifier and bar series; nothing here
        /// validates or links the fields.
        /// </summary>
        internal sealed class EvaluationState {
            internal global::System.EventHandler Handler;
            internal global::galdaLio.Strategies.StrategyContext Context;
            internal SkewnessStatus Skewness;
            internal double Weight;
            internal double Offset;
            internal double[] Values;
            internal bool IsReady;
            internal global::System.Guid Identifier;
            internal global::DataFeed.BarSerie Bars;
            internal double Limit;
            internal double Scale;
            /// <summary>
            /// The constructor sets nothing, so numbers start at zero, IsReady starts false, and
            /// references and the Values array start null until callers assign them.
            /// </summary>
            internal EvaluationState() {
            }
        }
    }
}
