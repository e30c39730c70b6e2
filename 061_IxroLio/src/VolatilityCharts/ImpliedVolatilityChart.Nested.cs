/*
 * Turns loaded price bars into a list of chart points and hands them to the owning control,
 * alongside two plain holders for chart and layout controls. BuildPoints reads Bars into parallel
 * arrays and wraps the columns as TaSdkField series. It derives further series from them and
 * returns as soon as any needed series is null or not exactly Index long, so Entries only grows
 * once every series lines up. PublishPoints, shaped as a Task continuation, then stores Entries in
 * the owner's pendingPoints, sends a window message to the owner's handle and clears busyFlag.
 * ChartControls and LayoutControls only hold references and have no behaviour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar;

using calneVo;
using beeUI;
using DataFeed;

using PrinoTec.EasyScript;

using IxroLio.UI;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
    {
        internal sealed partial class LoadState
        {
            /// <summary>
            /// 数据计算
            /// </summary>
            internal void BuildPoints()
            {
                double[] m_dates = null, m_opens = null, m_highs = null, m_lows = null, m_closes = null;
                double[] m_volumes = null;

                // Fills the six arrays through ref from Bars; they start null, so whatever this
                // call assigns is what gets wrapped below.
                IxroLio.Volatility.Resources.CtlSkewness.LoadBarArrays<BarSerieInterface>(Bars, -1
                    , ref m_dates
                    , ref m_opens
                    , ref m_highs
                    , ref m_lows
                    , ref m_closes
                    , ref m_volumes
                    , 'ė'
                    , 271);

                TaSdkField m_dt = new TaSdkField(m_dates);
                TaSdkField
                    m_high = new TaSdkField(m_highs),
                    m_low = new TaSdkField(m_lows),
                    m_close = new TaSdkField(m_closes);

                // Each guard returns without touching Entries, so a partial list is never built;
                // because every series read in the loop passes this check, indexes 0 to Index-1
                // stay in range.
                if (!HasAllPoints(m_dt)) return;

                if (!HasAllPoints(m_close)) return;

                TaSdkField m_iceberg = ChartPartControl.ComputeIcebergIndex(m_high, m_low, m_close, 'ɶ', 546);
                if (!HasAllPoints(m_iceberg)) return;

                // These five calls differ only in the window argument (30, 50, 75, 100, 150);
                // their results feed Percentile25 through Percentile100 in that order, and each is
                // checked on its own.
                TaSdkField m_hv30 = IVCompareDataSerializationSupport.ComputeHistoricalVolatility(m_close, 30, 365, 1d, 'ɂ', 583);
                if (!HasAllPoints(m_hv30)) return;

                TaSdkField m_hv50 = IVCompareDataSerializationSupport.ComputeHistoricalVolatility(m_close, 50, 365, 1d, 'ɀ', 581);
                if (!HasAllPoints(m_hv50)) return;

                TaSdkField m_hv75 = IVCompareDataSerializationSupport.ComputeHistoricalVolatility(m_close, 75, 365, 1d, '\u034F', 842);
                if (!HasAllPoints(m_hv75)) return;

                TaSdkField m_hv100 = IVCompareDataSerializationSupport.ComputeHistoricalVolatility(m_close, 100, 365, 1d, 'ɟ', 602);
                if (!HasAllPoints(m_hv100)) return;

                TaSdkField m_hv150 = IVCompareDataSerializationSupport.ComputeHistoricalVolatility(m_close, 150, 365, 1d, 'Ǘ', 466);
                if (!HasAllPoints(m_hv150)) return;

                // m_index is derived in two stages from m_iceberg, and m_smoothed below is derived
                // from m_index; they become Current and Spot.
                TaSdkField m_index = ChartPartControl.ComputeIndicator(
                    IxroLio.Volatility.Properties.Resources.ComputeIndicator<TaSdkField>(m_iceberg, 30, 456, 442)
                    , 5
                    , 594
                    , 'ə');
                if (!HasAllPoints(m_index)) return;

                TaSdkField m_smoothed = ctlVolatilityCone.ApplyIndicator<TaSdkField>(m_index, 6, '\u0383', 921);
                if (!HasAllPoints(m_smoothed)) return;

                // Sticky flags: once a series shows a positive value at some bar, every later bar
                // of that series is clamped instead of set to NaN.
                bool m_hasCurrent = false;
                bool m_hasSpot = false;

                for (int i = 0; i < Index; i++)
                {
                    VolatilityPoint _ic = new VolatilityPoint();

                    // Dates are held as DateTime ticks in a double, and .Date drops the time of
                    // day; ticks outside DateTime's range make this constructor throw
                    // ArgumentOutOfRangeException before any check below runs.
                    _ic.Timestamp = new DateTime((long)m_dt.Data[i]).Date;

                    if (_ic.Timestamp == DateTime.MinValue) continue;

                    if (_ic.Timestamp == DateTime.MaxValue) continue;

                    // Bars whose OLE Automation day count is below 10000 are skipped like the
                    // sentinel dates, so no point is added for them.
                    if (_ic.Timestamp.ToOADate() < 10000d) continue;

                    _ic.ConeWidth = m_close.Data[i];

                    // Values at or below double.Epsilon, zero and negatives included, become NaN
                    // so the chart shows a gap rather than a zero.
                    _ic.Minimum = m_iceberg.Data[i] > double.Epsilon ? m_iceberg.Data[i] : double.NaN;

                    _ic.Percentile25 = m_hv30.Data[i] > double.Epsilon ? m_hv30.Data[i] : double.NaN;

                    _ic.Percentile50 = m_hv50.Data[i] > double.Epsilon ? m_hv50.Data[i] : double.NaN;

                    _ic.Percentile75 = m_hv75.Data[i] > double.Epsilon ? m_hv75.Data[i] : double.NaN;

                    _ic.Percentile90 = m_hv100.Data[i] > double.Epsilon ? m_hv100.Data[i] : double.NaN;

                    _ic.Percentile100 = m_hv150.Data[i] > double.Epsilon ? m_hv150.Data[i] : double.NaN;

                    if (m_index.Data[i] > double.Epsilon) m_hasCurrent = true;

                    if (m_smoothed.Data[i] > double.Epsilon) m_hasSpot = true;

                    // The non-short-circuit | evaluates both sides; once the flag is set the value
                    // is clamped to 0..100. Example: index values 0, 0, 42, 0, 150 give NaN, NaN,
                    // 42, 0, 100.
                    _ic.Current = m_index.Data[i] > double.Epsilon | m_hasCurrent
                        ? System.Math.Min(System.Math.Max(m_index.Data[i], 0d), 100d)
                        : double.NaN
                        ;

                    // Same rule for Spot, using the smoothed series and its own flag.
                    _ic.Spot = m_smoothed.Data[i] > double.Epsilon | m_hasSpot
                        ? System.Math.Min(System.Math.Max(m_smoothed.Data[i], 0d), 100d)
                        : double.NaN
                        ;

                    // Read from the owner on every iteration, so each point carries the owner's
                    // value at build time.
                    _ic.Reference = Owner.chartModel.VolatilityReference;

                    Entries.Add(_ic);
                }
            }

            /// <summary>
            /// True only when the series exists, has data, and the length reported by GetDataLength
            /// equals Index exactly; longer and shorter both fail.
            /// </summary>
            private bool HasAllPoints(TaSdkField field)
            {
                return field != null
                    && field.Data != null
                    && VolatilityViewSettings.GetDataLength<TaSdkField>(field, 'ï', 238) == Index;
            }

            /// <summary>
            /// The Task argument is not read; the method returns early when the owner is disposed
            /// or when IsControlReady reports true, and then publishes nothing and leaves busyFlag
            /// unchanged.
            /// </summary>
            internal void PublishPoints(Task t)
            {
                if (Owner.IsDisposed) return;

                if (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(Owner, 'ϫ', 1007)) return;

                // The list is stored before the message is sent.
                Owner.pendingPoints.Value = Entries;

                UiPropertyHelpers.SendWindowMessage(Owner.HWND
                    , 1027u
                    , IntPtr.Zero
                    , IntPtr.Zero
                    , 651
                    , 'ˀ');

                // busyFlag is cleared only on this path, after the message call returns.
                Owner.busyFlag.Value = false;
            }
        }

        /// <summary>
        /// Holds references to the chart's controls, series, markers, timer and labels; the empty
        /// constructor leaves every field at its default, so whoever creates it must assign them.
        /// </summary>
        internal sealed class ChartControls
        {
            /// <summary>
            /// Thread-safe holder for a tuple of six doubles.
            /// </summary>
            internal ThreadSafeObject<Tuple<double, double, double, double, double, double>> ValueCache;
            internal Control HostControl;
            internal SymbolSelection SymbolPicker;
            internal BarSerie BarData;
            internal bool IsRunning;
            internal CrossHairHelper CrossHair;
            internal System.Timers.Timer RefreshTimer;
            internal Series PrimarySeries;
            internal Series SecondarySeries;
            internal LastValueMarker PrimaryMarker;
            internal LastValueMarker SecondaryMarker;
            internal Color LineColor;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;
            internal Panel ChartPanel;
            internal Label MinLabel;
            internal Label MaxLabel;
            internal Label AverageLabel;
            internal Label CurrentLabel;
            internal Label StatusLabel;
            internal PanelEx LegendPanel;
            internal Panel ToolbarPanel;

            internal ChartControls()
            {
            }
        }

        /// <summary>
        /// Holds the layout's labels, table panels, style manager and button; IsInitialized starts
        /// false and every reference starts null until assigned.
        /// </summary>
        internal sealed class LayoutControls
        {
            internal bool IsInitialized;
            internal IContainer Components;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label DateLabel;
            internal Label VolumeLabel;
            internal Label HighLabel;
            internal beeTableLayoutPanel MainLayout;
            internal Label LowLabel;
            internal Label OpenLabel;
            internal Label CloseLabel;
            internal Label ChangeLabel;
            internal Label PercentLabel;
            internal Label RangeLabel;
            internal Label SpreadLabel;
            internal Label SkewLabel;
            internal Label RankLabel;
            internal Label BiasLabel;
            internal Label NoteLabel;
            internal Label FooterLabel;
            internal beeTableLayoutPanel ButtonLayout;
            internal Label HintLabel;
            internal StyleManagerAmbient StyleManager;
            internal beeTableLayoutPanel FooterLayout;
            internal ButtonX ApplyButton;

            internal LayoutControls()
            {
            }
        }
    }
}
