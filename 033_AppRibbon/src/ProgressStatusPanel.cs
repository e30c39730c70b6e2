/*
 * A user control that shows a caption, a status line and a progress bar. Callers store each report
 * in a shared thread-safe slot and post a private message to the control's own handle. WndProc
 * then runs on the UI thread, clears the slot and applies the report in ShowProgress. Reports that
 * arrive before the message is handled overwrite one another, so only the latest is shown.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calneVo;
using beeUI;
using System.Drawing;
using System.ComponentModel;

namespace App.Ribbon
{
		sealed internal class ProgressStatusPanel : UserControl
		{
			/// <summary>
			/// WM_USER (0x400) plus one, a private message that brings reports onto the UI thread.
			/// </summary>
			private const int WM_PROGRESS = 0x401;

			internal sealed class DesignerControls
			{
				internal IContainer Components;
				internal DevComponents.DotNetBar.Controls.CheckBoxX CheckBox;
				internal System.Windows.Forms.ContextMenuStrip ContextMenu;
				internal beeUI.beeSuperGrid GridControl;
				internal DevComponents.DotNetBar.PanelEx LeftPanel;
				internal DevComponents.DotNetBar.PanelEx RightPanel;
				internal DevComponents.DotNetBar.SuperTabItem SuperTabItem;
				internal DevComponents.DotNetBar.SuperTabControlPanel SuperTabPanel;
				internal beeUI.beeTableLayoutPanel MainLayout;
			}

			private beeUI.beeTableLayoutPanel layoutPanel;

			private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;

			private SoundSettingsPanel.StateHolder state;

			[DllImport("user32.dll")]
			private static extern bool PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

			public ProgressStatusPanel()
			{
				state = new SoundSettingsPanel.StateHolder();
				state.CachedRange = new ThreadSafeObject<Tuple<string, int, int>>((Tuple<string, int, int>)null);
				InitializeComponent();
				this.SuspendLayout();
				// The handle is created here so state.Handle is valid for PostMessage before the
				// control is ever shown.
				if (!this.IsHandleCreated)
				{
					this.CreateHandle();
				}
				state.Handle = new HandleRef(this, this.Handle);
				this.ResumeLayout(true);
			}

			protected override void WndProc(ref Message m)
			{
				if (m.Msg != WM_PROGRESS)
				{
					base.WndProc(ref m);
					return;
				}

				// Set(null) empties the slot, and a null result means there is nothing left to
				// show for this message.
				var pending = state.CachedRange.Set((Tuple<string, int, int>)null) as Tuple<string, int, int>;
				if (pending == null)
				{
					return;
				}
				ShowProgress(pending.Item1, pending.Item2, pending.Item3);
			}

			/// <summary>
			/// This overwrites any report not yet shown, so a flood of calls posts many messages
			/// but updates the bar once per stored value.
			/// </summary>
			public void ReportProgress(string text, int value, int maximum)
			{
				state.CachedRange.Value = new Tuple<string, int, int>(text, value, maximum);
				PostMessage(state.Handle, WM_PROGRESS, IntPtr.Zero, IntPtr.Zero);
			}

			public void ReportText(string text, int value)
			{
				// int.MinValue marks that the bar's current Maximum should be kept.
				state.CachedRange.Value = new Tuple<string, int, int>(text, value, int.MinValue);
				PostMessage(state.Handle, WM_PROGRESS, IntPtr.Zero, IntPtr.Zero);
			}

			private void ShowProgress(string text, int value, int maximum)
			{
				state.StatusLabel.Text = text;
				if (maximum == int.MinValue)
				{
					maximum = progressBar.Maximum;
				}
				else
				{
					progressBar.Maximum = maximum;
				}
				progressBar.Value = value;

				// For value 30 and maximum 120 the ratio is 0.25, which is formatted as the bar
				// text. A maximum of zero or less skips the division and shows text-based output
				// instead.
				if (maximum > 0)
				{
					double ratio = (double)value / (double)maximum;
					progressBar.Text = ratio.ToString(
						brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(4, 2076731175, null),
						(IFormatProvider)brameDor.Resources.UserControls.ctlWeb.ႰႨ('˙', 658));
				}
				else
				{
					progressBar.Text = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(5, 2076731178, text);
				}
			}

			protected override void Dispose(bool disposing)
			{
				// This disposes the designer container held in state, then the base control.
				if (disposing && state.Container != null)
				{
					state.Container.Dispose();
				}
				base.Dispose(disposing);
			}

			private void InitializeComponent()
			{
				ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressStatusPanel));
				layoutPanel = new beeUI.beeTableLayoutPanel();
				state.CaptionLabel = new Label();
				state.StatusLabel = new Label();
				progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
				layoutPanel.SuspendLayout();
				this.SuspendLayout();
				resources.ApplyResources(layoutPanel, brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(6, '\u001A', 306867675));
				layoutPanel.Controls.Add(state.CaptionLabel, 1, 0);
				layoutPanel.Controls.Add(state.StatusLabel, 1, 4);
				layoutPanel.Controls.Add(progressBar, 1, 2);
				layoutPanel.Name = brameDor.Resources.Forms.Ribbon.RibbonChartImages.Ⴈ(4, '\u008E', 306867673);
				resources.ApplyResources(state.CaptionLabel, brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(1, 2076729840, null));
				state.CaptionLabel.Name = brameDor.Resources.Forms.Ribbon.RibbonChart.Ⴃ(7, 2076729846, null);
				resources.ApplyResources(state.StatusLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(3, 11L, 1538807554, 19));
				state.StatusLabel.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.Ⴅ(1, 3L, 1538807552, 28);
				resources.ApplyResources(progressBar, brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(3, 1269779162, null));
				progressBar.BackgroundStyle.CornerType = eCornerType.Square;
				progressBar.Name = brameDor.Resources.Forms.Ribbon.RibbonOpen.Ⴐ(5, 1269779164, null);
				progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
				progressBar.TextVisible = true;
				resources.ApplyResources(this, brameDor.Resources.Forms.Ribbon.RibbonWatchlist.Ⴗ(1162288572, 5, null));
				this.AutoScaleMode = AutoScaleMode.Font;
				this.Controls.Add(layoutPanel);
				this.DoubleBuffered = true;
				this.Name = SoundSettingsPanel.DecodeString(5, 683074803, 3L, '+');
				layoutPanel.ResumeLayout(false);
				layoutPanel.PerformLayout();
				this.ResumeLayout(false);
			}
		}
}
