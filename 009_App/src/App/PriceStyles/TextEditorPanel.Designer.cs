using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.PriceStyles
{
    internal sealed class TextEditorPanel : UserControl
    {
        public string ContentText;
        private IContainer components;

        private PanelEx contentPanel;

        private TextBoxX textBox;

        internal static byte[] resourceBytes;

        private beeTableLayoutPanel tableLayout;

        public TextEditorPanel(string text)
        {
            InitializeComponent();
            PriceStyleSettingsForm3.SetControlText2<string, Control>(textBox, text, 502, 'Ƅ');
        }

        public void ReadContent()
        {
            ContentText = SignalColorPanel.GetControlText<Control>(textBox, 977, 977);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            contentPanel = new PanelEx();
            tableLayout = new beeTableLayoutPanel();
            textBox = new TextBoxX();
            FootprintSettingsForm.ShowControl<Control>(contentPanel, 'ʒ', 689);
            FootprintSettingsForm.ShowControl<Control>(tableLayout, 'Ě', 313);
            FootprintSettingsForm.SuspendAndRefresh<Control>(this, 853, 786);
            CollectionHelpers.SetPanelColor<PanelEx>(contentPanel, Color.Empty, 517, 636);
            miraFen.Resources.ctlSidebarAlerts.SetColorSchemeStyle<PanelEx>(contentPanel, eDotNetBarStyle.StyleManagerControlled, 371, 339);
            ObjectPropertiesPanel.GetControlCollection<Control>(contentPanel, 184, '½').Add(tableLayout);
            CollectionHelpers.SetPanelColor<PanelEx>(contentPanel, Color.Empty, 308, 334);
            KagiStyleSettingsForm.SetControlDock<Control>(contentPanel, DockStyle.Fill, 246, 'ê');
            BinaryExtensions.PlaceControl<Control>(contentPanel, new Point(0, 0), 911, 930);
            PriceStyleOptionsPanel.SetControlName<Control, string>(contentPanel, miraFen.Resources.Images.GetString(0L, 1376436805, 5), 374, 258);
            ControlLayoutHelper.SetControlSize<Control>(contentPanel, new Size(454, 394), '½', 232);
            ParameterRangeDialog.SetAlignment<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle<PanelEx>(contentPanel, 1003, 965), StringAlignment.Center, 446, 'Ǆ');
            AreaSettingsForm.ApplyColorScheme<ColorEx>(miraFen.Resources.chartBacktest.GetBackColor1<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle<PanelEx>(contentPanel, 649, 679), 330, 'š'), eColorSchemePart.PanelBackground, '\u000B', '5');
            RealTimeVolumePanel.SetBorderType<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle<PanelEx>(contentPanel, 297, 263), eBorderType.SingleLine, 518, 572);
            AreaSettingsForm.ApplyColorScheme<ColorEx>(LineOnCloseSettingsForm.GetBorderColor<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle<PanelEx>(contentPanel, 591, 609), 822, '̵'), eColorSchemePart.PanelBorder, 'ƥ', 'ƛ');
            AreaSettingsForm.ApplyColorScheme<ColorEx>(VolumeOverlayOptionsPanel.GetItemForeColor<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle<PanelEx>(contentPanel, 496, 478), 734, 678), eColorSchemePart.PanelText, 'δ', 'Ί');
            CollectionHelpers.SetGradientAngle<ItemStyle>(miraFen.Resources.ctlSidebarBacktest.GetPanelStyle<PanelEx>(contentPanel, 593, 639), 90, 44, 50);
            StampedText.ApplyControlLayout<Control>(contentPanel, 0, 999, 996);
            TypeHelpers.SetColumnCount<TableLayoutPanel>(tableLayout, 3, '\u0099', 186);
            miraFen.ctlStrategySettingsBrokerCosts.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(KagiStyleSettingsForm.GetColumnStyles<TableLayoutPanel>(tableLayout, 1019, 1000), new ColumnStyle(SizeType.Absolute, 8f), 99, 30);
            miraFen.ctlStrategySettingsBrokerCosts.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(KagiStyleSettingsForm.GetColumnStyles<TableLayoutPanel>(tableLayout, 426, 441), new ColumnStyle(SizeType.Percent, 100f), 7, 122);
            miraFen.ctlStrategySettingsBrokerCosts.AddColumnStyle<TableLayoutColumnStyleCollection, ColumnStyle>(KagiStyleSettingsForm.GetColumnStyles<TableLayoutPanel>(tableLayout, 984, 971), new ColumnStyle(SizeType.Absolute, 8f), 551, 602);
            miraFen.Resources.ctlSidebarExpert.AddControlAt<TableLayoutControlCollection, Control>(ControlLayoutHelper.GetLayoutControls<TableLayoutPanel>(tableLayout, 697, 'ʪ'), textBox, 1, 1, 'Ş', 281);
            KagiStyleSettingsForm.SetControlDock<Control>(tableLayout, DockStyle.Fill, 996, 'ϸ');
            BinaryExtensions.PlaceControl<Control>(tableLayout, new Point(0, 0), 617, 580);
            PriceStyleOptionsPanel.SetControlName<Control, string>(tableLayout, miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 6, 736734933, 14L), 378, 270);
            NodeEventArgs.SetRowCount<TableLayoutPanel>(tableLayout, 3, 860, '̄');
            PriceStyleTpoForm.AddRowStyle<TableLayoutRowStyleCollection, RowStyle>(miraFen.Resources.frmSelectChartGroup.GetRowStyles<TableLayoutPanel>(tableLayout, 778, 893), new RowStyle(SizeType.Absolute, 8f), 294, 383);
            PriceStyleTpoForm.AddRowStyle<TableLayoutRowStyleCollection, RowStyle>(miraFen.Resources.frmSelectChartGroup.GetRowStyles<TableLayoutPanel>(tableLayout, 23, 96), new RowStyle(SizeType.Percent, 100f), 495, 438);
            miraFen.Resources.frmSelectChartGroup.GetRowStyles<TableLayoutPanel>(tableLayout, 653, 762).Add(new RowStyle(SizeType.Absolute, 8f));
            ((Control)tableLayout).Size = new Size(454, 394);
            ((Control)tableLayout).TabIndex = 0;
            textBox.Border.Class = RenkoSettingsControl.GetString(7, 15L, 1868265862);
            textBox.Border.CornerType = eCornerType.Square;
            ((Control)textBox).Dock = DockStyle.Fill;
            ((Control)textBox).Location = new Point(11, 11);
            ((TextBoxBase)textBox).Multiline = true;
            ((Control)textBox).Name = RenkoSettingsControl.GetString(3, 2L, 1868265891);
            textBox.PreventEnterBeep = true;
            ((TextBox)textBox).ScrollBars = ScrollBars.Both;
            ((Control)textBox).Size = new Size(432, 372);
            ((Control)textBox).TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(contentPanel);
            DoubleBuffered = true;
            base.Font = new Font(miraFen.Resources.beeAnalyzerDialogManager.GetString(null, 2, 736734936, 11L), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Margin = new Padding(4, 3, 4, 3);
            base.Name = miraFen.Resources.ctlChartRibbon.GetString(15, 1049562389, 7);
            base.Size = new Size(454, 394);
            ((Control)contentPanel).ResumeLayout(false);
            ((Control)tableLayout).ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
