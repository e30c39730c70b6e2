/*
 * Serializes a strategy context to a binary writer in a fixed field order: settings, chart
 * templates, column layouts, equity data, underlyings, history, snapshots, alerts and colors. The
 * fields are first written into an in-memory buffer, and the buffer is passed to the caller's
 * writer only at the end. A shared tick counter and the before- and after-save handlers bracket
 * the whole operation.
 */
using DataFeed;
using System;
using calneVo;
using System.Collections.Generic;
using System.Collections.Concurrent;
using DevComponents.DotNetBar;
using zalneBex;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using System.IO;
using System.Threading;
using galdaLio.Portfolio;
using galdaLio;
using galdaLio.Serialization;
using galdaLio.Strategies;
using Loader;
namespace galdaLio.Strategies
{
	public partial class StrategyContext
	{
		/// <summary>
		/// Writes the state to a; b is stored as a flag in the stream right after the portfolio
		/// history.
		/// </summary>
		internal void WriteState(BinaryWriter a, bool b)
		{
			double num;
			// With a null target, the method logs a warning and returns before the tick counter or
			// either save handler is touched.
			if (a == null)
			{
				Logger.Iceberg.Warn("Strategy.EncodeStrategyContext(a=null), returning...");
				return;
			}
			// LoadSave.Write is the last step of the try, so an exception on any earlier write
			// leaves nothing from the buffer in a.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter InputExpWriter = new BinaryWriter(memoryStream))
				{
					try
					{
						// Raised for the duration of the save; the matching decrement sits in
						// finally, so the counter returns to its prior value even when a write
						// throws.
						Interlocked.Increment(ref simulationParameters.ticks);
						// The before-save handler runs, then the extension data is refreshed, and
						// both happen before any field is written.
						beforeSaveHandler?.Invoke(this, EventArgs.Empty);
						RefreshExtensionData();
						InputExpWriter.Write(797421847);
						InputExpWriter.Write(25);
						// Captured now and written much later; it is NaN when there is no
						// AutoHedge.
						num = AutoHedge?.LastExecMainUnderlyingPrice ?? double.NaN;
						// BinaryWriter.Write(string) rejects null, so blank or null names and
						// notes are replaced on the object itself with empty strings before
						// writing; whitespace-only text is lost as well.
						if (string.IsNullOrWhiteSpace(Name))
						{
							Name = string.Empty;
						}
						if (string.IsNullOrWhiteSpace(Notes))
						{
							Notes = string.Empty;
						}
						if (string.IsNullOrWhiteSpace(AssemblyTag))
						{
							AssemblyTag = string.Empty;
						}
						// Guids are written as their 16 raw bytes, and dates as DateTime.ToBinary,
						// which keeps the Kind.
						InputExpWriter.Write(simulationParameters.stateId.ToByteArray());
						InputExpWriter.Write(fallbackAnalysisDate.ToBinary());
						InputExpWriter.Write(Name);
						InputExpWriter.Write(Notes);
						InputExpWriter.Write(IsComparison);
						InputExpWriter.Write(GetColorIndex());
						InputExpWriter.Write((int)profitLossPrice);
						galdaLio.Serialization.SerializationSupport.WriteStrategySettings(InputExpWriter, Settings);
						galdaLio.Serialization.SerializationSupport.WritePayoffChartTemplate(InputExpWriter, PayoffTemplate);
						galdaLio.Serialization.SerializationSupport.WriteEquityChartTemplate(InputExpWriter, EquityTemplate);
						galdaLio.Serialization.SerializationSupport.WriteSecurityPropertiesList(InputExpWriter, null);
						galdaLio.Serialization.SerializationSupport.WriteSecurityPropertiesList(InputExpWriter, null);
						galdaLio.Serialization.SerializationSupport.WriteSecurityPropertiesList(InputExpWriter, MixedViewColumns);
						galdaLio.Serialization.SerializationSupport.WriteTradePropertiesList(InputExpWriter, TradeViewColumns);
						galdaLio.Serialization.SerializationSupport.WriteStrategyContextPropertiesList(InputExpWriter, StrategyViewColumns);
						galdaLio.Serialization.SerializationSupport.WriteTradePropertiesList(InputExpWriter, DailyRealizedTradesViewColumns);
						LoadSave.WriteObject(InputExpWriter, extensionData);
						LoadSave.WriteObject(InputExpWriter, simulationParameters.dailyValues);
						LoadSave.WriteObject(InputExpWriter, RealizedEquityPoints_AssetCurrency);
						galdaLio.Serialization.SerializationSupport.WriteGreeksCompositionHistory(InputExpWriter, null);
						galdaLio.Serialization.SerializationSupport.WriteChainViewSettings(InputExpWriter, this.ChainViewSettings);
						galdaLio.Serialization.SerializationSupport.WriteWhatIfPlan(InputExpWriter, null);
						InputExpWriter.Write(isClosed);
						InputExpWriter.Write(StrategyId.ToByteArray());
						LoadSave.WriteObject(InputExpWriter, chainColumnsLayout);
						// Lists are count-prefixed: an int count, then each item; a null or empty
						// list writes only a count of 0.
						int num3 = (UnderlyingList != null) ? UnderlyingList.Count : 0;
						InputExpWriter.Write(num3);
						if (num3 > 0)
						{
							foreach (Underlying pw2 in UnderlyingList)
							{
								galdaLio.Serialization.SerializationSupport.WriteUnderlying(InputExpWriter, pw2);
							}
						}
						// A constant count of zero fills this slot, so no items follow it.
						int num2 = 0;
						InputExpWriter.Write(num2);
						galdaLio.Serialization.SerializationSupport.WritePortfolioHistory(InputExpWriter, HistoryData);
						InputExpWriter.Write(b);
						InputExpWriter.Write(BaseRealized);
						ChartState.WriteSpline(InputExpWriter, InitialExposure, '\u02AB', 682);
						InputExpWriter.Write(simulationParameters.lastValue);
						galdaLio.Serialization.SerializationSupport.WriteStrategyMonetaryExchangeInfo(InputExpWriter, MonetaryExchangeInfo);
						LoadSave.WriteObject(InputExpWriter, RealizedEquityPoints);
						InputExpWriter.Write(isEnabled);
						InputExpWriter.Write(num);
						InputExpWriter.Write(AssemblyTag);
						// Each snapshot entry is written as its date key in ToBinary form,
						// followed by the snapshot itself.
						num3 = (Snapshots != null) ? Snapshots.Count : 0;
						InputExpWriter.Write(num3);
						if (num3 > 0)
						{
							foreach (KeyValuePair<DateTime, StrategyContextSnapshot> value3 in Snapshots)
							{
								InputExpWriter.Write(value3.Key.ToBinary());
								galdaLio.Serialization.SerializationSupport.WriteStrategyContextSnapshot(InputExpWriter, value3.Value);
							}
						}
						galdaLio.Serialization.SerializationSupport.WriteStrategyContextSnapshot(InputExpWriter, CurrentSnapshot);
						galdaLio.Serialization.SerializationSupport.WriteWhatIfPlanSnapshots(InputExpWriter, WhatIfPlanWithSnapshots);
						num3 = (HistoricalDataProfitLossAlerts != null) ? HistoricalDataProfitLossAlerts.Count : 0;
						InputExpWriter.Write(num3);
						if (num3 > 0)
						{
							foreach (DataFeed.PeriodicityPair current in HistoricalDataProfitLossAlerts)
							{
								InputExpWriter.Write(current);
							}
						}
						InputExpWriter.Write(MaxOpenPositionProfit_AssetCurrency);
						InputExpWriter.Write(MaxOpenPositionProfit);
						galdaLio.Serialization.SerializationSupport.WriteGammaScalping(InputExpWriter, this.GammaScalping);
						// Colors are stored as 32-bit ARGB integers.
						InputExpWriter.Write(PortfolioNonSignaledQuickAlertColor.ToArgb());
						InputExpWriter.Write(PortfolioSignaledQuickAlertColor.ToArgb());
						LoadSave.Write(a, memoryStream);
					}
					catch (Exception ex)
					{
						// The exception is logged and not rethrown, so the caller gets no sign
						// that the save failed.
						Logger.Iceberg.Error(ex);
					}
					finally
					{
						Interlocked.Decrement(ref simulationParameters.ticks);
						// The after-save handler fires whether or not the save succeeded.
						afterSaveHandler?.Invoke(this, EventArgs.Empty);
					}
				}
			}
		}
	}
}
