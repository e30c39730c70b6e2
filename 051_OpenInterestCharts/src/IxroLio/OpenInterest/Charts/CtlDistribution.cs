using calneVo;
using beeTheoretical;
using beeTheoreticalsUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Layout;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.OpenInterest.Resources;
using OpenInterest;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using zalneBex;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.OpenInterest.Views;
using IxroLio.UI;

namespace IxroLio.OpenInterest.Charts
{
    /// <seealso cref="IxroLio.UI.AbstractPartControl" />
    public partial class CtlDistribution : AbstractPartControl
    {
        #region Constants and Fields

        /// <summary>
        ///   The default location.
        /// </summary>
        private static readonly Point DefaultLocation;

        /// <summary>
        ///   The control that held the focus.
        /// </summary>
        private Control hostControl;

        /// <summary>
        ///   The distribution data.
        /// </summary>
        private OpenInterestDistributionDB distributionDb;

        /// <summary>
        ///   The current value text.
        /// </summary>
        private string CurrentValueText;

        /// <summary>
        ///   The shared point.
        /// </summary>
        private readonly ThreadSafeObject<Point> SharedPoint;

        /// <summary>
        ///   The refresh timer.
        /// </summary>
        private System.Threading.Timer refreshTimer;

        /// <summary>
        ///   Whether range slider changes are handled.
        /// </summary>
        private bool isRangeUpdating;

        /// <summary>
        ///   The strike values.
        /// </summary>
        private List<double> strikeValues;

        /// <summary>
        ///   The primary marker.
        /// </summary>
        private HorizontalValueMarker PrimaryMarker;

        /// <summary>
        ///   The secondary marker.
        /// </summary>
        private HorizontalValueMarker SecondaryMarker;

        /// <summary>
        ///   The border strip.
        /// </summary>
        private StripLine borderStrip;

        /// <summary>
        ///   The dirty flag.
        /// </summary>
        private bool isDirty;

        /// <summary>
        ///   The begin handler.
        /// </summary>
        private EventHandler beginHandler;

        /// <summary>
        ///   The chart click handler.
        /// </summary>
        private EventHandler chartClickHandler;

        /// <summary>
        ///   The export handler.
        /// </summary>
        private EventHandler exportHandler;

        /// <summary>
        ///   The components.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///   The permission menu item.
        /// </summary>
        private ToolStripMenuItem PermissionMenuItem;

        /// <summary>
        ///   The chart panel.
        /// </summary>
        private PanelEx chartPanel;

        /// <summary>
        ///   The layout panel.
        /// </summary>
        private beeTableLayoutPanel layoutPanel;

        /// <summary>
        ///   The status label.
        /// </summary>
        private System.Windows.Forms.Label statusLabel;

        /// <summary>
        ///   The expiry combo box.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx expiryComboBox;

        /// <summary>
        ///   The menu separator.
        /// </summary>
        private ToolStripSeparator menuSeparator;

        /// <summary>
        ///   The range slider.
        /// </summary>
        private NHRangeSlider rangeSlider;

        /// <summary>
        ///   The chart state.
        /// </summary>
        private IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver.ChartState chartState;

        #endregion Constants and Fields

        #region P/Invoke

        /// <summary>
        ///   The get focus.
        /// </summary>
        /// <returns> The <see cref="IntPtr" /> . </returns>
        [DllImport("user32.dll")]
        private static extern nint GetFocus();

        #endregion P/Invoke

        #region Public Members

