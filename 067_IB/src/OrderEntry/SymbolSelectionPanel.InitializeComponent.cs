/*
 * Creates the panel's labels, text boxes, combo boxes and numeric inputs and lays them out in a
 * table grid.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace OrderEntry
{
    internal sealed partial class SymbolSelectionPanel : UserControl
    {
        /// <summary>
        /// Layout and input initialization stay suspended until every setting is applied, then
        /// resume once.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SymbolSelectionPanel));
            controls.MainPanel = new PanelEx();
            layoutPanel = new beeTableLayoutPanel();
            controls.TitleLabel = new System.Windows.Forms.Label();
            controls.OkButton = new ButtonX();
            actionButton = new ButtonX();
            symbolLabel = new System.Windows.Forms.Label();
            exchangeLabel = new System.Windows.Forms.Label();
            controls.SideLabel = new System.Windows.Forms.Label();
            LotSizeLabel = new System.Windows.Forms.Label();
            CurrencyLabel = new System.Windows.Forms.Label();
            ExchangeLabel = new System.Windows.Forms.Label();
            controls.UnitLabel = new System.Windows.Forms.Label();
            multiplierLabel = new System.Windows.Forms.Label();
            StatusLabel = new System.Windows.Forms.Label();
            StartLabel = new System.Windows.Forms.Label();
            EndLabel = new System.Windows.Forms.Label();
            controls.DescriptionLabel = new System.Windows.Forms.Label();
            controls.NameLabel = new System.Windows.Forms.Label();
            symbolTextBox = new TextBoxX();
            controls.InputTextBox = new TextBoxX();
            strikeTextBox = new TextBoxX();
            controls.TypeComboBox = new ComboBoxEx();
            defaultItem = new DevComponents.Editors.ComboItem();
            controls.FirstItem = new DevComponents.Editors.ComboItem();
            stockItem = new DevComponents.Editors.ComboItem();
            optionItem = new DevComponents.Editors.ComboItem();
            controls.SecondItem = new DevComponents.Editors.ComboItem();
            controls.ThirdItem = new DevComponents.Editors.ComboItem();
            futureItem = new DevComponents.Editors.ComboItem();
            forexItem = new DevComponents.Editors.ComboItem();
            indexItem = new DevComponents.Editors.ComboItem();
            rightComboBox = new ComboBoxEx();
            callItem = new DevComponents.Editors.ComboItem();
            putItem = new DevComponents.Editors.ComboItem();
            americanItem = new DevComponents.Editors.ComboItem();
            multiplierInput = new beeDoubleInput();
            pointValueInput = new beeDoubleInput();
            controls.AmountInput = new beeDoubleInput();
            controls.PriceTextBox = new TextBoxX();
            controls.QuantityTextBox = new TextBoxX();
            controls.StopTextBox = new TextBoxX();
            localSymbolTextBox = new TextBoxX();
            controls.SideComboBox = new ComboBoxEx();
            brokerCostsComboBox = new ComboBoxEx();
            controls.ValueLabel = new System.Windows.Forms.Label();
            controls.NotesTextBox = new TextBoxX();
            controls.MainPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            ((ISupportInitialize)multiplierInput).BeginInit();
            ((ISupportInitialize)pointValueInput).BeginInit();
            ((ISupportInitialize)controls.AmountInput).BeginInit();
            SuspendLayout();
            //
            // Components
            //
            controls.MainPanel.CanvasColor = PickStateColor(644, 744);
            controls.MainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            controls.MainPanel.Controls.Add(layoutPanel);
            controls.MainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(controls.MainPanel, IB.SerializationSupport.DecodeText(6, null, 1076821418));
            controls.MainPanel.Name = IB.SerializationSupport.DecodeText(8, null, 1076821412);
            controls.MainPanel.Style.Alignment = StringAlignment.Center;
            controls.MainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            controls.MainPanel.Style.Border = eBorderType.SingleLine;
            controls.MainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            controls.MainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            controls.MainPanel.Style.GradientAngle = 90;
            //
            // layoutPanel
            //
            layoutPanel.BackColor = PickStateColor(911, 994);
            resources.ApplyResources(layoutPanel, OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.TextKeySource), 838805392, ']', 2));
            layoutPanel.Controls.Add(controls.TitleLabel, 0, 1);
            layoutPanel.Controls.Add(controls.OkButton, 6, 10);
            layoutPanel.Controls.Add(actionButton, 7, 10);
            layoutPanel.Controls.Add(symbolLabel, 0, 7);
            layoutPanel.Controls.Add(exchangeLabel, 4, 1);
            layoutPanel.Controls.Add(controls.SideLabel, 4, 5);
            layoutPanel.Controls.Add(LotSizeLabel, 4, 6);
            layoutPanel.Controls.Add(CurrencyLabel, 0, 2);
            layoutPanel.Controls.Add(ExchangeLabel, 0, 6);
            layoutPanel.Controls.Add(controls.UnitLabel, 4, 4);
            layoutPanel.Controls.Add(multiplierLabel, 0, 5);
            layoutPanel.Controls.Add(StatusLabel, 4, 2);
            layoutPanel.Controls.Add(StartLabel, 0, 3);
            layoutPanel.Controls.Add(EndLabel, 4, 3);
            layoutPanel.Controls.Add(controls.DescriptionLabel, 4, 7);
            layoutPanel.Controls.Add(controls.NameLabel, 0, 4);
            layoutPanel.Controls.Add(symbolTextBox, 1, 1);
            layoutPanel.Controls.Add(controls.InputTextBox, 1, 2);
            layoutPanel.Controls.Add(strikeTextBox, 1, 3);
            layoutPanel.Controls.Add(controls.TypeComboBox, 5, 1);
            layoutPanel.Controls.Add(rightComboBox, 5, 2);
            layoutPanel.Controls.Add(multiplierInput, 5, 3);
            layoutPanel.Controls.Add(pointValueInput, 1, 4);
            layoutPanel.Controls.Add(controls.AmountInput, 5, 4);
            layoutPanel.Controls.Add(controls.PriceTextBox, 1, 5);
            layoutPanel.Controls.Add(controls.QuantityTextBox, 1, 6);
            layoutPanel.Controls.Add(controls.StopTextBox, 5, 6);
            layoutPanel.Controls.Add(localSymbolTextBox, 1, 7);
            layoutPanel.Controls.Add(controls.SideComboBox, 5, 5);
            layoutPanel.Controls.Add(brokerCostsComboBox, 5, 7);
            layoutPanel.Controls.Add(controls.ValueLabel, 0, 8);
            layoutPanel.Controls.Add(controls.NotesTextBox, 1, 8);
            layoutPanel.Name = OptionChainSelectionSnapshot.DecodeTypeString(typeof(ExpirySelectionForm), 838805395, 'G', 1);
            //
            // SymbolCaption
            //
            resources.ApplyResources(controls.TitleLabel, ContractQuote.DecodeCachedString(869979140, 4, 16));
            controls.TitleLabel.Name = ContractQuote.DecodeCachedString(869979139, 3, 11);
            //
            // Logo
            //
            controls.OkButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(controls.OkButton, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943450, 4));
            controls.OkButton.Name = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943452, 2);
            controls.OkButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // actionButton
            //
            actionButton.AccessibleRole = AccessibleRole.PushButton;
            actionButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(actionButton, ChartOrderForm.DecodeResourceString(null, 32552824, 5, 1L));
            actionButton.Name = ChartOrderForm.DecodeResourceString(null, 32552825, 4, 13L);
            actionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // symbolLabel
            //
            resources.ApplyResources(symbolLabel, ItemGridControl.ReadResourceName(0, ';', 2125342309, 2L));
            symbolLabel.Name = ItemGridControl.ReadResourceName(1, '\u00E7', 2125342308, 0L);
            //
            // exchangeLabel
            //
            resources.ApplyResources(exchangeLabel, IB.SerializationSupport.DecodeText(1, null, 1076821381));
            exchangeLabel.Name = IB.SerializationSupport.DecodeText(5, null, 1076821377);
            //
            // EnableCheckBox
            //
            resources.ApplyResources(controls.SideLabel, ProgressForm.DecodeString(14L, 8, 1883872945));
            controls.SideLabel.Name = ProgressForm.DecodeString(12L, 4, 1883872957);
            //
            // LotSizeLabel
            //
            resources.ApplyResources(LotSizeLabel, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943435, 0));
            LotSizeLabel.Name = OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943439, 4);
            //
            // CurrencyLabel
            //
            resources.ApplyResources(CurrencyLabel, ProgressForm.DecodeString(0L, 0, 1883872950));
            CurrencyLabel.Name = ProgressForm.DecodeString(15L, 8, 1883872958);
            //
            // ExchangeLabel
            //
            resources.ApplyResources(ExchangeLabel, IB.SerializationSupport.DecodeText(5, null, 1076821406));
            ExchangeLabel.Name = IB.SerializationSupport.DecodeText(2, null, 1076821401);
            //
            // ValueCaption
            //
            resources.ApplyResources(controls.UnitLabel, ItemGridControl.ReadResourceName(7, '?', 2125342311, 6L));
            controls.UnitLabel.Name = ItemGridControl.ReadResourceName(6, '3', 2125342310, 14L);
            //
            // multiplierLabel
            //
            resources.ApplyResources(multiplierLabel, IB.ctlBookSettings.DecodeText(2, 1650086509, null));
            multiplierLabel.Name = IB.ctlBookSettings.DecodeText(6, 1650086505, null);
            //
            // StatusLabel
            //
            resources.ApplyResources(StatusLabel, ContractQuote.DecodeCachedString(869979343, 5, 13));
            StatusLabel.Name = ContractQuote.DecodeCachedString(869979342, 4, 25);
            //
            // StartLabel
            //
            resources.ApplyResources(StartLabel, IB.ctlBookSettings.DecodeText(3, 1650086505, null));
            StartLabel.Name = IB.ctlBookSettings.DecodeText(8, 1650086498, null);
            //
            // EndLabel
            //
            resources.ApplyResources(EndLabel, IBAccountParametersPanel.DecodeString(417366422, '\u009E', 0));
            EndLabel.Name = IBAccountParametersPanel.DecodeString(417366416, '\u0093', 6);
            //
            // BrokerCostsCaption
            //
            resources.ApplyResources(controls.DescriptionLabel, IB.ctlBookSettings.DecodeText(0, 1650086497, null));
            controls.DescriptionLabel.Name = IB.ctlBookSettings.DecodeText(2, 1650086499, null);
            //
            // PointValueCaption
            //
            resources.ApplyResources(controls.NameLabel, ChartOrderForm.DecodeResourceString(null, 32552707, 1, 12L));
            controls.NameLabel.Name = ChartOrderForm.DecodeResourceString(null, 32552707, 1, 2L);
            //
            // symbolTextBox
            //
            symbolTextBox.Border.Class = OptionChainSelectionSnapshot.DecodeTypeString(typeof(RequestDispatcher.ExerciseOptionRequest), 838805417, 'f', 7);
            symbolTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(symbolTextBox, 3);
            resources.ApplyResources(symbolTextBox, ItemGridControl.ReadResourceName(7, 'E', 2125342316, 7L));
            symbolTextBox.Name = ItemGridControl.ReadResourceName(3, '\u00A9', 2125342312, 6L);
            symbolTextBox.PreventEnterBeep = true;
            //
            // CurrencyTextBox
            //
            controls.InputTextBox.Border.Class = OptionChainSelectionSnapshot.DecodeTypeString(typeof(ExpirySelectionForm.DelegateCache), 838805423, '\u00D6', 1);
            controls.InputTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(controls.InputTextBox, 3);
            resources.ApplyResources(controls.InputTextBox, ItemGridControl.ReadResourceString(79191420, 12, 7));
            controls.InputTextBox.Name = ItemGridControl.ReadResourceString(79191411, 0, 8);
            controls.InputTextBox.PreventEnterBeep = true;
            //
            // strikeTextBox
            //
            strikeTextBox.Border.Class = OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.PriceIncrementHolder), 838805416, '\u00FF', 6);
            strikeTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(strikeTextBox, 3);
            resources.ApplyResources(strikeTextBox, ItemGridControl.ReadResourceName(4, 'w', 2125342322, 11L));
            strikeTextBox.Name = ItemGridControl.ReadResourceName(3, ',', 2125342325, 7L);
            strikeTextBox.PreventEnterBeep = true;
            //
            // SecurityTypeComboBox
            //
            layoutPanel.SetColumnSpan(controls.TypeComboBox, 3);
            controls.TypeComboBox.DisplayMember = ProgressForm.DecodeString(3L, 4, 1883872952);
            resources.ApplyResources(controls.TypeComboBox, ChartOrderForm.DecodeResourceString(null, 32552708, 3, 14L));
            controls.TypeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            controls.TypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.TypeComboBox.FormattingEnabled = true;
            controls.TypeComboBox.Items.AddRange(new object[]
            {
                defaultItem,
                controls.FirstItem,
                stockItem,
                optionItem,
                controls.SecondItem,
                controls.ThirdItem,
                futureItem,
                forexItem,
                indexItem
            });
            controls.TypeComboBox.Name = ChartOrderForm.DecodeResourceString(null, 32552708, 3, 3L);
            controls.TypeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // security type items
            //
            resources.ApplyResources(defaultItem, ItemGridControl.ReadResourceString(79191374, 1, 8));
            resources.ApplyResources(controls.FirstItem, ItemGridControl.ReadResourceName(2, '\u00F9', 2125342323, 7L));
            resources.ApplyResources(stockItem, IB.SerializationSupport.DecodeText(4, null, 1076821412));
            resources.ApplyResources(optionItem, ChartOrderForm.DecodeResourceString(null, 32552719, 3, 7L));
            resources.ApplyResources(controls.SecondItem, OptionChainSelectionSnapshot.DecodeTypeString(typeof(ItemGridControl), 838805438, '\u00CD', 0));
            resources.ApplyResources(controls.ThirdItem, IBAccountParametersPanel.DecodeString(417366430, '@', 3));
            resources.ApplyResources(futureItem, ProgressForm.DecodeString(3L, 7, 1883872898));
            resources.ApplyResources(forexItem, ItemGridControl.ReadResourceName(6, '`', 2125342330, 10L));
            resources.ApplyResources(indexItem, IB.SerializationSupport.DecodeText(0, null, 1076821415));
            //
            // rightComboBox
            //
            layoutPanel.SetColumnSpan(rightComboBox, 3);
            rightComboBox.DisplayMember = ProgressForm.DecodeString(11L, 4, 1883872952);
            resources.ApplyResources(rightComboBox, IB.SerializationSupport.DecodeText(7, null, 1076821437));
            rightComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            rightComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            rightComboBox.FormattingEnabled = true;
            rightComboBox.Items.AddRange(new object[]
            {
                callItem,
                putItem,
                americanItem
            });
            rightComboBox.Name = IB.SerializationSupport.DecodeText(6, null, 1076821436);
            rightComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // right items
            //
            resources.ApplyResources(callItem, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943524, 6));
            resources.ApplyResources(putItem, ItemGridControl.ReadResourceString(79191361, 10, 0));
            resources.ApplyResources(americanItem, IBAccountParametersPanel.DecodeString(417366414, 'j', 2));
            //
            // multiplierInput
            //
            multiplierInput.AutoSetDisplayFormat = true;
            multiplierInput.AutoSetIncrement = false;
            multiplierInput.BackgroundStyle.Class = ChartOrderForm.DecodeResourceString(null, 32552726, 7, 3L);
            multiplierInput.BackgroundStyle.CornerType = eCornerType.Square;
            multiplierInput.ButtonFreeText.Shortcut = eShortcut.F2;
            layoutPanel.SetColumnSpan(multiplierInput, 3);
            multiplierInput.DisplayFormat = ItemGridControl.ReadResourceString(79191372, 23, 0);
            resources.ApplyResources(multiplierInput, IBAccountParametersPanel.DecodeString(417366401, '\u00E7', 0));
            multiplierInput.Increment = 1d;
            multiplierInput.Name = IBAccountParametersPanel.DecodeString(417366401, '\u00CA', 0);
            multiplierInput.ShowUpDown = true;
            multiplierInput.Value = 1d;
            multiplierInput.ValueChangedTrigger = eTriggerType.Update;
            //
            // pointValueInput
            //
            pointValueInput.AutoSetDisplayFormat = true;
            pointValueInput.AutoSetIncrement = false;
            pointValueInput.BackgroundStyle.Class = ChartOrderForm.DecodeResourceString(null, 32552724, 5, 6L);
            pointValueInput.BackgroundStyle.CornerType = eCornerType.Square;
            pointValueInput.ButtonFreeText.Shortcut = eShortcut.F2;
            layoutPanel.SetColumnSpan(pointValueInput, 3);
            pointValueInput.DisplayFormat = ItemGridControl.ReadResourceString(79191368, 16, 4);
            resources.ApplyResources(pointValueInput, IB.SerializationSupport.DecodeText(2, null, 1076821404));
            pointValueInput.Increment = 1d;
            pointValueInput.Name = IB.SerializationSupport.DecodeText(8, null, 1076821398);
            pointValueInput.ShowUpDown = true;
            pointValueInput.Value = 1d;
            pointValueInput.ValueChangedTrigger = eTriggerType.Update;
            //
            // ValueInput
            //
            controls.AmountInput.AutoSetDisplayFormat = true;
            controls.AmountInput.AutoSetIncrement = false;
            controls.AmountInput.BackgroundStyle.Class = ChartOrderForm.DecodeResourceString(null, 32552729, 8, 8L);
            controls.AmountInput.BackgroundStyle.CornerType = eCornerType.Square;
            controls.AmountInput.ButtonFreeText.Shortcut = eShortcut.F2;
            layoutPanel.SetColumnSpan(controls.AmountInput, 3);
            controls.AmountInput.DisplayFormat = ItemGridControl.ReadResourceString(79191369, 11, 5);
            resources.ApplyResources(controls.AmountInput, IB.SerializationSupport.DecodeText(1, null, 1076821396));
            controls.AmountInput.Increment = 1d;
            controls.AmountInput.Name = IB.SerializationSupport.DecodeText(2, null, 1076821399);
            controls.AmountInput.ShowUpDown = true;
            controls.AmountInput.Value = 1d;
            controls.AmountInput.ValueChangedTrigger = eTriggerType.Update;
            //
            // MultiplierTextBox
            //
            controls.PriceTextBox.Border.Class = OptionChainSelectionSnapshot.DecodeTypeString(typeof(RequestDispatcher.MarketDataRequest), 838805420, '\u00DE', 2);
            controls.PriceTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(controls.PriceTextBox, 3);
            resources.ApplyResources(controls.PriceTextBox, ContractQuote.DecodeCachedString(869979345, 6, 29));
            controls.PriceTextBox.Name = ContractQuote.DecodeCachedString(869979344, 7, 15);
            controls.PriceTextBox.PreventEnterBeep = true;
            //
            // ExchangeTextBox
            //
            controls.QuantityTextBox.Border.Class = OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.TextKeyTable), 838805423, '\u0092', 1);
            controls.QuantityTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(controls.QuantityTextBox, 3);
            resources.ApplyResources(controls.QuantityTextBox, OptionChainSelectionSnapshot.DecodeTypeString(typeof(CellFormatter.CellFormatterItem), 838805406, 'C', 7));
            controls.QuantityTextBox.Name = OptionChainSelectionSnapshot.DecodeTypeString(typeof(RequestDispatcher.MarketDepthRequest), 838805401, '\u00E0', 0);
            controls.QuantityTextBox.PreventEnterBeep = true;
            //
            // LotSizeTextBox
            //
            controls.StopTextBox.Border.Class = OptionChainSelectionSnapshot.DecodeTypeString(typeof(ExpirySelectionForm.DelegateCache), 838805414, 'U', 8);
            controls.StopTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(controls.StopTextBox, 3);
            resources.ApplyResources(controls.StopTextBox, ItemGridControl.ReadResourceName(3, '\u00C4', 2125342297, 6L));
            controls.StopTextBox.Name = ItemGridControl.ReadResourceName(1, '\u00F4', 2125342299, 2L);
            controls.StopTextBox.PreventEnterBeep = true;
            //
            // localSymbolTextBox
            //
            localSymbolTextBox.Border.Class = OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.TicksCacheStorage.TickCacheEntry), 838805418, '\u00CC', 4);
            localSymbolTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(localSymbolTextBox, 3);
            resources.ApplyResources(localSymbolTextBox, ItemGridControl.ReadResourceName(8, '/', 2125342295, 0L));
            localSymbolTextBox.Name = ItemGridControl.ReadResourceName(6, '/', 2125342297, 14L);
            localSymbolTextBox.PreventEnterBeep = true;
            //
            // OptionsComboBox
            //
            layoutPanel.SetColumnSpan(controls.SideComboBox, 3);
            controls.SideComboBox.DisplayMember = ProgressForm.DecodeString(2L, 1, 1883872957);
            resources.ApplyResources(controls.SideComboBox, IBAccountParametersPanel.DecodeString(417366408, 'Z', 3));
            controls.SideComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            controls.SideComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            controls.SideComboBox.FormattingEnabled = true;
            controls.SideComboBox.Name = IBAccountParametersPanel.DecodeString(417366412, ' ', 7);
            controls.SideComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // brokerCostsComboBox
            //
            layoutPanel.SetColumnSpan(brokerCostsComboBox, 3);
            brokerCostsComboBox.DisplayMember = ProgressForm.DecodeString(14L, 3, 1883872959);
            resources.ApplyResources(brokerCostsComboBox, ContractQuote.DecodeCachedString(869979359, 3, 0));
            brokerCostsComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            brokerCostsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            brokerCostsComboBox.FormattingEnabled = true;
            brokerCostsComboBox.Name = ContractQuote.DecodeCachedString(869979352, 4, 9);
            brokerCostsComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            //
            // InfoCaption
            //
            resources.ApplyResources(controls.ValueLabel, IBAccountParametersPanel.DecodeString(417366426, '<', 2));
            controls.ValueLabel.Name = IBAccountParametersPanel.DecodeString(417366426, '\u0005', 2);
            //
            // InfoTextBox
            //
            controls.NotesTextBox.Border.Class = OptionChainSelectionSnapshot.DecodeTypeString(typeof(IB.IBDataFeed.ChainRequest), 838805419, '\u0002', 5);
            controls.NotesTextBox.Border.CornerType = eCornerType.Square;
            layoutPanel.SetColumnSpan(controls.NotesTextBox, 3);
            resources.ApplyResources(controls.NotesTextBox, IB.ctlBookSettings.DecodeText(7, 1650086523, null));
            controls.NotesTextBox.Name = IB.ctlBookSettings.DecodeText(4, 1650086520, null);
            controls.NotesTextBox.PreventEnterBeep = true;
            controls.NotesTextBox.ReadOnly = true;
            //
            // SymbolSelectionPanel
            //
            resources.ApplyResources(this, OptionChainSelectionSnapshot.DecodeAssemblyString(null, 1589943447, 7));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(controls.MainPanel);
            Name = IB.ctlBookSettings.DecodeText(4, 1650086527, null);
            controls.MainPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((ISupportInitialize)multiplierInput).EndInit();
            ((ISupportInitialize)pointValueInput).EndInit();
            ((ISupportInitialize)controls.AmountInput).EndInit();
            ResumeLayout(false);
        }
    }
}
