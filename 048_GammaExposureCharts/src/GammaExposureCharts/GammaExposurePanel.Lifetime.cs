/*
 * A chart panel control whose constructor builds the chart, picks its colours and starting state,
 * and wires menu items, chart mouse and paint events and a range slider to handlers. Four pairs of
 * add/remove methods attach listeners to delegate fields held in the shared data object, each
 * updated lock-free. A window message of 0x401 routes the shared holder's result into
 * ApplySyntheticGex instead of default processing. INT_FullRedraw renders only once a main
 * underlying with history is available and sets a flag while it is still downloading. Dispose
 * releases the timer, wait handle and component container.
 */
namespace GammaExposureCharts
{
    using calneVo;

    using zalneBex;

    using elbeRen;

    using galdaLio;
    using galdaLio.Strategies;

    using beeSettings;

    using beeUI;

    using DevComponents.DotNetBar;

    using IxroLio.GammaExposure.Classes;
    using IxroLio.GammaExposure.Resources;

    using IxroLio.UI;

    using Nevron.GraphicsCore;

    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;

    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    sealed partial class GammaExposurePanel : AbstractPartControl
    {
        #region Настройки компонента

        /// <summary>
        /// Reads and writes the isUpdating field; the setter also pushes the new value to the chart
        /// panel's control state and clears labels only when it becomes true. The constructor
        /// assigns isUpdating directly, so neither of those side effects runs during construction.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLabelVisible
        {
            get => isUpdating;
            set
            {
                isUpdating = value;
                CtlTradingClassExpiry.SetControlState(data.ChartPanel, value, '\u035E', 894);
                if (value)
                    ClearLabelsSafe();
            }
        }

        #endregion

        /// <summary>
        /// Reads come from the base class, but every assignment goes through ApplyStrategy rather
        /// than the base setter.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy { get => base.Strategy; set => ApplyStrategy(value); }

        #region Публичные события

        /// <summary>
        /// Adds a handler to OnLoadHandler without a lock: it snapshots the field, builds the
        /// combined delegate, and CompareExchange stores it only if the field still equals the
        /// snapshot; if another thread changed it meanwhile, the loop retries with the value it
        /// found.
        /// </summary>
        public void AddDataChanged(EventHandler value)
        {
            var tmp = data.OnLoadHandler;
            EventHandler tmp2;
            do
            {
                tmp2 = tmp;
                EventHandler newEvValue = (EventHandler)System.Delegate.Combine(tmp2, value);
                tmp = Interlocked.CompareExchange(ref data.OnLoadHandler, newEvValue, tmp2);
            }
            while (tmp != tmp2);
        }

        /// <summary>
        /// Same compare-and-swap loop with Delegate.Remove on OnLoadHandler; removing a handler
        /// that is not attached leaves the list unchanged, and removing the last one leaves the
        /// field null.
        /// </summary>
        public void RemoveDataChanged(EventHandler value)
        {
            var tmp = data.OnLoadHandler;
            EventHandler tmp2;
            do
            {
                tmp2 = tmp;
                EventHandler newEvValue = (EventHandler)System.Delegate.Remove(tmp2, value);
                tmp = Interlocked.CompareExchange(ref data.OnLoadHandler, newEvValue, tmp2);
            }
            while (tmp != tmp2);
        }

        /// <summary>
        /// Compare-and-swap add on OnClickHandler, retried until no other thread has replaced the
        /// field between read and write.
        /// </summary>
        public void AddDataLoaded(EventHandler value)
        {
            var tmp = data.OnClickHandler;
            EventHandler tmp2;
            do
            {
                tmp2 = tmp;
                EventHandler newEvValue = (EventHandler)System.Delegate.Combine(tmp2, value);
                tmp = Interlocked.CompareExchange(ref data.OnClickHandler, newEvValue, tmp2);
            }
            while (tmp != tmp2);
        }

        /// <summary>
        /// Compare-and-swap removal from OnClickHandler; a null result means no listeners remain.
        /// </summary>
        public void RemoveDataLoaded(EventHandler value)
        {
            var tmp = data.OnClickHandler;
            EventHandler tmp2;
            do
            {
                tmp2 = tmp;
                EventHandler newEvValue = (EventHandler)System.Delegate.Remove(tmp2, value);
                tmp = Interlocked.CompareExchange(ref data.OnClickHandler, newEvValue, tmp2);
            }
            while (tmp != tmp2);
        }

        /// <summary>
        /// Compare-and-swap add on OnCloseHandler.
        /// </summary>
        public void AddSelectionChanged(EventHandler value)
        {
            var tmp = data.OnCloseHandler;
            EventHandler tmp2;
            do
            {
                tmp2 = tmp;
                EventHandler newEvValue = (EventHandler)System.Delegate.Combine(tmp2, value);
                tmp = Interlocked.CompareExchange(ref data.OnCloseHandler, newEvValue, tmp2);
            }
            while (tmp != tmp2);
        }

        /// <summary>
        /// Compare-and-swap removal from OnCloseHandler.
        /// </summary>
        public void RemoveSelectionChanged(EventHandler value)
        {
            var tmp = data.OnCloseHandler;
            EventHandler tmp2;
            do
            {
                tmp2 = tmp;
                EventHandler newEvValue = (EventHandler)System.Delegate.Remove(tmp2, value);
                tmp = Interlocked.CompareExchange(ref data.OnCloseHandler, newEvValue, tmp2);
            }
            while (tmp != tmp2);
        }

        /// <summary>
        /// Compare-and-swap add on OnResizeHandler.
        /// </summary>
        public void AddRangeChanged(EventHandler value)
        {
            var tmp = data.OnResizeHandler;
            EventHandler tmp2;
            do
            {
                tmp2 = tmp;
                EventHandler newEvValue = (EventHandler)System.Delegate.Combine(tmp2, value);
                tmp = Interlocked.CompareExchange(ref data.OnResizeHandler, newEvValue, tmp2);
            }
            while (tmp != tmp2);
        }

        /// <summary>
        /// Compare-and-swap removal from OnResizeHandler.
        /// </summary>
        public void RemoveRangeChanged(EventHandler value)
        {
            var tmp = data.OnResizeHandler;
            EventHandler tmp2;
            do
            {
                tmp2 = tmp;
                EventHandler newEvValue = (EventHandler)System.Delegate.Remove(tmp2, value);
                tmp = Interlocked.CompareExchange(ref data.OnResizeHandler, newEvValue, tmp2);
            }
            while (tmp != tmp2);
        }

        #endregion

        #region Конструктор

        public GammaExposurePanel(bool readOnly)
        {
            this.data = new GammaExposureData.FormControls();
            this.GammaPositiveColor = GammaExposureCalculator.GetNamedColor(836, 773);
            this.data.BackgroundColor = GammaExposureCalculator.GetNamedColor(919, 937);
            this.FillColor = GammaExposureCalculator.GetNamedColor(838, 772);
            this.DownColor = GammaExposureCalculator.GetNamedColor(371, 304);
            this.isInitialized = true;

            // -1 here and in cursorIndex marks no selected item and no cursor position;
            // DateTime.MinValue marks that no update has happened yet.
            this.data.SelectedIndex = -1;
            this.data.LastUpdate = DateTime.MinValue;
            this.data.StatusText = string.Empty;
            cursorIndex = -1;
            this.isUpdating = true;
            // The shared holder starts empty, so nothing is available for the 0x401 message path
            // until a value is stored.
            this.data.SharedData = new ThreadSafeObject<SyntheticGexData>(null);

            // Legend and axis visibility both start from the same true value.
            isSubscribed = true;
            IsLegendVisible = isSubscribed;
            IsAxisVisible = isSubscribed;

            // isReadOnly stays true through InitializeComponent and the first RefreshChart, and
            // the caller's value is applied only afterwards, before the strip line and strategy
            // are set up.
            this.isReadOnly = true;

            InitializeComponent();

            SyntheticGexEstimator.RefreshChart(data.ExposureChart, '3', 85);

            isReadOnly = readOnly;
            InitializeStripLine();
            ApplyStrategy();
            // Titles 0, 2 and 3 start blank; 2 and 3 are shown or hidden from the global chart
            // settings.
            data.ExposureChart.Titles[0].Text = string.Empty;
            data.ExposureChart.Titles[2].Text = string.Empty;
            data.ExposureChart.Titles[3].Text = string.Empty;
            data.ExposureChart.Titles[2].Visible = Iceberg.Charts.ShowLast;
            data.ExposureChart.Titles[3].Visible = Iceberg.Charts.ShowDateTime;
            SetDataPointLabel<string, DataPointCustomProperties>(data.ExposureChart.Series[1], CtlStrikes.DecodeString(1028763639, null, 0), '\u02D9', 710);
            contextMenu.Opening += OnMenuOpening;
            chartMenuItem.Click += OnRefreshRequested;
            data.ExportMenuItem.Click += OnSelectionChanged;
            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyToolStripItemState(data.ExportMenuItem, false, 187, 213);
            data.RefreshMenuItem.Click += OnDataLoaded;
            data.SettingsMenuItem.Click += OnCalculationDone;
            IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyToolStripItemState(data.SettingsMenuItem, CtlStrikes.CheckUserPermission(UserPermissions.SynthethicGex, 134, 236), 95, 48);
            // Each mode item carries its PanelState in Tag, and all four share OnModeChanged,
            // which can tell them apart by that tag.
            contextMenuItem.Tag = (PanelState)3;
            data.SaveMenuItem.Tag = (PanelState)1;
            data.PrintMenuItem.Tag = (PanelState)2;
            data.CopyMenuItem.Tag = (PanelState)0;
            contextMenuItem.Click += OnModeChanged;
            data.SaveMenuItem.Click += OnModeChanged;
            data.PrintMenuItem.Click += OnModeChanged;
            data.CopyMenuItem.Click += OnModeChanged;
            data.ExposureChart.CustomizeLegend += this.CustomizeLegend;
            data.ExposureChart.MouseEnter += this.RestoreFocusOnLoad;
            data.ExposureChart.DoubleClick += this.ClearSelection;
            data.ExposureChart.MouseWheel += this.OnMouseWheelZoom;
            data.ExposureChart.MouseMove += this.OnChartMouseMove;
            data.ExposureChart.MouseDown += this.OnChartMouseDown;
            ((Control)data.ExposureChart).MouseUp += this.OnLegendMouseUp;
            ((Control)data.ExposureChart).Paint += this.PaintLastValueLabel;
            // One formatter delegate is stored on the data object and handed to the last-value
            // marker, so both format values the same way.
            data.LabelFormatter = new Func<double, string>(FormatUnderlyingPrice);
            lastValueMarker = new LastValueMarker(data.ExposureChart.ChartAreas[0], data.ExposureChart.Series[0], CtlStrikes.DecodeString(1028763645, null, 4));
            lastValueMarker.LabelFormatter = data.LabelFormatter;
            // Reads StripLines[0] on the secondary Y axis, so that strip line must already exist
            // at this point.
            data.ThresholdLine = data.ExposureChart.ChartAreas[0].AxisY2.StripLines[0];
            beeUI.UIStyler.SetMetroStyle(data.StrikeSlider);
            // The slider spans 0 to 100 and its selected range starts as that full span;
            // RangeChanged is subscribed last, so setting the initial range does not reach
            // OnRangeSliderChanged.
            data.StrikeSlider.Minimum = 0;
            data.StrikeSlider.Maximum = 100;
            data.StrikeSlider.Range = new NRange1DD(data.StrikeSlider.Minimum, data.StrikeSlider.Maximum);
            data.StrikeSlider.RangeChanged += OnRangeSliderChanged;

        }

        #endregion

        /// <summary>
        /// Managed resources are released only when disposing is true; each field is nulled after
        /// release, so a second Dispose call skips it. The base Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing is true)
            {
                if (!(refreshTimer is null))
                {
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }
                if (!(data.ReadyEvent is null))
                {
                    data.ReadyEvent.Close();
                    data.ReadyEvent =
                    null;
                }
                if (!(components is null))
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // This message is consumed here and returns without calling the base WndProc; all
            // others fall through to default handling.
            if (m.Msg == 0x401)
            {
                ApplySyntheticGex(data.SharedData.Set(null));
                return;
            }
            base.WndProc(ref m);
        }

        #region

        /// <summary>
        /// Returns without drawing when there is no strategy or main underlying. If the underlying
        /// is still downloading, it sets m_fullRedrawRequired so the redraw can be repeated later.
        /// Missing historical data returns without setting that flag.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (strategy?.UserDefinedMainUnderlying is null) return;
            if (CtlStrikes.IsUnderlyingDownloading(strategy.UserDefinedMainUnderlying, 221, 152))
            {
                m_fullRedrawRequired = true;
                return;
            }
            if (strategy.UserDefinedMainUnderlying.HistoricalData == null) return;
            RenderCharts();
        }

        #endregion
    }
}
