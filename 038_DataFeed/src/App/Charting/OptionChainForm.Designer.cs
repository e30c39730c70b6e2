using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeedUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace App.Charting
{
	internal sealed partial class OptionChainForm : Form
	{
		private const uint WmSelectRow = 1025u;

		private const uint WmCheckFocus = 1026u;

		private const uint WmFocusGrid = 1027u;

		private DataFeed.OpenInterestByStrike.FormControls formControls = new DataFeed.OpenInterestByStrike.FormControls();

		private GridRow rowToSelect;

		private TextBoxPriceControl priceControl;

		private double tickSize;

		private int formWidth = 75;

		private string textColorHex = DataFeed.OpenInterestExport.ChartDataItem.LookupString(2, 241597364, 11);

		private Color bidColor = ChartSourceAssetsSettingsPanel.PickColor(387, 'ƀ');

		private Color midColor = DataFeed.OpenInterestExport.ChartDataItem.GetColor('ʕ', 707);

		private double currentPrice;

		private Keys lastKey;

		private bool isRefreshing;

		private bool isClosed;

		private beeSuperGrid grid;

		private ToolTip toolTip;

		private GridColumn markerColumn;

		private System.Windows.Forms.Timer refreshTimer;

		private PanelEx quotePanel;

		private System.Windows.Forms.Label askCaptionLabel;

		private System.Windows.Forms.Label askPriceLabel;

		private System.Windows.Forms.Label midPriceLabel;

		public event PriceChangedHandler PriceChanged;

		public event PriceChangedHandler Updated;

		public event CellFormatHandler CellFormatter;

		public OptionChainForm(TextBoxPriceControl priceControl = null, bool isRefreshing = false)
		{
			this.formControls.ForeColor = DataFeed.FrmSymbolsCreation.GetStatusColor('Ȥ', 577);
			this.InitializeComponent();
			DataFeed.Resources.CtlBaseBook.InitializeControl(this, 519, 629);
			if (!base.IsHandleCreated)
			{
				base.CreateHandle();
			}
			this.formControls.NativeHandle = new HandleRef(this, base.Handle);
			this.grid.Font = this.Font;
			this.grid.AllowDrop = false;
			this.grid.PrimaryGrid.AllowEdit = false;
			this.grid.PrimaryGrid.ReadOnly = true;
			DataFeed.OpenInterestDistribution.ChartDataItem.SetMultiSelect(this.grid.PrimaryGrid, false, 855, '͛');
			DataFeed.FrmSymbolsCreation.ConfigureGridPanel(this.grid.PrimaryGrid, false, 'ϋ', 946);
			DataFeed.SecurityTypeConverter.ApplyRowHeaderSettings(this.grid.PrimaryGrid, false, 'œ', 355);
			DataFeed.SecurityTypeConverter.ApplyRowHeaderSettings(this.grid.PrimaryGrid, false, 'ǻ', 458);
			this.grid.PrimaryGrid.GroupByRow.Visible = false;
			this.grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;
			this.grid.PrimaryGrid.GridLines = GridLines.None;
			this.grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.BorderPattern.All = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.NotSet;
			this.grid.PrimaryGrid.DefaultVisualStyles.GridPanelStyle.BorderPattern.Bottom = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.Solid;
			this.grid.KeyDown += new KeyEventHandler(this.Grid_KeyDown);
			this.grid.MouseWheel += new MouseEventHandler(this.Grid_MouseWheel);
			this.grid.CellClick += new EventHandler<GridCellClickEventArgs>(this.Grid_CellClick);
			this.grid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(this.Grid_GetCellStyle);
			this.grid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(this.Grid_GetCellFormattedValue);
			this.grid.Scroll += new EventHandler<GridScrollEventArgs>(this.Grid_Scroll);
			this.askPriceLabel.Click += new EventHandler(this.AskLabel_Click);
			this.askCaptionLabel.Click += new EventHandler(this.AskLabel_Click);
			this.formControls.CaptionLabel.Click += new EventHandler(this.BidLabel_Click);
			this.formControls.ValueLabel.Click += new EventHandler(this.BidLabel_Click);
			this.midPriceLabel.Click += new EventHandler(this.MidLabel_Click);
			this.formControls.TitleLabel.Click += new EventHandler(this.MidLabel_Click);
			this.grid.LostFocus += new EventHandler(this.Grid_LostFocus);
			this.priceControl = priceControl;
			this.IsRefreshing = isRefreshing;
			if (this.priceControl != null)
			{
				this.priceControl.Disposed += new EventHandler(this.PriceControl_Disposed);
			}
			MetroColorGeneratorParameters parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			int luminance = calneVo.Extensions.Luminance(parameters.CanvasColor);
			Color textColor = luminance > 127 ? Color.Black : Color.White;
			string format = SingleAssetChartSource.DecodeString(5, 495258437, null);
			string red = textColor.R.ToString(ChartPriceEditor.ResolveResourceString(9, 989108813, 5));
			string green = textColor.G.ToString(ChartPriceEditor.ResolveResourceString(4, 989108808, 0));
			this.textColorHex = string.Format(format, red, green, textColor.B.ToString(ChartPriceEditor.ResolveResourceString(16, 989108809, 1)));
			this.bidColor = luminance > 127 ? Color.Red : Color.Coral;
			this.formControls.ForeColor = luminance > 127 ? Color.Green : Color.PaleGreen;
			this.midColor = luminance > 127 ? Color.Orange : Color.Yellow;
			this.formControls.CaptionLabel.ForeColor = this.bidColor;
			this.formControls.ValueLabel.ForeColor = this.bidColor;
			this.askPriceLabel.ForeColor = this.formControls.ForeColor;
			this.askCaptionLabel.ForeColor = this.formControls.ForeColor;
			this.midPriceLabel.ForeColor = this.midColor;
			this.formControls.TitleLabel.ForeColor = this.midColor;
			this.refreshTimer.Enabled = true;
			calneVo.DelayedActions.AddAction(50, new Action(this.PostFocusGrid));
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double CurrentPrice
		{
			get
			{
				return this.currentPrice;
			}
			private set
			{
				this.currentPrice = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Keys LastKey
		{
			get
			{
				return this.lastKey;
			}
			private set
			{
				this.lastKey = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShouldRefresh
		{
			get
			{
				return false;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsRefreshing
		{
			get
			{
				return this.isRefreshing;
			}
			set
			{
				this.isRefreshing = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsClosed
		{
			get
			{
				return this.isClosed;
			}
			private set
			{
				this.isClosed = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DefaultWidth
		{
			get
			{
				return this.UpdateMarkerColumnWidth();
			}
		}

		protected override void WndProc(ref Message m)
		{
			switch ((uint)m.Msg)
			{
				case WmSelectRow:
					if (this.rowToSelect == null)
					{
						return;
					}
					this.rowToSelect.IsSelected = true;
					DataFeed.OpenInterestDistribution.ChartDataItem.SetAllowSelection(this.rowToSelect, true, 462, 392);
					this.rowToSelect = null;
					return;
				case WmCheckFocus:
				{
					object focused = DataFeed.Selections.FrmSelectMultiAssetChart.GetFocusedControl(790, 859);
					bool keepOpen;
					if (this.priceControl != null
						&& !DataFeed.IChartSource.IsControlUsable(this.priceControl, 297, 280)
						&& !DataFeed.IChartSourceSerializationSupport.IsControlFocusable(this.priceControl, 710, 725)
						&& (object)(focused as Control) == (object)this.priceControl)
					{
						keepOpen = true;
					}
					else
					{
						keepOpen = (object)(focused as Control) == (object)this.grid;
					}
					if (keepOpen)
					{
						return;
					}
					this.IsClosed = true;
					base.Close();
					return;
				}
				case WmFocusGrid:
					this.grid.Focus();
					return;
			}
			base.WndProc(ref m);
		}

		private void PriceControl_Disposed(object sender, EventArgs e)
		{
			base.Close();
		}

		public void SetPrices(double price, double step)
		{
			this.CurrentPrice = price;
			this.tickSize = step;
			GridRow row = null;
			try
			{
				AssetChartSelectionForm.BatchGridUpdate(this.grid.PrimaryGrid, 951, 'ϸ');
				row = this.AddRow(price, false);
				this.AddRowsAbove(1000);
				this.AddRowsBelow(1000);
			}
			finally
			{
				AssetChartSelectionForm.BatchGridUpdate(this.grid.PrimaryGrid, 20, 'D');
			}
			this.grid.Invalidate();
			this.grid.Refresh();
			this.rowToSelect = row;
			UIExtensions.PostMessage(this.formControls.NativeHandle, WmSelectRow, IntPtr.Zero, IntPtr.Zero);
			this.formWidth = base.Width;
			base.Show();
			base.Focus();
		}

		private bool TrySelectCurrentRow()
		{
			if (this.grid.PrimaryGrid.GetSelectedRows() == null)
			{
				return false;
			}
			try
			{
				foreach (GridRow row in this.grid.PrimaryGrid.GetSelectedRows())
				{
					if (row != null && row.Tag != null)
					{
						this.CurrentPrice = (double)row.Tag;
						return true;
					}
				}
			}
			catch
			{
				return false;
			}
			return false;
		}

		private GridRow AddRow(double price, bool insertAtTop)
		{
			CellFormatHandler formatter = this.CellFormatter;
			string text = formatter != null ? formatter(this, price) : null;
			text = string.Format(SingleAssetChartSource.DecodeString(0, 495258461, null), text, this.textColorHex);
			GridCell priceCell = new GridCell();
			priceCell.Tag = price;
			priceCell.Value = text;
			GridRow row = new GridRow();
			row.Tag = price;
			row.Cells.Add(priceCell);
			GridCell markerCell = new GridCell();
			markerCell.Value = string.Empty;
			row.Cells.Add(markerCell);
			if (insertAtTop)
			{
				this.grid.PrimaryGrid.Rows.Insert(0, row);
			}
			else
			{
				this.grid.PrimaryGrid.Rows.Add(row);
			}
			return row;
		}

		private void AddRowsAbove(int count)
		{
			if (count <= 0)
			{
				return;
			}
			if (this.grid.PrimaryGrid.Rows.Count == 0)
			{
				return;
			}
			double price;
			try
			{
				price = (double)this.grid.PrimaryGrid.Rows[0].Tag;
			}
			catch
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				if (this.PriceChanged != null)
				{
					double next = this.PriceChanged(this, price);
					if (Math.Abs(next - price) < double.Epsilon)
					{
						return;
					}
					price = next;
				}
				else
				{
					price += this.tickSize;
				}
				this.AddRow(price, true);
			}
		}

		private void AddRowsBelow(int count)
		{
			if (count <= 0)
			{
				return;
			}
			if (this.grid.PrimaryGrid.Rows.Count == 0)
			{
				return;
			}
			double price;
			try
			{
				price = (double)this.grid.PrimaryGrid.Rows[this.grid.PrimaryGrid.Rows.Count - 1].Tag;
			}
			catch
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				if (this.Updated != null)
				{
					double next = this.Updated(this, price);
					if (Math.Abs(next - price) < double.Epsilon)
					{
						return;
					}
					price = next;
				}
				else
				{
					price -= this.tickSize;
				}
				if (!this.IsRefreshing && price < double.Epsilon)
				{
					return;
				}
				this.AddRow(price, false);
			}
		}

		private int UpdateMarkerColumnWidth()
		{
			int maxWidth = -1;
			string[] texts = new string[]
			{
				DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(28, 1632377896, null, 6),
				DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(0, 3, 2081051393, 1),
				DataFeed.OrderSideStringConverter.LookupString(5, 1357626185, 0, typeof(DataFeed.SerializationSupport))
			};
			for (int i = 0; i < texts.Length; i++)
			{
				Size size = TextRenderer.MeasureText(texts[i], this.grid.Font);
				maxWidth = Math.Max(maxWidth, size.Width);
			}
			this.markerColumn.AutoSizeMode = ColumnAutoSizeMode.None;
			this.markerColumn.MinimumWidth = maxWidth + 2;
			this.markerColumn.Width = maxWidth + 2;
			return maxWidth;
		}

		private void OptionChainForm_Shown(object sender, EventArgs e)
		{
			DataFeed.IChartSourceSerializationSupport.IsControlFocusable(this.grid, 731, 713);
			base.Size = new Size(this.formWidth, base.Height);
		}

		private void OptionChainForm_Deactivate(object sender, EventArgs e)
		{
			if (!this.TrySelectCurrentRow())
			{
				return;
			}
			this.IsClosed = true;
			base.Close();
		}

		private void Grid_KeyDown(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			if (key == Keys.Escape || key == Keys.Delete || key == Keys.Back)
			{
				this.LastKey = key;
				base.Close();
			}
			if (key == Keys.Up)
			{
				this.AddRowsAbove(1);
			}
			if (key == Keys.Down)
			{
				this.AddRowsBelow(1);
			}
			if (key == Keys.PageUp)
			{
				int count = AssetChartSelectionForm.GetVisibleRowCount(this.grid.PrimaryGrid, 141, 168) + 1;
				AssetChartSelectionForm.BatchGridUpdate(this.grid.PrimaryGrid, 648, 'ˇ');
				this.AddRowsAbove(count);
				AssetChartSelectionForm.BatchGridUpdate(this.grid.PrimaryGrid, 576, 'Ȑ');
			}
			if (key == Keys.PageDown)
			{
				int count = AssetChartSelectionForm.GetVisibleRowCount(this.grid.PrimaryGrid, 937, 908) + 1;
				AssetChartSelectionForm.BatchGridUpdate(this.grid.PrimaryGrid, 774, '͉');
				this.AddRowsBelow(count);
				AssetChartSelectionForm.BatchGridUpdate(this.grid.PrimaryGrid, 920, 'ψ');
			}
			if (key == Keys.Enter)
			{
				if (!this.TrySelectCurrentRow())
				{
					return;
				}
				e.Handled = true;
				this.LastKey = key;
				base.Close();
			}
			if ((key >= Keys.D0 && key <= Keys.D9)
				|| (key >= Keys.NumPad0 && key <= Keys.NumPad9)
				|| key == Keys.OemMinus
				|| key == Keys.Add
				|| key == Keys.Oemplus
				|| key == Keys.Subtract)
			{
				this.LastKey = key;
				base.Close();
			}
		}

		private void Grid_MouseWheel(object sender, MouseEventArgs e)
		{
		}

		private void Grid_CellClick(object sender, GridCellClickEventArgs e)
		{
			if (e == null || e.GridCell == null || e.GridCell.GridRow == null)
			{
				return;
			}
			if (e.GridCell.GridRow.Tag == null)
			{
				return;
			}
			try
			{
				this.CurrentPrice = (double)e.GridCell.GridRow.Tag;
				base.Close();
			}
			catch
			{
			}
		}

		private void Grid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
		{
			if (e == null || e.GridCell == null || e.GridCell.Tag == null)
			{
				return;
			}
			if (e.GridCell.GridColumn != this.formControls.ValueColumn)
			{
				return;
			}
			double price = double.NaN;
			try
			{
				price = (double)e.GridCell.Tag;
			}
			catch
			{
				return;
			}
			if (this.CellFormatter != null)
			{
				e.FormattedValue = this.CellFormatter(this, price);
			}
		}

		private void Grid_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
		{
			if (e == null || e.Style == null || e.GridCell == null)
			{
				return;
			}
			MetroColorGeneratorParameters parameters;
			bool styled = true;
			switch (e.StyleType)
			{
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.NotSet:
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default:
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.MouseOver:
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnly:
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlyMouseOver:
					parameters = DataFeed.Resources.Images.GetMetroColorParameters(690, 727);
					RealMarketOrderForm.SetBackgroundColors(e.Style.Background, DataFeed.OpenInterestDistribution.GetPaletteColor(ref parameters, 796, 'ͥ'), 325, 'Ż');
					break;
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.Selected:
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.SelectedMouseOver:
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlySelected:
				case DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlySelectedMouseOver:
					parameters = DataFeed.Resources.Images.GetMetroColorParameters(151, 242);
					RealMarketOrderForm.SetBackgroundColors(e.Style.Background, DataFeed.ChartMarketOrderParameters.GetBaseColor(ref parameters, 245, 186), 927, 'Ρ');
					break;
				default:
					styled = false;
					break;
			}
			if (styled)
			{
				RealMarketOrderForm.SetBackgroundColors(e.Style.Background, DataFeed.DataFeedUtils.GetBackgroundColor(e.Style.Background, 'ʏ', 'ʄ'), 484, 'Ǜ');
				e.Style.TextColor = calneVo.Extensions.InverseBW(e.Style.Background.Color1);
			}
			if (e.GridCell.GridColumn != this.markerColumn)
			{
				return;
			}
			if (e.GridCell.Tag == null)
			{
				return;
			}
			RowStatus status = RowStatus.None;
			try
			{
				status = (RowStatus)e.GridCell.Tag;
			}
			catch
			{
				status = RowStatus.None;
			}
			switch (status)
			{
				case RowStatus.Bid:
					e.Style.TextColor = this.bidColor;
					break;
				case RowStatus.Ask:
					e.Style.TextColor = this.formControls.ForeColor;
					break;
				case RowStatus.Mid:
					e.Style.TextColor = this.midColor;
					break;
			}
		}

		private void Grid_Scroll(object sender, GridScrollEventArgs e)
		{
		}

		private void BidLabel_Click(object sender, EventArgs e)
		{
			DataFeed.Tick tick = this.GetCurrentTick();
			if (tick == null)
			{
				return;
			}
			double price = tick.BidPrice;
			try
			{
				this.CurrentPrice = price;
				base.Close();
			}
			catch
			{
			}
		}

		private void AskLabel_Click(object sender, EventArgs e)
		{
			DataFeed.Tick tick = this.GetCurrentTick();
			if (tick == null)
			{
				return;
			}
			double price = tick.AskPrice;
			try
			{
				this.CurrentPrice = price;
				base.Close();
			}
			catch
			{
			}
		}

		private void MidLabel_Click(object sender, EventArgs e)
		{
			DataFeed.Tick tick = this.GetCurrentTick();
			if (tick == null)
			{
				return;
			}
			double price = tick.TryGetBidAskAverage();
			try
			{
				this.CurrentPrice = price;
				base.Close();
			}
			catch
			{
			}
		}

		private DataFeed.Tick GetCurrentTick()
		{
			if (this.priceControl == null)
			{
				return null;
			}
			object tick = null;
			if (this.priceControl.Symbol != (DataFeed.SymbolSelection)null)
			{
				tick = DataFeed.TickCache.GetCacheDataByKey(this.priceControl.Symbol.Identifier);
			}
			else if (this.priceControl.MLSymbol != null)
			{
				tick = DataFeed.MultiLegTickCache.GetCacheDataByKey(this.priceControl.MLSymbol.Identifier);
			}
			return (DataFeed.Tick)tick;
		}

		private void RefreshTimer_Tick(object sender, EventArgs e)
		{
			DataFeed.Tick tick = this.GetCurrentTick();
			if (tick == null)
			{
				return;
			}
			double bid = tick.BidPrice;
			double ask = tick.AskPrice;
			double mid = tick.TryGetBidAskAverage();
			if (this.priceControl.Symbol != (DataFeed.SymbolSelection)null)
			{
				mid = this.priceControl.Symbol.RoundTick(mid);
				this.formControls.CaptionLabel.Text = this.priceControl.Symbol.GetPriceString(bid);
				this.askPriceLabel.Text = this.priceControl.Symbol.GetPriceString(ask);
				this.midPriceLabel.Text = this.priceControl.Symbol.GetPriceString(mid);
			}
			else if (this.priceControl.MLSymbol != null)
			{
				DataFeed.IDataFeed feed = this.priceControl.MLSymbol.DataFeed;
				if (feed != null)
				{
					mid = feed.RoundTick(this.priceControl.MLSymbol, mid);
					int decimals = DataFeed.MultiLegOrderRequest.ResolveDecimalDigits(feed.GetMinTick(this.priceControl.MLSymbol, mid), 598, 581);
					string format = decimals > 0
						? DataFeed.OpenInterestExport.ChartDataItem.LookupString(5, 241598087, 16) + new string('0', decimals)
						: DataFeed.OpenInterestExport.ChartDataItem.LookupString(8, 241598094, 9);
					this.formControls.CaptionLabel.Text = bid.ToString(format, DataFeed.Resources.Images.GetInvariantCulture('ś', 371));
					this.askPriceLabel.Text = ask.ToString(format, DataFeed.Resources.Images.GetInvariantCulture('Ũ', 320));
					this.midPriceLabel.Text = mid.ToString(format, DataFeed.Resources.Images.GetInvariantCulture('6', 30));
				}
			}
			double tolerance = Math.Max(Math.Abs(this.tickSize) / 2.0, double.Epsilon);
			foreach (GridRow row in this.grid.PrimaryGrid.Rows)
			{
				if (row == null || row.Cells == null || row.Cells.Count < 2)
				{
					continue;
				}
				row.Cells[1].Value = string.Empty;
				row.Cells[1].Tag = null;
				object tag = row.Tag;
				double price = tag != null ? DataFeed.RealMarketOrderEvents.ComputeDoubleValue(tag, 865, 838) : double.NaN;
				if (double.IsNaN(price) || double.IsInfinity(price))
				{
					continue;
				}
				if (Math.Abs(price - bid) < tolerance && !double.IsNaN(bid) && !double.IsInfinity(bid))
				{
					row.Cells[1].Value = DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(24, 1632377898, null, 4);
					row.Cells[1].Tag = RowStatus.Bid;
				}
				else if (Math.Abs(price - ask) < tolerance && !double.IsNaN(ask) && !double.IsInfinity(ask))
				{
					row.Cells[1].Value = DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(4, 12, 2081051397, 9);
					row.Cells[1].Tag = RowStatus.Ask;
				}
				else if (Math.Abs(price - mid) < tolerance && !double.IsNaN(mid) && !double.IsInfinity(mid))
				{
					row.Cells[1].Value = DataFeed.OrderSideStringConverter.LookupString(2, 1357626184, 1, typeof(DataFeed.SubscriptionConnectionResult));
					row.Cells[1].Tag = RowStatus.Mid;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.priceControl != null)
			{
				this.priceControl.Disposed -= new EventHandler(this.PriceControl_Disposed);
			}
			if (disposing && this.formControls.Components != null)
			{
				this.formControls.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.formControls.Components = new Container();
			this.grid = new beeSuperGrid();
			this.formControls.ValueColumn = new GridColumn();
			this.markerColumn = new GridColumn();
			this.toolTip = new ToolTip(this.formControls.Components);
			this.refreshTimer = new System.Windows.Forms.Timer(this.formControls.Components);
			this.quotePanel = new PanelEx();
			this.formControls.LayoutPanel = new TableLayoutPanel();
			this.askCaptionLabel = new System.Windows.Forms.Label();
			this.formControls.TitleLabel = new System.Windows.Forms.Label();
			this.formControls.ValueLabel = new System.Windows.Forms.Label();
			this.askPriceLabel = new System.Windows.Forms.Label();
			this.midPriceLabel = new System.Windows.Forms.Label();
			this.formControls.CaptionLabel = new System.Windows.Forms.Label();
			this.formControls.StyleManager = new StyleManagerAmbient(this.formControls.Components);
			this.formControls.ContentPanel = new PanelEx();
			this.quotePanel.SuspendLayout();
			this.formControls.LayoutPanel.SuspendLayout();
			this.formControls.ContentPanel.SuspendLayout();
			base.SuspendLayout();
			this.grid.BackColor = DataFeed.FrmSymbolsCreation.GetStatusColor('ø', 156);
			this.grid.Dock = DockStyle.Fill;
			this.grid.ExpandButtonType = ExpandButtonType.None;
			this.grid.ForeColor = ChartSourceAssetsSettingsPanel.PickColor(419, 'ơ');
			this.grid.LicenseKey = DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(2, 11, 2081050889, 2);
			this.grid.Location = new Point(1, 1);
			this.grid.Name = SingleAssetSettingsControl.DecodeString(1176216130, 3, 'c', 4);
			this.grid.PrimaryGrid.AllowEdit = false;
			DataFeed.OpenInterestDistribution.ChartDataItem.SetMultiSelect(this.grid.PrimaryGrid, true, 758, '˻');
			DataFeed.OpenInterestOptionPain.ApplyPanelSettings(this.grid.PrimaryGrid, true, 526, 531);
			this.grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			this.grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.grid.PrimaryGrid.ColumnHeader.Visible = false;
			this.grid.PrimaryGrid.Columns.Add(this.formControls.ValueColumn);
			this.grid.PrimaryGrid.Columns.Add(this.markerColumn);
			this.grid.PrimaryGrid.DefaultRowHeight = 24;
			this.grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			this.grid.PrimaryGrid.FilterLevel = FilterLevel.None;
			this.grid.PrimaryGrid.GroupByRow.WatermarkText = DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(19, 1632378836, null, 1);
			this.grid.PrimaryGrid.MultiSelect = false;
			this.grid.PrimaryGrid.ReadOnly = true;
			DataFeed.OpenInterestByExpiry.ApplyGridRowSettings(this.grid.PrimaryGrid, 1, 844, 815);
			this.grid.PrimaryGrid.RowHeaderWidth = 40;
			ChartSourceAssetsSettingsPanel.ApplyShowCheckBox(this.grid.PrimaryGrid, false, 228, 250);
			DataFeed.FrmSymbolsCreation.ConfigureGridPanel(this.grid.PrimaryGrid, false, '˸', 641);
			DataFeed.ComboRealMarketOrder.SetDropShadow(this.grid.PrimaryGrid, false, '̪', 864);
			DataFeed.FrmSymbolsCreation.ConfigureGridPanel(this.grid.PrimaryGrid, true, 'ˌ', 692);
			DataFeed.SecurityTypeConverter.ApplyRowHeaderSettings(this.grid.PrimaryGrid, false, 'ȿ', 527);
			ChartSourceAssetsSettingsPanel.ApplyShowTreeButton(this.grid.PrimaryGrid, false, 395, 'Ƅ');
			DataFeed.OpenInterestByExpiry.ApplyGridRowSettings(this.grid.PrimaryGrid, 24, 605, 569);
			this.grid.Size = new Size(329, 212);
			this.grid.TabIndex = 1;
			this.grid.Text = SingleAssetSettingsControl.DecodeString(1176216132, 2, '\u001C', 9);
			this.formControls.ValueColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
			this.formControls.ValueColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight;
			this.formControls.ValueColumn.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
			this.formControls.ValueColumn.CellStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
			this.formControls.ValueColumn.ColumnSortMode = ColumnSortMode.None;
			this.formControls.ValueColumn.EditorType = typeof(GridLabelXEditControl);
			this.formControls.ValueColumn.Name = SingleAssetSettingsControl.DecodeString(1176216147, 5, '\u0018', 11);
			this.markerColumn.AllowEdit = false;
			this.markerColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			this.markerColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft;
			this.markerColumn.ColumnSortMode = ColumnSortMode.None;
			this.markerColumn.EnableFiltering = DevComponents.DotNetBar.SuperGrid.Style.Tbool.False;
			this.markerColumn.HeaderText = SingleAssetChartSource.DecodeString(5, 495258768, null);
			this.markerColumn.Name = SingleAssetChartSource.DecodeString(5, 495258768, null);
			this.markerColumn.ReadOnly = true;
			this.refreshTimer.Tick += new EventHandler(this.RefreshTimer_Tick);
			this.quotePanel.CanvasColor = Color.Empty;
			this.quotePanel.ColorSchemeStyle = eDotNetBarStyle.Metro;
			this.quotePanel.Controls.Add(this.formControls.LayoutPanel);
			this.quotePanel.DisabledBackColor = Color.Empty;
			this.quotePanel.Dock = DockStyle.Bottom;
			this.quotePanel.Location = new Point(1, 213);
			this.quotePanel.Name = DataFeed.ctlInfoFutureBlock.DecryptString(null, 8, 15L, 594685391);
			this.quotePanel.Size = new Size(329, 68);
			this.quotePanel.Style.Alignment = StringAlignment.Center;
			this.quotePanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.quotePanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.quotePanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.quotePanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.quotePanel.Style.GradientAngle = 90;
			this.quotePanel.TabIndex = 2;
			this.formControls.LayoutPanel.ColumnCount = 2;
			this.formControls.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 36f));
			this.formControls.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			this.formControls.LayoutPanel.Controls.Add(this.askCaptionLabel, 0, 0);
			this.formControls.LayoutPanel.Controls.Add(this.formControls.TitleLabel, 0, 1);
			this.formControls.LayoutPanel.Controls.Add(this.formControls.ValueLabel, 0, 2);
			this.formControls.LayoutPanel.Controls.Add(this.askPriceLabel, 1, 0);
			this.formControls.LayoutPanel.Controls.Add(this.midPriceLabel, 1, 1);
			this.formControls.LayoutPanel.Controls.Add(this.formControls.CaptionLabel, 1, 2);
			this.formControls.LayoutPanel.Dock = DockStyle.Fill;
			this.formControls.LayoutPanel.Location = new Point(0, 0);
			this.formControls.LayoutPanel.Name = DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(3, 6, 2081051416, 1);
			this.formControls.LayoutPanel.RowCount = 4;
			this.formControls.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
			this.formControls.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
			this.formControls.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22f));
			this.formControls.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.formControls.LayoutPanel.Size = new Size(329, 68);
			this.formControls.LayoutPanel.TabIndex = 0;
			this.askCaptionLabel.AutoSize = true;
			this.askCaptionLabel.Cursor = Cursors.Hand;
			this.askCaptionLabel.Dock = DockStyle.Fill;
			this.formControls.StyleManager.SetEnableAmbientSettings(this.askCaptionLabel, eAmbientSettings.All);
			this.askCaptionLabel.Location = new Point(3, 0);
			this.askCaptionLabel.Name = DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(14, 1632378828, null, 6);
			this.askCaptionLabel.Size = new Size(30, 22);
			this.askCaptionLabel.TabIndex = 0;
			this.askCaptionLabel.Text = DataFeed.OpenInterestByStrike.ChartDataItem.ResolveLookupString(1, 0, 2081051392, 11);
			this.askCaptionLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.formControls.TitleLabel.AutoSize = true;
			this.formControls.TitleLabel.Cursor = Cursors.Hand;
			this.formControls.TitleLabel.Dock = DockStyle.Fill;
			this.formControls.StyleManager.SetEnableAmbientSettings(this.formControls.TitleLabel, eAmbientSettings.All);
			this.formControls.TitleLabel.Location = new Point(3, 22);
			this.formControls.TitleLabel.Name = DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(26, 1632378864, null, 7);
			this.formControls.TitleLabel.Size = new Size(30, 22);
			this.formControls.TitleLabel.TabIndex = 1;
			this.formControls.TitleLabel.Text = DataFeed.OrderSideStringConverter.LookupString(8, 1357626185, 0, typeof(DataFeed.FrmSelectChart.RangeHolder));
			this.formControls.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.formControls.ValueLabel.AutoSize = true;
			this.formControls.ValueLabel.Cursor = Cursors.Hand;
			this.formControls.ValueLabel.Dock = DockStyle.Fill;
			this.formControls.StyleManager.SetEnableAmbientSettings(this.formControls.ValueLabel, eAmbientSettings.All);
			this.formControls.ValueLabel.Location = new Point(3, 44);
			this.formControls.ValueLabel.Name = DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519169, typeof(OptionChainForm.RowStatus), 8, null);
			this.formControls.ValueLabel.Size = new Size(30, 22);
			this.formControls.ValueLabel.TabIndex = 2;
			this.formControls.ValueLabel.Text = DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(23, 1632377903, null, 1);
			this.formControls.ValueLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.askPriceLabel.AutoSize = true;
			this.askPriceLabel.Cursor = Cursors.Hand;
			this.askPriceLabel.Dock = DockStyle.Fill;
			this.formControls.StyleManager.SetEnableAmbientSettings(this.askPriceLabel, eAmbientSettings.All);
			this.askPriceLabel.Location = new Point(39, 0);
			this.askPriceLabel.Name = DataFeed.ctlInfoFutureBlock.DecryptString(null, 0, 11L, 594685939);
			this.askPriceLabel.Size = new Size(287, 22);
			this.askPriceLabel.TabIndex = 3;
			this.askPriceLabel.Text = DataFeed.OpenInterestExport.ChartDataItem.LookupString(6, 241598080, 25);
			this.askPriceLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.midPriceLabel.AutoSize = true;
			this.midPriceLabel.Cursor = Cursors.Hand;
			this.midPriceLabel.Dock = DockStyle.Fill;
			this.formControls.StyleManager.SetEnableAmbientSettings(this.midPriceLabel, eAmbientSettings.All);
			this.midPriceLabel.Location = new Point(39, 22);
			this.midPriceLabel.Name = DataFeed.OpenInterestExport.ChartDataItem.LookupString(7, 241597990, 28);
			this.midPriceLabel.Size = new Size(287, 22);
			this.midPriceLabel.TabIndex = 4;
			this.midPriceLabel.Text = DataFeed.OpenInterestExport.ChartDataItem.LookupString(6, 241598080, 10);
			this.midPriceLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.formControls.CaptionLabel.AutoSize = true;
			this.formControls.CaptionLabel.Cursor = Cursors.Hand;
			this.formControls.CaptionLabel.Dock = DockStyle.Fill;
			this.formControls.StyleManager.SetEnableAmbientSettings(this.formControls.CaptionLabel, eAmbientSettings.All);
			this.formControls.CaptionLabel.Location = new Point(39, 44);
			this.formControls.CaptionLabel.Name = SingleAssetSettingsControl.DecodeString(1176215902, 7, '¸', 15);
			this.formControls.CaptionLabel.Size = new Size(287, 22);
			this.formControls.CaptionLabel.TabIndex = 5;
			this.formControls.CaptionLabel.Text = DataFeed.OpenInterestExport.ChartDataItem.LookupString(3, 241598085, 24);
			this.formControls.CaptionLabel.TextAlign = ContentAlignment.MiddleCenter;
			this.formControls.ContentPanel.CanvasColor = SystemColors.Control;
			this.formControls.ContentPanel.ColorSchemeStyle = eDotNetBarStyle.Metro;
			this.formControls.ContentPanel.Controls.Add(this.grid);
			this.formControls.ContentPanel.Controls.Add(this.quotePanel);
			this.formControls.ContentPanel.DisabledBackColor = Color.Empty;
			this.formControls.ContentPanel.Dock = DockStyle.Fill;
			this.formControls.ContentPanel.Location = new Point(0, 0);
			this.formControls.ContentPanel.Margin = new System.Windows.Forms.Padding(0);
			this.formControls.ContentPanel.Name = DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(27, 1632378877, null, 1);
			this.formControls.ContentPanel.Padding = new System.Windows.Forms.Padding(1);
			this.formControls.ContentPanel.Size = new Size(331, 282);
			this.formControls.ContentPanel.Style.Alignment = StringAlignment.Center;
			this.formControls.ContentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.formControls.ContentPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.formControls.ContentPanel.Style.Border = eBorderType.SingleLine;
			this.formControls.ContentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.formControls.ContentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.formControls.ContentPanel.Style.GradientAngle = 90;
			this.formControls.ContentPanel.TabIndex = 6;
			this.AutoScaleDimensions = new SizeF(7f, 14f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(331, 282);
			base.Controls.Add(this.formControls.ContentPanel);
			this.DoubleBuffered = true;
			this.Font = new Font(ChartPriceEditor.ResolveAssemblyString(7, null, null, 1947108127), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.FormBorderStyle = FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519891, typeof(DataFeed.TickCache.KeyExtractor), 5, null);
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = DataFeed.OpenInterestExport.ChartDataItem.LookupString(6, 241597358, 8);
			base.Deactivate += new EventHandler(this.OptionChainForm_Deactivate);
			base.Shown += new EventHandler(this.OptionChainForm_Shown);
			base.Leave += new EventHandler(this.OptionChainForm_Deactivate);
			this.quotePanel.ResumeLayout(false);
			this.formControls.LayoutPanel.ResumeLayout(false);
			this.formControls.LayoutPanel.PerformLayout();
			this.formControls.ContentPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void Grid_LostFocus(object sender, EventArgs e)
		{
			calneVo.DelayedActions.AddAction(50, new Action(this.PostCheckFocus));
		}

		private void PostCheckFocus()
		{
			DataFeed.OpenInterestByExpiry.SendWindowMessage(this.formControls.NativeHandle, WmCheckFocus, IntPtr.Zero, IntPtr.Zero, '±', 'Â');
		}

		private void PostFocusGrid()
		{
			DataFeed.OpenInterestByExpiry.SendWindowMessage(this.formControls.NativeHandle, WmFocusGrid, IntPtr.Zero, IntPtr.Zero, 'ã', '\u0090');
		}
	}
}
