/*
 * A WinForms user control that groups colour pickers for chart parts (background, plot area, grid,
 * several series, cursor lines, fore, border, shadow, line and fill colours) and an opacity
 * slider. Other classes in the same assembly reach these controls through their internal fields.
 * The two nested types, ChartState and ChartLayout, only hold fields for chart series, strip
 * lines, timers, events, labels and menu items, with no logic of their own.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace PayoffSettingsUI
{
    internal sealed partial class SettingsPanel : UserControl
    {
        /// <summary>
        /// Holds designer-created components that need disposal. It starts as null, so Dispose
        /// checks it before use.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Plain caption labels, kept private because nothing outside this control needs them.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// The pickers are internal rather than private, so code elsewhere in the assembly can read
        /// or set the chosen colours without going through properties on this control.
        /// </summary>
        internal ColorPickerButton BackgroundColorPicker;
        internal ColorPickerButton AreaBackgroundPicker;
        internal ColorPickerButton GridColorPicker;
        internal ColorPickerButton AtNowSeriesPicker;
        internal ColorPickerButton CrossedUpPicker;
        internal ColorPickerButton CrossedDownPicker;
        internal ColorPickerButton RealMarketPicker;
        internal ColorPickerButton PaperTradingPicker;
        internal ColorPickerButton CursorLinesPicker;
        internal ColorPickerButton GammaScalpingPicker;
        internal ColorPickerButton ForeColorPicker;
        internal ColorPickerButton BorderColorPicker;
        internal ColorPickerButton ShadowColorPicker;
        private System.Windows.Forms.Label label9;
        internal ColorPickerButton LineColorPicker;
        /// <summary>
        /// A DotNetBar slider for the opacity setting, exposed internally in the same way as the
        /// pickers.
        /// </summary>
        internal Slider OpacitySlider;
        internal ColorPickerButton FillColorPicker;

        public SettingsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Standard WinForms dispose pattern: components are released only on an explicit dispose,
        /// and the base class always runs so the control's own resources are freed too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, where other managed
            // objects may already be gone, so the container is left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // This runs last and outside the check, so the base control is cleaned up even when
            // components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// A mutable bag of chart-related references and values (value range, step, point indexes,
        /// a refresh timer, series, strip lines, reset events and UI elements). As a class it is
        /// shared by reference, so every holder sees the same instance.
        /// </summary>
        internal sealed class ChartState
        {
            internal double minValue;
            internal double maxValue;
            internal bool isRunning;
            internal int counter;
            internal double lastX;
            internal double lastY;
            internal double step;
            internal System.Threading.Timer refreshTimer;
            internal int pointIndex;
            internal int pointCount;
            internal double offset;
            internal Series seriesA;
            internal Series seriesB;
            internal Series seriesC;
            internal Series seriesD;
            internal Series seriesE;
            internal Series seriesF;
            internal StripLine stripA;
            internal StripLine stripB;
            internal StripLine stripC;
            internal StripLine stripD;
            internal StripLine stripE;
            internal StripLine stripF;
            internal StripLine stripG;
            internal StripLine[] stripArrayA;
            internal StripLine[] stripArrayB;
            internal HorizontalValueMarker valueMarker;
            internal AutoResetEvent resetEventA;
            internal AutoResetEvent resetEventB;
            internal ThreadSafeBool threadSafeFlag;
            internal bool flagA;
            internal ToolStripSeparator separator;
            internal System.Windows.Forms.Label labelA;
            internal System.Windows.Forms.Label labelB;
            internal System.Windows.Forms.Label labelC;
            internal System.Windows.Forms.Label labelD;
            internal PanelEx chartPanel;
            internal ToolStripMenuItem menuItem;

            /// <summary>
            /// No initialisation is done here, so every field starts at its default: zero, false or
            /// null.
            /// </summary>
            internal ChartState()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder the fields, so this struct cannot be passed to
        /// unmanaged code. Being a struct, a copy duplicates the value fields while still sharing
        /// the referenced objects.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ChartLayout
        {
            /// <summary>
            /// Pairs a mouse event with two double values in one ThreadSafeObject.
            /// </summary>
            internal ThreadSafeObject<Tuple<MouseEventArgs, double, double>> mouseState;
            internal Series seriesMain;
            internal Series seriesSecondary;
            internal Series seriesThird;
            internal Series seriesFourth;
            internal Series seriesFifth;
            internal Series seriesSixth;
            internal StripLine stripMain;
            internal StripLine stripSecondary;
            internal StripLine stripThird;
            internal Control hostControl;
            internal bool isActive;
            internal double startValue;
            internal double endValue;
            internal System.Threading.Timer updateTimer;
            internal HorizontalValueMarker markerA;
            internal HorizontalValueMarker markerB;
            internal StripLine stripFour;
            internal Thread workerThread;
            internal AutoResetEvent doneEvent;
            internal bool isVisible;
            internal bool isDirty;
            internal Panel panelA;
            internal beeTableLayoutPanel tableHost;
            internal System.Windows.Forms.Label headerLabel;
            internal System.Windows.Forms.Label footerLabel;
            internal System.Windows.Forms.Label statusLabel;
            internal ToolStripMenuItem menuOpen;
            internal ToolStripMenuItem menuClose;
            internal ToolStripMenuItem menuReset;
            internal System.Windows.Forms.Label infoLabel;
            internal ToolStripMenuItem menuItemA;
            internal ToolStripMenuItem menuItemB;
            internal PanelEx dockPanel;
            internal System.Windows.Forms.Label labelE;
            internal System.Windows.Forms.Label labelF;
            internal System.Windows.Forms.Label labelG;
            internal ComboBoxEx comboBox;
            internal System.Windows.Forms.Label labelH;
            internal Panel panelB;
            internal Panel panelC;
            internal Panel panelD;
            internal System.Windows.Forms.Label labelI;
        }
    }
}
