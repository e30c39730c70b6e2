/*
 * Builds the control's grid of labels, inputs and buttons inside a bordered panel.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using beeUI;

namespace App.Trading
{
    internal sealed partial class CharTableControl : UserControl
    {
        /// <summary>
        /// Layout stays suspended until every child has been added and configured.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CharTableControl));
            this.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.ControlGroup.SymbolLabel = new System.Windows.Forms.Label();
            this.actionButton = new DevComponents.DotNetBar.ButtonX();
            this.ControlGroup.CancelActionButton = new DevComponents.DotNetBar.ButtonX();
            this.ExpiryLabel = new System.Windows.Forms.Label();
            this.ControlGroup.TypeLabel = new System.Windows.Forms.Label();
            this.ControlGroup.OptionsLabel = new System.Windows.Forms.Label();
            this.StrikeLabel = new System.Windows.Forms.Label();
            this.CurrencyLabel = new System.Windows.Forms.Label();
            this.ExchangeLabel = new System.Windows.Forms.Label();
            this.ControlGroup.LotSizeLabel = new System.Windows.Forms.Label();
            this.PrimaryExchangeLabel = new System.Windows.Forms.Label();
            this.ExpiryLabel2 = new System.Windows.Forms.Label();
            this.SecurityTypeLabel = new System.Windows.Forms.Label();
            this.RightLabel2 = new System.Windows.Forms.Label();
            this.RightLabel = new System.Windows.Forms.Label();
            this.ControlGroup.ValueLabel = new System.Windows.Forms.Label();
            this.SymbolBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ControlGroup.CurrencyBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.StrikeBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SecurityTypeBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ControlGroup.OtherTypeItem1 = new DevComponents.Editors.ComboItem();
            this.ControlGroup.OtherTypeItem2 = new DevComponents.Editors.ComboItem();
            this.StockItem = new DevComponents.Editors.ComboItem();
            this.OptionItem = new DevComponents.Editors.ComboItem();
            this.FutureItem = new DevComponents.Editors.ComboItem();
            this.FutureOptionItem = new DevComponents.Editors.ComboItem();
            this.ForexItem = new DevComponents.Editors.ComboItem();
            this.ControlGroup.OtherTypeItem3 = new DevComponents.Editors.ComboItem();
            this.ControlGroup.OtherTypeItem4 = new DevComponents.Editors.ComboItem();
            this.RightBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.CallItem = new DevComponents.Editors.ComboItem();
            this.PutItem = new DevComponents.Editors.ComboItem();
            this.ControlGroup.OtherRightItem = new DevComponents.Editors.ComboItem();
            this.ControlGroup.IncrementInput = new beeUI.beeDoubleInput();
            this.ControlGroup.ValueInput = new beeUI.beeDoubleInput();
            this.LotSizeInput = new beeUI.beeDoubleInput();
            this.searchBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ExchangeBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.filterBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.LocalSymbolBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ControlGroup.OptionsCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ControlGroup.RightCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.ReadOnlyNoticeLabel = new System.Windows.Forms.Label();
            this.ControlGroup.NoticeBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.ContentPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ControlGroup.IncrementInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlGroup.ValueInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LotSizeInput)).BeginInit();
            this.SuspendLayout();
            // ContentPanel
            this.ContentPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ContentPanel.Controls.Add(this.layoutPanel);
            this.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ContentPanel, GenericConverterHelper.DecodeText(320024258, null, 1));
            this.ContentPanel.Name = GenericConverterHelper.DecodeText(320024260, null, 7);
            this.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ContentPanel.Style.GradientAngle = 90;
            // layoutPanel
            this.layoutPanel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.layoutPanel, GenericConverterHelper.DecodeText(320024265, null, 6));
            this.layoutPanel.Controls.Add(this.ControlGroup.SymbolLabel, 0, 1);
            this.layoutPanel.Controls.Add(this.actionButton, 6, 10);
            this.layoutPanel.Controls.Add(this.ControlGroup.CancelActionButton, 7, 10);
            this.layoutPanel.Controls.Add(this.ExpiryLabel, 0, 7);
            this.layoutPanel.Controls.Add(this.ControlGroup.TypeLabel, 4, 1);
            this.layoutPanel.Controls.Add(this.ControlGroup.OptionsLabel, 4, 5);
            this.layoutPanel.Controls.Add(this.StrikeLabel, 4, 6);
            this.layoutPanel.Controls.Add(this.CurrencyLabel, 0, 2);
            this.layoutPanel.Controls.Add(this.ExchangeLabel, 0, 6);
            this.layoutPanel.Controls.Add(this.ControlGroup.LotSizeLabel, 4, 4);
            this.layoutPanel.Controls.Add(this.PrimaryExchangeLabel, 0, 5);
            this.layoutPanel.Controls.Add(this.ExpiryLabel2, 4, 2);
            this.layoutPanel.Controls.Add(this.SecurityTypeLabel, 0, 3);
            this.layoutPanel.Controls.Add(this.RightLabel2, 4, 3);
            this.layoutPanel.Controls.Add(this.RightLabel, 4, 7);
            this.layoutPanel.Controls.Add(this.ControlGroup.ValueLabel, 0, 4);
            this.layoutPanel.Controls.Add(this.SymbolBox, 1, 1);
            this.layoutPanel.Controls.Add(this.ControlGroup.CurrencyBox, 1, 2);
            this.layoutPanel.Controls.Add(this.StrikeBox, 1, 3);
            this.layoutPanel.Controls.Add(this.SecurityTypeBox, 5, 1);
            this.layoutPanel.Controls.Add(this.RightBox, 5, 2);
            this.layoutPanel.Controls.Add(this.ControlGroup.IncrementInput, 5, 3);
            this.layoutPanel.Controls.Add(this.ControlGroup.ValueInput, 1, 4);
            this.layoutPanel.Controls.Add(this.LotSizeInput, 5, 4);
            this.layoutPanel.Controls.Add(this.searchBox, 1, 5);
            this.layoutPanel.Controls.Add(this.ExchangeBox, 1, 6);
            this.layoutPanel.Controls.Add(this.filterBox, 5, 6);
            this.layoutPanel.Controls.Add(this.LocalSymbolBox, 1, 7);
            this.layoutPanel.Controls.Add(this.ControlGroup.OptionsCombo, 5, 5);
            this.layoutPanel.Controls.Add(this.ControlGroup.RightCombo, 5, 7);
            this.layoutPanel.Controls.Add(this.ReadOnlyNoticeLabel, 0, 8);
            this.layoutPanel.Controls.Add(this.ControlGroup.NoticeBox, 1, 8);
            this.layoutPanel.Name = GenericConverterHelper.DecodeText(320024266, null, 5);
            // SymbolLabel
            resources.ApplyResources(this.ControlGroup.SymbolLabel, ReadCachedString(158029399, typeof(TwsRequestQueue.CancelHistoricalRequest), 5));
            this.ControlGroup.SymbolLabel.Name = ReadCachedString(158029393, typeof(IB.IBDataFeed.ContractDetailsRequestType), 3);
            // actionButton
            this.actionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.actionButton, EventRaiser.DecodeString(2091355867, null, 7, 15L));
            this.actionButton.Name = EventRaiser.DecodeString(2091355866, null, 6, 4L);
            this.actionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // CancelActionButton
            this.ControlGroup.CancelActionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ControlGroup.CancelActionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ControlGroup.CancelActionButton, GenericConverterHelper.DecodeText(320024266, null, 1));
            this.ControlGroup.CancelActionButton.Name = GenericConverterHelper.DecodeText(320024270, null, 5);
            this.ControlGroup.CancelActionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // ExpiryLabel
            resources.ApplyResources(this.ExpiryLabel, EventRaiser.DecodeString(2091355866, null, 2, 3L));
            this.ExpiryLabel.Name = EventRaiser.DecodeString(2091355871, null, 7, 10L);
            // TypeLabel
            resources.ApplyResources(this.ControlGroup.TypeLabel, EventRaiser.DecodeText(9L, 1308318962, 4, null));
            this.ControlGroup.TypeLabel.Name = EventRaiser.DecodeText(9L, 1308318974, 8, null);
            // OptionsLabel
            resources.ApplyResources(this.ControlGroup.OptionsLabel, DateTimeHelper.DecodeText(1145121522, null, '\u0096', 7));
            this.ControlGroup.OptionsLabel.Name = DateTimeHelper.DecodeText(1145121522, null, 'g', 7);
            // StrikeLabel
            resources.ApplyResources(this.StrikeLabel, EventRaiser.DecodeString(2091355851, null, 8, 4L));
            this.StrikeLabel.Name = EventRaiser.DecodeString(2091355840, null, 3, 4L);
            // CurrencyLabel
            resources.ApplyResources(this.CurrencyLabel, DateTimeHelper.DecodeText(1145121524, null, 'p', 4));
            this.CurrencyLabel.Name = DateTimeHelper.DecodeText(1145121521, null, '_', 1);
            // ExchangeLabel
            resources.ApplyResources(this.ExchangeLabel, TwsRequestQueue.LookupCachedString(12, 3, 222259076, 'µ'));
            this.ExchangeLabel.Name = TwsRequestQueue.LookupCachedString(2, 7, 222259072, 'j');
            // LotSizeLabel
            resources.ApplyResources(this.ControlGroup.LotSizeLabel, DateTimeHelper.DecodeText(1145121518, null, '\u008C', 5));
            this.ControlGroup.LotSizeLabel.Name = DateTimeHelper.DecodeText(1145121514, null, '\t', 1);
            // PrimaryExchangeLabel
            resources.ApplyResources(this.PrimaryExchangeLabel, EventRaiser.DecodeString(2091355846, null, 8, 3L));
            this.PrimaryExchangeLabel.Name = EventRaiser.DecodeString(2091355852, null, 2, 4L);
            // ExpiryLabel2
            resources.ApplyResources(this.ExpiryLabel2, DateTimeHelper.DecodeText(1145121511, null, 'd', 1));
            this.ExpiryLabel2.Name = DateTimeHelper.DecodeText(1145121508, null, '\'', 2);
            // SecurityTypeLabel
            resources.ApplyResources(this.SecurityTypeLabel, TwsRequestQueue.LookupCachedString(3, 8, 222259090, 'A'));
            this.SecurityTypeLabel.Name = TwsRequestQueue.LookupCachedString(15, 4, 222259102, '\u001E');
            // RightLabel2
            resources.ApplyResources(this.RightLabel2, GenericConverterHelper.DecodeString(7, null, 474959171));
            this.RightLabel2.Name = GenericConverterHelper.DecodeString(2, null, 474959174);
            // RightLabel
            resources.ApplyResources(this.RightLabel, EventRaiser.DecodeText(1L, 1308318964, 7, null));
            this.RightLabel.Name = EventRaiser.DecodeText(9L, 1308318965, 6, null);
            // ValueLabel
            resources.ApplyResources(this.ControlGroup.ValueLabel, GenericConverterHelper.DecodeString(4, null, 474959175));
            this.ControlGroup.ValueLabel.Name = GenericConverterHelper.DecodeString(2, null, 474959169);
            // SymbolBox
            this.SymbolBox.Border.Class = ContractSerializer.LookupCachedText(1005308419, null, 0);
            this.SymbolBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.SymbolBox, 3);
            resources.ApplyResources(this.SymbolBox, EventRaiser.DecodeString(2091355854, null, 7, 4L));
            this.SymbolBox.Name = EventRaiser.DecodeString(2091355853, null, 4, 7L);
            this.SymbolBox.PreventEnterBeep = true;
            // CurrencyBox
            this.ControlGroup.CurrencyBox.Border.Class = ContractSerializer.LookupCachedText(1005308427, null, 8);
            this.ControlGroup.CurrencyBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.ControlGroup.CurrencyBox, 3);
            resources.ApplyResources(this.ControlGroup.CurrencyBox, IB.Properties.Resources.DecodeText('\u001F', null, 1111862068, 4));
            this.ControlGroup.CurrencyBox.Name = IB.Properties.Resources.DecodeText('n', null, 1111862072, 8);
            this.ControlGroup.CurrencyBox.PreventEnterBeep = true;
            // StrikeBox
            this.StrikeBox.Border.Class = ContractSerializer.LookupCachedText(1005308423, null, 4);
            this.StrikeBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.StrikeBox, 3);
            resources.ApplyResources(this.StrikeBox, EventRaiser.DecodeString(2091355827, null, 7, 10L));
            this.StrikeBox.Name = EventRaiser.DecodeString(2091355825, null, 5, 2L);
            this.StrikeBox.PreventEnterBeep = true;
            // SecurityTypeBox
            this.layoutPanel.SetColumnSpan(this.SecurityTypeBox, 3);
            this.SecurityTypeBox.DisplayMember = ContractSerializer.LookupCachedText(1005308470, null, 5);
            resources.ApplyResources(this.SecurityTypeBox, EventRaiser.DecodeText(0L, 1308318920, 0, null));
            this.SecurityTypeBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SecurityTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SecurityTypeBox.FormattingEnabled = true;
            this.SecurityTypeBox.Items.AddRange(new object[] {
                this.ControlGroup.OtherTypeItem1,
                this.ControlGroup.OtherTypeItem2,
                this.StockItem,
                this.OptionItem,
                this.FutureItem,
                this.FutureOptionItem,
                this.ForexItem,
                this.ControlGroup.OtherTypeItem3,
                this.ControlGroup.OtherTypeItem4});
            this.SecurityTypeBox.Name = EventRaiser.DecodeText(5L, 1308318912, 8, null);
            this.SecurityTypeBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // security type items
            resources.ApplyResources(this.ControlGroup.OtherTypeItem1, ReadCachedAltString(4, typeof(SymbolCache.DateHolder), 2105431324));
            resources.ApplyResources(this.ControlGroup.OtherTypeItem2, EventRaiser.DecodeText(13L, 1308318916, 1, null));
            resources.ApplyResources(this.StockItem, IB.Properties.Resources.DecodeText('\u0097', null, 1111862218, 7));
            resources.ApplyResources(this.OptionItem, TwsRequestQueue.LookupCachedString(14, 0, 222259101, '¡'));
            resources.ApplyResources(this.FutureItem, GenericConverterHelper.DecodeText(320024274, null, 4));
            resources.ApplyResources(this.FutureOptionItem, EventRaiser.DecodeString(2091355833, null, 6, 9L));
            resources.ApplyResources(this.ForexItem, ReadCachedString(158029403, typeof(TwsRequestQueue.FundamentalDataRequest), 5));
            resources.ApplyResources(this.ControlGroup.OtherTypeItem3, DateTimeHelper.DecodeText(1145121504, null, 'x', 1));
            resources.ApplyResources(this.ControlGroup.OtherTypeItem4, IB.Properties.Resources.DecodeText('µ', null, 1111862218, 0));
            // RightBox
            this.layoutPanel.SetColumnSpan(this.RightBox, 3);
            this.RightBox.DisplayMember = ContractSerializer.LookupCachedText(1005308475, null, 8);
            resources.ApplyResources(this.RightBox, IB.Properties.Resources.DecodeText('\u009D', null, 1111862212, 3));
            this.RightBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.RightBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RightBox.FormattingEnabled = true;
            this.RightBox.Items.AddRange(new object[] {
                this.CallItem,
                this.PutItem,
                this.ControlGroup.OtherRightItem});
            this.RightBox.Name = IB.Properties.Resources.DecodeText('I', null, 1111862208, 7);
            this.RightBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // right items
            resources.ApplyResources(this.CallItem, DateTimeHelper.DecodeText(1145121435, null, '\u0015', 7));
            resources.ApplyResources(this.PutItem, ContractSerializer.LookupCachedText(1005308474, null, 0));
            resources.ApplyResources(this.ControlGroup.OtherRightItem, TwsRequestQueue.LookupCachedString(2, 4, 222259092, '\u0017'));
            // IncrementInput
            this.ControlGroup.IncrementInput.AutoSetDisplayFormat = true;
            this.ControlGroup.IncrementInput.AutoSetIncrement = false;
            this.ControlGroup.IncrementInput.BackgroundStyle.Class = TwsRequestQueue.LookupCachedString(0, 1, 222259114, '½');
            this.ControlGroup.IncrementInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ControlGroup.IncrementInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.ControlGroup.IncrementInput, 3);
            this.ControlGroup.IncrementInput.DisplayFormat = ReadCachedString(158029406, typeof(IntTable.Segment), 5);
            resources.ApplyResources(this.ControlGroup.IncrementInput, DateTimeHelper.DecodeText(1145121425, null, '(', 6));
            this.ControlGroup.IncrementInput.Increment = 1D;
            this.ControlGroup.IncrementInput.Name = DateTimeHelper.DecodeText(1145121425, null, 'p', 6);
            this.ControlGroup.IncrementInput.ShowUpDown = true;
            this.ControlGroup.IncrementInput.Value = 1D;
            this.ControlGroup.IncrementInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            // ValueInput
            this.ControlGroup.ValueInput.AutoSetDisplayFormat = true;
            this.ControlGroup.ValueInput.AutoSetIncrement = false;
            this.ControlGroup.ValueInput.BackgroundStyle.Class = TwsRequestQueue.LookupCachedString(14, 5, 222259118, 'í');
            this.ControlGroup.ValueInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ControlGroup.ValueInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.ControlGroup.ValueInput, 3);
            this.ControlGroup.ValueInput.DisplayFormat = ReadCachedString(158029406, typeof(IB.IBDataFeed.FeedFormat), 5);
            resources.ApplyResources(this.ControlGroup.ValueInput, ReadCachedString(158029379, typeof(TwsRequestQueue.CancelRequest), 3));
            this.ControlGroup.ValueInput.Increment = 1D;
            this.ControlGroup.ValueInput.Name = ReadCachedString(158029383, typeof(IB.IBDataFeed.TicksCacheStorage), 7);
            this.ControlGroup.ValueInput.ShowUpDown = true;
            this.ControlGroup.ValueInput.Value = 1D;
            this.ControlGroup.ValueInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            // LotSizeInput
            this.LotSizeInput.AutoSetDisplayFormat = true;
            this.LotSizeInput.AutoSetIncrement = false;
            this.LotSizeInput.BackgroundStyle.Class = TwsRequestQueue.LookupCachedString(7, 0, 222259115, '¬');
            this.LotSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LotSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.layoutPanel.SetColumnSpan(this.LotSizeInput, 3);
            this.LotSizeInput.DisplayFormat = ReadCachedString(158029406, typeof(IB.IBDataFeed.FeedLayout), 5);
            resources.ApplyResources(this.LotSizeInput, GenericConverterHelper.DecodeString(1, null, 474959231));
            this.LotSizeInput.Increment = 1D;
            this.LotSizeInput.Name = GenericConverterHelper.DecodeString(5, null, 474959227);
            this.LotSizeInput.ShowUpDown = true;
            this.LotSizeInput.Value = 1D;
            this.LotSizeInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Update;
            // searchBox
            this.searchBox.Border.Class = ContractSerializer.LookupCachedText(1005308421, null, 6);
            this.searchBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.searchBox, 3);
            resources.ApplyResources(this.searchBox, EventRaiser.DecodeText(10L, 1308318916, 6, null));
            this.searchBox.Name = EventRaiser.DecodeText(11L, 1308318912, 2, null);
            this.searchBox.PreventEnterBeep = true;
            // ExchangeBox
            this.ExchangeBox.Border.Class = ContractSerializer.LookupCachedText(1005308421, null, 6);
            this.ExchangeBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.ExchangeBox, 3);
            resources.ApplyResources(this.ExchangeBox, ContractSerializer.LookupCachedText(1005308454, null, 1));
            this.ExchangeBox.Name = ContractSerializer.LookupCachedText(1005308448, null, 7);
            this.ExchangeBox.PreventEnterBeep = true;
            // filterBox
            this.filterBox.Border.Class = ContractSerializer.LookupCachedText(1005308420, null, 7);
            this.filterBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.filterBox, 3);
            resources.ApplyResources(this.filterBox, DateTimeHelper.DecodeText(1145121430, null, '\u0083', 4));
            this.filterBox.Name = DateTimeHelper.DecodeText(1145121426, null, 'ø', 0);
            this.filterBox.PreventEnterBeep = true;
            // LocalSymbolBox
            this.LocalSymbolBox.Border.Class = ContractSerializer.LookupCachedText(1005308416, null, 3);
            this.LocalSymbolBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.LocalSymbolBox, 3);
            resources.ApplyResources(this.LocalSymbolBox, ReadCachedAltString(8, typeof(SymbolStore), 2105431307));
            this.LocalSymbolBox.Name = ReadCachedAltString(7, typeof(IB.IBDataFeed.FeedConfig), 2105431300);
            this.LocalSymbolBox.PreventEnterBeep = true;
            // OptionsCombo
            this.layoutPanel.SetColumnSpan(this.ControlGroup.OptionsCombo, 3);
            this.ControlGroup.OptionsCombo.DisplayMember = ContractSerializer.LookupCachedText(1005308467, null, 0);
            resources.ApplyResources(this.ControlGroup.OptionsCombo, ContractSerializer.LookupCachedText(1005308460, null, 0));
            this.ControlGroup.OptionsCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ControlGroup.OptionsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ControlGroup.OptionsCombo.FormattingEnabled = true;
            this.ControlGroup.OptionsCombo.Name = ContractSerializer.LookupCachedText(1005308463, null, 3);
            this.ControlGroup.OptionsCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // RightCombo
            this.layoutPanel.SetColumnSpan(this.ControlGroup.RightCombo, 3);
            this.ControlGroup.RightCombo.DisplayMember = ContractSerializer.LookupCachedText(1005308475, null, 8);
            resources.ApplyResources(this.ControlGroup.RightCombo, EventRaiser.DecodeText(14L, 1308318941, 2, null));
            this.ControlGroup.RightCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ControlGroup.RightCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ControlGroup.RightCombo.FormattingEnabled = true;
            this.ControlGroup.RightCombo.Name = EventRaiser.DecodeText(3L, 1308318942, 1, null);
            this.ControlGroup.RightCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // ReadOnlyNoticeLabel
            resources.ApplyResources(this.ReadOnlyNoticeLabel, DateTimeHelper.DecodeText(1145121477, null, 'l', 7));
            this.ReadOnlyNoticeLabel.Name = DateTimeHelper.DecodeText(1145121476, null, 'k', 6);
            // NoticeBox
            this.ControlGroup.NoticeBox.Border.Class = ContractSerializer.LookupCachedText(1005308423, null, 4);
            this.ControlGroup.NoticeBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.ControlGroup.NoticeBox, 3);
            resources.ApplyResources(this.ControlGroup.NoticeBox, ReadCachedString(158029392, typeof(TextBundle), 5));
            this.ControlGroup.NoticeBox.Name = ReadCachedString(158029405, typeof(IB.IBDataFeed.FeedNotice), 8);
            this.ControlGroup.NoticeBox.PreventEnterBeep = true;
            this.ControlGroup.NoticeBox.ReadOnly = true;
            // CharTableControl
            resources.ApplyResources(this, DateTimeHelper.DecodeText(1145121533, null, '\u0081', 0));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ContentPanel);
            this.Name = DateTimeHelper.DecodeText(1145121422, null, '²', 3);
            this.ContentPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ControlGroup.IncrementInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlGroup.ValueInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LotSizeInput)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
