/*
 * Hosts two tabbed subviews, a settings page at tab index 0 and a charts page at tab index 1, and
 * routes the hosting application's calls to whichever one owns them. The strategy is pushed into
 * the base control and both subviews together. The chart parameters pass straight through to the
 * charts subview, while change tracking, crosshair, save, cancel and payoff actions go to the
 * settings subview. Switching tabs fully redraws the page that becomes visible and then raises
 * OnPageChanged. The redraw overrides likewise touch only the selected page, while auto-sizing
 * flags both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using DevComponents.DotNetBar;
using beeUI;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Futures;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using calneVo;
using DataFeed;
using DevComponents.Editors;
using galdaLio.Dataset;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.Hedging.Views
{
    public partial class ctlViewHedging : IxroLio.UI.AbstractPartControl
    {
        #region [Properties]
        #region [Strategy]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return base.Strategy;
            }
            set
            {
                // The same context is handed to the base and to each subview so all three refer to
                // it; the getter reads only the base's copy.
                base.Strategy = value;
                settings.Strategy = value;
                charts.Strategy = value;
            }
        }
        #endregion [Strategy]
        #region [CurrentViewMode]
        public enum ViewMode
        {
            Settings,
            Charts,
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewMode CurrentViewMode
        {
            get
            {
                // The index follows the tab order set at initialization, settings first and charts
                // second; any other index also reports Charts.
                switch (tcwMain.SelectedTabIndex)
                {
                    case 0:
                        return ViewMode.Settings;
                    case 1:
                        return ViewMode.Charts;
                    default:
                        return ViewMode.Charts;
                }
            }
        }
        #endregion [CurrentViewMode]
        #region [ContractsLeg]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Security ContractsLeg
        {
            get
            {
                // No copy is kept here, so the value lives only in the charts subview, and reads
                // and writes go straight to it.
                return charts.ContractsLeg;
            }
            set
            {
                charts.ContractsLeg = value;
            }
        }
        #endregion [ContractsLeg]
        #region [ThresholdsOption]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Security ThresholdsOption
        {
            get
            {
                return charts.ThresholdsOption;
            }
            set
            {
                charts.ThresholdsOption = value;
            }
        }
        #endregion [ThresholdsOption]
        #region [ThresholdsPeriodicity]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair ThresholdsTimeFrame
        {
            get
            {
                return charts.ThresholdsTimeFrame;
            }
            set
            {
                charts.ThresholdsTimeFrame = value;
            }
        }
        #endregion [ThresholdsPeriodicity]
        #region [ThresholdsBarsCount]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ThresholdsBarsCount
        {
            get
            {
                return charts.ThresholdsBarsCount;
            }
            set
            {
                charts.ThresholdsBarsCount = value;
            }
        }
        #endregion [ThresholdsBarsCount]
        #region [ThresholdsPeriodicity]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair DeltaTimeFrame
        {
            get
            {
                return charts.DeltaTimeFrame;
            }
            set
            {
                charts.DeltaTimeFrame = value;
            }
        }
        #endregion [ThresholdsPeriodicity]
        #region [Changed]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Changed
        {
            get
            {
                // Only the settings subview is consulted, so anything changed on the charts page
                // never makes this true.
                return settings.Changed;
            }
        }
        #endregion [Changed]
        #region [HasCrosshair]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCrosshair
        {
            get
            {
                // Dispose sets settings to null, so after disposal this reads false and writes are
                // ignored instead of throwing.
                return settings != null ? settings.HasCrosshair : false;
            }
            set
            {
                if (settings != null)
                    settings.HasCrosshair = value;
            }
        }
        #endregion [HasCrosshair]
        #endregion [Properties]

        #region [Events]
        /// <summary>
        /// Raised after the newly shown page has finished its full redraw.
        /// </summary>
        public event System.EventHandler<EventArgs> OnPageChanged;

        void TcwMain_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            int pageIndex = tcwMain.SelectedTabIndex;

            // Only the page becoming visible is fully redrawn; the hidden one is left as it was.
            // An unexpected index asserts in debug builds only, and the event below still fires.
            switch (pageIndex)
            {
                case 0:
                    settings.FullRedraw();
                    break;
                case 1:
                    charts.FullRedraw();
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }

            if (OnPageChanged != null)
                OnPageChanged(this, EventArgs.Empty);
        }
        #endregion [Events]
        
        public ctlViewHedging()
        {
            InitializeComponent();

            m_autoSizeAfterFullRedraw = true;

            // A one-entry color array turns the tab strip's background gradient into a flat fill
            // of the Metro canvas color.
            SuperTabLinearGradientColorTable tgct = tcwMain.TabStripColor.Background;
            Color[] colors = new Color[1];
            colors[0] = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            tgct.Colors = colors;

            SuperTabControlBoxStateColorTable table = this.tcwMain.TabStripColor.ControlBoxDefault;
            MetroColorGeneratorParameters dc = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            // The control box glyphs are set to contrast with the canvas: a canvas brighter than
            // the midpoint 127 gets black glyphs, a darker one gets white.
            table.Image = dc.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;

            tcwMain.SelectedTabIndex = 0;
        }

        #region [Dispose]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each subview is disposed and its field is nulled. Members that check for null,
                // such as HasCrosshair and the payoff actions, then do nothing. Members without
                // that check, such as Changed, SaveChanges, CancelChanges and the redraw
                // overrides, must not be called after disposal.
                if (settings != null)
                    settings.Dispose();
                settings = null;

                if (charts != null)
                    charts.Dispose();
                charts = null;

                if (components != null)
                    components.Dispose();
                components = null;
            }

            base.Dispose(disposing);
        }
        #endregion [Dispose]

        #region [Save & Cancel]
        /// <summary>
        /// Save and cancel act on the settings subview alone and have no null check, so they are
        /// valid only before disposal.
        /// </summary>
        public void  SaveChanges()
        {
            settings.SaveChanges();
        }
        public void CancelChanges()
        {
            settings.CancelChanges();
        }
        #endregion [Save & Cancel]

        #region [Payoff methods]
        /// <summary>
        /// Each payoff action is carried out by the settings subview and does nothing once it has
        /// been disposed.
        /// </summary>
        public void ApplyPayoffTemplate()
        {
            if (settings != null)
                settings.ApplyPayoffTemplate();
        }
        public void ResetPayoffZoomPan()
        {
            if (settings != null)
                settings.ResetPayoffZoomPan();
        }
        public void PayoffSaveAsImage()
        {
            if (settings != null)
                settings.PayoffSaveAsImage();
        }
        public void PrintPayoff()
        {
            if (settings != null)
                settings.PrintPayoff();
        }
        #endregion [Payoff methods]

        #region [Redraw]
        /// <summary>
        /// Both subviews are flagged here, not only the visible one, so the hidden page also
        /// carries the request; no resizing happens at this point.
        /// </summary>
        protected override void INT_AutoSize()
        {
            settings.AutoSizeRequired = true;
            charts.AutoSizeRequired = true;
        }
        /// <summary>
        /// Only the selected page is fully redrawn. Index 2 has no page and is skipped without an
        /// assertion, while any other unexpected index asserts in debug builds.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            switch (tcwMain.SelectedTabIndex)
            {
                case 0:
                    settings.FullRedraw();
                    break;
                case 1:
                    charts.FullRedraw();
                    break;
                case 2:
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
        }
        /// <summary>
        /// Follows the same dispatch as INT_FullRedraw but calls the lighter FastRedraw on the
        /// selected subview.
        /// </summary>
        protected override void INT_Redraw()
        {
            switch (tcwMain.SelectedTabIndex)
            {
                case 0:
                    settings.FastRedraw();
                    break;
                case 1:
                    charts.FastRedraw();
                    break;
                case 2:
                    break;
                default:
                    Debug.Assert(false);
                    break;
            }
        }
        #endregion [Redraw]
    }
}
