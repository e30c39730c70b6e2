using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro;
using calneVo;
using beeUI;
using DataFeed;
using lorreRia;

namespace Support
{
	/// <summary>
	/// Container for the progress bar that shows the progress of a running task.
	/// </summary>
	internal sealed partial class ProgressForm : MetroForm
	{
		private IContainer components = null;
		private PanelEx pnlProgress;
		private beeTableLayoutPanel tlpMain;
		private Label lbAction;
		private ProgressBarX pb;
		private int taskThreadId;
		private bool closeRequested;

		public ProgressForm()
		{
			this.InitializeComponent();

			string icopath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Appsettings", "icon.ico");

			if (File.Exists(icopath))
			{
				this.Icon = new Icon(icopath);
			}

			this.Refresh();

			if (this.IsHandleCreated == false)
			{
				this.CreateHandle();
			}

			_ = this.Handle;

			int myThread = Thread.CurrentThread.ManagedThreadId;

			taskThreadId = myThread;

			lbAction.Text = string.Empty;
		}

		/// <summary>
		/// Set the action name in the progress label so we know what work we're currently doing.
		/// </summary>
		/// <param name="action">Name of the action to display.</param>
		public void SetStatusText(string action)
		{
			if (Thread.CurrentThread.ManagedThreadId != taskThreadId)
			{
				this.BeginInvoke(new MethodInvoker(delegate { this.SetStatusText(action); }));
			}
			else
			{
				lbAction.Text = action;
				lbAction.Invalidate();

				Application.DoEvents();
			}
		}

		/// <summary>
		/// Set the progress indicator.
		/// </summary>
		/// <param name="maximum">Maximum.</param>
		/// <param name="value">Value.</param>
		public void UpdateProgress(int maximum, int value)
		{
			if (Thread.CurrentThread.ManagedThreadId != taskThreadId)
			{
				this.BeginInvoke(new MethodInvoker(delegate { this.UpdateProgress(maximum, value); }));
			}
			else
			{
				pb.Maximum = maximum;

				pb.Value = value;

				if (maximum > 0)
				{
					double percent = (100 * (double)value / (double)maximum);

					pb.Text = percent.ToString("F2", CultureInfo.InvariantCulture) + " %";
				}

				pb.Invalidate();

				Application.DoEvents();
			}
		}

		/// <summary>
		/// Closes the form; the user cannot close it otherwise.
		/// </summary>
		public void RequestClose()
		{
			if (Thread.CurrentThread.ManagedThreadId != taskThreadId)
			{
				this.BeginInvoke(new MethodInvoker(CloseFromUiThread));
			}
			else
			{
				this.closeRequested = true;

				base.Close();
			}
		}

		private void CloseFromUiThread()
		{
			RequestClose();
		}

