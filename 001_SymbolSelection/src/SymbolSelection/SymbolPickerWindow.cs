/*
 * Shows a two-tab dialog for picking a reference symbol for a bar chart: a grid of predefined
 * symbols on one tab and a custom settings control on the other. Both sources write their result
 * into the inherited multipleSelection list and Selection, set DialogResult and close the window,
 * so the caller reads the outcome after the dialog returns. The overridden setters add, remove and
 * select the two tab items to match the show-only flags, and they push multi-select and category
 * filters down to the grid. The constructor waits for SymbolCache to finish loading before it
 * fills the settings control's combo items.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SymbolSelection
{
    internal sealed partial class SymbolPickerWindow : SymbolSelectionWindow
    {
        /// <summary>
        /// Chart passed to the grid when it builds selections from the rows the user picked.
        /// </summary>
        private readonly BarChart.BarChart barChart;
        private SymbolSettingsControl settingsControl;
        /// <summary>
        /// Created by the field initializer, so it already exists when InitializeComponent assigns
        /// its TabPanel in the constructor.
        /// </summary>
        private readonly SymbolSettingsControl.TabPanelHost panelHost = new SymbolSettingsControl.TabPanelHost();

        /// <summary>
        /// CTOR
        /// </summary>
        public SymbolPickerWindow(BarChart.BarChart bc)
        {
            // Makes the native window handle exist already in the constructor; reading Handle
            // creates it if it still does not.
            this.InitializeComponent();
            this.CreateControl();
            if (!this.IsHandleCreated)
                this.CreateHandle();
            var handle = this.Handle;
            // The icon is optional: it is loaded from the Images folder next to the application
            // only if the file exists.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Symbol.ico");
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);

            this.barChart = bc;
            var table = new SymbolGridControl();
            table.Dock = DockStyle.Fill;
            this.panelHost.Table = table;
            this.panelHost.TabPanel.Controls.Add(this.panelHost.Table);

            var settings = new SymbolSettingsControl();
            settings.Dock = DockStyle.Fill;
            this.settingsControl = settings;
            this.panelCustom.Controls.Add(this.settingsControl);

            this.Text = string.Format(BarChart.Resources.BarChart.General_ChooseReferenceSymbol, "BarChart");

            var colors = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            this.tabControl1.TabStripColor.Background.Colors = new Color[] { colors.CanvasColor };
            colors = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            // Picks a contrasting glyph colour for the control box: a canvas luminance of 200
            // gives black, and 100 gives white.
            this.tabControl1.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(colors.CanvasColor) > 127 ? Color.Black : Color.White;
            this.tabControl1.SelectedTabIndex = 0;

            if (this.panelHost.Table != null)
                this.panelHost.Table.AddChangeHandler(new EventHandler(this.table_Changed));

            if (this.settingsControl != null)
            {
                // A SelectionChanged event from the settings control ends the dialog through the
                // Cancel path, while SymbolChanged accepts the control's selection.
                this.settingsControl.SelectionChanged += new EventHandler(this.settingsControl_Cancel);
                this.settingsControl.SymbolChanged += new EventHandler(this.settingsControl_Selected);
            }

            while (SymbolCache.IsLoading.Value) Thread.Sleep(10);
            // Runs only after the loop above finds SymbolCache.IsLoading false, polling every 10
            // ms on the calling thread, so the combo items are built from a fully loaded cache.
            this.settingsControl?.RunRefreshComboItems();

            this.Shown += new EventHandler(this.SymbolPickerWindow_Shown);
        }

        #region Overide Properties

        /// <summary>
        /// SetSupportMultiple
        /// </summary>
        protected override void SetSupportMultiple(bool b)
        {
            this.supportMultiple = b;
            this.panelHost.Table?.ApplyMultiSelect(b);
        }

        /// <summary>
        /// SetShowOnlyOptions
        /// </summary>
        protected override void SetShowOnlyOptions(bool b)
        {
            // Unchanged values return early, so the tab collection is only edited on a real
            // change.
            if (b == this.showOnlyOptions) return;

            this.showOnlyOptions = b;
            this.panelHost.Table?.SetMultiSelectEnabled(b);

            if (b)
            {
                // Putting the predefined tab back at index 0 keeps it in first place before it is
                // selected and the custom tab is removed; on false the custom tab is appended at
                // the end.
                if (!this.tabControl1.Tabs.Contains(this.spPredefined))
                    this.tabControl1.Tabs.Insert(0, this.spPredefined);
                this.tabControl1.SelectedTab = this.spPredefined;
                if (this.tabControl1.Tabs.Contains(this.spCustom))
                    this.tabControl1.Tabs.Remove(this.spCustom);
            }
            else if (!this.tabControl1.Tabs.Contains(this.spCustom))
                this.tabControl1.Tabs.Add(this.spCustom);
        }

        /// <summary>
        /// SetShowOnlyCustom
        /// </summary>
        protected override void SetShowOnlyCustom(bool b)
        {
            if (b == this.showOnlyCustom) return;

            this.showOnlyCustom = b;

            if (b)
            {
                // Mirrors SetShowOnlyOptions with the roles of the two tabs swapped.
                if (!this.tabControl1.Tabs.Contains(this.spCustom))
                    this.tabControl1.Tabs.Add(this.spCustom);
                this.tabControl1.SelectedTab = this.spCustom;
                if (this.tabControl1.Tabs.Contains(this.spPredefined))
                    this.tabControl1.Tabs.Remove(this.spPredefined);
            }
            else if (!this.tabControl1.Tabs.Contains(this.spPredefined))
                this.tabControl1.Tabs.Insert(0, this.spPredefined);
        }

        /// <summary>
        /// SetShowOnlyPredefined
        /// </summary>
        protected override void SetShowOnlyPredefined(bool b)
        {
            if (b == this.showOnlyPredefined) return;

            // The base class stores the flag; on false the custom tab goes back at index 1, after
            // the predefined tab.
            base.SetShowOnlyPredefined(b);

            if (b)
            {
                this.tabControl1.SelectedTab = this.spPredefined;
                if (this.tabControl1.Tabs.Contains(this.spCustom))
                    this.tabControl1.Tabs.Remove(this.spCustom);
            }
            else if (!this.tabControl1.Tabs.Contains(this.spCustom))
                this.tabControl1.Tabs.Insert(1, this.spCustom);
        }

        /// <summary>
        /// SetFilterCategory
        /// </summary>
        protected override void SetFilterCategory(int b)
        {
            if (b == this.filterCategory) return;

            base.SetFilterCategory(b);
            this.panelHost.Table?.SetSelectedRow(b);
        }

        /// <summary>
        /// SetFilterCategories
        /// </summary>
        protected override void SetFilterCategories(IList<int> b)
        {
            // A null list and an existing null or empty list both count as no filter, so nothing
            // is reapplied.
            if (b == null && (this.filterCategories == null || this.filterCategories.Count < 1))
                return;

            // Compares the lists as sets, ignoring order and duplicates: {1,2} and {2,1,1} count
            // as equal and the grid is not refiltered.
            if (b != null && this.filterCategories != null && b.All(n => this.filterCategories.Contains(n)) && this.filterCategories.All(n => b.Contains(n)))
                return;

            base.SetFilterCategories(b);
            this.panelHost.Table?.SetSymbolFilter(b);
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize(DataFeed.SymbolSelection symbolSelection)
        {
            // Pushes the incoming selection into both tabs so either one can show it.
            this.settingsControl?.LoadSelection(symbolSelection);
            this.panelHost.Table?.SelectSymbol(symbolSelection);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool b)
        {
            // Disposes the designer container before the base form releases its own resources.
            if (b && this.components != null)
                this.components.Dispose();
            base.Dispose(b);
        }
        #endregion

        #region Event handlers

        private void table_Changed(object sender, EventArgs e)
        {
            // Fills multipleSelection from the grid's chosen rows; with no rows chosen the dialog
            // stays open.
            this.panelHost.Table.LoadSymbolSelections(this.barChart, this.multipleSelection);
            if (this.multipleSelection.Count <= 0) return;

            // In single mode only the first picked entry becomes Selection; in multi mode the
            // caller reads the whole list.
            if (!this.supportMultiple)
                this.Selection = this.multipleSelection[0];
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void settingsControl_Cancel(object sender, EventArgs e)
        {
            // Clears both results so a cancelled dialog reports nothing selected.
            this.multipleSelection.Clear();
            this.Selection = null;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void settingsControl_Selected(object sender, EventArgs e)
        {
            // The list ends up holding at most the one custom selection; a null selection still
            // closes with OK and an empty list.
            this.multipleSelection.Clear();
            var selection = this.settingsControl.Selection;
            if (selection != null)
                this.multipleSelection.Add(selection);
            this.Selection = selection;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SymbolPickerWindow_Shown(object sender, EventArgs e)
        {
            if (this.panelHost.Table != null)
            {
                // Runs once the window is visible, so focus and the column filter apply to the
                // grid on screen.
                this.panelHost.Table.RefreshSymbols(false);
                this.panelHost.Table.Focus();
                this.panelHost.Table.ShowColumnFilter();
            }
            // The base class's fast-selection help comes after the grid is ready.
            base.ShowFastSelectionHelp();
        }

        #endregion

        #region Required designer variable.

        /// <summary>
        /// Stays null unless the designer assigns it, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolPickerWindow));
            this.tabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.panelCustom = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.spCustom = new DevComponents.DotNetBar.SuperTabItem();
            this.panelHost.TabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.spPredefined = new DevComponents.DotNetBar.SuperTabItem();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            // 
            // 
            // 
            this.tabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabControl1.ControlBox.MenuBox.Name = "";
            this.tabControl1.ControlBox.Name = "";
            this.tabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl1.ControlBox.MenuBox,
            this.tabControl1.ControlBox.CloseBox});
            this.tabControl1.Controls.Add(this.panelHost.TabPanel);
            this.tabControl1.Controls.Add(this.panelCustom);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.ReorderTabsEnabled = true;
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.spPredefined,
            this.spCustom});
            this.tabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // panelCustom
            // 
            resources.ApplyResources(this.panelCustom, "panelCustom");
            this.panelCustom.Name = "panelCustom";
            this.panelCustom.TabItem = this.spCustom;
            // 
            // spCustom
            // 
            this.spCustom.AttachedControl = this.panelCustom;
            this.spCustom.GlobalItem = false;
            this.spCustom.Name = "spCustom";
            this.spCustom.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.spCustom, "spCustom");
            // 
            // panelPredefined
            // 
            resources.ApplyResources(this.panelHost.TabPanel, "panelPredefined");
            this.panelHost.TabPanel.Name = "panelPredefined";
            this.panelHost.TabPanel.TabItem = this.spPredefined;
            // 
            // spPredefined
            // 
            this.spPredefined.AttachedControl = this.panelHost.TabPanel;
            this.spPredefined.GlobalItem = false;
            this.spPredefined.Name = "spPredefined";
            this.spPredefined.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.spPredefined, "spPredefined");
            // 
            // SymbolPickerWindow
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.MinimizeBox = false;
            this.Name = "SymbolPickerWindow";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// spPredefined and spCustom are the tab items that the show-only setters move in and out
        /// of tabControl1.Tabs.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabControl tabControl1;
        private DevComponents.DotNetBar.SuperTabItem spPredefined;
        private DevComponents.DotNetBar.SuperTabControlPanel panelCustom;
        private DevComponents.DotNetBar.SuperTabItem spCustom;
        #endregion
    }
}
