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
        /// Only a setter is declared, so a label can be stored into Ⴃ.ႨႷ through this property but
        /// never read back through it.
        /// </summary>
        internal virtual MyNRichTextLabel ChartPanel
        {
            // MethodImplOptions.Synchronized on an instance member locks on this form object for
            // the whole setter. Assignments through any of these setters therefore run one at a
            // time. The getters take no lock, so a read is not ordered against a concurrent write
            // from another thread.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႨႷ = value; }
        }

        /// <summary>
        /// These properties are virtual, and MethodImpl attributes are not inherited. An override
        /// of a setter runs without the lock unless it applies Synchronized again itself.
        /// </summary>
        internal virtual MyNRichTextLabel ChartView
        {
            // This value is stored on Ⴃ, not on this form, so assigning it here changes what every
            // other holder of Ⴃ sees. If Ⴃ is null at that moment, both get and set throw
            // NullReferenceException. The same applies to every other accessor here that goes
            // through Ⴃ.
            get { return Ⴃ.ႨႼ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႨႼ = value; }
        }

        internal virtual MyNRichTextLabel PrimaryChart
        {
            // Unlike ChartView, this label lives in a field of this form, so each report instance
            // keeps its own copy independent of Ⴃ.
            get { return ႨႷႣ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႷႣ = value; }
        }

        internal virtual MyNRichTextLabel SecondaryChart
        {
            get { return ႨႷႥ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႷႥ = value; }
        }

        internal virtual MyNRichTextLabel TrendLabel
        {
            get { return Ⴃ.ႠႰ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႰ = value; }
        }

        internal virtual MyNRichTextLabel ValueLabel
        {
            get { return ႨႨႷ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨႷ = value; }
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
            get { return ႨႨႤ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨႤ = value; }
        }

        internal virtual MyNRichTextLabel GridLabel
        {
            get { return ႨႨႭ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨႭ = value; }
        }

        internal virtual MyNRichTextLabel AxisLabel
        {
            get { return ႨႨႰ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨႰ = value; }
        }

        internal virtual MyNRichTextLabel OffsetLabel
        {
            get { return ႨႨႳ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨႳ = value; }
        }

        internal virtual MyNRichTextLabel ScaleLabel
        {
            get { return ႨႨႣ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨႣ = value; }
        }

        internal virtual MyNRichTextLabel ShiftLabel
        {
            get { return ႨႨႥ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨႥ = value; }
        }

        internal virtual MyNRichTextLabel MarkerLabel
        {
            get { return ႨႨႼ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႨႼ = value; }
        }

        internal virtual MyNRichTextLabel BadgeLabel
        {
            get { return Ⴃ.ႠႨ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႨ = value; }
        }

        internal virtual MyNRichTextLabel HintLabel
        {
            get { return ႨႠႨ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႠႨ = value; }
        }

        internal virtual MyNRichTextLabel FooterLabel
        {
            get { return ႨႠႠ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႠႠ = value; }
        }

        internal virtual MyNRichTextLabel CaptionLabel
        {
            get { return ႨႠႤ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႠႤ = value; }
        }

        internal virtual MyNRichTextLabel SubtitleLabel
        {
            get { return ႨႠႭ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႠႭ = value; }
        }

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
            get { return ႨႠႣ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႠႣ = value; }
        }

        internal virtual MyNRichTextLabel CommentLabel
        {
            get { return ႨႠႥ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႠႥ = value; }
        }

        internal virtual MyNRichTextLabel RemarkLabel
        {
            get { return ႨႠႼ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႠႼ = value; }
        }

        internal virtual MyNRichTextLabel StatusLabel
        {
            get { return Ⴃ.ႠႤ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႤ = value; }
        }

        internal virtual MyNRichTextLabel ToolTipLabel
        {
            get { return ႨႤႨ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႤႨ = value; }
        }

        /// <summary>
        /// The setter only swaps the stored reference. Nothing here moves bindings already attached
        /// to the previous BindingSource onto the new one.
        /// </summary>
        internal virtual BindingSource DataBindingSource
        {
            get { return ႨႤႠ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႤႠ = value; }
        }

        internal virtual MyNRichTextLabel ExtraLabel
        {
            get { return ႨႤႤ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႤႤ = value; }
        }

        internal virtual MyNRichTextLabel TotalLabel
        {
            get { return ႨႤႭ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႤႭ = value; }
        }

        internal virtual MyNRichTextLabel ProfitLabel
        {
            get { return Ⴃ.ႠႥ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႥ = value; }
        }

        internal virtual MyNRichTextLabel LossLabel
        {
            get { return ႨႤႳ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႤႳ = value; }
        }

        internal virtual MyNRichTextLabel WinLabel
        {
            get { return Ⴃ.ႠႷ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႷ = value; }
        }

        internal virtual MyNRichTextLabel DrawdownLabel
        {
            get { return ႨႤႥ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႤႥ = value; }
        }

        internal virtual MyNRichTextLabel RatioLabel
        {
            get { return ႨႤႼ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႤႼ = value; }
        }

        internal virtual MyNRichTextLabel CountLabel
        {
            get { return ႨႭႷ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႷ = value; }
        }

        internal virtual MyNRichTextLabel AverageLabel
        {
            get { return ႨႭႨ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႨ = value; }
        }

        internal virtual MyNRichTextLabel MedianLabel
        {
            get { return ႨႭႠ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႠ = value; }
        }

        internal virtual MyNRichTextLabel HighLabel
        {
            get { return ႨႭႤ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႤ = value; }
        }

        internal virtual MyNRichTextLabel LowLabel
        {
            get { return ႨႭႭ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႭ = value; }
        }

        internal virtual MyNRichTextLabel VolumeLabel
        {
            get { return ႨႭႰ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႰ = value; }
        }

        internal virtual MyNRichTextLabel ReturnLabel
        {
            get { return ႨႭႳ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႳ = value; }
        }

        internal virtual MyNRichTextLabel RiskLabel
        {
            get { return Ⴃ.ႠႼ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႠႼ = value; }
        }

        internal virtual MyNRichTextLabel SharpeLabel
        {
            get { return ႨႭႥ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႥ = value; }
        }

        internal virtual MyNRichTextLabel SortinoLabel
        {
            get { return ႨႭႼ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႭႼ = value; }
        }

        internal virtual MyNRichTextLabel CalmarLabel
        {
            get { return ႨႰႷ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႰႷ = value; }
        }

        internal virtual MyNRichTextLabel NotesLabel
        {
            get { return Ⴃ.ႭႰ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႭႰ = value; }
        }

        internal virtual SuperTabControl TabControl
        {
            get { return ႨႰႠ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႰႠ = value; }
        }

        /// <summary>
        /// TabPanel is stored on Ⴃ while TabControl, ContentPanel and SummaryTab are fields of this
        /// form. Replacing one side does not update the other.
        /// </summary>
        internal virtual SuperTabControlPanel TabPanel
        {
            get { return Ⴃ.ႭႳ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { Ⴃ.ႭႳ = value; }
        }

        internal virtual PanelEx HeaderPanel
        {
            get { return ႨႰႭ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႰႭ = value; }
        }

        internal virtual SuperTabItem SummaryTab
        {
            get { return ႨႰႰ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႰႰ = value; }
        }

        internal virtual SuperTabControlPanel ContentPanel
        {
            get { return ႨႰႳ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႰႳ = value; }
        }

        internal virtual PanelEx FooterPanel
        {
            get { return ႨႰႣ; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { ႨႰႣ = value; }
        }

        internal virtual SuperTabItem DetailTab
        {
            // Only a getter is declared, so DetailTab cannot be replaced through this property,
            // unlike SummaryTab. No Synchronized lock is taken on this read.
            get { return ႨႰႥ; }
        }
    }
}
