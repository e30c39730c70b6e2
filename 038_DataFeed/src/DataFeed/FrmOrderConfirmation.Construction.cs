/*
 * Shows an order confirmation window. The constructor sets up the panel state, colours, icon, the
 * label text and a 5000 ms timer that raises FormLoaded, but the timer stays off until
 * ResizeToRows enables it. ResizeToRows fits the height to the rows in use. The button handlers
 * read values stored in button Tags: a MarginsItem opens the margins editor, and a List<string> of
 * paths starts each file that exists. OpenAccountDialog finds the data feed for the current
 * request and shows its account details in a modal window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Charting;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace DataFeed
{
	public partial class FrmOrderConfirmation : MetroForm
	{
		public FrmOrderConfirmation()
		{
			SecurityInfo = new SecurityTypeExtensions.OrderPanel();
			SecurityInfo.BorderColor = FrmSymbolsCreation.GetStatusColor('\u009F', 250);
			SecurityInfo.BackColor = ChartSourceAssetsSettingsPanel.PickColor(129, '\u0082');
			// This 360 is the baseline that ResizeToRows subtracts, so with no extra note lines
			// the starting height is exactly 416.
			StepIndex = 360;
			SecurityInfo.RefreshCount = 1;
			InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OpenInterestByExpiry.ChartDataItem.ResolveString(8, 1632378517, null, 5), OpenInterestExport.ChartDataItem.LookupString(3, 241597972, 28));
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			this.OrderLabel.Text = OpenInterestDistribution.BuildTimestamp(977, 982).ToString(ChartPriceEditor.ResolveResourceString(17, 989109241, 5));
			// The timer is created here but only enabled at the end of ResizeToRows, so FormLoaded
			// cannot tick before the layout is sized.
			SecurityInfo.RefreshTimer = new System.Windows.Forms.Timer();
			SecurityInfo.RefreshTimer.Tick += new System.EventHandler(this.FormLoaded);
			SecurityInfo.RefreshTimer.Interval = 5000;
			// When the canvas is light (luminance above 127), fixed green and maroon replace the
			// colours computed above.
			if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
			{
				SecurityInfo.BorderColor = Color.Green;
				SecurityInfo.BackColor = Color.Maroon;
			}
			YesButton.Click += new EventHandler(this.ConfirmOrder);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each reference is set to null after disposal, so a repeated Dispose call skips
				// objects that are already released.
				if (SecurityInfo.RefreshTimer != null)
				{
					SecurityInfo.RefreshTimer.Dispose();
					SecurityInfo.RefreshTimer = null;
				}
				if (SecurityInfo.Components != null)
				{
					SecurityInfo.Components.Dispose();
					SecurityInfo.Components = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Starts from 416 pixels plus the note lines counted in StepIndex, and drops 28 for each
		/// hidden optional row. Example: no margins, no file list and no note gives 416 - 56 = 360,
		/// the same value StepIndex gets in the constructor.
		/// </summary>
		private void ResizeToRows(object sender, EventArgs e)
		{
			// StepIndex already holds the note lines and 28 for each row filled before Shown,
			// which the full height holds.
			int height = 416 + StepIndex - 360;
			if (CancelButton.Tag is MarginsItem)
				height -= 28;
			if (SecurityInfo.MaxLimitButton.Tag is List<string>)
				height -= 28;
			if (!(CancelButton.Tag is MarginsItem))
			{
				layoutPanel.RowStyles[10].Height = 0f;
				CancelButton.Visible = false;
				height -= 28;
			}
			if (!(SecurityInfo.MaxLimitButton.Tag is List<string>))
			{
				layoutPanel.RowStyles[9].Height = 0f;
				SecurityInfo.MaxLimitButton.Visible = false;
				height -= 28;
			}
			// Each refresh beyond the first adds 16 pixels to row 1 and to the window. Example:
			// RefreshCount 3 gives an extra 32, a row of 24 + 32 = 56 and a height 32 larger.
			if (SecurityInfo.RefreshCount > 1)
			{
				int extra = 16 * (SecurityInfo.RefreshCount - 1);
				layoutPanel.RowStyles[1].Height = 24f + extra;
				height += extra;
			}
			// StepIndex is overwritten with the final height, so a later call starts from this
			// value instead of the constructor's 360.
			StepIndex = height;
			// The width never drops below 450. Setting MinimumSize to the same size stops the user
			// shrinking the window below the computed layout.
			int width = Math.Max(Size.Width, 450);
			Size = new Size(width, height);
			MinimumSize = new Size(width, height);
			BringToFront();
			TopMost = true;
			SecurityInfo.RefreshTimer.Enabled = true;
		}

		private void OpenMarginsEditor(object sender, EventArgs e)
		{
			MarginsItem margins = CancelButton.Tag as MarginsItem;
			// This returns without action when the Tag holds no MarginsItem.
			if (margins == null)
			{
				return;
			}
			new App.Charting.OrderGridForm().RefreshMargins(margins);
		}

		private void ProcessEntries(object sender, EventArgs e)
		{
			List<string> entries = SecurityInfo.MaxLimitButton.Tag as List<string>;
			// A null or empty list does nothing, and paths that do not exist on disk are skipped
			// one by one.
			if (entries == null || entries.Count < 1)
			{
				return;
			}
			foreach (string entry in entries)
			{
				if (File.Exists(entry))
				{
					Process.Start(entry);
				}
			}
		}

		private void OpenAccountDialog(object sender, EventArgs e)
		{
			if (SecurityInfo.Request == null)
			{
				return;
			}
			object dataFeed = null;
			BrokerOrderParameters brokerParameters = null;
			// Multi-leg requests take the feed from their MultiLeg, which is null when MultiLeg is
			// null. Other requests need a SymbolSelection to look up the feed.
			MultiLegOrderRequest multiLegRequest = SecurityInfo.Request as MultiLegOrderRequest;
			if (multiLegRequest != null)
			{
				dataFeed = multiLegRequest.MultiLeg?.DataFeed;
				brokerParameters = multiLegRequest.BrokerParameters;
			}
			else
			{
				if (SecurityInfo.Request.SymbolSelection == null)
				{
					return;
				}
				dataFeed = AvailableDataFeeds.GetBySymbolSelection(SecurityInfo.Request.SymbolSelection);
				brokerParameters = SecurityInfo.Request.SymbolSelection.BrokerOrderParameters;
			}
			// The type test also rejects a null feed, so both cases return here.
			if (!(dataFeed is IDataFeed))
			{
				return;
			}
			AccountsDetailsControl control = ((IDataFeed)dataFeed).GetAccountDetailsControl();
			if (control == null)
			{
				return;
			}
			control.Dock = DockStyle.Fill;
			// An account is preselected only when broker parameters were found.
			if (brokerParameters != null)
			{
				control.SelectAccount(brokerParameters);
			}
			MetroForm form = new MetroForm();
			MultiLegOrderRequest.ConfigureForm(form, true, 907, 988);
			form.Text = OkButton.Text;
			form.StartPosition = FormStartPosition.CenterScreen;
			form.Font = new Font(Font, FontStyle.Regular);
			MultiLegOrderRequest.ConfigureForm(form, false, 982, 910);
			form.FormBorderStyle = FormBorderStyle.Sizable;
			form.Size = new Size(800, 600);
			form.MinimumSize = new Size(640, 480);
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OpenInterestByExpiry.ChartDataItem.ResolveString(2, 1632378514, null, 2), OpenInterestExport.ChartDataItem.LookupString(1, 241597974, 6));
			if (File.Exists(iconPath))
			{
				form.Icon = new Icon(iconPath);
			}
			form.Controls.Add(control);
			// ShowDialog blocks until the user closes the account window.
			form.ShowDialog();
		}
	}
}
