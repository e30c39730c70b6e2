/*
 * Builds, for each unpayed-option security that has a leg curve in the chart data, a table of 750
 * x values from xFrom stepping by step, each mapped to that leg's value after a delta-neutral
 * adjustment.
 */
using zalneBex;
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.OpenInterest;
using IxroLio.OpenInterest.Resources;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.Tools;
using IxroLio.UI;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
	{
		private static void InitUnpayedIdvalues(StrategyContext context, double xFrom, double xRange, double step, double plUnpayed, PayoffChartData data, ref ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> dictUnpayedIVValues)
		{
			if (context != null && context.Securities != null && data != null && data.Legs != null)
			{
				// A null target map ends the work silently; otherwise it is cleared so entries
				// from an earlier call don't remain.
				if (dictUnpayedIVValues == null)
				{
					return;
				}

				dictUnpayedIVValues.Clear();

				foreach (Security item in context.Securities)
				{
					if (item is Security security && RandomStrategyGenerator.IsUnpayedOptionPayoff(security))
					{
						if (!data.Legs.TryGetValue(item, out var value))
						{
							value = null;
						}
						if (value != null)
						{
							// The leg array is passed by ref, so it may be changed before
							// sampling, and it must hold at least 750 values.
							DelegateDeltaNeutralControl(ref value, plUnpayed);
							Dictionary<double, double> dictionary = new Dictionary<double, double>(750);
							double num = xFrom;
							for (int i = 0; i < 750; i++)
							{
								// A step of zero repeats a key, and Dictionary.Add then throws.
								dictionary.Add(num, value[i]);
								// With xFrom 100 and step 0.5, the keys run 100, 100.5, up to
								// 474.5.
								num += step;
							}
							// TryAdd keeps the first table if the same security appears twice.
							dictUnpayedIVValues.TryAdd(security, new ConcurrentDictionary<double, double>(dictionary));
						}
					}
				}
			}
		}
	}
}
