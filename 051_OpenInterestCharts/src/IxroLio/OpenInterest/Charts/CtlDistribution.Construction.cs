/*
 * Sets up and feeds an open-interest distribution chart control. The constructor seeds the shared
 * chartState, builds the designer controls, adds two value markers on the X axis and hooks the
 * chart's mouse, paint and legend events, the menu items and the range slider. ApplyStrategy runs
 * on the UI thread and switches the control to a new strategy context, turning the copy item and
 * the extra titles on or off from the data feed's features. RefreshDistribution reads the stored
 * price and its time for the underlying's symbol into chartState. Dispose stops and releases the
 * refresh timer and clears the markers.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using IxroLio.OpenInterest.Resources;
using IxroLio.UI;
using DistributionResources = IxroLio.OpenInterest.Resources.CtlDistribution;

namespace IxroLio.OpenInterest.Charts
{
    public partial class CtlDistribution : AbstractPartControl
    {
        /// <summary>
        /// The chartState fields are set before InitializeComponent, but everything that touches
        /// chartGex, the menu items or rangeSlider must come after it, because those controls exist
        /// only once it has run.
        /// </summary>
        public CtlDistribution()
        {
            chartState = new CtlTradingClassExpiry.AssemblyResolver.ChartState();
            chartState.SelectedIndex = -1;
            // LastUpdate stays at DateTime.MinValue until RefreshDistribution writes the time read
            // from the distribution database.
            chartState.LastUpdate = DateTime.MinValue;
            chartState.PriceText = string.Empty;
            CurrentValueText = string.Empty;
            // SharedPoint wraps the point in a ThreadSafeObject, starting at DefaultLocation.
            SharedPoint = new ThreadSafeObject<Point>(DefaultLocation);

            isRangeUpdating = true;
            chartState.ZoomFactor = 1d;
            chartState.HoverIndex = -1;

            InitializeComponent();

            CtlTradingClassExpiry.AssemblyResolver.ResetChart(chartGex, 787, 'ʹ');

            // Both markers sit on the primary X axis and differ only in their colour arguments.
            // Their Format strings are filled in later by ApplyStrategy, once a strategy supplies
            // the price precision.
            PrimaryMarker = new HorizontalValueMarker(chartGex.ChartAreas[0].AxisX, AxisType.Primary, CtlTradingClassExpiry.GetSchemeColor(478, 429), CtlTradingClassExpiry.DecodeResourceString(1116786877, null, 6));
            SecondaryMarker = new HorizontalValueMarker(chartGex.ChartAreas[0].AxisX, AxisType.Primary, CtlTradingClassExpiry.GetSchemeColor(611, 528), CtlTradingClassExpiry.DecodeResourceString(1116786877, null, 6));

            ApplyTemplate();
            AddStrikeLine();

            // The chained assignment clears titles 0, 2 and 3 and leaves title 1 untouched.
            // ApplyStrategy later puts the underlying's name into title 0.
            chartGex.Titles[0].Text
                = chartGex.Titles[2].Text
                = chartGex.Titles[3].Text
                = string.Empty;

            chartGex.ChartAreas[0].AxisX.Title = DistributionResources.GetDistributionFooter();
            chartGex.ChartAreas[0].AxisX.Title = DistributionResources.GetDistributionLabel();
            chartGex.ChartAreas[0].AxisX.StripLines[0].Text = DistributionResources.GetDistributionHeader();
            chartGex.ChartAreas[0].AxisX.StripLines[1].Text = DistributionResources.GetDistributionTitle();
            chartGex.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = double.NegativeInfinity;
            chartGex.ChartAreas[0].AxisX.StripLines[1].IntervalOffset = double.NegativeInfinity;

            chartGex.MouseEnter += FocusChartOnActivate;
            chartGex.MouseLeave += ResetHover;
            chartGex.MouseWheel += HandleMouseWheel;
            chartGex.MouseMove += HandleMouseMove;
            chartGex.MouseDown += HandleChartMouseDown;
            chartGex.PrePaint += HandleChartPaint;
            chartGex.Paint += HandlePaint;
            chartGex.CustomizeLegend += OnCustomizeLegend;
            chartGex.MouseUp += OnChartMouseClick;

            // A due time and period of -1 (Timeout.Infinite) keep the timer from firing until
            // Change is called on it.
            refreshTimer = new System.Threading.Timer(DisposeRefreshTimer, default, -1, -1);

            expiryComboBox.SelectedIndexChanged += RefreshChart;
            toolStripMenuItemExport.Click += OnSelectionChanged;
            toolStripMenuItemCopy.Click += OnRangeChanged;
            // The copy item starts disabled. ApplyStrategy enables it only for a feed that reports
            // VolumeDistributionByExpiry.
            toolStripMenuItemCopy.Enabled = false;
            toolStripMenuItemFullScreen.Click += OnDataChanged;
            PermissionMenuItem.Click += OnTotalChanged;
            PermissionMenuItem.Visible = UserInfo.HasPermission(UserPermissions.Administrator);

            UIStyler.SetMetroStyle(rangeSlider);
            rangeSlider.Minimum = 0d;
            rangeSlider.Maximum = 100d;
            // The range is set to the full 0–100 span before RangeChanged is hooked, so this
            // assignment does not reach OnRangeSliderChanged.
            rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
            rangeSlider.RangeChanged += OnRangeSliderChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (refreshTimer != default)
                {
                    // The timer is stopped with Change(-1, -1) before it is disposed. The field is
                    // then nulled so the null check makes a second Dispose call harmless.
                    refreshTimer.Change(-1, -1);
                    refreshTimer.Dispose();
                }
                refreshTimer = default;

                PrimaryMarker = default;
                SecondaryMarker = default;

                if (components != default)
                {
                    components.Dispose();
                    components = default;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// If called off the UI thread, the method re-posts itself with BeginInvoke and returns at
        /// once, so the change is applied later and asynchronously. The IsDisposed check runs first
        /// on both passes.
        /// </summary>
        private void ApplyStrategy(StrategyContext context)
        {
            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => ApplyStrategy(context)));
                return;
            }

            // Passing the context already held is a no-op, so nothing is reapplied.
            if (context == strategy)
                return;

            base.Strategy = context;

            bool hasDistribution = false;
            // The symbol button and the extra titles are enabled only when the underlying has an
            // option market and its data feed reports the VolumeDistributionByExpiry feature; a
            // strategy without such an underlying (or none) leaves button, titles and markers as
            // they were, as the twin charts do.
            if (context != null && context.UserDefinedMainUnderlying != null && context.UserDefinedMainUnderlying.OptionsChain != null)
            {
                IDataFeed feed = AvailableDataFeeds.GetBySymbolSelection(context.UserDefinedMainUnderlying.Symbol);
                // With no matching feed, hasDistribution stays false, so the copy item is disabled
                // and titles 2 and 3 are hidden.
                if (feed != null)
                    hasDistribution = feed.CONFIG.Features.HasFlag(DatafeedFeatures.VolumeDistributionByExpiry);

                toolStripMenuItemCopy.Enabled = hasDistribution;
                chartGex.Titles[2].Visible = hasDistribution;
                chartGex.Titles[3].Visible = hasDistribution;
                chartGex.Titles[0].Text = context.UserDefinedMainUnderlying.Name;

                m_fullRedrawRequired = true;
                // Each format is a decoded prefix followed by the strategy underlying's
                // PriceDecimalDigits, so two digits append "2".
                if (PrimaryMarker != null)
                    PrimaryMarker.Format = CtlTradingClassExpiry.DecodeResourceString(1116786879, null, 1) + strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
                if (SecondaryMarker != null)
                    SecondaryMarker.Format = CtlTradingClassExpiry.DecodeResourceString(1116786872, null, 6) + strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
            }

            // ApplyTemplate runs on every call that gets past the early returns, including those
            // whose context has no options chain.
            ApplyTemplate();
        }

        private void RefreshDistribution(StrategyContext context)
        {
            // A null context or underlying returns without touching distributionDb or chartState.
            if (context == null || context.UserDefinedMainUnderlying == null)
                return;

            double price = default;
            // Each call builds a new database object for the symbol and replaces the previous
            // distributionDb.
            distributionDb = new global::OpenInterest.OpenInterestDistributionDB(context.UserDefinedMainUnderlying.Symbol);
            // The time of the stored price is written into chartState together with the price.
            distributionDb.GetGeneralInformation(out chartState.LastUpdate, out price);

            // Without a Symbol, the price is formatted with a decoded format string in the
            // invariant culture instead of the symbol's own price formatting.
            chartState.PriceText = context.UserDefinedMainUnderlying.Symbol != null
                ? context.UserDefinedMainUnderlying.Symbol.GetPriceString(price)
                : price.ToString(CtlTradingClassExpiry.DecodeResourceString(1116787427, null, 8), CultureInfo.InvariantCulture);
        }
    }
}
