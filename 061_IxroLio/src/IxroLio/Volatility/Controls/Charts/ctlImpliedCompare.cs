/*
 * A WinForms user control that charts two symbol selections against each other, with an "Implied
 * IV" legend entry for each. Symbol1 lives in the shared chartState and Symbol2 in this control's
 * own fields. The property setters ignore null or unchanged values, store the new value and, for
 * the symbols, update legend text. While AutoDownload is on, the symbol, bar count and timeframe
 * setters also start a refresh limited to the affected side: Primary, Secondary or Both. Assigning
 * either bar series starts an asynchronous redraw instead. CreateFromIVData fixes bar count and
 * timeframe first and enables downloading before it assigns the symbols.
 */
using calneVo;
using beeUI;
using DataFeed;
using IxroLio.UI;
using IxroLio.UI.Controls;
using IxroLio.Volatility.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System;
using System.Windows.Forms;
using VolatilityCharts;
using Color = System.Drawing.Color;

namespace IxroLio.Volatility.Controls.Charts;

public partial class ctlImpliedCompare : UserControl
{
    private readonly HandleRef windowHandle;

    private readonly ThreadSafeObject<List<ImpliedPoint>> SafeItems;

    private SymbolSelection symbolSelection;

    private int barCount;

    private PeriodicityPair periodicity;

    private BarSerie barSeries;

    private bool hasCrosshair;

    private int hoverX;

    private int hoverIndex;

    private StripLine stripLine;

    private ManualResetEvent closeEvent;

    private Series compareSeries;

    private Series benchmarkSeries;

    private LastValueMarker lastValueMarker;

    private LastValueMarker secondaryMarker;

    private Color accentColor;

    private IContainer components;

    private Chart chart;

    private beeTableLayoutPanel layoutPanel;

    private Label primaryLabel;

    private Label secondaryLabel;

    private Label statusLabel;

    private ImpliedVolatilityChart.ChartControls chartState;

    /// <summary>
    /// Win32 GetFocus returns the handle of the window that has keyboard focus for the calling
    /// thread, or zero if none.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetFocus")]
    private static extern nint GetFocus();

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AutoDownload
    {
        get
        {
            return chartState.IsRunning;
        }
        set
        {
            chartState.IsRunning = value;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SymbolSelection Symbol1
    {
        get
        {
            return chartState.SymbolPicker;
        }
        set
        {
            // Assigning the same instance again is ignored, so it causes no legend change and no
            // reload.
            if (value == null || value == chartState.SymbolPicker)
            {
                return;
            }
            // The assignment is also skipped when the helper check on the current selection passes
            // and CompareSymbols reports 0 for the new value, which treats a distinct but
            // equivalent selection as unchanged.
            if (ImpliedVolatilityChart.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(chartState.SymbolPicker, null, 'Ľ', 371)
                && FrmTriggerLevels.CompareSymbols(chartState.SymbolPicker, value, 'ƺ', 415) == 0)
            {
                return;
            }
            chartState.SymbolPicker = value;
            // Both legend entries are rebuilt from the new selection: the first from the symbol
            // name, the second as "Implied IV @" followed by a thin space and value.Name.
            chartState.PrimarySeries.LegendText = ctlVolatilityCone.GetSymbolName(value, 199, 223);
            chartState.SecondarySeries.LegendText = "Implied IV @\u2009" + value.Name;
            if (chartState.IsRunning)
            {
                // Only the primary side is reloaded; the Symbol2 data already on the chart is
                // kept.
                RunCompareRefresh(ChartMode.Primary);
            }
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SymbolSelection Symbol2
    {
        get
        {
            return symbolSelection;
        }
        set
        {
            if (value == null || value == symbolSelection)
            {
                return;
            }
            if (ImpliedVolatilityChart.AreSymbolSelectionsEqual<SymbolSelection, SymbolSelection>(symbolSelection, null, '\u0005', 75)
                && FrmTriggerLevels.CompareSymbols(symbolSelection, value, 'ζ', 915) == 0)
            {
                return;
            }
            symbolSelection = value;
            compareSeries.LegendText = ctlVolatilityCone.GetSymbolName(value, 526, 534);
            benchmarkSeries.LegendText = "Implied IV @\u2009" + value.Name;
            if (chartState.IsRunning)
            {
                RunCompareRefresh(ChartMode.Secondary);
            }
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int NumBars
    {
        get
        {
            return barCount;
        }
        set
        {
            // Values below 30 are dropped without notice: setting 20 leaves barCount as it was,
            // while 30 is accepted.
            if (value == barCount || value < 30)
            {
                return;
            }
            barCount = value;
            if (chartState.IsRunning)
            {
                // A new bar count affects both symbols, so both sides are reloaded.
                RunCompareRefresh(ChartMode.Both);
            }
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PeriodicityPair TimeFrame
    {
        get
        {
            return periodicity;
        }
        set
        {
            if (value == null)
            {
                return;
            }
            // Timeframes are compared by their length in seconds, so a different PeriodicityPair
            // object with the same duration does not trigger a reload.
            if (periodicity != null
                && SnapshotCache.GetSeconds(periodicity, 'Ȱ', 592) == SnapshotCache.GetSeconds(value, '\u0086', 230))
            {
                return;
            }
            periodicity = value;
            if (chartState.IsRunning)
            {
                RunCompareRefresh(ChartMode.Both);
            }
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BarSerie Serie1
    {
        get
        {
            return barSeries;
        }
        set
        {
            if (value == null)
            {
                return;
            }
            barSeries = value;
            // The series is only stored and redrawn; unlike the symbol setters, no refresh is
            // requested and equal values are not skipped.
            DrawChartAsync();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BarSerie Serie2
    {
        get
        {
            return chartState.BarData;
        }
        set
        {
            if (value == null)
            {
                return;
            }
            chartState.BarData = value;
            DrawChartAsync();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasCrosshair
    {
        get
        {
            return hasCrosshair;
        }
        set
        {
            hasCrosshair = value;
            // Turning the crosshair off clears the tracked mouse position; turning it on only sets
            // the flag.
            if (!value)
            {
                ResetMousePosition();
            }
        }
    }

    /// <summary>
    /// Returns null when data is null. Otherwise it returns a control docked to fill its parent.
    /// </summary>
    public static ctlImpliedCompare CreateFromIVData(IVCompareData data)
    {
        if (data == null)
        {
            return null;
        }
        // AutoDownload is set to false before NumBars and TimeFrame, so those two assignments
        // store values without starting a refresh.
        ctlImpliedCompare obj = new ctlImpliedCompare
        {
            Dock = DockStyle.Fill,
            AutoDownload = false,
            NumBars = data.NumBars,
            TimeFrame = data.TimeFrame
        };
        // Downloading is enabled before the symbols are assigned, so each symbol assignment starts
        // its own side's refresh.
        obj.AutoDownload = true;
        obj.Symbol1 = data.Symbol1;
        obj.Symbol2 = data.Symbol2;
        return obj;
    }
}
