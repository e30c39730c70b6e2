/*
 * Holds a trading strategy's sizing, capital, slippage, broker-cost, execution, pyramiding and
 * backtest options, with defaults set by Reset and copies made through CopyFrom. Broker costs come
 * either from a BrokerCosts object or from an injected delegate, and a flag picks which one. The
 * settings persist two ways: .NET serialization, where OptionalField markers and an
 * OnDeserializing hook cover fields missing from older streams, and a custom binary record framed
 * through LoadSave with a magic number and a format version. ReadBinaryReader must consume fields
 * in exactly the order SaveBinaryWriter writes them.
 */
#region Using declarations
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
#endregion

namespace calneVo
{
	[Serializable]
	public class StrategySettings
	{
		private QuantityAmountMode quantityAmountMode;
		private double quantityAmount;
		private double initialCapital;
		private int slippageTicks;

		private BrokerCosts brokerCosts;

		/// <summary>
		/// The formatter does not run constructors or field initializers, so when an older stream
		/// lacks one of these optional fields, it keeps the value set by
		/// ProtoBeforeDeserialization.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private List<string> brokerSettings;

		[OptionalField(VersionAdded = 3)]
		private StrategyExecMode execMode = StrategyExecMode.OnNewBar;

		[OptionalField(VersionAdded = 4)]
		private StrategyPyramidingMode pyramidingMode;

		[OptionalField(VersionAdded = 4)]
		private int maxPyramidingEntries = 1;

		[OptionalField(VersionAdded = 4)]
		private int maxPyramidingContracts = 10000; // exceeds max contracts allowed by futures on IB

		[OptionalField(VersionAdded = 5)]
		private bool showBacktestSignals = true;

		[OptionalField(VersionAdded = 6)]
		private BacktestTrailingMode backtestTrailingMode;

        [OptionalField(VersionAdded = 7)]
        private bool useBrokerCostsObject = true;

		[OptionalField(VersionAdded = 8)]
		private bool avoidStopAndReverse;

		#region ctor
		public StrategySettings()
        {
            Reset();
        }

		/// <summary>
		/// CopyFrom starts with Reset, so a null rhs yields a fully defaulted instance.
		/// </summary>
		public StrategySettings(StrategySettings rhs)
		{
			CopyFrom(rhs);
		}
		#endregion


		#region properties

		public QuantityAmountMode QuantityAmountMode { get { return quantityAmountMode; } set { quantityAmountMode = value; } }
		public double QuantityAmount { get { return quantityAmount; } set { quantityAmount = value; } }

		public double InitialCapital { get { return initialCapital; } set { initialCapital = value; } }

		public int SlippageTicks { get { return slippageTicks; } set { slippageTicks = value; } }


		public BrokerCosts BrokerCosts { get { return brokerCosts; } set { brokerCosts = value; } }
		public List<string> BrokerSettings { get { return brokerSettings; } set { brokerSettings = value; } }

		public StrategyExecMode ExecMode { get { return execMode; } set { execMode = value; } }

		// pyramiding
		public StrategyPyramidingMode PyramidingMode { get { return pyramidingMode; } set { pyramidingMode = value; } }
		public int MaxPyramidingEntries { get { return maxPyramidingEntries; } set { maxPyramidingEntries = value; } }
		public int MaxPyramidingContracts { get { return maxPyramidingContracts; } set { maxPyramidingContracts = value; } }

		// show backtest signals
		public bool ShowBacktestSignals { get { return showBacktestSignals; } set { showBacktestSignals = value; } }

		// backtest automation
		public BacktestTrailingMode BacktestTrailMode { get { return backtestTrailingMode; } set { backtestTrailingMode = value; } }

        // broker costs usage
        public bool UseBrokerCostsObject { get { return useBrokerCostsObject; } set { useBrokerCostsObject = value; } }

		// anti-slippage
		public bool AvoidStopAndReverse { get { return avoidStopAndReverse; } set { avoidStopAndReverse = value; } }

        /// <summary>
        /// The delegate is never persisted and CopyFrom does not copy it, so after deserializing or
        /// copying it is null until it is assigned again.
        /// </summary>
        [NonSerialized]
		private Func<double, double, double> brokerCostsFunction;
		public Func<double, double, double> BrokerCostsFunction { get { return brokerCostsFunction; } set { brokerCostsFunction = value; } }
		#endregion

