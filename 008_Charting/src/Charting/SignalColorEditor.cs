/*
 * Binds a grid of colour pickers to a ChartSignalsStyle in both directions. ApplyStyle copies a
 * style's colours into the pickers, and ReadStyle copies the pickers' current colours back into a
 * style the caller supplies. The reset button passes a freshly constructed style through
 * ApplyStyle, so the pickers show that style's default colours. The control keeps no style object
 * of its own and the pickers hold all of its state, so a caller normally calls ApplyStyle before
 * showing the editor and ReadStyle once the user is done. The static helpers at the end wrap
 * single framework calls.
 */
using System;
using System.Windows.Forms;

using beeChart;

namespace Charting
{
    /// <summary>
    /// Lets the user pick the colours used to draw trading signals on a chart.
    /// </summary>
    internal sealed partial class SignalColorEditor : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label labelPrimary;
        private System.Windows.Forms.Label labelStopLoss;
        private System.Windows.Forms.Label labelTakeProfit;
        private System.Windows.Forms.Label labelTrailingStop;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ColorPickerButton colorLongPrimary;
        private DevComponents.DotNetBar.ColorPickerButton colorLongSecondary;
        private DevComponents.DotNetBar.ColorPickerButton colorShortSecondary;
        private DevComponents.DotNetBar.ColorPickerButton colorExitPrimary;
        private DevComponents.DotNetBar.ColorPickerButton colorExitSecondary;
        private DevComponents.DotNetBar.ColorPickerButton colorTrailingStopExact;
        private DevComponents.DotNetBar.ButtonX buttonReset;
        private beeUI.beeTableLayoutPanel beeTableLayoutPanel;
        private System.Windows.Forms.Label labelSecondary;
        private System.Windows.Forms.Label labelLong;
        private System.Windows.Forms.Label labelShort;
        private System.Windows.Forms.Label labelExit;
        private System.Windows.Forms.Label labelExact;
        private System.Windows.Forms.Label labelEntryExact;
        private System.Windows.Forms.Label labelExitExact;
        private DevComponents.DotNetBar.ColorPickerButton colorShortPrimary;
        private DevComponents.DotNetBar.ColorPickerButton colorEntryExact;
        private DevComponents.DotNetBar.ColorPickerButton colorExitExact;
        private DevComponents.DotNetBar.ColorPickerButton colorStopLossExact;
        private DevComponents.DotNetBar.ColorPickerButton colorTakeProfitExact;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and the null check in Dispose
        /// is what lets disposal run.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SignalColorEditor()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        public void ApplyStyle( ChartSignalsStyle style )
        {
            // A null style leaves every picker showing whatever it already held.
            if ( style == null )
            {
                return;
            }
            colorLongPrimary.SelectedColor = style.ColorLongPrimary;
            colorLongSecondary.SelectedColor = style.ColorLongSecondary;
            colorShortPrimary.SelectedColor = style.ColorShortPrimary;
            colorShortSecondary.SelectedColor = style.ColorShortSecondary;
            colorExitPrimary.SelectedColor = style.ColorExitPrimary;
            colorExitSecondary.SelectedColor = style.ColorExitSecondary;
            // The one entry picker is loaded from the long exact colour only, so a style's
            // ColorShortExact is never shown here.
            colorEntryExact.SelectedColor = style.ColorLongExact;
            colorExitExact.SelectedColor = style.ColorExitExact;
            colorStopLossExact.SelectedColor = style.ColorStopLossExact;
            colorTakeProfitExact.SelectedColor = style.ColorTakeProfitExact;
            colorTrailingStopExact.SelectedColor = style.ColorTrailingStopExact;
        }

        /// <summary>
        /// Fills the caller's object in place rather than returning a new one. A null style is
        /// ignored without error.
        /// </summary>
        public void ReadStyle( ChartSignalsStyle style )
        {
            if ( style == null )
            {
                return;
            }
            style.ColorLongPrimary = colorLongPrimary.SelectedColor;
            style.ColorLongSecondary = colorLongSecondary.SelectedColor;
            style.ColorShortPrimary = colorShortPrimary.SelectedColor;
            style.ColorShortSecondary = colorShortSecondary.SelectedColor;
            style.ColorExitPrimary = colorExitPrimary.SelectedColor;
            style.ColorExitSecondary = colorExitSecondary.SelectedColor;
            // The single entry picker is written to both the long and short exact colours, so
            // after a read the two are always equal.
            style.ColorLongExact = colorEntryExact.SelectedColor;
            style.ColorShortExact = colorEntryExact.SelectedColor;
            style.ColorExitExact = colorExitExact.SelectedColor;
            style.ColorStopLossExact = colorStopLossExact.SelectedColor;
            style.ColorTakeProfitExact = colorTakeProfitExact.SelectedColor;
            style.ColorTrailingStopExact = colorTrailingStopExact.SelectedColor;
        }

