/*
 * Formats amounts, builds the chart title, derives a minimum price step and saves or restores the
 * composite asset's state, using the assetCounts map of single-asset sources and the current
 * selection. WriteState lays out a marker integer, a version integer, the 16-byte AssetId and the
 * selection; Deserialize and ReadSelection read back that same order, so both sides must change
 * together. The other methods catch and log exceptions, returning a fallback where they return a
 * value.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed.Resources;
using App.Charting;

namespace DataFeed.ChartSources
{
	
	public partial class CompositeAsset:IChartSource
	{
		public override string DisplayAmount( double amount )
		{
			try
			{
				string currencySymbol=string.Empty;
				var stop1=false;
				var priceDecimals=0;
				var currDecimals=0;
				// Walks every constituent asset to collect one shared currency code and the
				// largest decimal count among them; stop1 is set as soon as a second, different
				// code turns up.
				if( assetCounts!=null )
				{
					foreach( var i in assetCounts)
					{
						var coreInstrument=i.Key;
						if( coreInstrument==null) continue;
						var currSymbol=coreInstrument.GetCurrencyCode();
						if( StrategyOrderParameters.IsStringNullOrEmpty(currSymbol, 'ȯ', 629)) continue;
						if( !OrderStatusStringConverter.TryFindCurrencyDigits(currSymbol, ref currDecimals, '8', 54)) continue;
						priceDecimals=ExchangeSessionsCollection.ComputeMaximum(priceDecimals, currDecimals, 850, 855);
						if( StrategyOrderParameters.IsStringNullOrEmpty(currencySymbol, 'Ν', 967)) currencySymbol=currSymbol;
						if( MultiLegOrderRequest.IsDifferentValue(currencySymbol, currSymbol, 410, 405)) stop1=true;
					}
				}
				// A currency symbol is used only when all assets agree on one code; mixed or
				// unknown currencies fall through to plain number formatting.
				if( !stop1 && !StrategyOrderParameters.IsStringNullOrEmpty(currencySymbol, 'š', 315) )
				{
					string displaySymbol=null;
					if( ControlHelper.TryGetSymbol(currencySymbol, ref displaySymbol, 970, 'Ϫ') )
					{
						return DataFeedUtils.ConvertCurrencyToString(amount, displaySymbol, 458, 469);
					}
				}
			   // The format string gets one '0' per price decimal, so with priceDecimals of 2 the
			   // looked-up prefix is followed by "00".
			   return priceDecimals>0?amount.ToString(OpenInterestExport.ChartDataItem.LookupString(8, 241598090, 3)+new string('0',priceDecimals), CultureInfo.InvariantCulture):amount.ToString(OpenInterestExport.ChartDataItem.LookupString(2, 241598084, 11), CultureInfo.InvariantCulture);
			}
			catch(Exception e)
			{
				Logger.Main.Error(e);
				return amount.ToCurrencyString(string.Empty);
			}
		}
		
		internal override void WriteState( System.IO.BinaryWriter writer )
		{
			if (writer == null) {return;
			}
			// The state is first built in a separate memory stream, which is then handed together
			// with the outer writer to WriteSaveData.
			using( var stream=new MemoryStream() )
			{
				using( var stateWriter =new BinaryWriter(stream))
				{
					// Marker and version come first; Deserialize rejects any stream whose first
					// integer differs from this marker.
					stateWriter.Write( 351571227 );
				stateWriter.Write( 1 );
					WriteSelection(stateWriter);
					ChartMarketOrderParameters.WriteSaveData(writer, stream, '\u009E', 225);
				}
			}
			
		}
		
		internal void WriteSelection( System.IO.BinaryWriter writer )
		{
			if (writer == null) {return;
			}
			writer.Write(AssetId.ToByteArray());
			IChartSourceSerializationSupport.Write(writer, selection);
			
		}
		
		internal static IChartSource Deserialize( MemoryStream stream )
		{
			if (stream == null) {return null;
			}
			// Rewinds so the caller's stream position does not matter. Disposing the BinaryReader
			// also closes the stream passed in.
			stream.Seek(0L, SeekOrigin.Begin);
			using( var reader=new BinaryReader(stream))
			{
				if( reader.ReadInt32()!=351571227) return null;
				// The version integer is read only to advance past it.
				reader.ReadInt32();
				var newAsset=new CompositeAsset(null);
				newAsset.ReadSelection( reader );
				return newAsset;
			}
		}
		
		internal void ReadSelection( System.IO.BinaryReader reader )
		{
			if( reader==null ) {return;}
			// Reads exactly the 16 bytes that WriteSelection wrote for AssetId, which must precede
			// the selection.
			AssetId=new Guid(reader.ReadBytes(16));
			var sel=IChartSourceSerializationSupport.ReadMultipleAssetsChartSelection(reader);
			ApplySelection(sel);
			
		}
		
		/// <summary>
		/// Display chart name
		/// </summary>
		private string BuildChartTitle()
		{
			try
			{
				var displayedChartName=string.Empty;
				// Without a timeframe no title can be built, so an empty title is returned.
				if( selection==null || selection.Timeframe==null)
				{
					return string.Empty;
				}
				displayedChartName=ChartSelection.GetChartTitle(GetChartName(false), selection.Timeframe.Periodicity, selection.Timeframe.Interval);
				// The busy prefix takes priority; the open-position prefix is only considered when
				// not busy, and only for a non-zero quantity.
				if( FrmOrderConfirmation.ReadBool(isBusy, 167, 195) )
				{
					displayedChartName=ComboRealMarketOrder.ConcatStrings(FrmSelectDatafeedMultiple.ResolveString(2139519024, typeof(HistoryContextEvents.OnNewQuoteDelegate), 4, null), displayedChartName, 786, 775);
				}
				else
				{
					var openPosition=GetOpenPosition();
					if( openPosition!=null && openPosition.Quantity!=0d )
					{
						displayedChartName=ComboRealMarketOrder.ConcatStrings(ChartPriceEditor.ResolveAssemblyString(6, null, null, 1947107683), displayedChartName, 44, 57);
					}
				}
				return displayedChartName;
			}
			catch( Exception e )
			{
				Logger.Main.Error(e);
				return string.Empty;
			}
		}
		
		private double CalculateAmount(double amount=double.NaN)
		{
			try
			{var minPoint=double.NaN;
				foreach( var item in assetCounts )
				{
					// The type test also skips null keys.
					if(!(item.Key is SingleAssetChartSource)) continue;
					// The step is min tick × multiplier × the absolute value of
					// GetSymbolSelection(); for a tick of 0.25, multiplier 50 and a value of 1
					// this gives 12.5, halved to 6.25 when bid/ask is used for realtime.
					var tickValue=item.Key.GetMinTick(double.NaN)*(item.Key).GetMultiplier()*OrderSmartMove.AbsoluteValue(item.Key.GetSymbolSelection(), 821, 784);
					if( item.Key.Selection!=null && item.Key.Selection.SymbolSelection!=null )
					{
						if( item.Key.Selection.SymbolSelection.UseBidAskForRealtime )
						{
							tickValue*=0.5;
						}
					}
					// The first asset's step seeds minPoint; later steps are combined with it
					// through RoundToTick. With no assets, NaN is returned.
					if( FrmSelectDatafeedMultiple.IsInvalidValue(minPoint, '˯', 728) )
					{
						minPoint=tickValue;
					}
					else
					{
						minPoint=ChartOrderParameters.RoundToTick(minPoint, OpenInterestExport.AbsoluteValue(tickValue, 430, 'Ǐ'), 624, 'Ȇ');
					}
				}
				return minPoint;
			}
			catch( Exception e )
			{
				Logger.Main.Error(e);
				return 0.001;
			}
		}
		
		private void ClearAssetCounts()
		{
			try
			{
				ClearTrailingStop();
				// Copies the map and clears it before disposing, so the Dispose calls iterate over
				// the copy rather than over assetCounts itself.
				var snapshot=new Dictionary<SingleAssetChartSource,int>(assetCounts);
				assetCounts.Clear();
				foreach( var i in snapshot )
				{
					SingleAssetChartSource asset=i.Key;
					if(asset!=null) asset.Dispose();
				}
			}
			catch( Exception e )
			{
				OrderBracketsInfo.GetMainLogger('^', 71).Error(e);
			}
		}
	}
}
