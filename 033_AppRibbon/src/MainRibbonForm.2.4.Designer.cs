using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

using beeUI;

namespace App.Ribbon
{
    #region MainRibbonForm
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void BuildRibbonLayout()
        {
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            StrategyPanel.Form = this;

            #region tab

            RibbonTabItem rtiStrategy = new RibbonTabItem() { Text = "Tools", Style = eDotNetBarStyle.StyleManagerControlled };
            StrategyPanel.PrimaryTab = rtiStrategy;
            rtiStrategy.Panel = new RibbonPanel() { Dock = DockStyle.Fill };

            #endregion

            #region Layout

            RibbonBar ribbonBarLayout = new RibbonBar() { LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY", Text = "Globale Layout", ItemSpacing = 4 };

            ItemContainer layoutContainer = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem btnItemGlobalLayout = new ButtonItem() { Text = "Globale Layout", ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };

            ButtonItem btnItemRefreshPortfolio = new ButtonItem() { Text = "Layout speichern" };
            ButtonItem btnItemOpenWatchlist = new ButtonItem() { Text = "Layout laden" };
            ButtonItem btnItemOpenPortfolioView = new ButtonItem() { Text = "Einstellungen reinigen" };

            btnItemRefreshPortfolio.Click += new EventHandler(this.RefreshPortfolioData);
            btnItemOpenWatchlist.Click += new EventHandler(this.OpenWatchlist);
            btnItemOpenPortfolioView.Click += new EventHandler(this.OpenPortfolioView);

            btnItemGlobalLayout.SubItems.Add(btnItemRefreshPortfolio);
            btnItemGlobalLayout.SubItems.Add(btnItemOpenWatchlist);
            btnItemGlobalLayout.SubItems.Add(btnItemOpenPortfolioView);

            layoutContainer.SubItems.Add(btnItemGlobalLayout);
            ribbonBarLayout.Items.Add(layoutContainer);

            btnItemGlobalLayout.Image = Image.FromFile(Path.Combine(basePath, "Images", "open_strategy_settings.png"), true);
            btnItemGlobalLayout.HoverImage = Image.FromFile(Path.Combine(basePath, "Images", "open_hover.png"), true);

            rtiStrategy.Panel.Controls.Add(ribbonBarLayout);

            #endregion

            #region Settings

            RibbonBar ribbonBarSettings = new RibbonBar() { LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY", Text = "Settings", ItemSpacing = 4 };

            ItemContainer itemStategySettingsContainer = new ItemContainer() { ItemSpacing = 4 };

            ComboBoxHandlers comboHandlers = new ComboBoxHandlers();
            comboHandlers.Form = this;

            #region Selection

            ItemContainer itemSelectionContainer = new ItemContainer() { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer itemSelectionContainerParent = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer itemSelectionContainerChild = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer itemSelectionContainerEmpty = new ItemContainer() { ItemSpacing = 4 };

            LabelItem itemSelectionFirstTitle = new LabelItem() { Text = "Quelle", Width = 80, Height = 28, TextAlignment = StringAlignment.Far, TextLineAlignment = StringAlignment.Center };
            LabelItem itemSelectionSecondTitle = new LabelItem() { Text = "Sprache", Width = 80, Height = 28, TextAlignment = StringAlignment.Far, TextLineAlignment = StringAlignment.Center };

            comboHandlers.FirstItem = new ComboBoxItem() { ComboWidth = 150, DropDownWidth = 150, DropDownStyle = ComboBoxStyle.DropDownList };
            comboHandlers.SecondItem = new ComboBoxItem() { ComboWidth = 150, DropDownWidth = 150, DropDownStyle = ComboBoxStyle.DropDownList };

            itemSelectionContainerParent.SubItems.Add(itemSelectionFirstTitle);
            itemSelectionContainerChild.SubItems.Add(itemSelectionSecondTitle);
            itemSelectionContainerParent.SubItems.Add(comboHandlers.FirstItem);
            itemSelectionContainerChild.SubItems.Add(comboHandlers.SecondItem);

            itemSelectionContainer.SubItems.Add(itemSelectionContainerParent);
            itemSelectionContainer.SubItems.Add(itemSelectionContainerChild);
            itemSelectionContainer.SubItems.Add(itemSelectionContainerEmpty);

            itemStategySettingsContainer.SubItems.Add(itemSelectionContainer);

            StrategyPanel.DateCombo = comboHandlers.FirstItem;
            StrategyPanel.PrimaryModeCombo = comboHandlers.SecondItem;

            comboHandlers.FirstItem.Items.Clear();
            comboHandlers.SecondItem.Items.Clear();

            comboHandlers.FirstItem.Items.Add("Preis Von");
            comboHandlers.FirstItem.Items.Add("Preis Bis");
            comboHandlers.FirstItem.Items.Add("Volatilität Von");
            comboHandlers.FirstItem.Items.Add("Volatilität Bis");
            comboHandlers.FirstItem.SelectedIndex = 1;

            comboHandlers.SecondItem.Items.Add("Datum Von");
            comboHandlers.SecondItem.Items.Add("Datum Bis");
            comboHandlers.SecondItem.Items.Add("Bestand");
            comboHandlers.SecondItem.Items.Add("Absicherung");
            comboHandlers.SecondItem.SelectedIndex = 0;

            comboHandlers.FirstItem.SelectedIndexChanged += new EventHandler(comboHandlers.UpdateFirstCombo);
            comboHandlers.SecondItem.SelectedIndexChanged += new EventHandler(comboHandlers.UpdateSecondCombo);

            #endregion

            #region Price

            ItemContainer itemStrategySearchPriceContainer = new ItemContainer() { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer itemStrategySearchPriceContainerParent = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer itemStrategySearchPriceContainerChild = new ItemContainer() { ItemSpacing = 4 };

            LabelItem itemStategySettingsPriceFrom = new LabelItem() { Text = "Preis", Width = 80, Height = 28, TextAlignment = StringAlignment.Far, TextLineAlignment = StringAlignment.Center };
            LabelItem itemStategySettingsPriceTo = new LabelItem() { Text = "Preis", Width = 80, Height = 28, TextAlignment = StringAlignment.Far, TextLineAlignment = StringAlignment.Center };

            ControlContainerItem itemStategySettingsPriceFromEdit = new ControlContainerItem();
            ControlContainerItem itemStategySettingsPriceToEdit = new ControlContainerItem();
            ControlContainerItem itemStategySettingsDateFromEdit = new ControlContainerItem() { Visible = false };
            ControlContainerItem itemStategySettingsDateToEdit = new ControlContainerItem() { Visible = false };

            beeDoubleInput itemStategySettingsPriceFromInput = new beeDoubleInput() { Width = 120 };
            itemStategySettingsPriceFromInput.ValueChangedTrigger = eTriggerType.Delayed;

            beeDoubleInput itemStategySettingsPriceToInput = new beeDoubleInput() { Width = 120 };
            itemStategySettingsPriceToInput.ValueChangedTrigger = eTriggerType.Delayed;

            DateTimeInput itemStategySettingsDateFromInput = new DateTimeInput() { Width = 120, Format = eDateTimePickerFormat.Short, CustomFormat = "dd.MM.yyyy" };
            itemStategySettingsDateFromInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            itemStategySettingsDateFromInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Visible;

            DateTimeInput itemStategySettingsDateToInput = new DateTimeInput() { Width = 120, Format = eDateTimePickerFormat.Short, CustomFormat = "dd.MM.yyyy" };
            itemStategySettingsDateToInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            itemStategySettingsDateToInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Visible;

            itemStategySettingsPriceFromEdit.Control = itemStategySettingsPriceFromInput;
            itemStategySettingsPriceToEdit.Control = itemStategySettingsPriceToInput;
            itemStategySettingsDateFromEdit.Control = itemStategySettingsDateFromInput;
            itemStategySettingsDateToEdit.Control = itemStategySettingsDateToInput;

            itemStrategySearchPriceContainerParent.SubItems.Add(itemStategySettingsPriceFrom);
            itemStrategySearchPriceContainerChild.SubItems.Add(itemStategySettingsPriceTo);
            itemStrategySearchPriceContainerParent.SubItems.Add(itemStategySettingsPriceFromEdit);
            itemStrategySearchPriceContainerChild.SubItems.Add(itemStategySettingsPriceToEdit);
            itemStrategySearchPriceContainerParent.SubItems.Add(itemStategySettingsDateFromEdit);
            itemStrategySearchPriceContainerChild.SubItems.Add(itemStategySettingsDateToEdit);

            itemStrategySearchPriceContainer.SubItems.Add(itemStrategySearchPriceContainerParent);
            itemStrategySearchPriceContainer.SubItems.Add(itemStrategySearchPriceContainerChild);

            itemStategySettingsContainer.SubItems.Add(itemStrategySearchPriceContainer);

            StrategyPanel.PrimaryStartInput = itemStategySettingsPriceFromInput;
            StrategyPanel.PrimaryMinimumInput = itemStategySettingsPriceToInput;
            StrategyPanel.ExpiryInput = itemStategySettingsDateFromInput;
            StrategyPanel.PrimaryMinimumDateInput = itemStategySettingsDateToInput;
            StrategyPanel.ExpiryPanel = itemStategySettingsPriceFromEdit;
            StrategyPanel.PrimaryPanelThree = itemStategySettingsPriceToEdit;
            StrategyPanel.PricePanel = itemStategySettingsDateFromEdit;
            StrategyPanel.PrimaryPanelSeven = itemStategySettingsDateToEdit;

            itemStategySettingsPriceFromInput.Value = 0;
            itemStategySettingsPriceToInput.Value = 0;

            itemStategySettingsDateFromInput.Value = DateTime.Now;
            itemStategySettingsDateToInput.Value = itemStategySettingsDateFromInput.Value;

            #endregion

            #region Volatility

            ItemContainer itemStrategySearchVolatilityContainer = new ItemContainer() { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer itemStrategySearchVolatilityContainerParent = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer itemStrategySearchVolatilityContainerChild = new ItemContainer() { ItemSpacing = 4 };

            LabelItem itemStategySettingsVolatilityFrom = new LabelItem() { Text = "Volatilität", Width = 80, Height = 28, TextAlignment = StringAlignment.Far, TextLineAlignment = StringAlignment.Center };
            LabelItem itemStategySettingsVolatilityTo = new LabelItem() { Text = "Volatilität", Width = 80, Height = 28, TextAlignment = StringAlignment.Far, TextLineAlignment = StringAlignment.Center };

            ControlContainerItem itemStategySettingsVolatilityFromEdit = new ControlContainerItem();
            ControlContainerItem itemStategySettingsVolatilityToEdit = new ControlContainerItem();
            ControlContainerItem itemStategySettingsEndDateFromEdit = new ControlContainerItem() { Visible = false };
            ControlContainerItem itemStategySettingsEndDateToEdit = new ControlContainerItem() { Visible = false };

            beeDoubleInput itemStategySettingsVolatilityFromInput = new beeDoubleInput() { Width = 120 };
            itemStategySettingsVolatilityFromInput.ValueChangedTrigger = eTriggerType.Delayed;

            beeDoubleInput itemStategySettingsVolatilityToInput = new beeDoubleInput() { Width = 120 };
            itemStategySettingsVolatilityToInput.ValueChangedTrigger = eTriggerType.Delayed;

            DateTimeInput itemStategySettingsEndDateFromInput = new DateTimeInput() { Width = 120, Format = eDateTimePickerFormat.Short, CustomFormat = "dd.MM.yyyy" };
            itemStategySettingsEndDateFromInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            itemStategySettingsEndDateFromInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Visible;

            DateTimeInput itemStategySettingsEndDateToInput = new DateTimeInput() { Width = 120, Format = eDateTimePickerFormat.Short, CustomFormat = "dd.MM.yyyy" };
            itemStategySettingsEndDateToInput.InputHorizontalAlignment = eHorizontalAlignment.Right;
            itemStategySettingsEndDateToInput.DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Visible;

            itemStategySettingsVolatilityFromEdit.Control = itemStategySettingsVolatilityFromInput;
            itemStategySettingsVolatilityToEdit.Control = itemStategySettingsVolatilityToInput;
            itemStategySettingsEndDateFromEdit.Control = itemStategySettingsEndDateFromInput;
            itemStategySettingsEndDateToEdit.Control = itemStategySettingsEndDateToInput;

            itemStrategySearchVolatilityContainerParent.SubItems.Add(itemStategySettingsVolatilityFrom);
            itemStrategySearchVolatilityContainerChild.SubItems.Add(itemStategySettingsVolatilityTo);
            itemStrategySearchVolatilityContainerParent.SubItems.Add(itemStategySettingsVolatilityFromEdit);
            itemStrategySearchVolatilityContainerChild.SubItems.Add(itemStategySettingsVolatilityToEdit);
            itemStrategySearchVolatilityContainerParent.SubItems.Add(itemStategySettingsEndDateFromEdit);
            itemStrategySearchVolatilityContainerChild.SubItems.Add(itemStategySettingsEndDateToEdit);

            itemStrategySearchVolatilityContainer.SubItems.Add(itemStrategySearchVolatilityContainerParent);
            itemStrategySearchVolatilityContainer.SubItems.Add(itemStrategySearchVolatilityContainerChild);

            itemStategySettingsContainer.SubItems.Add(itemStrategySearchVolatilityContainer);

            StrategyPanel.MinStrikeInput = itemStategySettingsVolatilityFromInput;
            StrategyPanel.PriceInput = itemStategySettingsVolatilityToInput;
            StrategyPanel.EndDateInput = itemStategySettingsEndDateFromInput;
            StrategyPanel.PrimaryMaximumDateInput = itemStategySettingsEndDateToInput;
            StrategyPanel.PrimaryPanelTwo = itemStategySettingsVolatilityFromEdit;
            StrategyPanel.PrimaryPanelFour = itemStategySettingsVolatilityToEdit;
            StrategyPanel.PrimaryPanelSix = itemStategySettingsEndDateFromEdit;
            StrategyPanel.PrimaryPanelEight = itemStategySettingsEndDateToEdit;

            itemStategySettingsVolatilityFromInput.Value = 0;
            itemStategySettingsVolatilityToInput.Value = 0;

            itemStategySettingsEndDateFromInput.Value = DateTime.Now.AddDays(14d);
            itemStategySettingsEndDateToInput.Value = itemStategySettingsEndDateFromInput.Value;

            #endregion

            #region Strike

            ItemContainer itemStrategySearchStrikeContainer = new ItemContainer() { ItemSpacing = 4, LayoutOrientation = eOrientation.Vertical };
            ItemContainer itemStrategySearchStrikeContainerParent = new ItemContainer() { ItemSpacing = 4 };
            ItemContainer itemStrategySearchStrikeContainerChild = new ItemContainer() { ItemSpacing = 4 };

            LabelItem itemLabelStrikeFrom = new LabelItem() { Text = "Ausübungspreis", Width = 60, Height = 28, TextAlignment = StringAlignment.Far, TextLineAlignment = StringAlignment.Center };
            LabelItem itemLabelStrikeTo = new LabelItem() { Text = "Ausübungspreis", Width = 60, Height = 28, TextAlignment = StringAlignment.Far, TextLineAlignment = StringAlignment.Center };

            ControlContainerItem itemStrikeFromEdit = new ControlContainerItem();
            ControlContainerItem itemStrikeToEdit = new ControlContainerItem();

            beeDoubleInput itemStrikeFromInput = new beeDoubleInput() { Width = 80 };
            itemStrikeFromInput.ValueChangedTrigger = eTriggerType.Delayed;

            beeDoubleInput itemStrikeToInput = new beeDoubleInput() { Width = 80 };
            itemStrikeToInput.ValueChangedTrigger = eTriggerType.Delayed;

            itemStrikeFromEdit.Control = itemStrikeFromInput;
            itemStrikeToEdit.Control = itemStrikeToInput;

            itemStrategySearchStrikeContainerParent.SubItems.Add(itemLabelStrikeFrom);
            itemStrategySearchStrikeContainerChild.SubItems.Add(itemLabelStrikeTo);
            itemStrategySearchStrikeContainerParent.SubItems.Add(itemStrikeFromEdit);
            itemStrategySearchStrikeContainerChild.SubItems.Add(itemStrikeToEdit);

            itemStrategySearchStrikeContainer.SubItems.Add(itemStrategySearchStrikeContainerParent);
            itemStrategySearchStrikeContainer.SubItems.Add(itemStrategySearchStrikeContainerChild);

            itemStategySettingsContainer.SubItems.Add(itemStrategySearchStrikeContainer);

            StrategyPanel.MaxStrikeInput = itemStrikeFromInput;
            StrategyPanel.PrimaryIncrementInput = itemStrikeToInput;

            itemStrikeFromInput.Value = 0;
            itemStrikeToInput.Value = 0;

            #endregion

            ribbonBarSettings.Items.Add(itemStategySettingsContainer);
            rtiStrategy.Panel.Controls.Add(ribbonBarSettings);

            #endregion

            #region Strategy

            RibbonBar ribbonBarStrategy = new RibbonBar() { LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY", Text = "Strategie Einstellungen", ItemSpacing = 4 };

            ItemContainer itemStrategyContainerA = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem btnItemEditAnalysisOutputs = new ButtonItem() { Text = "Suche", ImagePosition = eImagePosition.Top, AutoExpandOnClick = true };
            ButtonItem btnItemToggleStrategyPanel = new ButtonItem() { Text = "Strategie Einstellungen", ImagePosition = eImagePosition.Top };

            itemStrategyContainerA.SubItems.Add(btnItemEditAnalysisOutputs);
            itemStrategyContainerA.SubItems.Add(btnItemToggleStrategyPanel);
            ribbonBarStrategy.Items.Add(itemStrategyContainerA);

            btnItemEditAnalysisOutputs.Image = Image.FromFile(Path.Combine(basePath, "Images", "save_strategy_settings.png"), true);
            btnItemEditAnalysisOutputs.HoverImage = Image.FromFile(Path.Combine(basePath, "Images", "save_hover.png"), true);
            btnItemToggleStrategyPanel.Image = Image.FromFile(Path.Combine(basePath, "Images", "clear_strategy_settings.png"), true);
            btnItemToggleStrategyPanel.HoverImage = Image.FromFile(Path.Combine(basePath, "Images", "clear_hover.png"), true);

            btnItemToggleStrategyPanel.Click += new EventHandler(this.ToggleStrategyPanel);
            btnItemEditAnalysisOutputs.Click += new EventHandler(this.EditAnalysisOutputs);

            ItemContainer itemStrategyContainerB = new ItemContainer() { ItemSpacing = 4 };
            ButtonItem btnItemShowAccountDetails = new ButtonItem() { Text = "Sichern", ImagePosition = eImagePosition.Top };
            ButtonItem btnItemCompareSelectedPortfolios = new ButtonItem() { Text = "Wiederherstellen", ImagePosition = eImagePosition.Top };

            itemStrategyContainerB.SubItems.Add(btnItemCompareSelectedPortfolios);
            itemStrategyContainerB.SubItems.Add(btnItemShowAccountDetails);
            ribbonBarStrategy.Items.Add(itemStrategyContainerB);

            btnItemShowAccountDetails.Image = Image.FromFile(Path.Combine(basePath, "Images", "add_backtest.png"), true);
            btnItemShowAccountDetails.HoverImage = Image.FromFile(Path.Combine(basePath, "Images", "add_backtest_hover.png"), true);
            btnItemCompareSelectedPortfolios.Image = Image.FromFile(Path.Combine(basePath, "Images", "remove_backtest.png"), true);
            btnItemCompareSelectedPortfolios.HoverImage = Image.FromFile(Path.Combine(basePath, "Images", "remove_backtest_hover.png"), true);

            btnItemShowAccountDetails.Click += new EventHandler(this.ShowAccountDetails);
            btnItemCompareSelectedPortfolios.Click += new EventHandler(this.CompareSelectedPortfolios);

            rtiStrategy.Panel.Controls.Add(ribbonBarStrategy);

            #endregion

            StrategyPanel.UpdateAlternatePanels();
            StrategyPanel.UpdateSecondaryPanels();

            ribbonControl.Controls.Add(rtiStrategy.Panel);
            ribbonControl.Items.Add(rtiStrategy);
        }
    }
    #endregion
}
