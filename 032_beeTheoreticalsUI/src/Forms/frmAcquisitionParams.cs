/*
 * Builds a dialog for choosing volatility acquisition settings: which option expiries to use per
 * trading class, and how many strikes to use or whether to enter custom strikes. The constructor
 * sets up the expiry grid and the strike-count combo box, then calls PopulateSelectedExpiries,
 * which reads the option chain's trading classes, expiries and strikes into the grid and the
 * trading-class selector. Expiries the caller passed in as already chosen are shown as checked
 * rows. Result exposes the selection dictionary, which starts out empty. WndProc catches a private
 * window message and brings the form forward through ShowMe.
 */
using galdaLio.Strategies;
using beeTheoreticals.Services;
using beeTheoreticalsUI.Controls;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace beeTheoreticalsUI.Forms
{
    /// <summary>
    /// Settings for volatility calculation:
    /// * expiries
    /// * custom strikes
    /// </summary>
    public partial class frmAcquisitionParams : MetroForm
    {
        private const int WM_SHOWME = 0x0401;

        HandleRef m_hWnd;
        /// <summary>
        /// Keyed by trading class, with an empty string for no class, mapping to the set of chosen
        /// expiry dates; it has the same shape as the preselection argument.
        /// </summary>
        private ConcurrentDictionary<string, HashSet<DateTime>> m_SelectedExpiries = new ConcurrentDictionary<string, HashSet<DateTime>>();
        /// <summary>
        /// The default of 17 matches one of the combo items, so SetComboItem in the constructor
        /// finds a match.
        /// </summary>
        private int m_NumStrikes = 17;
        private bool m_Initializing;

        private List<double> m_CustomStrikes;
        private HashSet<double> m_UnderlyingStrikes;
        private int m_UIThreadId;
        private StrategyContext m_Strategy;
        private OptionChain m_Chain;
        private double m_Last;
        private ConcurrentDictionary<string, HashSet<DateTime>> m_PreselectedExpiries;
        private ComboItem itemAcquisitionParamsCustomStrikes;

        private beeTableLayoutPanel tlpAcquisitionParams;
        private ComboBoxEx cmbAcquisitionParamsNumStrikes;
        private ButtonX btnAcquisitionParamsOK;
        private ButtonX btnAcquisitionParamsCancel;
        private Label lblNote;
        private Label lblAcquisitionParamsNumStrikes;
        private PanelEx pnlAcquisitionParams;
        private ComboBoxEx cmbAcquisitionParamsWhere;
        private SuperGridControl gridExpiries;
        private ButtonX btnAcquisitionParamsCustomStrikes;
        private Label lblAcquisitionParamsWhere;

        public ConcurrentDictionary<String, HashSet<DateTime>> Result { get { return m_SelectedExpiries; } }
        public int NumStrikes { get { return m_NumStrikes; } }

        /// <summary>
        /// Custom-entered strikes
        /// </summary>
        public List<double> CustomStrikes
        {
            get { return m_CustomStrikes; }
        }

        public bool NoteLabelVisible
        {
            get { return lblNote.Visible; }
            set { lblNote.Visible = value; }
        }

        public event EventHandler<EventArgs> OnSubmit;

        public frmAcquisitionParams(StrategyContext strategy, OptionChain chain, ConcurrentDictionary<string, HashSet<DateTime>> selectedExpiries, double last, bool withCustomStrikes = true)
        {
            // Starts as an empty set so the field is never null, even when the chain is null or
            // has no expiries and PopulateSelectedExpiries returns before filling it.
            this.m_UnderlyingStrikes = new HashSet<double>();
            this.m_Initializing = true;
            InitializeComponent();

            // Forces the window handle to exist now, so the Handle read below is valid before the
            // form is shown.
            if (!this.IsHandleCreated)
                this.CreateHandle();

            this.m_UIThreadId = Thread.CurrentThread.ManagedThreadId;

            // HandleRef ties the raw handle to this form, so the form is not collected while the
            // handle is in use.
            this.m_hWnd = new HandleRef(this, this.Handle);

            // The form keeps its default icon when this file is missing.
            var iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "icons", "app.ico");
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);

            this.gridExpiries.Font = this.Font;
            this.gridExpiries.PrimaryGrid.ShowRowHeaders = false;
            this.gridExpiries.PrimaryGrid.ShowTreeButtons = false;
            this.gridExpiries.PrimaryGrid.MultiSelect = true;
            this.gridExpiries.PrimaryGrid.ShowCheckBox = false;
            this.gridExpiries.PrimaryGrid.ShowRowGridIndex = false;
            this.gridExpiries.PrimaryGrid.GridLines = GridLines.None;
            this.gridExpiries.TabStop = false;
            this.gridExpiries.PrimaryGrid.ColumnHeader.Visible = false;
            this.gridExpiries.PrimaryGrid.NoRowsText = "x";

            this.gridExpiries.CellClick += gridExpiries_CellClick;
            this.gridExpiries.CellMouseEnter += gridExpiries_CellMouseEnter;
            this.gridExpiries.CellMouseLeave += gridExpiries_CellMouseLeave;

            // Result always starts empty, whatever the caller passed; the caller's choices are
            // kept apart in m_PreselectedExpiries and only set the initial checkmarks.
            this.m_SelectedExpiries.Clear();
            // With no chain, the constructor stops here. Strategy, chain and last price stay
            // unset, the strike-count combo stays empty and the custom-strikes button is not
            // wired.
            if (chain == null)
                return;
            this.m_Strategy = strategy;
            this.m_Chain = chain;
            this.m_Last = last;
            this.m_PreselectedExpiries = selectedExpiries;

            // Treats a canvas red channel above 127 as a light theme. For example, R = 240 gives a
            // white note background, and R = 30 gives the color (255, 192, 144).
            var bg = StyleManager.MetroColorGeneratorParameters.CanvasColor.R;
            this.lblNote.BackColor = bg > 127 ? Color.White : Color.FromArgb(255, 192, 144);

            this.PopulateSelectedExpiries();

            this.cmbAcquisitionParamsNumStrikes.Items.Clear();
            ComboItem.AddComboItem(this.cmbAcquisitionParamsNumStrikes, "9", 9);
            ComboItem.AddComboItem(this.cmbAcquisitionParamsNumStrikes, "13", 13);
            ComboItem.AddComboItem(this.cmbAcquisitionParamsNumStrikes, "17", 17);
            ComboItem.AddComboItem(this.cmbAcquisitionParamsNumStrikes, "25", 25);
            ComboItem.AddComboItem(this.cmbAcquisitionParamsNumStrikes, "33", 33);
            ComboItem.AddComboItem(this.cmbAcquisitionParamsNumStrikes, "65", 65);
            // The value -1 separates the Custom entry from the numeric strike counts.
            if (withCustomStrikes)
                this.itemAcquisitionParamsCustomStrikes = ComboItem.AddComboItem(this.cmbAcquisitionParamsNumStrikes, "Custom", -1);
            ComboItem.SetComboItem(this.cmbAcquisitionParamsNumStrikes, this.m_NumStrikes);

            if (withCustomStrikes)
            {
                this.btnAcquisitionParamsCustomStrikes.Click += btnAcquisitionParamsCustomStrikes_Click;
            }
            else
            {
                // Without custom strikes, the button is taken out of the layout and the combo box
                // spans both columns to fill its space.
                btnAcquisitionParamsCustomStrikes.Visible = false;
                tlpAcquisitionParams.Controls.Remove(btnAcquisitionParamsCustomStrikes);
                tlpAcquisitionParams.SetColumnSpan(cmbAcquisitionParamsNumStrikes, 2);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // This message is handled entirely here and never reaches the base procedure; all
            // other messages go through base.WndProc as usual.
            if (m.Msg == WM_SHOWME)
            {
                this.ShowMe();
                return;
            }

            base.WndProc(ref m);
        }

        void PopulateSelectedExpiries()
        {
            if (this.m_Chain == null)
                return;

            var result = this.m_Chain.GetTradingClassesAndExpiries();
            if (result == null)
                return;

            if (result.Count < 1)
                return;

            // The chain's strikes go into a set, which removes duplicate strike values.
            this.m_UnderlyingStrikes = this.m_Chain.GetAllStrikes().ToHashSet();


            var tradingClasses = result.Select(x => x.TradingClass).Distinct().ToList();
            tradingClasses.Sort();

            // The trading-class selector only appears when there is more than one class; with a
            // single class, the label and combo box are hidden and their layout row is given zero
            // height.
            if (tradingClasses.Count > 1)
            {
                this.cmbAcquisitionParamsWhere.BeginUpdate();
                this.cmbAcquisitionParamsWhere.Items.Clear();
                // The first entry, Chain, has a null value, unlike the class entries; a class with
                // a null or empty name gets an empty-string value.
                this.cmbAcquisitionParamsWhere.Items.Add(new ComboItem("Chain", null));

                foreach (var ot in tradingClasses)
                {
                    var trClass = string.IsNullOrEmpty(ot) ? string.Empty : ot;
                    this.cmbAcquisitionParamsWhere.Items.Add(new ComboItem(trClass, trClass));
                }

                if (this.cmbAcquisitionParamsWhere.Items.Count > 0)
                {
                    this.cmbAcquisitionParamsWhere.SelectedIndex = 0;
                }

                this.cmbAcquisitionParamsWhere.EndUpdate();
                // The handler is attached only after index 0 is selected, so the initial selection
                // does not fire it.
                this.cmbAcquisitionParamsWhere.SelectedIndexChanged += miAcquisitionParamsWhere_SelectedIndexChanged;
            }
            else
            {
                var Pos = this.tlpAcquisitionParams.GetCellPosition(this.lblAcquisitionParamsWhere);
                this.lblAcquisitionParamsWhere.Visible = false;
                this.cmbAcquisitionParamsWhere.Visible = false;
                this.tlpAcquisitionParams.RowStyles[Pos.Row].Height = 0f;
            }

            // Sorts the expiries in place by their type's default ordering, and the grid rows
            // follow that order.
            result.Sort();
            this.gridExpiries.PrimaryGrid.RowHeaderWidth = 128;

            // Row additions are batched between BeginDataUpdate and EndDataUpdate, so the grid
            // refreshes once rather than once per row.
            this.gridExpiries.PrimaryGrid.BeginDataUpdate();

            foreach (var opt in result)
            {
                if (opt == null)
                    continue;

                HashSet<DateTime> expiries = null;
                string selectedTradingClass = opt.TradingClass ?? string.Empty;
                // A row starts checked only when the preselection exists, has this trading class
                // and its set contains this expiry. For example, with preselection {"ABC": {Mar}},
                // the row ABC/Mar is checked, while ABC/Jun and XYZ/Mar are not.
                var value = this.m_PreselectedExpiries?.TryGetValue(selectedTradingClass, out expiries) == true && expiries?.Contains(opt.Expiry) == true;
                // The first cell holds the checked flag and the second holds the expiry entry; Tag
                // keeps the entry so it can be read back from the row later.
                var gridRow = new GridRow(value, opt) { Tag = opt };

                this.gridExpiries.PrimaryGrid.Rows.Add(gridRow);
            }

            this.gridExpiries.PrimaryGrid.EndDataUpdate();
        }
    }
}
