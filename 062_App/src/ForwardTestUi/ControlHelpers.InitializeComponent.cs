/*
 * Builds the control's nested panels, splitters and two-tab layout, plus a 500 ms refresh timer
 * and handlers for tab change and resize.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.WhatIf.Resources;

namespace ForwardTestUi
{
    internal sealed partial class ControlHelpers : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// The ResumeLayout(false) calls at the end come after every child is added, and they do
        /// not force an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.forwardTestState.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlHelpers));
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.forwardTestState.mainTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.forwardTestState.mainTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.refreshTimer = new System.Windows.Forms.Timer(this.forwardTestState.components);
            this.upperPanel = new DevComponents.DotNetBar.PanelEx();
            this.forwardTestState.topPanel = new DevComponents.DotNetBar.PanelEx();
            this.splitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.lowerPanel = new DevComponents.DotNetBar.PanelEx();
            this.forwardTestState.settingsPanel = new DevComponents.DotNetBar.PanelEx();
            this.forwardTestState.settingsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.settingsHostPanel = new System.Windows.Forms.Panel();
            this.settingsSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.leftHostPanel = new System.Windows.Forms.Panel();
            this.leftSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.statusPanel = new DevComponents.DotNetBar.PanelEx();
            this.forwardTestState.statusGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.forwardTestState.resultsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.resultsSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.rightHostPanel = new System.Windows.Forms.Panel();
            this.forwardTestState.tabHostPanel = new System.Windows.Forms.Panel();
            this.mainContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.forwardTestState.secondaryContentPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            ctlGeneratorPreview.ShowControl<Control>(this.tabControl, 911, 970);
            ctlGeneratorPreview.ShowControl<Control>(this.forwardTestState.mainTabPanel, 1006, 939);
            ctlGeneratorPreview.ShowControl<Control>(this.tabPanel, 916, 977);
            ctlGeneratorPreview.ShowControl<Control>(this.upperPanel, 202, 143);
            ctlGeneratorPreview.ShowControl<Control>(this.forwardTestState.topPanel, 692, 753);
            ctlGeneratorPreview.ShowControl<Control>(this.lowerPanel, 200, 141);
            ctlGeneratorPreview.ShowControl<Control>(this.forwardTestState.settingsPanel, 547, 614);
            ctlGeneratorPreview.ShowControl<Control>(this.forwardTestState.settingsGroup, 1011, 950);
            ctlGeneratorPreview.ShowControl<Control>(this.statusPanel, 954, 1023);
            ctlGeneratorPreview.ShowControl<Control>(this.forwardTestState.resultsGroup, 540, 601);
            ctlGeneratorPreview.ShowControl<Control>(this.forwardTestState.tabHostPanel, 254, 187);
            ctlGeneratorPreview.ShowControl<Control>(this, 477, 411);
            // 
            // tabControl
            // 
            ChartHelper.ApplyTabSettings<SuperTabControl>(this.tabControl, false, 845, '͖');
            ctlForwardTest.SetBaseItemName<string, BaseItem>(ChartStyleHelper.GetSuperTabCloseBox<SuperTabControlBox>(GetControlBox<SuperTabControl>(this.tabControl, 'ǆ', 465), '\u0006', 3), ctlGeneratorPreview.ResolveString(null, 5, 128550124), 559, 572);
            ctlForwardTest.SetBaseItemName<string, BaseItem>(ctlForwardTest.GetMenuBox<SuperTabControlBox>(GetControlBox<SuperTabControl>(this.tabControl, 'ɼ', 619), 343, 'ţ'), ctlGeneratorPreview.ResolveString(null, 7, 128550126), 749, 766);
            ctlForwardTest.SetBaseItemName<string, BaseItem>(GetControlBox<SuperTabControl>(this.tabControl, 'Ì', 219), ctlGeneratorPreview.ResolveString(null, 2, 128550123), 555, 568);
            ChartHelper.AddSubItems<SubItemsCollection>(ctlForwardTest.GetSubItems<BaseItem>(GetControlBox<SuperTabControl>(this.tabControl, 'ý', 234), 576, 591), new DevComponents.DotNetBar.BaseItem[] {
            ctlForwardTest.GetMenuBox<SuperTabControlBox>(GetControlBox<SuperTabControl>(this.tabControl, '̸', 815), 688, 'ʄ'),
            ChartStyleHelper.GetSuperTabCloseBox<SuperTabControlBox>(GetControlBox<SuperTabControl>(this.tabControl, '̅', 786), '\u0094', 145)}, 837, 892);
            ctlGeneratorPreview.GetControls<Control>(this.tabControl, 803, '̾').Add(this.forwardTestState.mainTabPanel);
            ctlGeneratorPreview.GetControls<Control>(this.tabControl, 886, 'ͫ').Add(this.tabPanel);
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.tabControl, ChartStyleHelper.LookupString(null, 979574328, 1), '\u03A2', 'ϫ');
            ChartHelper.ApplyTabSettings<SuperTabControl>(this.tabControl, false, 6, '\u001A');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.tabControl, ChartStyleHelper.LookupString(null, 979574331, 2), 'ȷ', 600);
            ChartHelper.ApplyTabSettings<SuperTabControl>(this.tabControl, true, 664, 'ʅ');
            ctlForwardTest.SetSelectedTabIndex<SuperTabControl>(this.tabControl, 0, 480, 508);
            ChartHelper.SetTabAlignment<SuperTabControl>(this.tabControl, DevComponents.DotNetBar.eTabStripAlignment.Top, 914, 948);
            ctlGeneratorPreview.SetTabLayoutType<SuperTabControl>(this.tabControl, (DevComponents.DotNetBar.eSuperTabLayoutType)2, 651, '˕');
            ChartHelper.AddSubItems<SubItemsCollection>(ctlGeneratorPreview.GetTabItems<SuperTabControl>(this.tabControl, 319, 362), new DevComponents.DotNetBar.BaseItem[] {
            this.forwardTestState.mainTabItem,
            this.tabItem}, 593, 616);
            ctlForwardTest.SetTabStyle<SuperTabControl>(this.tabControl, (DevComponents.DotNetBar.eSuperTabStyle)3, 624, 556);
            this.tabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnTabChanged);
            // 
            // mainTabPanel
            // 
            ctlGeneratorPreview.GetControls<Control>(this.forwardTestState.mainTabPanel, 217, 'Ä').Add(this.mainContentPanel);
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.forwardTestState.mainTabPanel, ChartStyleHelper.LookupString(null, 979574341, 3), '̫', '͢');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.forwardTestState.mainTabPanel, ChartStyleHelper.LookupString(null, 979574341, 3), 'Ž', 274);
            ChartHelper.SetTabItem<SuperTabControlPanel, SuperTabItem>(this.forwardTestState.mainTabPanel, this.forwardTestState.mainTabItem, 790, '̎');
            // 
            // mainTabItem
            // 
            ctlForwardTest.SetAttachedControl<Control, SuperTabItem>(this.forwardTestState.mainTabItem, this.forwardTestState.mainTabPanel, 129, 129);
            ChartHelper.SetBaseItemFlags<BaseItem>(this.forwardTestState.mainTabItem, false, 'ˏ', 754);
            ChartHelper.SetCloseButtonVisible<SuperTabItem>(this.forwardTestState.mainTabItem, false, 232, 251);
            ChartHelper.SetBaseItemFlags<BaseItem>(this.forwardTestState.mainTabItem, false, 'v', 72);
            ctlForwardTest.SetBaseItemName<string, BaseItem>(this.forwardTestState.mainTabItem, ctlGeneratorPreview.ResolveString(null, 6, 128550143), 364, 383);
            ChartHelper.SetPredefinedColor<SuperTabItem>(this.forwardTestState.mainTabItem, (DevComponents.DotNetBar.eTabItemColor)16, 'E', 16);
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.forwardTestState.mainTabItem, ctlGeneratorPreview.ResolveString(null, 1, 128550092), '\u009D', 'Ô');
            // 
            // tabPanel
            // 
            ctlGeneratorPreview.GetControls<Control>(this.tabPanel, 960, 'ϝ').Add(this.forwardTestState.secondaryContentPanel);
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.tabPanel, ChartStyleHelper.LookupString(null, 979574336, 3), 'Ų', 'Ļ');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.tabPanel, ChartStyleHelper.LookupString(null, 979574343, 4), 'ƭ', 450);
            ChartHelper.SetTabItem<SuperTabControlPanel, SuperTabItem>(this.tabPanel, this.tabItem, 685, 'ʵ');
            // 
            // tabItem
            // 
            ctlForwardTest.SetAttachedControl<Control, SuperTabItem>(this.tabItem, this.tabPanel, 85, 85);
            ChartHelper.SetBaseItemFlags<BaseItem>(this.tabItem, false, 'ʱ', 655);
            ctlForwardTest.SetBaseItemName<string, BaseItem>(this.tabItem, ctlGeneratorPreview.ResolveString(null, 6, 128550080), 1, 18);
            ChartHelper.SetPredefinedColor<SuperTabItem>(this.tabItem, (DevComponents.DotNetBar.eTabItemColor)17, '$', 113);
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.tabItem, ctlGeneratorPreview.ResolveString(null, 1, 128550107), 'Ī', 'ţ');
            // 
            // refreshTimer
            // 
            ChartHelper.SetTimerInterval<System.Windows.Forms.Timer>(this.refreshTimer, 500, 'Â', '£');
            ChartHelper.AddTickHandler<System.EventHandler, System.Windows.Forms.Timer>(this.refreshTimer, new System.EventHandler(this.OnRefreshTick), 746, 746);
            // 
            // upperPanel
            // 
            ctlForwardTest.SetPanelCanvasColor<PanelEx>(this.upperPanel, System.Drawing.Color.Empty, 'Ɉ', 601);
            ChartStyleHelper.SetColorSchemeStyle<PanelEx>(this.upperPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'R', 97);
            ctlGeneratorPreview.GetControls<Control>(this.upperPanel, 685, 'ʰ').Add(this.lowerPanel);
            ctlGeneratorPreview.GetControls<Control>(this.upperPanel, 10, '\u0017').Add(this.splitter);
            ctlGeneratorPreview.GetControls<Control>(this.upperPanel, 528, 'ȍ').Add(this.forwardTestState.topPanel);
            ChartHelper.SetDisabledBackColor<PanelEx>(this.upperPanel, System.Drawing.Color.Empty, 'ʫ', 'ˌ');
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.upperPanel, ctlGeneratorPreview.ResolveString(null, 8, 128550111), 'Ĩ', 'š');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.upperPanel, ctlGeneratorPreview.ResolveString(null, 7, 128550096), 'ō', 290);
            ctlForwardTest.SetItemStyleAlignment<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.upperPanel, 858, 888), System.Drawing.StringAlignment.Center, '3', 48);
            ChartHelper.SetColorSchemePart<ColorEx>(ctlGeneratorPreview.GetColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.upperPanel, 570, 536), 520, 'ɪ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 826, 840);
            ChartHelper.SetColorSchemePart<ColorEx>(ChartHelper.GetItemStyleColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.upperPanel, 76, 110), 495, 471), DevComponents.DotNetBar.eColorSchemePart.PanelBackground2, 158, 236);
            ChartStyleHelper.SetBorderType<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.upperPanel, 909, 943), DevComponents.DotNetBar.eBorderType.SingleLine, 601, 575);
            ChartHelper.SetColorSchemePart<ColorEx>(ChartHelper.GetItemStyleColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.upperPanel, 104, 74), 35, 26), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 39, 85);
            ChartHelper.SetColorSchemePart<ColorEx>(ctlGeneratorPreview.GetColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.upperPanel, 802, 768), 332, 'į'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 739, 657);
            SetGradientAngle<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.upperPanel, 194, 224), 90, 776, 874);
            // 
            // topPanel
            // 
            ctlForwardTest.SetPanelCanvasColor<PanelEx>(this.forwardTestState.topPanel, System.Drawing.Color.Empty, 'Ι', 904);
            ChartStyleHelper.SetColorSchemeStyle<PanelEx>(this.forwardTestState.topPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, '\u0003', 48);
            ctlGeneratorPreview.GetControls<Control>(this.forwardTestState.topPanel, 203, 'Ö').Add(this.statusPanel);
            ctlGeneratorPreview.GetControls<Control>(this.forwardTestState.topPanel, 200, 'Õ').Add(this.leftSplitter);
            ctlGeneratorPreview.GetControls<Control>(this.forwardTestState.topPanel, 288, 'Ľ').Add(this.forwardTestState.settingsPanel);
            ChartHelper.SetDisabledBackColor<PanelEx>(this.forwardTestState.topPanel, System.Drawing.Color.Empty, '"', 'E');
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.forwardTestState.topPanel, ChartStyleHelper.LookupString(null, 979574347, 3), 'ϳ', 'κ');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.forwardTestState.topPanel, ChartStyleHelper.LookupString(null, 979574345, 1), 'ò', 157);
            ctlForwardTest.SetItemStyleAlignment<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.topPanel, 779, 809), System.Drawing.StringAlignment.Center, 'Ś', 345);
            ChartHelper.SetColorSchemePart<ColorEx>(ctlGeneratorPreview.GetColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.topPanel, 990, 1020), 61, '_'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 240, 130);
            ChartHelper.SetColorSchemePart<ColorEx>(ChartHelper.GetItemStyleColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.topPanel, 324, 358), 763, 707), DevComponents.DotNetBar.eColorSchemePart.PanelBackground2, 942, 988);
            ChartStyleHelper.SetBorderType<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.topPanel, 264, 298), DevComponents.DotNetBar.eBorderType.SingleLine, 822, 848);
            ChartHelper.SetColorSchemePart<ColorEx>(ChartHelper.GetItemStyleColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.topPanel, 551, 517), 508, 453), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 725, 679);
            ChartHelper.SetColorSchemePart<ColorEx>(ctlGeneratorPreview.GetColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.topPanel, 788, 822), 982, 'ε'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 491, 409);
            SetGradientAngle<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.topPanel, 138, 168), 90, 173, 207);
            // 
            // splitter
            // 
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 984, 901);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 133, 183);
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.splitter, ChartStyleHelper.LookupString(null, 979574358, 3), 'ʕ', '˜');
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 840, 891);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 774, 818);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 31, 42);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.BarBackground, 823, 769);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2, 674, 661);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground, 786, 810);
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 293, 379);
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 119, 40);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 675, 666);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eColorSchemePart.BarBackground, 758, 716);
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.splitter, ChartStyleHelper.LookupString(null, 979574358, 3), 'Ƕ', 409);
            ctlGeneratorPreview.SetSplitterStyle<ExpandableSplitter>(this.splitter, DevComponents.DotNetBar.eSplitterStyle.Office2007, 'ǖ', 'Ǿ');
            ChartHelper.SetTabStop<Splitter>(this.splitter, false, '1', 'm');
            // 
            // lowerPanel
            // 
            ctlForwardTest.SetPanelCanvasColor<PanelEx>(this.lowerPanel, System.Drawing.Color.Empty, 'I', 88);
            ChartStyleHelper.SetColorSchemeStyle<PanelEx>(this.lowerPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ͭ', 862);
            ctlGeneratorPreview.GetControls<Control>(this.lowerPanel, 577, 'ɜ').Add(this.forwardTestState.resultsGroup);
            ChartHelper.SetDisabledBackColor<PanelEx>(this.lowerPanel, System.Drawing.Color.Empty, 'ϡ', 'Ά');
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.lowerPanel, ctlGeneratorPreview.ResolveString(null, 0, 128550096), 'ɓ', 'Ț');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.lowerPanel, ctlGeneratorPreview.ResolveString(null, 0, 128550096), 'ϝ', 946);
            ctlForwardTest.SetItemStyleAlignment<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.lowerPanel, 295, 261), System.Drawing.StringAlignment.Center, 'ǟ', 476);
            ChartHelper.SetColorSchemePart<ColorEx>(ctlGeneratorPreview.GetColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.lowerPanel, 630, 596), 470, 'ƴ'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 791, 869);
            ChartHelper.SetColorSchemePart<ColorEx>(ChartHelper.GetItemStyleColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.lowerPanel, 676, 646), 64, 120), DevComponents.DotNetBar.eColorSchemePart.PanelBackground2, 125, 15);
            ChartStyleHelper.SetBorderType<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.lowerPanel, 965, 999), DevComponents.DotNetBar.eBorderType.SingleLine, 81, 55);
            ChartHelper.SetColorSchemePart<ColorEx>(ChartHelper.GetItemStyleColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.lowerPanel, 467, 497), 833, 888), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 216, 170);
            ChartHelper.SetColorSchemePart<ColorEx>(ctlGeneratorPreview.GetColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.lowerPanel, 277, 311), 760, 'ʛ'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 134, 244);
            SetGradientAngle<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.lowerPanel, 895, 861), 90, 639, 541);
            // 
            // settingsPanel
            // 
            ctlForwardTest.SetPanelCanvasColor<PanelEx>(this.forwardTestState.settingsPanel, System.Drawing.Color.Empty, 'ű', 352);
            ChartStyleHelper.SetColorSchemeStyle<PanelEx>(this.forwardTestState.settingsPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ð', 195);
            ctlGeneratorPreview.GetControls<Control>(this.forwardTestState.settingsPanel, 910, 'Γ').Add(this.forwardTestState.settingsGroup);
            ChartHelper.SetDisabledBackColor<PanelEx>(this.forwardTestState.settingsPanel, System.Drawing.Color.Empty, 'T', '3');
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.forwardTestState.settingsPanel, ChartStyleHelper.LookupString(null, 979574354, 0), 'Ǡ', 'Ʃ');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.forwardTestState.settingsPanel, ChartStyleHelper.LookupString(null, 979574357, 7), 'ʯ', 704);
            ctlForwardTest.SetItemStyleAlignment<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.settingsPanel, 218, 248), System.Drawing.StringAlignment.Center, 'ĺ', 313);
            ChartHelper.SetColorSchemePart<ColorEx>(ctlGeneratorPreview.GetColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.settingsPanel, 597, 631), 648, '˪'), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 479, 429);
            ChartHelper.SetColorSchemePart<ColorEx>(ChartHelper.GetItemStyleColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.settingsPanel, 645, 679), 1017, 961), DevComponents.DotNetBar.eColorSchemePart.PanelBackground2, 272, 354);
            ChartStyleHelper.SetBorderType<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.settingsPanel, 611, 577), DevComponents.DotNetBar.eBorderType.SingleLine, 273, 375);
            ChartHelper.SetColorSchemePart<ColorEx>(ChartHelper.GetItemStyleColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.settingsPanel, 585, 619), 1016, 961), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 253, 143);
            ChartHelper.SetColorSchemePart<ColorEx>(ctlGeneratorPreview.GetColor<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.settingsPanel, 880, 850), 275, 'Ű'), DevComponents.DotNetBar.eColorSchemePart.PanelText, 829, 847);
            SetGradientAngle<ItemStyle>(ctlGeneratorPreview.GetStyle<PanelEx>(this.forwardTestState.settingsPanel, 503, 469), 90, 30, 124);
            // 
            // settingsGroup
            // 
            SetCanvasColor<PanelControl>(this.forwardTestState.settingsGroup, ChartStyleHelper.ResolveColor(721, '˼'), 34, 63);
            ctlForwardTest.SetColorSchemeStyle<PanelControl>(this.forwardTestState.settingsGroup, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ɢ', 619);
            ctlGeneratorPreview.GetControls<Control>(this.forwardTestState.settingsGroup, 290, 'Ŀ').Add(this.leftHostPanel);
            ctlGeneratorPreview.GetControls<Control>(this.forwardTestState.settingsGroup, 69, 'X').Add(this.settingsSplitter);
            ctlGeneratorPreview.GetControls<Control>(this.forwardTestState.settingsGroup, 146, '\u008F').Add(this.settingsHostPanel);
            ChartStyleHelper.SetGroupPanelDisabledBackColor<GroupPanel>(this.forwardTestState.settingsGroup, System.Drawing.Color.Empty, 270, 'ŗ');
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.forwardTestState.settingsGroup, ctlGeneratorPreview.ResolveString(null, 8, 128550693), 'ů', 'Ħ');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.forwardTestState.settingsGroup, ctlGeneratorPreview.ResolveString(null, 0, 128550701), '>', 81);
            ctlGeneratorPreview.SetElementColorParts<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'Þ', 174), DevComponents.DotNetBar.eColorSchemePart.PanelBackground2, 'Ț', 613);
            ctlGeneratorPreview.SetElementStyleMetrics<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'ƽ', 461), 90, 822, '͋');
            ctlForwardTest.SetBackColorSchemePart<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'M', 61), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 201, 162);
            ChartHelper.SetBorderSides<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, '\t', 121), DevComponents.DotNetBar.eStyleBorderType.Solid, 'ƥ', 406);
            SetBorderWidth<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'ȡ', 593), 1, 873, 886);
            ctlGeneratorPreview.SetElementColorParts<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'ʓ', 739), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 'ʥ', 549);
            ChartHelper.SetBorderSides<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'ʖ', 742), DevComponents.DotNetBar.eStyleBorderType.Solid, 'ɔ', 608);
            ctlGeneratorPreview.SetElementStyleMetrics<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'Ū', 282), 1, 420, 'ǚ');
            ChartHelper.SetBorderSides<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'ͥ', 789), DevComponents.DotNetBar.eStyleBorderType.Solid, '͎', 891);
            SetBorderWidth<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'ȑ', 609), 1, 888, 856);
            ChartHelper.SetBorderSides<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'F', 54), DevComponents.DotNetBar.eStyleBorderType.Solid, '\u001E', 40);
            SetBorderWidth<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, '̗', 871), 1, 884, 853);
            ctlGeneratorPreview.SetElementStyleMetrics<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'ɭ', 541), 4, 364, 'ē');
            ChartStyleHelper.SetElementStyleCornerType<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, '͌', 828), DevComponents.DotNetBar.eCornerType.Rounded, '\u001B', '=');
            ChartStyleHelper.SetElementStyleTextAlignments<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, '˶', 646), DevComponents.DotNetBar.eStyleTextAlignment.Center, 896, 982);
            ctlGeneratorPreview.SetElementColorParts<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, '˫', 667), DevComponents.DotNetBar.eColorSchemePart.PanelText, 'Ǟ', 351);
            ChartStyleHelper.SetElementStyleTextAlignments<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'Ȗ', 614), DevComponents.DotNetBar.eStyleTextAlignment.Near, 901, 978);
            ChartStyleHelper.SetElementStyleCornerType<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, '̳', 834), DevComponents.DotNetBar.eCornerType.Square, 'ϵ', 'ϓ');
            ChartStyleHelper.SetElementStyleCornerType<ElementStyle>(GetPanelStyle<PanelControl>(this.forwardTestState.settingsGroup, 'ͮ', 796), DevComponents.DotNetBar.eCornerType.Square, 'Ĺ', 'ğ');
            // 
            // settingsHostPanel
            // 
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.settingsHostPanel, ctlGeneratorPreview.ResolveString(null, 7, 128550689), '͉', '̀');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.settingsHostPanel, ctlGeneratorPreview.ResolveString(null, 8, 128550702), '͞', 817);
            // 
            // settingsSplitter
            // 
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 672, 765);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 51, 1);
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.settingsSplitter, ctlGeneratorPreview.ResolveString(null, 1, 128550690), 'y', '0');
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 246, 197);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 912, 932);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 382, 331);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.BarBackground, 377, 335);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2, 369, 326);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground, 770, 826);
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 861, 771);
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 336, 271);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 573, 516);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eColorSchemePart.BarBackground, 236, 214);
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.settingsSplitter, ctlGeneratorPreview.ResolveString(null, 8, 128550699), 'e', 10);
            ctlGeneratorPreview.SetSplitterStyle<ExpandableSplitter>(this.settingsSplitter, DevComponents.DotNetBar.eSplitterStyle.Office2007, 'Ǒ', 'ǹ');
            ChartHelper.SetTabStop<Splitter>(this.settingsSplitter, false, 'Ġ', 'ż');
            // 
            // leftHostPanel
            // 
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.leftHostPanel, ctlGeneratorPreview.ResolveString(null, 5, 128550713), 'ɺ', 'ȳ');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.leftHostPanel, ctlGeneratorPreview.ResolveString(null, 8, 128550708), 'ɘ', 567);
            // 
            // leftSplitter
            // 
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 317, 352);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 972, 1022);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 330, 377);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 826, 782);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 856, 877);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.BarBackground, 756, 706);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2, 85, 98);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground, 79, 119);
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 243, 173);
            ctlGeneratorPreview.SetExpandableSplitterColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.ItemText, 719, 656);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 169, 144);
            ctlGeneratorPreview.SetExpandableSplitterAllColorParts<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eColorSchemePart.BarBackground, 1006, 980);
            ctlGeneratorPreview.ApplyComponentResources<object, string, System.ComponentModel.ComponentResourceManager>(resources, this.leftSplitter, ctlGeneratorPreview.ResolveString(null, 4, 128550717), '¬', 'å');
            ChartStyleHelper.SetControlNameAndText<string, Control>(this.leftSplitter, ctlGeneratorPreview.ResolveString(null, 7, 128550718), 'Ƽ', 467);
            ctlGeneratorPreview.SetSplitterStyle<ExpandableSplitter>(this.leftSplitter, DevComponents.DotNetBar.eSplitterStyle.Office2007, 'Ɂ', 'ɩ');
            ChartHelper.SetTabStop<Splitter>(this.leftSplitter, false, '\u0382', 'Ϟ');
            // 
            // statusPanel
            // 
            ctlForwardTest.SetPanelCanvasColor<PanelEx>(this.statusPanel, System.Drawing.Color.Empty, '\u0010', 1);
            ChartStyleHelper.SetColorSchemeStyle<PanelEx>(this.statusPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'Ũ', 347);
            ctlGeneratorPreview.GetControls<Control>(this.statusPanel, 352, 'Ž').Add(this.forwardTestState.statusGroup);
            ChartHelper.SetDisabledBackColor<PanelEx>(this.statusPanel, System.Drawing.Color.Empty, '˼', 'ʛ');
            resources.ApplyResources(this.statusPanel, ChartStyleHelper.LookupString(null, 979574361, 6));
            this.statusPanel.Name = ChartStyleHelper.LookupString(null, 979574363, 4);
            this.statusPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.statusPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.statusPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.statusPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.statusPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.statusPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.statusPanel.Style.GradientAngle = 90;
            // 
            // statusGroup
            // 
            this.forwardTestState.statusGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.forwardTestState.statusGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.forwardTestState.statusGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.forwardTestState.statusGroup, ctlGeneratorPreview.ResolveString(null, 7, 128550709));
            this.forwardTestState.statusGroup.Name = ctlGeneratorPreview.ResolveString(null, 5, 128550711);
            this.forwardTestState.statusGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.forwardTestState.statusGroup.Style.BackColorGradientAngle = 90;
            this.forwardTestState.statusGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.forwardTestState.statusGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.forwardTestState.statusGroup.Style.BorderBottomWidth = 1;
            this.forwardTestState.statusGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.forwardTestState.statusGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.forwardTestState.statusGroup.Style.BorderLeftWidth = 1;
            this.forwardTestState.statusGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.forwardTestState.statusGroup.Style.BorderRightWidth = 1;
            this.forwardTestState.statusGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.forwardTestState.statusGroup.Style.BorderTopWidth = 1;
            this.forwardTestState.statusGroup.Style.CornerDiameter = 4;
            this.forwardTestState.statusGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.forwardTestState.statusGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.forwardTestState.statusGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.forwardTestState.statusGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.forwardTestState.statusGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.forwardTestState.statusGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // resultsGroup
            // 
            this.forwardTestState.resultsGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.forwardTestState.resultsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.forwardTestState.resultsGroup.Controls.Add(this.forwardTestState.tabHostPanel);
            this.forwardTestState.resultsGroup.Controls.Add(this.resultsSplitter);
            this.forwardTestState.resultsGroup.Controls.Add(this.rightHostPanel);
            this.forwardTestState.resultsGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.forwardTestState.resultsGroup, ChartStyleHelper.LookupString(null, 979574369, 5));
            this.forwardTestState.resultsGroup.Name = ChartStyleHelper.LookupString(null, 979574369, 5);
            this.forwardTestState.resultsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.forwardTestState.resultsGroup.Style.BackColorGradientAngle = 90;
            this.forwardTestState.resultsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.forwardTestState.resultsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.forwardTestState.resultsGroup.Style.BorderBottomWidth = 1;
            this.forwardTestState.resultsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.forwardTestState.resultsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.forwardTestState.resultsGroup.Style.BorderLeftWidth = 1;
            this.forwardTestState.resultsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.forwardTestState.resultsGroup.Style.BorderRightWidth = 1;
            this.forwardTestState.resultsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.forwardTestState.resultsGroup.Style.BorderTopWidth = 1;
            this.forwardTestState.resultsGroup.Style.CornerDiameter = 4;
            this.forwardTestState.resultsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.forwardTestState.resultsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.forwardTestState.resultsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.forwardTestState.resultsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.forwardTestState.resultsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.forwardTestState.resultsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // resultsSplitter
            // 
            this.resultsSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.resultsSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.resultsSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.resultsSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.resultsSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.resultsSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.resultsSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.resultsSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.resultsSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.resultsSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.resultsSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.resultsSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            resources.ApplyResources(this.resultsSplitter, ChartStyleHelper.LookupString(null, 979574371, 2));
            this.resultsSplitter.Name = ChartStyleHelper.LookupString(null, 979574369, 0);
            this.resultsSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.resultsSplitter.TabStop = false;
            // 
            // rightHostPanel
            // 
            resources.ApplyResources(this.rightHostPanel, ChartStyleHelper.LookupString(null, 979574377, 7));
            this.rightHostPanel.Name = ChartStyleHelper.LookupString(null, 979574383, 1);
            // 
            // tabHostPanel
            // 
            this.forwardTestState.tabHostPanel.Controls.Add(this.tabControl);
            resources.ApplyResources(this.forwardTestState.tabHostPanel, ChartStyleHelper.LookupString(null, 979574371, 8));
            this.forwardTestState.tabHostPanel.Name = ChartStyleHelper.LookupString(null, 979574383, 4);
            // 
            // mainContentPanel
            // 
            this.mainContentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainContentPanel, ctlGeneratorPreview.ResolveString(null, 6, 128550665));
            this.mainContentPanel.Name = ctlGeneratorPreview.ResolveString(null, 3, 128550668);
            this.mainContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainContentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainContentPanel.Style.GradientAngle = 90;
            // 
            // secondaryContentPanel
            // 
            this.forwardTestState.secondaryContentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.forwardTestState.secondaryContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.forwardTestState.secondaryContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.forwardTestState.secondaryContentPanel, ChartStyleHelper.LookupString(null, 979574388, 4));
            this.forwardTestState.secondaryContentPanel.Name = ChartStyleHelper.LookupString(null, 979574392, 8);
            this.forwardTestState.secondaryContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.forwardTestState.secondaryContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.forwardTestState.secondaryContentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.forwardTestState.secondaryContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.forwardTestState.secondaryContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.forwardTestState.secondaryContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.forwardTestState.secondaryContentPanel.Style.GradientAngle = 90;
            // 
            // ControlHelpers
            // 
            resources.ApplyResources(this, ChartStyleHelper.LookupString(null, 979574315, 3));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.upperPanel);
            this.Name = ChartStyleHelper.LookupString(null, 979574397, 0);
            this.Resize += new System.EventHandler(this.OnResizeRequested);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.forwardTestState.mainTabPanel.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.upperPanel.ResumeLayout(false);
            this.forwardTestState.topPanel.ResumeLayout(false);
            this.lowerPanel.ResumeLayout(false);
            this.forwardTestState.settingsPanel.ResumeLayout(false);
            this.forwardTestState.settingsGroup.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.forwardTestState.resultsGroup.ResumeLayout(false);
            this.forwardTestState.tabHostPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
