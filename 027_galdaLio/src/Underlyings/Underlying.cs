/*
 * Holds the state of one underlying security and exposes it through properties: its options,
 * futures and forwards, volatility and deviation figures, historical bars, option chain,
 * dividends, download status and put-call parity settings. Fields marked OptionalField or
 * NonSerialized control what binary serialization stores: optional fields let data saved by older
 * versions load with defaults, while non-serialized fields hold runtime-only state. Reads of
 * shared statistics, bars and the chain go through syncLock. A main underlying chosen by the user
 * is persisted only as the Guid Identifier and is resolved back to an object whenever Strategy is
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


using elbeRen;
using elbeRen;
using elbeRen;
using renlaVel;
using beeTheoreticals;

using beeUI;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Misc;
using galdaLio;

using DevComponents.AdvTree;
using DataFeed;
using galdaLio.WhatIf;
using galdaLio.Hedging;
using zalneBex;
using galdaLio;
using galdaLio;
using System.Collections.Concurrent;
using Montecarlo;
using System.ComponentModel.DataAnnotations;

using galdaLio.Options.PutCallParity;
using System.Security.Policy;

namespace galdaLio.Underlyings
{
	public partial class Underlying : Security
	{
		/// <summary>
		/// Backing lists for Options, Futures and Forwards; those properties hand out AsReadOnly
		/// wrappers, so callers see later changes but cannot add or remove items through them.
		/// </summary>
		internal List<Option> OptionList;
		internal List<UnderlyingFuture> Futures2;
		internal List<UnderlyingForward> Forwards2;

		TheoreticalSurfacesCollection theoreticalSurfaces;

		double HistoricalVolatility2;
		double ReferenceVolatility;
		double ReferenceRate;
		double lastValueD;

		ConcurrentDictionary<DateTime, double> HistoricalPrices;

		/// <summary>
		/// When older serialized data lacks this field, deserialization leaves it at its default
		/// instead of failing; VersionAdded records the version that introduced it.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		double CachedStdDev;

		[OptionalField(VersionAdded = 5)]
		Guid Identifier;

		[OptionalField(VersionAdded = 6)]
		SymbolSelection DataSymbol;

		[OptionalField(VersionAdded = 7)]
		readonly ConcurrentDictionary<PeriodicityPair, Guid> DownloadIds;

		[OptionalField(VersionAdded = 9)]
		private MultiTimeframeHistory<double> MultiTimeframePrices;

		/// <summary>
		/// Runtime-only state that is not written to the serialized data.
		/// </summary>
		[NonSerialized]
		internal List<Option> PendingOptions;

		[NonSerialized]
		DownloadData downloader;

		/// <summary>
		/// Guards the volatility, deviation, bar series and option chain fields read by the
		/// properties below.
		/// </summary>
		[NonSerialized]
		readonly object syncLock;

		[NonSerialized]
		BarSerie barSeries;

		[NonSerialized]
		OptionChain optionChain;

		[NonSerialized]
		bool downloadFlag;

		[NonSerialized]
		double PriceDifference;

		protected Dividends m_dividends;

		[NonSerialized]
		protected double m_expectedDividends;

		[NonSerialized]
		protected double m_dividendYield;

		[NonSerialized]
		protected double m_nextDividendAmount;

		[NonSerialized]
		double Multiplier;

		[OptionalField(VersionAdded = 10)]
		PutCallParity putCallParityEngine;

		[NonSerialized]
		OnDataDownloadCompleteDelegate dataDownloadCompleteHandler;

		[NonSerialized]
		OnChainDownloadCompleteDelegate chainDownloadCompleteHandler;

		readonly bool isEnabled;

		private FXOptionEuropeanPutBarrierDownOut.AnalysisState PricingState;

		public override StrategyContext Strategy
		{
			get => m_strategy;
			// Re-links UserDefinedMainUnderlying from the stored Identifier through the new
			// strategy. An empty Identifier or a null strategy leaves the Target unchanged, and a
			// match that is not an Underlying sets it to null because of the as cast.
			set
			{
				m_strategy = value;
				if (Identifier != Guid.Empty && m_strategy != null)
					PricingState.Target = m_strategy.FindSecurity(Identifier) as Underlying;
			}
		}

		public override SymbolSelection Symbol
		{
			get => m_symbol;
			set => SetSymbol(value);
		}

		public SymbolSelection HistoricalDataSymbol
		{
			// Falls back to the trading symbol when no separate history symbol has been set.
			get => DataSymbol == null ? m_symbol : DataSymbol;
			set => DataSymbol = value;
		}

		public override double Last
		{
			get => ComputeTickRoundedLast();
			set => SetLastAndAdjustOffset(value);
		}

		public virtual Dividends Dividends => m_dividends;

		public virtual IList<Option> Options => OptionList.AsReadOnly();

		public virtual IList<Option> HiddenOptions => PendingOptions.AsReadOnly();

		public virtual IList<UnderlyingFuture> Futures => Futures2.AsReadOnly();

		public virtual IList<UnderlyingForward> Forwards => Forwards2.AsReadOnly();

		public virtual double TheoreticalBaseVolatility
		{
			get => CachedStdDev;
			set => CachedStdDev = value;
		}

		public virtual double TheoreticalBaseVolatilityOffset
		{
			// The offset is kept in PricingState.CurrentValue rather than in its own field.
			get => PricingState.CurrentValue;
			set => PricingState.CurrentValue = value;
		}

		public virtual double HistoricalVolatility
		{
			get
			{
				double result = 0.0;
				lock (syncLock)
					result = HistoricalVolatility2;

				// Zero or negative stored values are reported as 20.0; for example, a stored 0
				// reads as 20.0, while a stored 0.35 reads as 0.35.
				if (result < double.Epsilon)
					result = 20.0;

				return result;
			}
			internal set
			{
				// NaN, infinity and zero are silently ignored, so the previous value stays;
				// negative values are stored, but the getter maps them to 20.0.
				if (double.IsNaN(value) || double.IsInfinity(value))
					return;

				if (Math.Abs(value) < double.Epsilon)
					return;

				lock (syncLock)
					HistoricalVolatility2 = value;
			}
		}

		public virtual double HistoricalVolatility30
		{
			get
			{
				lock (syncLock)
					return ReferenceVolatility;
			}
		}

		public virtual double HistoricalVolatility200
		{
			get
			{
				lock (syncLock)
					return ReferenceRate;
			}
		}

		public virtual double StandardDeviation
		{
			get
			{
				double result = 0.0;
				lock (syncLock)
					result = PricingState.PreviousValue;

				return result;
			}
		}

		public virtual double StandardDeviation21
		{
			get
			{
				double result = 0.0;
				lock (syncLock)
					result = lastValueD;

				return result;
			}
		}

		public virtual ConcurrentDictionary<DateTime, double> StandardDeviationPerExpiry => HistoricalPrices;

		public virtual BarSerie HistoricalData
		{
			get
			{
				lock (syncLock)
					return barSeries;
			}
		}

		public virtual OptionChain OptionsChain
		{
			get
			{
				// While prices are inverted the chain is reported as null, even if one is stored.
				if (m_invertedPrices)
					return null;

				lock (syncLock)
					return optionChain;
			}
		}

		/// <summary>
		/// The null-conditional compared with true yields false when there is no downloader.
		/// </summary>
		public virtual bool IsDownloadingData => downloader?.IsDownloading == true;

		public virtual bool IsDownloadingChain => downloader?.IsChainDownloading == true;

		public virtual string Category => m_symbol == null ? string.Empty : m_symbol.Category;
		public virtual string Sector => m_symbol == null ? string.Empty : m_symbol.Sector;
		public virtual string MarketsNames => m_symbol == null ? string.Empty : m_symbol.MarketsNames;

		public virtual Underlying UserDefinedMainUnderlying
		{
			// The setter keeps Identifier in step with Target, so the Strategy setter can restore
			// the link after loading; assigning null resets Identifier to Guid.Empty.
			get => PricingState.Target;
			set
			{
				PricingState.Target = value;
				if (value == null)
					Identifier = Guid.Empty;
				else
					Identifier = value.ID;
			}
		}

		/// <summary>
		/// Both return 0.0 at this level, whatever the m_ dividend fields hold; they are virtual so
		/// derived types can supply real values.
		/// </summary>
		public virtual double DividendYield => 0.0;
		public virtual double NextDividendAmount => 0.0;

		public override bool InvertedPrices
		{
			get => m_invertedPrices;
			set
			{
				// Assigning the same value does nothing. A change triggers HandleAllDataAvailable
				// with a null sender so data is reprocessed, but only when no data download is
				// running; during a download only the flag is recorded.
				if (value == m_invertedPrices)
					return;

				m_invertedPrices = value;

				if (IsDownloadingData)
					return;

				HandleAllDataAvailable(null, EventArgs.Empty);
			}
		}

		public double BondsDeltaRatioCalculated
		{
			get => Multiplier;
			private set => Multiplier = value;
		}

		public double VegaMultiplier
		{
			get => m_scaleFactor;
			set => m_scaleFactor = value;
		}

		public ChainDownloadStatus OptionsChainDownloadStatus
		{
			get => PricingState.DownloadStatus;
		}

		public override double DailyPriceChange
		{
			get => PriceDifference;
		}

		public override double DailyPriceChangePercent
		{
			// The percentage is read from PricingState.Threshold rather than from a field of this
			// class.
			get => PricingState.Threshold;
		}

		public virtual MultiTimeframeHistory<double> LastPriceHistory => MultiTimeframePrices;

		/// <summary>
		/// Null when no put-call parity calculator has been assigned.
		/// </summary>
		public virtual Dictionary<string, List<DateTime>> SelectedPutCallParityTradingClassesExpiries => PutCallParityCalculator?.SelectedExpiries;

		public PutCallParity PutCallParityCalculator { get => putCallParityEngine; private set => putCallParityEngine = value; }

		public virtual TheoreticalSurfacesCollection VolatilitySurfaces => theoreticalSurfaces;
	}
}
