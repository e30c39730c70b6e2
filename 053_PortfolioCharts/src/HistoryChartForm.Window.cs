/*
 * Hosts a portfolio history chart inside a styled panel as a separate window. Assigning a strategy
 * context passes it to the chart, sets the window title when the context is non-null, and forces a
 * full redraw. Series selection and settings templates pass straight through to the chart. The
 * constructor loads an optional icon from disk and starts the form topmost. A delayed action then
 * brings the form forward and clears topmost. The nested holder classes only group control
 * references and have no behaviour of their own.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using calneVo;
using galdaLio;
using galdaLio.Portfolio;

using DevComponents.DotNetBar;

using IxroLio.UI.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class HistoryChartForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr handle, uint state);

        #region Private
        private DevComponents.DotNetBar.PanelEx m_MetroTilePanel;
        private IxroLio.UI.Controls.CtlPortfolioHistoryDataChart m_ChartPanel;
        /// <summary>
        /// Created in the constructor before InitializeComponent, so Dispose can read it for the
        /// form's whole lifetime; its Components container may still be null.
        /// </summary>
        private PayoffColorPanel.ComponentHolder m_ExtraData;
        #endregion

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext PortfolioContext
        {
            get { return this.m_ChartPanel.Strategy; }

            set
            {
                // Null is handed to the chart unchanged.
                this.m_ChartPanel.Strategy = value;

                // The title changes only for a non-null context, so clearing the context leaves
                // the previous name in the title bar.
                if (value != null)
                {
                    this.Text = value.Name;
                }

                // The redraw runs on every assignment, including null.
                this.m_ChartPanel.FullRedraw();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CtlPortfolioHistoryDataChart.HistoryChartSeries ChartSeries
        {
            get { return this.m_ChartPanel.EnabledSeries; }
            set { this.m_ChartPanel.EnabledSeries = value; }
        }
        #endregion

        public HistoryChartForm()
        {
            m_ExtraData = new PayoffColorPanel.ComponentHolder();

            InitializeComponent();

            // The path is built under the application base directory, not the current working
            // directory.
            object icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Qʗnط⌺翷뽴쿆", "Qʗnط⌺翷뽴쿆ͽΧѭպ־ֻ㖛亝");

            // If the file is missing, the form keeps its default icon.
            if (File.Exists((string)icon))
                this.Icon = new Icon((string)icon);

            // Starting topmost keeps the new window above others until the delayed action below
            // clears the flag.
            this.TopMost = true;

            m_ChartPanel.DrawingMode = CtlPortfolioHistoryDataChart.ChartType.Values;

            // After 1250 ms, Invoke runs the block on the thread that owns the form's handle,
            // where WinForms requires control changes to happen.
            DelayedActions.AddAction(1250, new Action(() => this.Invoke(new MethodInvoker(() =>
            {
                this.BringToFront();
                this.Focus();
                this.TopMost = false;
            }))));

            this.Activated += OnActivated;
        }

        /// <summary>
        /// Each activation of a minimized window calls ShowWindow on its handle.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                ShowWindow(this.Handle, 9);
            }
        }

        public void ApplySettings(PortfolioViewHistoryDataSettings settings)
        {
            this.m_ChartPanel.ApplyTemplateFromPortfolio(settings);
        }

        protected override void Dispose(bool disposing)
        {
            // The holder's container is released only on an explicit dispose, and only if it was
            // ever assigned.
            if (disposing && this.m_ExtraData.Components != null)
                this.m_ExtraData.Components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryChartForm));
            this.m_MetroTilePanel = new DevComponents.DotNetBar.PanelEx();
            this.m_ChartPanel = new IxroLio.UI.Controls.CtlPortfolioHistoryDataChart();
            this.m_MetroTilePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_MetroTilePanel
            // 
            this.m_MetroTilePanel.CanvasColor = System.Drawing.Color.Empty;
            this.m_MetroTilePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_MetroTilePanel.Controls.Add(this.m_ChartPanel);
            this.m_MetroTilePanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.m_MetroTilePanel, "m_MetroTilePanel");
            this.m_MetroTilePanel.Name = "m_MetroTilePanel";
            this.m_MetroTilePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_MetroTilePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_MetroTilePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_MetroTilePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_MetroTilePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_MetroTilePanel.Style.GradientAngle = 90;
            // 
            // m_ChartPanel
            // 
            resources.ApplyResources(this.m_ChartPanel, "m_ChartPanel");
            this.m_ChartPanel.Name = "m_ChartPanel";
            // 
            // HistoryChartForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_MetroTilePanel);
            this.DoubleBuffered = true;
            this.Name = "HistoryChartForm";
            this.m_MetroTilePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal sealed class HistoryTabControls
        {
            internal PortfolioData Data;
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.SuperTabControlPanel HistoryPanel;
            internal DevComponents.DotNetBar.SuperTabItem HistoryTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel MeshPanel;
            internal IxroLio.Portfolio.Views.ctlViewHistoryMesh MeshView;

            internal HistoryTabControls()
            {
            }
        }

        internal sealed class ActionControls
        {
            internal VarSettingsControl VarSettings;
            internal HedgeSettingsControl HedgeSettings;
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.ButtonX PrimaryButton;
            internal DevComponents.DotNetBar.ButtonX SecondaryButton;
            internal beeUI.beeTableLayoutPanel ButtonsLayout;
            internal DevComponents.DotNetBar.SuperTabItem SettingsTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel FirstPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondPanel;

            internal ActionControls()
            {
            }
        }
    }
}