		#region Reset & CopyFrom
		private void Reset()
		{
			// setting the quantity
			quantityAmountMode = QuantityAmountMode.Amount;
			quantityAmount = 100000; 
			
			// initial capital
			initialCapital = 100000;
			
			// slippage, i.e., number of ticks that the order buy/sell price deviates from control price			
			slippageTicks = 0; 

			// A default BrokerCosts instance lets CalculateBrokerCosts use the object path without
			// a null result.
			brokerCosts = new BrokerCosts();

			// meant for transfer of costs settings via logic runner
			brokerSettings = new List<string>();

			// other parameters
			execMode = StrategyExecMode.OnNewBar;

			pyramidingMode = StrategyPyramidingMode.NoPyramiding;
			maxPyramidingEntries = 1;
			maxPyramidingContracts = 10000; // exceeds max contracts allowed by futures on IB

			showBacktestSignals = true;

			backtestTrailingMode = BacktestTrailingMode.TrailingHighLow;

			// anti-slippage
			avoidStopAndReverse = false;
		}

		public void CopyFrom(StrategySettings rhs)
		{
			// Copying onto itself must stop here, because Reset would otherwise wipe the source
			// before its values are read.
			if (rhs == this)
				return;

			Reset();

			// With a null rhs, the defaults from Reset remain.
			if (rhs != null)
			{
				quantityAmountMode = rhs.quantityAmountMode;
				quantityAmount = rhs.quantityAmount;

				initialCapital = rhs.initialCapital;

				slippageTicks = rhs.slippageTicks;

				// The copy gets its own BrokerCosts built from rhs's, so later edits on either
				// side do not affect the other.
				brokerCosts = new BrokerCosts(rhs.brokerCosts);

				// A fresh list is built so the copy never shares rhs's list; a null source list
				// becomes an empty list.
				brokerSettings = new List<string>();

				if (rhs.brokerSettings != null)
					foreach (string s in rhs.brokerSettings)
						brokerSettings.Add(s);

				execMode = rhs.execMode;

				pyramidingMode = rhs.pyramidingMode;
				maxPyramidingEntries = rhs.maxPyramidingEntries;
				maxPyramidingContracts = rhs.maxPyramidingContracts;

				showBacktestSignals = rhs.showBacktestSignals;

				backtestTrailingMode = rhs.backtestTrailingMode;

				avoidStopAndReverse = rhs.avoidStopAndReverse;
			}
		}
		#endregion

		#region CalculateBrokerCosts
		/// <summary>
		/// The useBrokerCostsObject flag picks the cost source, and a missing source costs 0. The
		/// delegate path passes only qty and price, so pointValue and lotSize matter only to
		/// BrokerCosts.Calculate.
		/// </summary>
		public double CalculateBrokerCosts(double qty, double price, double pointValue, double lotSize)
		{
			if (useBrokerCostsObject)
			{
                if (brokerCosts == null)
                    return 0;

				return brokerCosts.Calculate(qty, price, pointValue, lotSize);
			}
			else
			{
				if (brokerCostsFunction == null)
					return 0;

				return BrokerCostsFunction(qty, price);
			}
		}
		#endregion

		#region protobuf
		/// <summary>
		/// Seeds the values that fields absent from an older serialized stream will keep, since the
		/// formatter then overwrites only the fields it finds.
		/// </summary>
		private void ProtoBeforeDeserialization()
		{
            brokerSettings = new List<string>();

            execMode = StrategyExecMode.OnNewBar;
            pyramidingMode = StrategyPyramidingMode.NoPyramiding;
			maxPyramidingEntries = 0;
			maxPyramidingContracts = 0;

			showBacktestSignals = true;
			backtestTrailingMode = BacktestTrailingMode.TrailingHighLow;
			useBrokerCostsObject = true;
			avoidStopAndReverse = false;
		}
						
		[OnDeserializing]
		private void OnDeserializing(StreamingContext sc)
		{
            ProtoBeforeDeserialization();
        }

		[OnDeserialized]
		private void OnDeserialized(StreamingContext sc)
		{
		}
		#endregion

		#region save and read binary writer
		/// <summary>
		/// ReadBinaryReader checks this marker first and returns null when the block does not start
		/// with it.
		/// </summary>
		const int MAGIC_NUMBER = 0x261B6C3E;
		/// <summary>
		/// Version 4 is the first that stores avoidStopAndReverse, and version 3 the first that
		/// stores useBrokerCostsObject.
		/// </summary>
		const int BINARYWRITER_VERSION = 4;

		/// <summary>
		/// Fields are first written into a memory buffer and then passed to bw as one block through
		/// LoadSave.Write. A null bw writes nothing.
		/// </summary>
		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;

