/*
 * A WinForms control that reports progress with a count, a progress bar, the elapsed time and an
 * estimate of the time left. The caller passes current and total values to UpdateRateDisplay, and
 * elapsed time is measured from when the control was constructed. HideOptionalControls switches
 * the panel to a finished state that shows only the footer text. Clicking the button raises
 * Confirmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChartDialogs
{
    internal sealed class OptionsPanel : UserControl
    {
        private const string TimeFormat = @"hh\:mm\:ss";
        private const string NoEstimateText = "-";
        private const string CompletedText = "Completed.";

        /// <summary>
        /// Highest current value accepted so far; it starts at zero.
        /// </summary>
        private int lastValue;
        private IContainer components;
        private DateTime startTime;
        private DevComponents.DotNetBar.PanelEx HostPanel;
        private Label TitleLabel;
        private Label ValueLabel;

        public DevComponents.DotNetBar.ButtonX ApplyButton;
        public Label HeaderLabel;
        public Label DetailLabel;
        public Label StatusLabel;
        private Label CountLabel;
        public Label FooterLabel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;

        public event EventHandler Confirmed;

        public OptionsPanel()
        {
            startTime = DateTime.Now;
            InitializeComponent();
        }

        public void UpdateRateDisplay(int current, int total)
        {
            // Drops updates that go backwards so the bar never moves back; an equal value still
            // refreshes the display.
            if (current < lastValue)
                return;

            lastValue = current;
            StatusLabel.Text = string.Concat(current.ToString(), " / ", total.ToString());

            progressBar.Maximum = total;
            progressBar.Value = current;

            TimeSpan elapsed = DateTime.Now.Subtract(startTime);
            HeaderLabel.Text = elapsed.ToString(TimeFormat);

            long elapsedTicks = DateTime.Now.Ticks - startTime.Ticks;

            if (current > 0 && elapsedTicks > 0 && total > 0)
            {
                // Remaining time is elapsed × total ÷ current − elapsed. For example, 30 s elapsed
                // at 25 of 100 gives 120 − 30 = 90 s.
                TimeSpan remaining = TimeSpan.FromTicks(elapsedTicks * total / current - elapsedTicks);
                DetailLabel.Text = remaining.ToString(TimeFormat);
                return;
            }

            // Reached when current, total or the elapsed ticks are zero or less, because no rate
            // can be derived.
            DetailLabel.Text = NoEstimateText;
        }

        public void HideOptionalControls()
        {
            FooterLabel.Text = CompletedText;
            FooterLabel.Height = 160;
            FooterLabel.TextAlign = ContentAlignment.BottomCenter;

            StatusLabel.Visible = false;
            DetailLabel.Visible = false;
            HeaderLabel.Visible = false;
            CountLabel.Visible = false;
            TitleLabel.Visible = false;
            ValueLabel.Visible = false;
            progressBar.Visible = false;
            ApplyButton.Visible = false;
        }

        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            // The delegate is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave it null.
            EventHandler handler = Confirmed;
            if (handler == null)
                return;

            handler(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most text, sizes and positions come from the resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsPanel));
            this.ApplyButton = new DevComponents.DotNetBar.ButtonX();
            this.HeaderLabel = new Label();
            this.TitleLabel = new Label();
            this.DetailLabel = new Label();
            this.ValueLabel = new Label();
            this.StatusLabel = new Label();
            this.CountLabel = new Label();
            this.FooterLabel = new Label();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.HostPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel.SuspendLayout();
            this.HostPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ApplyButton
            // 
            this.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
            this.layoutPanel.SetColumnSpan(this.ApplyButton, 2);
            resources.ApplyResources(this.ApplyButton, "ApplyButton");
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ApplyButton.Click += new EventHandler(this.OnApplyButtonClick);
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.BackColor = Color.Transparent;
            this.HeaderLabel.Name = "HeaderLabel";
            // 
            // TitleLabel
            // 
            resources.ApplyResources(this.TitleLabel, "TitleLabel");
            this.TitleLabel.BackColor = Color.Transparent;
            this.TitleLabel.Name = "TitleLabel";
            // 
            // DetailLabel
            // 
            resources.ApplyResources(this.DetailLabel, "DetailLabel");
            this.DetailLabel.BackColor = Color.Transparent;
            this.DetailLabel.Name = "DetailLabel";
            // 
            // ValueLabel
            // 
            resources.ApplyResources(this.ValueLabel, "ValueLabel");
            this.ValueLabel.BackColor = Color.Transparent;
            this.ValueLabel.Name = "ValueLabel";
            // 
            // StatusLabel
            // 
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            this.StatusLabel.BackColor = Color.Transparent;
            this.StatusLabel.Name = "StatusLabel";
            // 
            // CountLabel
            // 
            resources.ApplyResources(this.CountLabel, "CountLabel");
            this.CountLabel.BackColor = Color.Transparent;
            this.CountLabel.Name = "CountLabel";
            // 
            // FooterLabel
            // 
            this.FooterLabel.BackColor = Color.Transparent;
            this.layoutPanel.SetColumnSpan(this.FooterLabel, 2);
            resources.ApplyResources(this.FooterLabel, "FooterLabel");
            this.FooterLabel.Name = "FooterLabel";
            // 
            // layoutPanel
            // 
            resources.ApplyResources(this.layoutPanel, "layoutPanel");
            this.layoutPanel.Controls.Add(this.ApplyButton, 1, 9);
            this.layoutPanel.Controls.Add(this.HeaderLabel, 2, 5);
            this.layoutPanel.Controls.Add(this.DetailLabel, 2, 4);
            this.layoutPanel.Controls.Add(this.StatusLabel, 2, 3);
            this.layoutPanel.Controls.Add(this.TitleLabel, 1, 5);
            this.layoutPanel.Controls.Add(this.ValueLabel, 1, 4);
            this.layoutPanel.Controls.Add(this.CountLabel, 1, 3);
            this.layoutPanel.Controls.Add(this.FooterLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.progressBar, 1, 7);
            this.layoutPanel.Name = "layoutPanel";
            // 
            // progressBar
            // 
            this.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.progressBar, 2);
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // HostPanel
            // 
            this.HostPanel.CanvasColor = SystemColors.Control;
            this.HostPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HostPanel.Controls.Add(this.layoutPanel);
            this.HostPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.HostPanel, "HostPanel");
            this.HostPanel.Name = "HostPanel";
            this.HostPanel.Style.Alignment = StringAlignment.Center;
            this.HostPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.HostPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.HostPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.HostPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.HostPanel.Style.GradientAngle = 90;
            // 
            // OptionsPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.HostPanel);
            resources.ApplyResources(this, "$this");
            this.Name = "OptionsPanel";
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.HostPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
