using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.ChartSettings
{
	internal sealed class ChartSettingsPanel : UserControl
	{
		private const string TimeFormat = "c";

		public ButtonX ApplyButton;

		public Label HighLabel;

		private Label highCaption;

		public Label ElapsedLabel;

		public Label LowLabel;

		private Label lowCaption;

		public Label StatusLabel;

		private ProgressBarX progressBar;

		private Label elapsedCaption;

		private beeTableLayoutPanel tableLayoutPanel;

		private PanelEx panel;

		private IContainer components;

		private DateTime startedAt;

		private int currentValue;

		public event EventHandler Changed;

		public void UpdateProgress(int current, int total)
		{
			if (current < currentValue)
			{
				return;
			}
			currentValue = current;
			LowLabel.Text = current.ToString() + "~" + total.ToString();
			progressBar.Maximum = total;
			progressBar.Value = current;
			TimeSpan elapsed = DateTime.Now - startedAt;
			HighLabel.Text = elapsed.ToString(TimeFormat);
			long num = DateTime.Now.Ticks - startedAt.Ticks;
			if (current > 0 && num > 0 && total > 0)
			{
				TimeSpan remaining = TimeSpan.FromTicks(num * total / current - num);
				ElapsedLabel.Text = remaining.ToString(TimeFormat);
			}
			else
			{
				ElapsedLabel.Text = "-";
			}
		}

		public void ResetLabelVisibility()
		{
			StatusLabel.Text = "Optimization stopped.";
			StatusLabel.Height = 160;
			StatusLabel.TextAlign = ContentAlignment.BottomCenter;
			LowLabel.Visible = false;
			ElapsedLabel.Visible = false;
			HighLabel.Visible = false;
			lowCaption.Visible = false;
			highCaption.Visible = false;
			elapsedCaption.Visible = false;
			progressBar.Visible = false;
			ApplyButton.Visible = false;
		}

		public ChartSettingsPanel()
		{
			DateTime started = DateTime.Now;
			startedAt = started;
			InitializeComponent();
		}

		private void ApplyButton_Click(object sender, EventArgs e)
		{
			EventHandler eventHandler = Changed;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartSettingsPanel));
			ApplyButton = new ButtonX();
			HighLabel = new Label();
			highCaption = new Label();
			ElapsedLabel = new Label();
			elapsedCaption = new Label();
			LowLabel = new Label();
			lowCaption = new Label();
			StatusLabel = new Label();
			tableLayoutPanel = new beeTableLayoutPanel();
			progressBar = new ProgressBarX();
			panel = new PanelEx();
			tableLayoutPanel.SuspendLayout();
			panel.SuspendLayout();
			SuspendLayout();
			ApplyButton.AccessibleRole = AccessibleRole.PushButton;
			tableLayoutPanel.SetColumnSpan(ApplyButton, 2);
			resources.ApplyResources(ApplyButton, "ApplyButton");
			ApplyButton.Name = "ApplyButton";
			ApplyButton.Style = eDotNetBarStyle.StyleManagerControlled;
			ApplyButton.Click += ApplyButton_Click;
			resources.ApplyResources(HighLabel, "HighLabel");
			HighLabel.BackColor = Color.Transparent;
			HighLabel.Name = "HighLabel";
			resources.ApplyResources(highCaption, "highCaption");
			highCaption.BackColor = Color.Transparent;
			highCaption.Name = "highCaption";
			resources.ApplyResources(ElapsedLabel, "ElapsedLabel");
			ElapsedLabel.BackColor = Color.Transparent;
			ElapsedLabel.Name = "ElapsedLabel";
			resources.ApplyResources(elapsedCaption, "elapsedCaption");
			elapsedCaption.BackColor = Color.Transparent;
			elapsedCaption.Name = "elapsedCaption";
			resources.ApplyResources(LowLabel, "LowLabel");
			LowLabel.BackColor = Color.Transparent;
			LowLabel.Name = "LowLabel";
			resources.ApplyResources(lowCaption, "lowCaption");
			lowCaption.BackColor = Color.Transparent;
			lowCaption.Name = "lowCaption";
			StatusLabel.BackColor = Color.Transparent;
			tableLayoutPanel.SetColumnSpan(StatusLabel, 2);
			resources.ApplyResources(StatusLabel, "StatusLabel");
			StatusLabel.Name = "StatusLabel";
			resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
			tableLayoutPanel.Controls.Add(ApplyButton, 1, 9);
			tableLayoutPanel.Controls.Add(HighLabel, 2, 5);
			tableLayoutPanel.Controls.Add(ElapsedLabel, 2, 4);
			tableLayoutPanel.Controls.Add(LowLabel, 2, 3);
			tableLayoutPanel.Controls.Add(highCaption, 1, 5);
			tableLayoutPanel.Controls.Add(elapsedCaption, 1, 4);
			tableLayoutPanel.Controls.Add(lowCaption, 1, 3);
			tableLayoutPanel.Controls.Add(StatusLabel, 1, 1);
			tableLayoutPanel.Controls.Add(progressBar, 1, 7);
			tableLayoutPanel.Name = "tableLayoutPanel";
			progressBar.BackgroundStyle.CornerType = eCornerType.Square;
			tableLayoutPanel.SetColumnSpan(progressBar, 2);
			resources.ApplyResources(progressBar, "progressBar");
			progressBar.Name = "progressBar";
			progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
			panel.CanvasColor = SystemColors.Control;
			panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panel.Controls.Add(tableLayoutPanel);
			panel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panel, "panel");
			panel.Name = "panel";
			panel.Style.Alignment = StringAlignment.Center;
			panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panel.Style.Border = eBorderType.SingleLine;
			panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panel.Style.GradientAngle = 90;
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(panel);
			resources.ApplyResources(this, "$this");
			Name = "ctlOptimizationProgressForm";
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			panel.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
