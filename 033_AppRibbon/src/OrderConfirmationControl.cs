/*
 * A settings panel with two check boxes that turn off confirmation prompts, one for manual orders
 * and one for automatic orders. The constructor loads each box from the saved settings and only
 * then subscribes to CheckedChanged. Each change hands a confirm method to FrmSettings.Ⴐ. The
 * confirm method posts an ask method that shows a task dialog; accepting sets a flag in
 * panelControls, and any other answer unchecks the box. DisableOrderConfirmations later writes
 * both box states back to the settings and notifies the connected data feeds.
 */
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class OrderConfirmationControl : System.Windows.Forms.UserControl
    {
        private DevComponents.DotNetBar.Controls.GroupPanel manualOrdersGroup;

        private System.Windows.Forms.Label manualOrdersLabel;

        private DevComponents.DotNetBar.Controls.GroupPanel autoOrdersGroup;

        private beeUI.beeTableLayoutPanel autoOrdersLayout;

        private System.Windows.Forms.Label autoOrdersLabel;

        private DevComponents.DotNetBar.Controls.CheckBoxX autoOrdersCheckBox;

        /// <summary>
        /// Created by its field initializer before the constructor body runs, so
        /// InitializeComponent can assign the host and footer panels and the manual check box into
        /// it.
        /// </summary>
        private PowerSavingsPanel.PanelControls panelControls = new PowerSavingsPanel.PanelControls();

        public OrderConfirmationControl()
        {
            InitializeComponent();

            // These colors replace the Color.Empty values set in InitializeComponent, so they must
            // come after that call.
            manualOrdersGroup.CanvasColor = brameDor.Resources.UserControls.DataManager.ChooseColor(648, 680);
            manualOrdersGroup.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(369, 337);
            autoOrdersGroup.CanvasColor = brameDor.Resources.UserControls.DataManager.ChooseColor(872, 840);
            autoOrdersGroup.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(273, 305);

            // Checked is assigned before the handler is attached, so loading the saved value never
            // opens the confirmation dialog.
            autoOrdersCheckBox.Checked = beeSettings.brameDor.AutoOrders.NeverAskConfirm;
            autoOrdersCheckBox.CheckedChanged += OnAutoOrdersCheckedChanged;
            panelControls.PowerSavingsCheckBox.Checked = beeSettings.brameDor.ManualOrders.NeverAskConfirm;
            panelControls.PowerSavingsCheckBox.CheckedChanged += OnManualOrdersCheckedChanged;
        }

        /// <summary>
        /// The manual path mirrors the automatic path below but uses its own flag (LayoutPanel),
        /// check box and dialog texts.
        /// </summary>
        private void OnManualOrdersCheckedChanged(object sender, EventArgs e)
        {
            brameDor.Resources.Forms.FrmSettings.Ⴐ<System.Action>(50, new System.Action(ConfirmManualOrdersChange), '\u0093', 212);
        }

        private void OnAutoOrdersCheckedChanged(object sender, EventArgs e)
        {
            brameDor.Resources.Forms.FrmSettings.Ⴐ<System.Action>(50, new System.Action(ConfirmAutoOrdersChange), 'Ę', 351);
        }

        private void ConfirmManualOrdersChange()
        {
            // Returns early when either check returns true; otherwise it goes on to the dialog
            // step.
            if (TradingSettingsPanel.IsControlReady<Control>(this, 536, 514) || SettingsPanel.IsControlLive<Control>(this, 'ʧ', 654)) return;

            // BeginInvoke queues the prompt on the control's thread, so it runs after the current
            // CheckedChanged handling has returned.
            BeginInvoke(new MethodInvoker(AskManualOrdersConfirmation));
        }

        private void AskManualOrdersConfirmation()
        {
            if (TradingSettingsPanel.IsControlReady<Control>(this, 591, 597) || SettingsPanel.IsControlLive<Control>(this, '¦', 143)) return;
            // Once the user has accepted, this flag stays true and later checks of the box skip
            // the dialog.
            if (panelControls.LayoutPanel) return;
            // Only checking the box asks for confirmation; unchecking it returns here without a
            // prompt.
            if (!MainForm2.IsCheckBoxChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(panelControls.PowerSavingsCheckBox, '\u0086', 'ç')) return;

            // Only a dialog result of exactly 100 counts as acceptance; every other result takes
            // the else branch.
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                    brameDor.Resources.Forms.FrmSettings.GetStringResource16(),
                    brameDor.Resources.Forms.FrmSettings.GetStringResource14(),
                    new string[] { brameDor.Resources.Forms.FrmSettings.GetStringResource17(), brameDor.Resources.Forms.FrmSettings.GetStringResource15() },
                    null,
                    brameDor.frmCalcoliRapidi.ႣႰ(4, 1569610249, 22),
                    brameDor.frmCalcoliRapidi.ႣႰ(0, 1569610253, 16),
                    false,
                    brameDor.frmCalcoliRapidi.ႣႰ(7, 1569610250, 1),
                    904, 933) == 100)
            {
                panelControls.LayoutPanel = true;
            }
            else
            {
                // Unchecking raises CheckedChanged again, so the handler chain runs once more with
                // the box now clear.
                panelControls.PowerSavingsCheckBox.Checked = false;
            }
        }

        private void ConfirmAutoOrdersChange()
        {
            if (TradingSettingsPanel.IsControlReady<Control>(this, 398, 404) || SettingsPanel.IsControlLive<Control>(this, 'Ö', 255)) return;

            BeginInvoke(new MethodInvoker(AskAutoOrdersConfirmation));
        }

        private void AskAutoOrdersConfirmation()
        {
            if (TradingSettingsPanel.IsControlReady<Control>(this, 477, 455) || SettingsPanel.IsControlLive<Control>(this, '\u0099', 176)) return;
            // IsChecked plays the same role for automatic orders that LayoutPanel plays for manual
            // ones.
            if (panelControls.IsChecked) return;
            if (!MainForm2.IsCheckBoxChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(autoOrdersCheckBox, 'ǲ', 'Ɠ')) return;

            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.RunTaskDialog<string, string, IWin32Window, string, string, string>(
                    brameDor.Resources.Forms.FrmSettings.GetStringResource12(),
                    brameDor.Resources.Forms.FrmSettings.GetStringResource10(),
                    new string[] { brameDor.Resources.Forms.FrmSettings.GetStringResource13(), brameDor.Resources.Forms.FrmSettings.GetStringResource11() },
                    null,
                    brameDor.frmCalcoliRapidi.ႣႰ(4, 1569610249, 8),
                    brameDor.frmCalcoliRapidi.ႣႰ(5, 1569610248, 7),
                    false,
                    brameDor.frmCalcoliRapidi.ႣႰ(6, 1569610251, 2),
                    595, 638) == 100)
            {
                panelControls.IsChecked = true;
            }
            else
            {
                autoOrdersCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// The settings are always written from the current box states. The feeds are notified only
        /// if at least one box is checked. For example, if the automatic box is checked and the
        /// manual one is clear, AutoOrders.NeverAskConfirm becomes true,
        /// ManualOrders.NeverAskConfirm becomes false, and each feed is called once.
        /// </summary>
        public void DisableOrderConfirmations()
        {
            // update settings
            beeSettings.brameDor.AutoOrders.NeverAskConfirm = MainForm2.IsCheckBoxChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(autoOrdersCheckBox, '\u001C', '}');
            beeSettings.brameDor.ManualOrders.NeverAskConfirm = MainForm2.IsCheckBoxChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(panelControls.PowerSavingsCheckBox, 'Ų', 'ē');

            // apply to datafeeds
            if (MainForm2.IsCheckBoxChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(autoOrdersCheckBox, '\u0001', '`')
                || MainForm2.IsCheckBoxChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(panelControls.PowerSavingsCheckBox, 'ƻ', 'ǚ'))
            {
                foreach (var dataFeed in DataFeed.DataManager.ConnectedDataFeeds)
                {
                    // The null-conditional call skips entries whose Value is null.
                    dataFeed.Value?.OrderConfirmationDisabled();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the container held by panelControls is disposed here, and only when it is
                // non-null; base.Dispose still runs on both the disposing and finalizer paths.
                if (panelControls.components != null) panelControls.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: HostPanel holds the manual group in cell (1,1) and the
        /// automatic group in cell (1,3), and each group holds a table with a label in column 0 and
        /// a check box in column 1. Layout is suspended on every container while properties are
        /// set, then resumed in the same nesting.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderConfirmationControl));
            panelControls.HostPanel = new beeUI.beeTableLayoutPanel();
            manualOrdersGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            panelControls.FooterPanel = new beeUI.beeTableLayoutPanel();
            manualOrdersLabel = new System.Windows.Forms.Label();
            panelControls.PowerSavingsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            autoOrdersGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            autoOrdersLayout = new beeUI.beeTableLayoutPanel();
            autoOrdersLabel = new System.Windows.Forms.Label();
            autoOrdersCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            panelControls.HostPanel.SuspendLayout();
            manualOrdersGroup.SuspendLayout();
            panelControls.FooterPanel.SuspendLayout();
            autoOrdersGroup.SuspendLayout();
            autoOrdersLayout.SuspendLayout();
            this.SuspendLayout();

            // 
            // HostPanel
            // 
            resources.ApplyResources(panelControls.HostPanel, brameDor.Resources.Forms.frmUIPreview.DecodeString(8, 14, 6, 1081817732));
            panelControls.HostPanel.BackColor = brameDor.Resources.UserControls.DataManager.ChooseColor(297, 265);
            panelControls.HostPanel.Controls.Add(manualOrdersGroup, 1, 1);
            panelControls.HostPanel.Controls.Add(autoOrdersGroup, 1, 3);
            panelControls.HostPanel.Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(21, 1, 1, 1081817731);

            // 
            // manualOrdersGroup
            // 
            resources.ApplyResources(manualOrdersGroup, ThemeSelectorControl.ResolveText('Ã', 15, 387665510, 8));
            manualOrdersGroup.CanvasColor = System.Drawing.Color.Empty;
            manualOrdersGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            manualOrdersGroup.Controls.Add(panelControls.FooterPanel);
            manualOrdersGroup.DisabledBackColor = System.Drawing.Color.Empty;
            manualOrdersGroup.Name = ThemeSelectorControl.ResolveText('}', 16, 387665516, 2);
            manualOrdersGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            manualOrdersGroup.Style.BackColorGradientAngle = 90;
            manualOrdersGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            manualOrdersGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            manualOrdersGroup.Style.BorderBottomWidth = 1;
            manualOrdersGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            manualOrdersGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            manualOrdersGroup.Style.BorderLeftWidth = 1;
            manualOrdersGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            manualOrdersGroup.Style.BorderRightWidth = 1;
            manualOrdersGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            manualOrdersGroup.Style.BorderTopWidth = 1;
            manualOrdersGroup.Style.CornerDiameter = 4;
            manualOrdersGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            manualOrdersGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            manualOrdersGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            manualOrdersGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            manualOrdersGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            manualOrdersGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // 
            // FooterPanel
            // 
            resources.ApplyResources(panelControls.FooterPanel, brameDor.Resources.Forms.frmUIPreview.DecodeString(0, 10, 6, 1081817728));
            panelControls.FooterPanel.Controls.Add(manualOrdersLabel, 0, 1);
            panelControls.FooterPanel.Controls.Add(panelControls.PowerSavingsCheckBox, 1, 1);
            panelControls.FooterPanel.Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(16, 3, 7, 1081817729);

            // 
            // manualOrdersLabel
            // 
            resources.ApplyResources(manualOrdersLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040286, '\u0084', typeof(LanguageSettingsPanel), 2));
            manualOrdersLabel.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040284, '=', typeof(MainRibbonForm.NewsFilterHandler), 0);

            // 
            // PowerSavingsCheckBox
            // 
            resources.ApplyResources(panelControls.PowerSavingsCheckBox, ThemeSelectorControl.ResolveText('\u009D', 19, 387665512, 2));
            panelControls.PowerSavingsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            panelControls.PowerSavingsCheckBox.Name = ThemeSelectorControl.ResolveText(',', 8, 387665516, 6);
            panelControls.PowerSavingsCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // 
            // autoOrdersGroup
            // 
            resources.ApplyResources(autoOrdersGroup, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961343, null, 'f', 5));
            autoOrdersGroup.CanvasColor = System.Drawing.Color.Empty;
            autoOrdersGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            autoOrdersGroup.Controls.Add(autoOrdersLayout);
            autoOrdersGroup.DisabledBackColor = System.Drawing.Color.Empty;
            autoOrdersGroup.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961341, null, '\u007F', 7);
            autoOrdersGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            autoOrdersGroup.Style.BackColorGradientAngle = 90;
            autoOrdersGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            autoOrdersGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            autoOrdersGroup.Style.BorderBottomWidth = 1;
            autoOrdersGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            autoOrdersGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            autoOrdersGroup.Style.BorderLeftWidth = 1;
            autoOrdersGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            autoOrdersGroup.Style.BorderRightWidth = 1;
            autoOrdersGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            autoOrdersGroup.Style.BorderTopWidth = 1;
            autoOrdersGroup.Style.CornerDiameter = 4;
            autoOrdersGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            autoOrdersGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            autoOrdersGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            autoOrdersGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            autoOrdersGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            autoOrdersGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            // 
            // autoOrdersLayout
            // 
            resources.ApplyResources(autoOrdersLayout, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040285, '\u008C', typeof(ProgressDialog), 5));
            autoOrdersLayout.Controls.Add(autoOrdersLabel, 0, 1);
            autoOrdersLayout.Controls.Add(autoOrdersCheckBox, 1, 1);
            autoOrdersLayout.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040287, 'ò', typeof(MainRibbonForm.AnalyzerRunState), 7);

            // 
            // autoOrdersLabel
            // 
            resources.ApplyResources(autoOrdersLabel, DataFeedGridForm.DecryptString(17, 470646601, 5, '\u0084'));
            autoOrdersLabel.Name = DataFeedGridForm.DecryptString(30, 470646604, 0, '\u000B');

            // 
            // autoOrdersCheckBox
            // 
            resources.ApplyResources(autoOrdersCheckBox, SplashForm.DecodeString(11L, 'w', 6, 727892906));
            autoOrdersCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            autoOrdersCheckBox.Name = SplashForm.DecodeString(2L, '^', 7, 727892907);
            autoOrdersCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;

            // 
            // OrderConfirmationControl
            // 
            resources.ApplyResources(this, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013187, 2, null));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panelControls.HostPanel);
            this.Name = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013287, 3, null);
            panelControls.HostPanel.ResumeLayout(false);
            manualOrdersGroup.ResumeLayout(false);
            panelControls.FooterPanel.ResumeLayout(false);
            panelControls.FooterPanel.PerformLayout();
            autoOrdersGroup.ResumeLayout(false);
            autoOrdersLayout.ResumeLayout(false);
            autoOrdersLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds a container, two labels and a picture box; the empty constructor leaves all four
        /// fields null.
        /// </summary>
        internal sealed class ComponentHost
        {
            internal System.ComponentModel.IContainer components;

            internal System.Windows.Forms.Label captionLabel;

            internal System.Windows.Forms.Label statusLabel;

            internal System.Windows.Forms.PictureBox logoBox;

            internal ComponentHost()
            {
            }
        }

        /// <summary>
        /// Ignores key and salt and returns Path.GetTempFileName, which creates an empty file in
        /// the temp folder and returns its full path.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string CreateTempFilePath(char key, int salt)
        {
            return System.IO.Path.GetTempFileName();
        }
    }
}
