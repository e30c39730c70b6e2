using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using CointegrationPair = lorriTix.CointegrationPair;
using OrdersSymbolSettings = lorriTix.RealMarket.OrdersSymbolSettings;

namespace App.Grids
{
	internal sealed class RealMarketSettingsView : UserControl
	{
		private Dictionary<string, OrdersSymbolSettings> portfolioOrdersSettings;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem marketToolStripMenuItem;
		private ToolStripMenuItem askBidToolStripMenuItem;
		private ToolStripMenuItem limitToolStripMenuItem;
		private ToolStripMenuItem ask1ToolStripMenuItem;
		private ToolStripMenuItem bid1ToolStripMenuItem;
		private ToolStripMenuItem askToolStripMenuItem;
		private ToolStripMenuItem bidToolStripMenuItem;
		private PanelEx panelEx1;
		private beeSuperGrid gridControl;
		private Tuple<SymbolSelection, OrdersSymbolSettings> selectedSymbol;

		public RealMarketSettingsView()
		{
			InitializeComponent();
			initializeGrid();
			gridControl.Font = Font;
			lorriTix.Resources.Controls.Columns_it.Ⴃ<GridPanel>(gridControl.PrimaryGrid, false, 650, 'ʕ');
			AssetActionsGridView.ApplyGridPanelOptions<GridPanel>(gridControl.PrimaryGrid, true, '\u0081', 'ü');
			lorriTix.Resources.Forms.frmSpreadSymbols.Ⴐ<GridContainer>(gridControl.PrimaryGrid, false, 353, 375);
			AssetActionsGridView.ApplyGridPanelOptions<GridPanel>(gridControl.PrimaryGrid, false, 'Ƣ', 'ǜ');
			PairsGridPanel.SetControlVisibility<Control>(gridControl, true, 469, 393);
			lorriTix.Resources.Controls.CtlPairsPortfolio.Ⴓ<GridGroupByRow>(gridControl.PrimaryGrid.GroupByRow, default(ImageVisibility), 'ɍ', 'Ȯ');
			lorriTix.Resources.Classes.AssetInternalPosition.Ⴈ<GridElement>(gridControl.PrimaryGrid.GroupByRow, false, 'ʫ', 716);
			gridControl.EndEdit += new EventHandler<GridEditEventArgs>(gridControl_EndEdit);
			gridControl.CellMouseUp += new EventHandler<GridCellMouseEventArgs>(gridControl_CellMouseUp);
			gridControl.CellValueChanged += new EventHandler<GridCellValueChangedEventArgs>(gridControl_CellValueChanged);
			gridControl.CellClick += new EventHandler<GridCellClickEventArgs>(gridControl_CellClick);
			marketToolStripMenuItem.Tag = TradeLimitPrice.Market;
			askBidToolStripMenuItem.Tag = TradeLimitPrice.AskBid;
			limitToolStripMenuItem.Tag = TradeLimitPrice.Limit;
			ask1ToolStripMenuItem.Tag = TradeLimitPrice.Ask1;
			bid1ToolStripMenuItem.Tag = TradeLimitPrice.Bid1;
			askToolStripMenuItem.Tag = TradeLimitPrice.Ask;
			bidToolStripMenuItem.Tag = TradeLimitPrice.Bid;
			marketToolStripMenuItem.Click += new EventHandler(pricesToolStripMenuItem_Click);
			askBidToolStripMenuItem.Click += new EventHandler(pricesToolStripMenuItem_Click);
			limitToolStripMenuItem.Click += new EventHandler(pricesToolStripMenuItem_Click);
			ask1ToolStripMenuItem.Click += new EventHandler(pricesToolStripMenuItem_Click);
			bid1ToolStripMenuItem.Click += new EventHandler(pricesToolStripMenuItem_Click);
			askToolStripMenuItem.Click += new EventHandler(pricesToolStripMenuItem_Click);
			bidToolStripMenuItem.Click += new EventHandler(pricesToolStripMenuItem_Click);
		}

