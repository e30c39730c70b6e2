/*
 * Holds a strategy screen layout as five lists of integer column ids (strategy, legs, option
 * chain, trades and order manager) and can save it to or load it from one file on disk as the
 * user's default. Creating an instance with readDefault true loads that file and fills each list
 * that is still null from it, falling back to the type's built-in default layout when the file's
 * list is missing or empty. Saving writes a stamp, a version and the five lists into a memory
 * buffer, passes it on through the outer writer, and wraps the file in GZip; loading accepts both
 * GZip and plain files. The typed *List properties convert the integer ids back to their enum
 * types for callers.
 */
#pragma warning disable CS0414, CS0649

using galdaLio.Strategies;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using calneVo;
using zalneBex;
using galdaLio.Resources;
using galdaLio.WhatIf;
using beeUI;

namespace galdaLio.Misc
{
	/// <summary>
	/// StrategyLayout keeps the Strategy layout as lists of column properties.
	/// </summary>
	public class StrategyLayout
	{
		/// <summary>
		/// HDD path where the user defined default StrategyLayout is saved as binary.
		/// </summary>
		private static string FILE_NAME_DEFAULT;

		/// <summary>
		/// Returns the StrategyContext.StrategyContext.Properties list to configure StrategySizer, ctlStrategyFooter, ctlStrategyMoneyness and ctlStrategyChange layout. 
		/// </summary>
		private System.Collections.Generic.List<int> strategyProperties;

		/// <summary>
		/// Returns Security.Properties list to configure Security controls, such as Strategy legs and SecurityShowPicker.
		/// </summary>
		private System.Collections.Generic.List<int> legsProperties;

		/// <summary>
		/// Returns the StrategyContext.StrategyContext.Properties list to configure StrategySizer, ctlStrategyFooter, ctlStrategyMoneyness and ctlStrategyChange layout. 
		/// </summary>
		public System.Collections.Generic.List<int> StrategyProperties
		{
			get
			{
				// Null until LoadDefaults or ReadLayout assigns it; StrategyPropertiesList uses
				// the null to switch to the built-in default.
				return strategyProperties;
			}
			private set
			{
				strategyProperties = value;
			}
		}

		/// <summary>
		/// Returns Security.Properties list to configure Security controls, such as Strategy legs and SecurityShowPicker.
		/// </summary>
		public System.Collections.Generic.List<int> LegsProperties
		{
			get
			{
				return legsProperties;
			}
			private set
			{
				legsProperties = value;
			}
		}
		
		/// <summary>
		/// Returns the ctlOptionChain.Properties to configure the option chain layout.
		/// </summary>
		public System.Collections.Generic.List<int> ChainProperies
		{
			get
			{
				// Stored in the shared indexGroups object, not in a field of this class, so
				// ChainProperies, TradesProperties and OrderManagerProperties all live in that one
				// IndexGroups instance.
				return indexGroups.Ⴐ;
			}
			private set
			{
				indexGroups.Ⴐ = value;
			}
		}

		/// <summary>
		/// Returns the StrategyMonitor.TradesProperties to configure the StrategyMonitor trades layout.
		/// </summary>
		public System.Collections.Generic.List<int> TradesProperties
		{
			get
			{
				return indexGroups.Ⴗ;
			}
			private set
			{
				indexGroups.Ⴗ = value;
			}
		}

		/// <summary>
		/// Returns the OrderManagerProperties to configure the ctlOrderManager layout.
		/// </summary>
		public System.Collections.Generic.List<int> OrderManagerProperties
		{
			get
			{
				return indexGroups.Ⴄ;
			}
			private set
			{
				indexGroups.Ⴄ = value;
			}
		}

