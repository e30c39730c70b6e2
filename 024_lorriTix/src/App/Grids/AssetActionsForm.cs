/*
 * Shows a modal dialog that edits the action settings of one cointegration pair. The public
 * constructor copies the pair's template colors, its two symbol names and the stored AssetsActions
 * values into the controls. The OK handler writes the edited values back into that same
 * AssetsActions object. Cancel closes through the button's DialogResult and writes nothing. The
 * position combo box and AssetActionPosition are mapped by index in both directions, so the item
 * order Flat, Long, Short built in InitializeComponent must match both switches. Shown enforces a
 * minimum size, and a shared KeyPress handler accepts either '.' or ',' as the decimal separator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using beeUI;
using calneVo;
using zalneBex;
using beeHistoricalData;
using beeSettings;
using lorriTix;

namespace App.Grids
{

    sealed class AssetActionsForm : MetroForm
    {

        /// <summary>
        /// Builds the controls and icon only and leaves PairData null, so an OK click on this
        /// instance just sets DialogResult.
        /// </summary>
        private AssetActionsForm()
        {
            InitializeComponent();

            // The icon is loaded from a file under the application base directory. If the file is
            // absent, the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App", "FormIcon");
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }
        }

        public AssetActionsForm(CointegrationPair cp)
        {
            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App", "FormIcon");
            if (File.Exists(iconPath))
            {
                Icon = new Icon(iconPath);
            }

            // Kept as a reference, so the OK handler changes the caller's object directly rather
            // than a copy.
            PairData = cp;
   
            // With a null pair, every control keeps its resource defaults and OK writes nothing
            // back.
            if (PairData != null)
            {

                if (PairData.template != null)
                {
                    panelEx1.BackColor = PairData.template.symbol0Color;
                    panelEx4.BackColor = PairData.template.symbol1Color;
                }
             
                // Each link of the chain is checked, so a missing selection leaves the resource
                // text in place. Otherwise the symbol name fills the header label and is appended
                // to the fixed prefixes of both condition labels.
                if (PairData.ar != null && PairData.ar.ChartSelection != null && PairData.ar.ChartSelection.SymbolSelection != null)
                {
                    labelX1.Text = PairData.ar.ChartSelection.SymbolSelection.SymbolExchange;
                    labelBuyAsset0.Text = "ttlRes1 " + labelX1.Text;
                    labelSellAsset0.Text = "lblRes1 - " + labelX1.Text;
                }
                if (PairData.at != null && PairData.at.ChartSelection != null && PairData.at.ChartSelection.SymbolSelection != null)
                {
                    labelX2.Text = PairData.at.ChartSelection.SymbolSelection.SymbolExchange;
                    labelBuyAsset1.Text = "ttlRes2 " + labelX2.Text;
                    labelSellAsset1.Text = "lblRes2 - " + labelX2.Text;
                }

                if (PairData.AssetsActions != null)
                {
                    // The three levels are limited to -10..10 in steps of 0.1, and the rebalance
                    // percent to 0..100 in steps of 1.
                    numericBuyLevel.Value = PairData.AssetsActions.BuyLevel;
                    numericSellLevel.Value = PairData.AssetsActions.SellLevel;
                    numericFlatLevel.Value = PairData.AssetsActions.FlatLevel;
                    numericRebalancePositions.Value = PairData.AssetsActions.RebalancePercent;
                    checkBoxEmailOverLimit.Checked = PairData.AssetsActions.EMail;
                    // Set only in this branch; without AssetsActions the label keeps its resource
                    // text.
                    labelEmail.Text = string.Format("Email notifications will be sent to:  {0}", UserInfo.EMail);

                    // A value outside these three cases leaves SelectedIndex at -1, and OK then
                    // leaves CurrentPosition unchanged.
                    switch (PairData.AssetsActions.Data.CurrentPosition)
                    {
                        case AssetActionPosition.Flat:
                            comboActionPosition.SelectedIndex = 0;
                            break;
                        case AssetActionPosition.Long:
                            comboActionPosition.SelectedIndex = 1;
                            break;
                        case AssetActionPosition.Short:
                            comboActionPosition.SelectedIndex = 2;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the control values into AssetsActions, hides the form when a pair is present, and
        /// then reports OK.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (PairData != null)
            {
                if (PairData.AssetsActions != null)
                {
                    this.PairData.AssetsActions.BuyLevel = this.numericBuyLevel.Value;
                    this.PairData.AssetsActions.SellLevel = this.numericSellLevel.Value;
                    this.PairData.AssetsActions.FlatLevel = this.numericFlatLevel.Value;
                    this.PairData.AssetsActions.RebalancePercent = this.numericRebalancePositions.Value;
                    this.PairData.AssetsActions.EMail = this.checkBoxEmailOverLimit.Checked;
     
                    // Inverse of the constructor's switch. Index -1 (no selection) matches no
                    // case, so the stored position is kept.
                    switch (comboActionPosition.SelectedIndex) 
                    {
                        case 0:
                            PairData.AssetsActions.Data.CurrentPosition = AssetActionPosition.Flat;
                            break;
                        case 1:
                            PairData.AssetsActions.Data.CurrentPosition = AssetActionPosition.Long;
                            break;
                        case 2:
                            PairData.AssetsActions.Data.CurrentPosition = AssetActionPosition.Short;
                            break;
                    }
                }
                Hide();
            }
            // btnOK has no DialogResult of its own, so this assignment is what ends a ShowDialog
            // call, even when PairData is null.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Enlarges the form after resources are applied if it is below 440x600, and keeps larger
        /// sizes. For example, 400x650 becomes 440x650.
        /// </summary>
        void AssetActionsForm_Shown(object sender, EventArgs e)
        {
            var size = new Size(
                 Math.Max(440, Width),
                 Math.Max(600, Height)
                );
            base.Size = size;
        }

        /// <summary>
        /// Rewrites '.' or ',' to the first character of the current culture's decimal separator.
        /// Under a culture that uses ',', typing '.' yields ','. All other keys pass through
        /// unchanged.
        /// </summary>
        void numeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
        }

        /// <summary>
        /// The components container owns styleManager1. The child controls are disposed by the base
        /// Form through its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the control tree, taking most sizes, positions and texts from the form's
        /// resources. Layout is suspended and the numeric inputs are held in BeginInit until every
        /// property is set, then resumed in the reverse order.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetActionsForm));
            
            tableLayoutPanel1 = new beeTableLayoutPanel();
            btnOK = new DevComponents.DotNetBar.ButtonX();
            btnCancel = new DevComponents.DotNetBar.ButtonX();
            labelX1 = new System.Windows.Forms.Label();
            labelX2 = new System.Windows.Forms.Label();
            panelEx1 = new System.Windows.Forms.Panel();
            panelEx4 = new System.Windows.Forms.Panel();
            groupActions = new DevComponents.DotNetBar.Controls.GroupPanel();
            panelEx2 = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel2 = new beeTableLayoutPanel();
            labelPosition = new System.Windows.Forms.Label();
            comboActionPosition = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            comboItemFlat = new DevComponents.Editors.ComboItem();
            comboItemLong = new DevComponents.Editors.ComboItem();
            comboItemShort = new DevComponents.Editors.ComboItem();
            groupConditions = new DevComponents.DotNetBar.Controls.GroupPanel();
            panelEx3 = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel3 = new beeUI.beeTableLayoutPanel();
            labelBuyWhen = new System.Windows.Forms.Label();
            labelSellWhen = new System.Windows.Forms.Label();
            labelFlatWhen = new System.Windows.Forms.Label();
            labelBuyAsset0 = new System.Windows.Forms.Label();
            labelBuyAsset1 = new System.Windows.Forms.Label();
            labelSellAsset0 = new System.Windows.Forms.Label();
            labelSellAsset1 = new System.Windows.Forms.Label();
            numericBuyLevel = new DevComponents.Editors.DoubleInput();
            numericSellLevel = new DevComponents.Editors.DoubleInput();
            numericFlatLevel = new DevComponents.Editors.DoubleInput();
            groupRebalance = new DevComponents.DotNetBar.Controls.GroupPanel();
            panelEx6 = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel4 = new beeUI.beeTableLayoutPanel();
            labelRebalancePositions = new System.Windows.Forms.Label();
            labelPercent = new System.Windows.Forms.Label();
            labelRebalanceInfo = new System.Windows.Forms.Label();
            numericRebalancePositions = new DevComponents.Editors.DoubleInput();
            groupEmail = new DevComponents.DotNetBar.Controls.GroupPanel();
            panelEx7 = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel5 = new beeUI.beeTableLayoutPanel();
            labelEmailOverLimit = new System.Windows.Forms.Label();
            labelEmail = new System.Windows.Forms.Label();
            checkBoxEmailOverLimit = new DevComponents.DotNetBar.Controls.CheckBoxX();
            panelEx5 = new DevComponents.DotNetBar.PanelEx();
            styleManager1 = new DevComponents.DotNetBar.StyleManagerAmbient(components);
            

            tableLayoutPanel1.SuspendLayout();
            groupActions.SuspendLayout();
            panelEx2.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            groupConditions.SuspendLayout();
            panelEx3.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBuyLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSellLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFlatLevel)).BeginInit();
            groupRebalance.SuspendLayout();
            panelEx6.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRebalancePositions)).BeginInit();
            groupEmail.SuspendLayout();
            panelEx7.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            panelEx5.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelX1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelX2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelEx1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelEx4, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupActions, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupConditions, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.groupRebalance, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.groupEmail, 1, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.tableLayoutPanel1.SetColumnSpan(this.labelX1, 3);
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.tableLayoutPanel1.SetColumnSpan(this.labelX2, 3);
            this.labelX2.Name = "labelX2";
            // 
            // panelEx1
            // 
            this.styleManager1.SetEnableAmbientSettings(this.panelEx1, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // panelEx4
            // 
            this.styleManager1.SetEnableAmbientSettings(this.panelEx4, DevComponents.DotNetBar.eAmbientSettings.ChildControls | DevComponents.DotNetBar.eAmbientSettings.ForeColor);
            resources.ApplyResources(this.panelEx4, "panelEx4");
            this.panelEx4.Name = "panelEx4";
            // 
            // groupActions
            // 
            this.groupActions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tableLayoutPanel1.SetColumnSpan(this.groupActions, 4);
            this.groupActions.Controls.Add(this.panelEx2);
            resources.ApplyResources(this.groupActions, "groupActions");
            this.groupActions.Name = "groupActions";
            // 
            // 
            // 
            this.groupActions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupActions.Style.BackColorGradientAngle = 90;
            this.groupActions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupActions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupActions.Style.BorderBottomWidth = 1;
            this.groupActions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupActions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupActions.Style.BorderLeftWidth = 1;
            this.groupActions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupActions.Style.BorderRightWidth = 1;
            this.groupActions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupActions.Style.BorderTopWidth = 1;
            this.groupActions.Style.CornerDiameter = 4;
            this.groupActions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupActions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupActions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupActions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupActions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupActions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.tableLayoutPanel2);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.labelPosition, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboActionPosition, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // labelPosition
            // 
            resources.ApplyResources(this.labelPosition, "labelPosition");
            this.labelPosition.Name = "labelPosition";
            // 
            // comboActionPosition
            // 
            this.comboActionPosition.DisplayMember = "Text";
            resources.ApplyResources(this.comboActionPosition, "comboActionPosition");
            this.comboActionPosition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboActionPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboActionPosition.FormattingEnabled = true;
            this.comboActionPosition.Items.AddRange(new object[] {
            this.comboItemFlat,
            this.comboItemLong,
            this.comboItemShort});
            this.comboActionPosition.Name = "comboActionPosition";
            this.comboActionPosition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboItemFlat
            // 
            resources.ApplyResources(this.comboItemFlat, "comboItemFlat");
            // 
            // comboItemLong
            // 
            resources.ApplyResources(this.comboItemLong, "comboItemLong");
            // 
            // comboItemShort
            // 
            resources.ApplyResources(this.comboItemShort, "comboItemShort");
            // 
            // groupConditions
            // 
            this.groupConditions.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tableLayoutPanel1.SetColumnSpan(this.groupConditions, 4);
            this.groupConditions.Controls.Add(this.panelEx3);
            resources.ApplyResources(this.groupConditions, "groupConditions");
            this.groupConditions.Name = "groupConditions";
            // 
            // 
            // 
            this.groupConditions.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupConditions.Style.BackColorGradientAngle = 90;
            this.groupConditions.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupConditions.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupConditions.Style.BorderBottomWidth = 1;
            this.groupConditions.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupConditions.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupConditions.Style.BorderLeftWidth = 1;
            this.groupConditions.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupConditions.Style.BorderRightWidth = 1;
            this.groupConditions.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupConditions.Style.BorderTopWidth = 1;
            this.groupConditions.Style.CornerDiameter = 4;
            this.groupConditions.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupConditions.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupConditions.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupConditions.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupConditions.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupConditions.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.tableLayoutPanel3);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.labelBuyWhen, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelSellWhen, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.labelFlatWhen, 1, 7);
            this.tableLayoutPanel3.Controls.Add(this.labelBuyAsset0, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelBuyAsset1, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelSellAsset0, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.labelSellAsset1, 1, 6);
            this.tableLayoutPanel3.Controls.Add(numericBuyLevel, 2, 1);
            this.tableLayoutPanel3.Controls.Add(numericSellLevel, 2, 4);
            this.tableLayoutPanel3.Controls.Add(numericFlatLevel, 2, 7);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // labelBuyWhen
            // 
            resources.ApplyResources(this.labelBuyWhen, "labelBuyWhen");
            this.labelBuyWhen.Name = "labelBuyWhen";
            // 
            // labelSellWhen
            // 
            resources.ApplyResources(this.labelSellWhen, "labelSellWhen");
            this.labelSellWhen.Name = "labelSellWhen";
            // 
            // labelFlatWhen
            // 
            resources.ApplyResources(this.labelFlatWhen, "labelFlatWhen");
            this.labelFlatWhen.Name = "labelFlatWhen";
            // 
            // labelBuyAsset0
            // 
            resources.ApplyResources(this.labelBuyAsset0, "labelBuyAsset0");
            this.tableLayoutPanel3.SetColumnSpan(this.labelBuyAsset0, 2);
            this.labelBuyAsset0.Name = "labelBuyAsset0";
            // 
            // labelBuyAsset1
            // 
            resources.ApplyResources(this.labelBuyAsset1, "labelBuyAsset1");
            this.tableLayoutPanel3.SetColumnSpan(this.labelBuyAsset1, 2);
            this.labelBuyAsset1.Name = "labelBuyAsset1";
            // 
            // labelSellAsset0
            // 
            resources.ApplyResources(this.labelSellAsset0, "labelSellAsset0");
            this.tableLayoutPanel3.SetColumnSpan(this.labelSellAsset0, 2);
            this.labelSellAsset0.Name = "labelSellAsset0";
            // 
            // labelSellAsset1
            // 
            resources.ApplyResources(this.labelSellAsset1, "labelSellAsset1");
            this.tableLayoutPanel3.SetColumnSpan(this.labelSellAsset1, 2);
            this.labelSellAsset1.Name = "labelSellAsset1";
            // 
            // numericBuyLevel
            // 
            // 
            // 
            // 
            this.numericBuyLevel.BackgroundStyle.Class = "";
            this.numericBuyLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numericBuyLevel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numericBuyLevel.DisplayFormat = "";
            resources.ApplyResources(numericBuyLevel, "numericBuyLevel");
            this.numericBuyLevel.Increment = 0.1;
            this.numericBuyLevel.MaxValue = 10;
            this.numericBuyLevel.MinValue = -10;
            this.numericBuyLevel.Name = "numericBuyLevel";
            this.numericBuyLevel.ShowUpDown = true;
            this.numericBuyLevel.KeyPress += new KeyPressEventHandler(numeric_KeyPress);
            // 
            // numericSellLevel
            // 
            // 
            // 
            // 
            this.numericSellLevel.BackgroundStyle.Class = "";
            this.numericSellLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numericSellLevel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numericSellLevel.DisplayFormat = "";
            resources.ApplyResources(numericSellLevel, "numericSellLevel");
            numericSellLevel.Increment = 0.1;
            this.numericSellLevel.MaxValue = 10;
            this.numericSellLevel.MinValue = -10;
            numericSellLevel.Name = "numericSellLevel";
            this.numericSellLevel.ShowUpDown = true;
            this.numericSellLevel.KeyPress += new KeyPressEventHandler(numeric_KeyPress);
            // 
            // numericFlatLevel
            // 
            // 
            // 
            // 
            this.numericFlatLevel.BackgroundStyle.Class = "";
            this.numericFlatLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numericFlatLevel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numericFlatLevel.DisplayFormat = "";
            resources.ApplyResources(numericFlatLevel, "numericFlatLevel");
            numericFlatLevel.Increment = 0.1;
            this.numericFlatLevel.MaxValue = 10;
            this.numericFlatLevel.MinValue = -10;
            numericFlatLevel.Name = "numericFlatLevel";
            this.numericFlatLevel.ShowUpDown = true;
            this.numericFlatLevel.KeyPress += new KeyPressEventHandler(numeric_KeyPress);
            // 
            // groupRebalance
            // 
            this.groupRebalance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tableLayoutPanel1.SetColumnSpan(this.groupRebalance, 4);
            this.groupRebalance.Controls.Add(this.panelEx6);
            resources.ApplyResources(this.groupRebalance, "groupRebalance");
            this.groupRebalance.Name = "groupRebalance";
            // 
            // 
            // 
            this.groupRebalance.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupRebalance.Style.BackColorGradientAngle = 90;
            this.groupRebalance.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupRebalance.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRebalance.Style.BorderBottomWidth = 1;
            this.groupRebalance.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupRebalance.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRebalance.Style.BorderLeftWidth = 1;
            this.groupRebalance.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRebalance.Style.BorderRightWidth = 1;
            this.groupRebalance.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupRebalance.Style.BorderTopWidth = 1;
            this.groupRebalance.Style.CornerDiameter = 4;
            this.groupRebalance.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupRebalance.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupRebalance.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupRebalance.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupRebalance.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupRebalance.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // panelEx6
            // 
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx6.Controls.Add(this.tableLayoutPanel4);
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx6, "panelEx6");
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.labelRebalancePositions, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelPercent, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelRebalanceInfo, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.numericRebalancePositions, 2, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // labelRebalancePositions
            // 
            resources.ApplyResources(this.labelRebalancePositions, "labelRebalancePositions");
            this.labelRebalancePositions.Name = "labelRebalancePositions";
            // 
            // labelPercent
            // 
            resources.ApplyResources(this.labelPercent, "labelPercent");
            this.labelPercent.Name = "labelPercent";
            // 
            // labelRebalanceInfo
            // 
            resources.ApplyResources(this.labelRebalanceInfo, "labelRebalanceInfo");
            this.tableLayoutPanel4.SetColumnSpan(this.labelRebalanceInfo, 2);
            this.labelRebalanceInfo.Name = "labelRebalanceInfo";
            // 
            // numericRebalancePositions
            // 
            // 
            // 
            // 
            this.numericRebalancePositions.BackgroundStyle.Class = "";
            this.numericRebalancePositions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.numericRebalancePositions.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.numericRebalancePositions.DisplayFormat = "";
            resources.ApplyResources(this.numericRebalancePositions, "numericRebalancePositions");
            this.numericRebalancePositions.Increment = 1;
            this.numericRebalancePositions.MaxValue = 100;
            this.numericRebalancePositions.MinValue = 0;
            this.numericRebalancePositions.Name = "numericRebalancePositions";
            this.numericRebalancePositions.ShowUpDown = true;
            this.numericRebalancePositions.KeyPress += new KeyPressEventHandler(numeric_KeyPress);
            // 
            // groupEmail
            // 
            this.groupEmail.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tableLayoutPanel1.SetColumnSpan(this.groupEmail, 4);
            this.groupEmail.Controls.Add(this.panelEx7);
            resources.ApplyResources(this.groupEmail, "groupEmail");
            this.groupEmail.Name = "groupEmail";
            // 
            // 
            // 
            this.groupEmail.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupEmail.Style.BackColorGradientAngle = 90;
            this.groupEmail.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupEmail.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEmail.Style.BorderBottomWidth = 1;
            this.groupEmail.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupEmail.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEmail.Style.BorderLeftWidth = 1;
            this.groupEmail.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEmail.Style.BorderRightWidth = 1;
            this.groupEmail.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupEmail.Style.BorderTopWidth = 1;
            this.groupEmail.Style.CornerDiameter = 4;
            this.groupEmail.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupEmail.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupEmail.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupEmail.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupEmail.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupEmail.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // panelEx7
            // 
            this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx7.Controls.Add(this.tableLayoutPanel5);
            this.panelEx7.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx7, "panelEx7");
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx7.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.labelEmailOverLimit, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.labelEmail, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.checkBoxEmailOverLimit, 2, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // labelEmailOverLimit
            // 
            resources.ApplyResources(this.labelEmailOverLimit, "labelEmailOverLimit");
            this.labelEmailOverLimit.Name = "labelEmailOverLimit";
            // 
            // labelEmail
            // 
            resources.ApplyResources(this.labelEmail, "labelEmail");
            this.tableLayoutPanel5.SetColumnSpan(this.labelEmail, 4);
            this.labelEmail.Name = "labelEmail";
            // 
            // checkBoxEmailOverLimit
            // 
            // 
            // 
            // 
            this.checkBoxEmailOverLimit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxEmailOverLimit, "checkBoxEmailOverLimit");
            this.checkBoxEmailOverLimit.Name = "checkBoxEmailOverLimit";
            this.checkBoxEmailOverLimit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.Controls.Add(this.tableLayoutPanel1);
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx5, "panelEx5");
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            // 
            // FrmRealMarket
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx5);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRealMarket";
            this.Shown += new EventHandler(AssetActionsForm_Shown);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupActions.ResumeLayout(false);
            panelEx2.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            groupConditions.ResumeLayout(false);
            panelEx3.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBuyLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSellLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFlatLevel)).EndInit();
            groupRebalance.ResumeLayout(false);
            panelEx6.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRebalancePositions)).EndInit();
            groupEmail.ResumeLayout(false);
            panelEx7.ResumeLayout(false);
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            panelEx5.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Holds the non-control components, here styleManager1, so that Dispose can release them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private System.Windows.Forms.Label labelX1;
        private System.Windows.Forms.Label labelX2;
        /// <summary>
        /// Color swatches beside the two symbol labels, filled from the template's symbol0Color and
        /// symbol1Color.
        /// </summary>
        private System.Windows.Forms.Panel panelEx1;
        private System.Windows.Forms.Panel panelEx4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupActions;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private beeUI.beeTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label labelPosition;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboActionPosition;
        private DevComponents.Editors.ComboItem comboItemFlat;
        private DevComponents.Editors.ComboItem comboItemLong;
        private DevComponents.Editors.ComboItem comboItemShort;
        private DevComponents.DotNetBar.Controls.GroupPanel groupConditions;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private beeUI.beeTableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label labelBuyWhen;
        private System.Windows.Forms.Label labelSellWhen;
        private System.Windows.Forms.Label labelFlatWhen;
        private System.Windows.Forms.Label labelBuyAsset0;
        private System.Windows.Forms.Label labelBuyAsset1;
        private System.Windows.Forms.Label labelSellAsset0;
        private System.Windows.Forms.Label labelSellAsset1;
        /// <summary>
        /// Level inputs bounded to -10..10 with step 0.1. Each one uses numeric_KeyPress for
        /// separator handling.
        /// </summary>
        private DevComponents.Editors.DoubleInput numericBuyLevel;
        private DevComponents.Editors.DoubleInput numericSellLevel;
        private DevComponents.Editors.DoubleInput numericFlatLevel;
        private DevComponents.DotNetBar.Controls.GroupPanel groupRebalance;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private beeUI.beeTableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label labelRebalancePositions;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Label labelRebalanceInfo;
        /// <summary>
        /// Percent input bounded to 0..100 with step 1.
        /// </summary>
        private DevComponents.Editors.DoubleInput numericRebalancePositions;
        private DevComponents.DotNetBar.Controls.GroupPanel groupEmail;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private beeUI.beeTableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label labelEmailOverLimit;
        private System.Windows.Forms.Label labelEmail;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxEmailOverLimit;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.StyleManagerAmbient styleManager1;

        /// <summary>
        /// The pair being edited. It is null when the form is built by the private constructor.
        /// </summary>
        protected lorriTix.CointegrationPair PairData;

    }
}
