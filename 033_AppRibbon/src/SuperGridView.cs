/*
 * Shows a sorted set of string key/value settings as a read-only, two-column SuperGrid docked
 * inside a panel, with key cells drawn in bold and value cells in italic. LoadSettingsGrid
 * rebuilds the rows and keeps only the keys for which SnapshotCache.Find returns a TitledNotifier.
 * Pressing Enter or clicking a cell reads a TitledNotifier back from a row, calls its
 * RaiseChanged, and then raises the refresh handlers stored in state.Ⴍ. Escape raises the
 * page-changed handlers instead. The constructor runs InitializeComponent before InitializeColumns
 * and before wiring the grid events, because both need the grid it creates. The static helpers at
 * the end act only when the XOR of their two key arguments equals a fixed value, or, for the two
 * command methods, falls in a small range that picks the action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Ribbon
{
    internal sealed partial class SuperGridView : UserControl
    {
        /// <summary>
        /// Tags the two grid columns. InitializeColumns stores these values in each column tag, and
        /// OnGridGetCellStyle casts them back to choose the cell font.
        /// </summary>
        private enum ColumnKind
        {
            Key,
            Value
        }

        /// <summary>
        /// Font for value cells. It is created in the constructor, released in Dispose, and nulled
        /// there so a second Dispose skips it.
        /// </summary>
        private Font italicFont;

        /// <summary>
        /// Handlers raised when Escape is released in the grid. They are managed only through
        /// AddPageChangedHandler and RemovePageChangedHandler.
        /// </summary>
        private EventHandler pageChanged;

        private DevComponents.DotNetBar.PanelEx panel;

        private beeUI.beeSuperGrid grid;

        /// <summary>
        /// Shared state for this view. It holds the refresh delegate Ⴍ, the bold key-column font
        /// ns, the value stored in Ⴄ by the constructor, and the disposable Ⴅ that Dispose
        /// releases.
        /// </summary>
        private brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.ChartsState state;

        /// <summary>
        /// Adds a refresh handler without a lock. The loop reads the current delegate, builds the
        /// combined delegate, and swaps it in only if the field still holds what was read. If
        /// another thread changed the field in between, the loop retries with the new value, so no
        /// concurrent add is lost. A null handler leaves the delegate unchanged.
        /// </summary>
        public void AddRefreshHandler(EventHandler handler)
        {
            EventHandler eventHandler = state.Ⴍ;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref state.Ⴍ, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Mirrors AddRefreshHandler but uses Delegate.Remove. Removing a handler that was never
        /// added leaves the delegate as it is, and the exchange then succeeds on the first pass.
        /// </summary>
        public void RemoveRefreshHandler(EventHandler handler)
        {
            EventHandler eventHandler = state.Ⴍ;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref state.Ⴍ, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Uses the same compare-and-swap retry loop as AddRefreshHandler, but on pageChanged, so
        /// handlers added from different threads are all kept.
        /// </summary>
        public void AddPageChangedHandler(EventHandler handler)
        {
            EventHandler eventHandler = pageChanged;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref pageChanged, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        /// <summary>
        /// Uses the compare-and-swap loop with Delegate.Remove on pageChanged. When the last
        /// handler is removed the field becomes null, and the Escape branch then raises nothing.
        /// </summary>
        public void RemovePageChangedHandler(EventHandler handler)
        {
            EventHandler eventHandler = pageChanged;
            EventHandler eventHandler2;
            do
            {
                eventHandler2 = eventHandler;
                EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, handler);
                eventHandler = Interlocked.CompareExchange(ref pageChanged, value2, eventHandler2);
            }
            while (eventHandler != eventHandler2);
        }

        public SuperGridView()
        {
            // state must exist before anything else, because the handle, the font setup and every
            // event handler below read or write its fields.
            state = new brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.ChartsState();
            InitializeComponent();
            brameDor.Forms.FrmNotifyFeatureTriggerLevels.PrepareControl(this, 27, 112);
            if (!brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴄ(this, 354, 282))
            {
                CreateHandle();
            }
            // Reading Handle forces the window handle to be created if it does not exist yet. The
            // handle is therefore guaranteed whichever way the check above went.
            _ = base.Handle;
            int threadId = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴀ(System.Threading.Thread.CurrentThread, '\u0017', 71);
            state.Ⴄ = threadId;
            // The bold font goes into state.ns rather than a field of this class. Dispose releases
            // it from there.
            object obj = new Font(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ(this, 692, 643), FontStyle.Bold);
            state.ns = (Font)obj;
            italicFont = new Font(brameDor.MethodExtensions.Ⴐ(brameDor.Resources.Forms.Aphorisms.Ⴐ(brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ(this, 252, 203), 854, 822), 'Ǚ', 389), 8.25f, FontStyle.Italic);
            // Runs after InitializeComponent so that the grid exists and this.Font already holds
            // the 9-point font that the columns are built with.
            InitializeColumns();
            ScanStatusControl.Ⴀ(grid, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴅ(this, 103, 80), 'ϼ', 902);
            PowerSavingsPanel.ApplyGridPanelHeaders(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 172, 183), false, 239, 175);
            PowerSavingsPanel.ApplyGridPanelHeaders(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 593, 586), false, 208, 145);
            brameDor.MethodExtensions.Ⴅ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 57, 34), false, 371, 'č');
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.Ⴐ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 51, 40), true, 'Ũ', 276);
            // These settings repeat or extend the designer values. Together they give single-row,
            // row-granular selection with no group-by row and no grid lines.
            grid.PrimaryGrid.MultiSelect = false;
            grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
            grid.PrimaryGrid.GroupByRow.Visible = false;
            grid.PrimaryGrid.NoRowsText = PowerSavingsPanel.DecodeString(25442817, 14, 9, 3);
            grid.PrimaryGrid.GridLines = GridLines.None;
            grid.AllowDrop = false;
            // The three handlers are attached last, so no key, click or style event can reach a
            // grid that is only half configured.
            grid.KeyUp += new KeyEventHandler(OnGridKeyUp);
            grid.CellClick += new EventHandler<GridCellClickEventArgs>(OnGridCellClick);
            grid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(OnGridGetCellStyle);
        }

        /// <summary>
        /// Each disposable is released only once. Its field is set to null after release, so a
        /// repeated Dispose(true) skips it. base.Dispose runs in every case, including when
        /// disposing is false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (state.ns != null)
                {
                    WelcomeView.Ⴓ(state.ns, 160, 185);
                    state.ns = null;
                }
                if (italicFont != null)
                {
                    WelcomeView.Ⴓ(italicFont, 49, 40);
                    italicFont = null;
                }
                if (state.Ⴅ != null)
                {
                    state.Ⴅ.Dispose();
                    state.Ⴅ = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds exactly two columns, key then value. Both are left-aligned, auto-sized and
        /// read-only, and each carries its ColumnKind in columnID for the style handler.
        /// </summary>
        private void InitializeColumns()
        {
            List<beeUI.GenericColumnTag> columns;
            columns = new List<beeUI.GenericColumnTag>
            {
                new beeUI.GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnKind.Key,
                    HeaderText = brameDor.Resources.Forms.frmMain.Ⴍ('»', 869900084, 8),
                    ReadOnly = true
                },
                new beeUI.GenericColumnTag
                {
                    Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
                    AutoSize = true,
                    columnID = ColumnKind.Value,
                    HeaderText = brameDor.Resources.Forms.Ribbon.RibbonWindow.Ⴍ(typeof(MainRibbonForm.ControlLinkHolder), 2043845901, 8),
                    ReadOnly = true
                }
            };
            beeUI.GenericColumnTag.CreateColumns(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 322, 345), columns, this.Font);
        }

        /// <summary>
        /// Replaces every row with one row per setting. A null dictionary returns at once and
        /// leaves the grid untouched. The SortedDictionary keeps rows in ordinal key order. Keys
        /// that SnapshotCache.Find does not resolve are skipped. For example, {A, B, C} where only
        /// B resolves yields one row, B.
        /// </summary>
        public void LoadSettingsGrid(SortedDictionary<string, string> settings)
        {
            if (settings == null)
            {
                return;
            }
            brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.Ⴗ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 391, 412), 61, 93);
            // The old rows are cleared before the new ones are added. If an exception is thrown
            // partway, it is logged and the grid keeps only the rows added so far.
            try
            {
                ((DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridElement>)LanguageSelectorControl.GetGridRows(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 843, 848), 745, 745)).Clear();
                IEnumerator<KeyValuePair<string, string>> enumerator;
                enumerator = settings.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<string, string> entry = enumerator.Current;
                        // Rows are created only for keys that have a notifier, so every row added
                        // here has a notifier passed along with it. The key and click handlers
                        // rely on this.
                        TitledNotifier notifier = SnapshotCache.Find(entry.Key);
                        if (notifier == null)
                        {
                            continue;
                        }
                        GridRow row = new GridRow(entry.Key, entry.Value);
                        ResourceLookup.ႥႰ<GridElement, object>(row, notifier, 829, 787);
                        ((DevComponents.DotNetBar.SuperGrid.Primitives.CustomCollection<GridElement>)LanguageSelectorControl.GetGridRows(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 518, 541), 652, 652)).Add(row);
                    }
                }
                finally
                {
                    // Disposes the enumerator even if building or adding a row throws. The outer
                    // catch then logs the exception.
                    enumerator?.Dispose();
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
            finally
            {
                // Runs in the finally so that the data update is ended on success, after a logged
                // exception, and after an empty loop alike.
                grid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Multiplies a per-row value from the grid by the current row count. An empty grid gives
        /// 0. For example, a value of 22 with 5 rows gives 110.
        /// </summary>
        public int GetTotalGridHeight()
        {
            return brameDor.Resources.Forms.Ribbon.RibbonTPOImages.Ⴗ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 898, 921), 997, 'ν') * ((GridContainer)grid.PrimaryGrid).Rows.Count;
        }

        /// <summary>
        /// Enter acts on the first row in the enumeration that is a GridRow with a TitledNotifier.
        /// It marks the key as handled, raises that notifier, fires the refresh handlers, and
        /// returns, so at most one row is raised. If no row qualifies, control falls through to the
        /// Escape check, which does not match Enter, so nothing happens.
        /// </summary>
        private void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyCharts.Ⴍ(e, 916, 929) == Keys.Return)
            {
                IEnumerator enumerator = brameDor.Resources.UserControls.Sidebar.ctlSidebarAlerts.Ⴅ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 270, 277), 'ê', '\u009F').GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        GridRow row = enumerator.Current as GridRow;
                        if (row == null)
                        {
                            continue;
                        }
                        TitledNotifier notifier = brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴐ<GridElement>(row, 527, 'Ȇ') as TitledNotifier;
                        if (notifier == null)
                        {
                            continue;
                        }
                        AlertSettingsPanel.SetKeyEventHandled(e, true, 975, 'ϼ');
                        notifier.RaiseChanged();
                        // The refresh handlers run after RaiseChanged. Listeners therefore see the
                        // notifier's change before the refresh.
                        state.Ⴍ?.Invoke(this, EventArgs.Empty);
                        return;
                    }
                }
                finally
                {
                    (enumerator as IDisposable)?.Dispose();
                }
            }
            // Escape consumes the key and only raises pageChanged. It does not touch any row's
            // notifier.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                pageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each guard returns quietly on missing event data, a missing row, or a row without a
        /// TitledNotifier. Only a row that passes all three triggers RaiseChanged and then the
        /// refresh handlers, in the same order as Enter.
        /// </summary>
        private void OnGridCellClick(object sender, GridCellClickEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴐ<GridCellEventArgs>(e, '@', ']') == null)
            {
                return;
            }
            GridRow row = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.Ⴍ(brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴐ<GridCellEventArgs>(e, 'ƒ', 'Ə'), 480, 398);
            if (row == null)
            {
                return;
            }
            TitledNotifier notifier = brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴐ<GridElement>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.Ⴍ(brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴐ<GridCellEventArgs>(e, 'Ǩ', 'ǵ'), 154, 244), 953, 'ΰ') as TitledNotifier;
            if (notifier == null)
            {
                return;
            }
            notifier.RaiseChanged();
            state.Ⴍ?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets fonts per column. Key cells get the bold font in state.ns, value cells get
        /// italicFont, and any cell without a GenericColumnTag keeps its default style.
        /// </summary>
        private void OnGridGetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e == null)
            {
                return;
            }
            if (brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴐ<GridCellEventArgs>(e, 'Ǣ', 'ǿ') == null)
            {
                return;
            }
            if (brameDor.MethodExtensions.Ⴈ(brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴐ<GridCellEventArgs>(e, 'Ķ', 'ī'), 167, '²') == null)
            {
                return;
            }
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.ႥႳ(e, 360, 317) == null)
            {
                return;
            }
            beeUI.GenericColumnTag tag = brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴐ<GridElement>(brameDor.MethodExtensions.Ⴈ(brameDor.Resources.Forms.Ribbon.RibbonTools.Ⴐ<GridCellEventArgs>(e, 'ǀ', 'ǝ'), 852, '́'), 823, '̾') as beeUI.GenericColumnTag;
            if (tag == null)
            {
                return;
            }
            ColumnKind column = (ColumnKind)tag.columnID;
            if (column == ColumnKind.Key)
            {
                e.Style.Font = state.ns;
            }
            else if (column == ColumnKind.Value)
            {
                e.Style.Font = italicFont;
            }
        }

        /// <summary>
        /// Builds the panel and grid. The grid is added to the panel's controls, both are docked to
        /// fill at 710x359, and the panel is added to this control. The grid is configured as
        /// read-only, without checkboxes, tree buttons or filtering, and with 40-pixel headers.
        /// </summary>
        private void InitializeComponent()
        {
            panel = new DevComponents.DotNetBar.PanelEx();
            grid = new beeUI.beeSuperGrid();
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴈ(panel, 935, 959);
            brameDor.Resources.UserControls.Sidebar.chartBacktest.Ⴀ(this, 'Ȃ', 635);
            brameDor.Resources.Forms.Ribbon.RibbonBroker.Ⴈ(panel, Color.Empty, 970, 1006);
            brameDor.DataManagerExt.Ⴄ(panel, eDotNetBarStyle.Office2016, '±', 223);
            ResourceLookup.ႥႳ(panel, 43, 2).Add(grid);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.Ⴍ(panel, Color.Empty, 452, 508);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴄ(panel, DockStyle.Fill, '̳', 873);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.Ⴅ(panel, new Point(0, 0), 442, 'Ɠ');
            brameDor.Resources.Forms.Common.Ⴅ(panel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySmile.Ⴓ(493963796, 0, 'S'), 672, 743);
            brameDor.Resources.Forms.Aphorisms.Ⴓ(panel, new Size(710, 359), 468, 479);
            brameDor.Forms.FrmNotifyFeatureTriggerLevels.ႤႤ(GetItemStyle(panel, 435, 'ƙ'), StringAlignment.Center, 'Ɇ', 'ɓ');
            ScanStatusControl.SetColorSchemePart(brameDor.Resources.Forms.frmAbout.Ⴍ<DevComponents.DotNetBar.ItemStyle>(GetItemStyle(panel, 928, 'Ί'), 'ƀ', 'Ƭ'), eColorSchemePart.PanelBackground, 'ˎ', 763);
            ScanStatusControl.SetColorSchemePart(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴅ<DevComponents.DotNetBar.ItemStyle>(GetItemStyle(panel, 989, 'Ϸ'), 99, 125), eColorSchemePart.PanelBackground2, 'Ņ', 368);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.Ⴐ(GetItemStyle(panel, 465, 'ǻ'), eBorderType.SingleLine, 351, 355);
            ScanStatusControl.SetColorSchemePart(brameDor.Resources.Forms.frmAbout.Ⴍ<DevComponents.DotNetBar.ItemStyle>(GetItemStyle(panel, 257, 'ī'), 'Ė', 'Ļ'), eColorSchemePart.PanelBorder, 'ȅ', 560);
            ScanStatusControl.SetColorSchemePart(brameDor.frmAbout.ႠႷ<DevComponents.DotNetBar.ItemStyle>(GetItemStyle(panel, 198, 'ì'), 621, 'ɍ'), eColorSchemePart.PanelText, '@', 117);
            brameDor.Resources.Forms.Ribbon.RibbonChart_it.Ⴗ<DevComponents.DotNetBar.ItemStyle>(GetItemStyle(panel, 201, 'ã'), 90, 'ʈ', '˛');
            brameDor.Resources.Forms.Ribbon.RibbonWindow.ႰႭ(panel, 0, '\u0001', 32);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.Ⴄ(grid, DockStyle.Fill, 'ˇ', 669);
            brameDor.Forms.Subviews.CtlSettingsMessages.Ⴓ(grid, ExpandButtonType.None, 16, 24);
            brameDor.MainWindowWorkspace.Ⴀ(brameDor.Resources.Forms.frmMainImages.ႰႭ(grid, '͕', 'ͭ'), ThemeSettingsControl.GetAccentColor('ė', 'ŵ'), 171, 232);
            brameDor.Resources.Forms.Ribbon.RibbonNew.Ⴃ(grid, ResourceLookup.Ⴐ(13, typeof(brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist), 7, 1178898571), 'Ϥ', 999);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategySimpleGridAnalysis.Ⴅ(grid, new Point(0, 0), 127, 'V');
            brameDor.Resources.Forms.Common.Ⴅ(grid, brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014572, null, 2, 9), 685, 746);
            brameDor.MethodExtensions.Ⴅ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 267, 272), false, 446, 'ǀ');
            brameDor.GlobalWorkspace.Ⴈ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 81, 74), true, 894, 882);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴐ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 798, 773), true, 650, 734);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator3D.Ⴃ(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴅ(grid, 132, 159), ColumnAutoSizeMode.Fill, 'ʵ', 697);
            grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            grid.PrimaryGrid.FilterLevel = FilterLevel.None;
            grid.PrimaryGrid.GroupByRow.WatermarkText = ResourceLookup.Ⴐ(12, typeof(ResourceLookup), 0, 1178898603);
            grid.PrimaryGrid.MultiSelect = false;
            ((GridContainer)grid.PrimaryGrid).ReadOnly = true;
            grid.PrimaryGrid.RowHeaderIndexOffset = 1;
            grid.PrimaryGrid.RowHeaderWidth = 40;
            ((GridContainer)grid.PrimaryGrid).ShowCheckBox = false;
            grid.PrimaryGrid.ShowDropShadow = false;
            grid.PrimaryGrid.ShowRowGridIndex = true;
            ((GridContainer)grid.PrimaryGrid).ShowTreeButton = false;
            grid.Size = new Size(710, 359);
            grid.TabIndex = 0;
            grid.Text = PowerSavingsPanel.DecodeString(25442842, 8, 9, 0);
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(panel);
            this.DoubleBuffered = true;
            this.Font = new Font(brameDor.Resources.UserControls.ctlWelcome.Ⴗ(844014572, null, 6, 0), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Name = brameDor.Resources.Forms.frmMainImages.Ⴍ(8, 15, 323201265, 31);
            base.Size = new Size(710, 359);
            ((System.Windows.Forms.Control)panel).ResumeLayout(false);
            ((System.Windows.Forms.Control)this).ResumeLayout(false);
        }

        /// <summary>
        /// Runs once before the first SuperGridView is created or any static helper below is
        /// called.
        /// </summary>
        [SecuritySafeCritical]
        static SuperGridView()
        {
            brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴍ();
        }

        /// <summary>
        /// Returns the panel's style only when keyA XOR keyB is 42, and null otherwise. For
        /// example, 435 XOR 'ƙ' (409) is 42, so InitializeComponent's calls get the style.
        /// </summary>
        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.ItemStyle GetItemStyle<T0>(T0 target, short keyA, char keyB) where T0 : DevComponents.DotNetBar.PanelEx
        {
            if ((keyA ^ keyB) != 42)
            {
                return null;
            }
            object style;
            style = target.Style;
            return style as DevComponents.DotNetBar.ItemStyle;
        }

        /// <summary>
        /// Writes the mode to beeSettings.IB.FutureChainMode only when the keys XOR to 34. Any
        /// other pair does nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetFutureChainMode(int mode, short keyA, short keyB)
        {
            if ((keyB ^ keyA) == 34)
            {
                beeSettings.IB.FutureChainMode = mode;
            }
        }

        /// <summary>
        /// A key mismatch returns null rather than an empty enumerator, so callers must check
        /// before calling MoveNext.
        /// </summary>
        [SecuritySafeCritical]
        internal static IEnumerator GetEnumeratorOf<T0>(T0 source, int keyA, short keyB) where T0 : IEnumerable
        {
            if ((keyB ^ keyA) != 32)
            {
                return null;
            }
            return source.GetEnumerator();
        }

        [SecuritySafeCritical]
        internal static void SetSizeType<T0>(T0 style, SizeType sizeType, int keyA, char keyB) where T0 : TableLayoutStyle
        {
            if ((keyB ^ keyA) == 112)
            {
                style.SizeType = sizeType;
            }
        }

        /// <summary>
        /// A key mismatch returns (0,0), which cannot be told apart from a real cursor at the
        /// screen origin.
        /// </summary>
        [SecuritySafeCritical]
        internal static Point GetCursorPosition(int keyA, short keyB)
        {
            if ((keyB ^ keyA) != 73)
            {
                return default(Point);
            }
            return Cursor.Position;
        }

        /// <summary>
        /// The path is cast to string. With matching keys, a non-string argument throws
        /// InvalidCastException, while a mismatch returns DateTime.MinValue without touching the
        /// file system.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime GetFileLastAccess<T0>(T0 path, char keyA, char keyB) where T0 : class
        {
            if ((keyA ^ keyB) != 60)
            {
                return default(DateTime);
            }
            return File.GetLastAccessTime((string)(object)path);
        }

        /// <summary>
        /// A key mismatch yields false whatever the flag holds.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool GetThreadSafeValue<T0>(T0 flag, char keyA, char keyB) where T0 : calneVo.ThreadSafeBool
        {
            if ((keyB ^ keyA) != 76)
            {
                return false;
            }
            return flag.Value;
        }

        [SecuritySafeCritical]
        internal static galdaLio.Analysis.OptionEvaluatorInput GetOptionEvaluatorInput<T0>(T0 evaluator, int keyA, char keyB) where T0 : IxroLio.Tools.ctlOptionEvaluator
        {
            if ((keyB ^ keyA) != 17)
            {
                return null;
            }
            return evaluator.Chart2D_Input;
        }

        /// <summary>
        /// Returns the chart's Race value only when the keys XOR to 83, and false otherwise.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool GetRaceFlag<T0>(T0 chart, int keyA, int keyB) where T0 : velroLio.TPOChart
        {
            if ((keyA ^ keyB) != 83)
            {
                return false;
            }
            return chart.Race;
        }

        [SecuritySafeCritical]
        internal static object GetContainerControl<T0>(T0 item, char keyA, short keyB) where T0 : DevComponents.DotNetBar.BaseItem
        {
            if ((keyB ^ keyA) != 62)
            {
                return null;
            }
            return item.ContainerControl;
        }

        /// <summary>
        /// Writes the bytes only when the keys XOR to 46. Otherwise the writer is left unchanged.
        /// </summary>
        [SecuritySafeCritical]
        internal static void WriteBytes<T0>(T0 writer, byte[] data, int keyA, char keyB) where T0 : BinaryWriter
        {
            if ((keyB ^ keyA) == 46)
            {
                writer.Write(data);
            }
        }

        /// <summary>
        /// Reads a chart template from the reader only when the keys XOR to 25. On a mismatch it
        /// returns null and the stream position does not move.
        /// </summary>
        [SecuritySafeCritical]
        internal static beeChart.ChartTemplate ReadTemplate<T0>(T0 reader, int keyA, short keyB) where T0 : BinaryReader
        {
            if ((keyB ^ keyA) != 25)
            {
                return null;
            }
            return beeChart.SerializationSupport.ReadChartTemplate(reader);
        }

        /// <summary>
        /// The XOR of the keys minus 9 selects one of eight strategy actions, 0 through 7. For
        /// example, an XOR of 12 gives 3 and runs AddFuture. Results outside 0 through 7 do
        /// nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void RunStrategyCommand<T0>(T0 strategy, char keyA, short keyB) where T0 : IxroLio.Strategy.Controls.ctlStrategy
        {
            switch ((keyA ^ keyB) - 9)
            {
                case 0:
                    strategy.OpenVolatilityDesignerFromFile();
                    break;
                case 1:
                    strategy.ComparisonOpenQuickCompare();
                    break;
                case 2:
                    strategy.BasketFlatAll();
                    break;
                case 3:
                    strategy.AddFuture();
                    break;
                case 4:
                    strategy.WorkflowEdit();
                    break;
                case 5:
                    strategy.WorkflowCancelChanges();
                    break;
                case 6:
                    strategy.VolatilityLoadSkewness2();
                    break;
                case 7:
                    strategy.VolatilitySaveSkewness3();
                    break;
            }
        }

        /// <summary>
        /// Sets the drop-down style only when the keys XOR to 124.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetDropDownStyle<T0>(T0 item, ComboBoxStyle style, int keyA, int keyB) where T0 : DevComponents.DotNetBar.ComboBoxItem
        {
            if ((keyB ^ keyA) == 124)
            {
                item.DropDownStyle = style;
            }
        }

        /// <summary>
        /// The XOR of the keys minus 55 selects the action: 0 saves the layout and 1 opens the
        /// chart settings. Any other value does nothing.
        /// </summary>
        [SecuritySafeCritical]
        internal static void RunPortfolioCommand<T0>(T0 portfolio, int keyA, short keyB) where T0 : IxroLio.Portfolio.ctlIxroLioPortfolio
        {
            switch ((keyB ^ keyA) - 55)
            {
                case 0:
                    portfolio.SaveLayout();
                    break;
                case 1:
                    portfolio.OpenChartsSettings();
                    break;
            }
        }

        /// <summary>
        /// Groups references to menu, button and welcome-button controls in a single object. No
        /// member here assigns or reads them.
        /// </summary>
        internal sealed class WelcomeButtons
        {
            internal ToolStripMenuItem openMenuItem;

            internal ButtonX saveButton;

            internal ButtonX cancelButton;

            internal ButtonX deleteButton;

            internal ButtonX refreshButton;

            internal ButtonX exportButton;

            internal ButtonX printButton;

            internal ButtonX helpButton;

            internal beeUI.WelcomeButton newChartButton;

            internal beeUI.WelcomeButton openChartButton;

            internal beeUI.WelcomeButton newStrategyButton;

            internal beeUI.WelcomeButton openStrategyButton;

            internal beeUI.WelcomeButton newPortfolioButton;

            internal beeUI.WelcomeButton openPortfolioButton;

            internal beeUI.WelcomeButton tutorialButton;

            internal beeUI.WelcomeButton supportButton;

            internal ButtonX demoButton;

            internal ButtonX webButton;

            internal beeUI.WelcomeButton forumButton;

            internal ButtonX feedbackButton;
        }
    }
}