        /// <summary>
        ///   Applies the template.
        /// </summary>
        public void ApplyTemplate()
        {
            // Without a strategy or its template there are no colours to apply, and the chart
            // keeps its current look.
            if ((strategy == null) || (strategy.PayoffTemplate == null))
            {
                return;
            }

            CtlTradingClassExpiry.ApplyPayoffToChart(strategy.PayoffTemplate, chartGex, 862, 803);

            foreach (Title title in chartGex.Titles)
            {
                // Every title first gets the foreground colour at alpha 64; the title at index 1
                // is then set back to the full colour, so the chart needs at least two titles.
                title.ForeColor = Color.FromArgb(64, strategy.PayoffTemplate.ForegroundColor);
            }

            chartGex.Titles[1].ForeColor = strategy.PayoffTemplate.ForegroundColor;
            // These calls use strip lines 0 and 1 of the first X axis, and series 0 and 1, so the
            // chart must already hold them.
            IxroLio.OpenInterest.Resources.CtlViewOpenInterest.SetStripLineColors(chartGex.ChartAreas[0].AxisX.StripLines[0], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, 'œ', 'ă'), 554, 'ɟ');
            IxroLio.OpenInterest.Resources.CtlViewOpenInterest.SetStripLineColors(chartGex.ChartAreas[0].AxisX.StripLines[1], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, 'Ǒ', 'ƀ'), 564, 'Ɂ');
            IxroLio.OpenInterest.Resources.CtlViewOpenInterest.SetStripLineColors(chartGex.ChartAreas[0].AxisX.StripLines[0], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, 'Ͻ', 'έ'), 512, 'ɹ');
            IxroLio.OpenInterest.Resources.CtlViewOpenInterest.SetStripLineColors(chartGex.ChartAreas[0].AxisX.StripLines[1], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, 'ɟ', 'Ȏ'), 290, 'ś');
            IxroLio.OpenInterest.Views.CtlViewOpenInterest.ApplyPointColors(chartGex.Series[0], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, 'ƽ', 'Ǳ'), 24, 'e');
            IxroLio.OpenInterest.Views.CtlViewOpenInterest.ApplyPointColors(chartGex.Series[0], CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, 'ʪ', '˧'), 209, '¯');
            chartGex.Series[1].Color = CtlTradingClassExpiry.SelectSeriesColor(strategy.PayoffTemplate, 'ð', '¾');
            chartGex.Series[1].BackSecondaryColor = strategy.PayoffTemplate.OpenInterestPutSecondaryColor;
            chartGex.Series[0].BorderColor = strategy.PayoffTemplate.ForegroundColor;
            chartGex.Series[1].BorderColor = strategy.PayoffTemplate.ForegroundColor;

            Action<StripLine, Color> styleStripLine = (stripLine, color) => stripLine.BackColor = color;

            // Strip line 0 marks the underlying's last price and strip line 1 its net price; the
            // markers below take the same two colours so each marker matches its line.
            styleStripLine(chartGex.ChartAreas[0].AxisX.StripLines[0], strategy.PayoffTemplate.OpenInterestUnderlyingLast);
            styleStripLine(chartGex.ChartAreas[0].AxisX.StripLines[1], strategy.PayoffTemplate.OpenInterestUnderlyingNetPrice);

            if (PrimaryMarker != null)
            {
                PrimaryMarker.BackgroundColor = strategy.PayoffTemplate.OpenInterestUnderlyingLast;
            }

            if (SecondaryMarker != null)
            {
                SecondaryMarker.BackgroundColor = strategy.PayoffTemplate.OpenInterestUnderlyingNetPrice;
            }

            // The labels use the series' secondary back colours made fully opaque, so they are
            // read after those colours were set above.
            labelViewOpenInterest.ForeColor = Color.FromArgb(255, chartGex.Series[0].BackSecondaryColor);
            labelFilterStrategies.ForeColor = Color.FromArgb(255, chartGex.Series[1].BackSecondaryColor);

            if (borderStrip != null)
            {
                borderStrip.BorderColor = strategy.PayoffTemplate.ForegroundColor;
            }
        }

        /// <summary>
        ///   Forces the full redraw.
        /// </summary>
        public void ForceFullRedraw()
        {
            // Clearing the cached value text makes the next comparison against it see a change, so
            // the next update does not skip the redraw.
            CurrentValueText = string.Empty;
        }

        #endregion Public Members

        #region Methods of CtlDistribution

        /// <summary>
        ///   Moves the strike range by the given offsets.
        /// </summary>
        /// <param name="offsetMin"> The offset min. </param>
        /// <param name="offsetMax"> The offset max. </param>
        /// <param name="smooth"> if set to <see langword="true" /> [smooth]. </param>
        /// <returns> <see langword="true" /> if the range changed. </returns>
        private bool UpdateStrikeRange(double offsetMin, double offsetMax, bool smooth = true)
        {
            double lower;
            double upper;
            bool rangeChanged;
            double axisMinimum;
            double axisMaximum;

            // With no strike values loaded there is nothing to zoom, so the range is never moved.
            if (strikeValues == null || strikeValues.Count < 1)
            {
                return false;
            }

            // A pan moves both ends together, so its shift is limited to keep the span intact.
            // Example: slider 50..150, range 60..140, offsets -20/-20 become -10/-10 and give
            // 50..130.
            if (offsetMin == offsetMax)
                offsetMin = offsetMax = Math.Max(Math.Min(offsetMin, rangeSlider.Maximum - rangeSlider.Range.End), rangeSlider.Minimum - rangeSlider.Range.Begin);

            // Clamp each end to the slider's bounds, so a shift past the edge stops at the edge
            // rather than failing.
            lower = Math.Max(rangeSlider.Range.Begin + offsetMin, rangeSlider.Minimum);
            upper = Math.Min(rangeSlider.Range.End + offsetMax, rangeSlider.Maximum);

            // An offset pair that would collapse or invert the range leaves both the slider and
            // the axis untouched and reports no change.
            if (lower >= upper)
            {
                return false;
            }

            rangeChanged = false;

            // Exact equality is not relied on for doubles; any difference above double.Epsilon at
            // either end counts as a change.
            if ((Math.Abs(lower - rangeSlider.Range.Begin) > double.Epsilon) || (Math.Abs(upper - rangeSlider.Range.End) > double.Epsilon))
            {
                rangeChanged = true;
                // NaN on an axis bound lets the chart compute that bound itself, so an end resting
                // on the slider's limit shows the full data extent on that side instead of a fixed
                // value.
                axisMinimum = double.NaN;
                axisMaximum = double.NaN;

                if (Math.Abs(lower - rangeSlider.Minimum) > double.Epsilon)
                {
                    axisMinimum = lower;
                }

                if (Math.Abs(upper - rangeSlider.Maximum) > double.Epsilon)
                {
                    axisMaximum = upper;
                }

                // The flag is cleared while the slider range is set from code, so the slider's
                // change handling can skip this update rather than feed it back into the axis; it
                // is set again right after.
                isRangeUpdating = false;

                rangeSlider.Range = new NRange1DD(lower, upper);

                isRangeUpdating = true;

                // The axis is set after the slider so both show the same strike window once this
                // returns.
                chartGex.ChartAreas[0].AxisX.Minimum = axisMinimum;
                chartGex.ChartAreas[0].AxisX.Maximum = axisMaximum;
            }

            if (!rangeChanged)
            {
                return rangeChanged;
            }

            // When smooth is false the chart is redrawn at once; otherwise the redraw is left to
            // the chart's normal invalidation.
            if (!smooth)
            {
                chartGex.Refresh();
            }

            return rangeChanged;
        }

        /// <summary>
        ///   Focuses the chart while the owning form is the active form.
        /// </summary>
        /// <param name="sender"> The source of the event. </param>
        /// <param name="e"> The <see cref="EventArgs" /> instance containing the event data. </param>
        private void FocusChartOnActivate(object sender, EventArgs e)
        {
            nint focusHandle;

            try
            {
                // Focus is taken only when this control's form is the active form, so activating
                // another window never pulls focus back here.
                if (Form.ActiveForm != FindForm())
                {
                    return;
                }

                // GetFocus returns a handle only for a window owned by the calling thread; zero
                // means no such window has focus and the last held control is kept.
                focusHandle = GetFocus();

                if (focusHandle != IntPtr.Zero)
                {
                    // FromHandle returns null when the handle does not belong to a Windows Forms
                    // control, so the stored control may become null.
                    hostControl = Control.FromHandle(focusHandle);
                }

                this.chartGex.Focus();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed so an event handler never throws into the
                // message loop.
                Logger.Iceberg.Error(ex);
            }
        }

        #endregion Methods of CtlDistribution
    }
}
