/*
 * Builds a four-page wizard with radio-style choices and three amount inputs, wiring its cancel,
 * next-page and shown events to handlers on this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using SymbolManager2;
using SymbolManager2.Resources.Forms;
using beeUI;

namespace App.GridEditing
{
    internal sealed partial class BrokerCostsWizardForm : MetroForm
    {
        /// <summary>
        /// Containers resume layout only after all their children are added and styled, and the
        /// amount inputs (minimum 0, step 0.01) end initialization before the form resumes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager m = new ComponentResourceManager(typeof(BrokerCostsWizardForm));
            wizard = new Wizard();
            controls.actionButton = new WizardPage();
            controls.welcomePanel = new PanelEx();
            controls.welcomeLayout = new beeTableLayoutPanel();
            controls.keyColumn = new Label();
            controls.typeGroupPanel = new GroupPanel();
            DetailsLayout = new beeTableLayoutPanel();
            controls.splitter = new Label();
            controls.firstTypeCheckBox = new CheckBoxX();
            maxLabel = new Label();
            controls.secondTypeCheckBox = new CheckBoxX();
            optionsGroupPanel = new GroupPanel();
            optionsLayoutPanel = new beeTableLayoutPanel();
            noteLabel = new Label();
            minLabel = new Label();
            controls.firstOptionCheckBox = new CheckBoxX();
            controls.secondOptionCheckBox = new CheckBoxX();
            wizardPage = new WizardPage();
            controls.currencyPanel = new PanelEx();
            buttonsLayoutPanel = new beeTableLayoutPanel();
            controls.dataGrid = new Label();
            controls.index = new Label();
            hintLabel = new Label();
            AmountInput = new DoubleInput();
            titleLabel = new Label();
            amountLabel = new Label();
            controls.backButton = new Label();
            controls.secondAmountInput = new DoubleInput();
            statusLabel = new Label();
            controls.thirdAmountInput = new DoubleInput();
            ConfirmationPage = new WizardPage();
            contentPanel = new PanelEx();
            controls.nameLayout = new beeTableLayoutPanel();
            descriptionLabel = new Label();
            controls.nextButton = new TextBoxX();
            controls.nameLabel = new Label();
            thirdPage = new WizardPage();
            ButtonPanel = new PanelEx();
            instructionLabel = new Label();
            DataManagerExt.BeginControlUpdate<Control>(wizard, 691, 'ʝ');
            DataManagerExt.BeginControlUpdate<Control>(controls.actionButton, 514, 'Ȭ');
            DataManagerExt.BeginControlUpdate<Control>(controls.welcomePanel, 641, 'ʯ');
            DataManagerExt.BeginControlUpdate<Control>(controls.welcomeLayout, 2, ',');
            DataManagerExt.BeginControlUpdate<Control>(controls.typeGroupPanel, 701, 'ʓ');
            DataManagerExt.BeginControlUpdate<Control>(DetailsLayout, 174, '\u0080');
            DataManagerExt.BeginControlUpdate<Control>(optionsGroupPanel, 95, 'q');
            DataManagerExt.BeginControlUpdate<Control>(optionsLayoutPanel, 535, 'ȹ');
            DataManagerExt.BeginControlUpdate<Control>(wizardPage, 895, '͑');
            DataManagerExt.BeginControlUpdate<Control>(controls.currencyPanel, 192, 'î');
            DataManagerExt.BeginControlUpdate<Control>(buttonsLayoutPanel, 792, '̶');
            ((ISupportInitialize)AmountInput).BeginInit();
            ((ISupportInitialize)controls.secondAmountInput).BeginInit();
            ((ISupportInitialize)controls.thirdAmountInput).BeginInit();
            DataManagerExt.BeginControlUpdate<Control>(ConfirmationPage, 351, 'ű');
            DataManagerExt.BeginControlUpdate<Control>(contentPanel, 560, 'Ȟ');
            DataManagerExt.BeginControlUpdate<Control>(controls.nameLayout, 934, 'Έ');
            DataManagerExt.BeginControlUpdate<Control>(thirdPage, 580, 'ɪ');
            DataManagerExt.BeginControlUpdate<Control>(ButtonPanel, 276, 'ĺ');
            ControlStateHelper.SuspendAndHide<Control>(this, '\u00A0', 190);
            // 
            // wizard
            // 
            ProgressDialog.SetBackColor<Control>(wizard, FrmDataLogin.GetStateColor('Þ', 247), 797, 849);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, wizard, MainForm2.DecodeString(null, 13, 1025423866, 4), 'Ħ', 289);
            SecurityDetailsPanel.SetControlCursor<Cursor, Control>(wizard, ProgressDialog.ResolveCursor(379, 'ĩ'), 624, 'Ⱥ');
            DataManagerExt.ConfigureWizardLayout<Wizard>(wizard, 3, 608, 532);
            FormCategories.SetBackColor<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 352, 'Ā'), FrmDataLogin.GetStateColor('̑', 824), 503, 443);
            DataManagerExt.ApplyElementStyle<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 620, 'Ȍ'), 90, 406, 402);
            DataManagerExt.ApplyElementStyle<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 654, 'ˮ'), 1, 481, 484);
            RecordEditDialog.SetBorderColor<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 368, 'Đ'), FrmDataLogin.GetStateColor('ƣ', 394), 618, 611);
            PurchaseOrderForm.SetBorderLeftWidth<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 106, '\n'), 1, 247, 198);
            BrokerAssignmentForm.SetElementBorderWidths<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 743, 'ʇ'), 1, 371, 348);
            FrmDataLogin.SetElementBorders<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 979, 'γ'), eStyleBorderType.Etched, 'ƍ', 430);
            FuturesSymbolEditForm.SetBorderTopColor<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 105, '\t'), FrmDataLogin.GetStateColor('ő', 376), 680, 'ʻ');
            BrokerAssignmentForm.SetElementBorderWidths<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 591, 'ȯ'), 1, 292, 276);
            ItemGridForm.SetCornerType<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 1014, 'Ζ'), eCornerType.Square, 544, 593);
            SymbolManager2.Properties.Resources.SetElementTextAlignment<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 786, 'Ͳ'), eStyleTextAlignment.Center, 'ç', 'Ä');
            FuturesSymbolEditForm.SetTextColorSchemePart<ElementStyle>(FileBrowserForm.GetFooterStyle<Wizard>(wizard, 97, '\u0001'), eColorSchemePart.PanelText, 144, 189);
            SecurityGridPanel.SetForeColor<Control>(wizard, SecurityGridPanel.GetStatusColor('˽', 759), 697, 'ʮ');
            FileBrowserForm.SetHeaderCaptionFont<Font, Wizard>(wizard, new Font(ComboBoxHelpers.GetCachedString('\u0082', 5, 1185774676, null), 9f, FontStyle.Bold), 'e', 'd');
            BrokerAssignmentForm.SetControlFont<Font, Wizard>(wizard, new Font(ComboBoxHelpers.GetCachedString('7', 5, 1185774676, null), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0), 'Ų', 327);
            DataManagerExt.ConfigureWizardLayout<Wizard>(wizard, 16, 121, 12);
            FormMarkets.SetHeaderImage<Image, Wizard>(wizard, (Image)SymbolManager2.Resources.NewSecurities.Common.GetResourceObject<ResourceManager, string>(m, ComboBoxHelpers.GetCachedString('é', 1, 1185771033, null), 943, '\u03A2'), 308, 'Ġ');
            DataManagerExt.ApplyElementStyle<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, 'ð', '\u0092'), 90, 261, 257);
            FrmDataLogin.SetElementBorders<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, 'Ɂ', 'ȣ'), eStyleBorderType.Etched, 'ˌ', 750);
            DataManagerExt.ApplyElementStyle<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, 'Ή', 'ϫ'), 1, 415, 410);
            RecordEditDialog.SetBorderColor<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, '͐', '̲'), FrmDataLogin.GetStateColor('ŵ', 348), 757, 764);
            PurchaseOrderForm.SetBorderLeftWidth<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, 'ǆ', 'Ƥ'), 1, 686, 671);
            BrokerAssignmentForm.SetElementBorderWidths<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, '͜', '̾'), 1, 928, 911);
            BrokerAssignmentForm.SetElementBorderWidths<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, 'Ì', '®'), 1, 849, 865);
            ItemGridForm.SetCornerType<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, '˧', 'ʅ'), eCornerType.Square, 980, 933);
            SymbolManager2.Properties.Resources.SetElementTextAlignment<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, 'ʀ', 'ˢ'), eStyleTextAlignment.Center, 'ϫ', 'ψ');
            FuturesSymbolEditForm.SetTextColorSchemePart<ElementStyle>(BrokersPanel.GetHeaderStyle<Wizard>(wizard, 'Ļ', 'ř'), eColorSchemePart.PanelText, 362, 327);
            FormCurrencies.SetHelpButtonVisible<Wizard>(wizard, false, 210, 'ñ');
            PurchaseOrderForm2.SetLicenseKey<Wizard, string>(wizard, DecodeString(1329797085, '-', 4), 680, 750);
            FormBrokerCosts.SetControlText<Control, string>(wizard, MainForm2.DecodeString(null, 26, 1025423871, 1), 'Ǳ', 389);
            ProgressDialog.AddPages<WizardPageCollection>(FormCategories.GetWizardPages<Wizard>(wizard, 270, 304), new WizardPage[] { controls.actionButton, wizardPage, ConfirmationPage, thirdPage }, 394, 509);
            OptionSettingsForm.AddCancelButtonHandler<CancelEventHandler, Wizard>(wizard, new CancelEventHandler(ValidateBeforeClose), 'Ŏ', 334);
            // 
            // controls.actionButton
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.actionButton, ComboBoxHelpers.GetCachedString('a', 5, 1185775373, null), 'ɲ', 629);
            DataFeedWizardForm2.SetAntiAlias<PanelControl>(controls.actionButton, false, '˪', 'ʞ');
            BrokersPanel.SetCanvasColor<PanelControl>(controls.actionButton, Color.Empty, 'Ȇ', 'ə');
            BrokerEditForm.SetColorScheme<PanelControl>(controls.actionButton, eDotNetBarStyle.StyleManagerControlled, 'ʻ', 759);
            MainForm2.GetControls<Control>(controls.actionButton, 45, 126).Add(controls.welcomePanel);
            FormBrokerCosts.SetControlText<Control, string>(controls.actionButton, ComboBoxHelpers.GetCachedString('â', 6, 1185775374, null), '̱', 837);
            ItemGridForm.SetCornerType<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.actionButton, 83, '/'), eCornerType.Square, 738, 659);
            ItemGridForm.SetCornerType<ElementStyle>(FormLegend.GetMouseDownStyle<PanelControl>(controls.actionButton, 139, 168), eCornerType.Square, 552, 601);
            ItemGridForm.SetCornerType<ElementStyle>(BrokerSelectionForm.GetMouseOverStyle<PanelControl>(controls.actionButton, '˅', 644), eCornerType.Square, 799, 878);
            // 
            // controls.welcomePanel
            // 
            ControlStateHelper.SetCanvasColor<PanelEx>(controls.welcomePanel, FrmDataLogin.GetStateColor('µ', 156), 411, 468);
            PurchaseOrderForm.SetPanelColorScheme<PanelEx>(controls.welcomePanel, eDotNetBarStyle.StyleManagerControlled, 'ʁ', 640);
            MainForm2.GetControls<Control>(controls.welcomePanel, 888, 811).Add(controls.welcomeLayout);
            OptionChainForm2.SetDisabledBackColor<PanelEx>(controls.welcomePanel, Color.Empty, 'ŋ', 286);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.welcomePanel, FormWizardCommissioni.DecodeString(235220391, 'F', 0), 'ȸ', 575);
            FormBrokerCosts.SetControlText<Control, string>(controls.welcomePanel, FormWizardCommissioni.DecodeString(235220391, 'û', 0), 'Ű', 260);
            ConnectDialog.SetItemAlignment<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.welcomePanel, 'ï', '\u009B'), StringAlignment.Center, 970, 936);
            FormTicks.ApplyColorSchemePart<ColorEx>(FuturesSymbolDialog.GetBackColor<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.welcomePanel, 'Ϋ', 'ϟ'), 977, 898), eColorSchemePart.PanelBackground, 143, 191);
            FormIBContractID.SetItemBorder<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.welcomePanel, '˱', 'ʅ'), eBorderType.SingleLine, '\u008D', 157);
            FormTicks.ApplyColorSchemePart<ColorEx>(BrokersPanel.GetBorderColor<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.welcomePanel, 'ɦ', 'Ȓ'), 'ζ', 943), eColorSchemePart.PanelBorder, 1023, 975);
            FormTicks.ApplyColorSchemePart<ColorEx>(OptionSettingsForm.GetForeColor<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.welcomePanel, 'ə', 'ȭ'), '»', '\u0096'), eColorSchemePart.PanelText, 411, 427);
            BrokerCostsDialog.SetGradientAngle<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.welcomePanel, 'Ƌ', 'ǿ'), 90, 39, 75);
            // 
            // controls.welcomeLayout
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.welcomeLayout, FormWizardCommissioni.DecodeString(235220405, ',', 4), 'Ý', 218);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(controls.welcomeLayout, 'ʘ', 651), controls.keyColumn, 1, 0, 238, 209);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(controls.welcomeLayout, '˜', 719), controls.typeGroupPanel, 1, 2, 560, 527);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(controls.welcomeLayout, '\u0004', 23), optionsGroupPanel, 1, 4, 845, 882);
            FormBrokerCosts.SetControlText<Control, string>(controls.welcomeLayout, FormWizardCommissioni.DecodeString(235220400, '²', 1), 'Ɲ', 489);
            // 
            // controls.keyColumn
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.keyColumn, DataManagerExt.ResolveText(2, 14, null, 62028822), '˅', 706);
            FormBrokerCosts.SetControlText<Control, string>(controls.keyColumn, DataManagerExt.ResolveText(6, 12, null, 62028818), 'Ë', 191);
            // 
            // controls.typeGroupPanel
            // 
            ProgressDialog.SetBackColor<Control>(controls.typeGroupPanel, FrmDataLogin.GetStateColor('ŏ', 359), 813, 865);
            BrokersPanel.SetCanvasColor<PanelControl>(controls.typeGroupPanel, FrmDataLogin.GetStateColor('̶', 799), 'ͧ', '̸');
            BrokerEditForm.SetColorScheme<PanelControl>(controls.typeGroupPanel, eDotNetBarStyle.StyleManagerControlled, 'ʥ', 745);
            MainForm2.GetControls<Control>(controls.typeGroupPanel, 405, 454).Add(DetailsLayout);
            Bootstrap.SetDisabledBackColor<GroupPanel>(controls.typeGroupPanel, Color.Empty, 348, 302);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.typeGroupPanel, ComboBoxHelpers.GetCachedString('ú', 0, 1185774319, null), '͍', 842);
            FormBrokerCosts.SetControlText<Control, string>(controls.typeGroupPanel, ComboBoxHelpers.GetCachedString('\u008F', 6, 1185774313, null), 'X', 44);
            SecurityDetailsPanel.SetBackColor2Part<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 269, 'ű'), eColorSchemePart.PanelBackground2, 500, 387);
            DataManagerExt.ApplyElementStyle<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 711, 'ʻ'), 90, 796, 792);
            DataGridForm.SetBackColorPart<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 375, 'ċ'), eColorSchemePart.PanelBackground, 6, '\u000B');
            FrmDataLogin.SetElementBorders<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 1008, 'Ό'), eStyleBorderType.Solid, 'ß', 253);
            DataManagerExt.ApplyElementStyle<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 156, 'à'), 1, 742, 739);
            FormTicks.ApplyBorderColorSchemePart<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 561, 'ɍ'), eColorSchemePart.PanelBorder, 'Ŭ', 370);
            FuturesForm.SetBorderLeft<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 233, '\u0095'), eStyleBorderType.Solid, 413, 403);
            PurchaseOrderForm.SetBorderLeftWidth<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 105, '\u0015'), 1, 246, 199);
            FormBrokerCosts.SetBorderRight<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 1013, 'Ή'), eStyleBorderType.Solid, 586, 572);
            BrokerAssignmentForm.SetElementBorderWidths<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 636, 'Ȁ'), 1, 7, 40);
            FrmDataLogin.SetElementBorders<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 237, '\u0091'), eStyleBorderType.Solid, 'Ƣ', 385);
            BrokerAssignmentForm.SetElementBorderWidths<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 481, 'Ɲ'), 1, 229, 213);
            Bootstrap.SetCornerDiameter<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 786, 'ͮ'), 4, 831, '̧');
            ItemGridForm.SetCornerType<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 911, 'ϳ'), eCornerType.Rounded, 343, 294);
            SymbolManager2.Properties.Resources.SetElementTextAlignment<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 766, 'ʂ'), eStyleTextAlignment.Center, 'Ì', 'ï');
            FuturesSymbolEditForm.SetTextColorSchemePart<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 568, 'Ʉ'), eColorSchemePart.PanelText, 253, 208);
            SymbolManager2.Properties.Resources.SetElementTextAlignment<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(controls.typeGroupPanel, 366, 'Ē'), eStyleTextAlignment.Near, 'ů', 'ŋ');
            ItemGridForm.SetCornerType<ElementStyle>(FormLegend.GetMouseDownStyle<PanelControl>(controls.typeGroupPanel, 125, 94), eCornerType.Square, 712, 697);
            ItemGridForm.SetCornerType<ElementStyle>(BrokerSelectionForm.GetMouseOverStyle<PanelControl>(controls.typeGroupPanel, 'ɗ', 534), eCornerType.Square, 882, 771);
            // 
            // DetailsLayout
            // 
            ProgressDialog.SetBackColor<Control>(DetailsLayout, CommissionForm.GetPanelBackColor('ͱ', 887), 644, 712);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, DetailsLayout, FormWizardCommissioni.DecodeString(235220399, 'z', 2), 'ɀ', 583);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(DetailsLayout, '̫', 824), controls.splitter, 2, 5, 688, 655);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(DetailsLayout, '̖', 773), controls.firstTypeCheckBox, 1, 1, 148, 171);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(DetailsLayout, '̀', 851), maxLabel, 2, 2, 102, 89);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(DetailsLayout, 'ǝ', 462), controls.secondTypeCheckBox, 1, 4, 716, 755);
            FormBrokerCosts.SetControlText<Control, string>(DetailsLayout, FormWizardCommissioni.DecodeString(235220394, 'S', 7), 'Ȅ', 624);
            // 
            // controls.splitter
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.splitter, DataFeedForm.DecodeString(8, 13L, 1083102084), '˳', 756);
            FormBrokerCosts.SetControlText<Control, string>(controls.splitter, DataFeedForm.DecodeString(0, 7L, 1083102092), 'Ͻ', 905);
            // 
            // controls.firstTypeCheckBox
            // 
            ItemGridForm.SetCornerType<ElementStyle>(OptionChainForm2.GetBackgroundStyle<BaseItemControl>(controls.firstTypeCheckBox, 760, '˟'), eCornerType.Square, 837, 820);
            SymbolManager2.Resources.NewSecurities.Common.SetCheckBoxStyle<CheckBoxX>(controls.firstTypeCheckBox, eCheckBoxStyle.RadioButton, 830, 883);
            BrokerAssignmentForm.SetCheckBoxChecked<CheckBoxX>(controls.firstTypeCheckBox, true, '̌', 875);
            ControlStateHelper.SetCheckState<CheckBoxX>(controls.firstTypeCheckBox, CheckState.Checked, 1012, 930);
            FrmDataLogin.SetCheckBoxValue<object, CheckBoxX>(controls.firstTypeCheckBox, ComboBoxHelpers.GetCachedString('\u0099', 1, 1185772257, null), 'ǡ', 488);
            ConvertHelpers.SetCellColumnSpan<TableLayoutPanel, Control>(DetailsLayout, controls.firstTypeCheckBox, 2, 6, 113);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.firstTypeCheckBox, MainForm2.DecodeString(null, 24, 1025424423, 2), 'ȷ', 560);
            FormBrokerCosts.SetControlText<Control, string>(controls.firstTypeCheckBox, MainForm2.DecodeString(null, 6, 1025424421, 0), '\u0002', 118);
            FormCurrencies.SetBaseItemStyle<BaseItemControl>(controls.firstTypeCheckBox, eDotNetBarStyle.StyleManagerControlled, 657, 664);
            // 
            // maxLabel
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, maxLabel, FormWizardCommissioni.DecodeString(235224491, 'w', 7), 'Ǡ', 487);
            FormBrokerCosts.SetControlText<Control, string>(maxLabel, FormWizardCommissioni.DecodeString(235224493, '{', 1), 'Τ', 976);
            // 
            // controls.secondTypeCheckBox
            // 
            ItemGridForm.SetCornerType<ElementStyle>(OptionChainForm2.GetBackgroundStyle<BaseItemControl>(controls.secondTypeCheckBox, 140, '«'), eCornerType.Square, 308, 325);
            SymbolManager2.Resources.NewSecurities.Common.SetCheckBoxStyle<CheckBoxX>(controls.secondTypeCheckBox, eCheckBoxStyle.RadioButton, 1022, 947);
            ConvertHelpers.SetCellColumnSpan<TableLayoutPanel, Control>(DetailsLayout, controls.secondTypeCheckBox, 2, 889, 782);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.secondTypeCheckBox, MainForm2.DecodeString(null, 0, 1025419829, 1), 'ĕ', 274);
            FormBrokerCosts.SetControlText<Control, string>(controls.secondTypeCheckBox, MainForm2.DecodeString(null, 14, 1025419824, 4), 'Ǖ', 417);
            FormCurrencies.SetBaseItemStyle<BaseItemControl>(controls.secondTypeCheckBox, eDotNetBarStyle.StyleManagerControlled, 745, 736);
            // 
            // optionsGroupPanel
            // 
            ProgressDialog.SetBackColor<Control>(optionsGroupPanel, FrmDataLogin.GetStateColor('\u0082', 170), 649, 709);
            BrokersPanel.SetCanvasColor<PanelControl>(optionsGroupPanel, FrmDataLogin.GetStateColor('δ', 925), 'Ǉ', 'Ƙ');
            BrokerEditForm.SetColorScheme<PanelControl>(optionsGroupPanel, eDotNetBarStyle.StyleManagerControlled, 'Ǹ', 436);
            MainForm2.GetControls<Control>(optionsGroupPanel, 673, 754).Add(optionsLayoutPanel);
            Bootstrap.SetDisabledBackColor<GroupPanel>(optionsGroupPanel, Color.Empty, 731, 681);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, optionsGroupPanel, FormWizardCommissioni.DecodeString(235219021, 'R', 0), 'Q', 86);
            FormBrokerCosts.SetControlText<Control, string>(optionsGroupPanel, FormWizardCommissioni.DecodeString(235219020, 'à', 1), 'ϊ', 958);
            SecurityDetailsPanel.SetBackColor2Part<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 728, 'ʤ'), eColorSchemePart.PanelBackground2, 438, 449);
            DataManagerExt.ApplyElementStyle<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 651, '˷'), 90, 137, 141);
            DataGridForm.SetBackColorPart<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 472, 'Ƥ'), eColorSchemePart.PanelBackground, 686, 'ʣ');
            FrmDataLogin.SetElementBorders<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 541, 'ɡ'), eStyleBorderType.Solid, 'Ȩ', 522);
            DataManagerExt.ApplyElementStyle<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 560, 'Ɍ'), 1, 279, 274);
            FormTicks.ApplyBorderColorSchemePart<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 805, '͙'), eColorSchemePart.PanelBorder, '5', 43);
            FuturesForm.SetBorderLeft<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 876, '̐'), eStyleBorderType.Solid, 305, 319);
            PurchaseOrderForm.SetBorderLeftWidth<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 593, 'ȭ'), 1, 935, 918);
            FormBrokerCosts.SetBorderRight<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 343, 'ī'), eStyleBorderType.Solid, 662, 736);
            BrokerAssignmentForm.SetElementBorderWidths<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 602, 'Ȧ'), 1, 863, 880);
            FrmDataLogin.SetElementBorders<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 852, '̨'), eStyleBorderType.Solid, 'ì', 207);
            BrokerAssignmentForm.SetElementBorderWidths<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 184, 'Ä'), 1, 299, 283);
            Bootstrap.SetCornerDiameter<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 912, 'Ϭ'), 4, 624, 'ɨ');
            ItemGridForm.SetCornerType<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 196, '¸'), eCornerType.Rounded, 811, 858);
            SymbolManager2.Properties.Resources.SetElementTextAlignment<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 381, 'ā'), eStyleTextAlignment.Center, 'Ɗ', 'Ʃ');
            FuturesSymbolEditForm.SetTextColorSchemePart<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 120, '\u0004'), eColorSchemePart.PanelText, 199, 234);
            SymbolManager2.Properties.Resources.SetElementTextAlignment<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(optionsGroupPanel, 399, 'ǳ'), eStyleTextAlignment.Near, 'G', 'c');
            ItemGridForm.SetCornerType<ElementStyle>(FormLegend.GetMouseDownStyle<PanelControl>(optionsGroupPanel, 862, 893), eCornerType.Square, 693, 708);
            ItemGridForm.SetCornerType<ElementStyle>(BrokerSelectionForm.GetMouseOverStyle<PanelControl>(optionsGroupPanel, 'L', 13), eCornerType.Square, 338, 291);
            // 
            // optionsLayoutPanel
            // 
            ProgressDialog.SetBackColor<Control>(optionsLayoutPanel, CommissionForm.GetPanelBackColor('Ǳ', 503), 432, 508);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, optionsLayoutPanel, DecodeString(1329794040, '¹', 1), '̖', 785);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(optionsLayoutPanel, 'ǆ', 469), noteLabel, 2, 5, 329, 374);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(optionsLayoutPanel, '\u0010', 3), minLabel, 2, 2, 636, 579);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(optionsLayoutPanel, 'ʸ', 683), controls.firstOptionCheckBox, 1, 1, 278, 297);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(optionsLayoutPanel, 'Ɩ', 389), controls.secondOptionCheckBox, 1, 4, 354, 349);
            FormBrokerCosts.SetControlText<Control, string>(optionsLayoutPanel, DecodeString(1329794045, 'n', 4), 'ɔ', 544);
            // 
            // noteLabel
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, noteLabel, DecodeString(1329797000, '\u0090', 8), '\\', 91);
            FormBrokerCosts.SetControlText<Control, string>(noteLabel, DecodeString(1329796996, '\u0096', 4), 'f', 18);
            // 
            // minLabel
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, minLabel, MainForm2.DecodeString(null, 3, 1025421442, 4), '\u0081', 134);
            FormBrokerCosts.SetControlText<Control, string>(minLabel, MainForm2.DecodeString(null, 12, 1025421442, 4), '\u0086', 242);
            // 
            // controls.firstOptionCheckBox
            // 
            ItemGridForm.SetCornerType<ElementStyle>(OptionChainForm2.GetBackgroundStyle<BaseItemControl>(controls.firstOptionCheckBox, 77, 'j'), eCornerType.Square, 492, 413);
            SymbolManager2.Resources.NewSecurities.Common.SetCheckBoxStyle<CheckBoxX>(controls.firstOptionCheckBox, eCheckBoxStyle.RadioButton, 264, 325);
            BrokerAssignmentForm.SetCheckBoxChecked<CheckBoxX>(controls.firstOptionCheckBox, true, 'ĸ', 351);
            ControlStateHelper.SetCheckState<CheckBoxX>(controls.firstOptionCheckBox, CheckState.Checked, 171, 253);
            FrmDataLogin.SetCheckBoxValue<object, CheckBoxX>(controls.firstOptionCheckBox, ComboBoxHelpers.GetCachedString('B', 8, 1185772264, null), 'ͨ', 865);
            ConvertHelpers.SetCellColumnSpan<TableLayoutPanel, Control>(optionsLayoutPanel, controls.firstOptionCheckBox, 2, 490, 413);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.firstOptionCheckBox, DataFeedForm.DecodeString(2, 8L, 1083101402), '˲', 757);
            FormBrokerCosts.SetControlText<Control, string>(controls.firstOptionCheckBox, DataFeedForm.DecodeString(7, 14L, 1083101407), 'ß', 171);
            FormCurrencies.SetBaseItemStyle<BaseItemControl>(controls.firstOptionCheckBox, eDotNetBarStyle.StyleManagerControlled, 175, 166);
            // 
            // controls.secondOptionCheckBox
            // 
            ItemGridForm.SetCornerType<ElementStyle>(OptionChainForm2.GetBackgroundStyle<BaseItemControl>(controls.secondOptionCheckBox, 190, '\u0099'), eCornerType.Square, 606, 559);
            SymbolManager2.Resources.NewSecurities.Common.SetCheckBoxStyle<CheckBoxX>(controls.secondOptionCheckBox, eCheckBoxStyle.RadioButton, 677, 744);
            ConvertHelpers.SetCellColumnSpan<TableLayoutPanel, Control>(optionsLayoutPanel, controls.secondOptionCheckBox, 2, 805, 850);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.secondOptionCheckBox, DataFeedForm.DecodeString(7, 7L, 1083098215), 'Ǡ', 487);
            FormBrokerCosts.SetControlText<Control, string>(controls.secondOptionCheckBox, DataFeedForm.DecodeString(5, 2L, 1083098213), 'Ϩ', 924);
            FormCurrencies.SetBaseItemStyle<BaseItemControl>(controls.secondOptionCheckBox, eDotNetBarStyle.StyleManagerControlled, 915, 922);
            // 
            // wizardPage
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, wizardPage, ComboBoxHelpers.GetCachedString('J', 0, 1185775372, null), '\u0004', 3);
            DataFeedWizardForm2.SetAntiAlias<PanelControl>(wizardPage, false, 'è', '\u009C');
            BrokersPanel.SetCanvasColor<PanelControl>(wizardPage, Color.Empty, ']', '\u0002');
            BrokerEditForm.SetColorScheme<PanelControl>(wizardPage, eDotNetBarStyle.StyleManagerControlled, '\u0004', 72);
            MainForm2.GetControls<Control>(wizardPage, 300, 383).Add(controls.currencyPanel);
            FormBrokerCosts.SetControlText<Control, string>(wizardPage, ComboBoxHelpers.GetCachedString('\u0089', 5, 1185775369, null), 'ϗ', 931);
            ItemGridForm.SetCornerType<ElementStyle>(CtlSecurityDetailsVirtual.GetElementStyle<PanelControl>(wizardPage, 181, 'É'), eCornerType.Square, 687, 734);
            ItemGridForm.SetCornerType<ElementStyle>(FormLegend.GetMouseDownStyle<PanelControl>(wizardPage, 229, 198), eCornerType.Square, 346, 299);
            ItemGridForm.SetCornerType<ElementStyle>(BrokerSelectionForm.GetMouseOverStyle<PanelControl>(wizardPage, 'Ϳ', 830), eCornerType.Square, 457, 440);
            // 
            // controls.currencyPanel
            // 
            ControlStateHelper.SetCanvasColor<PanelEx>(controls.currencyPanel, FrmDataLogin.GetStateColor('͝', 884), 354, 301);
            PurchaseOrderForm.SetPanelColorScheme<PanelEx>(controls.currencyPanel, eDotNetBarStyle.StyleManagerControlled, 'g', 102);
            MainForm2.GetControls<Control>(controls.currencyPanel, 22, 69).Add(buttonsLayoutPanel);
            OptionChainForm2.SetDisabledBackColor<PanelEx>(controls.currencyPanel, Color.Empty, '\u009D', 200);
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, controls.currencyPanel, CtlSecurityDetailsVirtual.DecodeString(2069683040, 22, 1, 7), 'ϝ', 986);
            FormBrokerCosts.SetControlText<Control, string>(controls.currencyPanel, CtlSecurityDetailsVirtual.DecodeString(2069683040, 14, 17, 7), 'Ć', 370);
            ConnectDialog.SetItemAlignment<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.currencyPanel, 'ƭ', 'Ǚ'), StringAlignment.Center, 685, 719);
            FormTicks.ApplyColorSchemePart<ColorEx>(FuturesSymbolDialog.GetBackColor<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.currencyPanel, 'U', '!'), 655, 732), eColorSchemePart.PanelBackground, 18, 34);
            FormIBContractID.SetItemBorder<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.currencyPanel, '$', 'P'), eBorderType.SingleLine, 'Ī', 314);
            FormTicks.ApplyColorSchemePart<ColorEx>(BrokersPanel.GetBorderColor<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.currencyPanel, '£', '×'), 'ͩ', 880), eColorSchemePart.PanelBorder, 29, 45);
            FormTicks.ApplyColorSchemePart<ColorEx>(OptionSettingsForm.GetForeColor<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.currencyPanel, '\u0005', 'q'), 'ǰ', 'ǝ'), eColorSchemePart.PanelText, 932, 916);
            BrokerCostsDialog.SetGradientAngle<ItemStyle>(ComboBoxHelpers.GetPanelStyle<PanelEx>(controls.currencyPanel, 'ǅ', 'Ʊ'), 90, 746, 646);
            // 
            // buttonsLayoutPanel
            // 
            OptionChainForm.ApplyResourceText<string, ComponentResourceManager, object>(m, buttonsLayoutPanel, DataManagerExt.ResolveText(0, 1, null, 62026506), 'X', 95);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(buttonsLayoutPanel, '̺', 809), controls.dataGrid, 3, 1, 35, 28);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(buttonsLayoutPanel, 'º', 169), controls.index, 5, 7, 746, 725);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(buttonsLayoutPanel, 'ɛ', 584), hintLabel, 3, 7, 82, 109);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(buttonsLayoutPanel, 'ʣ', 688), AmountInput, 4, 7, 23, 40);
            ConvertHelpers.AddTableCellControl<TableLayoutControlCollection, Control>(ItemGridForm.GetControls<TableLayoutPanel>(buttonsLayoutPanel, 'Ȟ', 525), titleLabel, 3, 3, 683, 660);
            ItemGridForm.GetControls<TableLayoutPanel>(buttonsLayoutPanel, 'Ļ', 296).Add(amountLabel, 3, 5);
            buttonsLayoutPanel.Controls.Add(controls.backButton, 5, 5);
            buttonsLayoutPanel.Controls.Add(controls.secondAmountInput, 4, 3);
            buttonsLayoutPanel.Controls.Add(statusLabel, 5, 3);
            buttonsLayoutPanel.Controls.Add(controls.thirdAmountInput, 4, 5);
            buttonsLayoutPanel.Name = DataManagerExt.ResolveText(5, 4, null, 62026511);
            // 
            // controls.dataGrid
            // 
            buttonsLayoutPanel.SetColumnSpan(controls.dataGrid, 2);
            m.ApplyResources(controls.dataGrid, DataFeedForm.DecodeString(0, 11L, 1083098442));
            controls.dataGrid.Name = DataFeedForm.DecodeString(6, 12L, 1083098444);
            // 
            // controls.index
            // 
            m.ApplyResources(controls.index, FormWizardCommissioni.DecodeString(235220408, '\u0083', 2));
            controls.index.Name = FormWizardCommissioni.DecodeString(235220412, 'Å', 6);
            // 
            // hintLabel
            // 
            m.ApplyResources(hintLabel, DecodeString(1329792407, 'Ð', 8));
            hintLabel.Name = DecodeString(1329792410, 'â', 5);
            // 
            // AmountInput
            // 
            AmountInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('\u0001', 6, 1185775545, null);
            AmountInput.BackgroundStyle.CornerType = eCornerType.Square;
            AmountInput.ButtonFreeText.Shortcut = eShortcut.F2;
            AmountInput.DisplayFormat = ComboBoxHelpers.GetCachedString(' ', 5, 1185771117, null);
            m.ApplyResources(AmountInput, DataManagerExt.ResolveText(4, 12, null, 62027883));
            AmountInput.Increment = 0.01D;
            AmountInput.MinValue = 0D;
            AmountInput.Name = DataManagerExt.ResolveText(2, 1, null, 62027885);
            AmountInput.ShowCheckBox = true;
            AmountInput.ShowUpDown = true;
            AmountInput.Value = 0.01D;
            // 
            // titleLabel
            // 
            m.ApplyResources(titleLabel, DataManagerExt.ResolveText(6, 2, null, 62028843));
            titleLabel.Name = DataManagerExt.ResolveText(7, 5, null, 62028842);
            // 
            // amountLabel
            // 
            m.ApplyResources(amountLabel, DataFeedForm.DecodeString(6, 12L, 1083098052));
            amountLabel.Name = DataFeedForm.DecodeString(5, 9L, 1083098055);
            // 
            // controls.backButton
            // 
            m.ApplyResources(controls.backButton, DataManagerExt.ResolveText(5, 15, null, 62027885));
            controls.backButton.Name = DataManagerExt.ResolveText(2, 12, null, 62027882);
            // 
            // controls.secondAmountInput
            // 
            controls.secondAmountInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('ö', 5, 1185775546, null);
            controls.secondAmountInput.BackgroundStyle.CornerType = eCornerType.Square;
            controls.secondAmountInput.ButtonFreeText.Shortcut = eShortcut.F2;
            controls.secondAmountInput.DisplayFormat = ComboBoxHelpers.GetCachedString('\u0012', 4, 1185771116, null);
            m.ApplyResources(controls.secondAmountInput, ComboBoxHelpers.GetCachedString('\u0012', 1, 1185775398, null));
            controls.secondAmountInput.Increment = 0.01D;
            controls.secondAmountInput.MinValue = 0D;
            controls.secondAmountInput.Name = ComboBoxHelpers.GetCachedString('\u0014', 1, 1185775398, null);
            controls.secondAmountInput.ShowUpDown = true;
            controls.secondAmountInput.Value = 0.01D;
            // 
            // statusLabel
            // 
            m.ApplyResources(statusLabel, DataManagerExt.ResolveText(3, 4, null, 62026575));
            statusLabel.Name = DataManagerExt.ResolveText(3, 12, null, 62026575);
            // 
            // controls.thirdAmountInput
            // 
            controls.thirdAmountInput.BackgroundStyle.Class = ComboBoxHelpers.GetCachedString('ó', 8, 1185775543, null);
            controls.thirdAmountInput.BackgroundStyle.CornerType = eCornerType.Square;
            controls.thirdAmountInput.ButtonFreeText.Shortcut = eShortcut.F2;
            controls.thirdAmountInput.DisplayFormat = ComboBoxHelpers.GetCachedString('\u0006', 8, 1185771104, null);
            m.ApplyResources(controls.thirdAmountInput, FormWizardCommissioni.DecodeString(235220386, 'S', 2));
            controls.thirdAmountInput.Increment = 0.01D;
            controls.thirdAmountInput.MinValue = 0D;
            controls.thirdAmountInput.Name = FormWizardCommissioni.DecodeString(235220384, 'Z', 0);
            controls.thirdAmountInput.ShowCheckBox = true;
            controls.thirdAmountInput.ShowUpDown = true;
            controls.thirdAmountInput.Value = 0.01D;
            // 
            // ConfirmationPage
            // 
            m.ApplyResources(ConfirmationPage, DecodeString(1329795978, '\u0092', 7));
            ConfirmationPage.AntiAlias = false;
            ConfirmationPage.CanvasColor = Color.Empty;
            ConfirmationPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ConfirmationPage.Controls.Add(contentPanel);
            ConfirmationPage.Name = DecodeString(1329795976, 'Þ', 5);
            ConfirmationPage.Style.CornerType = eCornerType.Square;
            ConfirmationPage.StyleMouseDown.CornerType = eCornerType.Square;
            ConfirmationPage.StyleMouseOver.CornerType = eCornerType.Square;
            ConfirmationPage.NextButtonClick += new CancelEventHandler(OnWizardBeforeSwitchPage);
            // 
            // contentPanel
            // 
            contentPanel.CanvasColor = SystemColors.Control;
            contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            contentPanel.Controls.Add(controls.nameLayout);
            contentPanel.DisabledBackColor = Color.Empty;
            m.ApplyResources(contentPanel, DataFeedForm.DecodeString(8, 5L, 1083097482));
            contentPanel.Name = DataFeedForm.DecodeString(0, 7L, 1083097474);
            contentPanel.Style.Alignment = StringAlignment.Center;
            contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            contentPanel.Style.Border = eBorderType.SingleLine;
            contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            contentPanel.Style.GradientAngle = 90;
            // 
            // controls.nameLayout
            // 
            m.ApplyResources(controls.nameLayout, FormWizardCommissioni.DecodeString(235224210, '\u0014', 8));
            controls.nameLayout.Controls.Add(descriptionLabel, 2, 1);
            controls.nameLayout.Controls.Add(controls.nextButton, 2, 3);
            controls.nameLayout.Controls.Add(controls.nameLabel, 1, 3);
            controls.nameLayout.Name = FormWizardCommissioni.DecodeString(235224219, 'ñ', 1);
            // 
            // descriptionLabel
            // 
            m.ApplyResources(descriptionLabel, DataFeedForm.DecodeString(4, 12L, 1083102085));
            descriptionLabel.Name = DataFeedForm.DecodeString(2, 12L, 1083102083);
            // 
            // controls.nextButton
            // 
            controls.nextButton.BackColor = Color.White;
            controls.nextButton.Border.Class = DecodeString(1329795989, '\u008E', 4);
            controls.nextButton.Border.CornerType = eCornerType.Square;
            controls.nextButton.DisabledBackColor = Color.White;
            m.ApplyResources(controls.nextButton, CtlSecurityDetailsVirtual.DecodeString(2069679457, 13, 18, 8));
            controls.nextButton.ForeColor = Color.Black;
            controls.nextButton.Name = CtlSecurityDetailsVirtual.DecodeString(2069679464, 20, 13, 1);
            controls.nextButton.PreventEnterBeep = true;
            // 
            // controls.nameLabel
            // 
            m.ApplyResources(controls.nameLabel, DataManagerExt.ResolveText(7, 0, null, 62026548));
            controls.nameLabel.Name = DataManagerExt.ResolveText(3, 12, null, 62026544);
            // 
            // thirdPage
            // 
            m.ApplyResources(thirdPage, ComboBoxHelpers.GetCachedString('\u0087', 7, 1185771963, null));
            thirdPage.AntiAlias = false;
            thirdPage.CanvasColor = Color.Empty;
            thirdPage.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            thirdPage.Controls.Add(ButtonPanel);
            thirdPage.Name = ComboBoxHelpers.GetCachedString('R', 3, 1185771967, null);
            thirdPage.Style.CornerType = eCornerType.Square;
            thirdPage.StyleMouseDown.CornerType = eCornerType.Square;
            thirdPage.StyleMouseOver.CornerType = eCornerType.Square;
            // 
            // ButtonPanel
            // 
            ButtonPanel.CanvasColor = SystemColors.Control;
            ButtonPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            ButtonPanel.Controls.Add(instructionLabel);
            ButtonPanel.DisabledBackColor = Color.Empty;
            m.ApplyResources(ButtonPanel, CtlSecurityDetailsVirtual.DecodeString(2069683334, 29, 30, 8));
            ButtonPanel.Name = CtlSecurityDetailsVirtual.DecodeString(2069683342, 11, 19, 0);
            ButtonPanel.Style.Alignment = StringAlignment.Center;
            ButtonPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            ButtonPanel.Style.Border = eBorderType.SingleLine;
            ButtonPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            ButtonPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            ButtonPanel.Style.GradientAngle = 90;
            // 
            // instructionLabel
            // 
            m.ApplyResources(instructionLabel, DecodeString(1329792411, 'Ö', 1));
            instructionLabel.Name = DecodeString(1329792410, '«', 0);
            // 
            // BrokerCostsWizardForm
            // 
            base.AutoScaleMode = AutoScaleMode.None;
            m.ApplyResources(this, DataFeedForm.DecodeString(1, 5L, 1083098751));
            base.Controls.Add(wizard);
            this.DoubleBuffered = true;
            base.Name = DecodeString(1329794047, 'h', 1);
            base.Shown += new EventHandler(ResizeToFit);
            wizard.ResumeLayout(false);
            controls.actionButton.ResumeLayout(false);
            controls.welcomePanel.ResumeLayout(false);
            controls.welcomeLayout.ResumeLayout(false);
            controls.typeGroupPanel.ResumeLayout(false);
            DetailsLayout.ResumeLayout(false);
            DetailsLayout.PerformLayout();
            optionsGroupPanel.ResumeLayout(false);
            optionsLayoutPanel.ResumeLayout(false);
            optionsLayoutPanel.PerformLayout();
            wizardPage.ResumeLayout(false);
            controls.currencyPanel.ResumeLayout(false);
            buttonsLayoutPanel.ResumeLayout(false);
            buttonsLayoutPanel.PerformLayout();
            ((ISupportInitialize)AmountInput).EndInit();
            ((ISupportInitialize)controls.secondAmountInput).EndInit();
            ((ISupportInitialize)controls.thirdAmountInput).EndInit();
            ConfirmationPage.ResumeLayout(false);
            contentPanel.ResumeLayout(false);
            controls.nameLayout.ResumeLayout(false);
            controls.nameLayout.PerformLayout();
            thirdPage.ResumeLayout(false);
            ButtonPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
