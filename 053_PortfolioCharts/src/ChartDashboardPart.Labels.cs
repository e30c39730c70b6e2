/*
 * Label colors and the security filter share one visibility map, seriesVisibility, keyed by the
 * LabelKey stored in each label's Tag. Clicking a label flips its key's flag and recolors that
 * label. ApplyLabelColors repaints every label from the map. CollectSecurities reads the same
 * flags to choose which securities of the given strategies pass the filter. A key missing from the
 * map counts as off for coloring and clicking but as on for filtering.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DataFeed;

using galdaLio;

using IxroLio.UI;
using galdaLio.Strategies;
using galdaLio.Options;

using Color = System.Drawing.Color;

namespace PortfolioCharts
{
	internal sealed partial class ChartDashboardPart : AbstractPartControl
	{
		/// <summary>
		/// Entries that are not Label or have no Tag are skipped; a Tag of any other type than
		/// LabelKey would throw at the cast.
		/// </summary>
		private void ApplyLabelColors()
		{
			foreach (Control control in chartState.Labels)
			{
				var label = control as Label;
				if (label is null)
					continue;
				if (label.Tag is null)
					continue;

				var labelKey = (LabelKey)label.Tag;
				// White only when the key is present and true; a missing or false key gives
				// DimGray.
				label.ForeColor = seriesVisibility.TryGetValue(labelKey, out var check) && check
					? Color.White
					: Color.DimGray;
			}
		}

		private void HandleLabelClick(object sender, EventArgs e)
		{
			if (!(sender is Label label))
				return;
			if (label.Tag is null)
				return;

			var labelKey = (LabelKey)label.Tag;
			bool isEnabled;
			// A missing key is treated as off, so the first click turns the series on.
			if (!seriesVisibility.TryGetValue(labelKey, out isEnabled))
				isEnabled = false;

			isEnabled = !isEnabled;
			// Stores the toggled value whether or not the key already existed.
			seriesVisibility.AddOrUpdate(
				labelKey,
				isEnabled,
				(key, oldValue) => isEnabled
			);
			label.ForeColor = isEnabled ? Color.White : Color.DimGray;
		}

		private List<Security> CollectSecurities(List<StrategyContext> strategies)
		{
			var securitiesForFilter = new List<Security>();

			// Null or empty input yields an empty list rather than null.
			if (strategies is null)
				return securitiesForFilter;

			if (strategies.Count < 1)
				return securitiesForFilter;

			bool longCheck = true;
			bool shortCheck = true;
			bool callCheck = true;
			bool putCheck = true;
			bool underlyingCheck = true;
			bool outOfTheMoneyCheck = true;
			bool atTheMoneyCheck = true;
			bool inTheMoneyCheck = true;

			// Here a missing key defaults to visible, so with an empty map every category passes.
			if (!seriesVisibility.TryGetValue(LabelKey.Long, out longCheck))
				longCheck = true;
			if (!seriesVisibility.TryGetValue(LabelKey.Short, out shortCheck))
				shortCheck = true;
			if (!seriesVisibility.TryGetValue(LabelKey.Call, out callCheck))
				callCheck = true;
			if (!seriesVisibility.TryGetValue(LabelKey.Put, out putCheck))
				putCheck = true;
			if (!seriesVisibility.TryGetValue(LabelKey.Underlying, out underlyingCheck))
				underlyingCheck = true;
			if (!seriesVisibility.TryGetValue(LabelKey.OutOfTheMoney, out outOfTheMoneyCheck))
				outOfTheMoneyCheck = true;
			if (!seriesVisibility.TryGetValue(LabelKey.AtTheMoney, out atTheMoneyCheck))
				atTheMoneyCheck = true;
			if (!seriesVisibility.TryGetValue(LabelKey.InTheMoney, out inTheMoneyCheck))
				inTheMoneyCheck = true;

			foreach (StrategyContext strategy in strategies)
			{
				if (strategy is null)
					continue;
				if (strategy.Securities is null)
					continue;
				// Strategies for which this call returns true contribute no securities.
				if (PortfolioChartControl2.HasDisabledStrategy(chartState.Portfolio, strategy, 'ƨ', 'ƾ'))
					continue;

				foreach (Security security in strategy.Securities)
				{
					double securityQuantity = StrategyHedgeForm.GetQuantity(security, 47, 110);
					// Securities whose rounded quantity is below double.Epsilon are dropped before
					// the long and short checks.
					if (PortfolioAnalysisControl2.ApplyRounding(securityQuantity, 102, 'i') < double.Epsilon)
						continue;
					if (!longCheck && securityQuantity > 0d)
						continue;
					if (!shortCheck && securityQuantity < 0d)
						continue;

					Option securityOption = security as Option;

					// Non-option securities depend only on the underlying flag; the series and
					// moneyness checks apply to options alone.
					if (securityOption is null)
					{
						if (underlyingCheck)
							securitiesForFilter.Add(security);
						continue;
					}

					if (!callCheck &&
						SecurityImporterBase.GetOptionSeries(securityOption, 163, 166) == OptionSeries.CALL)
						continue;
					if (!putCheck &&
						SecurityImporterBase.GetOptionSeries(securityOption, 152, 157) == OptionSeries.PUT)
						continue;

					// For example, an out-of-the-money call is added only if both the Call and
					// OutOfTheMoney flags are on.
					if (!outOfTheMoneyCheck &&
						PortfolioForm.GetMoneyness(securityOption, 953, 984) == OptionMoneyness.OTM)
						continue;
					if (!atTheMoneyCheck &&
						PortfolioForm.GetMoneyness(securityOption, 1011, 914) == OptionMoneyness.ATM)
						continue;
					if (!inTheMoneyCheck &&
						PortfolioForm.GetMoneyness(securityOption, 705, 672) == OptionMoneyness.ITM)
						continue;

					securitiesForFilter.Add(security);
				}
			}

			return securitiesForFilter;
		}
	}
}
