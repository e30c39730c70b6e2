namespace SymbolGrid
{
    internal sealed partial class BrokerOrderSelectionWindow
        : DataFeed.SymbolSelectionWindow
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrokerOrderSelectionWindow));
            this.controls.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.controls.MainLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.accountGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.accountComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.depositLabel = new System.Windows.Forms.Label();
            this.accountLabel = new System.Windows.Forms.Label();
            this.controls.SelectionComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.accountCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.accountHintLabel = new System.Windows.Forms.Label();
            this.controls.MainTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.optionsTab = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.controls.SecondTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.controls.SecondTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            Obbeno.Properties.Resources.SuspendControlLayout<System.Windows.Forms.Control>(this.controls.MainPanel, 839, 837);
            Obbeno.Properties.Resources.SuspendControlLayout<System.Windows.Forms.Control>(this.controls.MainLayoutPanel, 344, 346);
            Obbeno.Properties.Resources.SuspendControlLayout<System.Windows.Forms.Control>(this.accountGroup, 605, 607);
            Obbeno.Properties.Resources.SuspendControlLayout<System.Windows.Forms.Control>(this.layoutPanel, 1008, 1010);
            ((System.ComponentModel.ISupportInitialize)this.controls.MainTabControl).BeginInit();
            Obbeno.Properties.Resources.SuspendControlLayout<System.Windows.Forms.Control>(this.controls.MainTabControl, 321, 323);
            Obbeno.Properties.Resources.SuspendControlLayout<System.Windows.Forms.Control>(this.tabPanel, 966, 964);
            Obbeno.Properties.Resources.SuspendControlLayout<System.Windows.Forms.Control>(this.controls.SecondTabPanel, 444, 446);
            Obbeno.Resources.Obbeno.SuspendWindowLayout<System.Windows.Forms.Control>(this, 401, 438);
            // 
            // MainPanel
            // 
            Messages.SetPanelColor<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, System.Drawing.Color.Empty, 'ʣ', 651);
            OrderRecord.SetColorSchemeStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ɓ', 576);
            GetControlCollection<System.Windows.Forms.Control>(this.controls.MainPanel, 'Ϭ', 1003).Add(this.controls.MainLayoutPanel);
            Messages.SetPanelColor<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, System.Drawing.Color.Empty, 'Ǖ', 508);
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.MainPanel, StringTable.DecodeString(null, typeof(Obbeno.Properties.Resources), 466516958, 8), 676, '˻');
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.controls.MainPanel, StringTable.DecodeString(null, typeof(Obbeno.Obbeno.NameTable), 466516944, 6), 362, 284);
            LineSplitter.SetAlignment<DevComponents.DotNetBar.ItemStyle>(SymbolSelectionForm.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 'Ȇ', 566), System.Drawing.StringAlignment.Center, 562, 574);
            Obbeno.Resources.Obbeno.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(SymbolSelectionHolder.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(SymbolSelectionForm.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 'ĩ', 281), 'ɒ', 581), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 307, 'ų');
            SymbolSelectionHolder.SetItemBorder<DevComponents.DotNetBar.ItemStyle>(SymbolSelectionForm.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 'Ο', 943), DevComponents.DotNetBar.eBorderType.SingleLine, 827, '̠');
            Obbeno.Resources.Obbeno.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(OrderEntryPanel.GetBorderColor<DevComponents.DotNetBar.ItemStyle>(SymbolSelectionForm.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, '\u008C', 188), 149, '\u0096'), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 44, 'l');
            Obbeno.Resources.Obbeno.SetColorSchemePart<DevComponents.DotNetBar.ColorEx>(QuoteSnapshot.GetForeColor<DevComponents.DotNetBar.ItemStyle>(SymbolSelectionForm.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, 'ͧ', 855), 'Ț', 625), DevComponents.DotNetBar.eColorSchemePart.PanelText, 608, 'Ƞ');
            OrderRecord.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(SymbolSelectionForm.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(this.controls.MainPanel, ';', 846), 90, 969, 938);
            // 
            // MainLayoutPanel
            // 
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.MainLayoutPanel, Messages.DecodeString(3, 3, 361906279, 1), 527, 'ɐ');
            StringTable.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(GetTableLayoutControlCollection<System.Windows.Forms.TableLayoutPanel>(this.controls.MainLayoutPanel, 'ǚ', 413), this.accountGroup, 0, 0, '̣', 771);
            StringTable.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(GetTableLayoutControlCollection<System.Windows.Forms.TableLayoutPanel>(this.controls.MainLayoutPanel, 'Ġ', 359), this.controls.MainTabControl, 0, 1, 'ʼ', 668);
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.controls.MainLayoutPanel, Messages.DecodeString(8, 8, 361906284, 7), 202, 188);
            // 
            // accountGroup
            // 
            SymbolSelectionHolder.ApplyPanelColorScheme<DevComponents.DotNetBar.PanelControl>(this.accountGroup, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, '¹', 194);
            GetControlCollection<System.Windows.Forms.Control>(this.accountGroup, '˾', 761).Add(this.layoutPanel);
            SetDisabledBackColor<DevComponents.DotNetBar.Controls.GroupPanel>(this.accountGroup, System.Drawing.Color.Empty, 'ɕ', 567);
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.accountGroup, SymbolSelectionForm.DecodeString(2, 19, null, 1413244807), 263, 'Ř');
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.accountGroup, SymbolSelectionForm.DecodeString(5, 6, null, 1413244800), 96, 22);
            StringTable.SetBackColor2Part<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'Ž', 325), DevComponents.DotNetBar.eColorSchemePart.PanelBackground2, 269, 363);
            QuoteSnapshot.ApplyElementMetrics<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 't', 76), 90, 852, 823);
            QuoteSnapshot.ApplyBackColorSchemePart<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'ʁ', 697), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 798, 871);
            StringTable.SetBorderBottom<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'ė', 303), DevComponents.DotNetBar.eStyleBorderType.Solid, 'K', 17);
            QuoteSnapshot.ApplyElementMetrics<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'Ρ', 921), 1, 193, 165);
            Obbeno.Properties.Resources.SetColorSchemePart<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'ʩ', 657), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 178, '§');
            Obbeno.Resources.Errors.SetBorderLeft<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'ƭ', 405), DevComponents.DotNetBar.eStyleBorderType.Solid, 240, 172);
            LineSplitter.SetBorderLeftWidth<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, '˝', 741), 1, 45, 109);
            QuoteSnapshot.ApplyBorderType<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'ȶ', 526), DevComponents.DotNetBar.eStyleBorderType.Solid, '\u009F', 'þ');
            Messages.SetBorderWidth<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'ɲ', 586), 1, 828, 854);
            QuoteSnapshot.ApplyBorderType<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'Ǥ', 476), DevComponents.DotNetBar.eStyleBorderType.Solid, 'ž', 'Ĝ');
            Messages.SetBorderWidth<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'ǯ', 471), 1, 657, 762);
            LiquiditySummary.SetCornerDiameter<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, '\u0344', 892), 4, 192, '\u0086');
            Obbeno.Resources.Errors.SetCornerType<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'Ĵ', 268), DevComponents.DotNetBar.eCornerType.Rounded, 153, 162);
            SetTextAlignment<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, '̜', 804), DevComponents.DotNetBar.eStyleTextAlignment.Center, '\u03A2', 1015);
            Obbeno.Properties.Resources.SetColorSchemePart<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'Ȅ', 572), DevComponents.DotNetBar.eColorSchemePart.PanelText, 981, 'σ');
            Obbeno.Resources.Errors.SetTextLineAlignment<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, ';', 3), DevComponents.DotNetBar.eStyleTextAlignment.Near, 837, 895);
            Obbeno.Resources.Errors.SetCornerType<DevComponents.DotNetBar.ElementStyle>(Obbeno.Properties.Resources.GetMouseDownStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, '\u0086', '\u0086'), DevComponents.DotNetBar.eCornerType.Square, 800, 795);
            Obbeno.Resources.Errors.SetCornerType<DevComponents.DotNetBar.ElementStyle>(GetElementStyle<DevComponents.DotNetBar.PanelControl>(this.accountGroup, 'ǘ', 481), DevComponents.DotNetBar.eCornerType.Square, 749, 726);
            // 
            // layoutPanel
            // 
            Obbeno.Properties.Resources.SetBackColor<System.Windows.Forms.Control>(this.layoutPanel, Obbeno.Resources.Errors.GetBackColor(716, '˿'), 'ʧ', 700);
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.layoutPanel, Messages.DecodeString(6, 1, 361906278, 13), 451, 'Ɯ');
            StringTable.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(GetTableLayoutControlCollection<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, '͔', 787), this.accountComboBox, 5, 1, 'u', 85);
            StringTable.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(GetTableLayoutControlCollection<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 'Ƒ', 470), this.depositLabel, 2, 1, 'ʊ', 682);
            StringTable.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(GetTableLayoutControlCollection<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 'Ġ', 359), this.accountLabel, 0, 1, 'Ȩ', 520);
            StringTable.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(GetTableLayoutControlCollection<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, '͘', 799), this.controls.SelectionComboBox, 1, 1, 'Œ', 370);
            StringTable.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(GetTableLayoutControlCollection<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 'ʇ', 704), this.accountCombo, 3, 1, 'ʉ', 681);
            StringTable.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(GetTableLayoutControlCollection<System.Windows.Forms.TableLayoutPanel>(this.layoutPanel, 'ν', 1018), this.accountHintLabel, 4, 1, 'ί', 911);
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.layoutPanel, Messages.DecodeString(4, 11, 361906276, 6), 636, 522);
            // 
            // accountComboBox
            // 
            OrderRecord.SetDisplayMember<string, System.Windows.Forms.ListControl>(this.accountComboBox, LineSplitter.DecodeString(7, typeof(SymbolCache.FuturesRecordHolder), 1841838219), 972, 898);
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.accountComboBox, Messages.DecodeString(1, 28, 361906285, 13), 539, 'Ʉ');
            LineSplitter.SetDrawMode<System.Windows.Forms.ComboBox>(this.accountComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 'Ś', 307);
            SetDropDownStyle<System.Windows.Forms.ComboBox>(this.accountComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 443, 437);
            Messages.SetFormattingEnabled<System.Windows.Forms.ListControl>(this.accountComboBox, true, 476, 'ƹ');
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.accountComboBox, Messages.DecodeString(4, 10, 361906280, 4), 113, 7);
            CellWriter.SetComboStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.accountComboBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 951, 'Φ');
            // 
            // depositLabel
            // 
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.depositLabel, SymbolSelectionForm.DecodeString(4, 12, null, 1413244805), 327, 'Ę');
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.depositLabel, SymbolSelectionForm.DecodeString(3, 10, null, 1413244802), 985, 943);
            // 
            // accountLabel
            // 
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.accountLabel, Messages.DecodeString(5, 10, 361906285, 15), 130, 'Ý');
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.accountLabel, Messages.DecodeString(5, 8, 361906285, 15), 554, 604);
            // 
            // SelectionComboBox
            // 
            OrderRecord.SetDisplayMember<string, System.Windows.Forms.ListControl>(this.controls.SelectionComboBox, LineSplitter.DecodeString(2, typeof(ListDataSourceTwo), 1841838222), 973, 899);
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.controls.SelectionComboBox, SymbolSelectionForm.DecodeString(3, 28, null, 1413244861), 806, '\u0379');
            LineSplitter.SetDrawMode<System.Windows.Forms.ComboBox>(this.controls.SelectionComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 'Ʒ', 478);
            SetDropDownStyle<System.Windows.Forms.ComboBox>(this.controls.SelectionComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 195, 205);
            Messages.SetFormattingEnabled<System.Windows.Forms.ListControl>(this.controls.SelectionComboBox, true, 967, '\u03A2');
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.controls.SelectionComboBox, SymbolSelectionForm.DecodeString(8, 4, null, 1413244854), 931, 981);
            CellWriter.SetComboStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.controls.SelectionComboBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 820, '̥');
            // 
            // accountCombo
            // 
            OrderRecord.SetDisplayMember<string, System.Windows.Forms.ListControl>(this.accountCombo, LineSplitter.DecodeString(3, typeof(Obbeno.Obbeno.DisplayNames), 1841838223), 255, 177);
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.accountCombo, Messages.DecodeString(5, 19, 361906258, 10), 832, '̟');
            LineSplitter.SetDrawMode<System.Windows.Forms.ComboBox>(this.accountCombo, System.Windows.Forms.DrawMode.OwnerDrawFixed, 'ħ', 334);
            SetDropDownStyle<System.Windows.Forms.ComboBox>(this.accountCombo, System.Windows.Forms.ComboBoxStyle.DropDownList, 528, 542);
            Messages.SetFormattingEnabled<System.Windows.Forms.ListControl>(this.accountCombo, true, 163, 'Æ');
            Obbeno.Resources.Errors.SetName<string, System.Windows.Forms.Control>(this.accountCombo, Messages.DecodeString(2, 4, 361906261, 11), 637, 523);
            CellWriter.SetComboStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.accountCombo, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 462, 'ǟ');
            // 
            // accountHintLabel
            // 
            Obbeno.Resources.Obbeno.ApplyResources<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.accountHintLabel, SymbolSelectionForm.DecodeString(2, 2, null, 1413244857), 371, 'Ĭ');
            this.accountHintLabel.Name = SymbolSelectionForm.DecodeString(1, 1, null, 1413244858);
            // 
            // MainTabControl
            // 
            this.controls.MainTabControl.ControlBox.CloseBox.Name = Messages.DecodeString(7, 25, 361906411, 13);
            this.controls.MainTabControl.ControlBox.MenuBox.Name = Messages.DecodeString(7, 24, 361906411, 12);
            this.controls.MainTabControl.ControlBox.Name = Messages.DecodeString(4, 27, 361906408, 1);
            this.controls.MainTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.controls.MainTabControl.ControlBox.MenuBox,
                this.controls.MainTabControl.ControlBox.CloseBox});
            this.controls.MainTabControl.Controls.Add(this.tabPanel);
            this.controls.MainTabControl.Controls.Add(this.controls.SecondTabPanel);
            resources.ApplyResources(this.controls.MainTabControl, Obbeno.Properties.Resources.DecodeString(null, 1123798095, 0));
            this.controls.MainTabControl.Name = Obbeno.Properties.Resources.DecodeString(null, 1123798087, 8);
            this.controls.MainTabControl.ReorderTabsEnabled = true;
            this.controls.MainTabControl.SelectedTabIndex = 0;
            this.controls.MainTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.optionsTab,
                this.controls.SecondTabItem});
            this.controls.MainTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // optionsTab
            // 
            this.optionsTab.AttachedControl = this.tabPanel;
            this.optionsTab.GlobalItem = false;
            this.optionsTab.Name = SymbolSelectionForm.DecodeString(2, 8, null, 1413244850);
            this.optionsTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.optionsTab, Messages.DecodeString(1, 24, 361906259, 13));
            // 
            // tabPanel
            // 
            resources.ApplyResources(this.tabPanel, SymbolSelectionForm.DecodeString(2, 12, null, 1413244841));
            this.tabPanel.Name = SymbolSelectionForm.DecodeString(8, 30, null, 1413244835);
            this.tabPanel.TabItem = this.optionsTab;
            // 
            // SecondTabItem
            // 
            this.controls.SecondTabItem.AttachedControl = this.controls.SecondTabPanel;
            this.controls.SecondTabItem.GlobalItem = false;
            this.controls.SecondTabItem.Name = Messages.DecodeString(8, 31, 361906257, 8);
            this.controls.SecondTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.controls.SecondTabItem, Obbeno.Properties.Resources.DecodeString(null, 1123798102, 2));
            // 
            // SecondTabPanel
            // 
            resources.ApplyResources(this.controls.SecondTabPanel, SymbolSelectionForm.DecodeString(8, 23, null, 1413244840));
            this.controls.SecondTabPanel.Name = SymbolSelectionForm.DecodeString(5, 7, null, 1413244837);
            this.controls.SecondTabPanel.TabItem = this.controls.SecondTabItem;
            // 
            // BrokerOrderSelectionWindow
            // 
            resources.ApplyResources(this, StringTable.DecodeString(null, typeof(OrderEntryPanel), 466516968, 2));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controls.MainPanel);
            this.MinimizeBox = false;
            this.Name = LineSplitter.DecodeString(0, typeof(Obbeno.Obbeno.FormNames), 1841838229);
            this.controls.MainPanel.ResumeLayout(false);
            this.controls.MainLayoutPanel.ResumeLayout(false);
            this.accountGroup.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.controls.MainTabControl).EndInit();
            this.controls.MainTabControl.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.controls.SecondTabPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
