/*
 * A chart control's state: the series, strip lines, markers, labels and slider it draws with, plus
 * three properties that drive redraws. Active shows or hides the layout panel and, when switched
 * on, resets the chart state. Reference replaces the volatility reference held by chartModel.
 * Compact swaps the heights of layout rows 1 and 2. Reference and Compact both set
 * FullRedrawRequired and refresh the labels only when their value actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using calneVo;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
    {
        /// <summary>
        /// These wrappers are readonly, so each instance is assigned once and only its contents can
        /// change afterwards.
        /// </summary>
        readonly ThreadSafeObject<ChartSnapshot> pendingState;
        readonly ThreadSafeObject<List<VolatilityPoint>> pendingPoints;
        List<VolatilityPoint> rows;

        Series highSeries;
        Series historicalSeries;
        Series averageSeries;
        Series bidSeries;
        Series askSeries;
        Series auxiliarySeries;
        Series forecastSeries;
        Series expectedSeries;
        Series impliedSeries;
        Series rangeSeries;
        StripLine markerStripLine;
        StripLine lowerStripLine;
        Title chartTitle;
        Color enabledColor;

        int selectedIndex;
        bool isLoaded;
        ManualResetEvent loadedEvent;

        readonly ThreadSafeBool busyFlag;
        bool isDirty;

        LastValueMarker lastPriceMarker;
        LastValueMarker lastImpliedMarker;
        LastValueMarker lastBandMarker;
        LastValueMarker lastValueMarker;
        LastValueMarker lastStrikeMarker;
        LastValueMarker lastTargetMarker;
        LastValueMarker lastMeanMarker;
        LastValueMarker lastValueMarkerEight;
        bool isCompact;

        NHRangeSlider rangeSlider;
        Chart chart;
        beeTableLayoutPanel layoutPanel;
        Label titleLabel;
        Label impliedLabel;
        Label dateLabel;
        Label hv50Label;
        Label footerLabel;
        Label hv75Label;
        Label spotLabel;
        Label hv150Label;
        Label closeLabel;
        Label bandLabel;
        Label impliedLabelA;
        Label historicalLabel;
        Label dateLabel2;
        Label footerLabel2;
        Label axisLabelX;
        Label axisLabelY;
        Label legendLabel;
        Label deltaLabel;
        ctlImpliedCompare.ChartControls chartModel;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread, or zero if none does.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetFocus();

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get
            {
                return isLoaded;
            }
            // The panel's visibility is changed before the flag is stored. ResetChartState runs on
            // every assignment of true, even when the control is already active, and never on
            // false.
            set
            {
                layoutPanel.Visible = value;
                isLoaded = value;
                if (value)
                {
                    ResetChartState();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StockVolatilityReference Reference
        {
            get
            {
                return chartModel.VolatilityReference;
            }
            set
            {
                // Assigning the reference already held does nothing, so no redraw flag is set and
                // no label refresh happens.
                if (value != chartModel.VolatilityReference)
                {
                    chartModel.VolatilityReference = value;
                    FullRedrawRequired = true;
                    UpdateChartLabels();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Compact
        {
            get
            {
                return isCompact;
            }
            set
            {
                // Row heights are reapplied on every assignment, even an unchanged one. For true,
                // row 1 gets 22 and row 2 collapses to 0; for false the two are swapped.
                if (value)
                {
                    layoutPanel.RowStyles[1].Height = 22f;
                    layoutPanel.RowStyles[2].Height = 0f;
                }
                else
                {
                    layoutPanel.RowStyles[1].Height = 0f;
                    layoutPanel.RowStyles[2].Height = 22f;
                }
                // Only a real change of mode sets FullRedrawRequired and refreshes the labels.
                if (value != isCompact)
                {
                    isCompact = value;
                    FullRedrawRequired = true;
                    UpdateChartLabels();
                }
            }
        }
    }
}
