/*
 * Hosts a price-style editor panel above Reset, OK and Cancel buttons in a dialog. The constructor
 * places the editor in row 0 of the table layout, spanning all four columns. It then grows the
 * form by however much the editor shrank when docked. Any value change in the editor runs the OK
 * handler, and the Reset button applies default parameters for the editor's current price style.
 * The static helpers after the form members each read or write one property or make one call.
 */
namespace ChartDialogs
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Resources;
    using System.IO;
    using System.ComponentModel;
    using DataFeed;
    using MetaStockDataFeed;
    using StockChartDX;
    using calneVo;
    using unvell.D2DLib;
    using TradingRoom;
    using beeSettings;
    using beeOptimizer;
    using lorreRia;
    using System.Drawing;
    using renlaVel;
    using DevComponents.DotNetBar;
    using beeUI;

    internal sealed class ChartGroupForm2
        : DevComponents.DotNetBar.Metro.MetroForm
    {
        internal ButtonX OkButton;
        private PanelEx contentPanel;
        private ButtonX resetButton;
        private TpoReferenceLineEditor.ComponentSet fw;

        public ChartGroupForm2(miraFen.ctlChart _ctlChart, PriceStylePanel _ctlView, bool showSettings = false)
        {
            this.InitializeComponent();

            this.SuspendLayout();

            // CreateHandle runs only when no handle exists yet; the discarded read of Handle below
            // also forces creation, so the window handle is in place before the icon and the
            // editor are set up.
            if (!this.IsHandleCreated)
                this.CreateHandle();

            _ = this.Handle;

            var path = AppDomain.CurrentDomain.BaseDirectory;
            var file = Path.Combine(path, "miraFenIcon.ico");

            // The icon is optional: when miraFenIcon.ico is absent from the application base
            // directory, the form keeps its default icon.
            if (File.Exists(file))
                this.Icon = new Icon(file);

            fw.chartControl = _ctlChart;

            // Without an editor the dialog shows only its buttons at designer size, and baseEditor
            // is not assigned here, so Reset has nothing to act on.
            if (_ctlView == null)
            {
                this.ResumeLayout();
                return;
            }

            fw.baseEditor = _ctlView;

            _ctlView.TabIndex = 10;

            // The editor's size is captured before docking so that it can be compared with its
            // size once it fills the table cell.
            var ctlViewSize = _ctlView.Size;
            _ctlView.Dock = DockStyle.Fill;

            fw.tableLayout.Controls.Add(_ctlView, 0, 0);
            fw.tableLayout.SetColumnSpan(_ctlView, 4);

            var tabsSize = _ctlView.Size;
            // The form grows by the amount the editor shrank. For example, an editor of 400x300
            // that becomes 360x280 once docked gives dw = 40 and dh = 20, so the form becomes 40
            // pixels wider and 20 taller.
            int dw = ctlViewSize.Width - tabsSize.Width;
            int dh = ctlViewSize.Height - tabsSize.Height;
            var newBackTestSize = new Size(this.Width + dw, this.Height + dh);
            base.Size = newBackTestSize;        

            _ctlView.BringToFront();
            _ctlView.Focus();

            // Every value change reuses the OK handler, so editing in the panel sets DialogResult
            // to OK.
            _ctlView.AddValueChanged((s, e) =>
            {
                this.OkButton_Click(this, EventArgs.Empty);
            });

            // The style refresh waits until the form is first shown rather than running during
            // construction.
            this.Shown += (s, e) =>
            {
                _ctlView.RefreshStyle();
            };

            this.ResumeLayout();
        }

        #region Components

        private void OkButton_Click(object sender, EventArgs e)
        {            
            // Setting DialogResult on a form shown with ShowDialog closes it with that result.
            this.DialogResult = DialogResult.OK;
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {            
            if (fw.baseEditor == null)
                return;

            // Defaults for the editor's current PriceStyle are fetched and applied back to the
            // editor. When there is no chart control, the null-conditional passes a null chart.
            fw.baseEditor.ApplyStyleParameters(TpoPriceStyleSettings.GetPriceStyleParameters<StockChartControl>(fw.baseEditor.PriceStyle, fw.chartControl?.StockChartX1, '\u0349', 857));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here; child controls are disposed
            // by base.Dispose.
            if (disposing)
            {
                if (fw.components != null)
                    fw.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// All three buttons share row 1 of the table layout: Reset in column 0, OK in column 2 and
        /// Cancel in column 3. Row 0 is left for the editor the constructor adds. Enter triggers OK
        /// through AcceptButton, and Cancel closes the form through its own DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ChartGroupForm2));

            this.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.fw.tableLayout = new beeTableLayoutPanel();
            this.fw.buttonX = new DevComponents.DotNetBar.ButtonX();
            this.resetButton = new DevComponents.DotNetBar.ButtonX();            
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();

            this.fw.tableLayout.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // OkButton
            //
            this.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.OkButton, "Ⴓ");
            this.OkButton.Name = "Ⴓ";
            this.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            //
            // tableLayout
            //
            this.fw.tableLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fw.tableLayout, "Ⴍ");
            this.fw.tableLayout.Controls.Add(this.OkButton, 2, 1);
            this.fw.tableLayout.Controls.Add(this.fw.buttonX, 3, 1);
            this.fw.tableLayout.Controls.Add(this.resetButton, 0, 1);
            this.fw.tableLayout.Name = "Ⴍ";
            //
            // Cancel
            //
            this.fw.buttonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.fw.buttonX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.fw.buttonX, "Cancel");
            this.fw.buttonX.Name = "Cancel";
            this.fw.buttonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // resetButton
            //
            this.resetButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.resetButton, "Ⴃ");
            this.resetButton.Name = "Ⴃ";
            this.resetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resetButton.Click += new System.EventHandler(this.ResetButton_Click);
            //
            // Content
            //
            this.contentPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.fw.tableLayout);
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.contentPanel, "Content");
            this.contentPanel.Name = "Content";
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            //
            // ChartGroupForm2
            //
            this.AcceptButton = this.OkButton;
            resources.ApplyResources((Object)this, "Ⴜ.$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmBackTest";
            this.fw.tableLayout.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal sealed class FormControls
        {
            // Fields
            internal IContainer Components;
            internal PanelEx HostPanel;
            internal System.Windows.Forms.Label StatusLabel;
            internal DevComponents.DotNetBar.Controls.CheckBoxX OptionCheckBox;

            internal FormControls()
            {
            }
        }

        /// <summary>
        /// Every helper from here down forwards straight to a single property or call on its
        /// arguments, with no checks of its own.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetButtonChecked<T0>(T0 button, bool isChecked, int seed, short key)
            where T0 : ButtonX
        {
            button.Checked = isChecked;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTpoInitialBalance<T0>(T0 parameters, int percent, int seed, short key)
            where T0 : StockChartDX.TPOParameters
        {
            parameters.InitialBalance1Percent = percent;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetEquiVolumeDownColor<T0>(T0 parameters, unvell.D2DLib.D2DColor color, char seed, int key)
            where T0 : StockChartDX.EquiVolumeParameters
        {
            parameters.DownColor = color;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ApplyStockChartOptions<T0>(T0 chart, bool value, int seed, short key)
         where T0 : StockChartDX.StockChartControl
        {
            chart.IgnoreSeriesLengthErrors = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void StopHistoryContext(System.Guid contextId, char seed, char key)
        {
            DataFeed.HistoryContextManager.Stop(contextId);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetImbalanceRatio<T0>(T0 parameters, int seed, char key)
          where T0 : StockChartDX.CandlesImbalanceParameters
        {
            return parameters.ImbalanceRatio;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool CheckValidPrice(double price, char seed, char key)
        {
            return calneVo.Extensions.IsValidPrice(price);
        }

        [System.Security.SecuritySafeCritical]
        internal static OpenPositionSettings GetOpenPositionSettings<T0>(T0 chart, char seed, char key)
            where T0 : StockChartDX.StockChartControl
        {
            return chart.OpenPositionSettings;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAutoSizeMode<T0>(T0 column, System.Windows.Forms.DataGridViewAutoSizeColumnMode mode, int seed, int key)
            where T0 : System.Windows.Forms.DataGridViewColumn
        {
            column.AutoSizeMode = mode;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMinimizeRibbonText<T0, T1>(T1 localization, T0 text, int seed, char key)
            where T0 : class
            where T1 : DevComponents.DotNetBar.RibbonLocalization
        {
            // The cast through object succeeds only when text is a string or null; any other T0
            // instance throws InvalidCastException.
            localization.MinimizeRibbonText = (string)(object)text;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.AppDomain GetCurrentDomain(short seed, int key)
        {
            return System.AppDomain.CurrentDomain;
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] GetResourceNames<T0>(T0 assembly, short seed, int key)
            where T0 : System.Reflection.Assembly
        {
            // Returns the names of resources embedded in the assembly's manifest, or an empty
            // array when it has none.
            return assembly.GetManifestResourceNames();
        }
    }
}
