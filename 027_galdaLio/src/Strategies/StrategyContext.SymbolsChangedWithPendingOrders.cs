/*
 * Holds a strategy context and an underlying as settable properties, and nests a sealed style
 * record of plain fields: colors, visibility flags, a width, an item limit, a periodicity and
 * bookkeeping values. Nothing here runs any logic or checks any value.
 */
using System;
using System.Drawing;

namespace galdaLio.Strategies;

public partial class SymbolsChangedWithPendingOrdersEventArgs
{
    /// <summary>
    /// Both properties are auto-implemented with no validation, so each stays null until a caller
    /// assigns it.
    /// </summary>
    public StrategyContext Strategy { get; set; }
    /// <summary>
    /// Underlyings.Underlying is written with its namespace, so it resolves from inside
    /// galdaLio.Strategies.
    /// </summary>
    public Underlyings.Underlying Underlying { get; set; }

    internal sealed partial class ChartStyle
    {
        /// <summary>
        /// These fields have no initializers, so every flag starts false, numbers start at zero and
        /// each Color starts as Color.Empty.
        /// </summary>
        internal bool IsVisible;
        internal double Width;
        internal Color AxisColor;
        internal Color GridColor;
        internal Color TitleColor;
        internal Color BackColor;
        internal Color BorderColor;
        internal Color LineColor;
        internal Color FillColor;
        internal Color TextColor;
        internal bool ShowLegend;
        internal bool ShowGrid;
        internal bool ShowTitle;
        internal bool ShowAxis;
        internal bool ShowMarkers;
        internal bool ShowLabels;
        internal bool ShowTooltips;
        internal bool ShowBorder;
        internal Color LegendColor;
        internal Color MarkerColor;
        internal Color HighlightColor;
        internal Color SelectionColor;
        internal Color HoverColor;
        /// <summary>
        /// No code ties this to IsDirty or to the other fields, so assigning a color changes
        /// neither; LastUpdated starts at DateTime.MinValue.
        /// </summary>
        internal DateTime LastUpdated;
        internal bool IsDirty;
        internal Color ErrorColor;
        internal bool IsReadOnly;
        internal Color WarningColor;
        /// <summary>
        /// No bound is enforced, so MaxItems may be zero or negative.
        /// </summary>
        internal int MaxItems;
        internal bool IsEnabled;
        internal Color GradientStartColor;
        internal Color GradientEndColor;
        internal Color ShadowColor;
        internal Color OutlineColor;
        internal Color HighlightTextColor;
        internal Color DisabledColor;
        internal Color TickColor;
        internal Color LabelColor;
        internal Color PointColor;
        internal Color SeriesColor;
        internal Color AxisLabelColor;
        internal Color LegendTextColor;
        internal Color TooltipColor;
        internal Color TooltipTextColor;
        internal bool IsAnimated;
        internal DataFeed.PeriodicityPair Periodicity;
        internal bool IsCompact;
        internal Color ZeroLineColor;
    }
}
