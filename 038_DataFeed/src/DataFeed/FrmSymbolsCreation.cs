/*
 * Shows a progress window with a message label and a progress bar that worker threads can update.
 * SetMessage, NotifyProgress and Close each compare the calling thread with the one recorded in
 * the constructor, re-run themselves on that thread through Invoke, and then call DoEvents so the
 * change is painted at once. The user cannot close the window, because FormClosing is cancelled
 * until Close sets allowClose. The static helpers each wrap one control, grid, series or stream
 * call, and two of them pick their action from an XOR of their character and number arguments.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed.ChartSources;

namespace DataFeed
{
	public partial class FrmSymbolsCreation : MetroForm
	{
		/// <summary>
		/// Managed id of the thread that ran the constructor; the public methods use it to decide
		/// whether they must marshal.
		/// </summary>
		private int uiThreadId;
		private IContainer components;
		private Label messageLabel;
		private PanelEx mainPanel;
		private beeTableLayoutPanel layoutPanel;
		private ProgressBarX progressBar;
		private bool allowClose;

		public FrmSymbolsCreation()
		{
			this.InitializeComponent();
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, OpenInterestByExpiry.ChartDataItem.ResolveString(16, 1632378512, null, 0), OpenInterestExport.ChartDataItem.LookupString(7, 241597968, 23));
			if (File.Exists(iconPath))
			{
				this.Icon = new Icon(iconPath);
			}
			// The handle is created here rather than when the form is shown, so Invoke from a
			// worker thread works even before Show.
			global::DataFeed.Resources.CtlBaseBook.InitializeControl<Control>(this, 838, 820);
			if (!base.IsHandleCreated)
			{
				base.CreateHandle();
			}
			_ = base.Handle;
			this.uiThreadId = Thread.CurrentThread.ManagedThreadId;
			this.messageLabel.Text = string.Empty;
		}

		public void SetMessage(string message)
		{
			if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
			{
				this.Invoke(new MethodInvoker(() => this.SetMessage(message)));
				return;
			}
			this.messageLabel.Text = message;
			this.messageLabel.Invalidate();
			Application.DoEvents();
		}

		/// <summary>
		/// Maximum is set before Value so the value is checked against the new range; for example,
		/// total 8 and completed 3 give the text "37.5%".
		/// </summary>
		public void NotifyProgress(int total, int completed)
		{
			if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
			{
				this.Invoke(new MethodInvoker(() => this.NotifyProgress(total, completed)));
				return;
			}
			this.progressBar.Maximum = total;
			this.progressBar.Value = completed;
			// When total is zero the percentage is skipped, and the text keeps its last value.
			if (total > 0)
			{
				double percent = 100.0 * completed / total;
				this.progressBar.Text = percent.ToString("#,0.0", CultureInfo.InvariantCulture) + "%";
			}
			this.progressBar.Invalidate();
			Application.DoEvents();
		}

		/// <summary>
		/// This hides Form.Close rather than overriding it, so a call through a Form reference
		/// skips allowClose and is cancelled.
		/// </summary>
		public new void Close()
		{
			if (Thread.CurrentThread.ManagedThreadId != this.uiThreadId)
			{
				this.Invoke(new MethodInvoker(this.Close));
				return;
			}
			this.allowClose = true;
			base.Close();
		}

		/// <summary>
		/// Cancels every close, including the title bar button, until Close has set allowClose.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = !this.allowClose;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		internal static int GetControlHeight<T0>(T0 control, int key1, char key2) where T0 : Control
		{
			return control.Height;
		}

		internal static void WriteValue<T0>(T0 writer, int value, int key1, int key2) where T0 : BinaryWriter
		{
			writer.Write(value);
		}

		internal static BarInterface GetFirstBarItem<T0>(T0 serie, short key1, short key2) where T0 : BarSerie
		{
			return serie.GetFirstItem();
		}

		/// <summary>
		/// The result is first minus second, so it is negative when first is the earlier time.
		/// </summary>
		internal static TimeSpan GetTimeDifference(DateTime first, DateTime second, short key1, short key2)
		{
			return first - second;
		}

		internal static void AddToLayout<T0, T1>(T1 controls, T0 control, int column, int row, char key1, short key2) where T0 : Control where T1 : TableLayoutControlCollection
		{
			controls.Add(control, column, row);
		}

		/// <summary>
		/// (key1 ^ key2) - 99 picks the color, so 'a' (97) with 2 gives 99 and Green, 100 gives
		/// White, 101 gives PaleGreen, and any other value gives an empty Color.
		/// </summary>
		internal static Color GetStatusColor(char key1, int key2)
		{
			switch ((key1 ^ key2) - 99)
			{
			case 0:
				return Color.Green;
			case 1:
				return Color.White;
			case 2:
				return Color.PaleGreen;
			default:
				return default(Color);
			}
		}

		internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 control, short key1, int key2) where T0 : DevComponents.Editors.VisualControlBase
		{
			return control.ButtonCustom2;
		}

		internal static void InitComboBox<T0>(T0 comboBox, int value, int key1, short key2) where T0 : ComboBoxEx
		{
			beeUI.ComboItem.SetComboItem(comboBox, value);
		}

		internal static int GetIntegerValue<T0>(T0 input, int key1, int key2) where T0 : DevComponents.Editors.IntegerInput
		{
			return input.Value;
		}

		/// <summary>
		/// 'x' (120) with 0 sets ShowRowGridIndex and 121 sets ShowColumnHeader; any other value
		/// leaves the panel unchanged.
		/// </summary>
		internal static void ConfigureGridPanel<T0>(T0 panel, bool value, char key1, short key2) where T0 : GridPanel
		{
			switch ((key1 ^ key2) - 120)
			{
			case 0:
				panel.ShowRowGridIndex = value;
				break;
			case 1:
				panel.ShowColumnHeader = value;
				break;
			}
		}

		/// <summary>
		/// Math.Round rounds halves to even, so 2.5 with zero digits gives 2.
		/// </summary>
		internal static double RoundValue(double value, int digits, short key1, short key2)
		{
			return Math.Round(value, digits);
		}

		internal static void ApplyImagePadding<T0, T1>(T1 style, T0 padding, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Padding where T1 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
		{
			style.ImagePadding = padding;
		}

		/// <summary>
		/// Builds the panel, layout, label and bar, with the label in cell (1,1) and the bar below
		/// it at (1,2), and hooks OnFormClosing.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSymbolsCreation));
			this.mainPanel = new PanelEx();
			this.layoutPanel = new beeTableLayoutPanel();
			this.messageLabel = new Label();
			this.progressBar = new ProgressBarX();
			this.mainPanel.SuspendLayout();
			this.layoutPanel.SuspendLayout();
			this.SuspendLayout();
			string panelName = FrmSelectDatafeedMultiple.ResolveString(2139519049, typeof(FrmChartOrderQuantity.QuantitySample), 6, null);
			resources.ApplyResources(this.mainPanel, panelName);
			this.mainPanel.CanvasColor = Color.Empty;
			this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.layoutPanel);
			this.mainPanel.DisabledBackColor = Color.Empty;
			this.mainPanel.Name = panelName;
			this.mainPanel.Style.Alignment = StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.mainPanel.Style.Border = eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			resources.ApplyResources(this.layoutPanel, global::App.Charting.ChartPriceEditor.ResolveResourceString(8, 989108598, 2));
			this.layoutPanel.Controls.Add(this.messageLabel, 1, 1);
			this.layoutPanel.Controls.Add(this.progressBar, 1, 2);
			this.layoutPanel.Name = global::App.Charting.ChartPriceEditor.ResolveResourceString(1, 989108594, 6);
			resources.ApplyResources(this.messageLabel, global::App.Charting.ChartPriceEditor.ResolveAssemblyString(6, null, null, 1947107584));
			this.messageLabel.Name = global::App.Charting.ChartPriceEditor.ResolveAssemblyString(4, null, null, 1947107586);
			resources.ApplyResources(this.progressBar, global::App.Charting.ChartPriceEditor.ResolveResourceString(23, 989108557, 0));
			this.progressBar.BackgroundStyle.CornerType = eCornerType.Square;
			this.progressBar.Name = global::App.Charting.ChartPriceEditor.ResolveResourceString(8, 989108558, 3);
			this.progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
			this.progressBar.TextVisible = true;
			resources.ApplyResources(this, global::App.Charting.ChartPriceEditor.ResolveAssemblyString(6, null, null, 1947107640));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmSymbolsCreation";
			this.FormClosing += this.OnFormClosing;
			this.mainPanel.ResumeLayout(false);
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
