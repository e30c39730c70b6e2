/*
 * A WinForms user control that draws a forward curve on a chart held in a shared ForwardTestState,
 * and lets the user reset zoom, save the chart as a PNG or print it. The constructor builds the
 * chart, forces the window handle, records the creating thread's id and caches two series and two
 * X-axis strip lines by index. Setting the selections or settings rebuilds the curve series.
 * RefreshChart moves work onto the creating thread, shows a second title, disables both series and
 * parks both strip lines at negative infinity, saving their offsets first. The selected-axis and
 * hover indexes are read and written under a lock on the control, and refresh handlers are added
 * and removed without locks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.WhatIf;
using IxroLio.WhatIf.Resources;

namespace App.ForwardCurves
{
    internal sealed partial class ForwardCurveChartControl : UserControl
    {
        /// <summary>
        /// Win32 call that returns the handle of the window with keyboard focus in the calling
        /// thread's message queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// Reads under a lock on this instance, the same lock SetSelectedAxisIndex takes, so
        /// another thread never sees a half-finished update; the constructor starts the value at
        /// -1.
        /// </summary>
        private int GetSelectedAxisIndex()
        {
            lock (this)
            {
                return selectedAxisIndex;
            }
        }

        private void SetSelectedAxisIndex(int value)
        {
            lock (this)
            {
                selectedAxisIndex = value;
            }
        }

        /// <summary>
        /// Hover index shares the same instance lock as the selected-axis index and also starts at
        /// -1.
        /// </summary>
        private int GetHoverIndex()
        {
            lock (this)
            {
                return hoverIndex;
            }
        }

        private void SetHoverIndex(int value)
        {
            lock (this)
            {
                hoverIndex = value;
            }
        }

        private int anchorX;

        /// <summary>
        /// lowerBound and endTime start as NaN in the constructor, not zero.
        /// </summary>
        private double minRate;

        private double lowerBound;

        private double endTime;

        private ForwardCurve forwardCurve;

        private Series curveSeries;

        /// <summary>
        /// Managed id of the thread that ran the constructor; RefreshChart compares against it to
        /// decide whether to marshal.
        /// </summary>
        private int mainThreadId;

        private List<OptionChainTradingClassExpirySelection> expirySelections;

        private CurveSettings chartSettings;

        /// <summary>
        /// Starts at 2; the setter stores any value without checking it or redrawing.
        /// </summary>
        private int displayMode;

        private CrossHairHelper crossHairHelper;

        private int selectedAxisIndex;

        private int hoverIndex;

        private bool isDirty;

        /// <summary>
        /// Second X-axis strip line, which StripOffsetDate reads and writes as an OLE Automation
        /// date.
        /// </summary>
        private StripLine expiryStrip;

        /// <summary>
        /// Holds the expiry strip's offset while RefreshChart parks the strip at negative infinity;
        /// starts at negative infinity.
        /// </summary>
        private double savedIntervalOffset;

        private Color annotationColor;

        private ChartLayout chartLayout;

        private IContainer components;

        private SaveFileDialog saveDialog;

        private PanelEx chartPanel;

        private ctlForwardTest.ForwardTestState state;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GeneratorCurve CurrentGenerator
        {
            get
            {
                return state.Generator;
            }
            set
            {
                BindGenerator(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ForwardCurve ActiveForwardCurve
        {
            get
            {
                return forwardCurve;
            }
            set
            {
                BindForwardCurve(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<OptionChainTradingClassExpirySelection> ChartExpirySelections
        {
            get
            {
                return state.ExpirySelections;
            }
            // Unlike ExpirySelections, which keeps its own field, this writes the list into the
            // shared state; both setters then rebuild the curve series.
            set
            {
                state.ExpirySelections = value;
                RebuildCurveSeries();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<OptionChainTradingClassExpirySelection> ExpirySelections
        {
            get
            {
                return expirySelections;
            }
            set
            {
                expirySelections = value;
                RebuildCurveSeries();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CurveSettings Settings
        {
            get
            {
                return chartSettings;
            }
            set
            {
                chartSettings = value;
                RebuildCurveSeries();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            // Only a change to false resets the strip lines; setting true just records the flag.
            set
            {
                isDirty = value;
                if (isDirty)
                {
                    return;
                }
                ResetStripLines();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DisplayMode
        {
            get
            {
                return displayMode;
            }
            set
            {
                displayMode = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StripOffsetDate
        {
            // With no expiry strip the getter returns DateTime.MinValue and the setter does
            // nothing.
            get
            {
                if (expiryStrip != null)
                {
                    return DateTime.FromOADate(expiryStrip.IntervalOffset);
                }
                return DateTime.MinValue;
            }
            set
            {
                if (expiryStrip != null)
                {
                    expiryStrip.IntervalOffset = value.ToOADate();
                }
            }
        }

        /// <summary>
        /// Lock-free add. If another thread swaps chartLayout between the read and CompareExchange,
        /// the exchange returns that newer value instead of comparand, so the loop combines the
        /// handler onto it and retries. No handler is lost this way.
        /// </summary>
        public void AddRefreshHandler(ChartLayout handler)
        {
            ChartLayout current = chartLayout;
            ChartLayout comparand;
            do
            {
                comparand = current;
                ChartLayout combined = (ChartLayout)Delegate.Combine(comparand, handler);
                current = Interlocked.CompareExchange(ref chartLayout, combined, comparand);
            }
            while (current != comparand);
        }

        public void RemoveRefreshHandler(ChartLayout handler)
        {
            ChartLayout current = chartLayout;
            ChartLayout comparand;
            do
            {
                comparand = current;
                // Delegate.Remove yields null once the last handler is gone, leaving chartLayout
                // null.
                ChartLayout remaining = (ChartLayout)Delegate.Remove(comparand, handler);
                current = Interlocked.CompareExchange(ref chartLayout, remaining, comparand);
            }
            while (current != comparand);
        }

        /// <summary>
        /// Order matters here. The chart must be built before the series and strip lines are read
        /// by index, and BuildChart must create at least two series and two X-axis strip lines or
        /// the indexers throw.
        /// </summary>
        public ForwardCurveChartControl()
        {
            state = new ctlForwardTest.ForwardTestState();
            lowerBound = double.NaN;
            endTime = double.NaN;
            displayMode = 2;
            selectedAxisIndex = -1;
            hoverIndex = -1;
            isDirty = true;
            state.MinDate = DateTime.MinValue;
            state.MaxDate = DateTime.MaxValue;
            state.StripDate = DateTime.MinValue;
            state.StripOffset = double.NegativeInfinity;
            savedIntervalOffset = double.NegativeInfinity;
            annotationColor = ExtensionMethods.GetIndicatorColor(991, 'Ͽ');
            BuildChart();
            ExtensionMethods.PrepareControlForDisplay(this, 'ʧ', 661);
            if (!ControlHelpers.CheckControlState(this, 678, 710))
            {
                CreateHandle();
            }
            // Reading Handle forces the window handle to exist before the thread id is recorded,
            // so later Invoke calls from other threads have a target.
            _ = Handle;
            mainThreadId = Thread.CurrentThread.ManagedThreadId;
            curveSeries = state.Chart.Series[0];
            state.ReferenceSeries = state.Chart.Series[1];
            state.ReferenceStrip = state.Chart.ChartAreas[0].AxisX.StripLines[0];
            expiryStrip = state.Chart.ChartAreas[0].AxisX.StripLines[1];
            StripLine strip = expiryStrip;
            DateTime start = DateTime.MinValue;
            // Starts the expiry strip at the OLE date of DateTime.MinValue rather than at a real
            // expiry.
            strip.IntervalOffset = start.ToOADate();
            crossHairHelper = new CrossHairHelper();
            state.Chart.MouseWheel += HandleChartMouseWheel;
            ApplyMetroColors();
        }

        /// <summary>
        /// NaN returns both X limits to automatic scaling, and ZoomReset(0) undoes every zoom level
        /// on each axis, not only the last one.
        /// </summary>
        public void ResetChartZoom()
        {
            state.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
            state.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
            state.Chart.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            state.Chart.ChartAreas[0].AxisY.ScaleView.ZoomReset(0);
        }

        public void SaveChartImage()
        {
            // The default file name is a prefix, the current local time in a fixed format, and a
            // suffix. The image is written as a PNG only if the user confirms the dialog.
            string title = ControlHelpers.DecodeString(388993512, null, 1, 1L) + DateTime.Now.ToString(ControlHelpers.DecodeString(388993494, null, 5, 9L));

            title = title + ctlGeneratorPreview.DecodeString(1189044898, null, 2, null);

            saveDialog.InitialDirectory = IxroLio.UI.Global.imagesFolder;
            saveDialog.FileName = title;

            if (saveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            state.Chart.SaveImage(saveDialog.FileName, ImageFormat.Png);
        }

        public void PrintChart()
        {
            using PrintDocument printDocument = new PrintDocument();
            // Pages default to landscape. The page content is drawn by the PrintChart overload
            // that matches PrintPageEventHandler, and both objects are disposed when the method
            // returns.
            printDocument.DefaultPageSettings.Landscape = true;
            printDocument.PrintPage += new PrintPageEventHandler(this.PrintChart);
            using PrintDialog printDialog = new PrintDialog();
            printDialog.Document = printDocument;
            if (printDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            printDialog.Document.Print();
        }

        public void RefreshChart()
        {
            if (ControlHelpers.CheckControlState(this, 729, 646))
            {
                return;
            }

            // Off the creating thread, Invoke runs RunFirstPass synchronously on that thread and
            // this call returns without running the code below. The marshalled method is
            // RunFirstPass, not RefreshChart.
            if (mainThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                Invoke(new MethodInvoker(this.RunFirstPass));
                return;
            }

            state.Chart.Titles[1].Text = ctlGeneratorPreview.DecodeString(1189044909, null, 6, null);
            state.Chart.Titles[1].Visible = true;
            if (state.ReferenceSeries != null)
            {
                state.ReferenceSeries.Enabled = false;
            }

            if (curveSeries != null)
            {
                curveSeries.Enabled = false;
            }

            // The reference strip's current offset is kept in state.StripOffset before negative
            // infinity moves it to an offset far outside the plotted range.
            if (state.ReferenceStrip != null)
            {
                state.StripOffset = state.ReferenceStrip.IntervalOffset;
                state.ReferenceStrip.IntervalOffset = double.NegativeInfinity;
            }

            // Same save-then-park step for the expiry strip, with its offset kept in
            // savedIntervalOffset.
            if (expiryStrip != null)
            {
                savedIntervalOffset = expiryStrip.IntervalOffset;
                expiryStrip.IntervalOffset = double.NegativeInfinity;
            }

            // Only queues a repaint; the chart redraws on the next paint message.
            state.Chart.Invalidate();
        }
    }
}
