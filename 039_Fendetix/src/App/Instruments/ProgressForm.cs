using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace App.Instruments
{
	internal sealed class ProgressForm : MetroForm
	{
		private readonly int _duration;

		private beeTableLayoutPanel _layoutPanel;

		private Label _messageLabel;

		private ButtonX _cancelButton;

		internal static char[] SeparatorChars;

		private DateHelper.ProgressState _state;

		public ProgressForm(int duration, CancellationTokenSource cancellation)
		{
			// The state object must exist before InitializeComponent, which stores the panel,
			// progress bar, timer and container in it.
			_state = new DateHelper.ProgressState();
			InitializeComponent();
			Fendetix.Resources.beeBook.Ⴈ<Control>(this, '˯', 664);
			if (!ByteCodes.ႰႨ<Control>(this, 860, 806))
			{
				CreateHandle();
			}
			// Reading Handle forces the window handle to exist before the icon and timer setup
			// below.
			_ = base.Handle;
			string value = HandlerContainer.Ⴄ<AppDomain>(ControlStyler.ႳႨ(553, 556), 'ȴ', 'ȸ');
			string name = ByteCodes.Ⴀ(1384493704, 8, null);
			string value2 = ResourceLoader.DecodeString(13, 206941753, 'Ñ', 4);
			object v = ControlFinder.Ⴀ<string, string, string>(value, name, value2, 273, 337);
			if (MathHelper.Ⴀ<string>(v as string, 336, 383))
			{
				FormIconHelper.Ⴐ<Icon, OfficeForm>(this, new Icon((string)v), 'ͫ', '̉');
			}
			_duration = duration;
			_state.Ⴐ = cancellation;
			int startTicks = HandlerContainer.Identifiers.ႰႥ('£', 159);
			_state.Ⴄ = startTicks;
			// The bar starts full, at duration, and each tick sets it to the remaining amount, so
			// it empties over time.
			_state.Ⴗ.Maximum = duration;
			_state.Ⴗ.Value = duration;
			_state.Ⴅ.Enabled = true;
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			int elapsed = HandlerContainer.Identifiers.ႰႥ('u', 73) - _state.Ⴄ;
			int remaining = MathHelper.Ⴈ(_duration - elapsed, 0, 578, 590);
			// Runs every 250 ms, as set in InitializeComponent.
			_state.Ⴗ.Value = remaining;
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			CancellationTokenSource cancellation = _state.Ⴐ;
			if (cancellation != null)
			{
				Fendetix.Properties.Resources.ႥႤ<CancellationTokenSource>(cancellation, 643, 707);
			}
			// The dialog closes even when no cancellation source was given.
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			// The timer was created with this container, so disposing the container also disposes
			// the timer.
			if (disposing && _state.Ⴃ != null)
			{
				_state.Ⴃ.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			_state.Ⴃ = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
			_state.Ⴈ = new DevComponents.DotNetBar.PanelEx();
			_layoutPanel = new beeUI.beeTableLayoutPanel();
			_messageLabel = new System.Windows.Forms.Label();
			_cancelButton = new DevComponents.DotNetBar.ButtonX();
			_state.Ⴗ = new DevComponents.DotNetBar.Controls.ProgressBarX();
			_state.Ⴅ = new System.Windows.Forms.Timer(_state.Ⴃ);
			HandlerContainer.Identifiers.ႰႳ<System.Windows.Forms.Control>(_state.Ⴈ, 387, 'Ǔ');
			HandlerContainer.Identifiers.ႰႳ<System.Windows.Forms.Control>(_layoutPanel, 1016, 'Ψ');
			Fendetix.Properties.Resources.ႥႭ<System.Windows.Forms.Control>(this, 920, 981);
			Fendetix.Resources.beeBook.ႥႤ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, System.Drawing.Color.Empty, 478, 'Ƶ');
			HandlerContainer.ႨႨ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, (DevComponents.DotNetBar.eDotNetBarStyle)9, 297, 366);
			HandlerContainer.ႨႣ<System.Windows.Forms.Control>(_state.Ⴈ, 26, 53).Add(_layoutPanel);
			ControlStyler.ႰႣ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, System.Drawing.Color.Empty, 'Σ', 971);
			ResourceApplier.ႠႼ<System.ComponentModel.ComponentResourceManager, string, object>(componentResourceManager, _state.Ⴈ, HandlerContainer.Identifiers.ႠႨ(12, 1541538227, 3, 0), 622, 609);
			Fendetix.Properties.Resources.ႥႥ<System.Windows.Forms.Control, string>(_state.Ⴈ, HandlerContainer.Identifiers.ႠႨ(2, 1541538229, 3, 6), 'ȭ', 596);
			InstrumentMapper.ApplyAlignment<DevComponents.DotNetBar.ItemStyle>(ControlFinder.ႷႷ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, 815, 827), System.Drawing.StringAlignment.Center, 'M', 71);
			ByteCodes.ႰႼ<DevComponents.DotNetBar.ColorEx>(ByteCodes.ႰႥ<DevComponents.DotNetBar.ItemStyle>(ControlFinder.ႷႷ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, 183, 163), 'ͩ', 866), (DevComponents.DotNetBar.eColorSchemePart)51, 684, 720);
			Fendetix.Resources.beeBook.ႥႥ<DevComponents.DotNetBar.ItemStyle>(ControlFinder.ႷႷ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, 454, 466), (DevComponents.DotNetBar.eBorderType)1, 1011, 'Ϙ');
			ByteCodes.ႰႼ<DevComponents.DotNetBar.ColorEx>(ByteCodes.ႷႰ<DevComponents.DotNetBar.ItemStyle>(ControlFinder.ႷႷ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, 396, 408), 962, 'ή'), (DevComponents.DotNetBar.eColorSchemePart)53, 17, 109);
			ByteCodes.ႰႼ<DevComponents.DotNetBar.ColorEx>(DateHelper.Ⴈ<DevComponents.DotNetBar.ItemStyle>(ControlFinder.ႷႷ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, 760, 748), '˭', 757), (DevComponents.DotNetBar.eColorSchemePart)54, 305, 333);
			HandlerContainer.Identifiers.ႰႷ<DevComponents.DotNetBar.ItemStyle>(ControlFinder.ႷႷ<DevComponents.DotNetBar.PanelEx>(_state.Ⴈ, 705, 725), 90, 922, 1018);
			ResourceApplier.ႠႼ<System.ComponentModel.ComponentResourceManager, string, object>(componentResourceManager, _layoutPanel, Fendetix.Properties.Resources.Ⴍ(186494537, 6, 6), 216, 215);
			ResourceLoader.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ResourceApplier.ႰႨ<System.Windows.Forms.TableLayoutPanel>(_layoutPanel, 413, 447), _messageLabel, 0, 1, 161, 'É');
			ResourceLoader.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ResourceApplier.ႰႨ<System.Windows.Forms.TableLayoutPanel>(_layoutPanel, 521, 555), _cancelButton, 1, 5, 759, 'ʟ');
			ResourceLoader.AddControlToLayout<System.Windows.Forms.TableLayoutControlCollection, System.Windows.Forms.Control>(ResourceApplier.ႰႨ<System.Windows.Forms.TableLayoutPanel>(_layoutPanel, 598, 628), _state.Ⴗ, 0, 3, 253, '\u0095');
			Fendetix.Properties.Resources.ႥႥ<System.Windows.Forms.Control, string>(_layoutPanel, Fendetix.Properties.Resources.Ⴍ(186494540, 22, 3), 'í', 148);
			ResourceApplier.ႠႼ<System.ComponentModel.ComponentResourceManager, string, object>(componentResourceManager, _messageLabel, ByteCodes.Ⴍ(8, 863594033, 21), 336, 351);
			ControlFinder.ႷႭ<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutPanel>(_layoutPanel, _messageLabel, 3, 288, 'Ă');
			Fendetix.Properties.Resources.ႥႥ<System.Windows.Forms.Control, string>(_messageLabel, ByteCodes.Ⴍ(1, 863594040, 7), 'ʦ', 735);
			Fendetix.Properties.Resources.ႥႳ<System.Windows.Forms.Control>(_cancelButton, System.Windows.Forms.AccessibleRole.PushButton, '\u00A0', 190);
			ResourceApplier.ႠႼ<System.ComponentModel.ComponentResourceManager, string, object>(componentResourceManager, _cancelButton, ByteCodes.Ⴍ(8, 863594016, 5), 612, 619);
			Fendetix.Properties.Resources.ႥႥ<System.Windows.Forms.Control, string>(_cancelButton, ByteCodes.Ⴍ(3, 863594027, 19), 'ƥ', 476);
			InstrumentMapper.ApplyStyle<DevComponents.DotNetBar.PopupItemControl>(_cancelButton, (DevComponents.DotNetBar.eDotNetBarStyle)9, 'ê', 176);
			_cancelButton.Click += CancelButton_Click;
			_state.Ⴗ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			_layoutPanel.SetColumnSpan(_state.Ⴗ, 3);
			componentResourceManager.ApplyResources(_state.Ⴗ, HandlerContainer.Ⴓ(1812384676, 2, 1, null));
			_state.Ⴗ.Name = HandlerContainer.Ⴓ(1812384679, 1, 3, null);
			_state.Ⴗ.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
			_state.Ⴅ.Interval = 250;
			_state.Ⴅ.Tick += Timer_Tick;
			componentResourceManager.ApplyResources(this, Fendetix.Properties.Resources.Ⴍ(186494546, 20, 5));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(_state.Ⴈ);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = ByteCodes.Ⴍ(2, 863594030, 8);
			_state.Ⴈ.ResumeLayout(false);
			_layoutPanel.ResumeLayout(false);
			_layoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
