/*
 * A top-most, fixed-size form that shows a message label above a progress bar, driven by a custom
 * window message whose wParam and lParam carry the current value and the maximum. Each instance
 * adds itself to a static list when constructed and removes itself when its window is destroyed.
 * Any close attempt is cancelled while the shared layout state's CloseLock is above zero, and the
 * constructor starts it at 1. The static helpers ignore the dialog argument and act on every
 * ribbon form key in MainRibbonForm.InstanceCounts instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using beeUI;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
	internal sealed class ProgressDialog : MetroForm
	{
		private const int WmDestroy = 0x0002;

		/// <summary>
		/// WM_USER + 1, so it cannot collide with standard Windows messages.
		/// </summary>
		private const int WmProgress = 0x0401;

		private static List<ProgressDialog> openDialogs;

		/// <summary>
		/// Shows the bar on each non-null ribbon form, then returns null instead of a dialog.
		/// </summary>
		public static ProgressDialog RefreshAll()
		{
			foreach (KeyValuePair<MainRibbonForm, int> entry in MainRibbonForm.InstanceCounts)
			{
				if (entry.Key != null)
				{
					entry.Key.ShowProgressBar();
				}
			}
			return null;
		}

		public static void ProcessItems(ProgressDialog p)
		{
			foreach (KeyValuePair<MainRibbonForm, int> entry in MainRibbonForm.InstanceCounts)
			{
				if (entry.Key != null)
				{
					entry.Key.HideProgressBar();
				}
			}
		}

		public static void UpdateItems(ProgressDialog p, int value, int maximum)
		{
			foreach (KeyValuePair<MainRibbonForm, int> entry in MainRibbonForm.InstanceCounts)
			{
				if (entry.Key != null)
				{
					entry.Key.SetProgress(value, maximum);
				}
			}
		}

		private ProgressDialog()
		{
			this.layoutState = new RibbonWatchlist.WatchlistLayoutState();
			// Starting at 1 makes FormClosing cancel every close until something lowers the lock.
			this.layoutState.CloseLock = 1L;
			this.InitializeComponent();
			this.Refresh();
			// The handle must exist before HandleRef captures it, so progress messages have a
			// target window even before the form is shown.
			if (!this.IsHandleCreated)
			{
				this.CreateHandle();
			}
			this.layoutState.WindowHandle = new HandleRef(this, this.Handle);
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null), RibbonNew.DecodeString(10, null, 6, 1391151926));
			// If the icon file is absent, the form keeps its default icon.
			if (File.Exists(iconPath))
			{
				base.Icon = new Icon(iconPath);
			}
			base.FormClosing += this.ProgressDialog_FormClosing;
			ProgressDialog.openDialogs.Add(this);
		}

		protected override void WndProc(ref Message m)
		{
			int msg = m.Msg;
			if (msg == WmDestroy)
			{
				ProgressDialog.openDialogs.Remove(this);
				base.WndProc(ref m);
				return;
			}
			if (msg == WmProgress)
			{
				// Returns without calling base, so the custom message is fully consumed here.
				this.UpdateProgress(m.WParam, m.LParam);
				return;
			}
			base.WndProc(ref m);
		}

		private void UpdateProgress(IntPtr wParam, IntPtr lParam)
		{
			// For example, wParam 30 and lParam 120 give 30/120*100 = 25 percent, while a maximum
			// of 0 hides the bar.
			int value = (int)wParam.ToInt64();
			int maximum = (int)lParam.ToInt64();
			if (maximum < 1 || value > maximum || value < 0)
			{
				this.progressBar.Visible = false;
				return;
			}
			// Skips the repaint when nothing changed; Maximum is set first so a value above the
			// old maximum is accepted.
			if (this.progressBar.Maximum != maximum || this.progressBar.Value != value)
			{
				this.progressBar.Maximum = maximum;
				this.progressBar.Value = value;
				double percent = value / (double)maximum * 100.0;
				this.progressBar.Text = percent.ToString(SplashForm.DecodeString(2L, '*', 8, 727892763), CultureInfo.InvariantCulture) + RibbonIcebergStrategyGeneral.DecodeResourceKey(22, 31, 1925660673, 1);
				// Invalidate followed by Update repaints immediately rather than waiting for the
				// message queue.
				this.progressBar.Invalidate();
				this.progressBar.Update();
			}
		}

		protected override void Dispose(bool p)
		{
			if (p)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(p);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ProgressDialog));
			this.panel = new PanelEx();
			this.layoutState.TablePanel = new beeTableLayoutPanel();
			this.layoutState.MessageLabel = new Label();
			this.progressBar = new ProgressBarX();
			this.panel.SuspendLayout();
			this.layoutState.TablePanel.SuspendLayout();
			base.SuspendLayout();
			this.panel.BackColor = Color.Empty;
			this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.layoutState.TablePanel);
			this.panel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.panel, RibbonIcebergStrategyHedgingSettings.DecodeString(1214040276, '¯', typeof(RibbonIcebergStrategyFinder), 8));
			this.panel.Name = RibbonIcebergStrategyHedgingSettings.DecodeString(1214040276, '\u001D', typeof(MainRibbonForm.BasePortfolioTextSetter), 8);
			this.panel.Style.Alignment = StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panel.Style.Border = eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this.layoutState.TablePanel, brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961338, null, '\u00AD', 0));
			this.layoutState.TablePanel.Controls.Add(this.layoutState.MessageLabel, 0, 0);
			this.layoutState.TablePanel.Controls.Add(this.progressBar, 0, 1);
			this.layoutState.TablePanel.Name = brameDor.Resources.UserControls.ctlWelcome.DecodeString(604961340, null, '¦', 6);
			componentResourceManager.ApplyResources(this.layoutState.MessageLabel, ThemeSelectorControl.ResolveText('g', 18, 387665519, 5));
			this.layoutState.MessageLabel.Name = ThemeSelectorControl.ResolveText('\u001F', 10, 387665514, 0);
			this.progressBar.BackgroundStyle.CornerType = eCornerType.Square;
			componentResourceManager.ApplyResources(this.progressBar, DataFeedGridForm.DecryptString(13, 470646547, 6, '\u001C'));
			this.progressBar.Name = DataFeedGridForm.DecryptString(17, 470646547, 6, 'Ú');
			this.progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
			this.progressBar.TextVisible = true;
			componentResourceManager.ApplyResources(this, RibbonOverSpreadWatchlist.DecodeString(96013188, 5, null));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panel);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = brameDor.frmCalcoliRapidi.ႣႰ(2, 1569610366, 7);
			base.TopMost = true;
			this.panel.ResumeLayout(false);
			this.layoutState.TablePanel.ResumeLayout(false);
			this.layoutState.TablePanel.PerformLayout();
			base.ResumeLayout(false);
		}

		[SecuritySafeCritical]
		static ProgressDialog()
		{
			brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
			ProgressDialog.openDialogs = new List<ProgressDialog>();
		}

		private void ProgressDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Interlocked.Read gives an atomic 64-bit read, since another thread may change the
			// lock.
			if (Interlocked.Read(ref this.layoutState.CloseLock) > 0L)
			{
				e.Cancel = true;
			}
		}

		private IContainer components;

		private PanelEx panel;

		private ProgressBarX progressBar;

		private RibbonWatchlist.WatchlistLayoutState layoutState;
	}
}
