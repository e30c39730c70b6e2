/*
 * Lets the user view and change four colors held by a PayoffChartTemplate, each bound to one color
 * picker button. DisplaySettings copies the template's colors into the pickers, the user edits
 * them, and ApplySettings copies the pickers' selected colors back into the same four template
 * properties. The two methods pair the properties identically, so calling DisplaySettings and then
 * ApplySettings with no user change writes back the colors that were read. The nested ChartState
 * struct groups chart, timer, signal and label references into one value.
 */
using System;
using System.Windows.Forms;
using beeUI;
using galdaLio;
using galdaLio.Strategies;
using System.Collections.Concurrent;
using galdaLio.Portfolio;
using IxroLio.Tools;
using DataFeed;
using System.Threading;


namespace ColorSettingsPanels
{
	internal sealed partial class ColorSettingsPanel : UserControl, IPortfolioViewSettings
	{
        public ColorSettingsPanel()
        {
            // The label and picker fields are created here, so this must run before
            // DisplaySettings or ApplySettings touch the buttons.
            InitializeComponent();
        }

        /// <summary>
        /// Reports success as a bool: false means nothing was written, true means all four template
        /// colors were overwritten.
        /// </summary>
        public bool ApplySettings(StrategyContext item, PayoffChartTemplate template, PortfolioViewHistoryDataSettings settings)
        {
            // A null item or template rejects the call before any property is assigned, so the
            // template is never left half-updated by this method.
            if (item == null || template == null)
            {
                return false;
            }

            if (template != null)
            {
                // Each template color takes the picker's current SelectedColor, whether or not the
                // user changed it since DisplaySettings ran.
                template.Perc_OI_SamePriceCallColor = btnPerc_OI_SamePriceCall.SelectedColor;
                template.Perc_OI_SamePricePutColor = btnPerc_OI_SamePricePut.SelectedColor;
                template.Crossed_DPD_OI_CallColor = btnCrossed_DPD_OI_Call.SelectedColor;;
                template.Crossed_DPD_OI_PutColor = btnCrossed_DPD_OI_Put.SelectedColor;;
            }

            return true;
        }

        /// <summary>
        /// Fills the pickers from the template so the user starts from the template's current
        /// colors.
        /// </summary>
        public void DisplaySettings(StrategyContext item, PayoffChartTemplate template, PortfolioViewHistoryDataSettings settings)
        {
            // With a null item or template the pickers keep whatever colors they already showed.
            if (item == null || template == null)
                return;

            btnPerc_OI_SamePriceCall.SelectedColor = template.Perc_OI_SamePriceCallColor;
            btnPerc_OI_SamePricePut.SelectedColor = template.Perc_OI_SamePricePutColor;

            // Same direction as the two lines above: template value into picker, the reverse of
            // the assignments in ApplySettings.
            btnCrossed_DPD_OI_Call.SelectedColor = template.Crossed_DPD_OI_CallColor;
            btnCrossed_DPD_OI_Put.SelectedColor = template.Crossed_DPD_OI_PutColor;

        }


        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose; components starts as
            // null, so the check avoids dereferencing it when nothing was added.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the control itself and its child controls after the owned
            // components are released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields as it likes, so this struct has no fixed
        /// memory layout for interop. Being a struct, assigning a ChartState copies every field,
        /// but the reference-typed fields in both copies still refer to the same chart, timer and
        /// label objects.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ChartState
        {
            internal object Tag;
            internal double Scale;
            internal System.Windows.Forms.Control Host;
            internal bool IsActive;
            internal int Index;
            internal double Minimum;
            internal double Maximum;
            internal double Step;
            internal beeUI.CrossHairHelper CrossHair;
            internal bool IsLocked;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine RangeStrip;
            internal int Position;
            internal System.Windows.Forms.DataVisualization.Charting.Series SeriesPrimary;
            internal System.Windows.Forms.DataVisualization.Charting.Series SeriesSecondary;
            internal System.Windows.Forms.DataVisualization.Charting.Series SeriesTertiary;
            internal System.Windows.Forms.DataVisualization.Charting.Series SeriesExtra;
            internal System.Windows.Forms.DataVisualization.Charting.Series SeriesOverlay;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine StripUpper;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine StripLower;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine StripMiddle;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine StripMarkerA;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine StripMarkerB;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine StripMarkerC;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine[] StripArray;
            internal System.Windows.Forms.DataVisualization.Charting.StripLine[] StripBuffer;
            internal beeUI.HorizontalValueMarker ValueMarker;
            internal System.Threading.Timer RefreshTimer;
            internal System.Threading.Timer PollTimer;
            internal System.Threading.AutoResetEvent ReadySignal;
            internal System.Threading.AutoResetEvent StopSignal;
            internal System.Threading.AutoResetEvent DataSignal;
            internal calneVo.ThreadSafeBool IsRunning;
            internal calneVo.ThreadSafeBool IsCancelled;
            internal IxroLio.Tools.TriggerLevelsCalculator LevelsCalculator;
            internal double TriggerLevel;
            internal bool HasTriggered;
            internal System.EventHandler<System.EventArgs> CompletedHandler;
            internal System.Windows.Forms.SaveFileDialog ExportDialog;
            internal System.Windows.Forms.Panel ChartPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label CaptionLabel;
            internal System.Windows.Forms.Label FooterLabel;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
        }
    }
}