		/// <summary>
		/// Returns the StrategyContext.StrategyContext.Properties list to configure StrategySizer, ctlStrategyFooter, ctlStrategyMoneyness and ctlStrategyChange layout. 
		/// </summary>
		public System.Collections.Generic.List<galdaLio.Strategies.StrategyContext.Properties> StrategyPropertiesList
		{
			get
			{
				// Only null falls back to the default layout; an empty stored list gives an empty
				// result.
				if (StrategyProperties != null)
				{
					System.Collections.Generic.List<galdaLio.Strategies.StrategyContext.Properties> result = new System.Collections.Generic.List<galdaLio.Strategies.StrategyContext.Properties>();

					foreach ( var item in StrategyProperties)
					{
						// Each stored int is cast straight to the enum with no range check, so an
						// id unknown to the enum still passes through as an unnamed enum value.
						result.Add((galdaLio.Strategies.StrategyContext.Properties)item);

					}

					return result;

				}
				else
				{
					// A fresh default list is requested on each get while the stored list is null,
					// so changes to it are not kept in this object.
					return StrategyContext.GetDefaultLayout(false);
				}
			}
		}

		/// <summary>
		/// Returns Security.Properties list to configure Security controls, such as Strategy legs and SecurityShowPicker.
		/// </summary>
		public System.Collections.Generic.List<Security.Properties> LegsPropertiesList
		{
			get
			{
				// Same rule as StrategyPropertiesList: null means use Security's default, and an
				// empty list stays empty.
				if ( LegsProperties != null)
				{
					System.Collections.Generic.List<Security.Properties> result = new System.Collections.Generic.List<Security.Properties>();

					foreach ( var item in LegsProperties)
					{
						result.Add((Security.Properties)item);

					}

					return result;
				}
				else
				{
					return Security.GetDefaultLayout();
				}
			}
		}


		/// <summary>
		/// Returns the StrategyMonitor.TradesProperties to configure the StrategyMonitor trades layout.
		/// </summary>
		public System.Collections.Generic.List<galdaLio.Trades.Trade.Properties> TradesPropertiesList
		{
			get
			{
				if (TradesProperties != null)
				{
					System.Collections.Generic.List<galdaLio.Trades.Trade.Properties> result = new System.Collections.Generic.List<galdaLio.Trades.Trade.Properties>();

					foreach (var item in TradesProperties)
					{
						result.Add((galdaLio.Trades.Trade.Properties)item);

					}

					return result;
				}
				else
				{
					// The false argument matches the one InitTradesProperties passes, so the
					// fallback here and the initial fill agree.
					return galdaLio.Trades.Trade.GetDefaultLayout(false);
				}

			}
		}

		/// <summary>
		/// A field initializer runs before the constructor body, so this object exists by the time
		/// LoadDefaults reads and writes the chain, trades and order manager lists.
		/// </summary>
		private galdaLio.OptionCall.IndexGroups indexGroups = new galdaLio.OptionCall.IndexGroups();

		/// <summary>
		/// Contruct a StrategyLayout object which returns properties to configure the Strategy layout.
		/// </summary>
		/// <param name="readDefault">Read and return the default layout.</param>
		public StrategyLayout(bool readDefault = true, bool useMontecarloMaxProfitLoss = false )
		{
			// ReadLayout builds its result with readDefault false; otherwise reading the file
			// would construct a layout that reads the file again, without end.
			if (readDefault)
				LoadDefaults(useMontecarloMaxProfitLoss);
		}
		
		static StrategyLayout()
		{
			// Runs once per process before first use; every save, load and clear goes through the
			// path built here.
			FILE_NAME_DEFAULT = System.IO.Path.Combine(Options.FX.FXOptionEuropeanPutBarrierDownIn.BuildMailBody(637, 609), Underlyings.UnderlyingForward.DecodeString(1195226998, 7, 0L));
		}

		/// <summary>
		/// Acts only while the list is null, so values already present are never overwritten; b is
		/// passed to StrategyContext.GetDefaultLayout to pick which default is used.
		/// </summary>
		private void InitStrategyProperties(StrategyLayout a, bool b)
		{
			if (StrategyProperties == null)
			{
				StrategyProperties = new System.Collections.Generic.List<int>();

				if ( a != null && a.StrategyProperties != null && a.StrategyProperties.Count > 0 )
				{
					// Copies the source items into this object's own list, so later edits to
					// either layout do not affect the other.
					StrategyProperties.AddRange(a.StrategyProperties);

					return;
				}

				// Reached when there is no source layout or its list is null or empty.
				var layout = StrategyContext.GetDefaultLayout(b);

				if (layout != null)
					foreach (var item in layout)
						StrategyProperties.Add((int)item);
			}
		}

