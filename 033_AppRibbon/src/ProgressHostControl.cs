/*
 * Shows a caption, a message and a progress bar. Callers report progress by storing the newest
 * text/value/maximum tuple in a shared slot and passing message number 1025 with the control's
 * saved handle. WndProc later takes the tuple from that slot, and ApplyUpdate writes it to the
 * message label and the bar. ReportStatus sets the maximum to int.MinValue so that the bar keeps
 * its current maximum. The static helpers at the end each forward to a single member, event or
 * call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DevComponents.DotNetBar.Controls;

namespace App.Ribbon
{
    internal sealed class ProgressHostControl : UserControl
    {
        /// <summary>
        /// Holds one pending tuple at a time, so a report stored before the previous one is handled
        /// replaces it and only the newer values reach the screen.
        /// </summary>
        private readonly calneVo.ThreadSafeObject<Tuple<string, int, int>> pendingUpdate;

        /// <summary>
        /// Captured once in the constructor, so the report methods pass this stored handle rather
        /// than reading Handle themselves.
        /// </summary>
        private readonly HandleRef handleRef;

        private ProgressBarX progressBar;

        private SoundSettingsControl.LayoutState pg = new SoundSettingsControl.LayoutState();

        public ProgressHostControl()
        {
            pendingUpdate = new calneVo.ThreadSafeObject<Tuple<string, int, int>>(null);
            InitializeComponent();
            brameDor.Resources.Forms.frmMainImages.Ⴐ<Control>(this, 'ɸ', 'ɦ');
            // When this check is false, the window handle is created here so that base.Handle on
            // the next line wraps a real window.
            if (!brameDor.Resources.UserControls.DataManager.Ⴓ<Control>(this, 'ω', 'Μ'))
            {
                base.CreateHandle();
            }
            handleRef = new HandleRef(this, base.Handle);
        }

        protected override void WndProc(ref Message m)
        {
            // Only a message whose value here equals 1025, the number both report methods pass,
            // applies an update; every other message goes to the base handler.
            if (brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate.Ⴍ(ref m, 707, '˟') == 1025)
            {
				// The slot is left holding null, so a later 1025 with no new report finds no tuple
				// and changes nothing.
				object obj = pendingUpdate.Set(null);
				if (obj is Tuple<string, int, int>)
				{
					ApplyUpdate(((Tuple<string, int, int>)obj).Item1, ((Tuple<string, int, int>)(object)obj).Item2, ((Tuple<string, int, int>)obj).Item3);
				}
			}
			else
			{
				base.WndProc(ref m);
			}
		}

		public void ReportProgress(string text, int value, int maximum)
		{
			object obj = new Tuple<string, int, int>(text, value, maximum);
			pendingUpdate.Value = obj as Tuple<string, int, int>;
			brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴅ(handleRef, 1025u, IntPtr.Zero, IntPtr.Zero, 584, 'Ȯ');
		}

		public void ReportStatus(string text, int value)
		{
			// int.MinValue acts as the marker ApplyUpdate checks to leave the bar's maximum as it
			// is.
			object obj = new Tuple<string, int, int>(text, value, int.MinValue);
			pendingUpdate.Value = obj as Tuple<string, int, int>;
			brameDor.Resources.Forms.Ribbon.RibbonTPO.Ⴅ(handleRef, 1025u, IntPtr.Zero, IntPtr.Zero, 225, '\u0087');
		}

		private void ApplyUpdate(string text, int value, int maximum)
		{
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.SetControlText(pg.MessageLabel, text, 'Ȋ', 568);
			// With a real maximum the bar is given it; with the marker, the bar's own Maximum is
			// read back, so the ratio below still has a divisor.
			if (maximum != int.MinValue)
			{
				brameDor.Resources.Forms.frmDatafeedConnectionLost.Ⴄ(progressBar, maximum, 'Ƈ', 'Ƶ');
			}
			else
			{
				maximum = ComputeProgressValue(progressBar, 18, 100);
			}
			TextBuilder.ႷႠ(progressBar, value, 'ũ', 304);
			// A maximum of zero or less would give an infinite or NaN ratio, so a fixed text is
			// shown instead. With value 25 and maximum 200, the ratio is 0.125, formatted with the
			// culture from GetInvariantCulture.
			if (maximum > 0)
			{
				double num = (double)value / (double)maximum;
				((Control)progressBar).Text = num.ToString(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(4, 3, 182110215, text), OrderConfirmationPanel.GetInvariantCulture('ǃ', 492));
			}
			else
			{
				((Control)progressBar).Text = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(17, 5, 182110213, null);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// pg.Components is disposed only on an explicit Dispose, not from a finalizer.
			if (disposing && pg.Components != null)
			{
				pg.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the table panel, both labels and the bar, and places all three in the panel. Only
		/// then is the panel added to Controls and the layout resumed.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ProgressHostControl));
			pg.TablePanel = new beeUI.beeTableLayoutPanel();
			pg.CaptionLabel = new Label();
			pg.MessageLabel = new Label();
			progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
			brameDor.Resources.Forms.frmMainImages.Ⴐ<System.Windows.Forms.Control>(pg.TablePanel, 'Ʒ', 'ƨ');
			SoundSettingsControl.ႷႷ<System.Windows.Forms.Control>(this, 258, 'Ņ');
			brameDor.Resources.Forms.frmDataLogin.Ⴀ<object, System.ComponentModel.ComponentResourceManager, string>(componentResourceManager, pg.TablePanel, ResourceLookup.ႷႥ('9', 144711847, null, 4), 730, '˖');
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴅ(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.Ⴄ<System.Windows.Forms.TableLayoutPanel>(pg.TablePanel, 'Ʃ', 441), pg.CaptionLabel, 1, 0, 674, 700);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴅ(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.Ⴄ<System.Windows.Forms.TableLayoutPanel>(pg.TablePanel, '\u0013', 3), pg.MessageLabel, 1, 4, 49, 47);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.Ⴅ(brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.Ⴄ<System.Windows.Forms.TableLayoutPanel>(pg.TablePanel, 'Ĭ', 316), progressBar, 1, 2, 864, 894);
			PowerSavingsPanel.SetControlName<string, System.Windows.Forms.Control>(pg.TablePanel, ResourceLookup.ႷႥ('z', 144711847, null, 4), '͐', 861);
			brameDor.Resources.Forms.frmDataLogin.Ⴀ<object, System.ComponentModel.ComponentResourceManager, string>(componentResourceManager, pg.CaptionLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597673, null, 6), 658, 'ʞ');
			PowerSavingsPanel.SetControlName<string, System.Windows.Forms.Control>(pg.CaptionLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597672, null, 7), 'ʹ', 889);
			brameDor.Resources.Forms.frmDataLogin.Ⴀ<object, System.ComponentModel.ComponentResourceManager, string>(componentResourceManager, pg.MessageLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597676, null, 7), 946, 'ξ');
			PowerSavingsPanel.SetControlName<string, System.Windows.Forms.Control>(pg.MessageLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45597678, null, 5), 'ˏ', 706);
			brameDor.Resources.Forms.frmDataLogin.Ⴀ<object, System.ComponentModel.ComponentResourceManager, string>(componentResourceManager, progressBar, brameDor.Resources.Forms.frmUIPreview.Ⴍ(2, null, 1354105176), 895, 'ͳ');
			brameDor.Resources.UserControls.Sidebar.chartStrategy.Ⴅ(IcebergSettingsPanel2.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(progressBar, 461, 438), DevComponents.DotNetBar.eCornerType.Square, 388, 455);
			PowerSavingsPanel.SetControlName<string, System.Windows.Forms.Control>(progressBar, brameDor.Resources.Forms.frmUIPreview.Ⴍ(1, null, 1354105179), 'ǝ', 464);
			((DevComponents.DotNetBar.BaseItemControl)progressBar).Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			progressBar.TextVisible = true;
			componentResourceManager.ApplyResources(this, brameDor.Resources.Forms.frmMain_it.DecodeString(1083112257, 4, 4));
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(pg.TablePanel);
			DoubleBuffered = true;
			base.Name = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(7, 5, 182111730, null);
			((System.Windows.Forms.Control)pg.TablePanel).ResumeLayout(false);
			((System.Windows.Forms.Control)pg.TablePanel).PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The static constructor runs RibbonIcebergStrategyVegaInOut.Ⴀ once, before the type is
		/// first used.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		static ProgressHostControl()
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴀ();
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyPopupStyle<T0>(T0 control, DevComponents.DotNetBar.eDotNetBarStyle style, int key1, int key2) where T0 : DevComponents.DotNetBar.PopupItemControl
		{
			control.Style = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyBorderStyle<T0>(T0 elementStyle, DevComponents.DotNetBar.eStyleBorderType borderType, char key1, int key2) where T0 : DevComponents.DotNetBar.ElementStyle
		{
			// Sets only the left border; the other sides keep their values.
			elementStyle.BorderLeft = borderType;
		}

		[System.Security.SecuritySafeCritical]
		internal static int ComputeProgressValue<T0>(T0 progress, int key1, int key2) where T0 : DevComponents.DotNetBar.Controls.ProgressBarX
		{
			return progress.Maximum;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyGridPanelSettings<T0>(T0 panel, int count, short key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.FrozenColumnCount = count;
		}

		[System.Security.SecuritySafeCritical]
		internal static string ResolveAlertFilePath<T0>(T0 name, char key1, char key2) where T0 : class
		{
			// The cast to string throws for any non-string argument, but null passes through to
			// GetAlertFileName.
			return jallaLix.EditorFileList.GetAlertFileName((string)(object)name);
		}

		[System.Security.SecuritySafeCritical]
		internal static IxroLio.Workflow.WorkflowManager GetWorkflowManager<T0>(T0 extension, short key1, short key2) where T0 : IxroLio.Workflow.WorkflowExtension
		{
			return extension.Manager;
		}

		[System.Security.SecuritySafeCritical]
		internal static string FormatMessage<T0, T1, T2, T3>(T2 format, T3 arg0, T0 arg1, T1 arg2, char key1, int key2) where T2 : class
		{
			// Placeholders {0}, {1} and {2} take arg0, arg1 and arg2 in that order, which differs
			// from the order of the generic type parameters.
			return string.Format((string)(object)format, (object)arg0, (object)arg1, (object)arg2);
		}

		[System.Security.SecuritySafeCritical]
		internal static void PauseThread(int milliseconds, char key1, int key2)
		{
			// Blocks the calling thread; on the UI thread no messages, including 1025, are handled
			// until it returns.
			System.Threading.Thread.Sleep(milliseconds);
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetToolStripItemName<T0, T1>(T1 item, T0 name, short key1, short key2) where T0 : class where T1 : System.Windows.Forms.ToolStripItem
		{
			item.Name = (string)(object)name;
		}

		[System.Security.SecuritySafeCritical]
		internal static void AddCreateViewHandler<T0, T1>(T0 result, T1 handler, int key1, char key2) where T0 : lorriTix.ctlCointegrationResult
		{
			// The handler is cast to OnCreateViewDelegate, so an argument of another type throws
			// before anything is attached.
			result.OnCreateView += (lorriTix.ctlCointegrationResult.OnCreateViewDelegate)(object)handler;
		}

		[System.Security.SecuritySafeCritical]
		internal static Nevron.UI.WinForm.Controls.NCommandProperties GetCommandProperties<T0>(T0 command, short key1, int key2) where T0 : Nevron.UI.WinForm.Controls.NCommand
		{
			return command.Properties;
		}
	}
}
