/*
 * A WinForms control that hosts a Nevron payoff chart with a progress bar, status label and action
 * button, and keeps its portfolio, evaluator inputs and measure type in a
 * PortfolioPanel.PanelState rather than in its own fields. The public properties forward to that
 * state, and setting AutoRefresh or ChartFont triggers a refresh or a font update at once. WndProc
 * handles two custom window messages: one advances the progress bar by one step, the other renders
 * the value taken from analysisData when it is not null. The cancel handler relabels the button
 * and signals the cancellation source.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using galdaLio.Analysis;
using galdaLio.Portfolio;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Nevron.Chart.WinForm;

namespace PortfolioCharts
{
    internal sealed partial class PayoffChartControl : UserControl
    {
        /// <summary>
        /// Both values lie just above the Win32 WM_USER base of 0x0400, the range set aside for a
        /// window's own messages; WndProc intercepts them and passes every other message to the
        /// base class.
        /// </summary>
        const int WM_PROGRESS_STEP = 0x0401;
        const int WM_RENDER_SURFACE = 0x0402;

        readonly ThreadSafeObject<ChartBuildState> analysisData;

        bool isBusy;
        System.Drawing.Point dragOrigin;
        Chart3DTool chart3DTool;
        readonly ThreadSafeBool isRendering;
        PayoffRange priceRange;
        PayoffRange payoffRange2;
        CancellationTokenSource cancellationSource;
        beeUI.FontData fontData;
        IContainer components;
        beeTableLayoutPanel layoutPanel;
        ProgressBarX progressBar;
        Panel chartPanel;
        Label statusLabel;
        ButtonX actionButton;
        NChartControl chartControl;
        PortfolioPanel.PanelState HostWindow;

        #region Public Properties

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PortfolioData Portfolio
        {
            // These properties hold no state of their own; each reads or writes HostWindow, so
            // HostWindow must be created before any of them is used.
            get => HostWindow.Portfolio;
            set => HostWindow.Portfolio = value;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public OptionEvaluatorInput EvaluatorInput
        {
            get => HostWindow.EvaluatorInput;
            set => HostWindow.EvaluatorInput = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public OptionEvaluatorInput ReferenceInput
        {
            get => HostWindow.ReferenceInput;
            set => HostWindow.ReferenceInput = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public AnalysisMeasureType MeasureType
        {
            get => HostWindow.MeasureType;
            set => HostWindow.MeasureType = value;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Chart3DTool Chart3DTool => chart3DTool;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool AutoRefresh
        {
            // The flag is stored in isBusy; only a change to true calls RefreshChart, while
            // setting false just stores the value.
            get => isBusy;
            set
            {
                isBusy = value;
                if (isBusy)
                    RefreshChart();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public beeUI.FontData ChartFont
        {
            get => fontData;
            set
            {
                // The new font is applied to the chart immediately, not on the next refresh.
                fontData = value;
                ApplyChartFont();
            }
        }

        #endregion

        #region Constructors

        public PayoffChartControl()
        {
            // HostWindow is created first because the property forwarders and the MeasureType
            // assignment below depend on it.
            HostWindow = new PortfolioPanel.PanelState();

            analysisData = new ThreadSafeObject<ChartBuildState>(null);
            HostWindow.MeasureType = AnalysisMeasureType.Theoretical;
            // (-1, -1) is the starting value, before any mouse press has recorded a drag origin.
            dragOrigin = new System.Drawing.Point(-1, -1);
            isRendering = new ThreadSafeBool(false);

            InitializeLayout();

            // The handle is created explicitly so that a real window handle exists when it is
            // wrapped in the HandleRef given to HostWindow.
            CreateControl();
            if (!this.IsHandleCreated)
                CreateHandle();
            HostWindow.WindowHandle = new System.Runtime.InteropServices.HandleRef(this, this.Handle);

            ApplyChartFont();

            chartControl.ConfigToolbars = true;
            // This requires InitializeLayout to have created at least one chart; otherwise
            // Charts[0] fails.
            chartControl.Controller.Selection.SelectedObjects.Add(chartControl.Charts[0]);

            this.chartControl.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseWheel);
            this.chartControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
            this.chartControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseUp);
            this.chartControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseMove);
            this.chartControl.MouseLeave += new System.EventHandler(this.ResetDragOrigin);

            ResetChartLayout();
            UseTrackballTool();

            layoutPanel.BackColor = System.Drawing.Color.Transparent;
            HostWindow.CaptionLabel.Text = IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetCaptionText();

            progressBar.Visible = false;
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                if (cancellationSource != null)
                {
                    cancellationSource.Dispose();
                    cancellationSource = null;
                }
                // The portfolio reference is cleared in HostWindow, where the Portfolio property
                // stores it.
                HostWindow.Portfolio = null;
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            uint message = (uint)m.Msg;

            if (message == WM_PROGRESS_STEP)
            {
                // The increment is capped at Maximum: with Value 99 and Maximum 100 it becomes
                // 100, and further messages leave it at 100.
                progressBar.Value = Math.Min(progressBar.Value + 1, progressBar.Maximum);
                return;
            }

            if (message == WM_RENDER_SURFACE)
            {
                // Only a non-null result from Set(null) is rendered, so a message that finds no
                // build state does nothing.
                ChartBuildState state = analysisData.Set(null);
                if (state != null)
                    RenderSurface(state);
                return;
            }

            base.WndProc(ref m);
        }   //WndProc

        #endregion

        private void OnCancelClick(object sender, EventArgs e)
        {
            actionButton.Enabled = false;
            actionButton.Text = "Canceling";
            // Invalidate followed by Update repaints the button synchronously, so "Canceling" and
            // the disabled look appear before Cancel runs on this thread.
            actionButton.Invalidate();
            actionButton.Update();
            // When no cancellation source exists, the null-conditional call skips Cancel and only
            // the button changes.
            cancellationSource?.Cancel();
        }
    }
}
