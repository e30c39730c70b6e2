/*
 * Shows three CtlSkewness charts side by side in a three-column table, each docked inside its own
 * titled group panel. Setting Strategy passes the context to all three charts, then reads the
 * trading-class and expiry selections from the main underlying's options chain. The first three
 * non-null selections go to charts 1, 2 and 3 in that order, and any chart left over is cleared.
 * The redraw and autosize overrides and the sample, save, load and reset commands each forward to
 * the charts, and Selection1 to Selection3 expose each chart's current selection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Comparison;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Views;

public partial class CtlSkewnessSimplifiedView : AbstractPartControl
{
    /// <summary>
    /// Three percent-sized columns (33, 34, 33) that hold the group panels for Skewness1, Skewness2
    /// and Skewness3, left to right.
    /// </summary>
    private beeUI.beeTableLayoutPanel tlpMain;

    /// <summary>
    /// Group panel in column 0 that hosts Skewness1; the constructor replaces its colors after
    /// InitializeComponent has set them.
    /// </summary>
    private DevComponents.DotNetBar.Controls.GroupPanel gpAnalysis;

    /// <summary>
    /// INT_AutoSize, INT_FullRedraw and INT_Redraw call the three chart fields without null checks,
    /// while every other member tests them for null first.
    /// </summary>
    internal CtlSkewness Skewness1;

    internal CtlSkewness Skewness2;

    internal CtlSkewness Skewness3;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public OptionChainTradingClassExpirySelection Selection1
    {
        get
        {
            return Skewness1?.Selection;
        }
        // A null value is ignored, so this setter cannot clear a chart; only the Strategy setter
        // clears selections.
        set
        {
            if (Skewness1 != null && value != null)
            {
                Skewness1.Selection = value;
            }
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public OptionChainTradingClassExpirySelection Selection2
    {
        get
        {
            return Skewness2?.Selection;
        }
        set
        {
            if (Skewness2 != null && value != null)
            {
                Skewness2.Selection = value;
            }
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public OptionChainTradingClassExpirySelection Selection3
    {
        get
        {
            return Skewness3?.Selection;
        }
        set
        {
            if (Skewness3 != null && value != null)
            {
                Skewness3.Selection = value;
            }
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override StrategyContext Strategy
    {
        get
        {
            return strategy;
        }
        set
        {
            // Assigning the context already held does nothing: the charts are not reassigned, no
            // chain is read and no full redraw is flagged.
            if (strategy == value)
            {
                return;
            }
            // The field is stored before any early return, so the getter reports the new context
            // even when no selections are found.
            strategy = value;
            if (Skewness1 != null)
            {
                Skewness1.Strategy = value;
            }
            if (Skewness2 != null)
            {
                Skewness2.Strategy = value;
            }
            if (Skewness3 != null)
            {
                Skewness3.Strategy = value;
            }
            object obj;
            // obj ends up null in three cases: no strategy, no main underlying, or no options
            // chain. All three lead to the clearing branch below.
            if (value == null)
            {
                obj = null;
            }
            else
            {
                Underlying underlying = IVCompareDataSerializationSupport.GetMainUnderlying(value, 875, 866);
                if (underlying == null)
                {
                    obj = null;
                }
                else
                {
                    // The null-conditional call gives null when no options chain is returned for
                    // the underlying.
                    obj = ImpliedVolatilityChart2.GetOptionsChain(underlying, '\u0345', 872)?.GetTradingClassesAndExpiries();
                }
            }
            // The cast keeps a null obj as null, which the next check handles.
            List<OptionChainTradingClassExpirySelection> list = (List<OptionChainTradingClassExpirySelection>)obj;
            // With a missing or empty list, every chart loses its selection and the method returns
            // without setting m_fullRedrawRequired.
            if (list == null || list.Count < 1)
            {
                if (Skewness1 != null)
                {
                    Skewness1.Selection = null;
                }
                if (Skewness2 != null)
                {
                    Skewness2.Selection = null;
                }
                if (Skewness3 != null)
                {
                    Skewness3.Selection = null;
                }
                return;
            }
            // index counts non-null selections already assigned, not positions in the list. For
            // [null, A, B], A goes to Skewness1 and B to Skewness2, and index ends at 2.
            int index = 0;
            // Null charts are skipped, so a missing chart field does not stop the others from
            // being assigned.
            Action<CtlSkewness, OptionChainTradingClassExpirySelection> action = delegate(CtlSkewness chart, OptionChainTradingClassExpirySelection sel)
            {
                if (chart != null)
                {
                    chart.Selection = sel;
                }
            };
            // With fewer than three non-null entries, the remaining charts have their selection
            // cleared after the loop.
            foreach (OptionChainTradingClassExpirySelection current in list)
            {
                if (current == null)
                {
                    continue;
                }
                switch (index)
                {
                case 0:
                    action(Skewness1, current);
                    break;
                case 1:
                    action(Skewness2, current);
                    break;
                case 2:
                    action(Skewness3, current);
                    break;
                }
                index++;
                // Stops after the third assignment. With five non-null entries, only the first
                // three are used.
                if (index >= 3)
                {
                    break;
                }
            }
            // Clears every chart past the last assigned one. For [null, A, B], index starts at 2
            // and only Skewness3 is set to null. If all entries are null, all three charts are
            // cleared.
            for (; index < 3; index++)
            {
                action(index == 0 ? Skewness1 : (index == 1 ? Skewness2 : Skewness3), null);
            }
            // Reached whenever the list had at least one entry, even if every entry was null and
            // all charts were cleared.
            m_fullRedrawRequired = true;
        }
    }

    /// <summary>
    /// Holds the outer panel, the group panels for columns 1 and 2, and the Components container
    /// that Dispose releases.
    /// </summary>
    private IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.LayoutComponents layout = new IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.LayoutComponents();

    public CtlSkewnessSimplifiedView()
    {
        // Must run first: it creates the panels colored below. The Transparent canvas colors then
        // override the SystemColors.Control values it sets.
        InitializeComponent();
        gpAnalysis.BackColor = ImpliedVolatilityChart.ColorForCode('-', 114);
        layout.PrimaryGroupPanel.BackColor = ImpliedVolatilityChart.ColorForCode('\u03C9', 918);
        layout.SecondaryGroupPanel.BackColor = ImpliedVolatilityChart.ColorForCode('\u0007', 88);
        gpAnalysis.CanvasColor = Color.Transparent;
        layout.PrimaryGroupPanel.CanvasColor = Color.Transparent;
        layout.SecondaryGroupPanel.CanvasColor = Color.Transparent;
    }

    /// <summary>
    /// Each chart sizes itself in turn.
    /// </summary>
    protected override void INT_AutoSize()
    {
        Skewness1.ImmediateAutoSize();
        Skewness2.ImmediateAutoSize();
        Skewness3.ImmediateAutoSize();
    }

    /// <summary>
    /// Full redraw of all three charts in order, unlike INT_Redraw, which calls FastRedraw on each.
    /// </summary>
    protected override void INT_FullRedraw()
    {
        Skewness1.FullRedraw();
        Skewness2.FullRedraw();
        Skewness3.FullRedraw();
    }

    protected override void INT_Redraw()
    {
        Skewness1.FastRedraw();
        Skewness2.FastRedraw();
        Skewness3.FastRedraw();
    }

    /// <summary>
    /// Each Sample, Save, Load and Reset method forwards to one chart and does nothing when that
    /// chart field is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SampleSkewness1()
    {
        Skewness1?.SampleSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SampleSkewness2()
    {
        Skewness2?.SampleSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SampleSkewness3()
    {
        Skewness3?.SampleSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SaveSkewness1()
    {
        Skewness1?.SaveSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SaveSkewness2()
    {
        Skewness2?.SaveSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SaveSkewness3()
    {
        Skewness3?.SaveSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LoadSkewness1()
    {
        Skewness1?.LoadSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LoadSkewness2()
    {
        Skewness2?.LoadSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LoadSkewness3()
    {
        Skewness3?.LoadSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ResetSkewness1()
    {
        Skewness1?.ResetSkewness();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ResetSkewness2()
    {
        CtlSkewness ctlSkewness = Skewness2;
        if (ctlSkewness != null)
        {
            ctlSkewness.ResetSkewness();
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ResetSkewness3()
    {
        Skewness3?.ResetSkewness();
    }

    protected override void Dispose(bool disposing)
    {
        // Layout components are released only during explicit disposal, before the base class
        // disposes the control itself.
        if (disposing && layout.Components != null)
        {
            layout.Components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the tree: outer panel, table, three group panels, one chart each. Layout stays
    /// suspended while properties are set and is resumed with ResumeLayout(false), so no layout
    /// pass is forced here.
    /// </summary>
    private void InitializeComponent()
    {
        this.layout.MainPanel = new DevComponents.DotNetBar.PanelEx();
        this.tlpMain = new beeUI.beeTableLayoutPanel();
        this.gpAnalysis = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.layout.PrimaryGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.layout.SecondaryGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
        this.Skewness1 = new IxroLio.Volatility.Controls.Charts.CtlSkewness();
        this.Skewness2 = new IxroLio.Volatility.Controls.Charts.CtlSkewness();
        this.Skewness3 = new IxroLio.Volatility.Controls.Charts.CtlSkewness();
        this.layout.MainPanel.SuspendLayout();
        this.tlpMain.SuspendLayout();
        this.gpAnalysis.SuspendLayout();
        this.layout.PrimaryGroupPanel.SuspendLayout();
        this.layout.SecondaryGroupPanel.SuspendLayout();
        base.SuspendLayout();
        this.layout.MainPanel.CanvasColor = System.Drawing.Color.Empty;
        this.layout.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.layout.MainPanel.Controls.Add(this.tlpMain);
        this.layout.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
        this.layout.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layout.MainPanel.Location = new System.Drawing.Point(0, 0);
        this.layout.MainPanel.Name = "ictlHistoricalImpliedT";
        this.layout.MainPanel.Size = new System.Drawing.Size(1072, 568);
        this.layout.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.layout.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.layout.MainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.layout.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.layout.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.layout.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.layout.MainPanel.Style.GradientAngle = 90;
        this.layout.MainPanel.TabIndex = 0;
        this.tlpMain.ColumnCount = 3;
        this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 33f));
        this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 34f));
        this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 33f));
        this.tlpMain.Controls.Add(this.gpAnalysis, 0, 0);
        this.tlpMain.Controls.Add(this.layout.PrimaryGroupPanel, 1, 0);
        this.tlpMain.Controls.Add(this.layout.SecondaryGroupPanel, 2, 0);
        this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tlpMain.Location = new System.Drawing.Point(0, 0);
        this.tlpMain.Name = "ictlHistoricalImpliedComparisonPartT";
        this.tlpMain.Padding = new System.Windows.Forms.Padding(8);
        this.tlpMain.RowCount = 1;
        this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100f));
        this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 20f));
        this.tlpMain.Size = new System.Drawing.Size(1072, 568);
        this.tlpMain.TabIndex = 0;
        this.gpAnalysis.CanvasColor = System.Drawing.SystemColors.Control;
        this.gpAnalysis.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.gpAnalysis.Controls.Add(this.Skewness1);
        this.gpAnalysis.DisabledBackColor = System.Drawing.Color.Empty;
        this.gpAnalysis.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gpAnalysis.Location = new System.Drawing.Point(11, 11);
        this.gpAnalysis.Name = "gpkANALYSIS";
        this.gpAnalysis.Padding = new System.Windows.Forms.Padding(4);
        this.gpAnalysis.Size = new System.Drawing.Size(342, 546);
        this.gpAnalysis.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.gpAnalysis.Style.BackColorGradientAngle = 90;
        this.gpAnalysis.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.gpAnalysis.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpAnalysis.Style.BorderBottomWidth = 1;
        this.gpAnalysis.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.gpAnalysis.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpAnalysis.Style.BorderLeftWidth = 1;
        this.gpAnalysis.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpAnalysis.Style.BorderRightWidth = 1;
        this.gpAnalysis.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.gpAnalysis.Style.BorderTopWidth = 1;
        this.gpAnalysis.Style.CornerDiameter = 4;
        this.gpAnalysis.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.gpAnalysis.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.gpAnalysis.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.gpAnalysis.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        this.gpAnalysis.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.gpAnalysis.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.gpAnalysis.TabIndex = 0;
        this.gpAnalysis.Text = "ANALYSIS";
        this.layout.PrimaryGroupPanel.CanvasColor = System.Drawing.SystemColors.Control;
        this.layout.PrimaryGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.layout.PrimaryGroupPanel.Controls.Add(this.Skewness2);
        this.layout.PrimaryGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
        this.layout.PrimaryGroupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layout.PrimaryGroupPanel.Location = new System.Drawing.Point(359, 11);
        this.layout.PrimaryGroupPanel.Name = "gpkHISTORICAL";
        this.layout.PrimaryGroupPanel.Padding = new System.Windows.Forms.Padding(4);
        this.layout.PrimaryGroupPanel.Size = new System.Drawing.Size(353, 546);
        this.layout.PrimaryGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.layout.PrimaryGroupPanel.Style.BackColorGradientAngle = 90;
        this.layout.PrimaryGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.layout.PrimaryGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.layout.PrimaryGroupPanel.Style.BorderBottomWidth = 1;
        this.layout.PrimaryGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.layout.PrimaryGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.layout.PrimaryGroupPanel.Style.BorderLeftWidth = 1;
        this.layout.PrimaryGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.layout.PrimaryGroupPanel.Style.BorderRightWidth = 1;
        this.layout.PrimaryGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.layout.PrimaryGroupPanel.Style.BorderTopWidth = 1;
        this.layout.PrimaryGroupPanel.Style.CornerDiameter = 4;
        this.layout.PrimaryGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.layout.PrimaryGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.layout.PrimaryGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.layout.PrimaryGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        this.layout.PrimaryGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.layout.PrimaryGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.layout.PrimaryGroupPanel.TabIndex = 1;
        this.layout.PrimaryGroupPanel.Text = "HISTORICAL";
        this.layout.SecondaryGroupPanel.CanvasColor = System.Drawing.SystemColors.Control;
        this.layout.SecondaryGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.layout.SecondaryGroupPanel.Controls.Add(this.Skewness3);
        this.layout.SecondaryGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
        this.layout.SecondaryGroupPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layout.SecondaryGroupPanel.Location = new System.Drawing.Point(718, 11);
        this.layout.SecondaryGroupPanel.Name = "gpkIMPLIED";
        this.layout.SecondaryGroupPanel.Padding = new System.Windows.Forms.Padding(4);
        this.layout.SecondaryGroupPanel.Size = new System.Drawing.Size(343, 546);
        this.layout.SecondaryGroupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.layout.SecondaryGroupPanel.Style.BackColorGradientAngle = 90;
        this.layout.SecondaryGroupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.layout.SecondaryGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.layout.SecondaryGroupPanel.Style.BorderBottomWidth = 1;
        this.layout.SecondaryGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.layout.SecondaryGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.layout.SecondaryGroupPanel.Style.BorderLeftWidth = 1;
        this.layout.SecondaryGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.layout.SecondaryGroupPanel.Style.BorderRightWidth = 1;
        this.layout.SecondaryGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.layout.SecondaryGroupPanel.Style.BorderTopWidth = 1;
        this.layout.SecondaryGroupPanel.Style.CornerDiameter = 4;
        this.layout.SecondaryGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
        this.layout.SecondaryGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
        this.layout.SecondaryGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.layout.SecondaryGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
        this.layout.SecondaryGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.layout.SecondaryGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.layout.SecondaryGroupPanel.TabIndex = 2;
        this.layout.SecondaryGroupPanel.Text = "IMPLIED";
        this.Skewness1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Skewness1.Font = new System.Drawing.Font("Calibri", 9f);
        this.Skewness1.Location = new System.Drawing.Point(4, 4);
        this.Skewness1.Name = "ibrcSkewness";
        this.Skewness1.Size = new System.Drawing.Size(328, 515);
        this.Skewness1.TabIndex = 0;
        this.Skewness2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Skewness2.Font = new System.Drawing.Font("Calibri", 9f);
        this.Skewness2.Location = new System.Drawing.Point(4, 4);
        this.Skewness2.Name = "ibcSkewness";
        this.Skewness2.Size = new System.Drawing.Size(339, 515);
        this.Skewness2.TabIndex = 0;
        this.Skewness3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Skewness3.Font = new System.Drawing.Font("Calibri", 9f);
        this.Skewness3.Location = new System.Drawing.Point(4, 4);
        this.Skewness3.Name = "ibcSkewness3";
        this.Skewness3.Size = new System.Drawing.Size(329, 515);
        this.Skewness3.TabIndex = 0;
        base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.Controls.Add(this.layout.MainPanel);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Calibri", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        base.Name = "ictlStockVolatility";
        base.Size = new System.Drawing.Size(1072, 568);
        this.layout.MainPanel.ResumeLayout(false);
        this.tlpMain.ResumeLayout(false);
        this.gpAnalysis.ResumeLayout(false);
        this.layout.PrimaryGroupPanel.ResumeLayout(false);
        this.layout.SecondaryGroupPanel.ResumeLayout(false);
        base.ResumeLayout(false);
    }

    /// <summary>
    /// Plain holder of chart, strip, label and color references with no behavior; every field
    /// starts at its default until assigned.
    /// </summary>
    internal sealed class ChartControls
    {
        internal System.Windows.Forms.DataVisualization.Charting.Series ImpliedSeries;

        internal System.Windows.Forms.DataVisualization.Charting.Series HistoricalSeries;

        internal System.Windows.Forms.DataVisualization.Charting.StripLine UpperStrip;

        internal System.Windows.Forms.DataVisualization.Charting.StripLine LowerStrip;

        internal System.Drawing.Color UpperColor;

        internal System.Drawing.Color LowerColor;

        internal System.Drawing.Color MarkerColor;

        internal beeUI.HorizontalValueMarker ValueMarker;

        internal double MinValue;

        internal double MaxValue;

        internal DevComponents.DotNetBar.PanelEx HostPanel;

        internal System.Windows.Forms.DataVisualization.Charting.Chart ChartControl;

        internal System.Windows.Forms.Panel ContainerPanel;

        internal beeUI.beeTableLayoutPanel LayoutPanel;

        internal System.Windows.Forms.Label TitleLabel;

        internal System.Windows.Forms.Label SubtitleLabel;

        internal System.Windows.Forms.Label ValueLabel;

        internal System.Windows.Forms.Label MinLabel;

        internal System.Windows.Forms.PictureBox LogoBox;

        internal System.Windows.Forms.Label FooterLabel;

        internal ChartControls()
        {
        }
    }

    /// <summary>
    /// LayoutKind.Auto lets the runtime order the fields, so code must not rely on the struct's
    /// memory layout.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ViewState
    {
        internal RunStatus Status;

        internal bool IsRunning;

        internal System.Drawing.Color ForeColor;

        internal System.Drawing.Color BackColor;

        internal System.Drawing.Color BorderColor;

        /// <summary>
        /// A HandleRef keeps its wrapper object reachable while the handle is passed to unmanaged
        /// code.
        /// </summary>
        internal HandleRef Handle;

        internal string Text;

        /// <summary>
        /// ConcurrentQueue allows enqueue and dequeue from several threads without an outside lock.
        /// </summary>
        internal ConcurrentQueue<ComparisonRunner> PendingEvents;

        internal SymbolSelection Symbol;

        internal beeUI.CrossHairHelper CrossHair;

        internal int Margin;

        internal int Spacing;

        internal int Offset;

        internal System.Windows.Forms.DataVisualization.Charting.StripLine ThresholdStrip;

        internal bool IsDirty;

        internal EventHandler<SymbolSelection> SymbolChanged;

        internal System.Windows.Forms.DataVisualization.Charting.Chart ChartView;

        internal DevComponents.DotNetBar.PanelEx PanelHost;

        internal DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;

        internal DevComponents.DotNetBar.ButtonX ActionButton;

        internal System.Windows.Forms.Label StatusLabel;

        internal DevComponents.DotNetBar.StyleManagerAmbient StyleAmbient;

        internal System.Windows.Forms.PictureBox IconBox;

        internal System.Windows.Forms.PictureBox ImageBox;

        internal System.Windows.Forms.ToolStripMenuItem ContextItem;

        internal System.Windows.Forms.ContextMenuStrip ContextMenu;

        internal System.Windows.Forms.ToolStripMenuItem ExportItem;
    }
}
