/*
 * Copies per-option threshold settings between the options of strategy and those of bc, matched
 * through TradeChartControl.GetSecurityId, in either direction. Each copy sets the threshold from
 * ctlSettingsWizardOrders.ႣႥ through SetOptionThreshold, then ThresholdON, then the active status.
 * Options that fail the GridHelpers.ႨႳ check on either side, or that have no counterpart, are
 * skipped.
 */
using System.Collections.Generic;
using System.Linq;
using galdaLio;

namespace Charting
{
	internal sealed partial class SettingsSubview2
	{
		/// <summary>
		/// The source is strategy.Securities and the target is looked up in bc; the method returns
		/// at once if either is null.
		/// </summary>
		public override void RebindSecurities()
		{
			if (bc == null || strategy == null) return;

			List<Security> options = strategy.Securities.Where(x => x is Option).ToList();
			foreach (Security security in options)
			{
				Option source = security as Option;
				if (source == null) continue;
				if (GridHelpers.ႨႳ<Security>(source, 816, 873)) continue;

				Option target = IxroLio.Hedging.SubViews.ctlSubviewCharts.ႥႨ<StrategyContext>(bc, TradeChartControl.GetSecurityId<Security>(security, 633, 575), 'ų', 'ą') as Option;
				if (target == null) continue;
				if (GridHelpers.ႨႳ<Security>(target, 771, 858)) continue;

				StrategySettingsPanel.SetOptionThreshold<Option>(target, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ႣႥ<Option>(source, 259, 341), 852, '͖');
				target.ThresholdON = source.ThresholdON;
				target.SetThresholdActiveStatus(source.ThresholdActive);
			}
		}

		/// <summary>
		/// Reverse direction: the source is bc.Securities and the target is looked up in strategy.
		/// </summary>
		public override void RebindSecuritiesFromContext()
		{
			if (bc == null || strategy == null) return;

			List<Security> options = bc.Securities.Where(x => x is Option).ToList();
			foreach (Security security in options)
			{
				Option source = security as Option;
				if (source == null) continue;
				if (GridHelpers.ႨႳ<Security>(source, 772, 861)) continue;

				Option target = IxroLio.Hedging.SubViews.ctlSubviewCharts.ႥႨ<StrategyContext>(strategy, TradeChartControl.GetSecurityId<Security>(security, 93, 27), 'ʌ', '˺') as Option;
				if (target == null) continue;
				if (GridHelpers.ႨႳ<Security>(target, 848, 777)) continue;

				StrategySettingsPanel.SetOptionThreshold<Option>(target, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.ႣႥ<Option>(source, 328, 286), 157, '\u009F');
				target.ThresholdON = source.ThresholdON;
				target.SetThresholdActiveStatus(source.ThresholdActive);
			}
		}
	}
}
