/*
 * Builds a two-tab form holding a symbol tree and a search grid, and wires their event handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.InstrumentSearch
{
    internal sealed partial class SymbolPickerWindow : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Layout is suspended before building and resumed at the end, so controls lay out once.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolPickerWindow));
            FormState.mainPanel = new DevComponents.DotNetBar.PanelEx();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            FormState.confirmButton = new DevComponents.DotNetBar.ButtonX();
            FormState.cancelButton = new DevComponents.DotNetBar.ButtonX();
            brokerComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            statusLabel = new System.Windows.Forms.Label();
            symbolTree = new DevComponents.AdvTree.AdvTree();
            FormState.column1Header = new DevComponents.AdvTree.ColumnHeader();
            FormState.column2Header = new DevComponents.AdvTree.ColumnHeader();
            nameColumn = new DevComponents.AdvTree.ColumnHeader();
            codeColumn = new DevComponents.AdvTree.ColumnHeader();
            FormState.column5Header = new DevComponents.AdvTree.ColumnHeader();
            nodeConnector = new DevComponents.AdvTree.NodeConnector();
            nodeStyle = new DevComponents.DotNetBar.ElementStyle();
            FormState.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
            tabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            contentPanel = new DevComponents.DotNetBar.PanelEx();
            FormState.searchLayoutPanel = new beeUI.beeTableLayoutPanel();
            brokerFilterComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            exchangeLabel = new System.Windows.Forms.Label();
            FormState.searchLabel = new System.Windows.Forms.Label();
            searchBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            FormState.loadButton = new DevComponents.DotNetBar.ButtonX();
            FormState.superGridControl = new beeUI.beeSuperGrid();
            FormState.firstGridColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            expiryGridColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            symbolGridColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            colorColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            quantityGridColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            nameColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            FormState.closeButton = new DevComponents.DotNetBar.ButtonX();
            filterButton = new DevComponents.DotNetBar.ButtonX();
            symbolLabel = new System.Windows.Forms.Label();
            symbolCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            tabItem = new DevComponents.DotNetBar.SuperTabItem();
            FormState.treeTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            FormState.treeTabItem = new DevComponents.DotNetBar.SuperTabItem();
            global::ControlHelper.SuspendControlLayout<System.Windows.Forms.Control>(FormState.mainPanel, 235, 146);
            global::ControlHelper.SuspendControlLayout<System.Windows.Forms.Control>(layoutPanel, 256, 377);
            ((System.ComponentModel.ISupportInitialize)symbolTree).BeginInit();
            ((System.ComponentModel.ISupportInitialize)FormState.superTabControl).BeginInit();
            global::ControlHelper.SuspendControlLayout<System.Windows.Forms.Control>(FormState.superTabControl, 695, 718);
            global::ControlHelper.SuspendControlLayout<System.Windows.Forms.Control>(tabPanel, 65, 56);
            global::ControlHelper.SuspendControlLayout<System.Windows.Forms.Control>(contentPanel, 584, 561);
            global::ControlHelper.SuspendControlLayout<System.Windows.Forms.Control>(FormState.searchLayoutPanel, 162, 219);
            global::ControlHelper.SuspendControlLayout<System.Windows.Forms.Control>(FormState.treeTabPanel, 916, 1005);
            StringUtil.PauseLayout<System.Windows.Forms.Control>(this, 605, 'Ɉ');

            ControlTextHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, System.Drawing.Color.Empty, 167, 'å');
            TelvaLio.Resources.UI.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, (DevComponents.DotNetBar.eDotNetBarStyle)9, 998, 962);
            SuperGridHelper.GetControls<System.Windows.Forms.Control>(FormState.mainPanel, 342, 'Ź').Add(layoutPanel);
            TelvaLio.Resources.UI.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, System.Drawing.Color.Empty, 'Ñ', 169);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.mainPanel, StreamingSerializers.ResolveLookupString(218454792, null, 5, 9L), 526, 633);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(FormState.mainPanel, StreamingSerializers.ResolveLookupString(218454796, null, 1, 3L), 784, '̲');
            ControlHelper.SetAlignment<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, 'ɶ', 518), System.Drawing.StringAlignment.Center, 19, 'L');
            StreamingSerializers.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(CellAppenders.GetBackColor1<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, '̽', 845), 638, 599), (DevComponents.DotNetBar.eColorSchemePart)51, 558, 'Ȍ');
            TelvaLio.Resources.UI.SetBorder<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, 'ɨ', 536), (DevComponents.DotNetBar.eBorderType)1, 154, '©');
            StreamingSerializers.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(ControlHelper.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, '˜', 684), 355, 358), (DevComponents.DotNetBar.eColorSchemePart)53, 677, 'ʇ');
            StreamingSerializers.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(TelvaLio.Resources.UI.GetForeColor<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, '\u0089', 249), 'ȭ', 'ȏ'), (DevComponents.DotNetBar.eColorSchemePart)54, 908, 'ή');
            ControlHelper.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(FormState.mainPanel, '2', 66), 90, 'Ő', 345);

            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, layoutPanel, StreamingSerializers.ResolveLookupCharString(823496630, 'z', 18, 6), 623, 536);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 'ĝ', 366), FormState.confirmButton, 3, 3, '¯', 216);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 'ε', 966), FormState.cancelButton, 4, 3, '®', 217);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, '\u0344', 823), brokerComboBox, 2, 1, 'Ď', 377);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 'ɪ', 537), statusLabel, 1, 1, 'Ù', 174);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 'ơ', 466), symbolTree, 1, 2, 'ǋ', 444);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(layoutPanel, StreamingSerializers.ResolveLookupCharString(823496631, ' ', 30, 7), 816, '̒');

            TelvaLio.Resources.UI.SetAccessibleRole<System.Windows.Forms.Control>(FormState.confirmButton, System.Windows.Forms.AccessibleRole.PushButton, 8, 59);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.confirmButton, CellAppenders.ResolveCellString(987687090, 0, 10, null), 236, 155);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(FormState.confirmButton, CellAppenders.ResolveCellString(987687088, 2, 1, null), 648, 'ʪ');
            global::ControlHelper.SetButtonStyle<DevComponents.DotNetBar.PopupItemControl>(FormState.confirmButton, (DevComponents.DotNetBar.eDotNetBarStyle)9, 255, 128);
            TelvaLio.Resources.UI.AddClickHandler<System.Windows.Forms.Control, System.EventHandler>(FormState.confirmButton, new System.EventHandler(ConfirmSelection), 792, 'ͩ');

            TelvaLio.Resources.UI.SetAccessibleRole<System.Windows.Forms.Control>(FormState.cancelButton, System.Windows.Forms.AccessibleRole.PushButton, 523, 568);
            NewOrderRequest.SetDialogResult<DevComponents.DotNetBar.ButtonX>(FormState.cancelButton, System.Windows.Forms.DialogResult.Cancel, 'ü', 193);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.cancelButton, StreamingSerializers.ResolveLookupString(218454984, null, 8, 12L), 424, 479);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(FormState.cancelButton, StreamingSerializers.ResolveLookupString(218454983, null, 7, 1L), 497, 'Ǔ');
            global::ControlHelper.SetButtonStyle<DevComponents.DotNetBar.PopupItemControl>(FormState.cancelButton, (DevComponents.DotNetBar.eDotNetBarStyle)9, 708, 699);

            SuperGridHelper.SetColumnSpan<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(layoutPanel, brokerComboBox, 3, 'i', 124);
            global::ControlHelper.SetDisplayMember<string, System.Windows.Forms.ListControl>(brokerComboBox, TelvaLio.Resources.UI.ResolveResourceString(28, 459267409, 0), 613, 611);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, brokerComboBox, NewOrderRequest.DecodeText(571110437, 8L, 0), 519, 624);
            ControlTextHelper.SetDrawMode<System.Windows.Forms.ComboBox>(brokerComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 'Ŷ', 'Ę');
            ControlTextHelper.SetDropDownStyle<System.Windows.Forms.ComboBox>(brokerComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 903, 'δ');
            SuperGridHelper.SetFormattingEnabled<System.Windows.Forms.ListControl>(brokerComboBox, true, '̹', 796);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(brokerComboBox, NewOrderRequest.DecodeText(571110432, 15L, 5), 580, 'ɦ');
            StreamingSerializers.SetComboBoxStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(brokerComboBox, (DevComponents.DotNetBar.eDotNetBarStyle)9, 'ű', 314);

            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, statusLabel, StreamingSerializers.ResolveLookupCharString(823496399, 'ð', 20, 1), 46, 89);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(statusLabel, StreamingSerializers.ResolveLookupCharString(823496399, '(', 15, 1), 429, 'Ə');

            TelvaLio.Resources.UI.SetAccessibleRole<System.Windows.Forms.Control>(symbolTree, System.Windows.Forms.AccessibleRole.Outline, 184, 139);
            StringUtil.SetStyleClass<string, DevComponents.DotNetBar.ElementStyle>(global::ControlHelper.GetBackgroundStyle<DevComponents.AdvTree.AdvTree>(symbolTree, 510, 504), NewOrderRequest.DecodeText(571111021, 3L, 6), 'Ϝ', 'Ι');
            SuperGridHelper.SetCornerType<DevComponents.DotNetBar.ElementStyle>(global::ControlHelper.GetBackgroundStyle<DevComponents.AdvTree.AdvTree>(symbolTree, 525, 523), (DevComponents.DotNetBar.eCornerType)1, 411, 474);
            TelvaLio.Resources.UI.AddColumn<DevComponents.AdvTree.ColumnHeader, DevComponents.AdvTree.ColumnHeaderCollection>(SuperGridHelper.GetColumns<DevComponents.AdvTree.AdvTree>(symbolTree, 'ɭ', 586), FormState.column1Header, 945, 977);
            TelvaLio.Resources.UI.AddColumn<DevComponents.AdvTree.ColumnHeader, DevComponents.AdvTree.ColumnHeaderCollection>(SuperGridHelper.GetColumns<DevComponents.AdvTree.AdvTree>(symbolTree, 'Ϸ', 976), FormState.column2Header, 16, 112);
            TelvaLio.Resources.UI.AddColumn<DevComponents.AdvTree.ColumnHeader, DevComponents.AdvTree.ColumnHeaderCollection>(SuperGridHelper.GetColumns<DevComponents.AdvTree.AdvTree>(symbolTree, 'Ȁ', 551), nameColumn, 814, 846);
            TelvaLio.Resources.UI.AddColumn<DevComponents.AdvTree.ColumnHeader, DevComponents.AdvTree.ColumnHeaderCollection>(SuperGridHelper.GetColumns<DevComponents.AdvTree.AdvTree>(symbolTree, 'ˌ', 747), codeColumn, 1011, 915);
            TelvaLio.Resources.UI.AddColumn<DevComponents.AdvTree.ColumnHeader, DevComponents.AdvTree.ColumnHeaderCollection>(SuperGridHelper.GetColumns<DevComponents.AdvTree.AdvTree>(symbolTree, '̰', 791), FormState.column5Header, 839, 807);
            SuperGridHelper.SetColumnSpan<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(layoutPanel, symbolTree, 4, 'Ř', 333);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, symbolTree, CellAppenders.ResolveCellString(987687093, 8, 13, null), 554, 605);
            CellAppenders.SetPathSeparator<DevComponents.AdvTree.AdvTree, string>(symbolTree, StreamingSerializers.ResolveLookupCharString(823496517, 'z', 5, 8), 564, 'Ɍ');
            ControlHelper.SetName<string, System.Windows.Forms.Control>(symbolTree, CellAppenders.ResolveCellString(987687103, 2, 12, null), 865, '̓');
            ControlTextHelper.SetNodesConnector<DevComponents.AdvTree.NodeConnector, DevComponents.AdvTree.AdvTree>(symbolTree, nodeConnector, '˦', '˸');
            ControlHelper.SetNodeStyle<DevComponents.DotNetBar.ElementStyle, DevComponents.AdvTree.AdvTree>(symbolTree, nodeStyle, 257, 292);
            TelvaLio.Resources.UI.SetText<string, DevComponents.AdvTree.AdvTree>(symbolTree, StreamingSerializers.ResolveLookupCharString(823496544, '\u001E', 26, 4), 80, 36);
            ControlTextHelper.AddStyle<DevComponents.AdvTree.ElementStyleCollection, DevComponents.DotNetBar.ElementStyle>(NewOrderRequest.GetStyles<DevComponents.AdvTree.AdvTree>(symbolTree, 633, 607), nodeStyle, 'ƽ', 'Ƕ');
            global::ControlHelper.AddBeforeExpandHandler<DevComponents.AdvTree.AdvTreeNodeCancelEventHandler, DevComponents.AdvTree.AdvTree>(symbolTree, new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(LoadOptionChainNodes), 574, 'ɸ');
            StreamingSerializers.AddBeforeNodeSelectHandler<DevComponents.AdvTree.AdvTreeNodeCancelEventHandler, DevComponents.AdvTree.AdvTree>(symbolTree, new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(OnBeforeNodeSelect), 'ɰ', 'Ʌ');
            global::ControlHelper.AddNodeEventHandler<DevComponents.AdvTree.AdvTreeNodeEventHandler, DevComponents.AdvTree.AdvTree>(symbolTree, new DevComponents.AdvTree.AdvTreeNodeEventHandler(ApplyNodeColor), 943, 'ϯ');
            ControlTextHelper.AddNodeMouseDownHandler<DevComponents.AdvTree.AdvTree, DevComponents.AdvTree.TreeNodeMouseEventHandler>(symbolTree, new DevComponents.AdvTree.TreeNodeMouseEventHandler(OnTreeNodeMouseDown), 188, '§');

            StreamingSerializers.SetColumnEditable<DevComponents.AdvTree.ColumnHeader>(FormState.column1Header, false, 149, '\u0096');
            TelvaLio.Resources.UI.SetColumnName<string, DevComponents.AdvTree.ColumnHeader>(FormState.column1Header, StreamingSerializers.ResolveLookupString(218454803, null, 2, 7L), 74, 96);
            StringUtil.SetSortDirection<DevComponents.AdvTree.ColumnHeader>(FormState.column1Header, (DevComponents.AdvTree.eSortDirection)1, 'P', 57);
            ControlHelper.SetStretchToFill<DevComponents.AdvTree.ColumnHeader>(FormState.column1Header, true, 901, 'ϰ');
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.column1Header, CellAppenders.ResolveCellString(987687252, 3, 15, null), 890, 781);
            global::ControlHelper.SetAbsoluteWidth<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column1Header, 369, 330), 150, 120, '\u0002');
            ControlHelper.SetAutoSize<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column1Header, 612, 607), true, '̄', '̅');
            global::ControlHelper.SetAutoSizeMinHeader<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column1Header, 811, 784), true, 'T', 88);

            StreamingSerializers.SetColumnEditable<DevComponents.AdvTree.ColumnHeader>(FormState.column2Header, false, 773, '̆');
            TelvaLio.Resources.UI.SetColumnName<string, DevComponents.AdvTree.ColumnHeader>(FormState.column2Header, StreamingSerializers.ResolveLookupCharString(823496548, 'r', 6, 4), 455, 493);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.column2Header, TelvaLio.Resources.UI.ResolveResourceString(7, 459267257, 7), 150, 225);
            global::ControlHelper.SetAbsoluteWidth<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column2Header, 1005, 982), 150, 845, '̷');
            ControlHelper.SetAutoSize<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column2Header, 838, 893), true, '\u0081', '\u0080');
            global::ControlHelper.SetAutoSizeMinHeader<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column2Header, 326, 381), true, 'Β', 926);

            StreamingSerializers.SetColumnEditable<DevComponents.AdvTree.ColumnHeader>(nameColumn, false, 506, 'ǹ');
            TelvaLio.Resources.UI.SetColumnName<string, DevComponents.AdvTree.ColumnHeader>(nameColumn, NewOrderRequest.DecodeText(571111038, 10L, 5), 819, 793);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, nameColumn, NewOrderRequest.DecodeText(571110443, 12L, 1), 633, 526);
            global::ControlHelper.SetAbsoluteWidth<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(nameColumn, 433, 394), 150, 772, ';');
            ControlHelper.SetAutoSize<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(nameColumn, 460, 503), true, 'Ʈ', 'Ư');
            global::ControlHelper.SetAutoSizeMinHeader<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(nameColumn, 127, 68), true, '͜', 848);

            StreamingSerializers.SetColumnEditable<DevComponents.AdvTree.ColumnHeader>(codeColumn, false, 270, 'č');
            TelvaLio.Resources.UI.SetColumnName<string, DevComponents.AdvTree.ColumnHeader>(codeColumn, TelvaLio.Resources.UI.ResolveResourceString(29, 459267403, 1), 116, 94);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, codeColumn, StreamingSerializers.ResolveLookupCharString(823496384, '\u000B', 26, 1), 35, 84);
            global::ControlHelper.SetAbsoluteWidth<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(codeColumn, 639, 580), 150, 798, 'ͤ');
            ControlHelper.SetAutoSize<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(codeColumn, 644, 703), true, 'ϥ', 'Ϥ');
            global::ControlHelper.SetAutoSizeMinHeader<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(codeColumn, 665, 674), true, 'Ó', 223);

            StreamingSerializers.SetColumnEditable<DevComponents.AdvTree.ColumnHeader>(FormState.column5Header, false, 840, '͋');
            TelvaLio.Resources.UI.SetColumnName<string, DevComponents.AdvTree.ColumnHeader>(FormState.column5Header, StreamingSerializers.ResolveLookupString(218454809, null, 7, 6L), 806, 780);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.column5Header, StreamingSerializers.ResolveLookupString(218454994, null, 6, 10L), 322, 309);
            global::ControlHelper.SetAbsoluteWidth<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column5Header, 879, 852), 150, 641, '˻');
            ControlHelper.SetAutoSize<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column5Header, 90, 97), true, 'ȇ', 'Ȇ');
            global::ControlHelper.SetAutoSizeMinHeader<DevComponents.AdvTree.ColumnWidth>(global::ControlHelper.GetWidth<DevComponents.AdvTree.ColumnHeader>(FormState.column5Header, 1012, 975), true, '̃', 783);

            SuperGridHelper.SetCornerType<DevComponents.DotNetBar.ElementStyle>(nodeStyle, (DevComponents.DotNetBar.eCornerType)1, 871, 806);
            ControlTextHelper.SetStyleName<DevComponents.DotNetBar.ElementStyle, string>(nodeStyle, SuperGridHelper.ResolveTypeString(936482776, 2, typeof(SymbolPickerWindow.DelegateCache)), 382, 345);

            ControlTextHelper.SetItemName<DevComponents.DotNetBar.BaseItem, string>(CellAppenders.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(global::ControlHelper.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, 'ö', 170), 707, 649), StreamingSerializers.ResolveLookupString(218454825, null, 6, 7L), 497, 'Ƌ');
            ControlTextHelper.SetItemName<DevComponents.DotNetBar.BaseItem, string>(SuperGridHelper.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(global::ControlHelper.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, '̜', 832), 'ʝ', 731), StreamingSerializers.ResolveLookupString(218454830, null, 1, 7L), 328, 'Ĳ');
            ControlTextHelper.SetItemName<DevComponents.DotNetBar.BaseItem, string>(global::ControlHelper.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, 'č', 337), StreamingSerializers.ResolveLookupString(218454826, null, 5, 9L), 254, '\u0084');
            StreamingSerializers.AddSubItems<DevComponents.DotNetBar.SubItemsCollection>(SuperGridHelper.GetSubItems<DevComponents.DotNetBar.BaseItem>(global::ControlHelper.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, 'Ȯ', 626), 828, 854), new DevComponents.DotNetBar.BaseItem[]
            {
                SuperGridHelper.GetMenuBox<DevComponents.DotNetBar.SuperTabControlBox>(global::ControlHelper.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, 'Ƹ', 484), '¢', 228),
                CellAppenders.GetCloseBox<DevComponents.DotNetBar.SuperTabControlBox>(global::ControlHelper.GetControlBox<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, 'ŀ', 284), 421, 495)
            }, 385, 'ǩ');
            SuperGridHelper.GetControls<System.Windows.Forms.Control>(FormState.superTabControl, 39, '\u0008').Add(FormState.treeTabPanel);
            SuperGridHelper.GetControls<System.Windows.Forms.Control>(FormState.superTabControl, 641, 'ʮ').Add(tabPanel);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.superTabControl, NewOrderRequest.DecodeText(571110451, 8L, 2), 499, 388);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(FormState.superTabControl, NewOrderRequest.DecodeText(571110455, 4L, 6), 606, 'ɼ');
            CellAppenders.SetReorderTabsEnabled<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, true, 121, 108);
            ControlTextHelper.SetSelectedTabIndex<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, 1, 'Ɯ', 'ǰ');
            StreamingSerializers.AddSubItems<DevComponents.DotNetBar.SubItemsCollection>(StringUtil.GetTabs<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, 964, 976), new DevComponents.DotNetBar.BaseItem[]
            {
                FormState.treeTabItem,
                tabItem
            }, 1000, '\u0380');
            SuperGridHelper.SetTabStyle<DevComponents.DotNetBar.SuperTabControl>(FormState.superTabControl, (DevComponents.DotNetBar.eSuperTabStyle)3, 479, 427);

            SuperGridHelper.GetControls<System.Windows.Forms.Control>(tabPanel, 1008, 'ϟ').Add(contentPanel);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, tabPanel, StreamingSerializers.ResolveLookupCharString(823496408, '%', 18, 2), 943, 984);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(tabPanel, StreamingSerializers.ResolveLookupCharString(823496411, 'u', 6, 1), 574, 'Ȝ');
            TelvaLio.Resources.UI.SetTabItem<DevComponents.DotNetBar.SuperTabItem, DevComponents.DotNetBar.SuperTabControlPanel>(tabPanel, tabItem, 300, 'ĳ');

            ControlTextHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(contentPanel, System.Drawing.Color.Empty, 196, '\u0086');
            TelvaLio.Resources.UI.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(contentPanel, (DevComponents.DotNetBar.eDotNetBarStyle)9, 831, 795);
            SuperGridHelper.GetControls<System.Windows.Forms.Control>(contentPanel, 191, '\u0090').Add(FormState.searchLayoutPanel);
            TelvaLio.Resources.UI.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(contentPanel, System.Drawing.Color.Empty, 'ǘ', 416);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, contentPanel, CellAppenders.ResolveCellString(987687243, 8, 5, null), 673, 726);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(contentPanel, CellAppenders.ResolveCellString(987687233, 2, 2, null), 767, '˝');
            ControlHelper.SetAlignment<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(contentPanel, 'ˌ', 700), System.Drawing.StringAlignment.Center, 412, 'ǃ');
            StreamingSerializers.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(CellAppenders.GetBackColor1<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(contentPanel, '̤', 852), 124, 85), (DevComponents.DotNetBar.eColorSchemePart)51, 435, 'Ƒ');
            TelvaLio.Resources.UI.SetBorder<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(contentPanel, '˚', 682), (DevComponents.DotNetBar.eBorderType)1, 275, 'Ġ');
            StreamingSerializers.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(ControlHelper.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(contentPanel, 'ɸ', 520), 861, 856), (DevComponents.DotNetBar.eColorSchemePart)53, 336, 'Ų');
            StreamingSerializers.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(TelvaLio.Resources.UI.GetForeColor<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(contentPanel, '˷', 647), 'ʋ', 'ʩ'), (DevComponents.DotNetBar.eColorSchemePart)54, 927, 'ν');
            ControlHelper.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(ControlTextHelper.GetStyle<DevComponents.DotNetBar.PanelEx>(contentPanel, 'Ͽ', 911), 90, 'Ȋ', 515);

            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.searchLayoutPanel, TelvaLio.Resources.UI.ResolveResourceString(23, 459267238, 4), 532, 611);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, 'ɒ', 545), brokerFilterComboBox, 2, 1, 'ɷ', 512);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, 'Ș', 619), exchangeLabel, 1, 1, 'ʰ', 711);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, 'Ģ', 337), FormState.searchLabel, 1, 3, 'ʵ', 706);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, 'ˊ', 697), searchBox, 2, 3, '˨', 671);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, 'ό', 959), FormState.loadButton, 4, 2, 'Ʉ', 563);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, 'ɀ', 563), FormState.superGridControl, 1, 4, 'ć', 368);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, '\u034F', 828), FormState.closeButton, 4, 6, 'ğ', 360);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, 'ǋ', 440), filterButton, 3, 6, 'Ů', 281);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, '˹', 650), symbolLabel, 1, 2, 'ˠ', 663);
            StringUtil.AddControl<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(ControlTextHelper.GetTableControls<System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, 'ĳ', 320), symbolCombo, 2, 2, 'ȼ', 587);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(FormState.searchLayoutPanel, TelvaLio.Resources.UI.ResolveResourceString(25, 459267234, 0), 746, 'ˈ');

            SuperGridHelper.SetColumnSpan<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, brokerFilterComboBox, 3, 's', 102);
            global::ControlHelper.SetDisplayMember<string, System.Windows.Forms.ListControl>(brokerFilterComboBox, TelvaLio.Resources.UI.ResolveResourceString(31, 459267413, 4), 437, 435);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, brokerFilterComboBox, CellAppenders.ResolveCellString(987687097, 1, 15, null), 550, 593);
            ControlTextHelper.SetDrawMode<System.Windows.Forms.ComboBox>(brokerFilterComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 'ʴ', '˚');
            ControlTextHelper.SetDropDownStyle<System.Windows.Forms.ComboBox>(brokerFilterComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 509, 'ǎ');
            SuperGridHelper.SetFormattingEnabled<System.Windows.Forms.ListControl>(brokerFilterComboBox, true, 'ƶ', 403);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(brokerFilterComboBox, CellAppenders.ResolveCellString(987687101, 5, 11, null), 939, 'Ή');
            StreamingSerializers.SetComboBoxStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(brokerFilterComboBox, (DevComponents.DotNetBar.eDotNetBarStyle)9, 'Ǒ', 410);

            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, exchangeLabel, StreamingSerializers.ResolveLookupString(218454834, null, 0, 10L), 460, 443);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(exchangeLabel, StreamingSerializers.ResolveLookupString(218454832, null, 2, 9L), 417, 'ƃ');
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.searchLabel, CellAppenders.ResolveCellString(987687244, 2, 0, null), 67, 52);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(FormState.searchLabel, CellAppenders.ResolveCellString(987687244, 2, 11, null), 808, '̊');

            StringUtil.SetStyleClass<string, DevComponents.DotNetBar.ElementStyle>(ControlHelper.GetTextBoxBorder<DevComponents.DotNetBar.Controls.TextBoxX>(searchBox, 772, '͍'), SuperGridHelper.ResolveTypeString(936482763, 1, typeof(TelvaLio.HistoricalQuotesCollectionModel)), 'j', '/');
            SuperGridHelper.SetCornerType<DevComponents.DotNetBar.ElementStyle>(ControlHelper.GetTextBoxBorder<DevComponents.DotNetBar.Controls.TextBoxX>(searchBox, 81, '\u0018'), (DevComponents.DotNetBar.eCornerType)1, 760, 697);
            SuperGridHelper.SetColumnSpan<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, searchBox, 2, 'ȸ', 557);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, searchBox, SuperGridHelper.ResolveTypeString(936482598, 2, typeof(TelvaLio.BririRio.BankSessionModel)), 977, 934);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(searchBox, SuperGridHelper.ResolveTypeString(936482592, 4, typeof(TelvaLio.NewOrderModelFuture)), 280, 'ĺ');
            ControlHelper.SetPreventEnterBeep<DevComponents.DotNetBar.Controls.TextBoxX>(searchBox, true, 180, 255);
            CellAppenders.AddKeyDownHandler<System.Windows.Forms.KeyEventHandler, System.Windows.Forms.Control>(searchBox, new System.Windows.Forms.KeyEventHandler(OnSearchKeyDown), 'Ł', 259);

            TelvaLio.Resources.UI.SetAccessibleRole<System.Windows.Forms.Control>(FormState.loadButton, System.Windows.Forms.AccessibleRole.PushButton, 287, 300);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.loadButton, NewOrderRequest.DecodeText(571110452, 12L, 8), 796, 875);
            ControlHelper.SetName<string, System.Windows.Forms.Control>(FormState.loadButton, NewOrderRequest.DecodeText(571110457, 13L, 5), 638, 'ɜ');
            NewOrderRequest.SetRowSpan2<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(FormState.searchLayoutPanel, FormState.loadButton, 2, 871, 859);
            global::ControlHelper.SetButtonStyle<DevComponents.DotNetBar.PopupItemControl>(FormState.loadButton, (DevComponents.DotNetBar.eDotNetBarStyle)9, 725, 682);
            TelvaLio.Resources.UI.AddClickHandler<System.Windows.Forms.Control, System.EventHandler>(FormState.loadButton, new System.EventHandler(LoadInstruments), 667, '˪');

            SuperGridHelper.SetColumnSpan<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(FormState.searchLayoutPanel, FormState.superGridControl, 4, 'ƅ', 400);
            StringUtil.ApplyResources<string, object, System.ComponentModel.ComponentResourceManager>(resources, FormState.superGridControl, SuperGridHelper.ResolveTypeString(936482361, 3, typeof(TelvaLio.PositionAccruedInterest)), 911, 1016);
            StreamingSerializers.SetExpandButtonType<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(FormState.superGridControl, (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)0, 569, 601);
            StringUtil.SetGridTextProperty<DevComponents.DotNetBar.SuperGrid.SuperGridControl, string>(FormState.superGridControl, StreamingSerializers.ResolveLookupCharString(823496526, 'd', 12, 3), 484, 'Ǡ');
            ControlHelper.SetName<string, System.Windows.Forms.Control>(FormState.superGridControl, SuperGridHelper.ResolveTypeString(936482362, 0, typeof(TelvaLio.RalvezoSettings)), 275, 'ı');
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.AllowEdit = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.AllowRowHeaderResize = true;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.AllowRowResize = true;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.ColumnAutoSizeMode = (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)7;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.ColumnHeader.RowHeight = 40;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.Columns.Add(FormState.firstGridColumn);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.Columns.Add(expiryGridColumn);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.Columns.Add(symbolGridColumn);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.Columns.Add(colorColumn);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.Columns.Add(quantityGridColumn);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.Columns.Add(nameColumn2);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.ExpandButtonType = (DevComponents.DotNetBar.SuperGrid.ExpandButtonType)2;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.FilterLevel = (DevComponents.DotNetBar.SuperGrid.FilterLevel)0;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.GroupByRow.WatermarkText = CellAppenders.ResolveCellString(987687083, 8, 6, null);
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.MultiSelect = false;
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid).ReadOnly = true;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.RowHeaderIndexOffset = 1;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.RowHeaderWidth = 40;
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid).ShowCheckBox = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.ShowDropShadow = false;
            ((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid.ShowRowGridIndex = true;
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)((DevComponents.DotNetBar.SuperGrid.SuperGridControl)FormState.superGridControl).PrimaryGrid).ShowTreeButton = false;

            FormState.firstGridColumn.AllowEdit = false;
            FormState.firstGridColumn.AutoSizeMode = (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)2;
            resources.ApplyResources(FormState.firstGridColumn, TelvaLio.Resources.UI.ResolveResourceString(29, 459267238, 3));
            FormState.firstGridColumn.Name = NewOrderRequest.DecodeText(571110987, 6L, 5);
            FormState.firstGridColumn.ReadOnly = true;

            expiryGridColumn.AllowEdit = false;
            expiryGridColumn.AutoSizeMode = (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)7;
            resources.ApplyResources(expiryGridColumn, StreamingSerializers.ResolveLookupString(218454837, null, 2, 14L));
            expiryGridColumn.Name = SuperGridHelper.ResolveTypeString(936482353, 0, typeof(TelvaLio.BririRio.BankAccountView));
            expiryGridColumn.ReadOnly = true;

            symbolGridColumn.AllowEdit = false;
            symbolGridColumn.AutoSizeMode = (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)7;
            resources.ApplyResources(symbolGridColumn, StreamingSerializers.ResolveLookupCharString(823496402, 'á', 31, 5));
            symbolGridColumn.Name = NewOrderRequest.DecodeText(571111000, 6L, 8);
            symbolGridColumn.ReadOnly = true;

            colorColumn.AllowEdit = false;
            colorColumn.AutoSizeMode = (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)7;
            resources.ApplyResources(colorColumn, StreamingSerializers.ResolveLookupString(218454836, null, 8, 3L));
            colorColumn.Name = SuperGridHelper.ResolveTypeString(936482342, 1, typeof(TelvaLio.PositionsCollectionModel));
            colorColumn.ReadOnly = true;

            quantityGridColumn.AllowEdit = false;
            quantityGridColumn.AutoSizeMode = (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)7;
            quantityGridColumn.EnableHeaderMarkup = true;
            resources.ApplyResources(quantityGridColumn, NewOrderRequest.DecodeText(571111075, 7L, 7));
            quantityGridColumn.Name = TelvaLio.Resources.UI.ResolveResourceString(17, 459267399, 2);
            quantityGridColumn.ReadOnly = true;

            nameColumn2.AllowEdit = false;
            nameColumn2.AutoSizeMode = (DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode)7;
            resources.ApplyResources(nameColumn2, SuperGridHelper.ResolveTypeString(936482334, 7, typeof(TelvaLio.CtlLogin.LoginViewModel)));
            nameColumn2.Name = CellAppenders.ResolveCellString(987687805, 3, 5, null);
            nameColumn2.ReadOnly = true;

            ((System.Windows.Forms.Control)FormState.closeButton).AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            FormState.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(FormState.closeButton, StreamingSerializers.ResolveLookupString(218455004, null, 5, 0L));
            ((System.Windows.Forms.Control)FormState.closeButton).Name = StreamingSerializers.ResolveLookupString(218455003, null, 2, 11L);
            ((DevComponents.DotNetBar.PopupItemControl)FormState.closeButton).Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;

            ((System.Windows.Forms.Control)filterButton).AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(filterButton, StreamingSerializers.ResolveLookupString(218454723, null, 2, 3L));
            ((System.Windows.Forms.Control)filterButton).Name = StreamingSerializers.ResolveLookupString(218454723, null, 2, 5L);
            ((DevComponents.DotNetBar.PopupItemControl)filterButton).Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            ((System.Windows.Forms.Control)filterButton).Click += new System.EventHandler(OnConfirmClick);

            resources.ApplyResources(symbolLabel, StreamingSerializers.ResolveLookupString(218454723, null, 5, 15L));
            ((System.Windows.Forms.Control)symbolLabel).Name = StreamingSerializers.ResolveLookupString(218454721, null, 7, 8L);

            ((System.Windows.Forms.TableLayoutPanel)FormState.searchLayoutPanel).SetColumnSpan(symbolCombo, 2);
            ((System.Windows.Forms.ListControl)symbolCombo).DisplayMember = TelvaLio.Resources.UI.ResolveResourceString(0, 459267411, 2);
            resources.ApplyResources(symbolCombo, TelvaLio.Resources.UI.ResolveResourceString(13, 459267754, 1));
            ((System.Windows.Forms.ComboBox)symbolCombo).DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            ((System.Windows.Forms.ComboBox)symbolCombo).DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ((System.Windows.Forms.ListControl)symbolCombo).FormattingEnabled = true;
            ((System.Windows.Forms.Control)symbolCombo).Name = TelvaLio.Resources.UI.ResolveResourceString(10, 459267752, 3);
            symbolCombo.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;

            tabItem.AttachedControl = tabPanel;
            ((DevComponents.DotNetBar.BaseItem)tabItem).GlobalItem = false;
            ((DevComponents.DotNetBar.BaseItem)tabItem).Name = TelvaLio.Resources.UI.ResolveResourceString(20, 459267750, 8);
            tabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(tabItem, CellAppenders.ResolveCellString(987687248, 8, 14, null));

            ((System.Windows.Forms.Control)FormState.treeTabPanel).Controls.Add(FormState.mainPanel);
            resources.ApplyResources(FormState.treeTabPanel, SuperGridHelper.ResolveTypeString(936482607, 6, typeof(TelvaLio.BririRio.BankOrderView)));
            ((System.Windows.Forms.Control)FormState.treeTabPanel).Name = SuperGridHelper.ResolveTypeString(936482603, 2, typeof(IntTable.Marker));
            FormState.treeTabPanel.TabItem = FormState.treeTabItem;

            FormState.treeTabItem.AttachedControl = FormState.treeTabPanel;
            ((DevComponents.DotNetBar.BaseItem)FormState.treeTabItem).GlobalItem = false;
            ((DevComponents.DotNetBar.BaseItem)FormState.treeTabItem).Name = StreamingSerializers.ResolveLookupCharString(823496562, 'Î', 20, 1);
            FormState.treeTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(FormState.treeTabItem, TelvaLio.Resources.UI.ResolveResourceString(15, 459267240, 7));

            resources.ApplyResources(this, StreamingSerializers.ResolveLookupCharString(823496454, 'P', 0, 1));
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(FormState.superTabControl);
            this.DoubleBuffered = true;
            base.MinimizeBox = false;
            base.Name = NewOrderRequest.DecodeText(571111078, 13L, 5);
            ((System.Windows.Forms.Control)FormState.mainPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)layoutPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)layoutPanel).PerformLayout();
            ((System.ComponentModel.ISupportInitialize)symbolTree).EndInit();
            ((System.ComponentModel.ISupportInitialize)FormState.superTabControl).EndInit();
            ((System.Windows.Forms.Control)FormState.superTabControl).ResumeLayout(false);
            ((System.Windows.Forms.Control)tabPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)contentPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)FormState.searchLayoutPanel).ResumeLayout(false);
            ((System.Windows.Forms.Control)FormState.searchLayoutPanel).PerformLayout();
            ((System.Windows.Forms.Control)FormState.treeTabPanel).ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
