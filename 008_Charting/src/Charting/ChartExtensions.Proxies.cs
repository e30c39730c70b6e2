/*
 * Builds fenviLin.Serie objects from bar series keyed by bar date, and wraps single property reads
 * and writes on chart, ribbon, gauge, list and book controls in generic static helpers. The two
 * builders share one loop: read each bar from c by index, move its date forward until it is unique
 * in a SortedList, write any shifted date back onto the source bar, and store a DataFeed.Bar copy
 * under that date. The helpers that switch on their key arguments use those keys to pick which
 * property to write.
 */
namespace Charting
{ 
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Collections;

    static partial class ChartExtensions
    {
		#region Own methods

		/// <summary>
		/// Takes the time frame and the symbol and name of the result from the selection e; the
		/// bars come from c.
		/// </summary>
		public static fenviLin.Serie BuildSerie(this DataFeed.BarSerieInterface c, DataFeed.ChartSelection e)
        {
			fenviLin.TimeFrame tf = e.ToTimeFrame();
			System.Collections.Generic.SortedList<System.DateTime, DataFeed.Bar> output = new System.Collections.Generic.SortedList<System.DateTime, DataFeed.Bar>();
			// This count bounds the index loop, so a count of zero gives a Serie with no bars.
			int numberOfBars = DataEditForm.GetSeriesCount<DataFeed.BarSerieInterface>(c, 'ǀ', 480);
			for (int i = 0; i < numberOfBars; i++)
            {
				object SourceBar = OptimizationEstimateControl.GetBarItem<DataFeed.BarSerieInterface>(c, i, 506, 433);
				System.DateTime DateTimeIndex = ChartOptionsPanel.GetBarDate<DataFeed.BarInterface>((DataFeed.BarInterface)SourceBar, 477, 'Ǉ');
				bool DateShifted = false;
				// SortedList.Add throws on a duplicate key, so a colliding date is passed through
				// AddMillisecondsToDate with 10 until it is free; for example, three bars sharing
				// one timestamp end up under three distinct keys, with the second and third
				// shifted.
				while (output.ContainsKey(DateTimeIndex))
                {
					DateTimeIndex = SelectChartGroupForm.AddMillisecondsToDate(ref DateTimeIndex, 10d, 53, 84);
					DateShifted = true;
				}
				// Writing the shifted date back makes the bar copied on the next line carry the
				// same date as its key.
				if (DateShifted)
                {
					((DataFeed.BarInterface)SourceBar).Date = DateTimeIndex;
				}
				output.Add(DateTimeIndex, new DataFeed.Bar((DataFeed.BarInterface)SourceBar));
			}
			return new fenviLin.Serie(e.SymbolSelection.Symbol, e.SymbolSelection.Name, e.SymbolSelection.Symbol, output, tf);
		}

		/// <summary>
		/// Returns null when e is null or yields no periodicity; otherwise works like BuildSerie,
		/// but takes the time frame from e's periodicity and the symbol and name from e.
		/// </summary>
		public static fenviLin.Serie BuildSerieFromSource(this DataFeed.BarSerieInterface c, DataFeed.IChartSource e)
        {
			if (e == null)
            {
				return null;
			}
			// The explicit cast throws InvalidCastException if the returned object is neither null
			// nor a PeriodicityPair.
			DataFeed.PeriodicityPair SourcePeriodicity = (DataFeed.PeriodicityPair)ParameterDialog.GetPeriodicity<DataFeed.IChartSource>(e, '\u000E', 'o');
			if (SourcePeriodicity == null)
            {
				return null;
			}
			fenviLin.TimeFrame tf = SourcePeriodicity.ToTimeFrame();
			System.Collections.Generic.SortedList<System.DateTime, DataFeed.Bar> output = new System.Collections.Generic.SortedList<System.DateTime, DataFeed.Bar>();
			int numberOfBars = DataEditForm.GetSeriesCount<DataFeed.BarSerieInterface>(c, 'è', 200);
			for (int i = 0; i < numberOfBars; i++)
            {
				object SourceBar = OptimizationEstimateControl.GetBarItem<DataFeed.BarSerieInterface>(c, i, 774, 845);
				System.DateTime DateTimeIndex = ChartOptionsPanel.GetBarDate<DataFeed.BarInterface>((DataFeed.BarInterface)SourceBar, 91, 'A');
				bool DateShifted = false;
				while (output.ContainsKey(DateTimeIndex))
                {
					DateTimeIndex = SelectChartGroupForm.AddMillisecondsToDate(ref DateTimeIndex, 10d, 50, 83);
					DateShifted = true;
				}
				if (DateShifted)
                {
					((DataFeed.BarInterface)SourceBar).Date = DateTimeIndex;
				}
				output.Add(DateTimeIndex, new DataFeed.Bar(SourceBar as DataFeed.BarInterface));
			}
			// Because of the 'as' casts, a key that is not a string reaches the Serie as null for
			// both symbol arguments.
			object SymbolKey = e.GetChartSymbolKey();
			return new fenviLin.Serie(SymbolKey as string, e.GetChartName(false), SymbolKey as string, output, tf);
		}

