/*
 * Builds a status-bar settings page with two check boxes. The first is layout.OptionCheckBox,
 * which sits in a table layout panel with a title and a description label and is handled through
 * helper calls together with beeSettings.brameDor.StatusBar.Messages. The second is chkQueues,
 * which maps directly to StatusBar.Queues. The constructor builds the controls and then loads both
 * settings into them, and ApplySettings copies the check box states back into the same settings
 * object, so the two methods mirror each other.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brameDor.Forms.Subviews
{
	public partial class CtlSettingsMessages : UserControl
	{
		private System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.Controls.CheckBoxX chkQueues;
		/// <summary>
		/// Created when the object is constructed, so InitializeComponent can fill in its panel,
		/// check box and label members. Until InitializeComponent runs, those members are not
		/// assigned here.
		/// </summary>
		private brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.LayoutControls layout = new brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.LayoutControls();

		/// <summary>
		/// InitializeComponent must run first, because chkQueues and the layout members are only
		/// assigned there. Reading settings before it would dereference unassigned fields.
		/// </summary>
		public CtlSettingsMessages () {
			InitializeComponent ();
			MainWindowWorkspace.SetCheckedState<DevComponents.DotNetBar.Controls.CheckBoxX>(layout.OptionCheckBox, beeSettings.brameDor.StatusBar.Messages, 221, 193);
            // The queues value goes straight into the check box, with no helper in between.
            chkQueues.Checked = beeSettings.brameDor.StatusBar.Queues;
		}
		/// <summary>
		/// Writes the current check box states back into beeSettings.brameDor.StatusBar. Nothing is
		/// validated, and the values are copied exactly as the controls hold them when this is
		/// called.
		/// </summary>
		public void ApplySettings () {
			beeSettings.brameDor.StatusBar.Messages = App.Ribbon.MainForm2.IsCheckBoxChecked<DevComponents.DotNetBar.Controls.CheckBoxX>(layout.OptionCheckBox, '\u020E', '\u026F');
			beeSettings.brameDor.StatusBar.Queues = chkQueues.Checked;
		}
		/// <summary>
		/// The container is released only on an explicit dispose, not from a finalizer. The null
		/// check covers a container that was never created. The base call then disposes the child
		/// controls.
		/// </summary>
		protected override void Dispose (bool disposing) {
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}
		/// <summary>
		/// Creates all five controls first, then configures each one, and only then attaches the
		/// panel to this control. The child controls go into the panel, not into this control's
		/// Controls.
		/// </summary>
		private void InitializeComponent () {
			// Tied to this control's type, so every resource lookup below reads this control's own
			// resources.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlSettingsMessages));
			this.layout.LayoutPanel = new beeUI.beeTableLayoutPanel();
			this.layout.OptionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.layout.TitleLabel = new System.Windows.Forms.Label();
			this.layout.DescriptionLabel = new System.Windows.Forms.Label();
			this.chkQueues = new DevComponents.DotNetBar.Controls.CheckBoxX();
			frmAbout.PrepareControl<System.Windows.Forms.Control>(this.layout.LayoutPanel, 566, 524);
			MainWindowWorkspace.HideControl<System.Windows.Forms.Control>(this, 824, ';');
			// 
			// layout panel
			// 
			brameDor.Resources.Forms.Ribbon.RibbonWatchlist.SetControlBackColor<System.Windows.Forms.Control>(this.layout.LayoutPanel, brameDor.Resources.UserControls.DataManager.ChooseColor(134, 166), '\u0132', 334);
			App.Ribbon.OrderConfirmationControl.ApplyLocalizedResource<System.ComponentModel.ComponentResourceManager, string, object>(resources, this.layout.LayoutPanel, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013197, 8, null), 613, 584);
			// Each child is added to the panel's control collection with its own pair of small
			// integers: 1,1 and 0,1 here, then 0,2 and 1,2 below.
			App.Ribbon.BinaryStreamExtensions.AddToTableLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layout.LayoutPanel, '\u0317', 789), this.layout.OptionCheckBox, 1, 1, 149, 226);
			App.Ribbon.BinaryStreamExtensions.AddToTableLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layout.LayoutPanel, '\u039D', 927), this.layout.TitleLabel, 0, 1, 204, 187);
			App.Ribbon.BinaryStreamExtensions.AddToTableLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layout.LayoutPanel, '\u0399', 923), this.layout.DescriptionLabel, 0, 2, 649, 766);
			App.Ribbon.BinaryStreamExtensions.AddToTableLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls<System.Windows.Forms.TableLayoutPanel>(this.layout.LayoutPanel, 's', 113), this.chkQueues, 1, 2, 463, 440);
			App.Ribbon.TradingSettingsPanel.SetControlName<System.Windows.Forms.Control, string>(this.layout.LayoutPanel, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013189, 0, null), 913, '\u03F5');
			// 
			// messages check box
			// 
			MainWindowWorkspace.SetCornerType<DevComponents.DotNetBar.ElementStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(this.layout.OptionCheckBox, '\u0091', '\u00D7'), DevComponents.DotNetBar.eCornerType.Square, '\u0123', 363);
			App.Ribbon.OrderConfirmationControl.ApplyLocalizedResource<System.ComponentModel.ComponentResourceManager, string, object>(resources, this.layout.OptionCheckBox, App.Ribbon.ThemeSelectorControl.ResolveText('q', 20, 387665512, 2), 227, 206);
			App.Ribbon.TradingSettingsPanel.SetControlName<System.Windows.Forms.Control, string>(this.layout.OptionCheckBox, App.Ribbon.ThemeSelectorControl.ResolveText('\u007F', 6, 387665514, 0), 87, '3');
			brameDor.Resources.Forms.Ribbon.RibbonApps.SetItemStyle<DevComponents.DotNetBar.BaseItemControl>(this.layout.OptionCheckBox, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 462, 505);
			// 
			// title label
			// 
			App.Ribbon.OrderConfirmationControl.ApplyLocalizedResource<System.ComponentModel.ComponentResourceManager, string, object>(resources, this.layout.TitleLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(24, 12, 1925660880, 4), 272, 317);
			App.Ribbon.TradingSettingsPanel.SetControlName<System.Windows.Forms.Control, string>(this.layout.TitleLabel, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(17, 10, 1925660880, 4), 51, 'W');
			// 
			// description label
			// 
			App.Ribbon.OrderConfirmationControl.ApplyLocalizedResource<System.ComponentModel.ComponentResourceManager, string, object>(resources, this.layout.DescriptionLabel, brameDor.Resources.Forms.frmUIPreview.DecodeString(5, 10, 0, 1081817734), 174, 131);
			App.Ribbon.TradingSettingsPanel.SetControlName<System.Windows.Forms.Control, string>(this.layout.DescriptionLabel, brameDor.Resources.Forms.frmUIPreview.DecodeString(30, 8, 6, 1081817728), 310, '\u0152');
			// 
			// chkQueues
			// 
			brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.GetBackgroundStyle<DevComponents.DotNetBar.BaseItemControl>(this.chkQueues, '\u0333', '\u0375').CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// ApplyResources looks up the property values stored under the given key in this
			// control's resources and sets them on chkQueues.
			resources.ApplyResources(this.chkQueues, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040280, '\u001C', typeof(App.Ribbon.MainRibbonForm.AccountPanel), 4));
			this.chkQueues.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.DecodeString(1214040276, '\u0008', typeof(App.Ribbon.MainRibbonForm.EventHandlers), 8);
			// StyleManagerControlled lets the library's style manager decide how the check box is
			// drawn.
			this.chkQueues.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// CtlSettingsMessages
			// 
			resources.ApplyResources(this, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.DecodeString(96013184, 1, null));
			// Font scaling resizes the control in proportion to its font, so layouts follow system
			// font settings.
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// Only the panel is added directly to this control; every other control reaches the
			// screen through the panel.
			this.Controls.Add(this.layout.LayoutPanel);
			// Double buffering paints off-screen first, which reduces flicker when the page
			// redraws.
			this.DoubleBuffered = true;
			this.Name = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(8, 15, 1925660852, 4);
			// ResumeLayout(false) re-enables layout without running it at once. PerformLayout then
			// lays out the panel's children a single time, after all their properties are set.
			this.layout.LayoutPanel.ResumeLayout(false);
			this.layout.LayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
