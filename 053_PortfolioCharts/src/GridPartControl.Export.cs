/*
 * Handles an event by writing one text line per strategy of the current portfolio, holding a name
 * and a value joined by ';', then asking for a save path and writing all lines there. The
 * suggested file name is the portfolio name, or a fallback when that is empty, followed by a
 * formatted timestamp. Any exception is logged, not raised.
 */
using System;
using System.IO;
using System.Text;

using zalneBex;
using galdaLio;

using IxroLio.Portfolio.Views;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
	internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
	{
		private void ExportStrategies(object sender, EventArgs e)
		{
			try
			{
				ResetState();
				// When the portfolio or its strategy collection is null or empty, no dialog
				// appears and nothing is written.
				if 
				(controls.Portfolio?.Strategies != null && controls.Portfolio.Strategies.Count > 0) 
				{
					var strategyList = new StringBuilder();
					foreach (var strategy in controls.Portfolio.Strategies)
					{
						// Null strategies, and those with no underlying found, are skipped, so the
						// file can have fewer lines than there are strategies.
						if (strategy.Value == null) continue;

						var underlying = SimulationSettingsPanel.GetMainUnderlying<StrategyContext>(strategy.Value, '\u001C', 90);
						if (underlying == null) continue;

						string name = ctlViewHistoryMesh.GetSecurityName<Security>(underlying, 'ɤ', 634);
						double value = frmHedgeSettings.GetUnderlyingValue<Underlying>(underlying, 131, 196);
						// The calls nest inside out: name first, then ';', then the value
						// formatted with the culture from GetInvariantCulture, then the line
						// ending.
						PortfolioSettingsPanel2.AppendLine<StringBuilder>(
							PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(
								ChartPartControl2.AppendChar<StringBuilder>(
									PortfolioColorSettingsControl2.AppendText<string, StringBuilder>(strategyList, name, 'Ȋ', 'ȟ'),
									';', 621, 'ȡ'),
								value.ToString(ChartPartControl2.DecodeString(5, 1813050055, typeof(BloombergSecurityImporter.CurrencyMatchFilter), 15L),
								               PortfolioChartControl2.GetInvariantCulture('Ě', 298)),
								'\u001C', '\t'),
							228, 'ë');
					}

					string fileName = ColorSettingsControl.GetPortfolioName<PortfolioData>(controls.Portfolio, 287, 359);
					if (ctlExpositionByExpiryHistogram.IsNullOrEmptyText<string>(fileName, 'Ǫ', 'ƿ'))
					{
						fileName = ctlGreeksHistogram.DecodeString(null, 1713409462, 14, 0);
					}
					fileName = fileName + string.Format(IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854807008, 6L),
					                                    PortfolioTabsControl.GetTimestamp(150, 'º').ToString(TextDecoder.LookupString(1020528884, 0, 1)));

					string saveDialog = beeUI.Globals.SaveDialog(BloombergSecurityImporter.DecodeString('û', 790973313, null, 1), Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), fileName);
					// An empty path, as from a cancelled dialog, skips writing; WriteAllText
					// overwrites an existing file.
					if (!String.IsNullOrEmpty(saveDialog))
					{
						File.WriteAllText(saveDialog, strategyList.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Iceberg.Error(ex);
			}
			
		}
	}
}
