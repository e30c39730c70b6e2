/*
 * Shows a countdown dialog whose progress bar starts full at maximum and empties as milliseconds
 * pass. A 250 ms timer lowers it by the time elapsed since construction. panelState holds the
 * start tick (Row), the total (Column), and the layout and caption controls built in
 * InitializeComponent. The cancel button hands any token source it has to
 * StringResolver.CancelAndDispose, then closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace App.Trading
{
	internal sealed class ProgressForm : MetroForm
	{
		private readonly CancellationTokenSource cancellationTokenSource;

		/// <summary>
		/// Owns the timer, so disposing the form also disposes the timer.
		/// </summary>
		private IContainer components;

		private PanelEx contentPanel;

		private ButtonX cancelButton;

		private ProgressBarX progressBar;

		private System.Windows.Forms.Timer timer;

		internal static byte[] IconData;

		private StringResolver.PanelState panelState;

		public ProgressForm(int maximum, CancellationTokenSource cancellationTokenSource)
		{
			panelState = new StringResolver.PanelState();
			InitializeComponent();
			OrderAmountRequest.InitializeControl<Control>(this, 233, 210);
			bool flag = ControlHelper.IsControlUsable<Control>(this, 525, 'ȫ');
			if (!flag)
			{
				CreateHandle();
			}
			_ = Handle;
			object iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringResolver.DecodeString(null, null, 1434606553, 6), StringResolver.DecodeStringAlt(560868970, '<', 6));
			// If the icon file is missing, the form keeps its default icon.
			if (iconPath is string text && File.Exists(text))
			{
				Icon = new Icon(text);
			}
			int duration = maximum;
			panelState.Column = duration;
			this.cancellationTokenSource = cancellationTokenSource;
			int environmentTickCount = Environment.TickCount;
			panelState.Row = environmentTickCount;
			progressBar.Maximum = maximum;
			progressBar.Value = maximum;
			timer.Enabled = true;
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			// Elapsed ms since construction. With maximum 5000 and 1200 ms elapsed, the value is
			// 3800. Past 5000 ms, Math.Max holds it at 0.
			int num = Environment.TickCount - panelState.Row;
			int value = Math.Max(panelState.Column - num, 0);
			progressBar.Value = value;
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			CancellationTokenSource source = cancellationTokenSource;
			// A null source is allowed, in which case the button only closes the form.
			if (source != null)
			{
				StringResolver.CancelAndDispose(source, 599, 621);
			}
			Close();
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
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ProgressForm));
			contentPanel = new PanelEx();
			panelState.Layout = new beeTableLayoutPanel();
			panelState.Caption = new Label();
			cancelButton = new ButtonX();
			progressBar = new ProgressBarX();
			timer = new System.Windows.Forms.Timer(components);
			contentPanel.SuspendLayout();
			panelState.Layout.SuspendLayout();
			SuspendLayout();
			contentPanel.CanvasColor = Color.Empty;
			contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			contentPanel.Controls.Add(panelState.Layout);
			contentPanel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(contentPanel, StringResolver.DecodeString(null, null, 1434606528, 7));
			contentPanel.Name = StringResolver.DecodeString(null, null, 1434606535, 0);
			contentPanel.Style.Alignment = StringAlignment.Center;
			contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			contentPanel.Style.Border = eBorderType.SingleLine;
			contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			contentPanel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(panelState.Layout, ControlHelper.DecodeText(0, '×', 544009610));
			panelState.Layout.Controls.Add(panelState.Caption, 0, 1);
			panelState.Layout.Controls.Add(cancelButton, 1, 5);
			panelState.Layout.Controls.Add(progressBar, 0, 3);
			panelState.Layout.Name = ControlHelper.DecodeText(6, 'À', 544009612);
			componentResourceManager.ApplyResources(panelState.Caption, PortfolioBook.LookupString(null, 2116114078, 8, null));
			panelState.Layout.SetColumnSpan(panelState.Caption, 3);
			panelState.Caption.Name = PortfolioBook.LookupString(null, 2116114070, 0, null);
			cancelButton.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(cancelButton, StringResolver.DecodeStringAlt(560868936, '\u008E', 0));
			cancelButton.Name = StringResolver.DecodeStringAlt(560868940, '\u0017', 4);
			cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			cancelButton.Click += CancelButton_Click;
			progressBar.BackgroundStyle.CornerType = eCornerType.Square;
			panelState.Layout.SetColumnSpan(progressBar, 3);
			componentResourceManager.ApplyResources(progressBar, PortfolioBook.LookupString(null, 2116114165, 4, null));
			progressBar.Name = PortfolioBook.LookupString(null, 2116114165, 4, null);
			progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
			timer.Interval = 250;
			timer.Tick += Timer_Tick;
			componentResourceManager.ApplyResources(this, LoginPanel.DecodeResourceStringWithForm(788259616, null, null, 8));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(contentPanel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = HistoryParametersControl.ResolveResourceString(3, typeof(FendetixSocketClient.InitializerStub), 1528077997);
			contentPanel.ResumeLayout(false);
			panelState.Layout.ResumeLayout(false);
			panelState.Layout.PerformLayout();
			ResumeLayout(false);
		}
	}
}