		private void initializeGrid()
		{
			GenericColumnTag.CreateColumns(gridControl.PrimaryGrid, new List<GenericColumnTag>()
			{
				new GenericColumnTag { columnID = SymbolColumns.Symbol, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ႨႳႰ(), Alignment = Alignment.MiddleLeft, AutoSize = true },
				new GenericColumnTag { columnID = SymbolColumns.OrdersSymbol, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ႨႳႷ(), Alignment = Alignment.MiddleLeft, AutoSize = true, ReadOnly = true  },
				new GenericColumnTag { columnID = SymbolColumns.PriceType, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ႨႳႠ(), Alignment = Alignment.MiddleLeft, AutoSize = true },
				new GenericColumnTag { columnID = SymbolColumns.SmartMove, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ႨႨႣ(), Alignment = Alignment.MiddleCenter, AutoSize = true, EditorType = typeof(GridCheckBoxXEditControl), RenderType = typeof(GridCheckBoxXEditControl), ReadOnly = false },
				new GenericColumnTag { columnID = SymbolColumns.SmartTicks, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ႨႨႥ(), Alignment = Alignment.MiddleRight, AutoSize = true, EditorType = typeof(GridIntegerInputEditControl), ReadOnly = false  },
				new GenericColumnTag { columnID = SymbolColumns.SmartInterval, HeaderText = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ႨႨႷ(), Alignment = Alignment.MiddleRight, AutoSize = true, EditorType = typeof(GridIntegerInputEditControl), ReadOnly = false  }
			}, Font);
		}