		private void frmBatchRecalcResults_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = !closeRequested;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));

			this.pnlProgress = new PanelEx();
			this.tlpMain = new beeTableLayoutPanel();
			this.lbAction = new Label();
			this.pb = new ProgressBarX();

			this.pnlProgress.SuspendLayout();
			this.tlpMain.SuspendLayout();
			this.SuspendLayout();

			this.pnlProgress.CanvasColor = Color.Empty;
			this.pnlProgress.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
			this.pnlProgress.Controls.Add(this.tlpMain);
			this.pnlProgress.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.pnlProgress, "pnlContainer");
			this.pnlProgress.Name = "pnlContainer";
			this.pnlProgress.Style.Alignment = StringAlignment.Center;
			this.pnlProgress.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.pnlProgress.Style.Border = eBorderType.SingleLine;
			this.pnlProgress.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.pnlProgress.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.pnlProgress.Style.GradientAngle = 90;

			resources.ApplyResources(this.tlpMain, "tlpMain");
			this.tlpMain.Controls.Add(this.lbAction, 1, 1);
			this.tlpMain.Controls.Add(this.pb, 1, 2);
			this.tlpMain.Name = "tlpMain";

			resources.ApplyResources(this.lbAction, "Label2");
			this.lbAction.Name = "Label2";

			this.pb.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.pb, "pb");
			this.pb.Name = "pb";
			this.pb.Style = eDotNetBarStyle.OfficeMobile2014;
			this.pb.TextVisible = true;

			resources.ApplyResources(this, "$this.Theme");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlProgress);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmProgress";
			this.FormClosing += new FormClosingEventHandler(frmBatchRecalcResults_FormClosing);
			this.pnlProgress.ResumeLayout(false);
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();

			this.ResumeLayout(false);
		}

		internal sealed class FormControls
		{
			internal DataManagerScriptedIndicator PrimaryIndicator;

			internal DataManagerScriptedIndicator SecondaryIndicator;

			internal Label[] ColorLabels;

			internal ColorPickerButton[] ColorButtons;

			internal Label NameLabel;

			internal Label DescriptionLabel;

			internal Label ValueLabel;

			internal Label PeriodLabel;

			internal Label HintLabel;

			internal Label ThresholdLabel;

			internal Label LimitLabel;

			internal Label UnitLabel;

			internal DataGridViewTextBoxColumn ValueColumn;

			internal beeTableLayoutPanel MainLayout;

			internal beeTableLayoutPanel DetailLayout;

			internal SuperTabControlPanel GeneralTabPanel;

			internal SuperTabControlPanel AdvancedTabPanel;

			internal ColorPickerButton ForeColorButton;

			internal ColorPickerButton BackColorButton;

			internal ColorPickerButton BorderColorButton;

			internal ColorPickerButton GridLineColorButton;

			internal ColorPickerButton HeaderColorButton;

			internal ColorPickerButton SelectionColorButton;

			internal ColorPickerButton AlternateColorButton;

			internal ColorPickerButton HighlightColorButton;

			internal ColorPickerButton ShadowColorButton;

			internal beeSuperGrid ParameterGrid;

			internal GridColumn NameColumn;

			internal GridColumn TypeColumn;

			internal PanelEx ContentPanel;

			internal FormControls()
			{
			}
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct GridState
		{
			internal HandleRef WindowHandle;

			internal ConcurrentQueue<Tuple<GridRow, bool, double>> PendingRows;

			internal ThreadSafeObject<Tuple<ChartSelectionList, bool>> SelectionState;

			internal ConcurrentQueue<Tuple<WatchlistItem, GridRow>> PendingItems;

			internal ThreadSafeObject<ConcurrentDictionary<WatchlistItem, Vector2>> ItemStates;

			internal List<DataManagerScriptedIndicator> ActiveIndicators;

			internal GridColumn SortColumn;

			internal int RowCount;

			internal List<FrmBaseDOM> OpenDocuments;

			internal bool IsBusy;

			internal calneVo.ChartGroup ChartGroup;

			internal ThreadSafeBool CancelFlag;

			internal ConcurrentDictionary<WatchlistItem, GridRow> RowLookup;

			internal ConcurrentDictionary<int, Tuple<WatchlistItem, GridRow>> TaggedRowLookup;

			internal beeSuperGrid MainGrid;

			internal ToolStripMenuItem FileMenuItem;

			internal ToolStripSeparator FileMenuSeparator1;

			internal ToolStripMenuItem EditMenuItem;

			internal ToolStripSeparator EditMenuSeparator;

			internal ToolStripSeparator ViewMenuSeparator;

			internal ToolStripMenuItem ExportMenuItem;

			internal ToolStripMenuItem PrintMenuItem;

			internal ToolStripMenuItem RefreshMenuItem;

			internal ToolStripMenuItem CopyMenuItem;

			internal ToolStripMenuItem PasteMenuItem;

			internal ToolStripMenuItem DeleteMenuItem;

			internal ToolStripMenuItem SelectAllMenuItem;

			internal ToolStripMenuItem RenameMenuItem;

			internal ToolStripMenuItem SettingsMenuItem;

			internal ToolStripMenuItem HelpMenuItem;

			internal ToolStripMenuItem ToolsMenuItem;

			internal ToolStripSeparator ToolsMenuSeparator1;

			internal ToolStripSeparator ToolsMenuSeparator2;

			internal ToolStripMenuItem ExportCsvMenuItem;

			internal ToolStripSeparator ToolsMenuSeparator3;

			internal ToolStripMenuItem ImportMenuItem;

			internal ToolStripMenuItem FilterMenuItem;

			internal ToolStripMenuItem SortMenuItem;

			internal ToolStripMenuItem GroupMenuItem;

			internal ToolStripMenuItem ColumnsMenuItem;

			internal ToolStripMenuItem ContextMenuItem;

			internal beeTableLayoutPanel ToolbarLayout;

			internal ToolStripSeparator ContextMenuSeparator;

			internal ToolStripMenuItem ContextCloseMenuItem;

			internal Panel HostPanel;
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct ColumnSettings
		{
			internal Tuple<RowTag, WatchlistItem> RowPair;

			internal double MinValue;

			internal double MaxValue;

			internal double StepValue;

			internal Color HighlightColor;

			internal GridColumn PriceColumn;

			internal GridColumn VolumeColumn;

			internal GridColumn ChangeColumn;

			internal GridColumn DateColumn;

			internal GridColumn SymbolColumn;

			internal IContainer Components;

			internal beeTableLayoutPanel ButtonLayout;

			internal ButtonX OkButton;

			internal ButtonX CancelButton;

			internal ButtonX ApplyButton;

			internal ContextMenuStrip GridContextMenu;

			internal ToolStripMenuItem GridContextMenuItem;

			internal PanelEx FooterPanel;

			internal beeSuperGrid SummaryGrid;
		}
	}
}
