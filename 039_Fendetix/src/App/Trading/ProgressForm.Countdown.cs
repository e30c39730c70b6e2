/*
 * Shows a countdown dialog whose progress bar drains from a caller-given duration, measured in
 * milliseconds, to zero on a 250 ms timer. Its Cancel button signals the CancellationTokenSource
 * the caller shares with it and then closes the form. Alongside the form sit many static helpers
 * that pass one call through to a property or method of a framework, DevComponents, WebSocketSharp
 * or DataFeed object. A few of them pick their behaviour from the XOR of two numeric arguments.
 * Two nested classes hold fields only: a JSON serializer with raw text, and a set of control
 * references.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace App.Trading
{
	internal sealed class ProgressForm : DevComponents.DotNetBar.Metro.MetroForm
	{
		private Label messageLabel;
		private IContainer components;
		private DevComponents.DotNetBar.PanelEx contentPanel;
		private beeUI.beeTableLayoutPanel layoutPanel;
		private DevComponents.DotNetBar.ButtonX cancelButton;
		private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
		private System.Windows.Forms.Timer countdownTimer;
		private int duration;
		private CancellationTokenSource cancellationSource;
		private int startTick;

		/// <summary>
		/// InitializeComponent must run first, because the controls and the timer used below are
		/// created there. Reading Handle forces the window handle to exist before the form is
		/// shown. The icon is set only when the file exists; otherwise the default icon stays. The
		/// timer is enabled last, after startTick is recorded, so the first tick measures from a
		/// valid start.
		/// </summary>
		public ProgressForm(int duration, CancellationTokenSource cancellationSource)
		{
			InitializeComponent();
			OptionSelectionWindow.CreateControlSafely(this, 561, 593);
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			_ = Handle;
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Fendetix.Resources.Fendetix.Ⴐ(5, 1023190312, 3L), FendetixOrderRequest.DecryptText(8, 1237255891, null));
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			this.duration = duration;
			this.cancellationSource = cancellationSource;
			startTick = Environment.TickCount;
			progressBar.Maximum = duration;
			progressBar.Value = duration;
			countdownTimer.Enabled = true;
		}

		/// <summary>
		/// Uses wall-clock ticks rather than counting timer events, so a late or skipped tick does
		/// not skew the bar. The int subtraction still gives the right elapsed time after
		/// Environment.TickCount wraps. With duration 5000 and 1200 ms elapsed, remaining is 3800.
		/// Once more than 5000 ms pass, Math.Max holds the value at 0 on every later tick.
		/// </summary>
		private void CountdownTimer_Tick(object sender, EventArgs e)
		{
			int elapsed = Environment.TickCount - startTick;
			int remaining = Math.Max(duration - elapsed, 0);
			progressBar.Value = remaining;
		}

		/// <summary>
		/// Copying the field to a local before the null check means a null source only closes the
		/// form. Cancel runs any callbacks registered on the token synchronously on this UI thread
		/// before Close is reached.
		/// </summary>
		private void CancelButton_Click(object sender, EventArgs e)
		{
			CancellationTokenSource source = cancellationSource;
			if (source != null)
			{
				source.Cancel();
			}
			Close();
		}

		/// <summary>
		/// The countdown timer was created with the components container, so disposing components
		/// also disposes the timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended while properties are set and resumed at the end, so the controls are
		/// arranged only once. In the table, the label and the progress bar start in column 0 of
		/// rows 1 and 3 and each spans 3 columns. The cancel button sits in column 1 of row 5. The
		/// 250 ms interval sets how often the bar refreshes.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));
			contentPanel = new DevComponents.DotNetBar.PanelEx();
			layoutPanel = new beeUI.beeTableLayoutPanel();
			messageLabel = new Label();
			cancelButton = new DevComponents.DotNetBar.ButtonX();
			progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
			countdownTimer = new System.Windows.Forms.Timer(components);
			contentPanel.SuspendLayout();
			layoutPanel.SuspendLayout();
			SuspendLayout();
			contentPanel.CanvasColor = Color.Empty;
			contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			contentPanel.Controls.Add(layoutPanel);
			contentPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(contentPanel, Fendetix.Resources.Fendetix.Ⴐ(3, 1023190292, 6L));
			contentPanel.Name = Fendetix.Resources.Fendetix.Ⴐ(4, 1023190291, 7L);
			contentPanel.Style.Alignment = StringAlignment.Center;
			contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			contentPanel.Style.GradientAngle = 90;
			resources.ApplyResources(layoutPanel, ChannelNameBuilder.Ⴗ(2, 455946953, 20, 28));
			layoutPanel.Controls.Add(messageLabel, 0, 1);
			layoutPanel.Controls.Add(cancelButton, 1, 5);
			layoutPanel.Controls.Add(progressBar, 0, 3);
			layoutPanel.Name = ChannelNameBuilder.Ⴗ(7, 455946956, 7, 12);
			resources.ApplyResources(messageLabel, FendetixOrderRequest.DecryptText(5, 1237255912, null));
			layoutPanel.SetColumnSpan(messageLabel, 3);
			messageLabel.Name = FendetixOrderRequest.DecryptText(2, 1237255919, null);
			cancelButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(cancelButton, Fendetix.Resources.beeBook.Ⴅ(1, 6, 126856227));
			cancelButton.Name = Fendetix.Resources.beeBook.Ⴅ(3, 25, 126856225);
			cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cancelButton.Click += new EventHandler(CancelButton_Click);
			progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			layoutPanel.SetColumnSpan(progressBar, 3);
			resources.ApplyResources(progressBar, Converter.Ⴗ(13L, '»', 551954067, 8));
			progressBar.Name = Converter.Ⴗ(14L, 'í', 551954073, 2);
			progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			countdownTimer.Interval = 250;
			countdownTimer.Tick += new EventHandler(CountdownTimer_Tick);
			resources.ApplyResources(this, Fendetix.Resources.Fendetix.Ⴐ(0, 1023190395, 2L));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(contentPanel);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = ChannelNameBuilder.Ⴗ(1, 455946929, 29, 11);
			contentPanel.ResumeLayout(false);
			layoutPanel.ResumeLayout(false);
			layoutPanel.PerformLayout();
			ResumeLayout(false);
		}

		internal static void SelectAdvTreeNode<T0, T1>(T0 tree, T1 node, short key1, short key2) where T0 : DevComponents.AdvTree.AdvTree where T1 : DevComponents.AdvTree.Node
		{
			tree.SelectedNode = node;
		}

		/// <summary>
		/// Returns the millisecond part of the date, in the range 0–999. Passing by ref avoids
		/// copying the struct.
		/// </summary>
		internal static int GetDateTimeField(ref DateTime value, char key1, char key2)
		{
			return value.Millisecond;
		}

		internal static IEnumerator GetCollectionEnumerator<T0>(T0 collection, short key1, int key2) where T0 : CollectionBase
		{
			return collection.GetEnumerator();
		}

		/// <summary>
		/// Both arguments are cast to string, so a non-string instance throws InvalidCastException.
		/// The comparison is by value, and two nulls count as equal. The result is inverted only
		/// when key1 ^ key2 equals 26. For example, 24 and 2 give 24 ^ 2 = 26, so the method
		/// reports whether the strings differ.
		/// </summary>
		internal static bool AreStringsEqual<T0, T1>(T0 first, T1 second, short key1, char key2) where T0 : class where T1 : class
		{
			if (((key1 ^ key2) - 25) == 1)
			{
				return (string)(object)first != (string)(object)second;
			}
			return (string)(object)first == (string)(object)second;
		}

		internal static DevComponents.DotNetBar.ItemStyle GetPanelItemStyle<T0>(T0 panel, int key1, short key2) where T0 : DevComponents.DotNetBar.PanelEx
		{
			return panel.Style;
		}

		internal static void SetElementStyleClass<T0, T1>(T0 style, T1 className, short key1, short key2) where T0 : DevComponents.DotNetBar.ElementStyle where T1 : class
		{
			style.Class = (string)(object)className;
		}

		internal static DevComponents.AdvTree.ColumnHeaderCollection GetAdvTreeColumns<T0>(T0 tree, char key1, int key2) where T0 : DevComponents.AdvTree.AdvTree
		{
			return tree.Columns;
		}

		internal static void SetPathSeparator<T0, T1>(T0 tree, T1 separator, int key1, int key2) where T0 : DevComponents.AdvTree.AdvTree where T1 : class
		{
			tree.PathSeparator = (string)(object)separator;
		}

		internal static void SetColumnHeaderName<T0, T1>(T1 header, T0 name, int key1, short key2) where T0 : class where T1 : DevComponents.AdvTree.ColumnHeader
		{
			header.Name = (string)(object)name;
		}

		internal static void SetStretchToFill<T0>(T0 header, bool value, char key1, short key2) where T0 : DevComponents.AdvTree.ColumnHeader
		{
			header.StretchToFill = value;
		}

		internal static string GetCurrencySymbol<T0>(T0 selection, short key1, short key2) where T0 : DataFeed.SymbolSelection
		{
			return selection.CurrencySymbol;
		}

		internal static int GetDateTimeMinute(ref DateTime value, short key1, short key2)
		{
			return value.Minute;
		}

		/// <summary>
		/// The as cast yields null instead of throwing when the configuration is not a
		/// ClientSslConfiguration.
		/// </summary>
		internal static WebSocketSharp.Net.ClientSslConfiguration GetClientSslConfiguration<T0>(T0 webSocket, char key1, short key2) where T0 : WebSocketSharp.WebSocket
		{
			return (object)webSocket.SslConfiguration as WebSocketSharp.Net.ClientSslConfiguration;
		}

		/// <summary>
		/// key1 ^ key2 selects the flag. 94 returns IsText, 95 returns IsPing, and any other value
		/// returns true. For example, 90 ^ 4 = 94 reads IsText.
		/// </summary>
		internal static bool IsMessageFlagSet<T0>(T0 args, short key1, short key2) where T0 : WebSocketSharp.MessageEventArgs
		{
			switch ((key1 ^ key2) - 94)
			{
				case 0:
					return args.IsText;
				case 1:
					return args.IsPing;
				default:
					return true;
			}
		}

		internal static ulong MaxUnsignedLong(ulong first, ulong second, char key1, char key2)
		{
			return Math.Max(first, second);
		}

		internal static void LogDebugFormat<T0, T1, T2, T3>(T0 logger, T3 format, T2 arg0, T1 arg1, short key1, short key2) where T0 : zalneBex.Logger where T3 : class
		{
			logger.DebugFormat((string)(object)format, arg0, arg1);
		}

		/// <summary>
		/// Spaces become %20, and a null value throws ArgumentNullException.
		/// </summary>
		internal static string EscapeUriData<T0>(T0 value, char key1, char key2) where T0 : class
		{
			return Uri.EscapeDataString((string)(object)value);
		}

		/// <summary>
		/// Control.Invoke runs the delegate on the control's UI thread and blocks the caller until
		/// it returns.
		/// </summary>
		internal static object InvokeControlDelegate<T0, T1>(T1 control, T0 method, char key1, int key2) where T0 : Delegate where T1 : Control
		{
			return control.Invoke(method);
		}

		/// <summary>
		/// Returns null when no new process is started, for example when an existing process is
		/// reused.
		/// </summary>
		internal static Process StartProcess<T0>(T0 fileName, char key1, int key2) where T0 : class
		{
			return Process.Start((string)(object)fileName);
		}

		/// <summary>
		/// Returns null for a missing name. A name added several times yields its values joined by
		/// commas.
		/// </summary>
		internal static string GetNameValue<T0, T1>(T0 collection, T1 name, short key1, int key2) where T0 : NameValueCollection where T1 : class
		{
			return collection.Get((string)(object)name);
		}

		internal static void LogError<T0, T1, T2>(T0 logger, T2 message, T1 exception, int key1, short key2) where T0 : zalneBex.Logger where T1 : Exception
		{
			logger.Error(message, exception);
		}

		internal static void SetControlSize<T0>(T0 control, Size size, char key1, int key2) where T0 : Control
		{
			control.Size = size;
		}

		internal static void SetOrderTag<T0, T1>(T0 order, T1 tag, char key1, char key2) where T0 : DataFeed.RealMarketOrder
		{
			order.Tag = tag;
		}

		internal static DataFeed.SymbolSelection GetOrderSymbol<T0>(T0 order, char key1, char key2) where T0 : DataFeed.SingleRealMarketOrder
		{
			// Yields null instead of throwing when Symbol is not a SymbolSelection.
			return (object)order.Symbol as DataFeed.SymbolSelection;
		}

		internal static string UrlEncodeString<T0>(T0 value, int key1, char key2) where T0 : class
		{
			// Unlike EscapeUriData, HttpUtility.UrlEncode turns spaces into '+'.
			return HttpUtility.UrlEncode((string)(object)value);
		}

		/// <summary>
		/// The handler must really be a PortfolioChangedDelegate, or the cast throws
		/// InvalidCastException. A null handler throws when invoked.
		/// </summary>
		internal static void InvokePortfolioChanged<T0, T1>(T1 handler, T0 selection, int key1, short key2) where T0 : DataFeed.SymbolSelection where T1 : Delegate
		{
			((DataFeed.PortfolioChangedDelegate)(object)handler).Invoke(selection);
		}

		/// <summary>
		/// Same pattern as above, for NewQuoteHandler and a Tick argument.
		/// </summary>
		internal static void InvokeTickHandler<T0, T1>(T0 handler, T1 tick, char key1, char key2) where T0 : Delegate where T1 : DataFeed.Tick
		{
			((DataFeed.NewQuoteHandler)(object)handler).Invoke(tick);
		}

		internal static bool AreGuidsEqual(Guid first, Guid second, char key1, char key2)
		{
			return first == second;
		}

		internal static Font GetControlFont<T0>(T0 control, int key1, short key2) where T0 : Control
		{
			return control.Font;
		}

		internal static void ClearTickData<T0>(T0 tick, bool value, int key1, int key2) where T0 : DataFeed.Tick
		{
			tick.Clear(value);
		}

		internal static void SetupTextBoxSymbol<T0, T1>(T0 textBox, T1 symbol, double value, char key1, short key2) where T0 : DataFeedUI.TextBoxPriceControl where T1 : DataFeed.SymbolSelection
		{
			textBox.SetupSymbol(symbol, value);
		}

		internal static bool GetCheckBoxChecked<T0>(T0 checkBox, int key1, short key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
		{
			return checkBox.Checked;
		}

		/// <summary>
		/// The ref flag passes straight through, so whatever the confirmation dialog writes to it
		/// reaches the caller.
		/// </summary>
		internal static bool ConfirmOrderRequest<T0>(T0 request, double value, ref bool confirmed, char key1, int key2) where T0 : DataFeed.OrderRequest
		{
			return DataFeed.FrmOrderConfirmation.AskOrderConfirm(request, value, ref confirmed);
		}

		internal static bool GetButtonChecked<T0>(T0 button, int key1, short key2) where T0 : DevComponents.DotNetBar.ButtonX
		{
			return button.Checked;
		}

		internal static int GetIntegerInputValue<T0>(T0 input, char key1, char key2) where T0 : DevComponents.Editors.IntegerInput
		{
			return input.Value;
		}

		internal static object GetComboBoxSelectedItem<T0>(T0 comboBox, char key1, short key2) where T0 : ComboBox
		{
			return comboBox.SelectedItem;
		}

		internal static int GetControlLeft<T0>(T0 control, short key1, short key2) where T0 : Control
		{
			return control.Left;
		}

		internal static Point ConvertToClientPoint<T0>(T0 control, Point point, short key1, short key2) where T0 : Control
		{
			return control.PointToClient(point);
		}

		internal static void SetGridShowTreeButton<T0>(T0 grid, bool value, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
		{
			grid.ShowTreeButton = value;
		}

		/// <summary>
		/// key1 ^ key2 selects the property. 60 sets AverageLineColor, 61 sets LowPointColor, and
		/// any other value changes nothing. For example, 56 ^ 4 = 60.
		/// </summary>
		internal static void SetLineMicroChartColors<T0>(T0 style, Color color, int key1, int key2) where T0 : DevComponents.DotNetBar.MicroCharts.LineMicroChartStyle
		{
			switch ((key1 ^ key2) - 60)
			{
				case 0:
					style.AverageLineColor = color;
					break;
				case 1:
					style.LowPointColor = color;
					break;
			}
		}

		internal static void SetLabelTextAlign<T0>(T0 label, ContentAlignment alignment, char key1, int key2) where T0 : Label
		{
			label.TextAlign = alignment;
		}

		internal static void SetAllowEmptyState<T0>(T0 input, bool value, char key1, short key2) where T0 : DevComponents.Editors.NumericInputBase
		{
			input.AllowEmptyState = value;
		}

		internal static void SetControlEnabled<T0>(T0 control, bool value, char key1, int key2) where T0 : Control
		{
			control.Enabled = value;
		}

		internal static void SetPanelExpanded<T0>(T0 panel, bool value, short key1, short key2) where T0 : DevComponents.DotNetBar.ExpandablePanel
		{
			panel.Expanded = value;
		}

		internal static void SetHideControlsWhenCollapsed<T0>(T0 panel, bool value, short key1, int key2) where T0 : DevComponents.DotNetBar.ExpandablePanel
		{
			panel.HideControlsWhenCollapsed = value;
		}

		/// <summary>
		/// Yields null when Account holds something other than a string.
		/// </summary>
		internal static string GetBrokerAccount<T0>(T0 parameters, int key1, int key2) where T0 : DataFeed.BrokerOrderParameters
		{
			return (object)parameters.Account as string;
		}

		/// <summary>
		/// Pairs a serializer with the raw JSON text it is meant to read. Nothing in this class
		/// populates either field.
		/// </summary>
		internal sealed class JsonContext
		{
			internal Newtonsoft.Json.JsonSerializer serializer;
			internal string rawJson;
		}

		/// <summary>
		/// Groups a pending-changes flag, a profit/loss price and references to a form's panels,
		/// grid columns, buttons, labels and menu items. Its fields are only declared here.
		/// </summary>
		internal sealed class FormControls
		{
			internal bool hasPendingChanges;
			internal DataFeed.ProfitLossPrice profitLossPrice;
			internal Panel contentPanel;
			internal DevComponents.DotNetBar.SuperTabControlPanel tabPanel;
			internal DevComponents.DotNetBar.PanelEx headerPanel;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn firstColumn;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn secondColumn;
			internal DevComponents.DotNetBar.SuperGrid.GridColumn thirdColumn;
			internal DevComponents.DotNetBar.PanelEx bottomPanel;
			internal DevComponents.DotNetBar.SuperTabItem tabItem;
			internal DevComponents.DotNetBar.ButtonX closeButton;
			internal DevComponents.DotNetBar.ButtonX cancelButton;
			internal Label titleLabel;
			internal Label descriptionLabel;
			internal beeUI.beeTableLayoutPanel mainLayout;
			internal DevComponents.DotNetBar.ButtonX refreshButton;
			internal DevComponents.DotNetBar.ButtonX exportButton;
			internal beeUI.beeTableLayoutPanel detailLayout;
			internal Label valueLabel;
			internal Label priceLabel;
			internal Label totalLabel;
			internal Panel leftPanel;
			internal Panel rightPanel;
			internal ToolStripMenuItem copyMenuItem;
			internal ToolStripMenuItem pasteMenuItem;
			internal ToolStripMenuItem deleteMenuItem;
			internal ContextMenuStrip gridContextMenu;
			internal ToolStripMenuItem exportMenuItem;
			internal ImageList iconList;
			internal DevComponents.DotNetBar.Controls.CheckBoxX enableCheckBox;
			internal Label statusMessageLabel;
		}
	}
}
