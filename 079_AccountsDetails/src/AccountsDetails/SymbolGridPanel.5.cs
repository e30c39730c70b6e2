/*
 * Builds the symbol grid panel and wires its behaviour. The control tree has an info panel
 * (header, labels, logo and button strip) and a content panel whose table layout holds the grid, a
 * check box and three buttons. Filter changes, grid filter refreshes and the refresh button all
 * end in LoadSymbols(true). A row double-click or a confirmation raises the ႭႳ event. Two
 * predicates match symbols against one category or against a set of categories.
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
        /// Child controls are created before any property is set. The grid takes cell (0,0) and
        /// spans 4 columns and 2 rows. The check box and buttons sit in row 2, in columns 0 to 3.
        /// ResumeLayout runs last, once every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolGridPanel));
            this.ႷႠ.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.ႭႥ = new beeUI.beeTableLayoutPanel();
            this.ႷႠ.HeaderPanel = new System.Windows.Forms.Panel();
            this.ႭႷ = new System.Windows.Forms.Panel();
            this.ႷႠ.TitleLabel = new System.Windows.Forms.Label();
            this.ႷႠ.MessageLabel = new System.Windows.Forms.Label();
            this.ႷႠ.LogoBox = new System.Windows.Forms.PictureBox();
            this.ႷႠ.ButtonPanel = new System.Windows.Forms.Panel();
            this.ႷႠ.FooterLabel = new System.Windows.Forms.Label();
            this.ႰႭ = new System.Windows.Forms.Panel();
            this.ႰႰ = new System.Windows.Forms.Label();
            this.ႷႠ.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.ႷႠ.ButtonLayout = new beeUI.beeTableLayoutPanel();
            this.ႰႷ = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ႰႤ = new beeUI.beeSuperGrid();
            this.ႷႠ.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.ႰႠ = new DevComponents.DotNetBar.ButtonX();
            this.ႷႠ.CancelButton = new DevComponents.DotNetBar.ButtonX();
            PrepareControl<System.Windows.Forms.Control>(this.ႷႠ.MainPanel, 622, 556);
            PrepareControl<System.Windows.Forms.Control>(this.ႭႥ, 73, 11);
            ((System.ComponentModel.ISupportInitialize)(this.ႷႠ.LogoBox)).BeginInit();
            PrepareControl<System.Windows.Forms.Control>(this.ႷႠ.ContentPanel, 16, 82);
            PrepareControl<System.Windows.Forms.Control>(this.ႷႠ.ButtonLayout, 473, 411);
            StrategyParametersForm.ActivateControl<System.Windows.Forms.Control>(this, 345, 'Ĭ');
            // 
            // MainPanel
            // 
            OblaRel.Properties.Resources.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, BalanceGridControl.PickStateColor(686, '˰'), 399, 458);
            BalanceGridControl.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 560, 567);
            AccountTabsControl.GetControls<System.Windows.Forms.Control>(this.ႷႠ.MainPanel, '̧', '͞').Add(this.ႭႥ);
            SymbolSelectionControl.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, System.Drawing.Color.Empty, 898, '\u0382');
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႷႠ.MainPanel, BrokerOrderForm.DecodeString(4, typeof(OblaRel.OblaRel.OrderRequestWorker), 1185399146, 15), 964, 975);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႷႠ.MainPanel, BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.PriceClosure), 1185399150, 27), 751, 732);
            ProgressForm.SetAlignment<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, 195, '\u0089'), System.Drawing.StringAlignment.Center, 739, 762);
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionForm.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, 171, 'á'), 798, '̝'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 105, 49);
            ChartOrderPanel.SetItemBorder<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, 434, 'Ǹ'), DevComponents.DotNetBar.eBorderType.SingleLine, 727, 'ʐ');
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(NamedEntry.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, 417, 'ǫ'), 658, 734), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 422, 510);
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionForm.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, 258, 'ň'), 524, 'Ȉ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 461, 405);
            StrategyParametersForm.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.MainPanel, 557, 'ɧ'), 90, 614, 'ɂ');
            // 
            // ႭႥ
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.ႭႥ, BalanceGridControl.PickStateColor(86, '\u000B'), '\u0092', '\u0085');
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႭႥ, ComponentHelpers.ResolveCachedString(1714043806, 4, null), 1011, 1016);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 952, 'Ϛ'), this.ႷႠ.HeaderPanel, 2, 0, 566, 597);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 979, 'α'), this.ႭႷ, 4, 0, 218, 185);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 288, 'ł'), this.ႷႠ.TitleLabel, 3, 0, 1017, 922);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 841, '̫'), this.ႷႠ.MessageLabel, 5, 0, 326, 293);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 778, 'ͨ'), this.ႷႠ.LogoBox, 11, 0, 384, 483);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 148, 'ö'), this.ႷႠ.ButtonPanel, 6, 0, 758, 661);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 755, 'ʑ'), this.ႷႠ.FooterLabel, 7, 0, 688, 723);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 836, '̦'), this.ႰႭ, 8, 0, 81, 50);
            OblaRel.frmMIFID2.AddToTable<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ChartOrderPanel.GetControls<System.Windows.Forms.TableLayoutPanel>(this.ႭႥ, 951, 'ϕ'), this.ႰႰ, 9, 0, 350, 317);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႭႥ, ComponentHelpers.ResolveCachedString(1714043794, 8, null), 615, 596);
            // 
            // HeaderPanel
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.ႷႠ.HeaderPanel, BalanceGridControl.GetThemeColor(425, 400), '!', '6');
            BrokerOrderForm.SetPanelBorderStyle<System.Windows.Forms.Panel>(this.ႷႠ.HeaderPanel, System.Windows.Forms.BorderStyle.FixedSingle, 261, 356);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႷႠ.HeaderPanel, AccountTabsControl.LookupString(null, 1, 1658871108, null), 391, 396);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႷႠ.HeaderPanel, AccountTabsControl.LookupString(null, 0, 1658871109, null), 433, 386);
            // 
            // ႭႷ
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.ႭႷ, BalanceGridControl.PickStateColor(889, '̦'), '͆', '͑');
            BrokerOrderForm.SetPanelBorderStyle<System.Windows.Forms.Panel>(this.ႭႷ, System.Windows.Forms.BorderStyle.FixedSingle, 302, 335);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႭႷ, ComponentHelpers.ResolveCachedString(1714043797, 4, null), 454, 461);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႭႷ, ComponentHelpers.ResolveCachedString(1714043801, 8, null), 212, 231);
            // 
            // TitleLabel
            // 
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႷႠ.TitleLabel, AccountTabsControl.LookupString(null, 8, 1658871244, null), 563, 568);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႷႠ.TitleLabel, AccountTabsControl.LookupString(null, 4, 1658871232, null), 720, 739);
            // 
            // MessageLabel
            // 
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႷႠ.MessageLabel, ComponentHelpers.ResolveCachedString(1714043797, 1, null), 115, 120);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႷႠ.MessageLabel, ComponentHelpers.ResolveCachedString(1714043799, 3, null), 653, 702);
            // 
            // LogoBox
            // 
            FeedHelpers.SetControlCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(this.ႷႠ.LogoBox, ChartMarketOrderPanel.GetHandCursor(756, 730), 'ː', 646);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႷႠ.LogoBox, ComponentHelpers.ResolveCachedString(1714043880, 3, null), 452, 463);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႷႠ.LogoBox, ComponentHelpers.ResolveCachedString(1714043875, 8, null), 957, 910);
            ComponentHelpers.SetPictureBoxTabStop<System.Windows.Forms.PictureBox>(this.ႷႠ.LogoBox, false, 596, 545);
            // 
            // ButtonPanel
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.ႷႠ.ButtonPanel, StrategyParametersForm.ResolveColor(99, 37), 'ɜ', 'ɋ');
            BrokerOrderForm.SetPanelBorderStyle<System.Windows.Forms.Panel>(this.ႷႠ.ButtonPanel, System.Windows.Forms.BorderStyle.FixedSingle, 346, 315);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႷႠ.ButtonPanel, NamedEntry.DecodeString(1292040352, null, 1, 13), 289, 298);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႷႠ.ButtonPanel, NamedEntry.DecodeString(1292040361, null, 8, 8), 348, 367);
            // 
            // FooterLabel
            // 
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႷႠ.FooterLabel, ComponentHelpers.ResolveCachedString(1714042967, 0, null), 258, 265);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႷႠ.FooterLabel, ComponentHelpers.ResolveCachedString(1714042964, 3, null), 566, 517);
            // 
            // ႰႭ
            // 
            BrokerOrderForm.SetPanelBorderStyle<System.Windows.Forms.Panel>(this.ႰႭ, System.Windows.Forms.BorderStyle.FixedSingle, 623, 526);
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႰႭ, AccountTabsControl.LookupString(null, 3, 1658871232, null), 793, 786);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႰႭ, AccountTabsControl.LookupString(null, 3, 1658871232, null), 893, 846);
            // 
            // ႰႰ
            // 
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႰႰ, NamedEntry.DecodeString(1292040349, null, 7, 12), 659, 664);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႰႰ, NamedEntry.DecodeString(1292040338, null, 8, 10), 501, 454);
            // 
            // ContentPanel
            // 
            OblaRel.Properties.Resources.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, BalanceGridControl.PickStateColor(16, 'N'), 218, 159);
            BalanceGridControl.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 104, 111);
            AccountTabsControl.GetControls<System.Windows.Forms.Control>(this.ႷႠ.ContentPanel, 'Σ', 'Ϛ').Add(this.ႷႠ.ButtonLayout);
            SymbolSelectionControl.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, System.Drawing.Color.Empty, 942, 'ή');
            ComponentHelpers.ApplyComponentResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ႷႠ.ContentPanel, ComponentHelpers.ResolveCachedString(1714043880, 6, null), 526, 517);
            AccountTabsControl.ApplyControlText<System.Windows.Forms.Control, string>(this.ႷႠ.ContentPanel, ComponentHelpers.ResolveCachedString(1714043880, 6, null), 186, 137);
            ProgressForm.SetAlignment<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, 360, 'Ģ'), System.Drawing.StringAlignment.Center, 33, 56);
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionForm.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, 380, 'Ķ'), 304, 'ĳ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 102, 62);
            ChartOrderPanel.SetItemBorder<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, 342, 'Ĝ'), DevComponents.DotNetBar.eBorderType.SingleLine, 600, 'ȟ');
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(NamedEntry.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, 1018, 'ΰ'), 348, 272), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 33, 121);
            BrokerOrderForm.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionForm.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, 174, 'ä'), 402, 'Ɩ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 70, 30);
            StrategyParametersForm.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(OblaRel.Properties.Resources.GetStyle<DevComponents.DotNetBar.PanelEx>(this.ႷႠ.ContentPanel, 1017, 'γ'), 90, 146, '¶');
            // 
            // ButtonLayout
            // 
            BrokerOrderForm.SetControlBackColor<System.Windows.Forms.Control>(this.ႷႠ.ButtonLayout, BalanceGridControl.PickStateColor(531, 'Ɏ'), 'ɭ', 'ɺ');
            resources.ApplyResources(this.ႷႠ.ButtonLayout, NamedEntry.DecodeString(1292040428, null, 7, 6));
            this.ႷႠ.ButtonLayout.Controls.Add(this.ႰႷ, 2, 2);
            this.ႷႠ.ButtonLayout.Controls.Add(this.ႰႤ, 0, 0);
            this.ႷႠ.ButtonLayout.Controls.Add(this.ႷႠ.OkButton, 0, 2);
            this.ႷႠ.ButtonLayout.Controls.Add(this.ႰႠ, 1, 2);
            this.ႷႠ.ButtonLayout.Controls.Add(this.ႷႠ.CancelButton, 3, 2);
            this.ႷႠ.ButtonLayout.Name = NamedEntry.DecodeString(1292040428, null, 7, 5);
            // 
            // ႰႷ
            // 
            this.ႰႷ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.ႰႷ, ComponentHelpers.ResolveCachedString(1714043820, 6, null));
            this.ႰႷ.Name = ComponentHelpers.ResolveCachedString(1714043818, 0, null);
            this.ႰႷ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ႰႤ
            // 
            this.ႰႤ.BackColor = System.Drawing.Color.Transparent;
            this.ႷႠ.ButtonLayout.SetColumnSpan(this.ႰႤ, 4);
            resources.ApplyResources(this.ႰႤ, NamedEntry.DecodeString(1292040428, null, 2, 5));
            this.ႰႤ.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None;
            this.ႰႤ.LicenseKey = AccountTabsControl.LookupString(null, 8, 1658871238, null);
            this.ႰႤ.Name = NamedEntry.DecodeString(1292040422, null, 8, 7);
            this.ႷႠ.ButtonLayout.SetRowSpan(this.ႰႤ, 2);
            // 
            // OkButton
            // 
            this.ႷႠ.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ႷႠ.OkButton, AccountTabsControl.LookupString(null, 4, 1658871283, null));
            this.ႷႠ.OkButton.Name = AccountTabsControl.LookupString(null, 3, 1658871284, null);
            this.ႷႠ.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ႰႠ
            // 
            this.ႰႠ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ႰႠ, NamedEntry.DecodeString(1292040351, null, 8, 2));
            this.ႰႠ.Name = NamedEntry.DecodeString(1292040342, null, 1, 4);
            this.ႰႠ.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CancelButton
            // 
            this.ႷႠ.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ႷႠ.CancelButton, NamedEntry.DecodeString(1292040437, null, 0, 12));
            this.ႷႠ.CancelButton.Name = NamedEntry.DecodeString(1292040435, null, 6, 3);
            this.ႷႠ.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SymbolGridPanel
            // 
            resources.ApplyResources(this, ComponentHelpers.ResolveCachedString(1714043811, 2, null));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ႷႠ.ContentPanel);
            this.Controls.Add(this.ႷႠ.MainPanel);
            this.DoubleBuffered = true;
            this.Name = NamedEntry.DecodeString(1292040442, null, 2, 0);
            this.ႷႠ.MainPanel.ResumeLayout(false);
            this.ႭႥ.ResumeLayout(false);
            this.ႭႥ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ႷႠ.LogoBox)).EndInit();
            this.ႷႠ.ContentPanel.ResumeLayout(false);
            this.ႷႠ.ButtonLayout.ResumeLayout(false);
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
            if (e == null || NamedEntry.GetGridContainer<DevComponents.DotNetBar.SuperGrid.GridRowEventArgs>(e, 556, 'ɺ') == null)
            {
                return;
            }
            // The row is marked selected before ႭႳ is raised, so subscribers can read the
            // selection. The null-conditional call skips raising the event when there are no
            // subscribers.
            OblaRel.Properties.Resources.SetRowSelected<DevComponents.DotNetBar.SuperGrid.GridContainer>(NamedEntry.GetGridContainer<DevComponents.DotNetBar.SuperGrid.GridRowEventArgs>(e, 1023, 'Ω'), true, 802, 851);
            ႭႳ?.Invoke(this, EventArgs.Empty);
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            // The panel is disabled and the cursor changed before the reload starts. The finally
            // block restores both even when the reload throws, and the exception is logged rather
            // than rethrown.
            FeedHelpers.SetControlState<System.Windows.Forms.Control>(this, false, 'ʨ', 'ʛ');
            FeedHelpers.SetControlCursor<System.Windows.Forms.Cursor, System.Windows.Forms.Control>(this, BalanceGridControl.GetCursor(182, 244), 'Ν', 971);
            SymbolSelectionControl.DoEventsAndLogout(791, 826);
            try
            {
                SymbolCache.ReloadAll(false);

                LoadSymbols(true);
            }
            catch (Exception ex)
            {
                AccountTabsControl.GetDfZenvirelLogger(317, 263).Error(ex);
            }
            finally
            {
                this.Cursor=System.Windows.Forms.Cursors.Default;
                base.Enabled=true;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void OnSelectionConfirmed(object sender, EventArgs e)
        {
            // Copying ႭႳ into a local first means an unsubscribe between the null check and the
            // call can't make it null.
            EventHandler handler=ႭႳ;
            if (handler == null)
            {
                return;
            }
            FeedHelpers.InvokeHandler<EventHandler, EventArgs, object>(handler, sender, e, 203, 245);
        }

        private void OnHideInfoPanel(object sender, EventArgs e)
        {
            FeedHelpers.SetControlState<System.Windows.Forms.Control>(ႷႠ.MainPanel, false, 'ɿ', 'ɍ');
        }

        private bool MatchesCategory(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData symbol)
        {
            // A symbol matches only when its CategoryID equals the single field Ⴈ.
            return symbol.CategoryID == Ⴈ;
        }

        private bool IsInCategories(SymbolManagerConnector.UnderlyingGrid.PreloadedSymbolData symbol)
        {
            // A symbol matches if the collection Ⴗ contains its CategoryID.
            return Ⴗ.Contains(symbol.CategoryID);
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
