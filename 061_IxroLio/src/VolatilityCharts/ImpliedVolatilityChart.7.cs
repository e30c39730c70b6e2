/*
 * Declares the fields behind this part of the ImpliedVolatilityChart control. Two readonly holders
 * of calneVo's ThreadSafeObject type keep a pending chart snapshot and a pending list of
 * volatility points. Nullable fields hold the chart series, the title and the last-value marker,
 * beside layout flags, labels and a chart-model reference. A Win32 GetFocus import is also
 * declared.
 */
using IxroLio.Volatility.Controls;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Properties;
using IxroLio.Volatility.Resources;
using galdaLio;
using calneVo;
using beeHistoricalData;
using zalneBex;
using elbeRen;
using beeTheoreticals;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts;

/// <summary>
/// Chart that shows the analisys of the historical implied volatility compared to the
/// implied volatility and the historical one.
/// </summary>
internal sealed partial class ImpliedVolatilityChart : IxroLio.UI.AbstractPartControl
{
    /// <summary>
    /// Readonly, so this field keeps the same wrapper object after construction; any update goes
    /// through the wrapper rather than by reassigning the field.
    /// </summary>
    private readonly calneVo.ThreadSafeObject<ChartSnapshot> pendingState;

    /// <summary>
    /// Readonly like the snapshot holder; the list sits inside the wrapper rather than in a bare
    /// field.
    /// </summary>
    private readonly calneVo.ThreadSafeObject<System.Collections.Generic.List<VolatilityPoint>> pendingPoints;

    /// <summary>
    /// Every series field starts as null, so code that reads one before it is assigned gets null.
    /// </summary>
    private System.Windows.Forms.DataVisualization.Charting.Series highSeries = null;

    private System.Windows.Forms.DataVisualization.Charting.Series historicalSeries = null;

    private System.Windows.Forms.DataVisualization.Charting.Series averageSeries = null;

    private System.Windows.Forms.DataVisualization.Charting.Series bidSeries = null;

    private System.Windows.Forms.DataVisualization.Charting.Series askSeries = null;

    private System.Windows.Forms.DataVisualization.Charting.Series auxiliarySeries = null;

    private System.Windows.Forms.DataVisualization.Charting.Series forecastSeries = null;

    private System.Windows.Forms.DataVisualization.Charting.Series expectedSeries = null;

    private System.Windows.Forms.DataVisualization.Charting.Series rangeSeries = null;

    /// <summary>
    /// <para>Chart title.</para>
    /// </summary>
    private System.Windows.Forms.DataVisualization.Charting.Title chartTitle = null;

    private System.Drawing.Color enabledColor;

    /// <summary>
    /// Starts false and stays so until some code sets it.
    /// </summary>
    private bool isLoaded = false;

    /// <summary>
    ///Last value Marker
    /// </summary>
    private beeUI.LastValueMarker lastValueMarker;

    private bool isCompact = false;

    private Label impliedLabel;

    private Label dateLabel;

    private Label hv50Label;

    private Label hv75Label;

    private Label spotLabel;

    private Label hv150Label;

    private Label closeLabel;

    private Label bandLabel;

    private Label impliedLabelA;

    private Label dateLabel2;

    private Label footerLabel2;

    private Label axisLabelX;

    private Label axisLabelY;

    private Label legendLabel;

    private Label deltaLabel;

    private IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.ChartControls chartModel;

    /// <summary>
    /// Returns the handle of the window with keyboard focus in the calling thread's message queue,
    /// or zero when it has none; nint matches the native pointer size.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern nint GetFocus();
}