		private void InitLegsProperties(StrategyLayout a)
		{
			if (LegsProperties == null)
			{
				LegsProperties = new System.Collections.Generic.List<int>();

				if (a != null && a.LegsProperties != null && a.LegsProperties.Count > 0)
				{
					LegsProperties.AddRange(a.LegsProperties);
					
					return;
				}

				var layout = Security.GetDefaultLayout();

				if (layout != null)
					foreach (var item in layout)
						LegsProperties.Add((int)item);
			}
		}

		private void InitChainProperties(StrategyLayout a)
		{
			if (ChainProperies == null)
			{
				// Unlike the strategy, legs and trades lists, the source list is assigned by
				// reference, so both layouts share one chain list object.
				if (a != null && a.ChainProperies != null && a.ChainProperies.Count > 0)
				{
					ChainProperies = a.ChainProperies;

					return;
				}

				// An empty list replaces a null default so ChainProperies ends non-null and the
				// null check above will not pass again.
				ChainProperies = (Options.Option.GetDefaultColumnOrder() ?? new System.Collections.Generic.List<int>());
			}
		}

		private void InitTradesProperties(StrategyLayout a)
		{
			if (TradesProperties == null)
			{
				TradesProperties = new System.Collections.Generic.List<int>();

				if (a != null && a.TradesProperties != null && a.TradesProperties.Count > 0)
				{
					TradesProperties.AddRange(a.TradesProperties);

					return;
				}

				var layout = galdaLio.Trades.Trade.GetDefaultLayout(false);

				if ( layout != null )
					foreach (var item in layout)
						TradesProperties.Add((int)item);
			}
		}

		private void InitOrderManagerProperties(StrategyLayout a)
		{
			if (OrderManagerProperties == null)
			{
				if (a != null && a.OrderManagerProperties != null && a.OrderManagerProperties.Count > 0)
				{
					// Shares the source list by reference, the same as the chain list.
					OrderManagerProperties = a.OrderManagerProperties;

					return;
				}

				OrderManagerProperties = (DataFeed.ctlOrderManager.GetDefaultLayout() ?? new System.Collections.Generic.List<int>());
			}
		}

		private void LoadDefaults(bool a)
		{
			// Returns null when there is no usable file, in which case each Init method falls back
			// to its built-in default.
			object userLayout = LoadUserDefinedDefaultStrategyLayout();

			InitStrategyProperties(userLayout as StrategyLayout, a);
			InitLegsProperties(userLayout as StrategyLayout);
			InitChainProperties(userLayout as StrategyLayout);
			InitTradesProperties(userLayout as StrategyLayout);
			// A direct cast is safe here because the loader's return type is StrategyLayout; a
			// null result casts to null.
			InitOrderManagerProperties((StrategyLayout)userLayout);
		}

		/// <summary>
		/// Deletes user defined default StrategyLayout. This is a HDD layout, not a REGEDIT.
		/// </summary>
		public static void ClearUserDefinedDefaultStrategyLayout()
		{
			// When the IsNullOrEmpty helper returns true, the path is rebuilt from helper strings
			// before attempting the delete.
			if ( Resources.Strategy.IsNullOrEmpty<string>(FILE_NAME_DEFAULT, 617, 543) )
				FILE_NAME_DEFAULT = WhatIfPlan.Concat<string, string>(Options.FX.FXOptionEuropeanPutBarrierDownIn.BuildMailBody(533, 521), Portfolio.PortfolioViewHistoryDataSettings.ႨႰ(356351517, 25, 3, null), 586, 614);

			if ( !string.IsNullOrEmpty(FILE_NAME_DEFAULT) )
			{
				// A missing file is not an error; the method just returns.
				if (System.IO.File.Exists(FILE_NAME_DEFAULT))
					System.IO.File.Delete(FILE_NAME_DEFAULT);
					
			}
		}

