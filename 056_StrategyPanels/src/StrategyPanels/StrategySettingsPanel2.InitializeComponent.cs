/*
 * Builds the settings panel's controls, places them in grid cells, and applies resource text and
 * tooltips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyPanels
{
    internal sealed partial class StrategySettingsPanel2 : UserControl
    {
        /// <summary>
        /// Initialization and layout are ended only after every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.SettingsControls.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategySettingsPanel2));
            this.SettingsControls.LayoutPanel = new beeUI.beeTableLayoutPanel();
            this.SettingsControls.FourthLabel = new System.Windows.Forms.Label();
            this.SecondaryCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.SettingsControls.TextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.expiryLabel = new System.Windows.Forms.Label();
            this.SessionCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.currencyLabel = new System.Windows.Forms.Label();
            this.currencyEnabledCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SettingsControls.CaptionLabel = new System.Windows.Forms.Label();
            this.SettingsControls.IntegerInput = new DevComponents.Editors.IntegerInput();
            this.OptionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SettingsControls.ValueLabel = new System.Windows.Forms.Label();
            this.SettingsControls.FirstCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SettingsControls.SecondLabel = new System.Windows.Forms.Label();
            this.SettingsControls.SecondCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.SettingsControls.ThirdLabel = new System.Windows.Forms.Label();
            this.ChainCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.SettingsControls.ThirdCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SettingsControls.FifthLabel = new System.Windows.Forms.Label();
            this.SettingsControls.ComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.dateLabel = new System.Windows.Forms.Label();
            this.SettingsControls.SecondLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.SettingsControls.DateTimeInput = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.dateInput = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.timeLabel = new System.Windows.Forms.Label();
            this.ChainViewCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.orderLabel = new System.Windows.Forms.Label();
            this.AccentColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.SettingsControls.StyleManager = new DevComponents.DotNetBar.StyleManagerAmbient(this.SettingsControls.Components);
            this.HelpToolTip = new System.Windows.Forms.ToolTip(this.SettingsControls.Components);
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl<System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, 689, 652);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsControls.IntegerInput)).BeginInit();
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl<System.Windows.Forms.Control>(this.SettingsControls.SecondLayoutPanel, 911, 946);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsControls.DateTimeInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateInput)).BeginInit();
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl<System.Windows.Forms.Control>(this.ContentPanel, 324, 377);
            IxroLio.Strategy.Controls.Basket.ctlBasket.PrepareControl<System.Windows.Forms.Control>(this, 734, 736);
            // 
            // mainLayout
            // 
            StrategyPanel.ApplyControlColors<System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, FuturesOptionsWarningForm.PickStatusColor(), 804, 855);
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.LayoutPanel, StrategySettingsForm.DecodeString(4, 0, 274859925), 'ˉ', 646);
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Η', 949), this.SettingsControls.FourthLabel, 1, 10, 230, 'ñ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Χ', 901), this.SecondaryCheckBox, 2, 10, 723, '˄');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '̋', 809), this.titleLabel, 1, 1, 679, 'ʰ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Ϣ', 960), this.statusLabel, 1, 2, 696, 'ʯ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '\u0380', 930), this.SettingsControls.TextBox, 2, 1, 1009, 'Ϧ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'ű', 339), this.expiryLabel, 1, 4, 245, 'â');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Ě', 312), this.SessionCombo, 2, 4, 136, '\u009F');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'ɘ', 634), this.currencyLabel, 1, 11, 358, 'ű');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '˘', 762), this.currencyEnabledCheck, 2, 11, 438, 'ơ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Ł', 355), this.SettingsControls.CaptionLabel, 1, 5, 476, 'ǋ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'ģ', 257), this.SettingsControls.IntegerInput, 3, 5, 808, '̿');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Ɯ', 446), this.OptionCheckBox, 2, 5, 964, 'ϓ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'ˋ', 745), this.SettingsControls.ValueLabel, 0, 9, 242, 'å');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '\u008D', 175), this.SettingsControls.FirstCheckBox, 2, 9, 595, 'Ʉ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '5', 23), this.SettingsControls.SecondLabel, 0, 7, 561, 'Ȧ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'ɂ', 608), this.SettingsControls.SecondCheckBox, 2, 7, 304, 'ħ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Β', 944), this.ColorButton, 2, 2, 96, 'w');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Ư', 397), this.SettingsControls.ThirdLabel, 1, 8, 899, 'Δ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '7', 21), this.ChainCombo, 2, 8, 746, '˽');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '˿', 733), this.StatusLabel, 1, 6, 1002, 'Ͻ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '°', 146), this.SettingsControls.ThirdCheckBox, 2, 6, 62, ')');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '\u001B', 57), this.SettingsControls.FifthLabel, 1, 12, 776, '̟');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'ϼ', 990), this.SettingsControls.ComboBox, 2, 12, 598, 'Ɂ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '\u0007', 37), this.dateLabel, 1, 13, 681, 'ʾ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '\u0014', 54), this.SettingsControls.SecondLayoutPanel, 2, 13, 522, 'ȝ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'ɨ', 586), this.timeLabel, 1, 14, 298, 'Ľ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Ĳ', 272), this.ChainViewCombo, 2, 14, 411, 'ƌ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, 'Ƨ', 389), this.orderLabel, 1, 3, 97, 'v');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.LayoutPanel, '̐', 818), this.AccentColorButton, 2, 3, 933, 'β');
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.LayoutPanel, StrategySettingsForm.DecodeString(2, 6, 274859923), 992, 'ϛ');
            // 
            // noteLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.FourthLabel, PriceFilterDialog.DecodeString(null, 652987668, 5, 10), 'Ȍ', 579);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.FourthLabel, PriceFilterDialog.DecodeString(null, 652987664, 1, 5), 570, 'ȁ');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.FourthLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsForm.DecodeString(14, 5, 274859059), 344, 'Ż'), 663, 647);
            // 
            // SecondaryCheckBox
            // 
            PriceFilterDialog.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetItemBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(this.SecondaryCheckBox, 316, 380), DevComponents.DotNetBar.eCornerType.Square, 'Ǣ', 389);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SecondaryCheckBox, 2, 91, ',');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SecondaryCheckBox, StrategySettingsForm.DecodeString(10, 2, 274859223), 'ž', 305);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SecondaryCheckBox, StrategySettingsForm.DecodeString(13, 6, 274859219), 250, 'Á');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetBaseItemStyle<DevComponents.DotNetBar.BaseItemControl>(this.SecondaryCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 813, 786);
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SecondaryCheckBox, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734407, 14L, 6, 3), 709, '˦'), 347, 331);
            // 
            // titleLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.titleLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734549, 0L, 11, 4), 'γ', 1020);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.titleLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734545, 7L, 2, 0), 760, '˃');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.titleLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsForm.DecodeString(6, 4, 274859013), 325, 'Ŧ'), 312, 296);
            // 
            // statusLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.statusLabel, PriceFilterDialog.DecodeString(null, 652988233, 4, 3), '\u0098', 215);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.statusLabel, PriceFilterDialog.DecodeString(null, 652988237, 0, 0), 830, '̅');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.statusLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(3, '\u001C', 9662625), 700, 'ʟ'), 1013, 997);
            // 
            // titleTextBox
            // 
            SetStyleClass<string, DevComponents.DotNetBar.ElementStyle>(IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetTextBoxBorderStyle<DevComponents.DotNetBar.Controls.TextBoxX>(this.SettingsControls.TextBox, 279, 297), IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, 'q', 9662632), 'S', 97);
            PriceFilterDialog.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.GetTextBoxBorderStyle<DevComponents.DotNetBar.Controls.TextBoxX>(this.SettingsControls.TextBox, 99, 93), DevComponents.DotNetBar.eCornerType.Square, 'ͅ', 802);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SettingsControls.TextBox, 2, 238, '\u0099');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.TextBox, PriceFilterDialog.DecodeString(null, 652988298, 1, 11), 'ƴ', 507);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.TextBox, PriceFilterDialog.DecodeString(null, 652988291, 8, 13), 812, '̗');
            StrategyParametersForm.SetPreventEnterBeep<DevComponents.DotNetBar.Controls.TextBoxX>(this.SettingsControls.TextBox, true, 194, 'ñ');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.TextBox, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, PriceFilterDialog.DecodeString(null, 652987898, 8, 12), 622, 'ɍ'), 633, 617);
            // 
            // expiryLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.expiryLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735206, 14L, 0, 7), 'Ϧ', 937);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.expiryLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735203, 14L, 4, 2), 104, 'S');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.expiryLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsForm.DecodeString(13, 2, 274859039), 142, '\u00AD'), 369, 353);
            // 
            // SessionCombo
            // 
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SessionCombo, 2, 228, '\u0093');
            IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetDisplayMember<string, System.Windows.Forms.ListControl>(this.SessionCombo, StrategySettingsForm.DecodeString(2, 2, 274860003), 'ν', 'ό');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SessionCombo, StrategySettingsForm.DecodeString(11, 8, 274859595), 'ͽ', 818);
            StrategySummaryControl.SetDrawMode<System.Windows.Forms.ComboBox>(this.SessionCombo, System.Windows.Forms.DrawMode.OwnerDrawFixed, 459, 387);
            StrategySettingsForm.SetDropDownStyle<System.Windows.Forms.ComboBox>(this.SessionCombo, System.Windows.Forms.ComboBoxStyle.DropDownList, 58, '\u0010');
            StrategyPanel.ApplyListSettings<System.Windows.Forms.ListControl>(this.SessionCombo, true, 877, 856);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SessionCombo, StrategySettingsForm.DecodeString(14, 4, 274859591), 166, '\u009D');
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetComboStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.SessionCombo, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 416, 'Ƥ');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SessionCombo, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsPanel.DecodeString(1232473667, 5, typeof(IxroLio.Strategy.Forms.Strategy.FrmStrategiesNotifications.NotificationContext), null), 65, 'b'), 20, 4);
            // 
            // currencyLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.currencyLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734536, 2L, 3, 5), '̓', 780);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.currencyLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734539, 1L, 6, 6), 500, 'Ǐ');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.currencyLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, PriceFilterDialog.DecodeString(null, 652987425, 0, 4), 472, 'ǻ'), 645, 661);
            // 
            // currencyEnabledCheck
            // 
            PriceFilterDialog.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetItemBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(this.currencyEnabledCheck, 184, 248), DevComponents.DotNetBar.eCornerType.Square, '½', 218);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.currencyEnabledCheck, 2, 605, 'Ȫ');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.currencyEnabledCheck, StrategySettingsPanel.DecodeString(1232473719, 2, typeof(IxroLio.Strategy.Controls.Views.ctlTrades), null), '̥', 874);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.currencyEnabledCheck, StrategySettingsPanel.DecodeString(1232473712, 5, typeof(IxroLio.Strategy.Forms.Strategy.FrmStrategiesNotifications.InstanceHolder), null), 538, 'ȡ');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetBaseItemStyle<DevComponents.DotNetBar.BaseItemControl>(this.currencyEnabledCheck, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 890, 837);
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.currencyEnabledCheck, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsPanel.DecodeString(1232473717, 5, typeof(IxroLio.Strategy.Properties.Resources), null), 100, 'G'), 261, 277);
            // 
            // valueLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.CaptionLabel, StrategySettingsForm.DecodeString(0, 3, 274859040), '\u000C', 67);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.CaptionLabel, StrategySettingsForm.DecodeString(11, 3, 274859040), 931, 'Θ');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.CaptionLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsForm.DecodeString(13, 1, 274859112), 376, 'ś'), 581, 597);
            // 
            // valueInput
            // 
            SetStyleClass<string, DevComponents.DotNetBar.ElementStyle>(SecuritySelectionForm.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(this.SettingsControls.IntegerInput, 189, 205), IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734577, 2L, 3, 0), 'ą', 311);
            PriceFilterDialog.SetCornerType<DevComponents.DotNetBar.ElementStyle>(SecuritySelectionForm.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(this.SettingsControls.IntegerInput, 397, 509), DevComponents.DotNetBar.eCornerType.Square, 'ˎ', 681);
            StrategyParametersForm.SetButtonShortcut<DevComponents.Editors.InputButtonSettings>(BasketStrategyControl.GetButtonSettings<DevComponents.Editors.NumericInputBase>(this.SettingsControls.IntegerInput, 'm', 'r'), DevComponents.DotNetBar.eShortcut.F2, 392, 464);
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.IntegerInput, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(2, '\u0016', 9664147), 'Ȋ', 581);
            FuturesOptionsWarningForm.SetIntegerRange<DevComponents.Editors.IntegerInput>(this.SettingsControls.IntegerInput, 60, 973, 956);
            FuturesOptionsWarningForm.SetIntegerRange<DevComponents.Editors.IntegerInput>(this.SettingsControls.IntegerInput, 1, 165, 213);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.IntegerInput, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, 'æ', 9664151), 980, 'ϯ');
            PriceFilterDialog.SetNumericFlags<DevComponents.Editors.NumericInputBase>(this.SettingsControls.IntegerInput, true, 789, 796);
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.IntegerInput, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, PriceFilterDialog.DecodeString(null, 652987450, 8, 1), 456, 'ǫ'), 937, 953);
            SecurityBasketControl.SetIntegerValue<DevComponents.Editors.IntegerInput>(this.SettingsControls.IntegerInput, 1, 244, 204);
            // 
            // OptionCheckBox
            // 
            PriceFilterDialog.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetItemBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(this.OptionCheckBox, 348, 284), DevComponents.DotNetBar.eCornerType.Square, 'ő', 310);
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.OptionCheckBox, StrategySettingsPanel.DecodeString(1232473635, 5, typeof(IxroLio.Strategy.Controls.ctlStrategy.SettingsSubmitState), null), 'ϒ', 925);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.OptionCheckBox, StrategySettingsPanel.DecodeString(1232473632, 6, typeof(IxroLio.Strategy.Controls.Basket.ctlBasket.ColumnId), null), 568, 'ȃ');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetBaseItemStyle<DevComponents.DotNetBar.BaseItemControl>(this.OptionCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 426, 405);
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.OptionCheckBox, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(8, '\u001B', 9662646), 403, 'ư'), 715, 731);
            AddCheckedChangedHandler<System.EventHandler, DevComponents.DotNetBar.Controls.CheckBoxX>(this.OptionCheckBox, new System.EventHandler(this.HandleCheckBoxChanged), 970, 985);
            // 
            // optionLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.ValueLabel, StrategySettingsPanel.DecodeString(1232473690, 7, typeof(IxroLio.Strategy.Controls.ctlStrategy.UnderlyingAlertState), null), 'ļ', 371);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SettingsControls.ValueLabel, 2, 56, 'O');
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.ValueLabel, StrategySettingsPanel.DecodeString(1232473692, 1, typeof(IxroLio.Strategy.Controls.ctlStrategy.AddUnderlyingState), null), 5, '>');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.ValueLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsForm.DecodeString(13, 3, 274859111), 529, 'Ȳ'), 359, 375);
            // 
            // optionCheck
            // 
            PriceFilterDialog.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetItemBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(this.SettingsControls.FirstCheckBox, 361, 297), DevComponents.DotNetBar.eCornerType.Square, 'ϩ', 910);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SettingsControls.FirstCheckBox, 2, 781, 'ͺ');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.FirstCheckBox, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, '\n', 9662712), 'ϕ', 922);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.FirstCheckBox, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, '¢', 9662719), 28, '\'');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetBaseItemStyle<DevComponents.DotNetBar.BaseItemControl>(this.SettingsControls.FirstCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 501, 458);
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.FirstCheckBox, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, PriceFilterDialog.DecodeString(null, 652987398, 1, 4), 659, 'ʰ'), 870, 886);
            // 
            // settingLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.SecondLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735373, 12L, 14, 1), '\\', 19);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SettingsControls.SecondLabel, 2, 462, 'ƹ');
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.SecondLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735374, 11L, 11, 2), 924, 'Χ');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.SecondLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, '$', 9662541), 280, 'Ļ'), 905, 921);
            // 
            // settingCheck
            // 
            PriceFilterDialog.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetItemBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(this.SettingsControls.SecondCheckBox, 533, 597), DevComponents.DotNetBar.eCornerType.Square, '˟', 696);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SettingsControls.SecondCheckBox, 2, 37, 'R');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.SecondCheckBox, PriceFilterDialog.DecodeString(null, 652987856, 4, 15), '¥', 234);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.SecondCheckBox, PriceFilterDialog.DecodeString(null, 652987868, 8, 10), 815, '̔');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetBaseItemStyle<DevComponents.DotNetBar.BaseItemControl>(this.SettingsControls.SecondCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 320, 383);
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.SecondCheckBox, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734452, 8L, 1, 3), 596, 'ɷ'), 593, 577);
            // 
            // ColorButton
            // 
            SecuritySelectionForm.SetAccessibleRole<System.Windows.Forms.Control>(this.ColorButton, System.Windows.Forms.AccessibleRole.PushButton, '̫', 793);
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ColorButton, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, '\u009E', 9664078), '\u0381', 974);
            StrategySettingsPanel3.SetButtonImage<DevComponents.DotNetBar.ButtonX, System.Drawing.Image>(this.ColorButton, (System.Drawing.Image)ExposureGridControl.GetResourceObject<string, System.Resources.ResourceManager>(resources, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734443, 14L, 4, 1), 'Ϧ', 926), 'ϱ', '϶');
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.ColorButton, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, '\u0002', 9664074), 243, 'È');
            StrategyPanel.SetSelectedColorRect<DevComponents.DotNetBar.ColorPickerButton>(this.ColorButton, new System.Drawing.Rectangle(2, 2, 12, 12), 788, '̖');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetPopupStyle<DevComponents.DotNetBar.PopupItemControl>(this.ColorButton, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 'ǎ', 510);
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.ColorButton, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsForm.DecodeString(6, 4, 274859123), 924, 'ο'), 724, 708);
            // 
            // chainLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.ThirdLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735191, 0L, 11, 2), 'ɉ', 518);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.ThirdLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735189, 4L, 2, 0), 91, '`');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.ThirdLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, PriceFilterDialog.DecodeString(null, 652987416, 0, 9), 277, 'Ķ'), 189, 173);
            // 
            // ChainCombo
            // 
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.ChainCombo, 2, 399, 'Ǹ');
            IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetDisplayMember<string, System.Windows.Forms.ListControl>(this.ChainCombo, StrategySettingsForm.DecodeString(7, 8, 274860009), 'ϸ', 'Ή');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.ChainCombo, StrategySettingsPanel.DecodeString(1232473697, 6, typeof(IxroLio.Strategy.Forms.Strategy.FrmStrategiesNotifications.NotificationContext), null), '̑', 862);
            StrategySummaryControl.SetDrawMode<System.Windows.Forms.ComboBox>(this.ChainCombo, System.Windows.Forms.DrawMode.OwnerDrawFixed, 831, 887);
            StrategySettingsForm.SetDropDownStyle<System.Windows.Forms.ComboBox>(this.ChainCombo, System.Windows.Forms.ComboBoxStyle.DropDownList, 439, 'Ɲ');
            StrategyPanel.ApplyListSettings<System.Windows.Forms.ListControl>(this.ChainCombo, true, 684, 665);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.ChainCombo, StrategySettingsPanel.DecodeString(1232473702, 1, typeof(StrategyView), null), 995, 'Ϙ');
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetComboStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.ChainCombo, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 633, 'ɽ');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.ChainCombo, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsForm.DecodeString(0, 8, 274859082), 773, '̦'), 149, 133);
            // 
            // StatusLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.StatusLabel, StrategySettingsForm.DecodeString(13, 1, 274859935), 'i', 38);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.StatusLabel, StrategySettingsForm.DecodeString(14, 5, 274859931), 357, 'Ş');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.StatusLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, '\u008C', 9662557), 349, 'ž'), 194, 210);
            // 
            // statusCheck
            // 
            PriceFilterDialog.SetCornerType<DevComponents.DotNetBar.ElementStyle>(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.GetItemBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(this.SettingsControls.ThirdCheckBox, 609, 545), DevComponents.DotNetBar.eCornerType.Square, '7', 80);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SettingsControls.ThirdCheckBox, 2, 216, '¯');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.ThirdCheckBox, PriceFilterDialog.DecodeString(null, 652987798, 2, 14), '\u0083', 204);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.ThirdCheckBox, PriceFilterDialog.DecodeString(null, 652987794, 6, 8), 384, 'ƻ');
            IxroLio.Strategy.Controls.Equity.ctlEquityChart.SetBaseItemStyle<DevComponents.DotNetBar.BaseItemControl>(this.SettingsControls.ThirdCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 262, 313);
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.ThirdCheckBox, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734492, 15L, 11, 3), 508, 'ǟ'), 501, 485);
            // 
            // modeLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.FifthLabel, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(7, '\u00AD', 9663631), 'Ϟ', 913);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.FifthLabel, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, '<', 9663625), 292, 'ğ');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.FifthLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsPanel.DecodeString(1232473702, 4, typeof(IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage), null), 332, 'ů'), 996, 1012);
            // 
            // modeCombo
            // 
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SettingsControls.ComboBox, 2, 432, 'Ǉ');
            IxroLio.Strategy.Resources.Forms.frmLoadFromPortfolio.SetDisplayMember<string, System.Windows.Forms.ListControl>(this.SettingsControls.ComboBox, StrategySettingsForm.DecodeString(0, 6, 274860007), '~', '\u000F');
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.ComboBox, StrategySettingsForm.DecodeString(13, 6, 274859912), '0', 127);
            StrategySummaryControl.SetDrawMode<System.Windows.Forms.ComboBox>(this.SettingsControls.ComboBox, System.Windows.Forms.DrawMode.OwnerDrawFixed, 543, 599);
            StrategySettingsForm.SetDropDownStyle<System.Windows.Forms.ComboBox>(this.SettingsControls.ComboBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 612, 'Ɏ');
            StrategyPanel.ApplyListSettings<System.Windows.Forms.ListControl>(this.SettingsControls.ComboBox, true, 653, 696);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.ComboBox, StrategySettingsForm.DecodeString(13, 2, 274859916), 721, '˪');
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetComboStyle<DevComponents.DotNetBar.Controls.ComboBoxEx>(this.SettingsControls.ComboBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 59, '?');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.SettingsControls.ComboBox, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, StrategySettingsForm.DecodeString(11, 3, 274859102), 950, 'Ε'), 272, 256);
            // 
            // dateLabel
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.dateLabel, StrategySettingsForm.DecodeString(13, 8, 274859612), 'Q', 30);
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.dateLabel, StrategySettingsForm.DecodeString(0, 8, 274859612), 69, '~');
            IxroLio.Strategy.Resources.ctlBasket.SetToolTipText<System.Windows.Forms.Control, System.Windows.Forms.ToolTip, string>(this.HelpToolTip, this.dateLabel, StrategySettingsControl.GetResourceText<System.Resources.ResourceManager, string>(resources, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(2, 'C', 9662567), 777, '̪'), 862, 846);
            // 
            // dateLayout
            // 
            StrategySettingsControl.ApplyLocalizedText<System.ComponentModel.ComponentResourceManager, object, string>(resources, this.SettingsControls.SecondLayoutPanel, StrategySettingsPanel.DecodeString(1232473911, 7, typeof(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch), null), 'ύ', 898);
            IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.SetColumnSpan<System.Windows.Forms.TableLayoutPanel, System.Windows.Forms.Control>(this.SettingsControls.LayoutPanel, this.SettingsControls.SecondLayoutPanel, 2, 494, 'ƙ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.SecondLayoutPanel, 's', 81), this.SettingsControls.DateTimeInput, 0, 0, 996, 'ϳ');
            IxroLio.Strategy.Resources.ctlStrategy.AddControlToLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(IxroLio.Strategy.Controls.Basket.ctlBasket.GetControls<System.Windows.Forms.TableLayoutPanel>(this.SettingsControls.SecondLayoutPanel, 'ı', 275), this.dateInput, 1, 0, 374, 'š');
            IxroLio.Strategy.Controls.Views.ctlPayoff.SetControlName<System.Windows.Forms.Control, string>(this.SettingsControls.SecondLayoutPanel, StrategySettingsPanel.DecodeString(1232473910, 6, typeof(StrategySettingsPanel3), null), 512, 'Ȼ');
            // 
            // fromDateInput
            // 
            IxroLio.Strategy.Controls.Basket.ctlBasket.ApplyAllowEmptyState<DevComponents.Editors.DateTimeAdv.DateTimeInput>(this.SettingsControls.DateTimeInput, false, 3, 'n');
            SecuritySelectionForm.GetBackgroundStyle<DevComponents.Editors.VisualControlBase>(this.SettingsControls.DateTimeInput, 103, 23).Class = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734580, 12L, 10, 5);
            ((DevComponents.Editors.VisualControlBase)this.SettingsControls.DateTimeInput).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SettingsControls.DateTimeInput.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            resources.ApplyResources(this.SettingsControls.DateTimeInput, StrategySettingsForm.DecodeString(12, 7, 274859566));
            this.SettingsControls.DateTimeInput.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.SettingsControls.DateTimeInput.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.SettingsControls.DateTimeInput.IsPopupCalendarOpen = false;
            ((DevComponents.Editors.DateTimeAdv.CalendarBase)this.SettingsControls.DateTimeInput.MonthCalendar).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SettingsControls.DateTimeInput.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.SettingsControls.DateTimeInput.MonthCalendar.ClearButtonVisible = true;
            this.SettingsControls.DateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.SettingsControls.DateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.SettingsControls.DateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.SettingsControls.DateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.SettingsControls.DateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.SettingsControls.DateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.SettingsControls.DateTimeInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SettingsControls.DateTimeInput.MonthCalendar.DisplayMonth = new System.DateTime(2020, 12, 1, 0, 0, 0, 0);
            this.SettingsControls.DateTimeInput.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.SettingsControls.DateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.SettingsControls.DateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.SettingsControls.DateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.SettingsControls.DateTimeInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SettingsControls.DateTimeInput.MonthCalendar.TodayButtonVisible = true;
            ((DevComponents.DotNetBar.BaseItem)this.SettingsControls.DateTimeInput.MonthCalendar).Visible = false;
            this.SettingsControls.DateTimeInput.Name = StrategySettingsForm.DecodeString(12, 2, 274859563);
            this.SettingsControls.DateTimeInput.ShowUpDown = true;
            ((DevComponents.DotNetBar.PopupItemControl)this.SettingsControls.DateTimeInput).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HelpToolTip.SetToolTip(this.SettingsControls.DateTimeInput, resources.GetString(IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, '\u0018', 9662580)));
            // 
            // dateInput
            // 
            this.dateInput.AllowEmptyState = false;
            ((DevComponents.Editors.VisualControlBase)this.dateInput).BackgroundStyle.Class = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734582, 2L, 12, 7);
            ((DevComponents.Editors.VisualControlBase)this.dateInput).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateInput.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            resources.ApplyResources(this.dateInput, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735095, 15L, 10, 4));
            this.dateInput.DateTimeSelectorVisibility = DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.Both;
            this.dateInput.Format = DevComponents.Editors.eDateTimePickerFormat.Long;
            this.dateInput.IsPopupCalendarOpen = false;
            ((DevComponents.Editors.DateTimeAdv.CalendarBase)this.dateInput.MonthCalendar).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateInput.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dateInput.MonthCalendar.ClearButtonVisible = true;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateInput.MonthCalendar.DisplayMonth = new System.DateTime(2020, 12, 1, 0, 0, 0, 0);
            this.dateInput.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateInput.MonthCalendar.TodayButtonVisible = true;
            ((DevComponents.DotNetBar.BaseItem)this.dateInput.MonthCalendar).Visible = false;
            this.dateInput.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735089, 3L, 15, 2);
            this.dateInput.ShowUpDown = true;
            ((DevComponents.DotNetBar.PopupItemControl)this.dateInput).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HelpToolTip.SetToolTip(this.dateInput, resources.GetString(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734486, 15L, 5, 4)));
            // 
            // timeLabel
            // 
            resources.ApplyResources(this.timeLabel, StrategySettingsPanel.DecodeString(1232473454, 0, typeof(StrategySummaryControl), null));
            this.timeLabel.Name = StrategySettingsPanel.DecodeString(1232473449, 7, typeof(StrategyView), null);
            // 
            // ChainViewCombo
            // 
            this.SettingsControls.LayoutPanel.SetColumnSpan(this.ChainViewCombo, 2);
            this.ChainViewCombo.DisplayMember = StrategySettingsForm.DecodeString(13, 0, 274860001);
            resources.ApplyResources(this.ChainViewCombo, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(4, '\u001D', 9663623));
            this.ChainViewCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ChainViewCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChainViewCombo.FormattingEnabled = true;
            this.ChainViewCombo.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(6, 'Ý', 9663621);
            this.ChainViewCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HelpToolTip.SetToolTip(this.ChainViewCombo, resources.GetString(IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997734467, 14L, 13, 6)));
            // 
            // orderLabel
            // 
            resources.ApplyResources(this.orderLabel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735421, 11L, 6, 5));
            this.orderLabel.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735423, 3L, 6, 7);
            // 
            // AccentColorButton
            // 
            this.AccentColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            ((DevComponents.DotNetBar.ButtonX)this.AccentColorButton).ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.AccentColorButton, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(0, '\u0099', 9664188));
            ((DevComponents.DotNetBar.ButtonX)this.AccentColorButton).Image = (System.Drawing.Image)resources.GetObject(PriceFilterDialog.DecodeString(null, 652987499, 6, 8));
            this.AccentColorButton.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, '*', 9664185);
            this.AccentColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            ((DevComponents.DotNetBar.PopupItemControl)this.AccentColorButton).Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ContentPanel
            // 
            this.ContentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ContentPanel.Controls.Add(this.SettingsControls.LayoutPanel);
            this.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ContentPanel, PriceFilterDialog.DecodeString(null, 652987881, 3, 15));
            this.ContentPanel.Name = PriceFilterDialog.DecodeString(null, 652987881, 3, 0);
            this.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ContentPanel.Style.GradientAngle = 90;
            // 
            // StrategySettingsPanel2
            // 
            resources.ApplyResources(this, PriceFilterDialog.DecodeString(null, 652988259, 0, 14));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ContentPanel);
            this.DoubleBuffered = true;
            this.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, 'Á', 9662586);
            this.SettingsControls.LayoutPanel.ResumeLayout(false);
            this.SettingsControls.LayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsControls.IntegerInput)).EndInit();
            this.SettingsControls.SecondLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsControls.DateTimeInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateInput)).EndInit();
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
