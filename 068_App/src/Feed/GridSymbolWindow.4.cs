/*
 * Builds the symbol search window: combos, search box, buttons and a result grid go into a table
 * panel, with selection, key, click and shown events wired to handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Feed
{
    internal sealed partial class GridSymbolWindow : DataFeed.SymbolSelectionWindow
    {
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GridSymbolWindow));
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            controls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            exchangeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            controls.SearchBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            controls.SearchButton = new DevComponents.DotNetBar.ButtonX();
            menuButton = new DevComponents.DotNetBar.ButtonX();
            cancelButton = new DevComponents.DotNetBar.ButtonX();
            resultGrid = new beeUI.beeSuperGrid();
            categoryCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            statusLabel = new System.Windows.Forms.Label();
            controls.InfoLabel = new System.Windows.Forms.Label();
            groupCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            groupLabel = new System.Windows.Forms.Label();
            QuoteRecord.ShowControl<Control>(mainPanel, 'ƿ', 'ƛ');
            QuoteRecord.ShowControl<Control>(controls.LayoutPanel, 'į', 'ċ');
            QuoteRecord.ShowControl<Control>(this, '̃', '̦');

            // mainPanel
            ChartDataCache.BarBuffer.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(mainPanel, Color.Empty, 914, 1017);
            MessageHub.SetColorScheme<DevComponents.DotNetBar.PanelEx>(mainPanel, (DevComponents.DotNetBar.eDotNetBarStyle)9, 466, 431);
            QuoteRecord.GetControls<Control>(mainPanel, 751, 761).Add(controls.LayoutPanel);
            MessageHub.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(mainPanel, Color.Empty, 'ǃ', 'ǅ');
            QuoteRecord.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, mainPanel, DecodeString(747022793, 3, 14), 210, 146);
            ChartDataCache.SetControlName<Control, string>(mainPanel, DecodeString(747022797, 7, 10), 473, 462);
            SetAlignment<DevComponents.DotNetBar.ItemStyle>(ChartDataCache.BarBuffer.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 231, 132), StringAlignment.Center, 131, '»');
            ChartDataCache.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(global::IQFeed.Resources.IQFeed.GetStyleColor<DevComponents.DotNetBar.ItemStyle>(ChartDataCache.BarBuffer.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 230, 133), 1002, 902), (DevComponents.DotNetBar.eColorSchemePart)51, 4, 'D');
            SetBorder<DevComponents.DotNetBar.ItemStyle>(ChartDataCache.BarBuffer.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 852, 823), (DevComponents.DotNetBar.eBorderType)1, 895, '͐');
            ChartDataCache.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(global::IQFeed.Resources.IQFeed.GetStyleColor<DevComponents.DotNetBar.ItemStyle>(ChartDataCache.BarBuffer.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 475, 440), 462, 419), (DevComponents.DotNetBar.eColorSchemePart)53, 591, 'ȏ');
            ChartDataCache.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(global::IQFeed.Resources.IQFeed.GetStyleColor<DevComponents.DotNetBar.ItemStyle>(ChartDataCache.BarBuffer.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 220, 191), 322, 300), (DevComponents.DotNetBar.eColorSchemePart)54, 892, '̼');
            global::IQFeed.Resources.IQFeed.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(ChartDataCache.BarBuffer.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(mainPanel, 955, 984), 90, 904, 961);

            // layout panel
            QuoteRecord.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, controls.LayoutPanel, DecodeString(747022793, 6, 9), 954, 1018);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 991, 'ν'), exchangeCombo, 1, 1, 845, 797);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 181, '×'), controls.SearchBox, 2, 1, 92, 12);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 298, 'ň'), controls.SearchButton, 5, 1, 842, 794);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 355, 'ā'), menuButton, 4, 4, 875, 827);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 366, 'Č'), cancelButton, 5, 4, 56, 104);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 327, 'ĥ'), resultGrid, 1, 3, 764, 684);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 975, 'έ'), categoryCombo, 4, 2, 331, 283);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 733, 'ʿ'), statusLabel, 1, 4, 90, 10);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 54, 'T'), controls.InfoLabel, 1, 2, 343, 263);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 586, 'Ȩ'), groupCombo, 2, 2, 715, 667);
            MessageHub.AddControlToLayout<TableLayoutControlCollection, Control>(global::IQFeed.Resources.IQFeed.GetLayoutControls<TableLayoutPanel>(controls.LayoutPanel, 126, '\u001C'), groupLabel, 3, 2, 877, 829);
            ChartDataCache.SetControlName<Control, string>(controls.LayoutPanel, DecodeString(747022795, 4, 15), 573, 554);

            // exchangeCombo
            ChartDataCache.BarBuffer.SetDisplayMember<string, ListControl>(exchangeCombo, DecodeString(747022833, 5, 8), 'Ɩ', 411);
            QuoteRecord.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, exchangeCombo, DecodeString(747022835, 8, 6), 157, 221);
            global::IQFeed.Resources.IQFeed.SetDrawMode<ComboBox>(exchangeCombo, DrawMode.OwnerDrawFixed, '\u0010', '0');
            MainForm.SetDropDownStyle<ComboBox>(exchangeCombo, ComboBoxStyle.DropDownList, 478, 'Ɛ');
            SetFormattingEnabled<ListControl>(exchangeCombo, true, 901, 984);
            ChartDataCache.SetControlName<Control, string>(exchangeCombo, DecodeString(747022844, 7, 5), 566, 545);
            MainForm.SetComboStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(exchangeCombo, (DevComponents.DotNetBar.eDotNetBarStyle)9, 'X', 'X');
            ChartDataCache.AddSelectionChangedHandler<ComboBox, EventHandler>(exchangeCombo, new EventHandler(ResetSearchState), 727, 701);

            // search box
            ChartDataCache.ApplyElementClass<DevComponents.DotNetBar.ElementStyle, string>(SymbolFeedHandler.GetTextBoxStyle<DevComponents.DotNetBar.Controls.TextBoxX>(controls.SearchBox, '͗', 779), DecodeString(747022820, 4, 6), 773, '̛');
            MainForm.SetCornerType<DevComponents.DotNetBar.ElementStyle>(SymbolFeedHandler.GetTextBoxStyle<DevComponents.DotNetBar.Controls.TextBoxX>(controls.SearchBox, 'Ú', 134), (DevComponents.DotNetBar.eCornerType)1, '\u0014', 'W');
            SetCellColumnSpan<TableLayoutPanel, Control>(controls.LayoutPanel, controls.SearchBox, 3, 242, 193);
            QuoteRecord.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, controls.SearchBox, DecodeString(747022868, 4, 5), 681, 745);
            ChartDataCache.SetControlName<Control, string>(controls.SearchBox, DecodeString(747022870, 6, 13), 346, 333);
            global::IQFeed.Resources.IQFeed.SetTextBoxOption<DevComponents.DotNetBar.Controls.TextBoxX>(controls.SearchBox, true, 572, 631);
            MainForm.AddKeyUpHandler<Control, KeyEventHandler>(controls.SearchBox, new KeyEventHandler(HandleEnterKey), 873, '̞');

            // search button
            ChartDataCache.ApplyAccessibleRole<Control>(controls.SearchButton, AccessibleRole.PushButton, 523, 'Ɂ');
            QuoteRecord.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, controls.SearchButton, DecodeString(747022864, 5, 7), 366, 302);
            ChartDataCache.SetControlName<Control, string>(controls.SearchButton, DecodeString(747022868, 1, 9), 52, 35);
            MessageHub.SetPopupStyle<DevComponents.DotNetBar.PopupItemControl>(controls.SearchButton, (DevComponents.DotNetBar.eDotNetBarStyle)9, 'ˠ', 725);
            ChartDataCache.AddClickHandler<EventHandler, Control>(controls.SearchButton, new EventHandler(RefreshOnUiThread), '\u0015', 125);

            // menuButton
            ChartDataCache.ApplyAccessibleRole<Control>(menuButton, AccessibleRole.PushButton, 731, 'ʑ');
            QuoteRecord.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, menuButton, DecodeString(747022877, 7, 15), 344, 280);
            ChartDataCache.SetControlName<Control, string>(menuButton, DecodeString(747022875, 1, 13), 432, 423);
            MessageHub.SetPopupStyle<DevComponents.DotNetBar.PopupItemControl>(menuButton, (DevComponents.DotNetBar.eDotNetBarStyle)9, '̲', 775);
            ChartDataCache.AddClickHandler<EventHandler, Control>(menuButton, new EventHandler(OnConfirm), 'ñ', 153);

            // cancelButton
            ChartDataCache.ApplyAccessibleRole<Control>(cancelButton, AccessibleRole.PushButton, 940, 'Ϧ');
            ChartDataCache.BarBuffer.SetDialogResult<DevComponents.DotNetBar.ButtonX>(cancelButton, DialogResult.Cancel, 989, 1008);
            QuoteRecord.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, cancelButton, global::IQFeed.Resources.IQFeed.GetString(557963500, 0, null, 1), 841, 777);
            ChartDataCache.SetControlName<Control, string>(cancelButton, global::IQFeed.Resources.IQFeed.GetString(557963503, 3, null, 14), 113, 102);
            MessageHub.SetPopupStyle<DevComponents.DotNetBar.PopupItemControl>(cancelButton, (DevComponents.DotNetBar.eDotNetBarStyle)9, ';', 843);

            // resultGrid
            SetCellColumnSpan<TableLayoutPanel, Control>(controls.LayoutPanel, resultGrid, 5, 512, 563);
            QuoteRecord.ApplyLocalizedResources<ComponentResourceManager, object, string>(resources, resultGrid, global::IQFeed.Resources.IQFeed.GetString(557963509, 2, null, 11), 727, 663);
            SymbolFeedHandler.SetExpandButtonType<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(resultGrid, (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)0, 338, 'ė');
            SetLicenseKey<DevComponents.DotNetBar.SuperGrid.SuperGridControl, string>(resultGrid, global::IQFeed.Resources.IQFeed.GetString(557963519, 5, null, 3), 346, 287);
            ChartDataCache.SetControlName<Control, string>(resultGrid, global::IQFeed.Resources.IQFeed.GetString(557963505, 6, null, 11), 403, 388);
            global::IQFeed.Resources.IQFeed.SetGridOption<DevComponents.DotNetBar.SuperGrid.GridPanel>(QuoteRecord.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(resultGrid, 313, 264), false, 89, '\t');
            ChartDataCache.BarBuffer.ApplyGridSelection<DevComponents.DotNetBar.SuperGrid.GridPanel>(QuoteRecord.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(resultGrid, 558, 543), true, '\u007F', 3);
            global::IQFeed.Resources.IQFeed.SetGridOption<DevComponents.DotNetBar.SuperGrid.GridPanel>(QuoteRecord.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(resultGrid, 674, 659), true, 805, 'ͷ');
            SymbolFeedHandler.SetColumnAutoSize<DevComponents.DotNetBar.SuperGrid.GridPanel>(QuoteRecord.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(resultGrid, 419, 402), (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)7, 188, 168);
            QuoteRecord.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(resultGrid, 656, 673).ColumnHeader.RowHeight = 40;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid.ExpandButtonType = (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)2;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid.FilterLevel = (DevComponents.DotNetBar.SuperGrid.FilterLevel)0;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid.GroupByRow.WatermarkText = DecodeString(747022872, 7, 3);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid.MultiSelect = false;
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid).ReadOnly = true;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid.RowHeaderIndexOffset = 1;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid.RowHeaderWidth = 40;
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid).ShowCheckBox = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid.ShowDropShadow = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid.ShowRowGridIndex = true;
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)resultGrid).PrimaryGrid).ShowTreeButton = false;

            // categoryCombo
            ((TableLayoutPanel)controls.LayoutPanel).SetColumnSpan(categoryCombo, 2);
            ((ListControl)categoryCombo).DisplayMember = DecodeString(747022838, 2, 7);
            resources.ApplyResources(categoryCombo, global::IQFeed.Resources.IQFeed.GetString(557964064, 3, null, 4));
            ((ComboBox)categoryCombo).DrawMode = DrawMode.OwnerDrawFixed;
            ((ComboBox)categoryCombo).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ListControl)categoryCombo).FormattingEnabled = true;
            ((Control)categoryCombo).Name = global::IQFeed.Resources.IQFeed.GetString(557964067, 0, null, 10);
            categoryCombo.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            ((ComboBox)categoryCombo).SelectedIndexChanged += new EventHandler(UpdateSelectedFilter);

            // statusLabel
            resources.ApplyResources(statusLabel, global::IQFeed.Resources.IQFeed.GetString(557964069, 3, null, 14));
            ((TableLayoutPanel)controls.LayoutPanel).SetColumnSpan(statusLabel, 2);
            statusLabel.Name = global::IQFeed.Resources.IQFeed.GetString(557964065, 7, null, 10);

            // info label
            resources.ApplyResources(controls.InfoLabel, DecodeString(747022933, 1, 14));
            controls.InfoLabel.Name = DecodeString(747022935, 3, 7);

            // groupCombo
            ((ListControl)groupCombo).DisplayMember = DecodeString(747022844, 8, 14);
            resources.ApplyResources(groupCombo, DecodeString(747022943, 6, 3));
            ((ComboBox)groupCombo).DrawMode = DrawMode.OwnerDrawFixed;
            ((ComboBox)groupCombo).DropDownStyle = ComboBoxStyle.DropDownList;
            ((ListControl)groupCombo).FormattingEnabled = true;
            ((Control)groupCombo).Name = DecodeString(747022942, 7, 12);
            groupCombo.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            ((ComboBox)groupCombo).SelectedIndexChanged += new EventHandler(OnSymbolChanged);

            // groupLabel
            resources.ApplyResources(groupLabel, DecodeString(747022941, 3, 9));
            groupLabel.Name = DecodeString(747022937, 7, 7);

            // GridSymbolWindow
            resources.ApplyResources(this, global::IQFeed.Resources.IQFeed.GetString(557964072, 1, null, 0));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(mainPanel);
            this.DoubleBuffered = true;
            base.Name = DecodeString(747022914, 1, 2);
            base.Shown += new EventHandler(QueueDeferredAction);
            mainPanel.ResumeLayout(false);
            ((Control)controls.LayoutPanel).ResumeLayout(false);
            ((Control)controls.LayoutPanel).PerformLayout();
            base.ResumeLayout(false);
        }

        private void ReloadSymbols()
        {
            RunSearch();
        }

        private void ApplyFormLayout()
        {
            QuoteRecord.CloseForm<Form>(this, 21, 89);
        }

        private void AutoSizeGridColumns()
        {
            // Column widths are measured with the window's current font.
            beeUI.GridStyle.AutoSizeColumns(QuoteRecord.GetPrimaryGridPanel<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(resultGrid, 511, 462), this.Font);
        }
    }
}
