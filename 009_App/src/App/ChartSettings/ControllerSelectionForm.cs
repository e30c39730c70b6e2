/*
 * Builds a dialog that lists the trading room's controllers whose permission is "admin" and lets
 * the user pick one. The constructor fills a single-column list and stores each ControllerItem in
 * its row's Tag. A double-click or the OK button reads the first selected row's Tag into
 * SelectedController. A double-click also sets DialogResult to OK and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StockChartDX;
using beeUI;
using fenviLin;
using TradingRoom;
using zalneBex;
using miraFen.Resources;

namespace App.ChartSettings
{
	/// <summary>
	/// Dialog listing admin controller groups; SelectedController is set by a double-click or the OK button.
	/// </summary>
	internal sealed partial class ControllerSelectionForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		private System.ComponentModel.IContainer components;
		private beeUI.beeTableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lblName;
		private DevComponents.DotNetBar.ButtonX btnOk;
		private DevComponents.DotNetBar.ButtonX btnCancel;
		private DevComponents.DotNetBar.Controls.ListViewEx lvGroups;
		private System.Windows.Forms.ColumnHeader chGroupNome;
		private DevComponents.DotNetBar.PanelEx bg;
		/// <summary>
		/// Backing field for SelectedController; it stays null until a row is chosen.
		/// </summary>
		private ControllerItem selectedChartGroup;

		public ControllerItem SelectedController
		{
			get { return selectedChartGroup; }
			private set { selectedChartGroup = value; }
		}
		
		/// <summary>
		/// Number of listed admin controllers; it is zero when the trading room is null.
		/// </summary>
		public int ItemCount
		{
			get { return lvGroups.Items.Count; }
		}
		
		#region UI Methods

		public ControllerSelectionForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Any exception while setting the icon or filling the list is logged, and the form
			// still opens with whatever rows were already added.
			try
			{
				IEquatable<string> iconResource = StrategySettingsPanel.Combine<string, string, string>(
					ChartSettings2.GetBaseDirectory<AppDomain>(miraFen.Forms.FormOpenPositionSettings.GetCurrentDomain(309, 'ĥ'), 'å', '²'),
					ThreeLineBreakStyleForm.DecodeString(2, 1420114963, 15),
					OptimizationTimeControl.ResolveString(30, null, 7, 1715413356),
					'Ü', 253);
				// The icon is replaced only when this existence check passes; otherwise the form
				// keeps its default icon.
				if (StatusEventArgs.Exists<string>(iconResource as string, 437, 'Ǉ'))
				{
					Icon = new Icon(iconResource as string);
				}
				
				DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = miraFen.Resources.beeAnalyzerDialogManager.Ⴜ('ʍ', 727);
				lvGroups.BackColor = colorParameters.CanvasColor;
				lvGroups.BeginUpdate();
				lvGroups.Items.Clear();
				if (TradingRoom.TradingRoom.tradingRoom != null)
				{
					foreach (KeyValuePair<int, ControllerItem> kv in TradingRoom.TradingRoom.tradingRoom.Controllers)
					{
						// This is an exact, case-sensitive string match, so a value such as
						// "Admin" is not listed.
						if (kv.Value.permission == "admin")
						{
							ListViewItem n = new ListViewItem(kv.Value.nome);
							// The Tag carries the controller object, so the selection handlers
							// read it back directly without a second lookup.
							n.Tag = kv.Value;

							this.lvGroups.Items.Add(n);
						}
					}
				}
				lvGroups.EndUpdate();
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
		}
		
		private void lvGroups_DoubleClick(object sender, EventArgs e)
		{
			// A double-click with no selected row returns early, so nothing is chosen and the
			// dialog stays open.
			if (lvGroups.SelectedItems == null || lvGroups.SelectedItems.Count < 1)
				return;
			
			ListViewItem li = lvGroups.SelectedItems[0];
			if (li == null)
				return;
			
			ControllerItem controllerItem = (li.Tag as ControllerItem);
			SelectedController = controllerItem;
			
			DialogResult = DialogResult.OK;
			Close();
		}
		
		/// <summary>
		/// btnOk has DialogResult OK, so in a modal dialog it closes the form after this handler
		/// runs; with no selection, SelectedController keeps its earlier value.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (lvGroups.SelectedItems.Count > 0)
				SelectedController = lvGroups.SelectedItems[0].Tag as ControllerItem;
		}
		
		private void lvGroups_Resize(object sender, EventArgs e)
		{
			// Widens the only column to the list width minus the scrollbar width and a 4-pixel
			// margin. For example, a 300-pixel list with a 17-pixel scrollbar gives a 279-pixel
			// column.
			chGroupNome.Width = lvGroups.Width - SystemInformation.VerticalScrollBarWidth - 4;
		}
		#endregion
		
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		
		/// <summary>
		/// Places the label in row 1 and the list in row 3, each spanning four columns, with OK in
		/// column 2 and Cancel in column 4 of row 4.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerSelectionForm));
			this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
			this.lblName = new System.Windows.Forms.Label();
			this.btnOk = new DevComponents.DotNetBar.ButtonX();
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.lvGroups = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.chGroupNome = new System.Windows.Forms.ColumnHeader();
			this.bg = new DevComponents.DotNetBar.PanelEx();
			this.tableLayoutPanel1.SuspendLayout();
			this.bg.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			//
			this.tableLayoutPanel1.BackColor = ChartGroupPanel.GetColorFromCode('ǩ', 462);
			resources.ApplyResources(this.tableLayoutPanel1, ChartTextStyle.DecodeString('¯', 6, 226595120));
			this.tableLayoutPanel1.Controls.Add(this.lblName, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnOk, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 4, 4);
			this.tableLayoutPanel1.Controls.Add(this.lvGroups, 1, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// lblName
			//
			resources.ApplyResources(this.lblName, miraFen.Resources.frmSelectChartGroup.Ⴀ(1486569344, 5, 8L));
			this.tableLayoutPanel1.SetColumnSpan(this.lblName, 4);
			this.lblName.Name = "lblName";
			// 
			// btnOk
			//
			this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOk, ResourceStrings.ႳႭ(6, 2043297620, null, 7L));
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnCancel
			//
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, ResourceStrings.ႳႭ(8, 2043297616, null, 6L));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// lvGroups
			// 
			this.lvGroups.Border.Class = miraFen.Resources.FrmColoredAreas.Ⴃ(14362245, null, 5, 3);
			this.lvGroups.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.chGroupNome});
			this.tableLayoutPanel1.SetColumnSpan(this.lvGroups, 4);
			resources.ApplyResources(this.lvGroups, ThreeLineBreakStyleForm.DecodeString(5, 1420115435, 21));
			this.lvGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvGroups.MultiSelect = false;
			this.lvGroups.Name = "lvGroups";
			this.lvGroups.UseCompatibleStateImageBehavior = false;
			this.lvGroups.View = System.Windows.Forms.View.Details;
			this.lvGroups.DoubleClick += new System.EventHandler(this.lvGroups_DoubleClick);
			this.lvGroups.Resize += new System.EventHandler(this.lvGroups_Resize);
			// 
			// chGroupNome
			// 
			resources.ApplyResources(this.chGroupNome, miraFen.Resources.beeOptimizationDialogManager.Ⴈ(8, null, 1254051059));
			// 
			// bg
			//
			this.bg.CanvasColor = System.Drawing.SystemColors.Control;
			this.bg.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.bg.Controls.Add(this.tableLayoutPanel1);
			this.bg.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.bg, TpoStylePage.LookupString(2, 1539760332, 30, 5L));
			this.bg.Name = "bg";
			this.bg.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.bg.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.bg.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.bg.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.bg.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.bg.Style.GradientAngle = 90;
			// 
			// ControllerSelectionForm
			//
			resources.ApplyResources(this, ComboBoxHelper.ResourceTypeLookup.Ⴍ(652312384, null, 1, typeof(ChartSelectionPanel)));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.bg);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = miraFen.Resources.frmSelectChartGroup.Ⴀ(1486568988, 6, 12L);
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.bg.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
