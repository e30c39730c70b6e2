/*
 * Shows a dialog for picking one or more trading symbols. It has two tabs: a grid panel and a
 * lookup panel, plus an account combo box filled from the data feed. The constructor builds the
 * controls, fills the accounts and wires the panels' events. It then waits until the symbol cache
 * stops loading. The overridden mode setters add, remove or select tabs and pass filters on to the
 * grid. Initialize loads a given selection into both panels and picks the matching account. Each
 * panel event fills multipleSelection and Selection, sets DialogResult and closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IB;

namespace SymbolGrid
{
    sealed class SymbolPickerWindow : DataFeed.SymbolSelectionWindow
    {
        #region Private Fields

        /// <summary>
        /// Source of the account list, and the feed passed to the grid import; when null the
        /// account combo stays empty.
        /// </summary>
        private IBDataFeed dataFeed;
        private IContainer components;
        private GroupPanel groupPanel1;
        private SuperTabControl superTab;
        private SuperTabItem superTabItemCustom1;
        private SuperTabItem superTabItemPredefined1;
        private SymbolGridPanel fastSelectionControl;
        private BookSettingsPanel lookupSelectionControl;
        private ContractSerializer.ControlPanels panels;

        #endregion

        #region Constructor

        public SymbolPickerWindow(IBDataFeed dataFeed)
        {
            // Must exist before InitializeComponent, which stores the main panels, the label and
            // the account combo into this object.
            panels = new ContractSerializer.ControlPanels();
            InitializeComponent();
            this.DoubleBuffered = true;
            // Forces the form's window handle to exist during construction; CreateHandle runs only
            // when CreateControl did not already make one.
            CreateControl();

            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            // set window icon
            string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "icons", "symbols2");
            // The icon is applied only if the file is present; otherwise the default form icon
            // stays.
            if (File.Exists(icon))
            {
                Icon = new Icon(icon);
            }

            // Insert code to set properties and fields for the object.
            this.dataFeed = dataFeed;

            #region Selection tab

            // Clear the combobox
            panels.SymbolComboBox.Items.Clear();
            // With sorting on, the first entry after filling is the first by display text, not the
            // first account returned by GetAllAccounts.
            panels.SymbolComboBox.Sorted = true;

            // set accounts
            if (this.dataFeed != null)
            {
                foreach (object p in this.dataFeed.GetAllAccounts())
                {
                    // Each account becomes a ComboItem pairing its display string with the
                    // parameters object; the direct cast throws if an account is not a
                    // BrokerOrderParameters.
                    object item2 = new ComboItem(this.dataFeed.GetAccountString(p as BrokerOrderParameters), (BrokerOrderParameters)p);
                    panels.SymbolComboBox.Items.Add(item2 as ComboItem);
                }
                if (panels.SymbolComboBox.Items.Count > 0)
                {
                    panels.SymbolComboBox.SelectedIndex = 0;
                }
            }

            Text = global::IB.Resources.IB.ResourceManager.GetString("groupPanel1.AccessibleName");
            groupPanel1.AccessibleName = "superTabItemPredefined1";
            groupPanel1.Text = "tableLayoutControlPredefined";
            SuperTabLinearGradientColorTable superTabLinearGradientColorTable1 = superTab.TabStripColor.Background;
            MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            superTabLinearGradientColorTable1.Colors = new Color[]
                {
                    metroColorGeneratorParameters.CanvasColor
                };
            SuperTabControlBoxStateColorTable superTabControlBoxStateColorTable = superTab.TabStripColor.ControlBoxDefault;
            metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            // Chooses the control-box glyph colour from the canvas brightness: a luminance above
            // 127 gives black glyphs, anything else gives white.
            superTabControlBoxStateColorTable.Image = metroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Black : Color.White;
            superTab.SelectedTabIndex = 0;
            // Reads the combo at call time, so both panels always get the account selected now. It
            // yields null when nothing is selected or the value is not an IBBrokerOrderParameters.
            Func<BrokerOrderParameters> func = () =>
                {
                    object comboItem = panels.SymbolComboBox.SelectedItem as ComboItem;
                    if (!(comboItem is ComboItem))
                    {
                        return null;
                    }

                    return (comboItem as ComboItem).Value as IBDataFeed.IBBrokerOrderParameters;
                };

            if (fastSelectionControl != null)
            {
                // A refresh request from the grid runs the import handler, which may close the
                // dialog with OK.
                fastSelectionControl.RefreshRequested += fastSelectionControl_MultipleSelectionDone;
                fastSelectionControl.OrderParametersProvider = func;
            }

            if (lookupSelectionControl != null)
            {
                // In the lookup panel, a data change closes the dialog as cancelled, and a
                // settings change confirms its current selection.
                lookupSelectionControl.SubscribeDataChanged(lookupSelectionControl_SelectionCanceled);
                lookupSelectionControl.SubscribeSettingsChanged(lookupSelectionControl_SelectionConfirmed);
                lookupSelectionControl.BrokerOrderFactory = func;
            }

            // Blocks the constructor, polling every 10 ms, until the cache reports it has finished
            // loading. RefreshLists then reads a complete cache, but the calling thread stalls
            // until then.
            while (SymbolCache.IsLoading.Value)
            {
                Thread.Sleep(10);
            }

            lookupSelectionControl?.RefreshLists();

            Shown += SymbolSelectionWindow_Shown;

            #endregion
        }
        /// <summary>
        /// Stores the flag and switches grid multi-select; when it is false, the import handler
        /// keeps only the first imported symbol as Selection.
        /// </summary>
        protected override void SetSupportMultiple(bool support)
        {
            supportMultiple = support;

            fastSelectionControl?.SetMultiSelect(support);
        }
        /// <summary>
        /// Does nothing when unchanged. When true, it makes sure the grid tab sits first and is
        /// selected, and removes the lookup tab. When false, it only appends the lookup tab again.
        /// Grid auto-refresh follows the flag.
        /// </summary>
        protected override void SetShowOnlyOptions(bool onlyOptions)
        {
            // on change
            if (onlyOptions == showOnlyOptions)
            {
                return;
            }

            showOnlyOptions = onlyOptions;

            fastSelectionControl?.SetAutoRefresh(onlyOptions);

            // add/remove tab depending on the property value
            if (onlyOptions)
            {
                if (!superTab.Tabs.Contains(superTabItemCustom1))
                {
                    superTab.Tabs.Insert(0, superTabItemCustom1);
                }
                superTab.SelectedTab = superTabItemCustom1;
                if (superTab.Tabs.Contains(superTabItemPredefined1))
                {
                    superTab.Tabs.Remove(superTabItemPredefined1);
                }
            }
            else if (!superTab.Tabs.Contains(superTabItemPredefined1))
            {
                // move to the end
                superTab.Tabs.Add(superTabItemPredefined1);
            }
        }

        /// <summary>
        /// Mirror of the options case: keeps the lookup tab, selects it and drops the grid tab.
        /// Turning it off reinserts the grid tab at index 0, so the order stays grid, then lookup.
        /// </summary>
        protected override void SetShowOnlyCustom(bool onlyCustom)
        {
            // on change
            if (onlyCustom == showOnlyCustom)
            {
                return;
            }

            showOnlyCustom = onlyCustom;

            // add/remove tab depending on the property value
            if (onlyCustom)
            {
                if (!superTab.Tabs.Contains(superTabItemPredefined1))
                {
                    superTab.Tabs.Add(superTabItemPredefined1);
                }
                superTab.SelectedTab = superTabItemPredefined1;
                if (superTab.Tabs.Contains(superTabItemCustom1))
                {
                    superTab.Tabs.Remove(superTabItemCustom1);
                }
            }
            else if (!superTab.Tabs.Contains(superTabItemCustom1))
            {
                superTab.Tabs.Insert(0, superTabItemCustom1);
            }
        }
        /// <summary>
        /// Unlike the two setters above, this leaves storing the flag to the base class. When true
        /// it selects the grid tab and removes the lookup tab. When false it puts the lookup tab
        /// back in second position.
        /// </summary>
        protected override void SetShowOnlyPredefined(bool onlyPredefined)
        {
            // on change
            if (onlyPredefined == showOnlyPredefined)
            {
                return;
            }
            base.SetShowOnlyPredefined(onlyPredefined);

            // add/remove tab depending on the property value
            if (onlyPredefined)
            {
                superTab.SelectedTab = superTabItemCustom1;
                if (superTab.Tabs.Contains(superTabItemPredefined1))
                {
                    superTab.Tabs.Remove(superTabItemPredefined1);
                }
            }
            else if (!superTab.Tabs.Contains(superTabItemPredefined1))
            {
                superTab.Tabs.Insert(1, superTabItemPredefined1);
            }
        }

        protected override void SetFilterCategory(int category)
        {
            // on change
            if (category == filterCategory)
            {
                return;
            }
            // The base stores the category; the grid then moves its selected row to it.
            base.SetFilterCategory(category);

            fastSelectionControl?.SetSelectedRow(category);
        }

        protected override void SetFilterCategories(IList<int> categoriesArray)
        {
            // Clearing is skipped when nothing is stored yet: a null list with a null or empty
            // stored list.
            if (categoriesArray == null && (filterCategories == null || filterCategories.Count < 1))
            {
                return;
            }

            // on change
            if (categoriesArray != null && filterCategories != null
                && categoriesArray.All(c => filterCategories.Contains(c))
                && filterCategories.All(c => categoriesArray.Contains(c)))
            {
                return;
            }

            base.SetFilterCategories(categoriesArray);

            // A null list is passed through, so the grid also receives a request to clear its
            // filter.
            fastSelectionControl?.ApplySymbolFilter(categoriesArray);
        }

        /// <summary>
        /// Both panels get the symbol even when it is null. The account is matched only when the
        /// symbol carries order parameters.
        /// </summary>
        public override void Initialize(SymbolSelection symbol)
        {
            lookupSelectionControl?.LoadSelection(symbol);
            fastSelectionControl?.SelectSymbol(symbol);

            if (symbol != null)
            {
                #region Select proper account

                if (symbol.BrokerOrderParameters != null)
                {
                    string symbolAccount = symbol.BrokerOrderParameters.Account;

                    int selectedIndex = -1;
                    // Scans for the first combo entry whose account string equals the symbol's
                    // exactly, case included; if none matches, the current selection stays.
                    for (int i = 0; i < panels.SymbolComboBox.Items.Count; i++)
                    {
                        ComboItem comboItem = panels.SymbolComboBox.Items[i] as ComboItem;
                        if (comboItem != null)
                        {
                            BrokerOrderParameters boparameters = (comboItem as ComboItem).Value as BrokerOrderParameters;
                            if (boparameters == null)
                            {
                                // Entries whose value is not a BrokerOrderParameters are skipped.
                                continue;
                            }
                            string accountCandidate = boparameters.Account;
                            if (accountCandidate == symbolAccount)
                            {
                                selectedIndex = i;
                                break;
                            }
                        }
                    }

                    if (selectedIndex >= 0)
                    {
                        panels.SymbolComboBox.SelectedIndex = selectedIndex;
                    }
                }

                #endregion
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer container is released only on explicit disposal, not from a
                // finalizer call.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// After first display the grid reloads its symbols, takes focus and shows its column
        /// filter; the help is shown even without a grid.
        /// </summary>
        private void SymbolSelectionWindow_Shown(object sender, EventArgs e)
        {
            if (fastSelectionControl != null)
            {
                fastSelectionControl.RefreshSymbols(false);
                fastSelectionControl.Focus();
                fastSelectionControl.ShowColumnFilter();
            }
            ShowFastSelectionHelp();
        }
        private void fastSelectionControl_MultipleSelectionDone(object sender, EventArgs e)
        {
            // Fills multipleSelection from the grid rows using the data feed; if nothing is
            // imported, the dialog stays open.
            fastSelectionControl.ImportSymbolsFromGrid(dataFeed, multipleSelection);
            if (multipleSelection.Count > 0)
            {
                if (!supportMultiple)
                {
                    // In multi mode Selection is not set here, and callers read multipleSelection
                    // instead.
                    Selection = multipleSelection[0];
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void lookupSelectionControl_SelectionCanceled(object sender, EventArgs e)
        {
            // Both results are cleared before closing, so a cancelled dialog returns no symbol.
            multipleSelection.Clear();
            Selection = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void lookupSelectionControl_SelectionConfirmed(object sender, EventArgs e)
        {
            multipleSelection.Clear();
            // The list is replaced by the lookup panel's current selection. A null selection still
            // closes with OK, leaving Selection null and the list empty.
            SymbolSelection selection = lookupSelectionControl.CurrentSelection;
            if (selection != null)
            {
                multipleSelection.Add(selection);
            }
            Selection = selection;
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Designer code

        /// <summary>
        /// Builds the tree of controls. The main panel holds a table whose row 0 has the status
        /// label and account combo, and whose row 1 has the tab control. The first tab hosts the
        /// grid and the second the lookup panel. Layout stays suspended until every child is added,
        /// and localized sizes and texts come from the resource manager.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolPickerWindow));
            panels.MainPanel = new DevComponents.DotNetBar.PanelEx();
            panels.LayoutPanel = new beeUI.beeTableLayoutPanel();
            groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            panels.ButtonLayoutPanel = new beeUI.beeTableLayoutPanel();
            panels.StatusLabel = new System.Windows.Forms.Label();
            panels.SymbolComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            superTab = new DevComponents.DotNetBar.SuperTabControl();
            panels.FirstTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            fastSelectionControl = new SymbolGridPanel();
            superTabItemCustom1 = new DevComponents.DotNetBar.SuperTabItem();
            panels.SecondTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            lookupSelectionControl = new BookSettingsPanel();
            superTabItemPredefined1 = new DevComponents.DotNetBar.SuperTabItem();
            panels.MainPanel.SuspendLayout();
            panels.LayoutPanel.SuspendLayout();
            groupPanel1.SuspendLayout();
            panels.ButtonLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(superTab)).BeginInit();
            superTab.SuspendLayout();
            panels.FirstTabPanel.SuspendLayout();
            panels.SecondTabPanel.SuspendLayout();
            SuspendLayout();
            // 
            // panelEx11
            // 
            panels.MainPanel.CanvasColor = System.Drawing.Color.Empty;
            panels.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            panels.MainPanel.Controls.Add(panels.LayoutPanel);
            panels.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(panels.MainPanel, "panelEx11");
            panels.MainPanel.Name = "panelEx11";
            panels.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            panels.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            panels.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            panels.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            panels.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            panels.MainPanel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(panels.LayoutPanel, "tableLayoutPanel6");
            panels.LayoutPanel.Controls.Add(groupPanel1, 0, 0);
            panels.LayoutPanel.Controls.Add(superTab, 0, 1);
            panels.LayoutPanel.Name = "tableLayoutPanel6";
            // 
            // groupPanel1
            // 
            groupPanel1.CanvasColor = System.Drawing.Color.Empty;
            groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            groupPanel1.Controls.Add(panels.ButtonLayoutPanel);
            groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(groupPanel1, "groupPanel1");
            groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
            groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            groupPanel1.Style.BackColorGradientAngle = 90;
            groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderBottomWidth = 1;
            groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderLeftWidth = 1;
            groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderRightWidth = 1;
            groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            groupPanel1.Style.BorderTopWidth = 1;
            groupPanel1.Style.CornerDiameter = 4;
            groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(panels.ButtonLayoutPanel, "tableLayoutPanel7");
            panels.ButtonLayoutPanel.Controls.Add(panels.StatusLabel, 0, 1);
            panels.ButtonLayoutPanel.Controls.Add(panels.SymbolComboBox, 1, 1);
            panels.ButtonLayoutPanel.Name = "tableLayoutPanel7";
            // 
            // label2
            // 
            resources.ApplyResources(panels.StatusLabel, "label2");
            panels.StatusLabel.Name = "label2";
            // 
            // comboBoxEx1
            // 
            panels.SymbolComboBox.DisplayMember = "Text";
            resources.ApplyResources(panels.SymbolComboBox, "comboBoxEx1");
            panels.SymbolComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            panels.SymbolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            panels.SymbolComboBox.FormattingEnabled = true;
            panels.SymbolComboBox.Name = "comboBoxEx1";
            panels.SymbolComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // superTab
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            superTab.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            superTab.ControlBox.MenuBox.Name = "";
            superTab.ControlBox.Name = "";
            superTab.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            superTab.ControlBox.MenuBox,
            superTab.ControlBox.CloseBox});
            superTab.Controls.Add(panels.FirstTabPanel);
            superTab.Controls.Add(panels.SecondTabPanel);
            resources.ApplyResources(superTab, "superTab");
            superTab.Name = "superTab";
            superTab.ReorderTabsEnabled = true;
            superTab.SelectedTabIndex = 0;
            superTab.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            superTabItemCustom1,
            superTabItemPredefined1});
            superTab.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // superTabControlPanel1
            // 
            panels.FirstTabPanel.Controls.Add(fastSelectionControl);
            resources.ApplyResources(panels.FirstTabPanel, "superTabControlPanel1");
            panels.FirstTabPanel.Name = "superTabControlPanel1";
            panels.FirstTabPanel.TabItem = superTabItemCustom1;
            // 
            // fastSelectionControl
            // 
            resources.ApplyResources(fastSelectionControl, "fastSelectionControl");
            fastSelectionControl.Name = "fastSelectionControl";
            // 
            // superTabItemCustom1
            // 
            superTabItemCustom1.AttachedControl = panels.FirstTabPanel;
            superTabItemCustom1.GlobalItem = false;
            superTabItemCustom1.Name = "superTabItemCustom1";
            superTabItemCustom1.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(superTabItemCustom1, "superTabItemCustom1");
            // 
            // superTabControlPanel2
            // 
            panels.SecondTabPanel.Controls.Add(lookupSelectionControl);
            resources.ApplyResources(panels.SecondTabPanel, "superTabControlPanel2");
            panels.SecondTabPanel.Name = "superTabControlPanel2";
            panels.SecondTabPanel.TabItem = superTabItemPredefined1;
            // 
            // lookupSelectionControl
            // 
            resources.ApplyResources(lookupSelectionControl, "lookupSelectionControl");
            lookupSelectionControl.Name = "lookupSelectionControl";
            // 
            // superTabItemPredefined1
            // 
            superTabItemPredefined1.AttachedControl = panels.SecondTabPanel;
            superTabItemPredefined1.GlobalItem = false;
            superTabItemPredefined1.Name = "superTabItemPredefined1";
            superTabItemPredefined1.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(superTabItemPredefined1, "superTabItemPredefined1");
            // 
            // SymbolSelectionWindow
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panels.MainPanel);
            MinimizeBox = false;
            Name = "SymbolSelectionWindow";
            panels.MainPanel.ResumeLayout(false);
            panels.LayoutPanel.ResumeLayout(false);
            groupPanel1.ResumeLayout(false);
            panels.ButtonLayoutPanel.ResumeLayout(false);
            panels.ButtonLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(superTab)).EndInit();
            superTab.ResumeLayout(false);
            panels.FirstTabPanel.ResumeLayout(false);
            panels.SecondTabPanel.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion
    }
}
