/*
 * Exposes the report's labels, chart-area labels, a binding source, and its tab and panel controls
 * as internal virtual properties. Each property is a thin accessor over a single storage slot.
 * Fourteen of the fifty-four keep their value in a member of Ⴃ, and the rest use an
 * underscore-prefixed field, so check each accessor body to see where a value actually lives.
 * Every setter present is marked Synchronized and takes the instance lock while assigning, whereas
 * getters read without locking. Because the properties are virtual, a derived class in the same
 * assembly can override an accessor to add work when a control is swapped.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;
using beeScripts;

namespace beeAnalyzer
 
{
    public partial class BackTestReport_Aggregate_Summary: BackTestReportBase_Aggregate
    {    
        /// <summary>
        /// Write-only: assigning stores the label in Ⴃ.ႨႷ, and with no getter the stored reference
        /// cannot be read back through ChartPanel itself.
        /// </summary>
        internal virtual MyNRichTextLabel ChartPanel
        {
            // Synchronized on an instance accessor locks on this object for the assignment, so no
            // two setters of this form run at once on one report, though an unlocked getter can
            // still run alongside them.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႨႷ = value; }
        }

        /// <summary>
        /// Reads and writes go to Ⴃ.ႨႼ rather than to a field of this class, so replacing the
        /// control here changes what any other code reading Ⴃ.ႨႼ sees.
        /// </summary>
        internal virtual MyNRichTextLabel ChartView
        {
            // The getter takes no lock, so a read racing with a set returns either the old or the
            // new reference, because reference reads and writes are atomic in .NET.
            get { return Ⴃ.ႨႼ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႨႼ = value; }
        }

        /// <summary>
        /// Backed by _PrimaryChart and holding only a reference, it accepts null without a check,
        /// so after setting null the getter returns null until a new label is assigned.
        /// </summary>
        internal virtual MyNRichTextLabel PrimaryChart
        {
            get { return _PrimaryChart; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _PrimaryChart = value; }
        }

        /// <summary>
        /// SecondaryChart has its own field, _SecondaryChart, so the two chart labels can be
        /// replaced independently of each other.
        /// </summary>
        internal virtual MyNRichTextLabel SecondaryChart
        {
            get { return _SecondaryChart; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SecondaryChart = value; }
        }

        /// <summary>
        /// TrendLabel, LeftLabel, RightLabel, BadgeLabel, HeadingLabel, DetailLabel, StatusLabel,
        /// ProfitLabel, WinLabel, RiskLabel and NotesLabel all read and write members of Ⴃ rather
        /// than fields declared beside this property.
        /// </summary>
        internal virtual MyNRichTextLabel TrendLabel
        {
            get { return Ⴃ.ႠႰ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႰ = value; }
        }

        internal virtual MyNRichTextLabel ValueLabel
        {
            get { return _ValueLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ValueLabel = value; }
        }

        internal virtual MyNRichTextLabel LeftLabel
        {
            get { return Ⴃ.ႠႳ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႳ = value; }
        }

        internal virtual MyNRichTextLabel RightLabel
        {
            get { return Ⴃ.ႠႣ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႣ = value; }
        }

        internal virtual MyNRichTextLabel ZoneLabel
        {
            get { return _ZoneLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ZoneLabel = value; }
        }

        internal virtual MyNRichTextLabel GridLabel
        {
            get { return _GridLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _GridLabel = value; }
        }

        internal virtual MyNRichTextLabel AxisLabel
        {
            get { return _AxisLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _AxisLabel = value; }
        }

        internal virtual MyNRichTextLabel OffsetLabel
        {
            get { return _OffsetLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _OffsetLabel = value; }
        }

        internal virtual MyNRichTextLabel ScaleLabel
        {
            get { return _ScaleLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ScaleLabel = value; }
        }

        internal virtual MyNRichTextLabel ShiftLabel
        {
            get { return _ShiftLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ShiftLabel = value; }
        }

        internal virtual MyNRichTextLabel MarkerLabel
        {
            get { return _MarkerLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _MarkerLabel = value; }
        }

        internal virtual MyNRichTextLabel BadgeLabel
        {
            get { return Ⴃ.ႠႨ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႨ = value; }
        }

        internal virtual MyNRichTextLabel HintLabel
        {
            get { return _HintLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _HintLabel = value; }
        }

        internal virtual MyNRichTextLabel FooterLabel
        {
            get { return _FooterLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _FooterLabel = value; }
        }

        internal virtual MyNRichTextLabel CaptionLabel
        {
            get { return _CaptionLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _CaptionLabel = value; }
        }

        internal virtual MyNRichTextLabel SubtitleLabel
        {
            get { return _SubtitleLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SubtitleLabel = value; }
        }

        /// <summary>
        /// Related names can use different storage: HeadingLabel goes to Ⴃ.ႠႠ while SubtitleLabel
        /// goes to _SubtitleLabel, so assigning one never affects the other.
        /// </summary>
        internal virtual MyNRichTextLabel HeadingLabel
        {
            get { return Ⴃ.ႠႠ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႠ = value; }
        }

        internal virtual MyNRichTextLabel DetailLabel
        {
            get { return Ⴃ.ႠႭ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႭ = value; }
        }

        internal virtual MyNRichTextLabel SummaryLabel
        {
            get { return _SummaryLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SummaryLabel = value; }
        }

        internal virtual MyNRichTextLabel CommentLabel
        {
            get { return _CommentLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _CommentLabel = value; }
        }

        internal virtual MyNRichTextLabel RemarkLabel
        {
            get { return _RemarkLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _RemarkLabel = value; }
        }

        internal virtual MyNRichTextLabel StatusLabel
        {
            get { return Ⴃ.ႠႤ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႤ = value; }
        }

        internal virtual MyNRichTextLabel ToolTipLabel
        {
            get { return _ToolTipLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ToolTipLabel = value; }
        }

        /// <summary>
        /// This is the only BindingSource among these properties, and its setter only swaps the
        /// reference held in _DataBindingSource without rebinding any control to the new source.
        /// </summary>
        internal virtual BindingSource DataBindingSource
        {
            get { return _DataBindingSource; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _DataBindingSource = value; }
        }

        internal virtual MyNRichTextLabel ExtraLabel
        {
            get { return _ExtraLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ExtraLabel = value; }
        }

        internal virtual MyNRichTextLabel TotalLabel
        {
            get { return _TotalLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TotalLabel = value; }
        }

        /// <summary>
        /// ProfitLabel is stored in Ⴃ.ႠႥ while LossLabel uses _LossLabel, so a pair that reads as
        /// symmetric is held in two different places.
        /// </summary>
        internal virtual MyNRichTextLabel ProfitLabel
        {
            get { return Ⴃ.ႠႥ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႥ = value; }
        }

        internal virtual MyNRichTextLabel LossLabel
        {
            get { return _LossLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _LossLabel = value; }
        }

        internal virtual MyNRichTextLabel WinLabel
        {
            get { return Ⴃ.ႠႷ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႷ = value; }
        }

        internal virtual MyNRichTextLabel DrawdownLabel
        {
            get { return _DrawdownLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _DrawdownLabel = value; }
        }

        internal virtual MyNRichTextLabel RatioLabel
        {
            get { return _RatioLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _RatioLabel = value; }
        }

        internal virtual MyNRichTextLabel CountLabel
        {
            get { return _CountLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _CountLabel = value; }
        }

        internal virtual MyNRichTextLabel AverageLabel
        {
            get { return _AverageLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _AverageLabel = value; }
        }

        internal virtual MyNRichTextLabel MedianLabel
        {
            get { return _MedianLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _MedianLabel = value; }
        }

        internal virtual MyNRichTextLabel HighLabel
        {
            get { return _HighLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _HighLabel = value; }
        }

        internal virtual MyNRichTextLabel LowLabel
        {
            get { return _LowLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _LowLabel = value; }
        }

        internal virtual MyNRichTextLabel VolumeLabel
        {
            get { return _VolumeLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _VolumeLabel = value; }
        }

        internal virtual MyNRichTextLabel ReturnLabel
        {
            get { return _ReturnLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ReturnLabel = value; }
        }

        internal virtual MyNRichTextLabel RiskLabel
        {
            get { return Ⴃ.ႠႼ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႼ = value; }
        }

        internal virtual MyNRichTextLabel SharpeLabel
        {
            get { return _SharpeLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SharpeLabel = value; }
        }

        internal virtual MyNRichTextLabel SortinoLabel
        {
            get { return _SortinoLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SortinoLabel = value; }
        }

        internal virtual MyNRichTextLabel CalmarLabel
        {
            get { return _CalmarLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _CalmarLabel = value; }
        }

        internal virtual MyNRichTextLabel NotesLabel
        {
            get { return Ⴃ.ႭႰ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႭႰ = value; }
        }

        /// <summary>
        /// Assigning TabControl does not attach TabPanel, SummaryTab or ContentPanel to it, because
        /// each of those is a separate reference set through its own property.
        /// </summary>
        internal virtual SuperTabControl TabControl
        {
            get { return _TabControl; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TabControl = value; }
        }

        /// <summary>
        /// TabPanel is the only non-label control kept in a member of Ⴃ (Ⴃ.ႭႳ); the other panels,
        /// the tabs and the binding source use underscore fields.
        /// </summary>
        internal virtual SuperTabControlPanel TabPanel
        {
            get { return Ⴃ.ႭႳ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႭႳ = value; }
        }

        /// <summary>
        /// HeaderPanel and FooterPanel are both PanelEx references with separate fields,
        /// _HeaderPanel and _FooterPanel, so either one can be replaced alone.
        /// </summary>
        internal virtual PanelEx HeaderPanel
        {
            get { return _HeaderPanel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _HeaderPanel = value; }
        }

        internal virtual SuperTabItem SummaryTab
        {
            get { return _SummaryTab; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _SummaryTab = value; }
        }

        internal virtual SuperTabControlPanel ContentPanel
        {
            get { return _ContentPanel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _ContentPanel = value; }
        }

        internal virtual PanelEx FooterPanel
        {
            get { return _FooterPanel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _FooterPanel = value; }
        }

        /// <summary>
        /// Read-only: it has no setter and therefore no Synchronized lock, so its value changes
        /// only by writing _DetailTab directly.
        /// </summary>
        internal virtual SuperTabItem DetailTab
        {
            get { return _DetailTab; }
        }
    }
}
