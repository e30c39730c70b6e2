/*
 * Holds the drawing settings of one chart series point (position, value, size, symbol, label,
 * scale and three colors) and copies them with Clone. The same class also hosts static generic
 * helpers that each forward one property read, property write or method call to a grid, ribbon,
 * check box, tool strip item, gauge, data-feed series, order, logger or StockChartX control. The
 * nested ControlPanels class groups the panels of one tab. The static constructor calls
 * ChartGroupForm.ChartGroupEditor before any of this is used.
 */
using System;
using System.Security;

namespace Charting
{
	internal sealed class SeriesStyle
	{
		public int Position;

		public double Value;

		public int Size;

		public STOCKCHARTXLib.SymbolType Symbol;

		public string Label;

		public double Scale;

		public System.Drawing.Color FillColor;

		public System.Drawing.Color BorderColor;

		public System.Drawing.Color TextColor;

		/// <summary>
		/// Returns a new instance with all nine fields copied one by one. The colors are value
		/// types, so the copy's colors are independent, and Label refers to the same immutable
		/// string.
		/// </summary>
		public SeriesStyle Clone()
		{
			SeriesStyle seriesStyle = new SeriesStyle();
			seriesStyle.Position = this.Position;
			seriesStyle.Value = this.Value;
			seriesStyle.Size = this.Size;
			seriesStyle.Symbol = this.Symbol;
			seriesStyle.Label = this.Label;
			seriesStyle.Scale = this.Scale;
			seriesStyle.FillColor = this.FillColor;
			seriesStyle.BorderColor = this.BorderColor;
			seriesStyle.TextColor = this.TextColor;
			return seriesStyle;
		}

		/// <summary>
		/// Runs once, before the first access to any static member or the creation of the first
		/// instance of SeriesStyle.
		/// </summary>
		[SecuritySafeCritical]
		static SeriesStyle()
		{
			ChartGroupForm.ChartGroupEditor();
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<T0>(T0 panel, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.Columns;
		}

		[SecuritySafeCritical]
		internal static int AddColumn<T0, T1>(T1 columns, T0 column, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn where T1 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection
		{
			return columns.Add(column);
		}

		[SecuritySafeCritical]
		internal static void SetCanCustomize<T0>(T0 ribbon, bool value, char key1, int key2) where T0 : DevComponents.DotNetBar.RibbonControl
		{
			ribbon.CanCustomize = value;
		}

		/// <summary>
		/// Yields null when the series' last item is not a DataFeed.BarInterface, because the
		/// conversion uses as rather than a cast.
		/// </summary>
		[SecuritySafeCritical]
		internal static DataFeed.BarInterface GetLastBar<T0>(T0 series, short key1, int key2) where T0 : DataFeed.BarSerieInterface
		{
			object lastItem = series.GetLastItem();
			return lastItem as DataFeed.BarInterface;
		}

		[SecuritySafeCritical]
		internal static double GetQuantity<T0>(T0 order, char key1, char key2) where T0 : fenviLin.TradingObjects.Order
		{
			return order.Quantita;
		}

		[SecuritySafeCritical]
		internal static void LogDebug<T0, T1>(T1 logger, T0 message, int key1, short key2) where T1 : zalneBex.Logger
		{
			logger.Debug(message);
		}

		/// <summary>
		/// The name is converted through object to string, so a non-null name that is not a string
		/// throws InvalidCastException here, while a null name passes through as null.
		/// </summary>
		[SecuritySafeCritical]
		internal static void AppendChartValue<T0, T1>(T1 chart, T0 name, double time, double value, char key1 = default, short key2 = default) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
		{
			chart.AppendValue((string)(object)name, time, value);
		}

		[SecuritySafeCritical]
		internal static void SetChecked<T0>(T0 checkBox, bool value, int key1, char key2) where T0 : DevComponents.DotNetBar.Controls.CheckBoxX
		{
			checkBox.Checked = value;
		}

		/// <summary>
		/// Yields null when BackColor2 is not a ColorEx, for the same reason as GetLastBar.
		/// </summary>
		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.ColorEx GetBackColor2<T0>(T0 style, short key1, short key2) where T0 : DevComponents.DotNetBar.ItemStyle
		{
			object backColor = style.BackColor2;
			return backColor as DevComponents.DotNetBar.ColorEx;
		}

		[SecuritySafeCritical]
		internal static void SetForeColor<T0>(T0 item, System.Drawing.Color color, short key1, char key2) where T0 : System.Windows.Forms.ToolStripItem
		{
			item.ForeColor = color;
		}

		[SecuritySafeCritical]
		internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, short key1, char key2) where T0 : DataFeed.PeriodicityPair
		{
			return pair.Periodicity;
		}

		/// <summary>
		/// Chooses the y-axis action from the two keys. For example, key1 = 1 and key2 = 16 give 1
		/// ^ 16 = 17, so the panel is panned with PanHighYAxis; any other XOR result resets that
		/// panel's y scale instead.
		/// </summary>
		[SecuritySafeCritical]
		internal static void AdjustYAxis<T0>(T0 chart, int panel, short key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
		{
			if ((key1 ^ key2) == 17)
			{
				chart.PanHighYAxis(panel);
			}
			else
			{
				chart.ResetYScale(panel);
			}
		}

		/// <summary>
		/// Returns null when the tick mark's layout object is not a TickMarkLayout.
		/// </summary>
		[SecuritySafeCritical]
		internal static DevComponents.Instrumentation.TickMarkLayout GetTickMarkLayout<T0>(T0 tickMark, short key1, char key2) where T0 : DevComponents.Instrumentation.GaugeTickMarkBase
		{
			ICloneable layout = tickMark.Layout;
			return layout as DevComponents.Instrumentation.TickMarkLayout;
		}

		/// <summary>
		/// Holds references to a tab content panel and five PanelEx panels named for header,
		/// footer, left, right and body; it creates none of them itself.
		/// </summary>
		internal sealed class ControlPanels
		{
			internal DevComponents.DotNetBar.SuperTabControlPanel TabContentPanel;

			internal DevComponents.DotNetBar.PanelEx HeaderPanel;

			internal DevComponents.DotNetBar.PanelEx FooterPanel;

			internal DevComponents.DotNetBar.PanelEx LeftPanel;

			internal DevComponents.DotNetBar.PanelEx RightPanel;

			internal DevComponents.DotNetBar.PanelEx BodyPanel;
		}
	}
}
