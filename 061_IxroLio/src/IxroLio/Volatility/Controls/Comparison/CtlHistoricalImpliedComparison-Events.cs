using beeUI;
using VolatilityCharts;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Resources;
using DataFeed;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Comparison;

public partial class CtlHistoricalImpliedComparison : UserControl
{
	internal sealed class ComponentHolder
	{
		internal IContainer Components;

		internal ComponentHolder()
		{
		}
	}

	internal sealed class AxisStyler
	{
		public Color StripColor;

		public Color GridColor;

		[SecuritySafeCritical]
		static AxisStyler()
		{
			UiPropertyHelpers.RegisterResourceResolver();
		}

		public AxisStyler()
		{
		}

		internal void ApplyAxisStyle(Axis axis)
		{
			// A null axis is ignored, so charts without that axis can share this styler.
			if (axis == null)
			{
				return;
			}
			CtlSkewness.SetAxisLineColor(axis, StripColor, 391, 482);
			CtlSkewness.SetAxisTitleColor(axis, StripColor, '˨', 'ʁ');
			IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.SetForeColor(IxroLio.Volatility.Controls.Charts.CtlRealTimeImpliedVolatility.GetAxisLabelStyle(axis, '͟', 865), StripColor, 784, 860);
			IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetGridLineColor(CtlSkewness.GetMajorTickMark(axis, 643, 747), StripColor, 'ħ', 'Ġ');
			IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetGridLineColor(CtlSkewness.GetMajorGrid(axis, 'π', 'Ό'), GridColor, 'Ğ', 'ę');
			// Every strip line takes StripColor for back, border, fore and secondary colour, so
			// strips show as one flat colour.
			foreach (StripLine stripLine in CtlHistoricalImpliedComparison.GetStripLines(axis, 731, 731))
			{
				stripLine.BackColor = StripColor;
				stripLine.BorderColor = StripColor;
				stripLine.ForeColor = StripColor;
				stripLine.BackSecondaryColor = StripColor;
			}
		}
	}

	internal sealed class EntryHolder
	{
		public ComparisonRunner Value;

		[SecuritySafeCritical]
		static EntryHolder()
		{
			UiPropertyHelpers.RegisterResourceResolver();
		}

		public EntryHolder()
		{
		}

		/// <summary>
		/// Ignores both arguments and always returns the held runner.
		/// </summary>
		internal ComparisonRunner SelectValue(string key, ComparisonRunner runner)
		{
			return Value;
		}
	}

	internal sealed class ComparisonWorker
	{
		public List<ComparisonRunner> Items;

		public CtlHistoricalImpliedComparison Owner;

		public bool Selected;

		public Action<int> LoopBody;

		[SecuritySafeCritical]
		static ComparisonWorker()
		{
			UiPropertyHelpers.RegisterResourceResolver();
		}

		public ComparisonWorker()
		{
		}

		internal void RunParallelFor()
		{
			ParallelOptions options = new ParallelOptions();
			// Caps the loop at three underlyings at a time, so only three runners poll at once.
			CtlSkewness.SetMaxDegreeOfParallelism(options, 3, 'Ł', 357);
			int fromInclusive = 0;
			int count = Items.Count;
			Action<int> body;
			// Caches the delegate in LoopBody so repeated runs reuse it instead of allocating a
			// new one.
			if ((body = LoopBody) == null)
			{
				body = (LoopBody = ProcessItem);
			}
			Parallel.For(fromInclusive, count, options, body);
		}

		internal void ProcessItem(int index)
		{
			try
			{
				// Checks cancellation before touching the item, so nothing starts once a cancel
				// has been requested.
				if (StringTable.ReadFlag(ref Owner.view.IsRunning, 'Ȃ', 538))
				{
					return;
				}
				ComparisonRunner runner = Items[index];
				// A null slot in Items is skipped, but the finally block still posts its message.
				if (runner == null)
				{
					return;
				}
				runner.SetEnabled(Selected);
				runner.Start();
				int startTicks = CtlSkewnessSimplifiedView.GetTickCount(17, 'y');
				while (!RunStatusExtensions.IsActive(runner.GetRunStatus()))
				{
					// Gives up on this underlying once it has not become active within 300000 ms
					// (five minutes) of starting, or as soon as cancellation is requested, and
					// stops the runner so it does not keep working after the loop moves on.
					if (CtlSkewnessSimplifiedView.GetTickCount(649, 'ˡ') - startTicks > 300000 || StringTable.ReadFlag(ref Owner.view.IsRunning, 'ɩ', 625))
					{
						runner.Stop();
						return;
					}
					// Polls every 20 ms while waiting for the runner to report an active status.
					VolatilityViewSettings.PauseThread(20, '"', 73);
				}
			}
			finally
			{
				// Runs on every exit path, including the early returns for cancellation and null
				// entries, so the window gets exactly one 0x404 message per item index it can
				// count progress against.
				beeUI.UIExtensions.PostMessage(Owner.view.Handle, 0x404u, IntPtr.Zero, IntPtr.Zero);
			}
		}

