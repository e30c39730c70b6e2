/*
 * Defines a base user control for volume overlay settings panels, plus a set of static one-line
 * helpers. The panel records which volume overlay kind it edits in a holder field. The constructor
 * seeds that field with RealTime, and GetOverlay and SetOverlay read and replace it.
 * CreateForOverlay maps an overlay kind to a concrete editor control and returns it typed as this
 * base class. The parameter methods do nothing in the base, so only derived editors can give them
 * an effect, and each static helper forwards to a single property or method of a chart, data feed
 * or UI object.
 */
namespace App.Charting
{
    using StockChartDX;
    using System;
    using System.Windows.Forms;
    using unvell.D2DLib;

    internal class VolumeOverlayPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds the overlay kind this panel edits; the constructor, GetOverlay and SetOverlay are
        /// the only code here that touches it.
        /// </summary>
        private LastPriceLineSettingsForm.VolumeOverlayHolder overlayHolder;
        /// <summary>
        /// Child controls for the title, colour, width and style settings. Being internal, any code
        /// in the same assembly can reach them, derived editors included.
        /// </summary>
        internal beeUI.beeTableLayoutPanel tableLayout;
        internal System.Windows.Forms.Label titleLabel;
        internal System.Windows.Forms.Label colorLabel;
        internal System.Windows.Forms.Label widthLabel;
        internal DevComponents.DotNetBar.ColorPickerButton lineColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton fillColorButton;
        internal System.Windows.Forms.Label styleLabel;
        internal beeUI.beeDoubleInput thicknessInput;
        internal System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx styleComboBox;
        internal DevComponents.DotNetBar.ColorPickerButton upColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton downColorButton;

        /// <summary>
        /// The base version always returns null, so callers must be ready for null unless a derived
        /// editor overrides it.
        /// </summary>
        public virtual StockChartDX.VolumeOverlayParameters GetOverlayParameters() =>
            null;

        /// <summary>
        /// The base version does nothing with the given parameters; only an override gives it an
        /// effect.
        /// </summary>
        public virtual void SetOverlayParameters(StockChartDX.VolumeOverlayParameters a)
        {
        }

        public virtual StockChartDX.VolumeOverlay GetOverlay() =>
            this.overlayHolder.Overlay;

        /// <summary>
        /// Protected, so only this class and derived classes can change the overlay kind after
        /// construction.
        /// </summary>
        protected virtual void SetOverlay(StockChartDX.VolumeOverlay a)
        {
            this.overlayHolder.Overlay = a;
        }

        public static VolumeOverlayPanel CreateForOverlay(StockChartDX.VolumeOverlay a)
        {
            System.Windows.Forms.UserControl control;
            // TimeRange gives an IntrabarsVolumeEditor, VolumeByPrice gives a
            // VolumeOverlaySettingsForm, and RealTime gives a VolumeOverlaySettingsForm2.
            switch (a)
            {
                // Other versions' enum names, pointed at this version's members of the same meaning: IntrabarsVolume -> TimeRange.
                case StockChartDX.VolumeOverlay.TimeRange:
                    control = new IntrabarsVolumeEditor();
                    break;

                // Other versions' enum names, pointed at this version's members of the same meaning: VolumeProfile -> VolumeByPrice.
                case StockChartDX.VolumeOverlay.VolumeByPrice:
                    control = new VolumeOverlaySettingsForm();
                    break;

                // Other versions' enum names, pointed at this version's members of the same meaning: VolumeBars -> RealTime.
                case StockChartDX.VolumeOverlay.RealTime:
                    control = new VolumeOverlaySettingsForm2();
                    break;

                // Any other kind yields null, and casting null keeps it null, so an unsupported
                // kind reaches the caller as null rather than as an exception.
                default:
                    control = null;
                    break;
            }
            // The explicit cast throws InvalidCastException if a created control does not derive
            // from VolumeOverlayPanel.
            return (VolumeOverlayPanel) control;
        }

        /// <summary>
        /// Empty in the base, like SetOverlayParameters.
        /// </summary>
        public virtual void ApplyParameters(StockChartDX.VolumeOverlayParameters a)
        {
        }

        /// <summary>
        /// Every new panel starts as RealTime until SetOverlay is called.
        /// </summary>
        public VolumeOverlayPanel()
        {
            // Other versions' enum names, pointed at this version's members of the same meaning: VolumeBars -> RealTime.
            VolumeOverlay vOverlay = StockChartDX.VolumeOverlay.RealTime;
            this.overlayHolder.Overlay = vOverlay;
        }

