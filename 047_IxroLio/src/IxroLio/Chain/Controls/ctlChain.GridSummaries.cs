/*
 * Rebuilds the summary cells of the option chain grid, one top-level row per trading class and
 * expiry. For each such row it works out an underlying price at the analysis date, using the
 * what-if price when one is set. It then updates the strike cell, refills the row's strike child
 * rows if the row is expanded, and writes the long and short call and put totals into the row's
 * header cells. The work runs only on the thread recorded in m_guiThreadID, and other threads post
 * a message instead. Grid edits are bracketed by suspend and data-update calls, and the planner
 * and busy flags are reset on every exit.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using zalneBex;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using IxroLio.UI;
using IxroLio.Chain.Forms;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
	public partial class ctlChain : AbstractPartControl
	{
		internal void RefreshGridSummaries()
		{
			try
			{
				// When this check is true the method returns at once, but the outer finally still
				// clears planner.RefreshRequested and sets isBusy.
				if (CtlSimpleChain.IsControlActive<Control>(this, 888, 868))
				{
					return;
				}

				// Calls from other threads are handed over to the interface thread.
				if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
				{
					// Posts a message to this control's window handle and leaves without touching
					// the grid, so grid cells are only changed on the interface thread.
					frmQuickComparison.PostMessage(HWND, 1028u, IntPtr.Zero, IntPtr.Zero, 598, 'ɛ');
					return;
				}

				isBusy.Value = false;
				// Without an underlying there is no price to compute, so nothing is refreshed.
				if (underlying == null)
				{
					return;
				}

				DateTime analysisDate = IxroLio.Chain.Resources.ctlChain.GetCurrentDateTime('\u0302', 832);
				// MinValue and MaxValue count as an unset planner date, and the current date-time
				// is kept in those cases.
				if (planner.AnalysisDate != DateTime.MinValue && planner.AnalysisDate != DateTime.MaxValue)
				{
					analysisDate = planner.AnalysisDate;
				}

				// The column value is computed once and reused for every child row filled below.
				int col = ConfigureColumns();

				// Paired with EndDataUpdate and ResumeLayout in the finally block, so the grid is
				// released even if a row throws.
				ctlQuickComparison.SuspendAndInvalidate<Control>(superGrid, 'ʜ', 732);
				superGrid.PrimaryGrid.BeginDataUpdate();
				try
				{
					try
					{
						// Only rows that are GridRows, are tagged with an expiry selection and
						// have a strike cell are processed; anything else is skipped silently.
						foreach (GridElement element in superGrid.PrimaryGrid.Rows)
						{
							GridRow row = element as GridRow;

							// Empty rows WITHOUT RowData are just spacer rows.
							if (row == null)
							{
								continue;
							}

							OptionChainTradingClassExpirySelection chainData = row.Tag as OptionChainTradingClassExpirySelection;
							if (chainData == null)
							{
								continue;
							}

							GridCell cell = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, row, ChainColumns.Strike, 'ϯ', 934) as GridCell;
							if (cell == null)
							{
								continue;
							}

							// The price is recomputed per row because the trading class and expiry
							// come from each row's tag.
							double underlyingPrice = IxroLio.Chain.Resources.ctlWhatIfPlanner.GetUnderlyingNetPriceAt<string, Underlying>(
								underlying
								, analysisDate
								, IxroLio.Chain.Resources.Images.GetTradingClass(chainData, '\u0302', 882)
								, IxroLio.Chain.Resources.Images.GetExpiry(chainData, 'f', 19)
								, PropertyGridCell.GetProfitLoss<Security>(underlying, ProfitLossPrice.LAST, 419, 'ƪ')
								, 895
								, 837);

							int priceDecimals = FrmExtendedChain.GetPriceDecimals<Security>(underlying, 824, 788);

							// The what-if price replaces the computed one only if it is finite and
							// above double.Epsilon. For example, 105.5 is used, while 0 or NaN
							// keeps the computed price.
							if (WhatIf
								&& !double.IsNaN(planner.dWhatifUnderlyingPrice)
								&& !double.IsInfinity(planner.dWhatifUnderlyingPrice)
								&& planner.dWhatifUnderlyingPrice > double.Epsilon)
							{
								underlyingPrice = planner.dWhatifUnderlyingPrice;
							}

							DispatchCellUpdate(
								cell
								, underlyingPrice
								, priceDecimals
								, chainData
								, analysisDate
								, WhatIf
								, IxroLio.Chain.Resources.ctlChain.UsesParityCalculator(
									IxroLio.Chain.Resources.Images.GetMoneynessMode(ChainHelpers.GetStrategySettings(strategy, 'Ǥ', 394), 613, 'ɟ')
									, 419
									, 'Ǌ')
								, frmQuickComparison.GetSymbolSelection<Security>(underlying, '\u031B', 835));

							// Maximum call and put volumes are taken over all child rows first, so
							// every strike row is filled against the same maxima.
							if (FrmExtendedChain.GetGridExpandedVisible<GridContainer>(row, 18, 'z') && row.Expanded)
							{
								double maxCallVolume, maxPutVolume;
								GetMaxVolumes(row.Rows, out maxCallVolume, out maxPutVolume);

								foreach (GridElement child in row.Rows)
								{
									GridRow strikeRow = child as GridRow;
									if (strikeRow == null)
									{
										continue;
									}

									// Item1 is the call and Item2 is the put, matching the
									// position totals below.
									Tuple<Option, Option> optionPair = strikeRow.Tag as Tuple<Option, Option>;
									if (optionPair != null)
									{
										FillComparisonRow(strikeRow, optionPair.Item1, optionPair.Item2, underlyingPrice, false, col, maxCallVolume, maxPutVolume);
									}
								}
							}

							//
							// Update chain header for call and put positions.
							//
							double longCalls = 0d;
							// These totals cover all child rows, whether or not the row is
							// expanded.
							double shortCalls = 0d;
							double longPuts = 0d;
							double shortPuts = 0d;

							foreach (GridElement child in row.Rows)
							{
								GridRow strikeRow = child as GridRow;
								if (strikeRow == null)
								{
									continue;
								}

								Tuple<Option, Option> optionPair = strikeRow.Tag as Tuple<Option, Option>;
								// A strike row missing either leg is skipped whole, so the leg
								// that is present is not counted either.
								if (optionPair == null || optionPair.Item1 == null || optionPair.Item2 == null)
								{
									continue;
								}

								double callPosition = ctlQuickComparison.GetSecurityValue<Security>(optionPair.Item1, 466, 396);
								// Positive positions add to the long total and negative ones add
								// their magnitude to the short total, while zero adds nothing. For
								// example, call positions +3, -2 and +1 give longCalls 4 and
								// shortCalls 2.
								if (callPosition > 0d)
								{
									longCalls += callPosition;
								}
								if (callPosition < 0d)
								{
									shortCalls += -callPosition;
								}

								double putPosition = ctlQuickComparison.GetSecurityValue<Security>(optionPair.Item2, 446, 480);
								if (putPosition > 0d)
								{
									longPuts += putPosition;
								}
								if (putPosition < 0d)
								{
									shortPuts += -putPosition;
								}
							}

							GridCell callHeader = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, row, ChainColumns.CallPosition, 'Μ', 981) as GridCell;
							if (callHeader != null)
							{
								MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
								string longMarkup;
								string shortMarkup;
								// A canvas luminance of 127 or less selects the first set of
								// markup strings. Within each set, the string also depends on
								// whether the total is above zero.
								if (calneVo.Extensions.Luminance(colors.CanvasColor) <= 127)
								{
									longMarkup = longCalls > 0d
										? ctlQuickComparison.DecodeString(966057488, null, 0)
										: IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176568, 7);
									shortMarkup = shortCalls > 0d
										? CtlSimpleChain.ReadResourceString(null, 6, 193701511)
										: IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176572, 3);
								}
								else
								{
									longMarkup = longCalls > 0d
										? frmQuickComparison.DecodeString(null, 4, 5, 1264985761)
										: CtlSimpleChain.ReadResourceString(null, 0, 193701736);
									shortMarkup = shortCalls > 0d
										? IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176546, 8)
										: CtlSimpleChain.ReadResourceString(null, 3, 193701739);
								}

								// The format receives, in order, the long markup, the long total,
								// the short markup and the short total.
								string headerText = string.Format(
									IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286514, null, 5)
									, longMarkup
									, longCalls
									, shortMarkup
									, shortCalls);

								// The label editor is installed only while the cell has none, so
								// later refreshes change only the Value.
								if (callHeader.EditorType == null)
								{
									callHeader.EditorType = typeof(GridLabelXEditControl);
									callHeader.RenderType = typeof(GridLabelXEditControl);
								}

								callHeader.Value = headerText;
							}

							// The put header is built the same way from the put totals and its own
							// markup strings.
							GridCell putHeader = ChainHelpers.GetGridCell<GridRow, beeSuperGrid, object>(superGrid, row, ChainColumns.PutPosition, 'ģ', 362) as GridCell;
							if (putHeader != null)
							{
								MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
								string longMarkup;
								string shortMarkup;
								if (calneVo.Extensions.Luminance(colors.CanvasColor) <= 127)
								{
									longMarkup = longPuts > 0d
										? ctlQuickComparison.DecodeString(966057492, null, 4)
										: IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176572, 3);
									shortMarkup = shortPuts > 0d
										? CtlSimpleChain.ReadResourceString(null, 6, 193701511)
										: IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176567, 8);
								}
								else
								{
									longMarkup = longPuts > 0d
										? frmQuickComparison.DecodeString(null, 23, 7, 1264985763)
										: CtlSimpleChain.ReadResourceString(null, 8, 193701728);
									shortMarkup = shortPuts > 0d
										? IxroLio.Chain.Resources.FrmMissingUnderlyingPrice.DecodeString(null, 215176559, 5)
										: CtlSimpleChain.ReadResourceString(null, 0, 193701736);
								}

								string headerText = string.Format(
									IxroLio.Chain.Resources.ctlChain.DecodeString(null, 1182286518, null, 1)
									, longMarkup
									, longPuts
									, shortMarkup
									, shortPuts);

								if (putHeader.EditorType == null)
								{
									putHeader.EditorType = typeof(GridLabelXEditControl);
									putHeader.RenderType = typeof(GridLabelXEditControl);
								}

								putHeader.Value = headerText;
							}
						}

						// Auto-sizing runs once, after every row has been updated and before the
						// data update ends.
						if (autoSizeState)
						{
							INT_AutoSize();
						}
					}
					catch (Exception)
					{
					}
				}
				finally
				{
					superGrid.PrimaryGrid.EndDataUpdate();
					superGrid.ResumeLayout();
				}
			}
			catch (Exception ex)
			{
				// Failures outside the inner row loop, such as in price or column setup, are
				// logged here.
				Logger.Iceberg.Error(ex);
			}
			finally
			{
				// This runs on every exit, including the early returns, so the refresh request is
				// cleared even when nothing was redrawn.
				planner.RefreshRequested.Value = false;
				isBusy.Value = true;
			}
		}
	}
}
