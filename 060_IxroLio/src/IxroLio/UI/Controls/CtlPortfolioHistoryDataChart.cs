/*
 * Holds the state and public surface of a partial WinForms chart control for portfolio or strategy
 * history. Assigning Strategy or Portfolio sets the portfolio-mode flag, and when the object
 * actually changes it re-applies the template and flags a full redraw. TimeFrame, DrawingMode and
 * EnabledSeries are thin wrappers that pass values to helper methods. Events keep their
 * subscribers in private delegate fields, except OnEditValues, which keeps them on the settings
 * object.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using beeUI;

using Nevron.UI.WinForm.Controls;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using App.OptionStrategyEditors;


namespace IxroLio.UI.Controls
{

    public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
    {
        #region Events
        /// <summary>
        /// Subscribers are gathered into changeHandler through explicit add and remove accessors,
        /// so raising the event means invoking that field.
        /// </summary>
        EventHandler changeHandler; public event EventHandler OnOpenSettings { add { changeHandler += value; } remove { changeHandler -= value; } }

        /// <summary>
        /// Handlers are stored on settings.changedHandler, not on this control. Settings must
        /// therefore be assigned before anything subscribes or unsubscribes, or the accessor throws
        /// a NullReferenceException.
        /// </summary>
        public event EventHandler OnEditValues { add { settings.changedHandler += value; } remove { settings.changedHandler -= value; } }
        /// <summary>
        /// The user32 GetFocus call returns the handle of the window that has keyboard focus in the
        /// calling thread's message queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetFocus();
        #endregion

        #region properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get { return strategy; }
            set
            {
                // A null strategy means portfolio mode (set on every assignment, as the other
                // version's setter, ctlPortfolioHistoryDataChart.16, sets it). Only a different
                // strategy re-applies the template and flags a full redraw.
                isPortfolio = null == value;
                if (strategy != value)
                {
                    strategy = value;
                    ApplyTemplate();
                    m_fullRedrawRequired = true;
                }
            }
        }

        PortfolioData portfolioData; [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get { return portfolioData; }
            // Like Strategy, a new portfolio re-applies the template before the full redraw is
            // flagged, so template state is ready when the chart is next drawn. A portfolio turns
            // portfolio mode on and null turns it off (the reverse of Strategy's rule, as in .16).
            set { isPortfolio = null != value; if (portfolioData != value) { portfolioData = value; ApplyTemplate(); m_fullRedrawRequired = true; } }
        }

        double numStdDev;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair TimeFrame
        {
            // Both directions go through settings. The getter reads settings.periodicity directly,
            // and the setter changes it only through SetPeriodicity.
            get { return settings.periodicity; }
            set
            {
                SetPeriodicity(value);
            }
        }

        ChartType chartType; [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartType DrawingMode
        {
            get { return chartType; }
            // The setter never writes chartType itself. The getter returns only what
            // ApplyChartMode leaves in that field.
            set { ApplyChartMode(value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MeshComponent
        {
            get { return meshComponent; }
            set
            {
                if (value != meshComponent)
                {
                    meshComponent = value;
                }
                // Unlike Strategy and Portfolio, this flags a full redraw on every assignment,
                // even when the value is unchanged.
                m_fullRedrawRequired = true;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HistoryChartSeries EnabledSeries
        {
            // The flags are rebuilt on each read instead of being cached. A read right after a set
            // returns whatever BuildSeriesFlags derives at that moment.
            get { return BuildSeriesFlags(); }
            set
            {
                ApplySeriesVisibility(value);
            }
        }
        #endregion

        #region Private fields

        // series

        Series
        primarySeries, secondarySeries, tertiarySeries, QuaternarySeries,
        PositionSeriesA, PositionSeriesB;
        StripLine crosshairStripLine;

        Color equityColor, axisColor, cashColor;
        List<Series> allSeries;
        LastValueMarker closeMarker, drawdownMarker, averageMarker, lastValueMarker;
        bool hasPortfolio;

        EventHandler openZoomHandler;

        ToolStripMenuItem openSettingsMenuItem;
        ToolStripMenuItem chartMenuItem;
        System.Windows.Forms.ToolTip tooltip;
        ToolStripSeparator menuSeparator;
        ToolStripMenuItem exportMenuItem;
        ToolStripMenuItem infoPanelMenuItem;
        DevComponents.DotNetBar.PanelEx chartPanel;
        ToolStripMenuItem exportMenuItem2;
        NHRangeSlider rangeSlider;
        ToolStripMenuItem printMenuItem;
        DividendsForm.ChartSeriesState settings;

        #endregion

        /// <summary>
        /// Zoom subscribers are kept in openZoomHandler through explicit accessors, following the
        /// same pattern as OnOpenSettings.
        /// </summary>
        public event EventHandler OnOpenZoom { add { openZoomHandler += value; } remove { openZoomHandler -= value; } }

        /// <summary>
        /// This is a field-like event, so it is null until something subscribes and must be
        /// null-checked before it is raised.
        /// </summary>
        public event EventHandler<PortfolioHistoryInfoPanelDataEventArgs> OnInfoPanelUpdate;
    }
}
