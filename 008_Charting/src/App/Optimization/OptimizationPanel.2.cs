/*
 * Builds the panel's control tree: a bordered container panel holds one table layout, into which
 * four labels, four drop-down lists, a button, a numeric input and twelve check boxes are placed
 * by column and row. Captions, sizes and other localized properties come from the resource
 * manager, one key per control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace App.Optimization
{
    internal sealed partial class OptimizationPanel : UserControl
    {
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label primaryLabel;
        private System.Windows.Forms.Label secondaryLabel;
        private System.Windows.Forms.Label tertiaryLabel;
        private ComboItem primaryItem1;
        private ComboItem primaryItem2;
        private ComboItem primaryItem3;
        private ComboItem primaryItem4;
        private ComboItem primaryItem5;
        private ComboItem primaryItem6;
        private ComboItem primaryItem7;
        private ComboItem primaryItem8;
        private ComboItem primaryItem9;
        private ComboItem primaryItem10;
        internal ComboBoxEx primaryCombo;
        internal ButtonX actionButton;
        private ComboItem secondaryItem1;
        private ComboItem secondaryItem2;
        internal ComboBoxEx secondaryCombo;
        internal IntegerInput valueInput;
        internal ComboBoxEx tertiaryCombo;
        private ComboItem tertiaryItem1;
        private ComboItem tertiaryItem2;
        internal CheckBoxX enableCheck;
        internal ComboBoxEx quaternaryCombo;
        private ComboItem quaternaryItem1;
        private ComboItem quaternaryItem2;
        internal CheckBoxX checkBoxA;
        internal CheckBoxX checkBoxB;
        internal CheckBoxX checkBoxC;
        internal CheckBoxX checkBoxD;
        internal CheckBoxX checkBoxE;
        internal CheckBoxX checkBoxF;
        internal CheckBoxX checkBoxG;
        internal CheckBoxX checkBoxH;
        internal CheckBoxX checkBoxI;
        internal CheckBoxX checkBoxJ;
        internal CheckBoxX checkBoxK;
        private PanelEx containerPanel;

        /// <summary>
        /// Layout is suspended and valueInput is held in BeginInit before any property is set, then
        /// resumed at the end, so the table lays out once instead of once per added control.
        /// primaryCombo sits in column 2 of row 1 beside actionButton in column 4, and the other
        /// editors sit in column 4. The check boxes fill column 1 from row 5 down, with checkBoxK
        /// in row 6 above checkBoxA in row 7.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptimizationPanel));
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            valueLabel = new System.Windows.Forms.Label();
            primaryLabel = new System.Windows.Forms.Label();
            tertiaryLabel = new System.Windows.Forms.Label();
            secondaryLabel = new System.Windows.Forms.Label();
            primaryCombo = new ComboBoxEx();
            primaryItem1 = new ComboItem();
            primaryItem2 = new ComboItem();
            primaryItem3 = new ComboItem();
            primaryItem4 = new ComboItem();
            primaryItem5 = new ComboItem();
            primaryItem6 = new ComboItem();
            primaryItem7 = new ComboItem();
            primaryItem8 = new ComboItem();
            primaryItem9 = new ComboItem();
            primaryItem10 = new ComboItem();
            actionButton = new ButtonX();
            secondaryCombo = new ComboBoxEx();
            secondaryItem1 = new ComboItem();
            secondaryItem2 = new ComboItem();
            valueInput = new IntegerInput();
            tertiaryCombo = new ComboBoxEx();
            tertiaryItem1 = new ComboItem();
            tertiaryItem2 = new ComboItem();
            enableCheck = new CheckBoxX();
            quaternaryCombo = new ComboBoxEx();
            quaternaryItem1 = new ComboItem();
            quaternaryItem2 = new ComboItem();
            checkBoxA = new CheckBoxX();
            checkBoxB = new CheckBoxX();
            checkBoxC = new CheckBoxX();
            checkBoxD = new CheckBoxX();
            checkBoxE = new CheckBoxX();
            checkBoxF = new CheckBoxX();
            checkBoxG = new CheckBoxX();
            checkBoxH = new CheckBoxX();
            checkBoxI = new CheckBoxX();
            checkBoxJ = new CheckBoxX();
            checkBoxK = new CheckBoxX();
            containerPanel = new PanelEx();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)valueInput).BeginInit();
            containerPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = beeChart.Resources.frmSelectChartGroup.Ⴗ(113, 105);
            resources.ApplyResources(tableLayoutPanel, KeyLookup.Ⴀ(7, 1875831088, null, null));
            tableLayoutPanel.Controls.Add(valueLabel, 1, 3);
            tableLayoutPanel.Controls.Add(primaryLabel, 1, 1);
            tableLayoutPanel.Controls.Add(tertiaryLabel, 1, 4);
            tableLayoutPanel.Controls.Add(secondaryLabel, 1, 2);
            tableLayoutPanel.Controls.Add(primaryCombo, 2, 1);
            tableLayoutPanel.Controls.Add(actionButton, 4, 1);
            tableLayoutPanel.Controls.Add(secondaryCombo, 4, 2);
            tableLayoutPanel.Controls.Add(valueInput, 4, 3);
            tableLayoutPanel.Controls.Add(tertiaryCombo, 4, 4);
            tableLayoutPanel.Controls.Add(enableCheck, 1, 5);
            tableLayoutPanel.Controls.Add(quaternaryCombo, 4, 5);
            tableLayoutPanel.Controls.Add(checkBoxA, 1, 7);
            tableLayoutPanel.Controls.Add(checkBoxB, 1, 8);
            tableLayoutPanel.Controls.Add(checkBoxC, 1, 9);
            tableLayoutPanel.Controls.Add(checkBoxD, 1, 10);
            tableLayoutPanel.Controls.Add(checkBoxE, 1, 11);
            tableLayoutPanel.Controls.Add(checkBoxF, 1, 12);
            tableLayoutPanel.Controls.Add(checkBoxG, 1, 13);
            tableLayoutPanel.Controls.Add(checkBoxH, 1, 14);
            tableLayoutPanel.Controls.Add(checkBoxI, 1, 15);
            tableLayoutPanel.Controls.Add(checkBoxJ, 1, 16);
            tableLayoutPanel.Controls.Add(checkBoxK, 1, 6);
            tableLayoutPanel.Name = KeyLookup.Ⴀ(0, 1875831095, null, null);
            // 
            // valueLabel
            // 
            resources.ApplyResources(valueLabel, beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 3, 15, 1494713999));
            tableLayoutPanel.SetColumnSpan(valueLabel, 2);
            valueLabel.Name = beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 8, 0, 1494713988);
            // 
            // primaryLabel
            // 
            resources.ApplyResources(primaryLabel, BarDataEditor.DecodeString(3, 477952084, null, null));
            primaryLabel.Name = BarDataEditor.DecodeString(3, 477952084, null, null);
            // 
            // tertiaryLabel
            // 
            resources.ApplyResources(tertiaryLabel, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304653, 0, 22));
            tableLayoutPanel.SetColumnSpan(tertiaryLabel, 2);
            tertiaryLabel.Name = beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304645, 8, 29);
            // 
            // secondaryLabel
            // 
            resources.ApplyResources(secondaryLabel, beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 4, 7, 1494713925));
            tableLayoutPanel.SetColumnSpan(secondaryLabel, 2);
            secondaryLabel.Name = beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 4, 9, 1494713925);
            // 
            // primaryCombo
            // 
            primaryCombo.DisplayMember = ParameterDialog.LookupString(815284912, 1, 14L);
            resources.ApplyResources(primaryCombo, BarDataEditor.DecodeString(2, 477952013, null, null));
            primaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
            primaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            primaryCombo.FormattingEnabled = true;
            primaryCombo.Items.AddRange(new object[] { primaryItem1, primaryItem2, primaryItem3, primaryItem4, primaryItem5, primaryItem6, primaryItem7, primaryItem8, primaryItem9, primaryItem10 });
            primaryCombo.Name = BarDataEditor.DecodeString(8, 477952007, null, null);
            primaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // primaryItem1
            // 
            resources.ApplyResources(primaryItem1, KeyLookup.Ⴀ(8, 1875831047, null, null));
            // 
            // primaryItem2
            // 
            resources.ApplyResources(primaryItem2, OcoPairDialog.DecodeString(27, null, 2, 1562257219));
            // 
            // primaryItem3
            // 
            resources.ApplyResources(primaryItem3, BarDataEditor.DecodeString(4, 477952255, null, null));
            // 
            // primaryItem4
            // 
            resources.ApplyResources(primaryItem4, OcoPairDialog.DecodeString(20, null, 0, 1562257367));
            // 
            // primaryItem5
            // 
            resources.ApplyResources(primaryItem5, KeyLookup.Ⴀ(7, 1875831209, null, null));
            // 
            // primaryItem6
            // 
            resources.ApplyResources(primaryItem6, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975855, 6, typeof(beeChart.ctlChart2.OnGetCrosshairStatusDelegate)));
            // 
            // primaryItem7
            // 
            resources.ApplyResources(primaryItem7, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304958, 0, 31));
            // 
            // primaryItem8
            // 
            resources.ApplyResources(primaryItem8, BarDataEditor.DecodeString(3, 477952103, null, null));
            // 
            // primaryItem9
            // 
            resources.ApplyResources(primaryItem9, beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 7, 6, 1494713956));
            // 
            // primaryItem10
            // 
            resources.ApplyResources(primaryItem10, KeyLookup.Ⴀ(3, 1875831210, null, null));
            // 
            // actionButton
            // 
            actionButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(actionButton, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975790, 5, typeof(ParameterDialog)));
            actionButton.Name = beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975785, 2, typeof(ExpertSummary));
            actionButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // secondaryCombo
            // 
            secondaryCombo.DisplayMember = ParameterDialog.LookupString(815284916, 5, 13L);
            resources.ApplyResources(secondaryCombo, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975765, 2, typeof(OcoPairDialog.OrderKeyCache)));
            secondaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
            secondaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            secondaryCombo.FormattingEnabled = true;
            secondaryCombo.Items.AddRange(new object[] { secondaryItem1, secondaryItem2 });
            secondaryCombo.Name = beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975761, 6, typeof(beeChart.ctlChart2.ႥႼႳ));
            secondaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // secondaryItem1
            // 
            resources.ApplyResources(secondaryItem1, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975770, 7, typeof(beeChart.Resources.ctlChartRibbon)));
            // 
            // secondaryItem2
            // 
            resources.ApplyResources(secondaryItem2, BarDataEditor.DecodeString(7, 477952003, null, null));
            // 
            // valueInput
            // 
            valueInput.BackgroundStyle.Class = BarDataEditor.DecodeString(3, 477952072, null, null);
            valueInput.BackgroundStyle.CornerType = eCornerType.Square;
            valueInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(valueInput, BarDataEditor.DecodeString(1, 477952408, null, null));
            valueInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Left;
            valueInput.MinValue = 0;
            valueInput.Name = BarDataEditor.DecodeString(7, 477952414, null, null);
            valueInput.ShowUpDown = true;
            // 
            // tertiaryCombo
            // 
            tertiaryCombo.DisplayMember = ParameterDialog.LookupString(815284913, 0, 0L);
            resources.ApplyResources(tertiaryCombo, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304948, 1, 10));
            tertiaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
            tertiaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            tertiaryCombo.FormattingEnabled = true;
            tertiaryCombo.Items.AddRange(new object[] { tertiaryItem1, tertiaryItem2 });
            tertiaryCombo.Name = beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304944, 5, 5);
            tertiaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // tertiaryItem1
            // 
            resources.ApplyResources(tertiaryItem1, KeyLookup.Ⴀ(8, 1875831212, null, null));
            // 
            // tertiaryItem2
            // 
            resources.ApplyResources(tertiaryItem2, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975851, 7, typeof(beeChart.ctlChart2.ႥႼႷ)));
            // 
            // enableCheck
            // 
            enableCheck.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(enableCheck, 2);
            resources.ApplyResources(enableCheck, KeyLookup.Ⴀ(1, 1875831198, null, null));
            enableCheck.Name = KeyLookup.Ⴀ(6, 1875831193, null, null);
            enableCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // quaternaryCombo
            // 
            quaternaryCombo.DisplayMember = ParameterDialog.LookupString(815284914, 3, 15L);
            resources.ApplyResources(quaternaryCombo, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975784, 6, typeof(ExpertAdvisorPanel.SignalItemClosure)));
            quaternaryCombo.DrawMode = DrawMode.OwnerDrawFixed;
            quaternaryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            quaternaryCombo.FormattingEnabled = true;
            quaternaryCombo.Items.AddRange(new object[] { quaternaryItem1, quaternaryItem2 });
            quaternaryCombo.Name = beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975791, 1, typeof(beeChart.ctlChart2.ႥႤႨ));
            quaternaryCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // quaternaryItem1
            // 
            resources.ApplyResources(quaternaryItem1, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304747, 0, 25));
            // 
            // quaternaryItem2
            // 
            resources.ApplyResources(quaternaryItem2, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304726, 7, 27));
            // 
            // checkBoxA
            // 
            checkBoxA.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxA, 2);
            resources.ApplyResources(checkBoxA, beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975774, 4, typeof(OcoPairDialog)));
            checkBoxA.Name = beeChart.Resources.beeAnalyzerDialogManager.Ⴃ(1670975770, 0, typeof(ExpertAdvisorPanel.EmptyClosure));
            checkBoxA.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxB
            // 
            checkBoxB.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxB, 2);
            resources.ApplyResources(checkBoxB, BarDataEditor.DecodeString(5, 477952411, null, null));
            checkBoxB.Name = BarDataEditor.DecodeString(0, 477952414, null, null);
            checkBoxB.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxC
            // 
            checkBoxC.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxC, 2);
            resources.ApplyResources(checkBoxC, OcoPairDialog.DecodeString(7, null, 2, 1562257358));
            checkBoxC.Name = OcoPairDialog.DecodeString(30, null, 7, 1562257355);
            checkBoxC.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxD
            // 
            checkBoxD.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxD, 2);
            resources.ApplyResources(checkBoxD, beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 2, 13, 1494713904));
            checkBoxD.Name = beeChart.Resources.frmOptimizeParameter.ႨႳ(null, 2, 14, 1494713904);
            checkBoxD.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxE
            // 
            checkBoxE.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxE, 2);
            resources.ApplyResources(checkBoxE, BarDataEditor.DecodeString(2, 477952025, null, null));
            checkBoxE.Name = BarDataEditor.DecodeString(5, 477952030, null, null);
            checkBoxE.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxF
            // 
            checkBoxF.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxF, 2);
            resources.ApplyResources(checkBoxF, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304915, 0, 25));
            checkBoxF.Name = beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304919, 4, 24);
            checkBoxF.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxG
            // 
            checkBoxG.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxG, 2);
            resources.ApplyResources(checkBoxG, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304766, 3, 4));
            checkBoxG.Name = beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304766, 3, 6);
            checkBoxG.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxH
            // 
            checkBoxH.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxH, 2);
            resources.ApplyResources(checkBoxH, beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304740, 8, 23));
            checkBoxH.Name = beeChart.Resources.frmOptimizeParameter.Ⴃ(1097304748, 0, 21);
            checkBoxH.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxI
            // 
            checkBoxI.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxI, 2);
            resources.ApplyResources(checkBoxI, BarDataEditor.DecodeString(6, 477952405, null, null));
            checkBoxI.Name = BarDataEditor.DecodeString(6, 477952405, null, null);
            checkBoxI.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxJ
            // 
            checkBoxJ.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxJ, 2);
            resources.ApplyResources(checkBoxJ, BarDataEditor.DecodeString(7, 477952230, null, null));
            checkBoxJ.Name = BarDataEditor.DecodeString(5, 477952228, null, null);
            checkBoxJ.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxK
            // 
            checkBoxK.BackgroundStyle.CornerType = eCornerType.Square;
            tableLayoutPanel.SetColumnSpan(checkBoxK, 2);
            resources.ApplyResources(checkBoxK, BarDataEditor.DecodeString(3, 477952105, null, null));
            checkBoxK.Name = BarDataEditor.DecodeString(8, 477952098, null, null);
            checkBoxK.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // containerPanel
            // 
            containerPanel.CanvasColor = SystemColors.Control;
            containerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            containerPanel.Controls.Add(tableLayoutPanel);
            containerPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(containerPanel, OcoPairDialog.DecodeString(11, null, 4, 1562257217));
            containerPanel.Name = OcoPairDialog.DecodeString(23, null, 1, 1562257220);
            containerPanel.Style.Alignment = StringAlignment.Center;
            containerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            containerPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            containerPanel.Style.Border = eBorderType.SingleLine;
            containerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            containerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            containerPanel.Style.GradientAngle = 90;
            // 
            // OptimizationPanel
            // 
            resources.ApplyResources(this, BarDataEditor.DecodeString(0, 477952233, null, null));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(containerPanel);
            DoubleBuffered = true;
            Name = ParameterDialog.LookupString(815284898, 0, 10L);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)valueInput).EndInit();
            containerPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
