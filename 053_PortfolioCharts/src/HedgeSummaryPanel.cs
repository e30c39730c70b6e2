/*
 * Shows a portfolio as a grid of ctlXHistoryRiskReward charts, one per visible strategy, and keeps
 * that grid in step with the portfolio. Assigning Portfolio subscribes to its strategy events and
 * flags a full redraw instead of rebuilding at once. INT_FullRedraw then disposes the old charts,
 * works out a near-square grid with TryPartition and rebuilds the layout while the refresh timer
 * is paused. INT_Redraw refreshes one chart per call on the UI thread, cycling through the list.
 * Dispose closes the tracked payoff forms, unhooks the portfolio events and tears down the charts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using beeUI;
using IxroLio.Payoff.Controls;

namespace PortfolioCharts
{
    internal sealed partial class HedgeSummaryPanel : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Backing field for Portfolio; the strategy event handlers are attached only while it is
        /// non-null.
        /// </summary>
        protected PortfolioData Portfolio2;
        /// <summary>
        /// Charts currently placed in the grid; DetachControls disposes and empties it, and
        /// INT_Redraw cycles through it.
        /// </summary>
        protected List<ctlXHistoryRiskReward> HistoryControls;
        /// <summary>
        /// Index of the next chart INT_Redraw refreshes; it wraps to 0 when it reaches or passes
        /// the end.
        /// </summary>
        protected int RedrawIndex;
        private List<PayoffChartForm> riskControls;
        private Color firstColor;
        private Color accentColor;
        private IContainer components;
        private beeTableLayoutPanel chartLayout;
        private Panel chartPanel2;
        private beeTableLayoutPanel chartPanel;
        private beeTableLayoutPanel summaryLayout;
        private Label titleLabel;
        private Label valueLabel;
        private Label closeLabel;
        private beeTableLayoutPanel buttonLayout;
        private Label lossLabel;
        private Label breakevenLabel;
        private Label deltaLabel;
        private Label extraLabel;
        private Label nowLabel;
        private CorrelationSettingsControl.LabelSet chartBindings;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return Portfolio2;
            }
            // Assigning the same instance does nothing. Otherwise handlers move from the old
            // portfolio to the new one, so the panel listens to at most one portfolio, and the
            // rebuild is left to the next full redraw.
            set
            {
                if (value == Portfolio2) return;
                if (Portfolio2 != null)
                {
                    Portfolio2.OnStrategyRemoving -= RefreshStrategyForms;
                    Portfolio2.OnStrategyAdded -= OnStrategyChanged;
                }
                Portfolio2 = value;
                if (Portfolio2 != null)
                {
                    Portfolio2.OnStrategyRemoving += RefreshStrategyForms;
                    Portfolio2.OnStrategyAdded += OnStrategyChanged;
                }
                ApplyChartSettings();
                m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Always reads as null and ignores writes, because the panel works on the whole portfolio
        /// rather than one strategy.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public HedgeSummaryPanel()
        {
            chartBindings = new CorrelationSettingsControl.LabelSet();
            HistoryControls = new List<ctlXHistoryRiskReward>();
            riskControls = new List<PayoffChartForm>();
            // The highlight colour is stored in chartBindings before InitializeComponent runs.
            Color highlight = CashFlowSettingsPanel.MakeColor('̑', 'ͮ');
            chartBindings.highlightColor = highlight;
            firstColor = PortfolioWorkspaceControl.ChooseColor(736, 745);
            accentColor = SuspendedStrategyPair.PickHighlightColor(949, 984);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (riskControls != null)
                {
                    // The loop runs over a copy and the field is nulled first, so nothing Close
                    // triggers can change the list being iterated; forms already disposed or
                    // disposing are skipped.
                    List<PayoffChartForm> forms = new List<PayoffChartForm>(riskControls);
                    riskControls.Clear();
                    riskControls = null;
                    foreach (PayoffChartForm form in forms)
                    {
                        if (form == null) continue;
                        if (form.IsDisposed) continue;
                        if (form.Disposing) continue;
                        form.Close();
                    }
                }
                if (Portfolio2 != null)
                {
                    Portfolio2.OnStrategyRemoving -= RefreshStrategyForms;
                    Portfolio2.OnStrategyAdded -= OnStrategyChanged;
                }
                // DetachControls walks HistoryControls, so it must run before that list is cleared
                // and nulled below.
                DetachControls();
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                Portfolio2 = null;
                if (HistoryControls != null) HistoryControls.Clear();
                HistoryControls = null;
            }
            base.Dispose(disposing);
        }

        protected override void INT_AutoSize()
        {
            m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            ChartHolder holder = new ChartHolder();
            // Each call refreshes a single chart in round-robin order; with three charts,
            // successive calls refresh 0, 1, 2, 0 and so on.
            if ((HistoryControls == null) || (HistoryControls.Count < 1)) return;
            // The wrap also covers a list that shrank since the last call.
            if (RedrawIndex >= HistoryControls.Count) RedrawIndex = 0;
            holder.riskRewardChart = HistoryControls[RedrawIndex++];
            if (holder.riskRewardChart == null) return;
            // Invoke runs RefreshChart on the thread that owns this control and waits for it to
            // finish.
            Invoke(new MethodInvoker(holder.RefreshChart));
        }

        protected override void INT_FullRedraw()
        {
            // The refresh timer stays off while charts are torn down and rebuilt; finally turns it
            // back on even after an early return or an exception.
            chartBindings.refreshTimer.Enabled = false;
            try
            {
                DetachControls();
                // Old charts are already detached here, so a missing or empty strategy list leaves
                // the panel with no charts.
                if ((Portfolio2 == null) || (Portfolio2.Strategies == null)) return;
                if (Portfolio2.Strategies.Count < 1) return;
                RebuildLayout();
                ApplyChartSettings();
            }
            finally
            {
                chartBindings.refreshTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Each chart is taken out of its parent and its info-bar handler is removed before it is
        /// disposed, then the list is emptied.
        /// </summary>
        private void DetachControls()
        {
            foreach (ctlXHistoryRiskReward plot in HistoryControls)
            {
                if (!(plot is ctlXHistoryRiskReward)) continue;
                if (plot.Parent != null) plot.Parent.Controls.Remove(plot);
                plot.OnInfoBarChanged -= RefreshInfoBar;
                plot.Dispose();
            }
            HistoryControls.Clear();
        }

        private void RebuildLayout()
        {
            int size;
            int[] spaces;
            float plotWidth;
            if (Portfolio2 == null) return;
            if (Portfolio2.Strategies == null) return;
            // Only strategies passing IsVisibleStrategy count towards the grid size.
            if (!TryPartition
                (
                   Portfolio2.Strategies.Where(StrategyPredicates.Instance.IsVisibleStrategy).Count(),
                   out size,
                   out spaces
                ))
            {
                PortfolioRecord.GetLogger('ϥ', 958).Error(PortfolioWorkspaceControl.LookupStringB('\u0090', 8, 864653252));
                return;
            }
            if ((size < 1) || (spaces == null))
            {
                PortfolioRecord.GetLogger('Ω', 1010).Error(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(5, 1365470004, typeof(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings)));
                return;
            }

            chartLayout.RowStyles.Clear();
            chartLayout.RowCount = size;
            // Every row gets an equal percent share, and the last row takes whatever is left so
            // the heights add up to exactly 100; three rows give 33.33 each, with the last
            // absorbing rounding.
            plotWidth = 100.0f / size;
            for (int i = 0; i < size; i++)
            {
                if (i == size - 1) chartLayout.RowStyles.Add(new RowStyle() { SizeType = SizeType.Percent, Height = 100.0f - (i * plotWidth) });
                else chartLayout.RowStyles.Add(new RowStyle() { SizeType = SizeType.Percent, Height = plotWidth });
            }

            // The column count is set by the widest row so every row fits; rows of 3, 3 and 4 give
            // four columns of 25 percent.
            int largest = spaces.Max();
            chartLayout.ColumnStyles.Clear();
            chartLayout.ColumnCount = largest;
            plotWidth = 100.0f / largest;
            for (int i = 0; i < largest; i++)
            {
                if (i == largest - 1) chartLayout.ColumnStyles.Add(new ColumnStyle() { SizeType = SizeType.Percent, Width = 100.0f - (i * plotWidth) });
                else chartLayout.ColumnStyles.Add(new ColumnStyle() { SizeType = SizeType.Percent, Width = plotWidth });
            }

            // Charts are built for the computed row and column counts, then each one gets a fast
            // first draw.
            BuildStrategyCharts(size, largest);
            foreach (ctlXHistoryRiskReward plot_ in HistoryControls)
            {
                if (plot_ is ctlXHistoryRiskReward) plot_.FastRedraw();
            }
        }

        /// <summary>
        /// Returns false for a count of zero or less. Fewer than four items go in one row.
        /// Otherwise there are floor(sqrt(count)) rows, with the wider rows at the end. For 10: 3
        /// rows of 3 with remainder 1, so the rows are 3, 3, 4. For 12: the surplus 3 spreads as 1
        /// per row, giving 4, 4, 4. For 4: rows of 2 and 2.
        /// </summary>
        private static bool TryPartition(int count, out int size, out int[] spaces)
        {
            size = 0;
            spaces = null;
            if (count <= 0) return false;
            if (count < 4)
            {
                int rows = 1;
                spaces = new int[rows];
                for (int i = 0; i < rows; i++)
                {
                    spaces[i] = count;
                }
                size = rows;
                return true;
            }

            int lines = (int)Math.Floor(Math.Sqrt(count));
            int perLine = lines;
            spaces = new int[lines];
            // Integer division spreads the surplus over the rows evenly; whatever does not divide
            // evenly is handled by remainder below.
            int extra = (count - lines * perLine) / lines;
            perLine += extra;
            int remainder = count - lines * perLine;
            // Rows from this index onward get one extra item; the index is reset to -1 so the
            // increment happens once, but the larger perLine carries on through the remaining
            // rows.
            int firstWider = lines - remainder;
            for (int i = 0; i < lines; i++)
            {
                if (i == firstWider)
                {
                    perLine++;
                    firstWider = -1;
                }
                spaces[i] = perLine;
            }
            size = lines;
            return true;
        }
    }
}
