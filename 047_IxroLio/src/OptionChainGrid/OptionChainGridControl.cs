/*
 * Hosts a grid that shows option chains built from a list of strategy contexts, with settings for
 * detail level, visible level, expiry selections and implied volatilities. The constructor links
 * the control to its form-controls holder, sets defaults, picks one of two colour palettes from a
 * luminance test, builds columns, configures the grid and subscribes to its click, double-click
 * and edit events. Most settings live on the shared form-controls holder rather than on this
 * class. The level setters clear the cached expiry selections or volatilities, so set a level
 * before supplying those lists.
 */
using ChainHelpers = IxroLio.Chain.Controls.ChainHelpers;
namespace OptionChainGrid
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using calneVo;

    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;

    using DataFeed;

    using galdaLio.Strategies;

    internal sealed partial class OptionChainGridControl : IxroLio.UI.AbstractPartControl
    {

        private int visibleLevel;
        /// <summary>
        /// Thread-safe map from a grid cell to an integer, so entries can be read and written from
        /// more than one thread.
        /// </summary>
        private ConcurrentDictionary<GridCell, int> cellStates;
        private readonly Color cellBackColor;
        private Color alternateBackColor;
        private Color highlightColor;
        private ToolStripMenuItem detailLevelMenu;
        private ToolStripMenuItem detailLevel4Menu;
        private ToolStripMenuItem detailLevelAllMenu;
        private ToolStripMenuItem visibleLevelMenu;
        private ToolStripMenuItem visibleLevel17Menu;
        private ToolStripMenuItem visibleLevelAllMenu;
        private ToolStripMenuItem additionalMenu;
        private ToolTip toolTip;
        private IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.FormControls formControls;

        /// <summary>
        /// This is the list containing the different chains
        /// </summary>
        public List<StrategyContext> StrategyContexts
        {
            // Stores the list and marks that the whole grid must be rebuilt, rather than updated
            // in place, on the next redraw.
            set
            {
                this.strategyContexts = value;
                this.m_fullRedrawRequired = true;
            }
        }

        /// <summary>
        /// Detail level of the chain
        /// </summary>
        public int DetailLevel
        {
            get
            {
                return this.formControls.pendingCount;
            }

            // The cached volatilities are cleared before the equality check, so even assigning the
            // current value discards them. Values below 1 are stored as 1: setting 0 while the
            // level is 9 leaves it at 1 and redraws.
            set
            {
                // we need to get the volatilities all over again...
                this.formControls.priceValues = null;
                // Returning here skips the redraw, but the volatility list has already been
                // cleared.
                if (this.formControls.pendingCount == value)
                {
                    return;
                }

                this.formControls.pendingCount = value;
                if (this.formControls.pendingCount < 1)
                {
                    this.formControls.pendingCount = 1;
                }

                RedrawControl<IxroLio.UI.AbstractPartControl>(this, 'Ɩ', 471);
            }
        }

        /// <summary>
        /// Visible level of the chain
        /// </summary>
        public int VisibleLevel
        {
            get
            {
                return this.visibleLevel;
            }

            // Same pattern as DetailLevel, but it clears the expiry selections instead. Assigning
            // ExpirySelections and then VisibleLevel therefore loses the selections.
            set
            {
                this.formControls.expirySelections = null;
                if (this.visibleLevel == value)
                {
                    return;
                }

                this.visibleLevel = value;
                // Clamped after the equality check, so setting 0 while the level is 1 stores 1
                // again and still triggers a redraw.
                if (this.visibleLevel < 1)
                {
                    this.visibleLevel = 1;
                }

                RedrawControl<IxroLio.UI.AbstractPartControl>(this, 'Ǽ', 445);
            }
        }

        /// <summary>
        /// Selected expiries per trading class
        /// </summary>
        public List<OptionChainTradingClassExpirySelection> ExpirySelections
        {
            get
            {
                return this.formControls.expirySelections;
            }

            // There is no equality check here, so every assignment, including one with the same
            // list, triggers a redraw.
            set
            {
                this.formControls.expirySelections = value;
                RedrawControl<IxroLio.UI.AbstractPartControl>(this, 'Ǝ', 463);
            }
        }

        /// <summary>
        /// Implied volatilities shown in the chain
        /// </summary>
        public List<double> ImpliedVolatilities
        {
            get
            {
                return this.formControls.priceValues;
            }

            // As with ExpirySelections, every assignment redraws. A later DetailLevel assignment
            // sets this back to null.
            set
            {
                this.formControls.priceValues = value;
                RedrawControl<IxroLio.UI.AbstractPartControl>(this, 'ö', 183);
            }
        }

        public event EventHandler SelectionChanged;

        public event IxroLio.Chain.Controls.ctlQuickComparison.ComparisonCallback ComparisonRequested;

        public OptionChainGridControl()
        {
            // Must run first, because every following line that writes a setting does so through
            // this holder.
            this.formControls = this.gridHost;
            // The row list starts as null inside a thread-safe wrapper until rows are built.
            this.gridRows = new ThreadSafeObject<List<GridRow>>((List<GridRow>)null);
            this.formControls.columnIndexes = new Dictionary<GridColumn, int>();
            // Default detail level 9 and visible level 4, written directly so that neither
            // setter's clearing or redraw runs during construction.
            this.formControls.pendingCount = 9;
            this.visibleLevel = 4;
            this.cellStates = new ConcurrentDictionary<GridCell, int>();
            // The running flag starts false and is kept in a thread-safe wrapper.
            this.formControls.isRunning = new ThreadSafeBool(false);
            this.formControls.headerColor = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetStatusColor(788, 824);
            this.formControls.borderColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(405, 'Ʒ');
            this.formControls.selectionColor = IxroLio.Chain.Forms.frmQuickComparison.ႣႼ(933, 1005);
            this.cellBackColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(544, 'Ȃ');
            this.alternateBackColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(269, 'Ĭ');
            this.formControls.hoverColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(420, 'Ɔ');
            this.highlightColor = IxroLio.Chain.Controls.ctlWhatIfPlanner.ColorFromRgb(255, 223, 127, 107, 112);
            this.formControls.textColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(285, 'Ŀ');
            // Runs with the first palette in place. The menu items tagged at the end are
            // dereferenced later in this constructor, so they must be non-null by then.
            this.InitializeControls();

            MetroColorGeneratorParameters colorParameters = ChainHelpers.GetDefaultColorGeneratorParameters(679, 725);
            // A luminance above 127 selects the first palette, and anything else selects the
            // second. Both branches assign all eight colour fields set above, so the earlier
            // values only last until this point.
            if (IxroLio.Chain.Forms.frmQuickComparison.Luminance(IxroLio.Chain.Controls.WhatIfSettings.ႰႭ(ref colorParameters, 79, '\u001A'), 353, 279) > 127)
            {
                this.formControls.headerColor = IxroLio.Chain.Forms.frmQuickComparison.ႣႼ(720, 664);
                this.formControls.borderColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(30, '<');
                this.formControls.selectionColor = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetStatusColor(841, 869);
                this.cellBackColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(469, 'Ǵ');
                this.alternateBackColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(841, 'ͫ');
                this.formControls.hoverColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(576, 'ɡ');
                this.highlightColor = IxroLio.Chain.Resources.ctlChain.GetDefaultNavyColor('ƞ', 426);
                this.formControls.textColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(264, 'Ī');
            }
            else
            {
                this.formControls.headerColor = IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.GetStatusColor(318, 274);
                this.formControls.borderColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(765, '˟');
                this.formControls.selectionColor = IxroLio.Chain.Forms.frmQuickComparison.ႣႼ(928, 1000);
                this.cellBackColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(192, 'â');
                this.alternateBackColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(207, 'î');
                this.formControls.hoverColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(647, 'ʥ');
                this.highlightColor = IxroLio.Chain.Controls.ctlWhatIfPlanner.ColorFromRgb(255, 223, 127, 502, 493);
                this.formControls.textColor = IxroLio.Chain.Controls.ctlQuickComparison.ResolveColor(993, 'σ');
            }

            // Runs after the palette choice, so anything it reads from the colour fields sees the
            // final values.
            this.InitializeColumns();

            IxroLio.Chain.Forms.FrmExtendedChain.SetFont<SuperGridControl, Font>(this.formControls.superGrid, PropertyGridCell.GetControlFont<Control>(this, 261, 372), 'ɴ', 596);
            ChainHelpers.SetExpandButtonType<SuperGridControl>(this.formControls.superGrid, ExpandButtonType.NotSet, 598, 562);
            // The no-rows text set here is replaced by the direct assignment a few lines below,
            // which is the value that remains.
            IxroLio.Chain.Resources.ctlChain.SetNoRowsText<GridPanel, string>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(this.formControls.superGrid, 133, 199), IxroLio.Chain.Forms.frmQuickComparison.Ⴜ(null, 2, 5, 1264984401), 874, 847);
            // The panel's default style gets a regular-weight copy of the control's font, separate
            // from the font given to the grid control above.
            IxroLio.Chain.Properties.Resources.SetFont<Font, VisualStyle>(IxroLio.Chain.Controls.CtlSimpleChain.GetGridPanelStyle<DefaultVisualStyles>(IxroLio.Chain.Resources.ctlComparison.GetDefaultVisualStyles<GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(this.formControls.superGrid, 22, 84), 721, '˚'), 958, 'Χ'), new Font(PropertyGridCell.GetControlFont<Control>(this, 652, 765), FontStyle.Regular), 477, 437);
            IxroLio.Chain.Resources.ctlComparison.SetTextColor<VisualStyle>(IxroLio.Chain.Controls.CtlSimpleChain.GetGridPanelStyle<DefaultVisualStyles>(IxroLio.Chain.Resources.ctlComparison.GetDefaultVisualStyles<GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(this.formControls.superGrid, 618, 552), 810, '\u0321'), 543, 'Ȇ'), IxroLio.Chain.Forms.frmQuickComparison.ႣႼ(958, 1014), 879, 809);
            IxroLio.Chain.Resources.ctlChain.SetExpandButtonType<GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(this.formControls.superGrid, 811, 873), ExpandButtonType.Circle, 88, 'o');
            IxroLio.Chain.Resources.Images.SetMultiSelect<GridPanel>(IxroLio.Chain.Resources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(this.formControls.superGrid, 439, 501), true, 'ɷ', 547);

            this.formControls.superGrid.PrimaryGrid.NoRowsText = IxroLio.Chain.Resources.ctlChain.GetChainString01();
            // The grid is made editable so that edits can complete and raise EndEdit, which is
            // handled below.
            this.formControls.superGrid.PrimaryGrid.ReadOnly = false;
            this.formControls.superGrid.PrimaryGrid.ShowRowHeaders = false;
            this.formControls.superGrid.PrimaryGrid.ShowToolTips = true;
            this.formControls.superGrid.PrimaryGrid.ShowTreeButton = true;
            this.formControls.superGrid.PrimaryGrid.ShowTreeButtons = true;
            this.formControls.superGrid.PrimaryGrid.ShowTreeLines = true;
            // Clears any sort, so rows keep the order they are added in until the user sorts them.
            this.formControls.superGrid.PrimaryGrid.ClearSort();
            // These handlers stay attached for the life of the control, and nothing here detaches
            // them.
            this.formControls.superGrid.CellClick += this.OnGridCellClick;
            this.formControls.superGrid.CellDoubleClick += this.OnGridCellDoubleClick;
            this.formControls.superGrid.EndEdit += this.HandleGridEdit;

            // Each menu item carries an integer in its Tag, so a shared handler can read the
            // number from the clicked item.
            this.formControls.menuCopy.Tag = 2;
            this.detailLevel4Menu.Tag = 4;
            // The two "All" items, for detail level and visible level, both carry 10000 instead of
            // a specific level.
            this.detailLevelAllMenu.Tag = 10000;
            this.formControls.menuDelete.Tag = 5;
            this.formControls.menuSortAscending.Tag = 9;
            // Visible-level items carry 17 and 10000, matching the detail-level pair above, which
            // carries 4 and 10000.
            this.visibleLevel17Menu.Tag = 17;
            this.formControls.menuSortDescending.Tag = 25;
            this.formControls.menuClear.Tag = 33;
            this.visibleLevelAllMenu.Tag = 10000;
        }
    }
}
