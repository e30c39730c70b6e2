using IxroLio.Chain.Forms;
using IxroLio.Chain.Resources;
using IxroLio.UI;
using calneVo;
using galdaLio.Strategies;
using galdaLio;
using DataFeed;
using beeUI;
using beeTheoreticals;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using IxroLio.UI.Controls.Parts;
using System.Threading;
using System.Runtime.CompilerServices;

namespace IxroLio.Chain.Controls
{
    public partial class ctlComparison : AbstractPartControl
    {
        #region Events
        public event EventHandler OnFinalizeRealMarketRequest;
        public event EventHandler OnStrategyCalculate = null;
        public event EventHandler OnChainFiltersChanged = null;
        public event EventHandler OnChainLayoutChanged = null;
        public event EventHandler OnChainDetach = null;
        public event EventHandler OnChainDetachClosed = null;
        #endregion

        #region Constructor and disposal
        public ctlComparison()
        {
            m_dataChangeWorkingStrategy = new ThreadSafeObject<Tuple<int, StrategyContext>>(null);
            m_connectedOptions = new List<List<OptionChainElement>>() { null, null, null, null };
            m_mixedBackgroundColor = Color.FromArgb(80, 100, 28);
            m_needReload = true;
            m_autoSuspend = true;
            m_locker = new object();
            m_debugStrings = new Stack<string>();
            m_disposed = new ThreadSafeBool(false);

            InitializeComponent();
#if !DEBUG
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
#endif
            {
                Color[] bckgs = DevComponents.DotNetBar.Metro.ColorTables.MetroColorGenerator.GenerateColors(DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Office2010Alt);
                if (bckgs[0].GetBrightness() > 0.5)
                {
                    ColorPalette = new Color[4] { Color.FromArgb(254, 254, 102), Color.FromArgb(162, 232, 101), Color.FromArgb(120, 212, 222), Color.FromArgb(255, 255, 154) };
                }
                else
                {
                    ColorPalette = new Color[4] { Color.FromArgb(212, 212, 72), Color.FromArgb(120, 227, 129), Color.FromArgb(255, 223, 127), Color.FromArgb(244, 255, 1) };
                }

                ColorGroups = new Color[4][] { ColorPalette[0].Darker(0.2), ColorPalette[1].Darker(0.2), ColorPalette[2].Darker(0.2), ColorPalette[3].Darker(0.2) };

                SecondaryColors = ColorGroups[0];
                ChartFillColors = ColorGroups[1];
                AccentColors2 = ColorGroups[2];
                AccentColors = ColorGroups[3];

                // Create empty arrays for strategy data

                m_workingStrategies = new List<StrategyContext>();
                for (int i = 0; i < 4; i++)
                {
                    m_workingStrategies.Add(null);
                }

                CreateStrategiesColumns();

                // Style the strategies grid
                grdStrategies.Font = Font;
                ctlWhatIfPlanner.ConfigureGridPanel(grdStrategies.PrimaryGrid, false, 'ͻ', 'ͺ');
                grdStrategies.PrimaryGrid.ReadOnly = true;
                WhatIfSettings.SetGridPanelValue(grdStrategies.PrimaryGrid, 80, 820, 850);
                grdStrategies.GetRowHeaderStyle += GrdStrategies_GetRowHeaderStyle;
                grdStrategies.RowHeaderClick += GrdStrategies_RowHeaderClick;
                grdStrategies.RowClick += GrdStrategies_RowClick;
                grdStrategies.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
                grdStrategies.HScrollBar.VisibleChanged += GrdStrategies_HScrollBar_VisibleChanged;
                grdStrategies.ColumnMoved += SyncColumnsFromGrid;


                // Initialize chain
                chain.CanEdit = true;
                chain.CanHaveRealTime = true;
                IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.SetControlNameAndText(chain, IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182285830, null, 5), 230, 168);
                chain.WhatIf = false;
                chain.DefaultLayout = ctlChain.ChainInitialLayout.COMPARISON;
                chain.ControlMode = ctlChain.ChainControlMode.Comparison;
                chain.OnLegColorChanged += Chain_OnLegColorChanged;
                chain.OnFinalizeRealMarketRequest += Chain_OnFinalizeRealMarketRequest;
                chain.OnDetachRequest += OnDetachChainRequested;
                chain.OnAddOption += Chain_OnAddOption;
                chain.OnSetOptionQuantity += Chain_OnSetOptionQuantity;
                chain.OnFiltersChanged += Chain_OnFiltersChanged;
                chain.OnLayoutChanged += OnLayoutChangedRelay;
                chain.OnChainUpdateRequest += OnChainUpdateRequest;
                chain.OnGetDownloadStatus += GetUnderlyingStatus;
                chain.OnSetOptionPrice += Chain_OnSetOptionPrice;
                chain.OnSetOptionVolatility += Chain_OnSetOptionVolatility;
                chain.BookAvailable = false;
                chain.LegendVisible = false;

                legs.ComparisonGrid = true;
                legs.OnColumnsChanged += ApplyMixedViewColumns;

                m_recalculateTimer = new System.Threading.Timer(OnRecalculateStrategiesTimer, null, Timeout.Infinite, Timeout.Infinite);

                lblDebug.Visible = false;
            }
        }


        public void Dispose()
        {
            Dispose(true);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_disposed.Value = true;

                m_rightClickStrategy = null;

                if (m_recalculateTimer != null)
                {
                    m_recalculateTimer.Dispose();
                    m_recalculateTimer = null;
                }

                SetContext(null);

                if (m_detachedChain != null)
                {
                    FrmExtendedChain chain = m_detachedChain;
                    m_detachedChain.FormClosed -= OnDetachedChainFormClosed;
                    m_detachedChain = null;
                    chain.Close();
                }

                if (comparisonForm != null)
                {
                    frmQuickComparison comp = comparisonForm;
                    comparisonForm.FormClosed -= OnComparisonFormClosed;
                    comparisonForm = null;
                    comp.Close();
                }

                if (legs != null)
                {
                    legs.Dispose();
                    legs = null;
                }

                if (chain != null)
                {
                    chain.Dispose();
                    chain = null;
                }

                if (payoff != null)
                {
                    payoff.Dispose();
                    payoff = null;
                }

                if (m_workingStrategies != null)
                {
                    ClearWorkingStrategies(true);
                    m_workingStrategies = null;
                }

                if (strategy != null)
                {
                    strategy = null;
                }

                beeSuperGrid.ClearRowsForContainer(grdStrategies.PrimaryGrid);

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Detach logic
        protected void FireOnChainDetach(FrmExtendedChain sender)
        {
            try
            {
                PushDebug(Properties.Resources.MethodName);

                if (OnChainDetach != null)
                {
                    OnChainDetach(sender, EventArgs.Empty);
                }
            }
            finally
            {
                PopDebug();
            }
        }
        #endregion
    }
}
