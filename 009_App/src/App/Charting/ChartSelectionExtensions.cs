/*
 * Converts data-feed chart selections and bar series into fenviLin time frames and series, and
 * wraps single member accesses on chart, order, control, stream and settings objects in generic
 * static helpers. ToSerie calls ToTimeFrame for the series time frame and builds a date-keyed
 * sorted list, shifting duplicate bar dates until each one is unique. PairToTimeFrame applies the
 * same mapping as ToTimeFrame but reads periodicity and interval from a PeriodicityPair through
 * helper calls. The two nested classes only hold references to form controls and a selected chart
 * group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace App.Charting {
	internal static partial class ChartSelectionExtensions {
		/// <summary>
		/// Minutely and hourly selections keep their interval, while daily, weekly and monthly
		/// selections map to fixed values whatever their interval.
		/// </summary>
		public static fenviLin.TimeFrame ToTimeFrame(this DataFeed.ChartSelection selection) {
			switch (selection.Periodicity) {
				case DataFeed.Periodicity.Minutely:
					return (fenviLin.TimeFrame) selection.Interval;
				case DataFeed.Periodicity.Hourly:
					// Hourly intervals are scaled by 60 before the cast, so a 2-hour selection
					// gives 120, the same value a 120-minute selection gives.
					return (fenviLin.TimeFrame) (selection.Interval * 60);
				case DataFeed.Periodicity.Daily:
					return fenviLin.TimeFrame.d_1_days;
				case DataFeed.Periodicity.Weekly:
					return fenviLin.TimeFrame.d_7_days;
				case DataFeed.Periodicity.Monthly:
					return fenviLin.TimeFrame.mo_1_Month;
				default:
					// Any other periodicity yields the zero TimeFrame value rather than throwing.
					return 0;
			}
		}
		public static fenviLin.TimeFrame PairToTimeFrame(this DataFeed.PeriodicityPair pair) {
			// Periodicity and interval come from helper calls on the pair instead of properties;
			// after that the cases mirror ToTimeFrame, including the 60 multiplier for hours and
			// zero for unmatched values.
			DataFeed.Periodicity periodicity = VolumeOverlayPanel.GetPeriodicity<DataFeed.PeriodicityPair>(pair, 'ʅ', 'ʠ');
			switch (periodicity) {
				case DataFeed.Periodicity.Minutely:
					return (fenviLin.TimeFrame) miraFen.Resources.FrmColoredAreas.GetPeriodicityInterval<DataFeed.PeriodicityPair>(pair, 251, 211);
				case DataFeed.Periodicity.Hourly:
					return (fenviLin.TimeFrame) (miraFen.Resources.FrmColoredAreas.GetPeriodicityInterval<DataFeed.PeriodicityPair>(pair, 938, 898) * 60);
				case DataFeed.Periodicity.Daily:
					return fenviLin.TimeFrame.d_1_days;
				case DataFeed.Periodicity.Weekly:
					return fenviLin.TimeFrame.d_7_days;
				case DataFeed.Periodicity.Monthly:
					return fenviLin.TimeFrame.mo_1_Month;
				default:
					return 0;
			}
		}
		public static fenviLin.Serie ToSerie(this DataFeed.BarSerieInterface bars, DataFeed.ChartSelection selection) {
			fenviLin.TimeFrame timeFrame = ToTimeFrame(selection);
			// Keyed by bar date, so the series comes out in date order whatever order the source
			// bars arrive in; Add throws on a duplicate key, which the loop below prevents.
			SortedList<DateTime, DataFeed.Bar> list = new SortedList<DateTime, DataFeed.Bar>();
			int count = miraFen.Forms.SubViews.ctlObjectPropertiesAlert.GetBarCount<DataFeed.BarSerieInterface>(bars, 'ː', 695);
			for (int index = 0; index < count; index++) {
				DataFeed.BarInterface bar = OptimizationDialog.GetBarItem<DataFeed.BarSerieInterface>(bars, index, 710, 760);
				DateTime date = miraFen.Resources.FrmColoredAreas.GetBarDate<DataFeed.BarInterface>(bar, 698, 'ʝ');
				bool shifted = false;
				// A date that is already taken is passed to OffsetTime with 10, repeatedly, until
				// it is free, so three bars sharing one date end up under three distinct keys.
				while (list.ContainsKey(date)) {
					date = ChartSettingsPanel2.OffsetTime(ref date, 10d, 'õ', 214);
					shifted = true;
				}
				if (shifted) {
					// SetBarDate receives the source bar with the shifted date, so the bar's date
					// matches the key it is stored under.
					ChartOptionsPanel.SetBarDate<DataFeed.BarInterface>(bar, date, 410, 'Ƕ');
				}
				// The list stores a new DataFeed.Bar built from each source bar, not the interface
				// instance itself.
				list.Add(date, new DataFeed.Bar(bar));
			}
			// Symbol is passed as both the first and third constructor argument, with Name between
			// them.
			return new fenviLin.Serie(selection.SymbolSelection.Symbol, selection.SymbolSelection.Name, selection.SymbolSelection.Symbol, list, timeFrame);
		}
		/// <summary>
		/// Each helper from here on performs a single member access or call on its first argument.
		/// </summary>
		internal static void SetRenkoBoxSize<T0>(T0 parameters, double boxSize, int key1, int key2) where T0 : StockChartDX.RenkoParameters {
			parameters.PointsBoxSize = boxSize;
		}
		internal static void ChangeBookSelection<T0, T1>(T0 book, T1 symbol, double price, bool refresh, int key1, char key2) where T0 : DataFeed.CtlBaseBook where T1 : DataFeed.SymbolSelection {
			book.ChangeChartSelection(symbol, price, refresh);
		}
		internal static double GetStartValue<T0, T1>(T1 chart, T0 objectName, char key1, char key2) where T0 : class where T1 : StockChartDX.StockChartControl {
			return chart.GetObjectY1Value((string) (object) objectName); // GetObjectStartValue: the control holds an object's start value as its Y1 value
		}
		internal static unvell.D2DLib.D2DColor GetDownColor<T0>(T0 chart, short key1, int key2) where T0 : StockChartDX.StockChartControl {
			return chart.DownColor;
		}
		internal static string GetName<T0>(T0 settings, short key1, short key2) where T0 : miraFen.ChartBacktestSettings {
			return settings.Name;
		}
		internal static void ConnectItemToRoom<T0, T1>(T0 item, T1 roomName, short key1, int key2) where T0 : TradingRoom.ControllerItem where T1 : class {
			// The room name arrives as a generic class type and is cast to string, so any
			// non-string argument throws InvalidCastException.
			TradingRoom.TradingRoom.ConnectToRoom(item, (string) (object) roomName);
		}
		internal static Point ToClientPoint<T0>(T0 control, Point point, char key1, char key2) where T0 : Control {
			return control.PointToClient(point);
		}
		internal static double GetOrderValue<T0>(T0 order, short key1, short key2) where T0 : fenviLin.TradingObjects.Order {
			return order.Prezzo_Eseguito;
		}
		internal static string[] SplitText<T0>(T0 text, string[] separators, StringSplitOptions options, int key1, short key2) where T0 : class {
			// The same string cast applies here, so a non-string text argument throws before Split
			// runs.
			return ((string) (object) text).Split(separators, options);
		}
		internal static void SetQuantity<T0>(T0 settings, double quantity, char key1, short key2) where T0 : calneVo.StrategySettings {
			settings.QuantityAmount = quantity;
		}
		internal static double GetOpen<T0>(T0 bar, short key1, int key2) where T0 : DataFeed.BarInterface {
			return bar.Open;
		}
		internal static Size GetClientSize<T0>(T0 control, short key1, int key2) where T0 : Control {
			return control.ClientSize;
		}
		internal static string PriceStyleToText(StockChartDX.PriceStyleEnum priceStyle, int key1, int key2) {
			return StockChartDX.PriceStyleEnumExtensions.AsText(priceStyle);
		}
		internal static int ReadFromStream<T0>(T0 stream, byte[] buffer, int offset, int count, int key1, short key2) where T0 : Stream {
			// Returns the byte count Stream.Read actually read, which can be fewer than count and
			// is zero at end of stream.
			return stream.Read(buffer, offset, count);
		}
		/// <summary>
		/// Holds the selected chart group together with a components container, title and
		/// description labels and an enable check box.
		/// </summary>
		internal sealed class SelectChartGroupControls {
			internal calneVo.ChartGroup SelectedChartGroup;
			internal IContainer Components;
			internal Label TitleLabel;
			internal Label DescriptionLabel;
			internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
		}
		/// <summary>
		/// Holds a components container and a single input text box.
		/// </summary>
		internal sealed class SettingsInputControls {
			internal IContainer Components;
			internal DevComponents.DotNetBar.Controls.TextBoxX InputTextBox;
		}
	}
}
