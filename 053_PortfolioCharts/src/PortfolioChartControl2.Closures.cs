/*
 * Groups small helpers and closure classes for the portfolio chart control. Static wrappers each
 * set one property or read one value on chart, DotNetBar or portfolio objects, and one passes a
 * number to NiceNumber. DelegateCache bundles stateless selectors over strategy and history
 * dictionary entries, plus static delegate slots for them, shared through one Instance. DateFilter
 * and CutoffDateFilter each hold a date so history entries can be tested against it, and
 * LegendCellHolder hands back one stored legend cell. StrategyMenuTag links a strategy context to
 * its owning control, so closing a form removes that context from the control's chart state.
 */
namespace PortfolioCharts
{
	using System;
	using System.Collections.Generic;
	using System.Security;

	using galdaLio;

	using IxroLio.UI;
	using galdaLio.Strategies;

	internal sealed partial class PortfolioChartControl2 : AbstractPartControl
	{
		/// <summary>
		/// Only BackSecondaryColor changes. The generic constraint accepts any
		/// DataPointCustomProperties subtype, such as a Series or a DataPoint, without a cast.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplySecondaryColor<T>(T properties, global::System.Drawing.Color color, int key1, int key2) where T : global::System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
		{
			properties.BackSecondaryColor = color;
		}

		/// <summary>
		/// Only BackColor is assigned; other colours on the ElementStyle stay as they were.
		/// </summary>
		[SecuritySafeCritical]
		internal static void ApplyBackColor<T>(T style, global::System.Drawing.Color color, int key1, short key2) where T : global::DevComponents.DotNetBar.ElementStyle
		{
			style.BackColor = color;
		}

		/// <summary>
		/// The whole array is appended in order through AddRange, after any pages already in the
		/// collection.
		/// </summary>
		[SecuritySafeCritical]
		internal static void AddWizardPages<T>(T pages, global::DevComponents.DotNetBar.WizardPage[] newPages, char key1, int key2) where T : global::DevComponents.DotNetBar.WizardPageCollection
		{
			pages.AddRange(newPages);
		}

		/// <summary>
		/// The value comes back exactly as NiceNumber returns it, so tick spacing depends entirely
		/// on that extension.
		/// </summary>
		[SecuritySafeCritical]
		internal static double CalculateNiceTick(double value, int key1, char key2)
		{
			return global::calneVo.Extensions.NiceNumber(value);
		}

		/// <summary>
		/// This returns the Payoff object held by the settings, so changes made through the result
		/// affect those settings.
		/// </summary>
		[SecuritySafeCritical]
		internal static global::galdaLio.Portfolio.PortfolioViewPayoffSettings GetPayoffSettings<T>(T settings, int key1, int key2) where T : global::galdaLio.Portfolio.PortfolioViewSettings
		{
			return settings.Payoff;
		}

		[SecuritySafeCritical]
		internal static void ApplyColorImageRectangle<T>(T button, global::System.Drawing.Rectangle rectangle, char key1, char key2) where T : global::DevComponents.DotNetBar.ColorPickerButton
		{
			button.SelectedColorImageRectangle = rectangle;
		}

		/// <summary>
		/// IsPercent is returned as stored, an int rather than a bool, so callers decide which
		/// values mean percent mode.
		/// </summary>
		[SecuritySafeCritical]
		internal static int ReadPercentMode<T>(T analysis, char key1, short key2) where T : global::galdaLio.BloombergImport.DbBloombergAnalysis
		{
			return analysis.IsPercent;
		}

		/// <summary>
		/// Holds the control's designer components. The constructor is empty, so every field is
		/// null until something assigns it.
		/// </summary>
		internal sealed class ChartControlSet
		{
			internal global::System.ComponentModel.IContainer Components;

			internal global::beeUI.beeTableLayoutPanel MainLayout;

			internal global::System.Windows.Forms.Label HeaderLabel;

			internal global::DevComponents.DotNetBar.ButtonX ApplyButton;

			internal global::DevComponents.DotNetBar.ButtonX CancelButton;

			internal global::System.Windows.Forms.Label FooterLabel;

			internal global::System.Windows.Forms.ImageList IconList;

			internal global::beeUI.beeTableLayoutPanel DetailLayout;

			internal global::System.Windows.Forms.Label DetailLabel;

			internal global::System.Windows.Forms.Label NoteLabel;

			internal global::System.Windows.Forms.Label StatusLabel;

			internal global::DevComponents.DotNetBar.PanelEx GridPanel;

			internal global::beeUI.beeSuperGrid DataGrid;

			internal global::DevComponents.DotNetBar.SuperGrid.GridColumn NameColumn;

			internal global::DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;

			internal global::DevComponents.DotNetBar.SuperGrid.GridColumn DateColumn;

			internal global::DevComponents.DotNetBar.SuperGrid.GridColumn TotalColumn;

			internal global::DevComponents.DotNetBar.SuperGrid.GridColumn ReturnColumn;

			internal ChartControlSet()
			{
			}
		}

