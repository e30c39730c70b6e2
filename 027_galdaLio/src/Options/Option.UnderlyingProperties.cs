/*
 * Exposes an option's pricing inputs and outputs by passing them to a calculator object, with
 * every locked access going through m_calculatorLock. When no calculator exists, getters return
 * defaults (0, DateTime.MinValue, CALL, EUROPEAN, BLACKSCHOLES) or values taken from the
 * underlying, and setters drop the value. Some setters have side effects: assigning the underlying
 * refreshes open interest, changing volatility rebuilds the theoretical quotation, and toggling
 * Hidden notifies the underlying. Vega is scaled by the underlying's multiplier when that
 * multiplier is a number.
 */
using System;
using elbeRen;
using galdaLio.Hedging;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using beeTheoreticals;
using DataFeed;

namespace galdaLio.Options
{
    public partial class Option : Security
    {
        #region implement Security abstract methods
        /// <summary>
        /// Without a calculator the date reads as DateTime.MinValue and assignments are discarded,
        /// so a later read does not return the assigned value.
        /// </summary>
        protected override DateTime m_expiryDate
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator != null) ? this.m_calculator.ExpiryDate : DateTime.MinValue);
                }
            }
            set
            {
                lock (m_calculatorLock)
                {
                    if (this.m_calculator != null)
                        this.m_calculator.ExpiryDate = value;
                }
            }
        }
        public virtual string TradingClass => (this.m_symbol == null) ? String.Empty : this.m_symbol.TradingClass;
        /// <summary>
        /// UpdateOpenInterest runs after the field is assigned, so it works from the new
        /// underlying; it also runs when null is assigned.
        /// </summary>
        public virtual Underlying Underlying
        {
            get => this.m_underlying;
            set
            {
                this.m_underlying = value;
                this.UpdateOpenInterest();
            }
        }
        /// <summary>
        /// Without a calculator the getter falls back to the underlying's median profit/loss price,
        /// or 0 when there is no underlying either. A value set while no calculator exists is
        /// dropped, so the getter keeps returning that fallback.
        /// </summary>
        public virtual double UnderlyingPrice
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? ((this.m_underlying == null) ? 0 : this.m_underlying.GetProfitLossPrice(ProfitLossPrice.MEDIAN))
                        : this.m_calculator.UnderlyingPrice);
                }
            }
            set
            {
                lock (m_calculatorLock)
                {
                    if (this.m_calculator != null)
                        this.m_calculator.UnderlyingPrice = value;
                }
            }
        }


        public virtual double UnderlyingNetPrice => this.GetNetUnderlyingPrice();
        public virtual double UnderlyingRawPrice => this.ResolveUnderlyingLast();

        public virtual double UnderlyingSettlementPrice
        {
            get => settlement;
            // Writes go through SetUnderlyingSettlementPrice, while reads return the settlement
            // field directly.
            set => SetUnderlyingSettlementPrice(value);
        }

        public virtual TheoreticalQuotation TheoreticalQuote => this.theoreticalQuote;

        public virtual bool HedgingEnabled
        {
            get => this.hedgingEnabled;
            set => this.hedgingEnabled = value;
        }

        public virtual MultiTimeframeHistory<double> ImpliedVolatilityHistory => this.m_impliedVolatilityHistory;

        public virtual int NumTimesThresholdON => this.m_numTimesThresholdOn;
        public virtual int NumTimesThresholdOFF => this.m_numTimesThresholdOff;

        public virtual double TheoreticalVolatilityAdjustment
        {
            get => this.cachedDelta2;
            set => this.cachedDelta2 = value;
        }

        public virtual string JoinedSymbolIdentifier => BuildOptionName();
        public virtual string ShortName => BuildDetailText();

        /// <summary>
        /// The flag is stored in bawState.IsActive. The early return means the underlying is
        /// notified only on a real change, and the notification comes after the flag is updated, so
        /// ChangeOptionHiddenFlag sees the new value.
        /// </summary>
        public virtual Boolean Hidden
        {
            get => this.bawState.IsActive;
            set
            {
                if (this.bawState.IsActive == value)
                    return;
                this.bawState.IsActive = value;
                if (this.m_underlying != null)
                    this.m_underlying.ChangeOptionHiddenFlag(this);
            }
        }

        /// <summary>
        /// Uses the same calculator-backed storage as m_expiryDate, so both members read and write
        /// one shared date.
        /// </summary>
        public override DateTime ExpiryDate
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator != null) ? this.m_calculator.ExpiryDate : DateTime.MinValue);
                }
            }
            set
            {
                lock (m_calculatorLock)
                {
                    if (this.m_calculator != null)
                        this.m_calculator.ExpiryDate = value;
                }
            }
        }

        /// <summary>
        /// These three report the calculator's settings and return fixed defaults when no
        /// calculator is attached.
        /// </summary>
        public virtual OptionSeries Series => ((this.m_calculator == null) ? OptionSeries.CALL : this.m_calculator.Series);
        public virtual OptionClass Class => ((this.m_calculator == null) ? OptionClass.EUROPEAN : this.m_calculator.Class);
        public virtual OptionCalcMethod Method => ((this.m_calculator == null) ? OptionCalcMethod.BLACKSCHOLES : this.m_calculator.Method);

        public virtual Boolean FutureOption => ((this.m_calculator != null) && this.m_calculator.FutureOption);

        /// <summary>
        /// The getter returns 0 without a calculator, while writes are handled by SetStrike.
        /// </summary>
        public virtual double Strike
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? 0 : this.m_calculator.Strike);
                }
            }
            set => this.SetStrike(value);
        }
        /// <summary>
        /// Without a calculator the getter falls back to GetVolatility() instead of 0.
        /// </summary>
        public virtual double Volatility
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? GetVolatility() : this.m_calculator.Volatility);
                }
            }
            set
            {
                lock (m_calculatorLock)
                {
                    if (this.m_calculator != null)
                        this.m_calculator.Volatility = value;
                    // This runs even when there is no calculator, so the theoretical quotation
                    // still follows the new volatility. Because it runs inside the lock, other
                    // lock holders see the calculator and the quotation change together.
                    UpdateTheoreticalQuotation(value);
                }
            }
        }

        public virtual double FixedWhatIfVolatility
        {
            get => this.fixedWhatIfVolatility;
            set => this.fixedWhatIfVolatility = value;
        }

        public virtual double FixedVolatility
        {
            get => this.m_fixedVolatility;
            set => this.m_fixedVolatility = value;
        }

        /// <summary>
        /// Read-only, and it returns the same calculator strike as Strike, or 0 without a
        /// calculator.
        /// </summary>
        public virtual double StrikeUnderlying
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? 0 : this.m_calculator.Strike);
                }
            }
        }

        public virtual double YearlyPrice
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? 0.0d : this.m_calculator.YearlyPrice);
                }
            }
        }

        public override double Delta => this.cachedPrice;
        /// <summary>
        /// Gamma, Theta and Rho each return 0.0 when no calculator is attached.
        /// </summary>
        public override double Gamma
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? 0.0d : this.m_calculator.Gamma);
                }
            }
        }

        public override double Theta
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? 0.0d : this.m_calculator.Theta);
                }
            }
        }

        /// <summary>
        /// The raw calculator vega is scaled by the underlying's VegaMultiplier. For example, a
        /// vega of 0.15 with a multiplier of 100 gives 15. A null underlying or a NaN multiplier
        /// leaves the raw vega unscaled. The underlying is read through the virtual Underlying
        /// property, so an override of it changes this result.
        /// </summary>
        public override double Vega
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? 0.0d :
                            (((this.Underlying == null) || double.IsNaN(this.Underlying.VegaMultiplier)) ? this.m_calculator.Vega :
                             (this.Underlying.VegaMultiplier * this.m_calculator.Vega)));
                }
            }
        }

        public override double Rho
        {
            get
            {
                lock (m_calculatorLock)
                {
                    return ((this.m_calculator == null) ? 0.0d : this.m_calculator.Rho);
                }
            }
        }

        #endregion
    }
}