		/// <summary>
		/// Saves user defined default StrategyLayout. This is a HDD layout, not a REGEDIT.
		/// </summary>
		public void SaveAsUserDefinedDefaultStrategyLayout()
		{
			// Returns quietly when the IsNullOrEmpty helper returns true for the path, so no
			// dialog is shown.
			if (Resources.Strategy.IsNullOrEmpty<string>(FILE_NAME_DEFAULT, 954, 972))
				return;

			if ( SaveToFileBinary(FILE_NAME_DEFAULT) )
				return;

			// Shown only when SaveToFileBinary returns false; the exception itself has already
			// been logged there.
			beeDialogs.ShowTaskError( Resources.Security.ႨႷ(),  Resources.Security.ႨႠ(), false);															
		}

		/// <summary>
		/// Loads user defined default StrategyLayout. This is a HDD layout, not a REGEDIT.
		/// </summary>
		public static StrategyLayout LoadUserDefinedDefaultStrategyLayout()
		{
			// A missing file yields null rather than an exception, letting LoadDefaults use
			// built-in defaults.
			if (Resources.Strategy.IsNullOrEmpty<string>(FILE_NAME_DEFAULT, 433, 455))
				return null;

			else if (!Loader.OptionVolatilitySnapshot.PathExists<string>(FILE_NAME_DEFAULT, 'ĺ', 331))
				return null;

			else
				return LoadFromFileBinary(FILE_NAME_DEFAULT, true, out System.Exception exception);

		}

		/// <summary>
		/// Файл StrategyLayout.
		/// [StrategyLayout]:[int:Stamp][int:Version][List<int>:StrategyInfo:0][List<int>:Legs:0][List<int>:Chain:0][List<int>:Trades:0][List<int>:OrderManager:0]
		/// </summary>
		internal void WriteLayout(BinaryWriter a)
		{
			// A null writer writes nothing and raises no error.
			if (a == null)
				return;

			// The whole payload is first built in memory and then handed to WriteStreamData along
			// with the outer writer; ReadLayout mirrors this by copying the data back into a
			// MemoryStream before parsing.
			using (System.IO.Stream stream = new System.IO.MemoryStream())
			using ( var writer = new BinaryWriter((MemoryStream)stream) )
			{					
				// Stamp that ReadLayout checks first; data with any other first value is rejected.
				writer.Write(847355852);
				// Version number; ReadLayout reads it and ignores it.
				writer.Write(1);

				// The five lists must be written in the order ReadLayout reads them: strategy,
				// legs, chain, trades, order manager.
				calneVo.LoadSave.WriteObject<List<int>>(writer, StrategyProperties);
				calneVo.LoadSave.WriteObject<List<int>>(writer, LegsProperties);

				calneVo.LoadSave.WriteObject<List<int>>(writer, ChainProperies);
				calneVo.LoadSave.WriteObject<List<int>>(writer, TradesProperties);

				calneVo.LoadSave.WriteObject<List<int>>(writer, OrderManagerProperties);

				Underlyings.UnderlyingFutureFendetix.WriteStreamData<System.IO.MemoryStream, System.IO.BinaryWriter>(a, stream as MemoryStream, 781, 835);
			}
		}

