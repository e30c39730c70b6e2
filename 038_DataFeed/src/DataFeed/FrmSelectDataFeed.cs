/*
 * Shows a modal dialog that lists every connected data feed in a drop-down and returns the one the
 * user confirms. The constructor fills the list from DataManager.ConnectedDataFeeds and preselects
 * a feed: first by the name passed in, then by the name remembered from the last confirmed choice,
 * then the first entry. OK or Enter stores the choice and closes with DialogResult.OK, while
 * Cancel or Escape closes with DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Charting;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;


namespace DataFeed
{
	public class FrmSelectDataFeed : MetroForm
	{
		private OpenInterestExport.ChartDataItem.FormControls formControls;

		/// <summary>
		/// Shared by every instance, so the next dialog can preselect the last feed the user
		/// confirmed; set only on a successful OK.
		/// </summary>
		private static string lastDataFeedName;

		private Label labelDataFeed;

		private ComboBoxEx comboDataFeeds;

		private ButtonX buttonCancel;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IDataFeed SelectedDatafeed
		{
			get
			{
				return formControls.Feed;
			}
		}

		public FrmSelectDataFeed(string defaultDataFeed = "")
		{
			InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OpenInterestByExpiry.ChartDataItem.ResolveString(3, 1632378517, null, 5), OpenInterestExport.ChartDataItem.LookupString(5, 241597970, 26));
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			comboDataFeeds.BeginUpdate();
			comboDataFeeds.Items.Clear();
			using (IEnumerator<KeyValuePair<string, IDataFeed>> enumerator = DataManager.ConnectedDataFeeds.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, IDataFeed> current = enumerator.Current;
					comboDataFeeds.Items.Add(current.Value);
				}
			}
			// With no connected feeds nothing is selected, so OK falls through to the warning
			// message.
			if (comboDataFeeds.Items.Count > 0)
			{
				if (string.IsNullOrEmpty(defaultDataFeed))
				{
					if (!string.IsNullOrEmpty(lastDataFeedName))
					{
						// IndexOf gives -1 when the remembered feed is no longer in the list, so
						// the first feed is used instead.
						int num = comboDataFeeds.Items.IndexOf(AvailableDataFeeds.GetByName(lastDataFeedName));
						if (num < 0)
						{
							num = 0;
						}
						((ListControl)comboDataFeeds).SelectedIndex = num;
					}
					else
					{
						((ListControl)comboDataFeeds).SelectedIndex = 0;
					}
				}
				else
				{
					int num2 = comboDataFeeds.Items.IndexOf(AvailableDataFeeds.GetByName(defaultDataFeed));
					if (num2 < 0)
					{
						num2 = 0;
					}
					((ListControl)comboDataFeeds).SelectedIndex = num2;
				}
			}
			((ComboBox)comboDataFeeds).EndUpdate();
			((Control)comboDataFeeds).KeyUp += ComboDataFeeds_KeyUp;
			base.FormClosing += FrmSelectDataFeed_FormClosing;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components container once and clears it so a second call skips
			// it.
			if (disposing && formControls.Components != null)
			{
				formControls.Components.Dispose();
				formControls.Components = null;
			}
			base.Dispose(disposing);
		}

		private void FrmSelectDataFeed_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Clears any cancel request so closing always goes through.
			e.Cancel = false;
		}

		private void ButtonOk_Click(object sender, EventArgs e)
		{
			// The cast yields null when nothing is selected, which leads to the message instead of
			// closing.
			IDataFeed selected = comboDataFeeds.SelectedItem as IDataFeed;
			if (selected != null)
			{
				lastDataFeedName = selected.DataFeedName;
				formControls.Feed = selected;
				base.DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				beeDialogs.ShowTaskMessage(Resources.DataFeed.LocalizedText010(), Resources.DataFeed.LocalizedText009(), true, null);
			}
		}

		private void FrmSelectDataFeed_Shown(object sender, EventArgs e)
		{
			// Enforces a minimum size once shown, so a form 350 wide and 80 high becomes 400 by
			// 92.
			int width = Math.Max(400, Width);
			int height = Math.Max(92, Height);
			base.Size = new Size(width, height);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSelectDataFeed));
			formControls.LayoutPanel = new beeTableLayoutPanel();
			labelDataFeed = new Label();
			comboDataFeeds = new ComboBoxEx();
			formControls.Button = new ButtonX();
			buttonCancel = new ButtonX();
			formControls.Panel = new PanelEx();
			formControls.LayoutPanel.SuspendLayout();
			formControls.Panel.SuspendLayout();
			SuspendLayout();
			formControls.LayoutPanel.BackColor = OpenInterestExport.ChartDataItem.GetColor('͇', 786);
			resources.ApplyResources(formControls.LayoutPanel, SingleAssetChartSource.DecodeString(8, 495257759, null));
			formControls.LayoutPanel.Controls.Add(labelDataFeed, 0, 1);
			formControls.LayoutPanel.Controls.Add(comboDataFeeds, 2, 1);
			formControls.LayoutPanel.Controls.Add(formControls.Button, 2, 3);
			formControls.LayoutPanel.Controls.Add(buttonCancel, 3, 3);
			formControls.LayoutPanel.Name = SingleAssetChartSource.DecodeString(3, 495257748, null);
			resources.ApplyResources(labelDataFeed, FrmSelectDatafeedMultiple.ResolveString(2139519060, typeof(FrmOrderConfirmation.FormSizeState), 6, null));
			labelDataFeed.Name = FrmSelectDatafeedMultiple.ResolveString(2139519059, typeof(AssetChartSelectionForm), 1, null);
			formControls.LayoutPanel.SetColumnSpan(comboDataFeeds, 2);
			comboDataFeeds.DisplayMember = OpenInterestByExpiry.ChartDataItem.ResolveString(29, 1632378842, null, 3);
			resources.ApplyResources(comboDataFeeds, FrmSelectDatafeedMultiple.ResolveString(2139519050, typeof(WhatIfPriceType), 5, null));
			comboDataFeeds.DrawMode = DrawMode.OwnerDrawFixed;
			comboDataFeeds.DropDownStyle = ComboBoxStyle.DropDownList;
			comboDataFeeds.FormattingEnabled = true;
			comboDataFeeds.Name = FrmSelectDatafeedMultiple.ResolveString(2139519052, typeof(OptionChain.UnexpiredFilter), 3, null);
			comboDataFeeds.Style = (eDotNetBarStyle)9;
			formControls.Button.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(formControls.Button, ChartPriceEditor.ResolveResourceString(23, 989108595, 7));
			formControls.Button.Name = ChartPriceEditor.ResolveResourceString(23, 989108597, 1);
			formControls.Button.Style = (eDotNetBarStyle)9;
			formControls.Button.Click += new EventHandler(ButtonOk_Click);
			buttonCancel.AccessibleRole = AccessibleRole.PushButton;
			buttonCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(buttonCancel, ChartPriceEditor.ResolveAssemblyString(7, null, null, 1947107585));
			buttonCancel.Name = ChartPriceEditor.ResolveAssemblyString(3, null, null, 1947107589);
			buttonCancel.Style = (eDotNetBarStyle)9;
			OpenInterestOptionPain.ChartDataItem.ApplyPanelColors<PanelEx>(formControls.Panel, FrmOrderConfirmation.PickStatusColor(962, 'Ρ'), 'ö', '®');
			formControls.Panel.ColorSchemeStyle = (eDotNetBarStyle)9;
			formControls.Panel.Controls.Add(formControls.LayoutPanel);
			OpenInterestOptionPain.ChartDataItem.ApplyPanelColors<PanelEx>(formControls.Panel, Color.Empty, 'ɾ', 'ȧ');
			resources.ApplyResources(formControls.Panel, SingleAssetChartSource.DecodeString(1, 495257746, null));
			formControls.Panel.Name = SingleAssetChartSource.DecodeString(0, 495257747, null);
			formControls.Panel.Style.Alignment = StringAlignment.Center;
			formControls.Panel.Style.BackColor1.ColorSchemePart = (eColorSchemePart)51;
			formControls.Panel.Style.Border = (eBorderType)1;
			formControls.Panel.Style.BorderColor.ColorSchemePart = (eColorSchemePart)53;
			formControls.Panel.Style.ForeColor.ColorSchemePart = (eColorSchemePart)54;
			formControls.Panel.Style.GradientAngle = 90;
			base.AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, ChartPriceEditor.ResolveAssemblyString(7, null, null, 1947107641));
			base.Controls.Add(formControls.Panel);
			DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = OpenInterestByStrike.ChartDataItem.ResolveLookupString(1, 10, 2081051534, 11);
			base.SizeGripStyle = SizeGripStyle.Hide;
			base.Shown += new EventHandler(FrmSelectDataFeed_Shown);
			formControls.LayoutPanel.ResumeLayout(false);
			formControls.LayoutPanel.PerformLayout();
			formControls.Panel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		static FrmSelectDataFeed()
		{
			DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
			lastDataFeedName = string.Empty;
		}

		private void ComboDataFeeds_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				base.DialogResult = DialogResult.Cancel;
				Close();
			}
			// Enter reuses the OK handler, so the same empty-selection check applies.
			if (e.KeyCode == Keys.Enter)
			{
				ButtonOk_Click(this, EventArgs.Empty);
			}
		}
	}
}
