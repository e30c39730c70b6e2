/*
 * Loads bars from a file, merges them into the stored history of a chart selection and into a live
 * bar series, and runs some calls on the GUI thread. ImportDataFromFile tries a loader that may
 * return a BarSerie and otherwise deserializes a List<Bar> through BarListBinder. It then shifts
 * each bar's date from UTC to local time and passes the list to MergeHistoricalData. PairStartup
 * and FireOnCalculateComplete compare the current thread with m_guiThreadID and call themselves
 * again through Invoke when they differ.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using App.Charting;
using DataFeed;

namespace lorriTix
{
	public partial class ctlCointegrationResult : UserControl
	{
		protected void OnTimerColumnsAutoSize(object state)
		{
			if (m_timerAutoSizeColumns != null)
			{
				// Change(-1, -1) disables the timer before resizing, so each arming produces a
				// single resize.
				m_timerAutoSizeColumns.Change(-1, -1);
			}
			ResizeColumns();
		}

		protected bool ImportDataFromFile(string fn, BarSerie bars, ChartSelection cs)
		{
			List<Bar> list = null;
			try
			{
				object obj = lorriTix.Resources.Controls.Common_it.LoadBarSeries(fn, '\u000F', 116);
				BarSerie serie = obj as BarSerie;
				if (serie != null)
				{
					list = serie.GetBarList();
				}
				else
				{
					// Fallback used when the loader does not return a BarSerie.
					FileStream fileStream = new FileStream(fn, FileMode.Open);
					try
					{
						// The binder limits which types the formatter may create; a rejected type
						// throws and is handled by the catch below.
						list = (List<Bar>)new BinaryFormatter { Binder = new BarListBinder() }.Deserialize(fileStream);
					}
					finally
					{
						if (fileStream != null)
						{
							fileStream.Dispose();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure while loading shows a message and returns false, so nothing is
				// merged.
				PairChartControl.CreateForm<string, string, IWin32Window>(lorriTix.Resources.Controls.ctlCointegrationResult.GetTextT(), lorriTix.Resources.Controls.ctlCointegrationResult.GetTextL() + frmSpreadGridView.GetExceptionMessage(ex, -1, '\u01A0', 497), true, null, 170, 244);
				return false;
			}
			if (list == null)
			{
				// A missing list becomes empty, so the merge still runs.
				list = new List<Bar>();
			}
			List<Bar>.Enumerator enumerator = list.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					BarInterface bar = enumerator.Current;
					// The Kind is cleared because ConvertTime throws when a Local-kind date is
					// given a UTC source zone. For example, a stored 14:00 is read as UTC and
					// turned into local time.
					bar.Date = TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(bar.Date, DateTimeKind.Unspecified), TimeZoneInfo.Utc, TimeZoneInfo.Local);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			return MergeHistoricalData(list, bars, cs);
		}

		protected bool MergeHistoricalData(List<Bar> importedBars, BarSerie bars, ChartSelection cs)
		{
			int periodicity = lorriTix.Properties.Resources.GetChartPeriodicity(cs, '\u00F4', 242);
			if (periodicity == 0)
			{
				// A periodicity of zero ends the merge before anything is loaded or saved.
				return false;
			}
			List<Bar> history = ChartSelection.LoadHistory(cs);
			// Imported bars go into the saved history first, and the result is compressed and
			// saved before the later checks, so a false return can still leave the saved history
			// changed.
			history.MergeHistory(importedBars, periodicity);
			history = Bar.CompressBars(history, periodicity);
			lorriTix.Resources.Forms.MainForm.Scanner_it.SaveSelectionHistory(cs, ref history, '\u0259', 631);
			List<Bar> merged = HistoricalDataExtensions.ToBarList(bars.GetItems());
			merged.MergeHistory(history, periodicity);
			merged = Bar.CompressBars(merged, periodicity);
			// DateTime.MinValue means no start date, so no bars are filtered out.
			if (cs.FirstBarDateTime != DateTime.MinValue)
			{
				List<Bar> filtered = new List<Bar>();
				foreach (Bar bar in merged)
				{
					if (lorriTix.Resources.Controls.ctlSpreadViewStatistical.CompareDates(bar.Date, cs.FirstBarDateTime, 1017, 1015))
					{
						filtered.Add(bar);
					}
				}
				merged = filtered;
			}
			// Keeps the last BarsCount bars. For example, with 500 bars and BarsCount 300, Reverse
			// puts the last bars first, Take keeps 300 and Sort reorders them by Bar's own
			// comparison.
			if (merged.Count > cs.BarsCount)
			{
				merged.Reverse();
				merged = merged.Take(cs.BarsCount).ToList();
				merged.Sort();
			}
			// The series is left as it is when the count returned for it is larger than the merged
			// count.
			if (lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.GetSeriesCount<BarSerieInterface>(bars, '\u0143', 354) > merged.Count)
			{
				return false;
			}
			if (merged.Count < 1)
			{
				return false;
			}
			BarInterface first = bars.GetItem(0);
			// The merged data must start no later than the series' current first bar, or it is
			// rejected.
			if (first.Date < merged[0].Date)
			{
				return false;
			}
			bars.SetFromList(merged);
			return true;
		}

		protected void SetDateTimeLabel()
		{
			object obj = this;
			bool lockTaken = false;
			try
			{
				// Locks on the control itself, so other code that locks on this instance cannot
				// run at the same time as this write.
				Monitor.Enter(obj as ctlCointegrationResult, ref lockTaken);
				m_lastUpdate = DateTime.Now;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj as ctlCointegrationResult);
				}
			}
		}

		protected void PairStartup(CointegrationPair pair)
		{
			if (pair == null)
			{
				return;
			}
			if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
			{
				// Invoke blocks until the GUI thread has run the call again.
				Invoke(new MethodInvoker(delegate
				{
					PairStartup(pair);
				}));
				return;
			}
			pair.Start();
		}

		protected void FireOnCalculateComplete(ctlCointegrationResult sender)
		{
			// The method returns without redrawing or raising the event when either check returns
			// true.
			if (CointegrationResultForm.IsUsable<Control>(this, 850, '\u0357'))
			{
				return;
			}
			if (lorriTix.Resources.Forms.frmManualPair.GetControlState<Control>(this, '\u0113', 363))
			{
				return;
			}
			if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
			{
				Invoke(new MethodInvoker(delegate
				{
					FireOnCalculateComplete(sender);
				}));
				return;
			}
			// Redraws before raising the event, and ?. skips the event when no handler is
			// attached.
			Redraw(true);
			onCalculateComplete?.Invoke(sender);
		}

		internal static OverspreadViewData FindMatchingOverspreadData(OverspreadScannerData data, ChartSelection first, ChartSelection second)
		{
			if (data == null || first == null || second == null)
			{
				return null;
			}
			string firstSymbol = lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(first.SymbolSelection, '\u023C', '\u0270');
			string secondSymbol = lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(second.SymbolSelection, '\u00A7', '\u00EB');
			foreach (OverspreadViewData view in data.charts)
			{
				// Views that lack either symbol are skipped.
				if (view.symbol0 == null || view.symbol1 == null)
				{
					continue;
				}
				string viewFirstSymbol = lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(view.symbol0.SymbolSelection, '\u0138', '\u0174');
				string viewSecondSymbol = lorriTix.Resources.Controls.ctlSpreadViewStatistical.GetSymbolIdentifier(view.symbol1.SymbolSelection, '\u0318', '\u0354');
				if (firstSymbol != viewFirstSymbol || secondSymbol != viewSecondSymbol)
				{
					continue;
				}
				// The first view in order whose two symbol identifiers and both legs' Periodicity,
				// Interval and BarsCount are equal is returned.
				if (first.Periodicity == view.symbol0.Periodicity && first.Interval == view.symbol0.Interval && first.BarsCount == view.symbol0.BarsCount && second.Periodicity == view.symbol1.Periodicity && second.Interval == view.symbol1.Interval && second.BarsCount == view.symbol1.BarsCount)
				{
					return view;
				}
			}
			return null;
		}

		private sealed class BarListBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// With false, an unresolved name gives null, which the check below turns into a
				// SerializationException.
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				Type check = type;
				// Array types are unwrapped to their element type, so a Bar[] is checked as Bar.
				while (check != null && check.IsArray)
				{
					check = check.GetElementType();
				}
				// Allowed are List<Bar>, any type from Bar's assembly, primitives, string,
				// DateTime, decimal and TimeSpan.
				if (check == null || !(check == typeof(List<Bar>) || check.Assembly == typeof(Bar).Assembly || check.IsPrimitive || check == typeof(string) || check == typeof(DateTime) || check == typeof(decimal) || check == typeof(TimeSpan)))
				{
					throw new SerializationException(typeName);
				}
				return type;
			}
		}
	}
}