		/// <summary>
		/// None of the instance methods reads any state, so the single Instance can back every
		/// static Func field. Each of those fields starts null and must be assigned before it is
		/// invoked.
		/// </summary>
		[Serializable]
		internal sealed class DelegateCache
		{
			/// <summary>
			/// Only the entry's value, the StrategyContext, goes to GetStrategyName; the string key
			/// is not used.
			/// </summary>
			internal string GetStrategyLabel(global::System.Collections.Generic.KeyValuePair<string, global::galdaLio.Strategies.StrategyContext> entry)
			{
				return global::PortfolioCharts.CorrelationPartControl.GetStrategyName<global::galdaLio.Strategies.StrategyContext>(entry.Value, 513, 'ɿ');
			}

			internal global::System.DateTime IdentityDate(global::System.DateTime date)
			{
				return date;
			}

			/// <summary>
			/// This is a key selector for a history dictionary keyed by date. Enumerating through
			/// it yields the dates in the dictionary's own order.
			/// </summary>
			internal global::System.DateTime GetEntryDate(global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData> entry)
			{
				return entry.Key;
			}

			internal global::galdaLio.Portfolio.PortfolioHistoryData GetEntryData(global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData> entry)
			{
				return entry.Value;
			}

			/// <summary>
			/// Only the first Y value of the point is checked. The comparison is strict, so a
			/// result of exactly double.Epsilon, or of 0, counts as not positive.
			/// </summary>
			internal bool IsPositivePoint(global::System.Windows.Forms.DataVisualization.Charting.DataPoint point)
			{
				return global::PortfolioCharts.SecurityPricer.ComputeAbsoluteValue(global::PortfolioCharts.PortfolioDashboard.GetYValues<global::System.Windows.Forms.DataVisualization.Charting.DataPoint>(point, 408, 441)[0], 34, 99) > double.Epsilon;
			}

			internal global::System.DateTime GetEntryKey(global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData> entry)
			{
				return entry.Key;
			}

			internal global::galdaLio.Portfolio.PortfolioHistoryData GetEntryValue(global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData> entry)
			{
				return entry.Value;
			}

			public static readonly global::PortfolioCharts.PortfolioChartControl2.DelegateCache Instance = new global::PortfolioCharts.PortfolioChartControl2.DelegateCache();

			public static global::System.Func<KeyValuePair<string, StrategyContext>, string> StrategyKeySelector;

			public static global::System.Func<global::System.DateTime, global::System.DateTime> DateIdentity;

			public static global::System.Func<global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData>, global::System.DateTime> HistoryEntryDate;

			public static global::System.Func<global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData>, global::galdaLio.Portfolio.PortfolioHistoryData> HistoryEntryValue;

			public static global::System.Func<global::System.Windows.Forms.DataVisualization.Charting.DataPoint, bool> HasPositiveValue;

			public static global::System.Func<global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData>, global::System.DateTime> HistoryEntryKey;

			public static global::System.Func<global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData>, global::galdaLio.Portfolio.PortfolioHistoryData> HistoryEntryData;
		}

		/// <summary>
		/// The class holds TargetDate so that MatchesDate can act as a predicate over history
		/// entries. Set TargetDate before use, because its default is DateTime.MinValue.
		/// </summary>
		internal sealed class DateFilter
		{
			internal bool MatchesDate(global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData> entry)
			{
				return global::PortfolioCharts.PortfolioTabsControl.IsOnOrBefore(entry.Key, this.TargetDate, 965, 1008);
			}

			public global::System.DateTime TargetDate;

			/// <summary>
			/// This slot has the same shape as MatchesDate and can hold a delegate bound to it.
			/// </summary>
			public global::System.Func<global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData>, bool> DateFilter2;
		}

		internal sealed class LegendCellHolder
		{
			/// <summary>
			/// The stored Cell is returned whatever series and cell are passed in, so every call
			/// yields the same LegendCell instance, or null if Cell was never set.
			/// </summary>
			internal global::System.Windows.Forms.DataVisualization.Charting.LegendCell GetCell(global::System.Windows.Forms.DataVisualization.Charting.Series series, global::System.Windows.Forms.DataVisualization.Charting.LegendCell cell)
			{
				return this.Cell;
			}

			public global::System.Windows.Forms.DataVisualization.Charting.LegendCell Cell;
		}

		/// <summary>
		/// This runs the same IsOnOrBefore test as DateFilter, but against CutoffDate. Set
		/// CutoffDate before the predicate runs.
		/// </summary>
		internal sealed class CutoffDateFilter
		{
			internal bool MatchesCutoff(global::System.Collections.Generic.KeyValuePair<global::System.DateTime, global::galdaLio.Portfolio.PortfolioHistoryData> entry)
			{
				return global::PortfolioCharts.PortfolioTabsControl.IsOnOrBefore(entry.Key, this.CutoffDate, 586, 639);
			}

			public global::System.DateTime CutoffDate;
		}

		private sealed class StrategyMenuTag
		{
			/// <summary>
			/// This method has the FormClosingEventHandler signature. Owner and Context must both
			/// be set before it is attached, because a null Owner throws when the form closes.
			/// </summary>
			internal void OnFormClosing(object sender, global::System.Windows.Forms.FormClosingEventArgs e)
			{
				this.Owner.chartState.Ⴄ.Remove(this.Context);
			}

			public global::PortfolioCharts.PortfolioChartControl2 Owner;

			public global::galdaLio.Strategies.StrategyContext Context;
		}
	}
}