        public void OnResetClicked( object sender, EventArgs e )
        {
            // Only the pickers change; no style object is touched until the caller next calls
            // ReadStyle.
            ApplyStyle( new ChartSignalsStyle() );
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true when called through Dispose(), so the owned container is released
            // only then. On the finalizer path only the base cleanup runs.
            if ( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalColorEditor));
            this.beeTableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.labelPrimary = new System.Windows.Forms.Label();
            this.labelSecondary = new System.Windows.Forms.Label();
            this.labelLong = new System.Windows.Forms.Label();
            this.labelShort = new System.Windows.Forms.Label();
            this.labelExit = new System.Windows.Forms.Label();
            this.labelExact = new System.Windows.Forms.Label();
            this.labelEntryExact = new System.Windows.Forms.Label();
            this.labelExitExact = new System.Windows.Forms.Label();
            this.labelStopLoss = new System.Windows.Forms.Label();
            this.labelTakeProfit = new System.Windows.Forms.Label();
            this.labelTrailingStop = new System.Windows.Forms.Label();
            this.colorLongPrimary = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorLongSecondary = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorShortPrimary = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorShortSecondary = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorExitPrimary = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorExitSecondary = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorEntryExact = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorExitExact = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorStopLossExact = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorTakeProfitExact = new DevComponents.DotNetBar.ColorPickerButton();
            this.colorTrailingStopExact = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonReset = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.beeTableLayoutPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // beeTableLayoutPanel
            // 
            this.beeTableLayoutPanel.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.beeTableLayoutPanel, "beeTableLayoutPanel");
            this.beeTableLayoutPanel.Controls.Add(this.labelPrimary, 2, 1);
            this.beeTableLayoutPanel.Controls.Add(this.labelSecondary, 5, 1);
            this.beeTableLayoutPanel.Controls.Add(this.labelLong, 1, 2);
            this.beeTableLayoutPanel.Controls.Add(this.labelShort, 1, 3);
            this.beeTableLayoutPanel.Controls.Add(this.labelExit, 1, 4);
            this.beeTableLayoutPanel.Controls.Add(this.labelExact, 2, 6);
            this.beeTableLayoutPanel.Controls.Add(this.labelEntryExact, 1, 7);
            this.beeTableLayoutPanel.Controls.Add(this.labelExitExact, 1, 8);
            this.beeTableLayoutPanel.Controls.Add(this.labelStopLoss, 1, 9);
            this.beeTableLayoutPanel.Controls.Add(this.labelTakeProfit, 1, 10);
            this.beeTableLayoutPanel.Controls.Add(this.labelTrailingStop, 1, 11);
            this.beeTableLayoutPanel.Controls.Add(this.colorLongPrimary, 3, 2);
            this.beeTableLayoutPanel.Controls.Add(this.colorLongSecondary, 6, 2);
            this.beeTableLayoutPanel.Controls.Add(this.colorShortPrimary, 3, 3);
            this.beeTableLayoutPanel.Controls.Add(this.colorShortSecondary, 6, 3);
            this.beeTableLayoutPanel.Controls.Add(this.colorExitPrimary, 3, 4);
            this.beeTableLayoutPanel.Controls.Add(this.colorExitSecondary, 6, 4);
            this.beeTableLayoutPanel.Controls.Add(this.colorEntryExact, 3, 7);
            this.beeTableLayoutPanel.Controls.Add(this.colorExitExact, 3, 8);
            this.beeTableLayoutPanel.Controls.Add(this.colorStopLossExact, 3, 9);
            this.beeTableLayoutPanel.Controls.Add(this.colorTakeProfitExact, 3, 10);
            this.beeTableLayoutPanel.Controls.Add(this.colorTrailingStopExact, 3, 11);
            this.beeTableLayoutPanel.Controls.Add(this.buttonReset, 3, 13);
            this.beeTableLayoutPanel.Name = "beeTableLayoutPanel";
            // 
            // labelPrimary
            // 
            resources.ApplyResources(this.labelPrimary, "labelPrimary");
            this.beeTableLayoutPanel.SetColumnSpan(this.labelPrimary, 3);
            this.labelPrimary.Name = "labelPrimary";
            // 
            // labelSecondary
            // 
            resources.ApplyResources(this.labelSecondary, "labelSecondary");
            this.beeTableLayoutPanel.SetColumnSpan(this.labelSecondary, 3);
            this.labelSecondary.Name = "labelSecondary";
            // 
            // labelLong
            // 
            resources.ApplyResources(this.labelLong, "labelLong");
            this.labelLong.Name = "labelLong";
            // 
            // labelShort
            // 
            resources.ApplyResources(this.labelShort, "labelShort");
            this.labelShort.Name = "labelShort";
            // 
            // labelExit
            // 
            resources.ApplyResources(this.labelExit, "labelExit");
            this.labelExit.Name = "labelExit";
            // 
            // labelExact
            // 
            resources.ApplyResources(this.labelExact, "labelExact");
            this.beeTableLayoutPanel.SetColumnSpan(this.labelExact, 3);
            this.labelExact.Name = "labelExact";
            // 
            // labelEntryExact
            // 
            resources.ApplyResources(this.labelEntryExact, "labelEntryExact");
            this.labelEntryExact.Name = "labelEntryExact";
            // 
            // labelExitExact
            // 
            resources.ApplyResources(this.labelExitExact, "labelExitExact");
            this.labelExitExact.Name = "labelExitExact";
            // 
            // labelStopLoss
            // 
            resources.ApplyResources(this.labelStopLoss, "labelStopLoss");
            this.labelStopLoss.Name = "labelStopLoss";
            // 
            // labelTakeProfit
            // 
            resources.ApplyResources(this.labelTakeProfit, "labelTakeProfit");
            this.labelTakeProfit.Name = "labelTakeProfit";
            // 
            // labelTrailingStop
            // 
            resources.ApplyResources(this.labelTrailingStop, "labelTrailingStop");
            this.labelTrailingStop.Name = "labelTrailingStop";
            // 
            // colorLongPrimary
            // 
            this.colorLongPrimary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorLongPrimary, "colorLongPrimary");
            this.colorLongPrimary.Image = ((System.Drawing.Image)(resources.GetObject("colorLongPrimary.Image")));
            this.colorLongPrimary.Name = "colorLongPrimary";
            this.colorLongPrimary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorLongPrimary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorLongSecondary
            // 
            this.colorLongSecondary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorLongSecondary, "colorLongSecondary");
            this.colorLongSecondary.Image = ((System.Drawing.Image)(resources.GetObject("colorLongSecondary.Image")));
            this.colorLongSecondary.Name = "colorLongSecondary";
            this.colorLongSecondary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorLongSecondary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorShortPrimary
            // 
            this.colorShortPrimary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorShortPrimary, "colorShortPrimary");
            this.colorShortPrimary.Image = ((System.Drawing.Image)(resources.GetObject("colorShortPrimary.Image")));
            this.colorShortPrimary.Name = "colorShortPrimary";
            this.colorShortPrimary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorShortPrimary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorShortSecondary
            // 
            this.colorShortSecondary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorShortSecondary, "colorShortSecondary");
            this.colorShortSecondary.Image = ((System.Drawing.Image)(resources.GetObject("colorShortSecondary.Image")));
            this.colorShortSecondary.Name = "colorShortSecondary";
            this.colorShortSecondary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorShortSecondary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorExitPrimary
            // 
            this.colorExitPrimary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorExitPrimary, "colorExitPrimary");
            this.colorExitPrimary.Image = ((System.Drawing.Image)(resources.GetObject("colorExitPrimary.Image")));
            this.colorExitPrimary.Name = "colorExitPrimary";
            this.colorExitPrimary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorExitPrimary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorExitSecondary
            // 
            this.colorExitSecondary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorExitSecondary, "colorExitSecondary");
            this.colorExitSecondary.Image = ((System.Drawing.Image)(resources.GetObject("colorExitSecondary.Image")));
            this.colorExitSecondary.Name = "colorExitSecondary";
            this.colorExitSecondary.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorExitSecondary.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorEntryExact
            // 
            this.colorEntryExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorEntryExact, "colorEntryExact");
            this.colorEntryExact.Image = ((System.Drawing.Image)(resources.GetObject("colorEntryExact.Image")));
            this.colorEntryExact.Name = "colorEntryExact";
            this.colorEntryExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorEntryExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorExitExact
            // 
            this.colorExitExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorExitExact, "colorExitExact");
            this.colorExitExact.Image = ((System.Drawing.Image)(resources.GetObject("colorExitExact.Image")));
            this.colorExitExact.Name = "colorExitExact";
            this.colorExitExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorExitExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorStopLossExact
            // 
            this.colorStopLossExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorStopLossExact, "colorStopLossExact");
            this.colorStopLossExact.Image = ((System.Drawing.Image)(resources.GetObject("colorStopLossExact.Image")));
            this.colorStopLossExact.Name = "colorStopLossExact";
            this.colorStopLossExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorStopLossExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorTakeProfitExact
            // 
            this.colorTakeProfitExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorTakeProfitExact, "colorTakeProfitExact");
            this.colorTakeProfitExact.Image = ((System.Drawing.Image)(resources.GetObject("colorTakeProfitExact.Image")));
            this.colorTakeProfitExact.Name = "colorTakeProfitExact";
            this.colorTakeProfitExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorTakeProfitExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorTrailingStopExact
            // 
            this.colorTrailingStopExact.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.colorTrailingStopExact, "colorTrailingStopExact");
            this.colorTrailingStopExact.Image = ((System.Drawing.Image)(resources.GetObject("colorTrailingStopExact.Image")));
            this.colorTrailingStopExact.Name = "colorTrailingStopExact";
            this.colorTrailingStopExact.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.colorTrailingStopExact.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonReset
            // 
            this.buttonReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.beeTableLayoutPanel.SetColumnSpan(this.buttonReset, 4);
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonReset.Click += new System.EventHandler(this.OnResetClicked);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.beeTableLayoutPanel);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // SignalColorEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "SignalColorEditor";
            this.beeTableLayoutPanel.ResumeLayout(false);
            this.beeTableLayoutPanel.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// String decoder callers name in this class; its table is not in the source, so it returns no
        /// text.
        /// </summary>
        internal static string DecodeString(int id, int salt, int length, long extra)
        {
            return string.Empty;
        }

        internal static string ConcatStrings<T0, T1, T2, T3>(T0 first, T1 second, T2 third, T3 fourth, int key1, char key2) where T0 : class where T1 : class where T2 : class where T3 : class
        {
            // Joins the text of the four values in argument order.
            return string.Concat(first, second, third, fourth);
        }

        internal static DateTime AddMilliseconds(ref DateTime time, double milliseconds, int key1, int key2)
        {
            // DateTime is a value type, so the result is a new value and the ref argument keeps
            // its time. For example, 1500 adds one and a half seconds.
            return time.AddMilliseconds(milliseconds);
        }

        internal static double ConvertTimeSpan(ref TimeSpan span, int key1, int key2)
        {
            // Gives the whole span in fractional minutes, so 90 seconds yields 1.5.
            return span.TotalMinutes;
        }

        internal static int GetBottomOf(ref System.Drawing.Rectangle bounds, int key1, char key2)
        {
            // Bottom is Y plus Height, so Y 10 with Height 20 gives 30, the first row below the
            // rectangle.
            return bounds.Bottom;
        }

        internal static System.Drawing.Point PointToScreenOf<T0>(T0 control, System.Drawing.Point point, int key1, int key2) where T0 : Control
        {
            // Maps a point from the control's client coordinates to screen coordinates.
            return control.PointToScreen(point);
        }

        internal static string SubstringOf<T0>(T0 text, int start, char key1, int key2) where T0 : class
        {
            // The cast yields null for a non-string argument, and Substring then throws. A start
            // past the string's length throws ArgumentOutOfRangeException.
            return (text as string).Substring(start);
        }
    }
}