        /// <summary>
        /// Sets Checked to arg1; the cast changes nothing because T0 is already constrained to
        /// CheckBoxX.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetCheckedState<T0>(T0 arg0, bool arg1, short arg2, int arg3) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            (arg0 as DevComponents.DotNetBar.Controls.CheckBoxX).Checked = arg1;
        }

        [System.Security.SecuritySafeCritical]
        internal static unvell.D2DLib.D2DColor GetLineColor<T0>(T0 arg0, char arg1, char arg2) where T0 : StockChartDX.PriceStyles.Settings.LineOnCloseParameters
        {
            return arg0.LineColor;
        }

        /// <summary>
        /// Builds an opaque colour from red, green and blue in arg0 to arg2. For example, (255,
        /// 128, 0) gives alpha 255 with those channels, and any value outside 0 to 255 makes
        /// FromArgb throw ArgumentException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color MakeColor(int arg0, int arg1, int arg2, int arg3, int arg4)
        {
            return System.Drawing.Color.FromArgb(arg0, arg1, arg2);
        }

        /// <summary>
        /// Returns the chart's Y2 value for the panel index in arg1.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetPanelY2Value<T0>(T0 arg0, int arg1, char arg2, int arg3) where T0 : StockChartDX.StockChartControl
        {
            return arg0.GetPanelY2(arg1);
        }

        /// <summary>
        /// A single flag switches the real-time X labels and the X grid together, so the two always
        /// end up equal.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ApplyGridSettings<T0>(T0 arg0, bool arg1, short arg2, int arg3) where T0 : StockChartDX.StockChartControl
        {
            arg0.RealTimeXLabels = arg1;
            arg0.XGrid = arg1;
        }

        /// <summary>
        /// Looks up the bar index for the given date in the series.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static int GetIndexByDate2<T0>(T0 arg0, System.DateTime arg1, short arg2, short arg3) where T0 : DataFeed.BarSerieInterface
        {
            return arg0.GetIndexByDate(arg1);
        }

        /// <summary>
        /// arg1 is passed on only if it is a string; any other object becomes null before
        /// GetObjectY2Value sees it.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double GetObjectEndValue2<T0, T1>(T1 arg0, T0 arg1, short arg2, int arg3) where T0 : class where T1 : StockChartDX.StockChartControl
        {
            return arg0.GetObjectY2Value(arg1 as string);
        }

        /// <summary>
        /// Returns whatever CreateCopy gives for the style parameters.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static StockChartDX.PriceStyleParameters CopyStyleParameters<T0>(T0 arg0, char arg1, short arg2) where T0 : StockChartDX.PriceStyleParameters
        {
            return arg0.CreateCopy();
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 arg0, char arg1, char arg2) where T0 : DataFeed.PeriodicityPair
        {
            return arg0.Periodicity;
        }

        /// <summary>
        /// As in GetObjectEndValue2, a non-string arg0 reaches GetSignal as null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static beeScripts.StrategyScript GetStrategyScript<T0>(T0 arg0, int arg1, short arg2) where T0 : class
        {
            return jallaLix.EditorFileList.GetSignal(arg0 as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMultiSelect<T0>(T0 arg0, bool arg1, char arg2, char arg3) where T0 : System.Windows.Forms.ListView
        {
            arg0.MultiSelect = arg1;
        }

        /// <summary>
        /// A non-string arg1 sets QatCustomizeText to null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetQatCustomizeText<T0, T1>(T0 arg0, T1 arg1, int arg2, short arg3) where T0 : DevComponents.DotNetBar.RibbonLocalization where T1 : class
        {
            (arg0 as DevComponents.DotNetBar.RibbonLocalization).QatCustomizeText = arg1 as string;
        }

        /// <summary>
        /// MemoryStream.ToArray returns the stream's whole contents in a new array, whatever its
        /// current Position.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static byte[] MemoryStreamToArray<T0>(T0 arg0, int arg1, short arg2) where T0 : System.IO.MemoryStream
        {
            return arg0.ToArray();
        }

        /// <summary>
        /// Reads the month calendar item's navigation background style.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ElementStyle GetNavigationBackgroundStyle<T0>(T0 arg0, short arg1, short arg2) where T0 : DevComponents.Editors.DateTimeAdv.MonthCalendarItem
        {
            return (arg0 as DevComponents.Editors.DateTimeAdv.MonthCalendarItem).NavigationBackgroundStyle;
        }

        /// <summary>
        /// Plain pair of a PanelEx and its table layout, with no behaviour of its own.
        /// </summary>
        internal sealed class LayoutHolder
        {
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeTableLayoutPanel Layout;

            internal LayoutHolder()
            {
            }
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, char key, int salt)
        {
            return string.Empty;
        }
    }
}
