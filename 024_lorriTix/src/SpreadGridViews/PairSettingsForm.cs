/*
 * A dialog that edits the thresholds of one cointegration pair. The constructor copies the pair's
 * symbol colors and names, buy/sell/flat levels, rebalance percent, e-mail flag and current
 * position into the controls. btnOk_Click writes the edited values back into the same
 * AssetsActions object and returns OK, while Cancel closes through its button's DialogResult. Many
 * controls are held in the separate `controls` object rather than in fields of the form, and
 * InitializeComponent creates them there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using beeUI;
using calneVo;
using lorriTix;

namespace SpreadGridViews
{
    internal sealed class PairSettingsForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Pair being edited; when null the controls keep their designer defaults and OK writes
        /// nothing back.
        /// </summary>
        protected CointegrationPair Pair;

        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel mainLayout;
        private System.Windows.Forms.Label firstSymbolLabel;
        private System.Windows.Forms.Label sellLevelLabel;
        private System.Windows.Forms.Label flatLevelLabel;
        private System.Windows.Forms.Label buySecondSymbolLabel;
        private System.Windows.Forms.Panel firstColorPanel;
        private System.Windows.Forms.Panel secondColorPanel;
        private System.Windows.Forms.Label rebalanceNoteLabel;
        private DevComponents.DotNetBar.PanelEx positionPanel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx positionComboBox;
        private DevComponents.DotNetBar.Controls.GroupPanel levelsGroup;
        private DevComponents.DotNetBar.PanelEx levelsPanel;
        private DevComponents.Editors.DoubleInput buyLevelInput;
        private DevComponents.DotNetBar.PanelEx rebalancePanel;
        private DevComponents.DotNetBar.PanelEx notifyPanel;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient;
        /// <summary>
        /// Created by the field initializer, which runs before any constructor body, so
        /// InitializeComponent can assign controls into it.
        /// </summary>
        private lorriTix.Resources.Classes.Filters_it.FilterDialogControls controls = new lorriTix.Resources.Classes.Filters_it.FilterDialogControls();

        private PairSettingsForm()
        {
            InitializeComponent();
            // The icon is read from the Data folder under the application base directory; if the
            // file is absent the default form icon stays.
            string icopath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Overspread.ico");
            if (System.IO.File.Exists(icopath))
                this.Icon = new System.Drawing.Icon(icopath);
        }

        public PairSettingsForm(CointegrationPair pair)
        {
            InitializeComponent();
            string icopath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Overspread.ico");
            if (System.IO.File.Exists(icopath))
                this.Icon = new System.Drawing.Icon(icopath);

            Pair = pair;
            if (Pair == null)
                return;

            if (Pair.template != null)
            {
                firstColorPanel.BackColor = Pair.template.symbol0Color;
                secondColorPanel.BackColor = Pair.template.symbol1Color;
            }

            // Each level row pairs opposite trades: the buy-level row reads "Buy first / Sell
            // second" and the sell-level row reads "Sell first / Buy second". For a first symbol
            // AAA, MaximumLabel becomes "Buy AAA" and ValueLabel becomes "Sell AAA".
            if ((Pair.AssetA != null) && (Pair.AssetA.selection != null) && (Pair.AssetA.selection.SymbolSelection != null))
            {
                firstSymbolLabel.Text = Pair.AssetA.selection.SymbolSelection.ToString();
                controls.MaximumLabel.Text = "Buy " + firstSymbolLabel.Text;
                controls.ValueLabel.Text = "Sell " + firstSymbolLabel.Text;
            }

            if ((Pair.Actions != null) && (Pair.Actions.selection != null) && (Pair.Actions.selection.SymbolSelection != null))
            {
                controls.TitleLabel.Text = Pair.Actions.selection.SymbolSelection.ToString();
                buySecondSymbolLabel.Text = "Sell " + controls.TitleLabel.Text;
                controls.DescriptionLabel.Text = "Buy " + controls.TitleLabel.Text;
            }

            if (Pair.AssetsActions != null)
            {
                // Mapping despite the control names: MinimumInput holds SellLevel, MaximumInput
                // holds FlatLevel and StepInput holds RebalancePercent. The level inputs allow -10
                // to 10 in 0.1 steps, and the rebalance input allows 0 to 100 in steps of 1.
                buyLevelInput.Value = Pair.AssetsActions.BuyLevel;
                controls.MinimumInput.Value = Pair.AssetsActions.SellLevel;
                controls.MaximumInput.Value = Pair.AssetsActions.FlatLevel;
                controls.StepInput.Value = Pair.AssetsActions.RebalancePercent;
                controls.EnableCheckBox.Checked = Pair.AssetsActions.EMail;
                controls.LimitLabel.Text = string.Format("Notifications are sent to {0}", calneVo.UserInfo.EMail);

                // Index order 0 Flat, 1 Long, 2 Short must match the combo items added in
                // InitializeComponent and the reverse switch in btnOk_Click. Any other position
                // leaves the selection unchanged.
                switch (Pair.AssetsActions.Data.CurrentPosition)
                {
                    case AssetActionPosition.Flat:
                        positionComboBox.SelectedIndex = 0;
                        break;
                    case AssetActionPosition.Long:
                        positionComboBox.SelectedIndex = 1;
                        break;
                    case AssetActionPosition.Short:
                        positionComboBox.SelectedIndex = 2;
                        break;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if ((Pair != null) && (Pair.AssetsActions != null))
            {
                Pair.AssetsActions.BuyLevel = buyLevelInput.Value;
                Pair.AssetsActions.SellLevel = controls.MinimumInput.Value;
                Pair.AssetsActions.FlatLevel = controls.MaximumInput.Value;
                Pair.AssetsActions.RebalancePercent = controls.StepInput.Value;
                Pair.AssetsActions.EMail = controls.EnableCheckBox.Checked;

                // If no item is selected (index -1), CurrentPosition keeps its previous value.
                switch (positionComboBox.SelectedIndex)
                {
                    case 0:
                        Pair.AssetsActions.Data.CurrentPosition = AssetActionPosition.Flat;
                        break;
                    case 1:
                        Pair.AssetsActions.Data.CurrentPosition = AssetActionPosition.Long;
                        break;
                    case 2:
                        Pair.AssetsActions.Data.CurrentPosition = AssetActionPosition.Short;
                        break;
                }
            }
            // Setting DialogResult ends a ShowDialog call with OK, so the caller reads the pair
            // only after it has been updated.
            this.Hide();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void PairSettingsForm_Shown(object sender, EventArgs e)
        {
            // Sets a minimum size of 440 by 600 once the form is shown; a larger size from
            // resources is kept. For example, 400x650 becomes 440x650.
            int width = Math.Max(440, this.Width);
            int height = Math.Max(600, this.Height);
            this.Size = new System.Drawing.Size(width, height);
        }

        private void Level_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both ',' and '.' are replaced with the current culture's decimal separator, so
            // either key types a decimal point; under a culture that uses a comma, '.' becomes
            // ','.
            if ((e.KeyChar == ',') || (e.KeyChar == '.'))
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        }

        protected override void Dispose(bool disposing)
        {
            // components owns styleManagerAmbient, so disposing it releases the ambient style
            // settings.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PairSettingsForm));
            this.mainLayout = new beeUI.beeTableLayoutPanel();
            this.controls.OkButton = new DevComponents.DotNetBar.ButtonX();
            this.controls.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.firstSymbolLabel = new System.Windows.Forms.Label();
            this.controls.TitleLabel = new System.Windows.Forms.Label();
            this.firstColorPanel = new System.Windows.Forms.Panel();
            this.secondColorPanel = new System.Windows.Forms.Panel();
            this.controls.GeneralGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.positionPanel = new DevComponents.DotNetBar.PanelEx();
            this.controls.NameLayout = new beeUI.beeTableLayoutPanel();
            this.controls.TypeLabel = new System.Windows.Forms.Label();
            this.positionComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.controls.FirstComboItem = new DevComponents.Editors.ComboItem();
            this.controls.SecondComboItem = new DevComponents.Editors.ComboItem();
            this.controls.ThirdComboItem = new DevComponents.Editors.ComboItem();
            this.levelsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.levelsPanel = new DevComponents.DotNetBar.PanelEx();
            this.controls.ContentLayout = new beeUI.beeTableLayoutPanel();
            this.controls.MinimumLabel = new System.Windows.Forms.Label();
            this.sellLevelLabel = new System.Windows.Forms.Label();
            this.flatLevelLabel = new System.Windows.Forms.Label();
            this.controls.MaximumLabel = new System.Windows.Forms.Label();
            this.buySecondSymbolLabel = new System.Windows.Forms.Label();
            this.controls.ValueLabel = new System.Windows.Forms.Label();
            this.controls.DescriptionLabel = new System.Windows.Forms.Label();
            this.buyLevelInput = new DevComponents.Editors.DoubleInput();
            this.controls.MinimumInput = new DevComponents.Editors.DoubleInput();
            this.controls.MaximumInput = new DevComponents.Editors.DoubleInput();
            this.controls.AdvancedGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rebalancePanel = new DevComponents.DotNetBar.PanelEx();
            this.controls.FilterLayout = new beeUI.beeTableLayoutPanel();
            this.controls.StatusLabel = new System.Windows.Forms.Label();
            this.controls.NameLabel = new System.Windows.Forms.Label();
            this.rebalanceNoteLabel = new System.Windows.Forms.Label();
            this.controls.StepInput = new DevComponents.Editors.DoubleInput();
            this.controls.LimitsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.notifyPanel = new DevComponents.DotNetBar.PanelEx();
            this.controls.TypeLayout = new beeUI.beeTableLayoutPanel();
            this.controls.PeriodLabel = new System.Windows.Forms.Label();
            this.controls.LimitLabel = new System.Windows.Forms.Label();
            this.controls.EnableCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.controls.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.mainLayout.SuspendLayout();
            this.controls.GeneralGroup.SuspendLayout();
            this.positionPanel.SuspendLayout();
            this.controls.NameLayout.SuspendLayout();
            this.levelsGroup.SuspendLayout();
            this.levelsPanel.SuspendLayout();
            this.controls.ContentLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buyLevelInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.MinimumInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.MaximumInput)).BeginInit();
            this.controls.AdvancedGroup.SuspendLayout();
            this.rebalancePanel.SuspendLayout();
            this.controls.FilterLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.StepInput)).BeginInit();
            this.controls.LimitsGroup.SuspendLayout();
            this.notifyPanel.SuspendLayout();
            this.controls.TypeLayout.SuspendLayout();
            this.controls.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainLayout
            // 
            this.mainLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mainLayout, "mainLayout");
            this.mainLayout.Controls.Add(this.controls.OkButton, 3, 7);
            this.mainLayout.Controls.Add(this.controls.CancelButton, 4, 7);
            this.mainLayout.Controls.Add(this.firstSymbolLabel, 2, 1);
            this.mainLayout.Controls.Add(this.controls.TitleLabel, 2, 2);
            this.mainLayout.Controls.Add(this.firstColorPanel, 1, 1);
            this.mainLayout.Controls.Add(this.secondColorPanel, 1, 2);
            this.mainLayout.Controls.Add(this.controls.GeneralGroup, 1, 3);
            this.mainLayout.Controls.Add(this.levelsGroup, 1, 4);
            this.mainLayout.Controls.Add(this.controls.AdvancedGroup, 1, 5);
            this.mainLayout.Controls.Add(this.controls.LimitsGroup, 1, 6);
            this.mainLayout.Name = "mainLayout";
            // 
            // OkButton
            // 
            this.controls.OkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.controls.OkButton, "btnOk");
            this.controls.OkButton.Name = "btnOk";
            this.controls.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controls.OkButton.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // CancelButton
            // 
            this.controls.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.controls.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.controls.CancelButton, "btnCancel");
            this.controls.CancelButton.Name = "btnCancel";
            this.controls.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // firstSymbolLabel
            // 
            resources.ApplyResources(this.firstSymbolLabel, "lblSymbol0");
            this.mainLayout.SetColumnSpan(this.firstSymbolLabel, 3);
            this.firstSymbolLabel.Name = "lblSymbol0";
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.controls.TitleLabel, "lblSymbol1");
            this.mainLayout.SetColumnSpan(this.controls.TitleLabel, 3);
            this.controls.TitleLabel.Name = "lblSymbol1";
            // 
            // firstColorPanel
            // 
            this.styleManagerAmbient.SetEnableAmbientSettings(this.firstColorPanel, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ChildControls);
            resources.ApplyResources(this.firstColorPanel, "panelColor0");
            this.firstColorPanel.Name = "panelColor0";
            // 
            // secondColorPanel
            // 
            this.styleManagerAmbient.SetEnableAmbientSettings(this.secondColorPanel, DevComponents.DotNetBar.eAmbientSettings.BackColor | DevComponents.DotNetBar.eAmbientSettings.ChildControls);
            resources.ApplyResources(this.secondColorPanel, "panelColor1");
            this.secondColorPanel.Name = "panelColor1";
            // 
            // GeneralGroup
            // 
            this.controls.GeneralGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainLayout.SetColumnSpan(this.controls.GeneralGroup, 4);
            this.controls.GeneralGroup.Controls.Add(this.positionPanel);
            resources.ApplyResources(this.controls.GeneralGroup, "groupPosition");
            this.controls.GeneralGroup.Name = "groupPosition";
            this.controls.GeneralGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.controls.GeneralGroup.Style.BackColorGradientAngle = 90;
            this.controls.GeneralGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.GeneralGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.GeneralGroup.Style.BorderBottomWidth = 1;
            this.controls.GeneralGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.GeneralGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.GeneralGroup.Style.BorderLeftWidth = 1;
            this.controls.GeneralGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.GeneralGroup.Style.BorderRightWidth = 1;
            this.controls.GeneralGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.GeneralGroup.Style.BorderTopWidth = 1;
            this.controls.GeneralGroup.Style.CornerDiameter = 4;
            this.controls.GeneralGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.controls.GeneralGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.controls.GeneralGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.GeneralGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.controls.GeneralGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.GeneralGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // positionPanel
            // 
            this.positionPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.positionPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.positionPanel.Controls.Add(this.controls.NameLayout);
            this.positionPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.positionPanel, "panelPosition");
            this.positionPanel.Name = "panelPosition";
            this.positionPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.positionPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.positionPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.positionPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.positionPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.positionPanel.Style.GradientAngle = 90;
            // 
            // NameLayout
            // 
            resources.ApplyResources(this.controls.NameLayout, "tableLayoutPosition");
            this.controls.NameLayout.Controls.Add(this.controls.TypeLabel, 1, 1);
            this.controls.NameLayout.Controls.Add(this.positionComboBox, 2, 1);
            this.controls.NameLayout.Name = "tableLayoutPosition";
            // 
            // TypeLabel
            // 
            resources.ApplyResources(this.controls.TypeLabel, "lblPosition");
            this.controls.TypeLabel.Name = "lblPosition";
            // 
            // positionComboBox
            // 
            this.positionComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.positionComboBox, "cmbPosition");
            this.positionComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.positionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.positionComboBox.FormattingEnabled = true;
            this.positionComboBox.Items.AddRange(new object[] {
            this.controls.FirstComboItem,
            this.controls.SecondComboItem,
            this.controls.ThirdComboItem});
            this.positionComboBox.Name = "cmbPosition";
            this.positionComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // FirstComboItem
            // 
            resources.ApplyResources(this.controls.FirstComboItem, "comboItem1");
            // 
            // SecondComboItem
            // 
            resources.ApplyResources(this.controls.SecondComboItem, "comboItem2");
            // 
            // ThirdComboItem
            // 
            resources.ApplyResources(this.controls.ThirdComboItem, "comboItem3");
            // 
            // levelsGroup
            // 
            this.levelsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainLayout.SetColumnSpan(this.levelsGroup, 4);
            this.levelsGroup.Controls.Add(this.levelsPanel);
            resources.ApplyResources(this.levelsGroup, "groupLevels");
            this.levelsGroup.Name = "groupLevels";
            this.levelsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.levelsGroup.Style.BackColorGradientAngle = 90;
            this.levelsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.levelsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.levelsGroup.Style.BorderBottomWidth = 1;
            this.levelsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.levelsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.levelsGroup.Style.BorderLeftWidth = 1;
            this.levelsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.levelsGroup.Style.BorderRightWidth = 1;
            this.levelsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.levelsGroup.Style.BorderTopWidth = 1;
            this.levelsGroup.Style.CornerDiameter = 4;
            this.levelsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.levelsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.levelsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.levelsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.levelsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.levelsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // levelsPanel
            // 
            this.levelsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.levelsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.levelsPanel.Controls.Add(this.controls.ContentLayout);
            this.levelsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.levelsPanel, "panelLevels");
            this.levelsPanel.Name = "panelLevels";
            this.levelsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.levelsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.levelsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.levelsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.levelsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.levelsPanel.Style.GradientAngle = 90;
            // 
            // ContentLayout
            // 
            resources.ApplyResources(this.controls.ContentLayout, "tableLayoutLevels");
            this.controls.ContentLayout.Controls.Add(this.controls.MinimumLabel, 1, 1);
            this.controls.ContentLayout.Controls.Add(this.sellLevelLabel, 1, 4);
            this.controls.ContentLayout.Controls.Add(this.flatLevelLabel, 1, 7);
            this.controls.ContentLayout.Controls.Add(this.controls.MaximumLabel, 1, 2);
            this.controls.ContentLayout.Controls.Add(this.buySecondSymbolLabel, 1, 3);
            this.controls.ContentLayout.Controls.Add(this.controls.ValueLabel, 1, 5);
            this.controls.ContentLayout.Controls.Add(this.controls.DescriptionLabel, 1, 6);
            this.controls.ContentLayout.Controls.Add(this.buyLevelInput, 2, 1);
            this.controls.ContentLayout.Controls.Add(this.controls.MinimumInput, 2, 4);
            this.controls.ContentLayout.Controls.Add(this.controls.MaximumInput, 2, 7);
            this.controls.ContentLayout.Name = "tableLayoutLevels";
            // 
            // MinimumLabel
            // 
            resources.ApplyResources(this.controls.MinimumLabel, "lblBuyLevel");
            this.controls.MinimumLabel.Name = "lblBuyLevel";
            // 
            // sellLevelLabel
            // 
            resources.ApplyResources(this.sellLevelLabel, "lblSellLevel");
            this.sellLevelLabel.Name = "lblSellLevel";
            // 
            // flatLevelLabel
            // 
            resources.ApplyResources(this.flatLevelLabel, "lblFlatLevel");
            this.flatLevelLabel.Name = "lblFlatLevel";
            // 
            // MaximumLabel
            // 
            resources.ApplyResources(this.controls.MaximumLabel, "lblBuySymbol0");
            this.controls.ContentLayout.SetColumnSpan(this.controls.MaximumLabel, 2);
            this.controls.MaximumLabel.Name = "lblBuySymbol0";
            // 
            // buySecondSymbolLabel
            // 
            resources.ApplyResources(this.buySecondSymbolLabel, "lblBuySymbol1");
            this.controls.ContentLayout.SetColumnSpan(this.buySecondSymbolLabel, 2);
            this.buySecondSymbolLabel.Name = "lblBuySymbol1";
            // 
            // ValueLabel
            // 
            resources.ApplyResources(this.controls.ValueLabel, "lblSellSymbol0");
            this.controls.ContentLayout.SetColumnSpan(this.controls.ValueLabel, 2);
            this.controls.ValueLabel.Name = "lblSellSymbol0";
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(this.controls.DescriptionLabel, "lblSellSymbol1");
            this.controls.ContentLayout.SetColumnSpan(this.controls.DescriptionLabel, 2);
            this.controls.DescriptionLabel.Name = "lblSellSymbol1";
            // 
            // buyLevelInput
            // 
            this.buyLevelInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.buyLevelInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.buyLevelInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.buyLevelInput.DisplayFormat = "0.00";
            resources.ApplyResources(this.buyLevelInput, "inputBuyLevel");
            this.buyLevelInput.Increment = 0.1D;
            this.buyLevelInput.MaxValue = 10D;
            this.buyLevelInput.MinValue = -10D;
            this.buyLevelInput.Name = "inputBuyLevel";
            this.buyLevelInput.ShowUpDown = true;
            this.buyLevelInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Level_KeyPress);
            // 
            // MinimumInput
            // 
            this.controls.MinimumInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.MinimumInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.MinimumInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.MinimumInput.DisplayFormat = "0.00";
            resources.ApplyResources(this.controls.MinimumInput, "inputSellLevel");
            this.controls.MinimumInput.Increment = 0.1D;
            this.controls.MinimumInput.MaxValue = 10D;
            this.controls.MinimumInput.MinValue = -10D;
            this.controls.MinimumInput.Name = "inputSellLevel";
            this.controls.MinimumInput.ShowUpDown = true;
            this.controls.MinimumInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Level_KeyPress);
            // 
            // MaximumInput
            // 
            this.controls.MaximumInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.MaximumInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.MaximumInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.MaximumInput.DisplayFormat = "0.00";
            resources.ApplyResources(this.controls.MaximumInput, "inputFlatLevel");
            this.controls.MaximumInput.Increment = 0.1D;
            this.controls.MaximumInput.MaxValue = 10D;
            this.controls.MaximumInput.MinValue = -10D;
            this.controls.MaximumInput.Name = "inputFlatLevel";
            this.controls.MaximumInput.ShowUpDown = true;
            this.controls.MaximumInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Level_KeyPress);
            // 
            // AdvancedGroup
            // 
            this.controls.AdvancedGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainLayout.SetColumnSpan(this.controls.AdvancedGroup, 4);
            this.controls.AdvancedGroup.Controls.Add(this.rebalancePanel);
            resources.ApplyResources(this.controls.AdvancedGroup, "groupRebalance");
            this.controls.AdvancedGroup.Name = "groupRebalance";
            this.controls.AdvancedGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.controls.AdvancedGroup.Style.BackColorGradientAngle = 90;
            this.controls.AdvancedGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.AdvancedGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.AdvancedGroup.Style.BorderBottomWidth = 1;
            this.controls.AdvancedGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.AdvancedGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.AdvancedGroup.Style.BorderLeftWidth = 1;
            this.controls.AdvancedGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.AdvancedGroup.Style.BorderRightWidth = 1;
            this.controls.AdvancedGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.AdvancedGroup.Style.BorderTopWidth = 1;
            this.controls.AdvancedGroup.Style.CornerDiameter = 4;
            this.controls.AdvancedGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.controls.AdvancedGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.controls.AdvancedGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.AdvancedGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.controls.AdvancedGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.AdvancedGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rebalancePanel
            // 
            this.rebalancePanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.rebalancePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rebalancePanel.Controls.Add(this.controls.FilterLayout);
            this.rebalancePanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.rebalancePanel, "panelRebalance");
            this.rebalancePanel.Name = "panelRebalance";
            this.rebalancePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.rebalancePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rebalancePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.rebalancePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rebalancePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rebalancePanel.Style.GradientAngle = 90;
            // 
            // FilterLayout
            // 
            resources.ApplyResources(this.controls.FilterLayout, "tableLayoutRebalance");
            this.controls.FilterLayout.Controls.Add(this.controls.StatusLabel, 1, 1);
            this.controls.FilterLayout.Controls.Add(this.controls.NameLabel, 3, 1);
            this.controls.FilterLayout.Controls.Add(this.rebalanceNoteLabel, 1, 2);
            this.controls.FilterLayout.Controls.Add(this.controls.StepInput, 2, 1);
            this.controls.FilterLayout.Name = "tableLayoutRebalance";
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.controls.StatusLabel, "lblRebalance");
            this.controls.StatusLabel.Name = "lblRebalance";
            // 
            // NameLabel
            // 
            resources.ApplyResources(this.controls.NameLabel, "lblPercent");
            this.controls.NameLabel.Name = "lblPercent";
            // 
            // rebalanceNoteLabel
            // 
            resources.ApplyResources(this.rebalanceNoteLabel, "lblRebalanceNote");
            this.controls.FilterLayout.SetColumnSpan(this.rebalanceNoteLabel, 2);
            this.rebalanceNoteLabel.Name = "lblRebalanceNote";
            // 
            // StepInput
            // 
            this.controls.StepInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.StepInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.StepInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.controls.StepInput.DisplayFormat = "0";
            resources.ApplyResources(this.controls.StepInput, "inputRebalance");
            this.controls.StepInput.Increment = 1D;
            this.controls.StepInput.MaxValue = 100D;
            this.controls.StepInput.MinValue = 0D;
            this.controls.StepInput.Name = "inputRebalance";
            this.controls.StepInput.ShowUpDown = true;
            this.controls.StepInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Level_KeyPress);
            // 
            // LimitsGroup
            // 
            this.controls.LimitsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainLayout.SetColumnSpan(this.controls.LimitsGroup, 4);
            this.controls.LimitsGroup.Controls.Add(this.notifyPanel);
            resources.ApplyResources(this.controls.LimitsGroup, "groupNotify");
            this.controls.LimitsGroup.Name = "groupNotify";
            this.controls.LimitsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.controls.LimitsGroup.Style.BackColorGradientAngle = 90;
            this.controls.LimitsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.LimitsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.LimitsGroup.Style.BorderBottomWidth = 1;
            this.controls.LimitsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.LimitsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.LimitsGroup.Style.BorderLeftWidth = 1;
            this.controls.LimitsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.LimitsGroup.Style.BorderRightWidth = 1;
            this.controls.LimitsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.controls.LimitsGroup.Style.BorderTopWidth = 1;
            this.controls.LimitsGroup.Style.CornerDiameter = 4;
            this.controls.LimitsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.controls.LimitsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.controls.LimitsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.LimitsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.controls.LimitsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.controls.LimitsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // notifyPanel
            // 
            this.notifyPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.notifyPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.notifyPanel.Controls.Add(this.controls.TypeLayout);
            this.notifyPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.notifyPanel, "panelNotify");
            this.notifyPanel.Name = "panelNotify";
            this.notifyPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.notifyPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.notifyPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.notifyPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.notifyPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.notifyPanel.Style.GradientAngle = 90;
            // 
            // TypeLayout
            // 
            this.controls.TypeLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.controls.TypeLayout, "tableLayoutNotify");
            this.controls.TypeLayout.Controls.Add(this.controls.PeriodLabel, 1, 1);
            this.controls.TypeLayout.Controls.Add(this.controls.LimitLabel, 0, 2);
            this.controls.TypeLayout.Controls.Add(this.controls.EnableCheckBox, 2, 1);
            this.controls.TypeLayout.Name = "tableLayoutNotify";
            // 
            // PeriodLabel
            // 
            resources.ApplyResources(this.controls.PeriodLabel, "lblNotify");
            this.controls.PeriodLabel.Name = "lblNotify";
            // 
            // LimitLabel
            // 
            resources.ApplyResources(this.controls.LimitLabel, "lblEMail");
            this.controls.TypeLayout.SetColumnSpan(this.controls.LimitLabel, 4);
            this.controls.LimitLabel.Name = "lblEMail";
            // 
            // EnableCheckBox
            // 
            this.controls.EnableCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.controls.EnableCheckBox, "chkEMail");
            this.controls.EnableCheckBox.Name = "chkEMail";
            this.controls.EnableCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // ContentPanel
            // 
            this.controls.ContentPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.controls.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.controls.ContentPanel.Controls.Add(this.mainLayout);
            this.controls.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.controls.ContentPanel, "panelContent");
            this.controls.ContentPanel.Name = "panelContent";
            this.controls.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.controls.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.controls.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.controls.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.controls.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.controls.ContentPanel.Style.GradientAngle = 90;
            // 
            // PairSettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.controls.ContentPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PairSettingsForm";
            this.Shown += new System.EventHandler(this.PairSettingsForm_Shown);
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            this.controls.GeneralGroup.ResumeLayout(false);
            this.positionPanel.ResumeLayout(false);
            this.controls.NameLayout.ResumeLayout(false);
            this.controls.NameLayout.PerformLayout();
            this.levelsGroup.ResumeLayout(false);
            this.levelsPanel.ResumeLayout(false);
            this.controls.ContentLayout.ResumeLayout(false);
            this.controls.ContentLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buyLevelInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.MinimumInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controls.MaximumInput)).EndInit();
            this.controls.AdvancedGroup.ResumeLayout(false);
            this.rebalancePanel.ResumeLayout(false);
            this.controls.FilterLayout.ResumeLayout(false);
            this.controls.FilterLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls.StepInput)).EndInit();
            this.controls.LimitsGroup.ResumeLayout(false);
            this.notifyPanel.ResumeLayout(false);
            this.controls.TypeLayout.ResumeLayout(false);
            this.controls.TypeLayout.PerformLayout();
            this.controls.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Groups references to three buttons, a host panel, a grid and four grid columns so they
        /// can be passed around as one object.
        /// </summary>
        internal sealed class GridControls
        {
            internal DevComponents.DotNetBar.ButtonX ApplyButton;
            internal DevComponents.DotNetBar.ButtonX ResetButton;
            internal DevComponents.DotNetBar.ButtonX CloseButton;
            internal DevComponents.DotNetBar.PanelEx GridHostPanel;
            internal beeUI.beeSuperGrid Grid;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn NameColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn StatusColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn ActionColumn;
        }
    }
}