		/// <summary>
		/// The images go through object to ImageList, so a Component that is not an ImageList
		/// throws InvalidCastException.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplyRibbonImages<T0, T1>(T1 ribbon, T0 images, char key1, short key2) where T0 : System.ComponentModel.Component where T1 : DevComponents.DotNetBar.RibbonControl
        {
			((DevComponents.DotNetBar.RibbonControl)ribbon).ImagesMedium = (System.Windows.Forms.ImageList)(object)images;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyMaxCost<T0>(T0 costs, double maximum, short key1, short key2) where T0 : calneVo.BrokerCosts
        {
			costs.Max = maximum;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyMultiSelect<T0>(T0 listView, bool multiSelect, int key1, short key2) where T0 : System.Windows.Forms.ListView
        {
			listView.MultiSelect = multiSelect;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyCancel<T0>(T0 args, bool cancel, short key1, short key2) where T0 : System.ComponentModel.CancelEventArgs
        {
			args.Cancel = cancel;
		}

		/// <summary>
		/// seriesName is cast to string the same way, so only a string name gets past the cast.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static void ApplySeriesColor<T0, T1>(T1 chart, T0 seriesName, uint color, short key1, char key2) where T0 : class where T1 : AxSTOCKCHARTXLib.AxStockChartX
        {
			((AxSTOCKCHARTXLib.AxStockChartX)chart).set_SeriesColor((string)(object)seriesName, color);
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyChartFlags<T0>(T0 chart, bool value, char key1, short key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
			// key1 XOR key2 minus 53 picks the flag: 0 sets ThreeDStyle, 1 sets FollowMe and 2
			// sets RealTimeXLabels; any other result leaves the chart unchanged.
			switch ((key2 ^ key1) - 53)
            {
				case 0:
					((AxSTOCKCHARTXLib.AxStockChartX)chart).ThreeDStyle = value;
					break;
				case 1:
					((AxSTOCKCHARTXLib.AxStockChartX)chart).FollowMe = value;
					break;
				case 2:
					((AxSTOCKCHARTXLib.AxStockChartX)chart).RealTimeXLabels = value;
					break;
			}
		}

		/// <summary>
		/// Uses the same cast through object as ApplyRibbonImages, so a Component that is not an
		/// ImageList throws.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.ImageList.ImageCollection GetImageCollection<T0>(T0 imageList, short key1, short key2) where T0 : System.ComponentModel.Component
        {
			return ((System.Windows.Forms.ImageList)(object)imageList).Images;
        }

		[System.Security.SecuritySafeCritical]
		internal static System.Windows.Forms.Control.ControlCollection GetControlCollection<T0>(T0 control, int key1, char key2) where T0 : System.Windows.Forms.Control
        {
			return control.Controls;
        }

		[System.Security.SecuritySafeCritical]
		internal static void ApplyNeedleStyle<T0>(T0 pointer, DevComponents.Instrumentation.NeedlePointerStyle style, char key1, short key2) where T0 : DevComponents.Instrumentation.GaugePointer
        {
			((DevComponents.Instrumentation.GaugePointer)pointer).NeedleStyle = style;
		}

		[System.Security.SecuritySafeCritical]
		internal static void ApplyProfitLossPriceType<T0>(T0 book, DataFeed.ProfitLossPrice priceType, char key1, int key2) where T0 : beeBook.ctlBook2
        {
			book.ProfitLossPriceType = priceType;
        }

		/// <summary>
		/// Passes the price and quantity to the source's own per-trade cost calculation and returns
		/// its result.
		/// </summary>
		[System.Security.SecuritySafeCritical]
		internal static double CalculateBrokerCosts<T0>(T0 source, double price, double quantity, int key1, char key2) where T0 : DataFeed.IChartSource
        {
			return source.CalculateBrokerCostsPerTrade(price, quantity);
        }

		[System.Security.SecuritySafeCritical]
		internal static double RoundToTick(double value, double tickSize, char key1, short key2)
        {
			return calneVo.Extensions.RoundTick(value, tickSize);
        }

		[System.Security.SecuritySafeCritical]
		internal static void ApplyPanels<T0>(T0 chart, int panel, int position, int key1, int key2) where T0 : AxSTOCKCHARTXLib.AxStockChartX
        {
			// key1 XOR key2 minus 43 chooses the setter: 0 writes position through set_PanelY1 for
			// the panel, 1 writes it through set_PanelY2, and any other result does nothing.
			switch ((key1 ^ key2) - 43)
            {
				case 0:
					((AxSTOCKCHARTXLib.AxStockChartX)chart).set_PanelY1(panel, position);
					break;
				case 1:
					((AxSTOCKCHARTXLib.AxStockChartX)chart).set_PanelY2(panel, position);
					break;
			}
        }
		#endregion
    }
}