		/// <summary>
		/// Файл StrategyLayout.
		/// [StrategyLayout]:[int:Stamp][int:Version][List<int>:StrategyInfo:0][List<int>:Legs:0][List<int>:Chain:0][List<int>:Trades:0][List<int>:OrderManager:0]
		/// </summary>
		internal static StrategyLayout ReadLayout(BinaryReader a)
		{
			if (a == null)
				return null;

			using (System.IO.Stream stream = new MemoryStream())
			{				
				// Fills the memory buffer from the outer reader, the counterpart of
				// WriteStreamData in WriteLayout.
				Options.ChainSelection.ReadInto<System.IO.MemoryStream, System.IO.BinaryReader>(a, stream as MemoryStream, ')', 3);
				// Rewind is required because filling the buffer leaves its position at the end.
				stream.Seek(0, System.IO.SeekOrigin.Begin);

				using (var reader = new BinaryReader((MemoryStream)stream))
				{
					// A stamp mismatch returns null, and LoadFromFileBinary passes that null on to
					// its caller.
					if (Options.FX.FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(reader, 908, 986) != 847355852)
						return null;

					// The version value is consumed only to advance to the first list.
					Options.FX.FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(reader, 529, 583);

					// Lists are assigned exactly as read, including any null, so the Init
					// fallbacks do not apply to a layout read this way.
					return new StrategyLayout(false)
					{
						StrategyProperties = calneVo.LoadSave.ReadObject<List<int>>(reader),
						LegsProperties = calneVo.LoadSave.ReadObject<List<int>>(reader),
						ChainProperies = calneVo.LoadSave.ReadObject<List<int>>(reader),
						TradesProperties = calneVo.LoadSave.ReadObject<List<int>>(reader),
						OrderManagerProperties = calneVo.LoadSave.ReadObject<List<int>>(reader)

					};
				}
			}
		}

		/// <summary>
		/// Saves the Strategy layout to file.
		/// </summary>
		/// <param name="fileName">path</param>
		/// <returns></returns>
		public bool SaveToFileBinary(string fileName)
		{
			bool b = false;

			try
			{
				// FileMode.Create overwrites an existing file; the nested usings flush the GZip
				// data before the file is closed.
				using (System.IO.Stream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
				using (var gzip = new GZipStream(stream, CompressionMode.Compress, false))
				using (var br = new System.IO.BinaryWriter(gzip))
				{
					WriteLayout(br);
				}

				// Reached only when writing and disposing all three streams finished without
				// throwing.
				b = true;
			}
			catch (Exception ex)
			{
				// Any failure, such as an unwritable path, is logged and reported as false instead
				// of thrown.
				Logger.Iceberg.Error(ex);

				b = false;
			}
			
			return b;
		}

		/// <summary>
		/// Returns default Strategy layout saved to file.
		/// </summary>
		public static StrategyLayout LoadFromFileBinary(string fileName, bool logErrors, out Exception outException)
		{
			StrategyLayout result = null;

			outException = null;

			// A missing file returns null with outException left null, so callers can tell a
			// missing file from a failed read.
			if (!Loader.OptionVolatilitySnapshot.PathExists<string>(fileName, 'ɣ', 530))
				return null;

			try
			{
				// FileShare.ReadWrite lets the file be opened while another handle has it open for
				// writing.
				using (var stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
				{
					// Defaults to GZip; only a seekable stream can be checked and switched to
					// plain reading.
					bool state = true; 

					if ( Underlyings.UnderlyingCurrencyCross.IsSeekable<System.IO.Stream>(stream, 280, 'Ć'))
					{
						stream.Seek(0, SeekOrigin.Begin);

						// GZip data starts with bytes 31 and 139; a file starting with, say, 31
						// then 0 is read as an uncompressed layout.
						int first = Options.FX.FXOptionPutWindowBarrierUpOut.ReadStreamByte<System.IO.Stream>(stream, 543, 544);
						int second = Options.FX.FXOptionPutWindowBarrierUpOut.ReadStreamByte<System.IO.Stream>(stream, 559, 528);

						// Rewinds so the chosen reader starts at the first byte, including the two
						// just checked.
						stream.Seek(0, SeekOrigin.Begin);

						if (first != 31 || second != 139)
							state = false;
					}

					if (state)
					{
						using (var xz = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Decompress, false))
						using (var br = new System.IO.BinaryReader(xz))
						{
							result = ReadLayout(br);
						}
					}
					else
					{
						// Plain path for a file without the GZip header; ReadLayout parses the
						// same format either way.
						using (var reader = new System.IO.BinaryReader(stream))
						{
							result = ReadLayout(reader);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is returned through outException even when logErrors is false, so
				// callers can still inspect it.
				outException = ex;

				if (logErrors == true)
					zalneBex.Logger.Iceberg.Error(ex);

				// A partial result is never returned after an error.
				result = null;
			}

			return result;
		}
	}
}
