// ColorPickerForm.ChartState: the cone chart's holder (ctlVolatilityCone.chartHost), which no file of the part holds;
// written from the members ctlVolatilityCone's pieces read and write.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DataFeed;

namespace VolatilityCharts
{
    internal partial class ColorPickerForm
    {
        internal sealed class ChartState
        {
            public Chart Chart;
            public Series PrimarySeries;
            public Series SecondarySeries;
            public Series TertiarySeries;
            public Dictionary<Series, double> SeriesValues;
            public List<DateTime> DateStamps;
            /// <summary>The expiries the cone marks (INT_FullRedraw sets them, the worker reads them).</summary>
            public List<DateTime> Expiries;
            /// <summary>Days to the last expiry + 1: the cone's windows run from 2 below it.</summary>
            public int MaxWindow;
            /// <summary>The daily bars requested; a shorter history is padded with simulated prices up to it.</summary>
            public int SimulationDays;
            public BarSerie BarSeries;
            public Guid Identifier;
            public int Index;
            public bool IsLoaded;
            public ThreadSafeBool IsRunning;
            public ThreadSafeBool IsReady = new ThreadSafeBool(false);
            public Label StatusLabel;
            public Label TitleLabel;
        }
    }
}