			using (MemoryStream mem = new MemoryStream())
			{
				using (BinaryWriter wri = new BinaryWriter(mem))
				{
					wri.Write(MAGIC_NUMBER);
					wri.Write(BINARYWRITER_VERSION);

					wri.Write((int)quantityAmountMode);
					wri.Write(quantityAmount);
						
					wri.Write(initialCapital);
					wri.Write(slippageTicks);

					LoadSave.Write(wri, brokerCosts);
					LoadSave.WriteObject(wri, brokerSettings);
						
					wri.Write((int)execMode);
						
					wri.Write((int)pyramidingMode);
						
					wri.Write(maxPyramidingEntries);
					wri.Write(maxPyramidingContracts);
						
					wri.Write(showBacktestSignals);
						
					wri.Write((int)backtestTrailingMode);
					wri.Write(useBrokerCostsObject);

					wri.Write(avoidStopAndReverse);

					LoadSave.Write(bw, mem);
				}
			}
		}
		
		/// <summary>
		/// LoadSave.Read copies one block from br into memory, and parsing then branches on the
		/// stored version. It returns null for a null br or a wrong magic number.
		/// </summary>
		internal static StrategySettings ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;

			using (MemoryStream mem = new MemoryStream())
			{			
				// this is here just in order to keep the lengths in sync with pure .net solution
				{
					LoadSave.Read(br, mem);
					// Rewinds the buffer that LoadSave.Read has just filled, so that parsing
					// starts at the magic number.
					mem.Seek(0, SeekOrigin.Begin);
				}

				using (BinaryReader rdr = new BinaryReader(mem))
				{
					if (rdr.ReadInt32() == MAGIC_NUMBER)
					{
						// Building through the default constructor applies Reset's defaults, so
						// any field the stored version lacks keeps its default.
						StrategySettings ret = new StrategySettings();

						int loadedVersion = rdr.ReadInt32();

						ret.quantityAmountMode = (QuantityAmountMode)rdr.ReadInt32();
						ret.quantityAmount = rdr.ReadDouble();

						ret.initialCapital = rdr.ReadDouble();
						ret.slippageTicks = rdr.ReadInt32();

						ret.brokerCosts = LoadSave.ReadBrokerCosts(rdr);
						
						// break backward compatibility here as there is no feasible way to distinguish shorter input 
						// stream from newer or older version of longer one

						// added long before v1.092 for some objects, added to all on v1.092 despite std::v1.090
						if (loadedVersion < 2)
						{
							// Streams older than version 2 hold 18 extra Int32 values (72 bytes)
							// after the broker costs. They are read and discarded only to move the
							// reader to brokerSettings.
							rdr.ReadInt32();
							rdr.ReadInt32();
							rdr.ReadInt32();
							rdr.ReadInt32();

							rdr.ReadInt32();
							rdr.ReadInt32();
							rdr.ReadInt32();
							rdr.ReadInt32();

							rdr.ReadInt32();
							rdr.ReadInt32();
							rdr.ReadInt32();
							rdr.ReadInt32();

							rdr.ReadInt32();
							rdr.ReadInt32();
							rdr.ReadInt32();
							
							// crap added in park v1.090 hardly before release of 1.093
							rdr.ReadInt32();
							rdr.ReadInt32();
							rdr.ReadInt32();
						}

						ret.brokerSettings = LoadSave.ReadObject<List<string>>(rdr);

						ret.execMode = (StrategyExecMode)rdr.ReadInt32();

						ret.pyramidingMode = (StrategyPyramidingMode)rdr.ReadInt32();
						ret.maxPyramidingEntries = rdr.ReadInt32();
						ret.maxPyramidingContracts = rdr.ReadInt32();

						ret.showBacktestSignals = rdr.ReadBoolean();

						ret.backtestTrailingMode = (BacktestTrailingMode)rdr.ReadInt32();

						// For versions 1 and 2 the field is not read, so it keeps its
						// field-initializer value of true.
						if (loadedVersion > 2)
							ret.useBrokerCostsObject = rdr.ReadBoolean();

						// For example, a version-3 record reads useBrokerCostsObject and then sets
						// avoidStopAndReverse to false without reading, while a version-4 record
						// reads both booleans.
						if (loadedVersion <= 3)
							ret.avoidStopAndReverse = false;
						else
							ret.avoidStopAndReverse = rdr.ReadBoolean();

						return ret;
					}
				}
			}

			// Reached only when the magic number does not match.
			return null;
		}
		#endregion save and read binary writer
	}
}