		internal void OnLoopCompleted(Task task)
		{
			// Runs after the whole parallel loop ends and posts 1026, separate from the per-item
			// 0x404 messages.
			IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.PostWindowMessage(Owner.view.Handle, 1026u, IntPtr.Zero, IntPtr.Zero, 914, 'Ϯ');
		}
	}

	[Serializable]
	private sealed class SelectorCache
	{
#pragma warning disable CS0649
		public static readonly SelectorCache Instance;

		public static Func<ChartSelection, SymbolSelection> SymbolSelector;

		public static Func<KeyValuePair<string, ComparisonRunner>, string> LegendNameSelector;
#pragma warning restore CS0649
		[SecuritySafeCritical]
		static SelectorCache()
		{
			UiPropertyHelpers.RegisterResourceResolver();
			Instance = new SelectorCache();
		}

		public SelectorCache()
		{
		}

		internal SymbolSelection GetSymbolSelection(ChartSelection selection)
		{
			return selection.SymbolSelection;
		}

		internal string ExtractLegendName(KeyValuePair<string, ComparisonRunner> entry)
		{
			// A null runner yields a null legend name rather than throwing.
			return entry.Value?.GetSymbolKey();
		}
	}

	internal enum ComparisonColumn
	{
		[Display(Name = "Underlying")]
		Underlying,
		[Display(Name = "Status")]
		Status,
		[Display(Name = "Last")]
		Last,
		/// <summary>
		/// The &lt;br/&gt; in these display names splits each header across two lines.
		/// </summary>
		[Display(Name = "Historical<br/>Volatility")]
		HistoricalVolatility,
		[Display(Name = "Impl. Vol.<br/>15 days")]
		ImpliedVol15Days,
		[Display(Name = "Impl. Vol.<br/>30 days")]
		ImpliedVol30Days,
		[Display(Name = "Impl. Vol.<br/>90 days")]
		ImpliedVol90Days,
		[Display(Name = "Impl. Vol.<br/>180 days")]
		ImpliedVol180Days,
		[Display(Name = "Impl. Vol.<br/>360 days")]
		ImpliedVol360Days,
		[Display(Name = "Vol. Ratio<br/>15 days")]
		VolRatio15Days,
		[Display(Name = "Vol. Ratio<br/>30 days")]
		VolRatio30Days,
		[Display(Name = "Vol. Ratio<br/>90 days")]
		VolRatio90Days,
		[Display(Name = "Vol. Ratio<br/>180 days")]
		VolRatio180Days,
		[Display(Name = "Vol. Ratio<br/>360 days")]
		VolRatio360Days
	}

	[SecuritySafeCritical]
	internal static Color ResolveBackColor<T0>(T0 helper, char keyA, char keyB) where T0 : CrossHairHelper
	{
		// Returns the background colour only when the two keys XOR to 126; otherwise Color.Empty.
		if ((keyB ^ keyA) - 126 == 0)
		{
			return helper.BackgroundColor;
		}
		return Color.Empty;
	}

	[SecuritySafeCritical]
	internal static string GetLegendName<T0>(T0 args, int keyA, short keyB) where T0 : CustomizeLegendEventArgs
	{
		if ((keyA ^ keyB) - 120 == 0)
		{
			return args.LegendName;
		}
		return null;
	}

	[SecuritySafeCritical]
	internal static void ApplyThickness<T0>(T0 thickness, int value, short keyA, char keyB) where T0 : Thickness
	{
		// The XOR of the keys minus 76 picks the side: 0 sets Left, 1 sets Right, anything else
		// changes nothing.
		switch ((keyA ^ keyB) - 76)
		{
		case 0:
			thickness.Left = value;
			break;
		case 1:
			thickness.Right = value;
			break;
		}
	}

	[SecuritySafeCritical]
	internal static void ApplyTreeLineColor<T0>(T0 style, Color color, char keyA, char keyB) where T0 : GridPanelVisualStyle
	{
		if ((keyB ^ keyA) - 24 == 0)
		{
			style.TreeLineColor = color;
		}
	}

	[SecuritySafeCritical]
	internal static void SetTextWrapThreshold<T0>(T0 legend, int threshold, int keyA, char keyB) where T0 : Legend
	{
		if ((keyB ^ keyA) - 104 == 0)
		{
			legend.TextWrapThreshold = threshold;
		}
	}
}
