/*
 * Rebuilds the chart legend whenever the chart raises its legend-customizing event. It throws away
 * the default items and builds one item for each series it selects. Two series are always
 * selected. Others are added from checks on the strategy's payoff template, an optional gamma
 * scalping series, and every series in bc.ႭႨ whose Tag is a Security. Marker, color and border
 * settings are copied from each series onto its item. Any exception is logged rather than
 * rethrown.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;

using calneVo;
using galdaLio;

using DataFeed;

using IxroLio.Tools;
using IxroLio.UI;


using System.Windows.Forms.DataVisualization.Charting;
using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;
using IxroLio.Payoff.Controls;

#endregion


namespace IxroLio.Payoff {
	public partial class ctlSimplePayoff : AbstractPartControl {
		#region Event Handlers

		/// <summary>
		/// The legend list is replaced only when m, the check on it, strategy and its
		/// PayoffTemplate all pass; otherwise the chart keeps its default legend.
		/// </summary>
		private void chart_CustomizeLegend(object e, CustomizeLegendEventArgs m) {
			#region Methods

			try {
				if(m != null) {
					if(IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.ႳႨ<CustomizeLegendEventArgs>(m, 442, 393) != null) {
						if(strategy != null) {
							if(strategy.PayoffTemplate != null) {
								// Clearing first means the legend holds only the items built
								// below.
								m.LegendItems.Clear();

								// These two series are always listed first; the rest are appended
								// in the order checked, which is the order they appear in the
								// legend.
								List<Series> series = new List<Series> {bc.ႥႤ, ႣႰ};

								if(global::ႳႨ.ႼႣ.ႳႳ<PayoffChartTemplate>(strategy.PayoffTemplate, 'ɖ', 'ɸ'))
									series.Add(bc.ႥႭ);

								if(global::ႳႨ.ႼႰ.ႳႥ<PayoffChartTemplate>(strategy.PayoffTemplate, 644, '˝'))
									series.Add(ႣႳ);

								if(global::ႳႨ.ႼႰ.ႳႥ<PayoffChartTemplate>(strategy.PayoffTemplate, 488, 'ư'))
									series.Add(bc.ႥႠ);

								if(global::ႳႨ.ႼႣ.ႳႳ<PayoffChartTemplate>(strategy.PayoffTemplate, '̖', '̦'))
									series.Add(bc.ႥႳ);

								if(global::ႳႨ.ႼႣ.ႳႳ<PayoffChartTemplate>(strategy.PayoffTemplate, '\u0379', '͖'))
									series.Add(bc.ႥႼ);

								if(global::ႳႨ.ႼႰ.ႳႥ<PayoffChartTemplate>(strategy.PayoffTemplate, 780, '͖'))
									series.Add(ႨႼ);

								if(global::ႳႨ.ႼႰ.ႳႥ<PayoffChartTemplate>(strategy.PayoffTemplate, 839, '̘'))
									series.Add(bc.ႥႣ);

								// Added only when HasGammaScalping is true, a GammaScalping object
								// comes back for the strategy, and the further check on that
								// object passes.
								if(HasGammaScalping) {
									GammaScalping gammaStrategy = frmPayoffTemplateSettings.ႠႥ<StrategyContext>(strategy, 991, 914);

									if(gammaStrategy != null && frmPayoffTemplateSettings.ႠႰ<GammaScalping>(gammaStrategy, 'ǹ', 387)) {
										series.Add(bc.ႣႰ);
									}
								}

								// Security-tagged series come after all template-driven ones.
								foreach(Series series1 in bc.ႭႨ.Series) {
									if(series1.Tag is Security)
										series.Add(series1);
								}

								foreach(var seri in series) {
									// The text starts as a value read from the series. If the
									// string check passes and the series is tagged with a
									// Security, text taken from that Security replaces it. The
									// final value is used both as the tooltip and as the visible
									// text.
									object toolTipTriger = global::ႳႨ.ႼႣ.ႤႰ<DataPointCustomProperties>(seri, 'ʽ', 746);

									if(ctlXHistoryRiskReward.InfoBarData.ႠႠ<string>((string)toolTipTriger, 'Ȫ', 559)) {
										Security sec = seri.Tag as Security;

										if(sec != null) {
											toolTipTriger = global::ႳႨ.ႼႣ.ႤႷ<Security>(sec, '\u0098', 225);
										}
									}

									var legend = new LegendItem();

									global::ႳႨ.ႼႥ.ႣႠ<LegendItem>(legend, IxroLio.Payoff.Resources.ctlCombinedPayoff.ႳႭ<DataPointCustomProperties>(seri, 'ͦ', 827), 158, 209);
									global::ႳႨ.ႼႥ.ႣႰ<LegendItem>(legend, global::ႳႨ.ႭႰ.ႷႠ<DataPointCustomProperties>(seri, 788, '͑'), 755, '˭');
									IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.ႥႨ<LegendItem>(legend, global::ႳႨ.ႼႤ.ႥႼ<DataPointCustomProperties>(seri, 253, '¡'), 'ż', 'Ŭ');
									global::ႳႨ.ႼႰ.ႳႤ<LegendItem>(legend, IxroLio.Payoff.Resources.ctlCombinedPayoff.ႠႷ<DataPointCustomProperties>(seri, 'ȃ', 517), 'Ʌ', 596);
									global::ႳႨ.ႼႰ.ႳႤ<LegendItem>(legend, IxroLio.Payoff.Resources.ctlCombinedPayoff.ႠႷ<DataPointCustomProperties>(seri, '͊', 847), 'Ƙ', 407);
									global::ႳႨ.ႭႷ.ႳႤ<LegendItem>(legend, global::ႳႨ.ႼႤ.ႳႤ<DataPointCustomProperties>(seri, 560, 623), 'Ɏ', 602);

									legend.SeriesName = seri.Name;
									legend.ToolTip = (string)toolTipTriger;

									// Area series get a filled rectangle swatch; every other chart
									// type gets a line swatch.
									if(seri.ChartType == SeriesChartType.Area)
										legend.ImageStyle = LegendImageStyle.Rectangle;
									else
										legend.ImageStyle = LegendImageStyle.Line;
									legend.MarkerBorderColor = seri.MarkerBorderColor;
									legend.MarkerBorderWidth = seri.MarkerBorderWidth;
									legend.MarkerColor = seri.MarkerColor;
									legend.MarkerImageTransparentColor = seri.MarkerImageTransparentColor;
									legend.MarkerSize = seri.MarkerSize;
									legend.MarkerStyle = seri.MarkerStyle;
									legend.BorderWidth = IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest.ႭႳ<DataPointCustomProperties>(seri, 468, 'Ǳ');
									legend.Color = seri.Color;

									// Each item has two cells, the series symbol followed by the
									// text cell.
									legend.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleCenter);

									var legendTextCell = new LegendCell {
																		Alignment = ContentAlignment.MiddleLeft,
																		BackColor = Color.Transparent,
																		CellType = LegendCellType.Text,
																		Font = Font
																	};

									// Enabled series use the template's foreground color and
									// disabled ones its grid color, so the two states differ by
									// text color.
									if(seri.Enabled) {
										((LegendCell)legendTextCell).ForeColor = strategy.PayoffTemplate.ForegroundColor;
									} else {
										((LegendCell)legendTextCell).ForeColor = strategy.PayoffTemplate.GridColor;
									}

									((LegendCell)legendTextCell).Text = (string)toolTipTriger;

									legend.Cells.Add(legendTextCell);

									m.LegendItems.Add(legend);
								}

							}
						}
					}
				}
			} catch(Exception x) {
				// Failures are logged and swallowed. Items already added to m before the failure
				// stay in the legend.
				zalneBex.Logger.Iceberg.Error(x);
			}

			#endregion
		}

		#endregion
	}
}
