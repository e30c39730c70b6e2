/*
 * Lays out a docked, full-size grid with a right-click menu of eleven items and forwards menu
 * clicks to the control's own actions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using App.GridEditing;

namespace SymbolManager2
{

    public partial class CtlSecurityDetailsVirtual : UserControl
    {

        /// <summary>
        /// Creates every control before configuring any of them, so the menu's item list can
        /// reference all items at once; the report and second delete items start hidden.
        /// </summary>
        private void InitializeComponent() {

            this.components = new System.ComponentModel.Container();
            this.superGrid = new beeUI.beeSuperGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridSelection.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firstSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.gridSelection.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secondSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.reportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridSelection.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridSelection.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thirdSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            DataManagerExt.BeginControlUpdate<Control>(this.contextMenu, 691, 'ʝ');
            ControlStateHelper.SuspendAndHide<Control>(this, 'ʾ', 672);
            //
            // superGrid
            //
            ProgressDialog.SetBackColor<Control>(this.superGrid, CommissionForm.GetGridBackColor('\u0381', 903), 915, 991);
            ControlStateHelper.SetDock<Control>(this.superGrid, System.Windows.Forms.DockStyle.Fill, 'ˣ', 660);
            DataManagerExt.SetExpandButtonType<SuperGridControl>(this.superGrid, ExpandButtonType.None, '́', 'ͅ');
            SecurityGridPanel.SetForeColor<Control>(this.superGrid, Resources.NewSecurities.Common.ResolveColor(273, 342), 219, 'Ì');
            MainForm2.SetLicenseKey<SuperGridControl, string>(this.superGrid, BrokerCostsWizardForm.DecodeString(1329797081, 'k', 0), 695, 'ʺ');
            Resources.Forms.FormDividends.SetLocation<Control>(this.superGrid, new System.Drawing.Point(0, 0), '̔', 882);
            Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(this.superGrid, DataFeedForm.DecodeString(5, 9L, 1083098447), 'ύ', 953);
            Editors.FormIBContractID.SetGridPanelOption<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, '˄', 'ː'), false, 182, 231);
            UiHelpers.SetGridPanelFlags<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'ʜ', 'ʈ'), true, 878, 783);
            SymbolLegendForm.ConfigureGridPanel<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, '̫', '̿'), true, 63, 10);
            BrokerEditForm.SetColumnAutoSize<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'Ǿ', 'Ǫ'), DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill, 650, 648);
            BrokerTransactionDialog.SetHeaderRowHeight<GridColumnHeader>(Bootstrap.GetColumnHeader<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'f', 'r'), 'ī', 'Ă'), 40, 'ɓ', 'ɾ');
            SplashForm.ApplyGridPanelEditOptions<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, '\u0093', '\u0087'), false, '˖', 'ˈ');
            this.SetExpandButtonType<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'ƅ', 'Ƒ'), ExpandButtonType.Square, 595, 'ə');
            Resources.NewSecurities.Common.SetFilterLevel<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'Ȩ', 'ȼ'), FilterLevel.Root, 90, 108);
            Resources.Forms.FormMarkets.SetWatermarkText<string, GridGroupByRow>(FileBrowserForm.GetGroupByRow<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, '̽', '̩'), 'ǡ', 416), ComboBoxHelpers.GetCachedString('\u0088', 3, 1185774592, null), 321, 'Ĝ');
            Editors.FormIBContractID.SetGridPanelOption<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, '̘', '̌'), false, 771, 849);
            ProgressDialog.SetGridFlags<GridContainer>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'Ő', 'ń'), true, 133, 'À');
            Resources.Forms.FormTicks.ApplyRowHeaderOffset<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'é', 'ý'), 1, 773, 850);
            UiHelpers.SetRowHeaderWidth<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'd', 'p'), 40, 722, '˗');
            DataGridForm.SetCheckBoxVisible<GridContainer>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'i', '}'), false, ';', '4');
            Resources.Forms.OptionsPanel.ApplyGridPanelOptions<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'h', '|'), false, 380, 'Ĭ');
            ConnectDialog.ApplyGridPanelFlag<GridPanel>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'ċ', 'ğ'), true, 257, 262);
            ProgressDialog.SetGridFlags<GridContainer>(SymbolLegendForm.GetPrimaryGridPanel<SuperGridControl>(this.superGrid, 'Ė', 'Ă'), false, 573, 'ɻ');
            ComboEditHelper.SetControlSize<Control>(this.superGrid, new System.Drawing.Size(747, 530), 'õ', '¥');
            SymbolGridForm.SetTabIndex<Control>(this.superGrid, 13, 717, 655);
            Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(this.superGrid, DataManagerExt.ResolveText(0, 3, null, 62029164), '\u0019', 106);
            //
            // contextMenu
            //
            BrokerSelectionForm.AddToolStripItems<ToolStripItemCollection>(ControlStateHelper.GetItems<ToolStrip>(this.contextMenu, 'Ǿ', 406), new System.Windows.Forms.ToolStripItem[] {
                this.gridSelection.copyMenuItem,
                this.deleteMenuItem,
                this.firstSeparator,
                this.gridSelection.pasteMenuItem,
                this.secondSeparator,
                this.reportMenuItem,
                this.gridSelection.deleteMenuItem,
                this.exportMenuItem,
                this.gridSelection.editMenuItem,
                this.thirdSeparator,
                this.closeMenuItem}, 85, 14);
            Resources.Forms.FormBrokerCosts.SetControlText<Control, string>(this.contextMenu, MainForm2.DecodeString(null, 25, 1025423867, 5), '%', 81);
            ComboEditHelper.SetControlSize<Control>(this.contextMenu, new System.Drawing.Size(181, 220), 'Ø', '\u0088');
            //
            // gridSelection.copyMenuItem
            //
            Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(this.gridSelection.copyMenuItem, Resources.Forms.FormWizardCommissioni.DecodeString(235223290, 'u', 2), '͉', 878);
            OptionChainForm.SetItemSize<ToolStripItem>(this.gridSelection.copyMenuItem, new System.Drawing.Size(180, 22), 50, 96);
            UiHelpers.SetItemText<ToolStripItem, string>(this.gridSelection.copyMenuItem, BrokerCostsWizardForm.DecodeString(1329791269, 'l', 6), 'Ȑ', 554);
            //
            // deleteMenuItem
            //
            Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(this.deleteMenuItem, ComboBoxHelpers.GetCachedString('\u0011', 6, 1185772302, null), '°', 151);
            OptionChainForm.SetItemSize<ToolStripItem>(this.deleteMenuItem, new System.Drawing.Size(180, 22), 523, 601);
            UiHelpers.SetItemText<ToolStripItem, string>(this.deleteMenuItem, DataFeedForm.DecodeString(7, 2L, 1083102455), '\u0001', 59);
            //
            // firstSeparator
            //
            Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(this.firstSeparator, MainForm2.DecodeString(null, 3, 1025422893, 2), 'Ĝ', 315);
            OptionChainForm.SetItemSize<ToolStripItem>(this.firstSeparator, new System.Drawing.Size(177, 6), 187, 233);
            //
            // gridSelection.pasteMenuItem
            //
            Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(this.gridSelection.pasteMenuItem, ComboBoxHelpers.GetCachedString('\u008C', 8, 1185772397, null), 'ƞ', 441);
            OptionChainForm.SetItemSize<ToolStripItem>(this.gridSelection.pasteMenuItem, new System.Drawing.Size(180, 22), 324, 278);
            UiHelpers.SetItemText<ToolStripItem, string>(this.gridSelection.pasteMenuItem, BrokerCostsWizardForm.DecodeString(1329791281, '"', 6), 'ǂ', 504);
            //
            // secondSeparator
            //
            Resources.NewSecurities.Common.SetItemName<string, ToolStripItem>(this.secondSeparator, ComboBoxHelpers.GetCachedString('\u0091', 1, 1185771134, null), '\u00A0', 135);
            OptionChainForm.SetItemSize<ToolStripItem>(this.secondSeparator, new System.Drawing.Size(177, 6), 915, 961);
            //
            // reportMenuItem
            //
            this.reportMenuItem.Name = Resources.Forms.FormWizardCommissioni.DecodeString(235223058, 'Ù', 7);
            this.reportMenuItem.Size = new System.Drawing.Size(180, 22);
            this.reportMenuItem.Text = BrokerCostsWizardForm.DecodeString(1329791243, '\u007F', 8);
            this.reportMenuItem.Visible = false;
            //
            // gridSelection.deleteMenuItem
            //
            this.gridSelection.deleteMenuItem.CheckOnClick = true;
            this.gridSelection.deleteMenuItem.Name = ComboBoxHelpers.GetCachedString('£', 4, 1185772400, null);
            this.gridSelection.deleteMenuItem.Size = new System.Drawing.Size(180, 22);
            this.gridSelection.deleteMenuItem.Text = DataFeedForm.DecodeString(7, 14L, 1083102368);
            this.gridSelection.deleteMenuItem.Visible = false;
            //
            // exportMenuItem
            //
            this.exportMenuItem.Name = this.DecodeString(2069681100, 16, 1, 0);
            this.exportMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exportMenuItem.Text = MainForm2.DecodeString(null, 24, 1025422850, 0);
            //
            // gridSelection.editMenuItem
            //
            this.gridSelection.editMenuItem.Name = Resources.Forms.FormWizardCommissioni.DecodeString(235223065, 'r', 1);
            this.gridSelection.editMenuItem.Size = new System.Drawing.Size(180, 22);
            this.gridSelection.editMenuItem.Text = BrokerCostsWizardForm.DecodeString(1329791235, 'ñ', 8);
            //
            // thirdSeparator
            //
            this.thirdSeparator.Name = DataFeedForm.DecodeString(1, 12L, 1083102377);
            this.thirdSeparator.Size = new System.Drawing.Size(177, 6);
            //
            // closeMenuItem
            //
            this.closeMenuItem.Name = DataManagerExt.ResolveText(3, 4, null, 62026144);
            this.closeMenuItem.Size = new System.Drawing.Size(180, 22);
            this.closeMenuItem.Text = Resources.Forms.FormWizardCommissioni.DecodeString(235223092, '\u0003', 3);
            //
            // CtlSecurityDetailsVirtual
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.superGrid);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(ComboBoxHelpers.GetCachedString('¯', 7, 1185774678, null), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Name = this.DecodeString(2069679211, 17, 30, 4);
            this.Size = new System.Drawing.Size(747, 530);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Each click handler here passes straight to the matching action and ignores sender and
        /// event arguments.
        /// </summary>
        private void OnNewFuturesChainClick(object sender, EventArgs e)
        {
            this.NewFuturesChain();
        }

        private void OnNewOptionsChainClick(object sender, EventArgs e)
        {
            this.NewOptionsChain();
        }

        private void OnSetDividendsClick(object sender, EventArgs e)
        {
            this.SetDividends();
        }

        private void OnTakeOwnershipClick(object sender, EventArgs e)
        {
            this.TakeOwnership();
        }

        private void OnGiveOwnershipClick(object sender, EventArgs e)
        {
            this.GiveOwnership();
        }

        private void OnDeleteSelectedItemClick(object sender, EventArgs e)
        {
            this.DeleteSelectedItem();
        }
    }
}
