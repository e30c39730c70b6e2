/*
 * Builds and drives a securities grid user control. CreateContextMenu creates a SuperGrid docked
 * to fill the control, configures its primary panel, and builds an eleven-item context menu.
 * InitializeComponent asks for confirmation, then runs one database command inside a transaction
 * on the primary connection and redraws only if nothing failed. Small event handlers forward menu
 * actions to methods of this class. The static constructor sets up state shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using SymbolManagerConnector;

namespace App.GridEditing
{
    internal sealed partial class SecuritiesGridControl : UserControl
    {
        /// <summary>
        /// Three guards return early, in this order: a null primary connection, a connection state
        /// other than Open, or a task dialog result other than 100. Past them, a transaction opens
        /// on the primary connection, one MySqlCommand runs on it, and
        /// BrokerEditForm.CommitOrRollback ends the transaction. If the command throws, the local
        /// commited flag becomes false, the same helper is called with other arguments, and the
        /// error is logged, so RequestRedraw runs only after a clean pass. Any other exception goes
        /// to the outer catch, is logged and not rethrown.
        /// </summary>
        public void InitializeComponent()
        {
            try
            {
                if (AppSettings.ConnectionPrimary == null)
                    return;

                if (UiHelpers.GetConnectionState<DbConnection>(AppSettings.ConnectionPrimary, 990, 961) != ConnectionState.Open)
                    return;

                if (DataFeedWizardForm.ShowTaskDialogResult<string, IWin32Window, string, string, string, string>(
                        SymbolManager2.Resources.Forms.Common.ResourceText17(),
                        SymbolManager2.Resources.Forms.Common.ResourceText10(),
                        new string[]
                        {
                            SymbolManager2.Resources.Forms.Common.ResourceText12(),
                            SymbolManager2.Resources.Forms.Common.ResourceText11()
                        },
                        null,
                        DataManagerExt.ResolveText(3, 15, null, 62028504),
                        DataManagerExt.ResolveText(6, 1, null, 62028509),
                        false,
                        DataManagerExt.ResolveText(8, 10, null, 62028499),
                        'Ȗ', 515) != 100)
                    return;

                bool commited = true;

                using (POTransaction dbTransaction = new POTransaction(AppSettings.ConnectionPrimary))
                {
                    try
                    {
                        using (MySqlCommand dbCommand = new MySqlCommand(ComboBoxHelpers.GetCachedString('\u001D', 5, 1185772265, null),
                            AppSettings.ConnectionPrimary))
                        {
                            SecurityGridPanel.ExecuteCommand<DbCommand>(dbCommand, 674, 678);
                        }

                        BrokerEditForm.CommitOrRollback<POTransaction>(dbTransaction, 'ȼ', 553);
                    }
                    catch (Exception err)
                    {
                        commited = false;
                        BrokerEditForm.CommitOrRollback<POTransaction>(dbTransaction, 'Ϙ', 974);
                        OptionsPanel.LogError<Exception, zalneBex.Logger>(BrokerEditForm.GetSymbolManagerLogger(452, 'Ƭ'), err, 733, 735);
                    }
                }

                if (commited)
                {
                    RequestRedraw();
                }
            }
            catch (Exception exception_)
            {
                zalneBex.Logger.SymbolManager.Error(exception_);
            }
        }

        /// <summary>
        /// All components are created first and configured afterwards. The grid, the menu and the
        /// items live on the grid object or on fields of this control, so other methods reach them
        /// only after this has run. Passing grid.Components to the ContextMenuStrip constructor
        /// adds the menu to that container, which then owns its disposal.
        /// </summary>
        private void CreateContextMenu()
        {
            grid.Components = new Container();
            grid.SuperGrid = new beeUI.beeSuperGrid();
            contextMenu = new ContextMenuStrip(grid.Components);
            grid.MenuItem1 = new ToolStripMenuItem();
            grid.MenuItem2 = new ToolStripMenuItem();
            grid.MenuSeparator = new ToolStripSeparator();
            ExportMenuItem = new ToolStripMenuItem();
            FirstSeparator = new ToolStripSeparator();
            grid.MenuItem3 = new ToolStripMenuItem();
            grid.MultiSelectMenuItem = new ToolStripMenuItem();
            grid.MenuItem4 = new ToolStripMenuItem();
            grid.MenuItem5 = new ToolStripMenuItem();
            SecondSeparator = new ToolStripSeparator();
            SettingsMenuItem = new ToolStripMenuItem();
            // Layout of the menu and of this control is suspended before the many property
            // changes. The last two lines resume both with ResumeLayout(false), which does not
            // force an immediate layout pass.
            DataManagerExt.BeginControlUpdate<Control>(contextMenu, 728, '˶');
            ControlStateHelper.SuspendAndHide<Control>(this, 'ȩ', 567);

            // 
            // superGrid
            // 
            ProgressDialog.SetBackColor<Control>(grid.SuperGrid, CommissionForm.GetGridBackColor('ɶ', 624), 947, 1023);
            // With Fill docking the grid follows the control's client area. The fixed size set
            // further down only holds until the first layout.
            ControlStateHelper.SetDock<Control>(grid.SuperGrid, DockStyle.Fill, 'ş', 296);
            DataManagerExt.SetExpandButtonType<SuperGridControl>(grid.SuperGrid, ExpandButtonType.None, 'º', '¾');
            SecurityGridPanel.SetForeColor<Control>(grid.SuperGrid, SymbolManager2.Resources.NewSecurities.Common.ResolveColor(339, 276), 811, '̼');
            MainForm2.SetLicenseKey<SuperGridControl, string>(grid.SuperGrid, BrokerCostsWizardForm.DecodeString(1329797087, '\u0083', 6), 193, 'Ì');
            FormDividends.SetLocation<Control>(grid.SuperGrid, new Point(0, 0), 'ͷ', 785);
            FormBrokerCosts.SetControlText<Control, string>(grid.SuperGrid, DataManagerExt.ResolveText(1, 9, null, 62028821), 'Ƽ', 456);

            // Every panel setting below goes to this one primary panel. HandleMultiSelectChanged
            // fetches the panel again the same way when the multi-select item changes.
            GridPanel primaryGrid = SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(grid.SuperGrid, 'Ȑ', 'Ȅ');
            SymbolManager2.Editors.FormIBContractID.SetGridPanelOption<GridPanel>(primaryGrid, false, 969, 920);
            UiHelpers.SetGridPanelFlags<GridPanel>(primaryGrid, true, 615, 518);
            SymbolLegendForm.ConfigureGridPanel<GridPanel>(primaryGrid, true, 748, 729);
            BrokerEditForm.SetColumnAutoSize<GridPanel>(primaryGrid, ColumnAutoSizeMode.Fill, 145, 147);
            BrokerTransactionDialog.SetHeaderRowHeight<GridColumnHeader>(Bootstrap.GetColumnHeader<GridPanel>(primaryGrid, 'Ŕ', 'Ž'), 40, '\u0080', '\u00AD');
            SplashForm.ApplyGridPanelEditOptions<GridPanel>(primaryGrid, false, '\u0381', 'Ο');
            CtlSecurityDetailsVirtual.SetExpandButtonType<GridPanel>(primaryGrid, ExpandButtonType.Square, 145, '\u009B');
            SymbolManager2.Resources.NewSecurities.Common.SetFilterLevel<GridPanel>(primaryGrid, FilterLevel.None, 513, 567);
            FormMarkets.SetWatermarkText<string, GridGroupByRow>(FileBrowserForm.GetGroupByRow<GridPanel>(primaryGrid, 'Ȟ', 607), ComboBoxHelpers.GetCachedString('\u0015', 8, 1185774603, null), 108, '1');
            SymbolManager2.Editors.FormIBContractID.SetGridPanelOption<GridPanel>(primaryGrid, false, 411, 457);
            ProgressDialog.SetGridFlags<GridContainer>(primaryGrid, true, 106, '/');
            FormTicks.ApplyRowHeaderOffset<GridPanel>(primaryGrid, 1, 659, 708);
            UiHelpers.SetRowHeaderWidth<GridPanel>(primaryGrid, 40, 612, 'ɡ');
            DataGridForm.SetCheckBoxVisible<GridContainer>(primaryGrid, false, 'Ț', 'ȕ');
            OptionsPanel.ApplyGridPanelOptions<GridPanel>(primaryGrid, false, 720, 'ʀ');
            ConnectDialog.SetGridPanelFeature<GridPanel>(primaryGrid, true, 721, 726);
            ProgressDialog.SetGridFlags<GridContainer>(primaryGrid, false, 797, '͛');
            // 981 by 616 matches the size the control itself is given at the end, so the grid
            // starts out covering the whole control.
            ComboEditHelper.SetControlSize<Control>(grid.SuperGrid, new Size(981, 616), '¨', 'ø');
            SymbolGridForm.SetTabIndex<Control>(grid.SuperGrid, 13, 283, 345);
            FormBrokerCosts.SetControlText<Control, string>(grid.SuperGrid, DataManagerExt.ResolveText(7, 0, null, 62029163), '¡', 210);

            // 
            // contextMenuStrip
            // 
            BrokerSelectionForm.AddToolStripItems<ToolStripItemCollection>(ControlStateHelper.GetItems<ToolStrip>(contextMenu, 'ȼ', 596), new ToolStripItem[]
            {
                grid.MenuItem1,
                grid.MenuItem2,
                grid.MenuSeparator,
                ExportMenuItem,
                FirstSeparator,
                grid.MenuItem3,
                grid.MultiSelectMenuItem,
                grid.MenuItem4,
                grid.MenuItem5,
                SecondSeparator,
                SettingsMenuItem
            }, 715, 656);
            // The eleven items above appear in that order. MenuItem1, MenuItem2 and MenuSeparator
            // are hidden below, so the visible menu starts with the export item.
            FormBrokerCosts.SetControlText<Control, string>(contextMenu, BrokerCostsWizardForm.DecodeString(1329795978, 'À', 7), '̬', 856);
            // Width 181 leaves room for items 180 wide and separators 177 wide.
            ComboEditHelper.SetControlSize<Control>(contextMenu, new Size(181, 220), 'B', '\u0012');

            // 
            // MenuItem1
            // 
            SymbolManager2.Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(grid.MenuItem1, FormWizardCommissioni.DecodeString(235223280, '\u0084', 8), 'ġ', 262);
            OptionChainForm.SetItemSize<ToolStripItem>(grid.MenuItem1, new Size(180, 22), 1022, 940);
            UiHelpers.SetItemText<ToolStripItem, string>(grid.MenuItem1, BrokerCostsWizardForm.DecodeString(1329791269, 'Ê', 6), 'π', 1018);
            // MenuItem1 stays in the menu's collection while hidden, so it keeps its slot and can
            // be shown again without reordering.
            FuturesPanel.SetItemVisible<ToolStripItem>(grid.MenuItem1, false, 322, 352);

            // 
            // MenuItem2
            // 
            SymbolManager2.Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(grid.MenuItem2, ComboBoxHelpers.GetCachedString('¿', 0, 1185772296, null), 'W', 112);
            OptionChainForm.SetItemSize<ToolStripItem>(grid.MenuItem2, new Size(180, 22), 449, 403);
            UiHelpers.SetItemText<ToolStripItem, string>(grid.MenuItem2, DataFeedForm.DecodeString(0, 6L, 1083102448), 'ɿ', 581);
            FuturesPanel.SetItemVisible<ToolStripItem>(grid.MenuItem2, false, 203, 233);

            // 
            // MenuSeparator
            // 
            SymbolManager2.Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(grid.MenuSeparator, MainForm2.DecodeString(null, 18, 1025422890, 5), '͌', 875);
            // Separators are 6 high against 22 for clickable items.
            OptionChainForm.SetItemSize<ToolStripItem>(grid.MenuSeparator, new Size(177, 6), 384, 466);
            FuturesPanel.SetItemVisible<ToolStripItem>(grid.MenuSeparator, false, 479, 509);

            // 
            // ExportMenuItem
            // 
            SymbolManager2.Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(ExportMenuItem, ComboBoxHelpers.GetCachedString('\u0088', 3, 1185772390, null), 'Κ', 957);
            OptionChainForm.SetItemSize<ToolStripItem>(ExportMenuItem, new Size(180, 22), 925, 975);
            // No visibility call is made for the export item, so it keeps the default visible
            // state.
            UiHelpers.SetItemText<ToolStripItem, string>(ExportMenuItem, BrokerCostsWizardForm.DecodeString(1329791287, '6', 0), 'Ɗ', 432);

            // 
            // FirstSeparator
            // 
            SymbolManager2.Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(FirstSeparator, DataFeedForm.DecodeString(5, 12L, 1083102345), 'ʌ', 683);
            OptionChainForm.SetItemSize<ToolStripItem>(FirstSeparator, new Size(177, 6), 771, 849);

            // 
            // MenuItem3
            // 
            grid.MenuItem3.Name = FormWizardCommissioni.DecodeString(235223063, 'u', 2);
            grid.MenuItem3.Size = new Size(180, 22);
            grid.MenuItem3.Text = BrokerCostsWizardForm.DecodeString(1329791237, 'l', 6);

            // 
            // MultiSelectMenuItem
            // 
            grid.MultiSelectMenuItem.CheckOnClick = true;
            // CheckOnClick, set above, flips Checked on each click. HandleMultiSelectChanged
            // copies that state to the grid panel's MultiSelect.
            grid.MultiSelectMenuItem.Name = ComboBoxHelpers.GetCachedString('\u0011', 6, 1185772402, null);
            grid.MultiSelectMenuItem.Size = new Size(180, 22);
            grid.MultiSelectMenuItem.Text = DataFeedForm.DecodeString(7, 2L, 1083102368);

            // 
            // MenuItem4
            // 
            grid.MenuItem4.Name = CtlSecurityDetailsVirtual.DecodeString(2069681102, 3, 31, 2);
            grid.MenuItem4.Size = new Size(180, 22);
            grid.MenuItem4.Text = MainForm2.DecodeString(null, 21, 1025422854, 4);

            // 
            // MenuItem5
            // 
            grid.MenuItem5.Name = FormWizardCommissioni.DecodeString(235223065, '\u001D', 1);
            grid.MenuItem5.Size = new Size(180, 22);
            grid.MenuItem5.Text = BrokerCostsWizardForm.DecodeString(1329791246, 'Ç', 5);

            // 
            // SecondSeparator
            // 
            SecondSeparator.Name = DataFeedForm.DecodeString(7, 15L, 1083102383);
            SecondSeparator.Size = new Size(177, 6);

            // 
            // SettingsMenuItem
            // 
            SettingsMenuItem.Name = DataManagerExt.ResolveText(4, 8, null, 62026151);
            SettingsMenuItem.Size = new Size(180, 22);
            SettingsMenuItem.Text = FormWizardCommissioni.DecodeString(235223090, 'à', 5);

            // 
            // control
            // 
            AutoScaleDimensions = new SizeF(7f, 14f);
            // A design-time scale of 7 by 14 with font-based scaling lets WinForms resize children
            // proportionally when the runtime font's metrics differ.
            AutoScaleMode = AutoScaleMode.Font;
            // The grid is added as a child only after it is fully configured.
            Controls.Add(grid.SuperGrid);
            // Double buffering paints off-screen first, which cuts flicker when the grid repaints.
            DoubleBuffered = true;
            Font = new Font(ComboBoxHelpers.GetCachedString('\u0015', 8, 1185774681, null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = DataManagerExt.ResolveText(4, 0, null, 62026155);
            Size = new Size(981, 616);
            // Both resumes pass false, so any pending layout waits for the next normal layout
            // event.
            contextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs once per application domain, before the first instance is created or any static
        /// member is used.
        /// </summary>
        [SecuritySafeCritical]
        static SecuritiesGridControl()
        {
            FuturesSymbolDialog.RegisterResourceResolver();
            // ActiveConnections is static and starts empty, so every instance of this control
            // shares one list.
            ActiveConnections = new List<MainForm>();
        }

        /// <summary>
        /// These handlers ignore sender and event arguments, and each one forwards to a single
        /// method of this class.
        /// </summary>
        private void HandleRefresh(object sender, EventArgs e)
        {
            ApplyRowChange();
        }

        private void HandleClear(object sender, EventArgs e)
        {
            ShowConnectDialog();
        }

        /// <summary>
        /// Passes whatever selectedCell holds at click time, whether or not a cell has been chosen
        /// since the grid was built.
        /// </summary>
        private void GridColumnHelper(object sender, EventArgs e)
        {
            RecordCopier.ShowCellDialog(selectedCell);
        }

        private void HandleExpand(object sender, EventArgs e)
        {
            AddSelectedItem();
        }

        private void HandleSave(object sender, EventArgs e)
        {
            ApplyUserSymbolManager();
        }

        private void GridMenuHelper(object sender, EventArgs e)
        {
            ApplySymbolManagerIfChanged();
        }

        private void HandleReset(object sender, EventArgs e)
        {
            SynchronizeItems();
        }

        private void HandleMultiSelectChanged(object sender, EventArgs e)
        {
            // Copies the check mark into MultiSelect instead of toggling it, so grid and menu stay
            // in step even if this runs twice for one click.
            SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(grid.SuperGrid, '͖', '͂').MultiSelect = grid.MultiSelectMenuItem.Checked;
        }
    }
}
