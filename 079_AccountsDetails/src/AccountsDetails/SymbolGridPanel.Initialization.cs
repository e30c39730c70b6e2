/*
 * Builds the symbol grid panel's controls and handles its events. InitializeComponent creates the
 * panels, labels, grid and buttons, places them in two table layouts, styles them and then resumes
 * layout. Filter changes and grid filter refreshes both reload the symbols. Refresh clears the
 * symbol cache first, and the double-click and confirm handlers pass the event on to
 * filterChangedHandler.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;

using DataFeed;

using System.Collections.Concurrent;
using System.Linq;

using System.Windows.Forms.Automation;
namespace AccountsDetails 
{
    using beeUI;
    using zalneBex;
    using SymbolManagerConnector;

    internal sealed partial class SymbolGridPanel : UserControl  
    {
        #region [ Underlyings Grid Manager ] 

        /// <summary>
        /// LogoBox's BeginInit is paired with the EndInit near the end of this method. In
        /// ButtonLayout, the grid sits at cell (0,0) and spans 4 columns and 2 rows, so the
        /// checkbox and the three buttons share row 2.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolGridPanel));
            this.controls.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.controls.HeaderPanel = new System.Windows.Forms.Panel();
            this.filterPanel = new System.Windows.Forms.Panel();
            this.controls.TitleLabel = new System.Windows.Forms.Label();
            this.controls.MessageLabel = new System.Windows.Forms.Label();
            this.controls.LogoBox = new System.Windows.Forms.PictureBox();
            this.controls.ButtonPanel = new System.Windows.Forms.Panel();
            this.controls.FooterLabel = new System.Windows.Forms.Label();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.controls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.controls.ButtonLayout = new beeUI.beeTableLayoutPanel();
            this.selectAllCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.symbolGrid = new beeUI.beeSuperGrid();
            this.controls.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.applyButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.CancelButton = new DevComponents.DotNetBar.ButtonX();
            PrepareControl<System.Windows.Forms.Control>(this.controls.MainPanel, 622, 556);
            PrepareControl<System.Windows.Forms.Control>(this.layoutPanel, 73, 11);
            ((System.ComponentModel.ISupportInitialize)(this.controls.LogoBox)).BeginInit();
            PrepareControl<System.Windows.Forms.Control>(this.controls.ContentPanel, 16, 82);
            PrepareControl<System.Windows.Forms.Control>(this.controls.ButtonLayout, 473, 411);
            StrategyParametersForm.ActivateControl<System.Windows.Forms.Control>(this, 345, 'Ĭ');
            // 
            // MainPanel
            // 
            OblaRel.Properties.Resources.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, BalanceGridControl.PickStateColor(686, '˰'), 399, 458);
            BalanceGridControl.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 560, 567);
            AccountTabsControl.GetControls<System.Windows.Forms.Control>(this.controls.MainPanel, '̧', '͞').Add(this.layoutPanel);
            SymbolSelectionControl.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, System.Drawing.Color.Empty, 898, '\u0382');
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.MainPanel, BrokerOrderForm.DecodeString(4, typeof(OblaRel.OblaRel.OrderRequestWorker), 1185399146, 15), 964, 975);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.controls.MainPanel, BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.PriceClosure), 1185399150, 27), 751, 732);
            ProgressForm.SetAlignment<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 195, '\u0089'), System.Drawing.StringAlignment.Center, 739, 762);
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionForm.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 171, 'á'), 798, '̝'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 105, 49);
            ChartOrderPanel.SetItemBorder<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 434, 'Ǹ'), DevComponents.DotNetBar.eBorderType.SingleLine, 727, 'ʐ');
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(NamedEntry.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 417, 'ǫ'), 658, 734), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 422, 510);
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionForm.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 258, 'ň'), 524, 'Ȉ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 461, 405);
            StrategyParametersForm.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 557, 'ɧ'), 90, 614, 'ɂ');
            // 
            // layoutPanel
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.layoutPanel, BalanceGridControl.PickStateColor(86, '\u000B'), '\u0092', '\u0085');
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.layoutPanel, ComponentHelpers.ResolveCachedString(1714043806, 4, null), 1011, 1016);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 952, 'Ϛ'), this.controls.HeaderPanel, 2, 0, 566, 597);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 979, 'α'), this.filterPanel, 4, 0, 218, 185);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 288, 'ł'), this.controls.TitleLabel, 3, 0, 1017, 922);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 841, '̫'), this.controls.MessageLabel, 5, 0, 326, 293);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 778, 'ͨ'), this.controls.LogoBox, 11, 0, 384, 483);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 148, 'ö'), this.controls.ButtonPanel, 6, 0, 758, 661);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 755, 'ʑ'), this.controls.FooterLabel, 7, 0, 688, 723);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 836, '̦'), this.footerPanel, 8, 0, 81, 50);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 951, 'ϕ'), this.statusLabel, 9, 0, 350, 317);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.layoutPanel, ComponentHelpers.ResolveCachedString(1714043794, 8, null), 615, 596);
            // 
            // HeaderPanel
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.controls.HeaderPanel, BalanceGridControl.GetThemeColor(425, 400), '!', '6');
            BrokerOrderForm.SetPanelBorderStyle<System.Windows.Forms.Panel>(this.controls.HeaderPanel, System.Windows.Forms.BorderStyle.FixedSingle, 261, 356);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.HeaderPanel, AccountTabsControl.LookupString(null, 1, 1658871108, null), 391, 396);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.controls.HeaderPanel, AccountTabsControl.LookupString(null, 0, 1658871109, null), 433, 386);
            // 
            // filterPanel
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.filterPanel, BalanceGridControl.PickStateColor(889, '̦'), '͆', '͑');
            BrokerOrderForm.SetPanelBorderStyle<System.Windows.Forms.Panel>(this.filterPanel, System.Windows.Forms.BorderStyle.FixedSingle, 302, 335);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.filterPanel, ComponentHelpers.ResolveCachedString(1714043797, 4, null), 454, 461);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.filterPanel, ComponentHelpers.ResolveCachedString(1714043801, 8, null), 212, 231);
            // 
            // TitleLabel
            // 
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.TitleLabel, AccountTabsControl.LookupString(null, 8, 1658871244, null), 563, 568);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.controls.TitleLabel, AccountTabsControl.LookupString(null, 4, 1658871232, null), 720, 739);
            // 
            // MessageLabel
            // 
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.MessageLabel, ComponentHelpers.ResolveCachedString(1714043797, 1, null), 115, 120);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.controls.MessageLabel, ComponentHelpers.ResolveCachedString(1714043799, 3, null), 653, 702);
            // 
            // LogoBox
            // 
            FeedHelpers.SetControlCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(this.controls.LogoBox, ChartMarketOrderPanel.GetHandCursor(756, 730), 'ː', 646);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.LogoBox, ComponentHelpers.ResolveCachedString(1714043880, 3, null), 452, 463);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.controls.LogoBox, ComponentHelpers.ResolveCachedString(1714043875, 8, null), 957, 910);
            ComponentHelpers.SetPictureBoxTabStop<System.Windows.Forms.PictureBox>(this.controls.LogoBox, false, 596, 545);
            // 
            // ButtonPanel
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.controls.ButtonPanel, StrategyParametersForm.ResolveColor(99, 37), 'ɜ', 'ɋ');
            BrokerOrderForm.SetPanelBorderStyle<System.Windows.Forms.Panel>(this.controls.ButtonPanel, System.Windows.Forms.BorderStyle.FixedSingle, 346, 315);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.ButtonPanel, NamedEntry.DecodeString(1292040352, null, 1, 13), 289, 298);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.controls.ButtonPanel, NamedEntry.DecodeString(1292040361, null, 8, 8), 348, 367);
            // 
            // FooterLabel
            // 
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.FooterLabel, ComponentHelpers.ResolveCachedString(1714042967, 0, null), 258, 265);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.controls.FooterLabel, ComponentHelpers.ResolveCachedString(1714042964, 3, null), 566, 517);
            // 
            // footerPanel
            // 
            BrokerOrderForm.SetPanelBorderStyle<System.Windows.Forms.Panel>(this.footerPanel, System.Windows.Forms.BorderStyle.FixedSingle, 623, 526);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.footerPanel, AccountTabsControl.LookupString(null, 3, 1658871232, null), 793, 786);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.footerPanel, AccountTabsControl.LookupString(null, 3, 1658871232, null), 893, 846);
            // 
            // statusLabel
            // 
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.statusLabel, NamedEntry.DecodeString(1292040349, null, 7, 12), 659, 664);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.statusLabel, NamedEntry.DecodeString(1292040338, null, 8, 10), 501, 454);
            // 
            // ContentPanel
            // 
            OblaRel.Properties.Resources.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, BalanceGridControl.PickStateColor(16, 'N'), 218, 159);
            BalanceGridControl.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 104, 111);
            AccountTabsControl.GetControls<System.Windows.Forms.Control>(this.controls.ContentPanel, 'Σ', 'Ϛ').Add(this.controls.ButtonLayout);
            SymbolSelectionControl.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, System.Drawing.Color.Empty, 942, 'ή');
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.ContentPanel, ComponentHelpers.ResolveCachedString(1714043880, 6, null), 526, 517);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.controls.ContentPanel, ComponentHelpers.ResolveCachedString(1714043880, 6, null), 186, 137);
            ProgressForm.SetAlignment<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, 360, 'Ģ'), System.Drawing.StringAlignment.Center, 33, 56);
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionForm.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, 380, 'Ķ'), 304, 'ĳ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 102, 62);
            ChartOrderPanel.SetItemBorder<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, 342, 'Ĝ'), DevComponents.DotNetBar.eBorderType.SingleLine, 600, 'ȟ');
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(NamedEntry.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, 1018, 'ΰ'), 348, 272), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 33, 121);
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionForm.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, 174, 'ä'), 402, 'Ɩ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 70, 30);
            StrategyParametersForm.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.controls.ContentPanel, 1017, 'γ'), 90, 146, '¶');
            // 
            // ButtonLayout
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.controls.ButtonLayout, BalanceGridControl.PickStateColor(531, 'Ɏ'), 'ɭ', 'ɺ');
            resources.ApplyResources(this.controls.ButtonLayout, NamedEntry.DecodeString(1292040428, null, 7, 6));
            this.controls.ButtonLayout.Controls.Add(this.selectAllCheckBox, 2, 2);
            this.controls.ButtonLayout.Controls.Add(this.symbolGrid, 0, 0);
            this.controls.ButtonLayout.Controls.Add(this.controls.OkButton, 0, 2);
            this.controls.ButtonLayout.Controls.Add(this.applyButton, 1, 2);
            this.controls.ButtonLayout.Controls.Add(this.controls.CancelButton, 3, 2);
            this.controls.ButtonLayout.Name = NamedEntry.DecodeString(1292040428, null, 7, 5);
            // 
            // selectAllCheckBox
            // 
            this.selectAllCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.selectAllCheckBox, ComponentHelpers.ResolveCachedString(1714043820, 6, null));
            this.selectAllCheckBox.Name = ComponentHelpers.ResolveCachedString(1714043818, 0, null);
            this.selectAllCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // symbolGrid
            // 
            this.symbolGrid.BackColor = System.Drawing.Color.Transparent;
            this.controls.ButtonLayout.SetColumnSpan(this.symbolGrid, 4);
            resources.ApplyResources(this.symbolGrid, NamedEntry.DecodeString(1292040428, null, 2, 5));
            this.symbolGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.symbolGrid.LicenseKey = AccountTabsControl.LookupString(null, 8, 1658871238, null);
            this.symbolGrid.Name = NamedEntry.DecodeString(1292040422, null, 8, 7);
            this.controls.ButtonLayout.SetRowSpan(this.symbolGrid, 2);
            // 
            // OkButton
            // 
            this.controls.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.controls.OkButton, AccountTabsControl.LookupString(null, 4, 1658871283, null));
            this.controls.OkButton.Name = AccountTabsControl.LookupString(null, 3, 1658871284, null);
            this.controls.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // applyButton
            // 
            this.applyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.applyButton, NamedEntry.DecodeString(1292040351, null, 8, 2));
            this.applyButton.Name = NamedEntry.DecodeString(1292040342, null, 1, 4);
            this.applyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CancelButton
            // 
            this.controls.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.controls.CancelButton, NamedEntry.DecodeString(1292040437, null, 0, 12));
            this.controls.CancelButton.Name = NamedEntry.DecodeString(1292040435, null, 6, 3);
            this.controls.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SymbolGridPanel
            // 
            resources.ApplyResources(this, ComponentHelpers.ResolveCachedString(1714043811, 2, null));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controls.ContentPanel);
            this.Controls.Add(this.controls.MainPanel);
            this.DoubleBuffered = true;
            this.Name = NamedEntry.DecodeString(1292040442, null, 2, 0);
            this.controls.MainPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.LogoBox)).EndInit();
            this.controls.ContentPanel.ResumeLayout(false);
            this.controls.ButtonLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void OnFilterChanged(object sender, EventArgs e)
        {
            LoadSymbols(true);
        }

        private void OnRefreshFilter(object sender, DevComponents.DotNetBar.SuperGrid.GridRefreshFilterEventArgs e)
        {
            LoadSymbols(true);
        }

        private void OnRowDoubleClick(object sender, DevComponents.DotNetBar.SuperGrid.GridRowDoubleClickEventArgs e)
        {
            // Without a grid container there is no row to select, so the event is ignored.
            if (e == null || NamedEntry.GetGridContainer<DevComponents.DotNetBar.SuperGrid.GridRowEventArgs>(e, 556, 'ɺ') == null)
            {
                return;
            }
            OblaRel.Properties.Resources.SetRowSelected<DevComponents.DotNetBar.SuperGrid.GridContainer>(NamedEntry.GetGridContainer<DevComponents.DotNetBar.SuperGrid.GridRowEventArgs>(e, 1023, 'Ω'), true, 802, 851);
            // The handler is raised only after the row is marked selected, so subscribers see the
            // new selection.
            filterChangedHandler?.Invoke(this, EventArgs.Empty);
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            FeedHelpers.SetControlState<System.Windows.Forms.Control>(this, false, 'ʨ', 'ʛ');
            FeedHelpers.SetControlCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(this, BalanceGridControl.GetCursor(182, 244), 'Ν', 971);
            SymbolSelectionControl.DoEventsAndLogout(791, 826);
            try
            {
                // The cache is reloaded before LoadSymbols, so the grid is rebuilt from fresh
                // data.
                SymbolCache.ReloadAll(false);

                LoadSymbols(true);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed reload leaves the panel usable.
                AccountTabsControl.GetDfZenvirelLogger(317, 263).Error(ex);
            }
            finally
            {
                // The finally block restores the cursor and re-enables the panel whether or not
                // the reload failed.
                this.Cursor=System.Windows.Forms.Cursors.Default;
                base.Enabled=true;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void OnSelectionConfirmed(object sender, EventArgs e)
        {
            // Copying the handler to a local keeps the null check and the call on the same
            // delegate.
            EventHandler handler=filterChangedHandler;
            if (handler == null)
            {
                return;
            }
            FeedHelpers.InvokeHandler<EventHandler, EventArgs, object>(handler, sender, e, 203, 245);
        }

        private void OnHideInfoPanel(object sender, EventArgs e)
        {
            FeedHelpers.SetControlState<System.Windows.Forms.Control>(controls.MainPanel, false, 'ɿ', 'ɍ');
        }

        private bool MatchesCategory(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData symbol)
        {
            // Matches only when CategoryID equals pendingCount; for example, pendingCount 3
            // accepts only category 3.
            return symbol.CategoryID == pendingCount;
        }

        private bool IsInCategories(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData symbol)
        {
            return allowedCategoryIds.Contains(symbol.CategoryID);
        }

        [System.Security.SecuritySafeCritical]
        static SymbolGridPanel()
        {
            // The static constructor runs once, before the type is first used.
            OblaRel.Properties.Resources.Initialize();
        }

        #endregion
    }
}