		internal void RefreshRows(ref Dictionary<CointegrationPair, PairSettingsSnapshot> pairs, ref Dictionary<string, OrdersSymbolSettings> ordersSettings)
		{
			this.portfolioOrdersSettings = ordersSettings;

			if (pairs == null)
				return;

			HashSet<SymbolSelection> marketDataSended = new HashSet<SymbolSelection>();
			foreach (KeyValuePair<CointegrationPair, PairSettingsSnapshot> pairStat in pairs.Where(c => c.Value != null && c.Value.RealMarketEnabled))
			{
				if (pairStat.Value == null)
					continue;

				if (pairStat.Value.SourcePair == null)
					continue;

				SymbolSelection symbol = pairStat.Value.SourcePair.AssetASymbol;
				if (symbol != null)
					marketDataSended.Add(symbol);

				symbol = pairStat.Value.SourcePair.AssetBSymbol;
				if (symbol != null)
					marketDataSended.Add(symbol);
			}

			if (marketDataSended.Count < 1)
				return;

			GridColumn smartMoveColumn = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(gridControl, SymbolColumns.SmartMove, gridControl.PrimaryGrid, 'ʯ', 723) as GridColumn;
			GridColumn smartTicksColumn = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(gridControl, SymbolColumns.SmartTicks, gridControl.PrimaryGrid, 'ʯ', 723) as GridColumn;
			GridColumn smartIntervalColumn = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(gridControl, SymbolColumns.SmartInterval, gridControl.PrimaryGrid, '\r', 113) as GridColumn;

			gridControl.PrimaryGrid.BeginDataUpdate();
			try
			{
				// передача в таблицу
				gridControl.PrimaryGrid.Rows.Clear();
				foreach (SymbolSelection sym in marketDataSended.OrderBy(s => s.Symbol))
				{
					if (sym == null)
						continue;

					if (ordersSettings.TryGetValue(sym.Identifier, out OrdersSymbolSettings settings) == false 
						|| settings == null)
					{
						settings = new OrdersSymbolSettings();
						ordersSettings.Remove(sym.Identifier);
						ordersSettings.Add(sym.Identifier, settings);
					}

					// Значение в таблице
					GridRow row = new GridRow(sym.Symbol,
						settings.OrdersSymbol != null ? formatSymbol(settings.OrdersSymbol) : formatSymbol(sym),
						formatPriceType(settings.PriceType), settings.SmartMoveEnabled, settings.SmartMoveTicks, settings.SmartMoveInterval);

					row.Tag = new Tuple<SymbolSelection, OrdersSymbolSettings>(sym, settings);

					gridControl.PrimaryGrid.Rows.Add(row);

					RealMarketSettingsForm.ApplyButtonStyle<GridCell>(lorriTix.Resources.Forms.frmInvalidData_it.Ⴍ<object, GridRow, beeSuperGrid>(gridControl, row, SymbolColumns.OrdersSymbol, 960, 1011), 83, 74);

					if (settings.PriceType == TradeLimitPrice.Market)
					{
						if (smartMoveColumn != null)
						{
							row.Cells[smartMoveColumn].Value = false;
							row.Cells[smartMoveColumn].ReadOnly = true;
						}
						if (smartTicksColumn != null)
							row.Cells[smartTicksColumn].ReadOnly = true;
						if (smartIntervalColumn != null)
							row.Cells[smartIntervalColumn].ReadOnly = true;
					}
					else
					{
						if (smartMoveColumn != null)
							row.Cells[smartMoveColumn].ReadOnly = false;
						if (smartTicksColumn != null)
							row.Cells[smartTicksColumn].ReadOnly = false;
						if (smartIntervalColumn != null)
							row.Cells[smartIntervalColumn].ReadOnly = false;
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
			finally
			{
				// нотификация
				gridControl.PrimaryGrid.EndDataUpdate();
			}
		}

		private static string formatSymbol(SymbolSelection symbol)
		{
			if (symbol == null)
				return string.Empty;

			return string.Format(lorriTix.Resources.Forms.frmInvalidData.Ⴅ(123387128, 2, typeof(GenericHelper), null), symbol.Symbol, symbol.DataFeed);
		}

		private void gridControl_EndEdit(object sender, GridEditEventArgs e)
		{
			if (e == null)
				return;

			e.Cancel = true;

			if (e.GridCell == null)
				return;

			if (e.GridCell.GridColumn == null)
				return;

			if (e.GridCell.GridRow == null)
				return;

			if (e.EditControl == null)
				return;

			if (e.EditControl.EditorValue == null)
				return;

			Tuple<SymbolSelection, OrdersSymbolSettings> tag = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
			if (tag == null)
				return;

			if (tag.Item1 == null)
				return;

			if (tag.Item2 == null)
				return;

			GenericColumnTag column = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (column == null)
				return;

			switch ((SymbolColumns)column.columnID)
			{
				case SymbolColumns.SmartMove:
					try
					{
						bool flag = (bool)e.EditControl.EditorValue;
						tag.Item2.SmartMoveEnabled = flag;
						e.GridCell.Value = flag;
						e.Cancel = false;
					}
					catch (Exception ex)
					{
						Logger.Overspread.Error(ex);
					}
					break;

				case SymbolColumns.SmartInterval:
					try
					{
						int value = (int)e.EditControl.EditorValue;
						tag.Item2.SmartMoveInterval = value;
						e.GridCell.Value = value;
						e.Cancel = false;
					}
					catch (Exception ex)
					{
						Logger.Overspread.Error(ex);
					}
					break;

				case SymbolColumns.SmartTicks:
					try
					{
						int value = (int)e.EditControl.EditorValue;
						tag.Item2.SmartMoveTicks = value;
						e.GridCell.Value = value;
						e.Cancel = false;
					}
					catch (Exception ex)
					{
						Logger.Overspread.Error(ex);
					}
					break;

				default:
					e.Cancel = false;
					break;
			}
		}

		private void gridControl_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
		{
			if (e == null)
				return;

			if (e.GridCell == null)
				return;

			if (e.GridCell.GridColumn == null)
				return;

			if (e.GridCell.GridRow == null)
				return;

			Tuple<SymbolSelection, OrdersSymbolSettings> portfolioSubInfo = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
			if (portfolioSubInfo == null)
				return;

			if (portfolioSubInfo.Item1 == null)
				return;

			if (portfolioSubInfo.Item2 == null)
				return;

			GenericColumnTag column = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (column == null)
				return;

			if ((SymbolColumns)column.columnID != SymbolColumns.SmartMove)
				return;

			try
			{
				bool value = (bool)e.GridCell.Value;
				portfolioSubInfo.Item2.SmartMoveEnabled = value;
			}
			catch (Exception ex)
			{
				Logger.Overspread.Error(ex);
			}
		}

		private void gridControl_CellClick(object sender, GridCellClickEventArgs e)
		{
			if (e == null)
				return;

			if (e.MouseEventArgs.Button != MouseButtons.Left)
				return;

			if (e.GridCell == null)
				return;

			if (e.GridCell.GridColumn == null)
				return;

			if (e.GridCell.GridRow == null)
				return;

			Tuple<SymbolSelection, OrdersSymbolSettings> tag = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
			if (tag == null)
				return;

			if (tag.Item1 == null)
				return;

			if (tag.Item2 == null)
				return;

			GenericColumnTag portfolioSubInfo = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (portfolioSubInfo == null)
				return;

			if ((SymbolColumns)portfolioSubInfo.columnID != SymbolColumns.OrdersSymbol)
				return;

			try
			{
				IDataFeed feed = PairPosition.SelectFeed<SymbolSelection>(tag.Item2.OrdersSymbol ?? tag.Item1, '\u0003', 100) as IDataFeed;
				if (feed == null)
					return;

				List<SymbolSelection> symbolsList = feed.SelectSymbols(default(SymbolSelectionFlags), null, null) as List<SymbolSelection>;
				if (symbolsList == null)
					return;

				if (symbolsList.Count < 1)
					return;

				SymbolSelection symbols0 = symbolsList[0];
				if (symbols0 == null)
					return;

				if (symbols0.Identifier == tag.Item1.Identifier)
					tag.Item2.OrdersSymbol = null;
				else
					tag.Item2.OrdersSymbol = symbols0;

				e.GridCell.Value = formatSymbol(symbols0);
			}
			catch (Exception ex) 
			{ 
				Logger.Overspread.Error(ex); 
			}
		}

		private void gridControl_CellMouseUp(object sender, GridCellMouseEventArgs e)
		{
			if (e == null)
				return;

			if (e.Button != MouseButtons.Left) 
				return;

			if (e.GridCell == null)
				return;

			if (e.GridCell.GridColumn == null)
				return;

			if (e.GridCell.GridRow == null)
				return;

			Tuple<SymbolSelection, OrdersSymbolSettings> tag = e.GridCell.GridRow.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
			if (tag == null)
				return;

			if (tag.Item1 == null)
				return;

			if (tag.Item2 == null)
				return;

			GenericColumnTag portfolioSubInfo = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (portfolioSubInfo == null)
				return;

			if ((SymbolColumns)portfolioSubInfo.columnID != SymbolColumns.PriceType)
				return;

			foreach (ToolStripMenuItem tsi in contextMenuStrip1.Items)
				if (tsi.Tag != null) 
					tsi.Checked = ((TradeLimitPrice)tsi.Tag) == tag.Item2.PriceType;

			selectedSymbol = tag;
			contextMenuStrip1.Show(Cursor.Position);
		}

		private void pricesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem element = sender as ToolStripMenuItem;
			if (element == null)
				return;

			if (element.Tag == null)
				return;

			if (portfolioOrdersSettings == null)
				return;

			if (selectedSymbol == null)
				return;

			if (selectedSymbol.Item1 == null)
				return;

			if (selectedSymbol.Item2 == null)
				return;

			TradeLimitPrice type = (TradeLimitPrice)element.Tag;
			if (selectedSymbol.Item2.PriceType == type)
				return;

			if (portfolioOrdersSettings.TryGetValue(selectedSymbol.Item1.Identifier, out OrdersSymbolSettings settings) == false)
				settings = null;

			if (settings == null)
				return;

			settings.PriceType = type;

			GridColumn column = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(gridControl, SymbolColumns.PriceType, gridControl.PrimaryGrid, 'ˉ', 693) as GridColumn;
			if (column == null)
				return;

			foreach (GridRow row in gridControl.PrimaryGrid.Rows)
			{
				if (row == null)
					continue;

				Tuple<SymbolSelection, OrdersSymbolSettings> symbols = row.Tag as Tuple<SymbolSelection, OrdersSymbolSettings>;
				if (symbols == null)
					continue;

				if (symbols.Item1.Identifier != selectedSymbol.Item1.Identifier)
					continue;

				row.Cells[column].Value = formatPriceType(type);

				GridColumn smartMoveColumn = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(gridControl, SymbolColumns.SmartMove, gridControl.PrimaryGrid, 'ɜ', 544) as GridColumn;
				GridColumn smartTicksColumn = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(gridControl, SymbolColumns.SmartTicks, gridControl.PrimaryGrid, '{', 7) as GridColumn;
				GridColumn smartIntervalColumn = SpreadStatisticsPanel.FindColumnById<GridPanel, beeSuperGrid, object>(gridControl, SymbolColumns.SmartInterval, gridControl.PrimaryGrid, '˘', 676) as GridColumn;

				if (type == TradeLimitPrice.Market)
				{
					if (smartMoveColumn != null)
					{
						row.Cells[smartMoveColumn].Value = false;
						row.Cells[smartMoveColumn].ReadOnly = true;
					}
					if (smartTicksColumn != null)
						row.Cells[smartTicksColumn].ReadOnly = true;
					if (smartIntervalColumn != null)
						row.Cells[smartIntervalColumn].ReadOnly = true;
				}
				else
				{
					if (smartMoveColumn != null)
						row.Cells[smartMoveColumn].ReadOnly = false;
					if (smartTicksColumn != null)
						row.Cells[smartTicksColumn].ReadOnly = false;
					if (smartIntervalColumn != null)
						row.Cells[smartIntervalColumn].ReadOnly = false;
				}
			}

			selectedSymbol = null;
		}

		private static string formatPriceType(TradeLimitPrice priceType)
		{
			switch (priceType)
			{
				case TradeLimitPrice.Market:
					return "Market";
				case TradeLimitPrice.AskBid:
					return "AskBid";
				case TradeLimitPrice.Limit:
					return "LMT";
				case TradeLimitPrice.Ask1:
					return "A1";
				case TradeLimitPrice.Bid1:
					return "B1";
				case TradeLimitPrice.Ask:
					return "Ask";
				case TradeLimitPrice.Bid:
					return "Bid";
				case TradeLimitPrice.AskPlusTick:
					return "Ask+0.01";
				case TradeLimitPrice.BidMinusTick:
					return "Bid-0.01";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			panelEx1 = new PanelEx();
			gridControl = new beeSuperGrid();
			contextMenuStrip1 = new ContextMenuStrip();
			marketToolStripMenuItem = new ToolStripMenuItem();
			askBidToolStripMenuItem = new ToolStripMenuItem();
			limitToolStripMenuItem = new ToolStripMenuItem();
			bid1ToolStripMenuItem = new ToolStripMenuItem();
			ask1ToolStripMenuItem = new ToolStripMenuItem();
			askToolStripMenuItem = new ToolStripMenuItem();
			bidToolStripMenuItem = new ToolStripMenuItem();
			panelEx1.SuspendLayout();
			contextMenuStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// panelEx1
			// 
			panelEx1.CanvasColor = Color.Empty;
			panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx1.Controls.Add(gridControl);
			panelEx1.DisabledBackColor = Color.Empty;
			panelEx1.Dock = DockStyle.Fill;
			panelEx1.Location = new Point(0, 0);
			panelEx1.Name = AmbientHelper.ႠႭ(null, 1622751327, 8);
			panelEx1.Size = new Size(730, 437);
			panelEx1.Style.Alignment = StringAlignment.Center;
			panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx1.Style.Border = eBorderType.SingleLine;
			panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx1.Style.GradientAngle = 90;
			panelEx1.TabIndex = 0;
			// 
			// gridControl
			// 
			gridControl.Dock = DockStyle.Fill;
			lorriTix.Resources.Forms.frmManualPair_it.Ⴓ<SuperGridControl>(gridControl, ExpandButtonType.None, 948, 934);
			lorriTix.Resources.Controls.ctlSpreadViewStrategy.Ⴗ<SuperGridControl, string>(gridControl, lorriTix.Resources.Controls.ctlSpreadViewComplete_it.Ⴀ(null, 3, 93580853), 24, 85);
			gridControl.Location = new Point(0, 0);
			gridControl.Name = lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴅ(7, '¢', 1998528864, 9);
			AssetActionsGridView.ApplyGridPanelOptions<GridPanel>(gridControl.PrimaryGrid, false, 'ś', 'Ħ');
			lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴐ<GridPanel>(gridControl.PrimaryGrid, true, 'È', 152);
			lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.Ⴍ<GridPanel>(gridControl.PrimaryGrid, true, 'H', '.');
			lorriTix.Resources.Controls.ctlSpreadViewComplete_it.Ⴜ<GridPanel>(gridControl.PrimaryGrid, ColumnAutoSizeMode.Fill, 1012, 'Ϙ');
			lorriTix.Resources.Forms.frmManualPair.ႣႰ<GridColumnHeader>(gridControl.PrimaryGrid.ColumnHeader, 40, 472, 476);
			lorriTix.Resources.Forms.frmSpreadSymbols_it.Ⴗ<GridPanel>(gridControl.PrimaryGrid, ExpandButtonType.Square, 533, 623);
			StartupForm.SetFilterLevel<GridPanel>(gridControl.PrimaryGrid, default(FilterLevel), 516, 517);
			lorriTix.Resources.Forms.MainForm.Views_it.Ⴃ<GridGroupByRow, string>(gridControl.PrimaryGrid.GroupByRow, lorriTix.Resources.Controls.ctlSpreadViewComplete_it.Ⴀ(null, 5, 93581018), 727, 740);
			AssetActionsGridView.ApplyGridPanelOptions<GridPanel>(gridControl.PrimaryGrid, false, '\u0006', 'x');
			lorriTix.Resources.Forms.frmSpreadSymbols.Ⴐ<GridContainer>(gridControl.PrimaryGrid, true, 20, 2);
			lorriTix.Resources.Controls.CtlPairsPortfolio.Ⴗ<GridPanel>(gridControl.PrimaryGrid, 1, 194, 137);
			lorriTix.ctlSpreadViewAssetsZScore.ႭႭ<GridPanel>(gridControl.PrimaryGrid, 40, 662, '˕');
			lorriTix.Resources.Classes.CointegrationPair.ႤႰ<GridContainer>(gridControl.PrimaryGrid, false, 'ő', 256);
			lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders_it.Ⴍ<GridPanel>(gridControl.PrimaryGrid, false, '̬', '͋');
			lorriTix.Resources.Forms.MainForm.Common_it.Ⴗ<GridPanel>(gridControl.PrimaryGrid, true, 1004, 'ϳ');
			lorriTix.Resources.Forms.frmSpreadSymbols.Ⴐ<GridContainer>(gridControl.PrimaryGrid, false, 475, 460);
			gridControl.Size = new Size(730, 437);
			gridControl.TabIndex = 0;
			gridControl.Text = lorriTix.Resources.Forms.frmInvalidData.Ⴅ(123387106, 4, typeof(lorriTix.Resources.Forms.frmInvalidData_it), null);
			// 
			// contextMenuStrip1
			// 
			contextMenuStrip1.Items.AddRange(new ToolStripItem[] { marketToolStripMenuItem, askBidToolStripMenuItem, limitToolStripMenuItem, bid1ToolStripMenuItem, ask1ToolStripMenuItem, askToolStripMenuItem, bidToolStripMenuItem });
			contextMenuStrip1.Name = RealMarketSettingsForm.DecodeCachedNameString(1246995214, null, 7, 2);
			contextMenuStrip1.Size = new Size(143, 158);
			// 
			// marketToolStripMenuItem
			// 
			marketToolStripMenuItem.Name = RealMarketSettingsForm.DecodeCachedNameString(1246995239, null, 4, 4);
			marketToolStripMenuItem.Size = new Size(142, 22);
			marketToolStripMenuItem.Text = RealMarketSettingsForm.DecodeCachedString('\'', 8, 447324504);
			marketToolStripMenuItem.ToolTipText = RealMarketSettingsForm.DecodeCachedString('S', 0, 447324496);
			// 
			// askBidToolStripMenuItem
			// 
			askBidToolStripMenuItem.Name = lorriTix.Resources.Forms.frmManualPair.Ⴈ(525014397, null, 7);
			askBidToolStripMenuItem.Size = new Size(142, 22);
			askBidToolStripMenuItem.Text = lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴜ(null, 8, typeof(lorriTix.AssetsActionsClass.a), 1981062021);
			askBidToolStripMenuItem.ToolTipText = RealMarketSettingsForm.DecodeCachedString('9', 1, 447324504);
			// 
			// limitToolStripMenuItem
			// 
			limitToolStripMenuItem.Name = lorriTix.Resources.Classes.CointegrationPair.Ⴐ(530211172, typeof(ComboBoxFiller.ႳႥႭႭ), 6);
			limitToolStripMenuItem.Size = new Size(142, 22);
			limitToolStripMenuItem.Text = AmbientHelper.ႠႭ(null, 1622751261, 3);
			limitToolStripMenuItem.ToolTipText = RealMarketSettingsForm.DecodeCachedString('Ù', 6, 447324533);
			// 
			// bid1ToolStripMenuItem
			// 
			bid1ToolStripMenuItem.Name = lorriTix.Resources.Classes.CointegrationPair.Ⴐ(530211092, typeof(lorriTix.CointegrationPair.OnGetCalculationTypeDelegate), 0);
			bid1ToolStripMenuItem.Size = new Size(142, 22);
			bid1ToolStripMenuItem.Text = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.Ⴀ(null, 7, 93580841);
			bid1ToolStripMenuItem.ToolTipText = RealMarketSettingsForm.DecodeCachedString('Ó', 7, 447324440);
			// 
			// ask1ToolStripMenuItem
			// 
			ask1ToolStripMenuItem.Name = lorriTix.Resources.Forms.MainForm.Common.Ⴈ(null, 8, null, 1457511100);
			ask1ToolStripMenuItem.Size = new Size(142, 22);
			ask1ToolStripMenuItem.Text = lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴅ(2, '\u0097', 1998528772, 14);
			ask1ToolStripMenuItem.ToolTipText = lorriTix.Resources.Controls.ctlSpreadViewComplete_it.Ⴀ(null, 8, 93580954);
			// 
			// askToolStripMenuItem
			// 
			askToolStripMenuItem.Name = lorriTix.Resources.Classes.CointegrationPair.Ⴐ(530211083, typeof(lorriTix.Resources.Controls.Columns), 3);
			askToolStripMenuItem.Size = new Size(142, 22);
			askToolStripMenuItem.Text = lorriTix.Resources.Forms.frmManualPair.Ⴈ(525014277, null, 0);
			askToolStripMenuItem.ToolTipText = lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴅ(8, '\u009A', 1998528774, 20);
			// 
			// bidToolStripMenuItem
			// 
			bidToolStripMenuItem.Name = RealMarketSettingsForm.DecodeCachedNameString(1246995262, null, 8, 5);
			bidToolStripMenuItem.Size = new Size(142, 22);
			bidToolStripMenuItem.Text = RealMarketSettingsForm.DecodeCachedNameString(1246995285, null, 5, 11);
			bidToolStripMenuItem.ToolTipText = lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴅ(5, 'ï', 1998528792, 15);
			// 
			// RealMarketSettingsView
			// 
			AutoScaleDimensions = new SizeF(7F, 14F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx1);
			Font = new Font(lorriTix.Resources.Forms.frmManualPair.Ⴈ(525014303, null, 4), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			Name = lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴅ(2, '^', 1998528971, 11);
			Size = new Size(730, 437);
			panelEx1.ResumeLayout(false);
			contextMenuStrip1.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

		internal enum SymbolColumns
		{
			Symbol = 0,
			OrdersSymbol = 1,
			PriceType = 2,
			SmartMove = 3,
			SmartTicks = 4,
			SmartInterval = 5
		}
	}
}
