/*
 * Exposes an Option's barrier, exotic and FX convention settings. Most properties forward to the
 * calculator in m_calculator, and each getter and setter takes m_calculatorLock so that the null
 * check and the member access happen under the same lock. With no calculator present, getters
 * return fixed defaults and setters discard the value. The exotic payout, the lower and upper
 * barrier types and the knock-in/knock-out status are instead kept in fields on the Option itself
 * and are read without the lock. GetBawFlag and SetBawFlag read and write IsAlive on bawState.
 */
using elbeRen;

using DataFeed;


namespace galdaLio.Options
{    
    /// <summary>
    /// Option is tradable or untradable contract that gives it's owner the right to buy or sell an Underlying (a commodity, assets, securities, etc.) at a set price during a certain period of time.
    /// </summary>
    public partial class Option : Security
    {
        #region OptionsSpecific

        /// <summary>
        /// Returns knock-out barrier type.
        /// </summary>
        public KnockOutTypeEnum BarrierKnockOutType
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // The null test and the read sit inside one lock, so this never dereferences a
                    // calculator that was found null. With no calculator the result is REGULAR.
                    return ( m_calculator == null ? KnockOutTypeEnum.REGULAR : (m_calculator.BarrierKnockOutType) );
                }
            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        // A value written while no calculator exists is dropped, so a later read
                        // returns REGULAR rather than the written value; the same holds for every
                        // forwarding setter below.
                        return;
                    }
                    m_calculator.BarrierKnockOutType = value;
                }
            }
        }

        /// <summary>
        /// Returns knock-in/out barrier type.
        /// </summary>
        public BarrierKnockInOutEnum BarrierKIO
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // Defaults to None without a calculator. This setting lives on the calculator
                    // and is separate from LowerBarrierType and UpperBarrierType, which are stored
                    // on the Option.
                    return ( m_calculator == null ? BarrierKnockInOutEnum.None : (m_calculator.BarrierKIO) );
                }
            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        return;
                    }
                    m_calculator.BarrierKIO = value;
                }
            }
        }

        /// <summary>
        /// Returns which barrier is active for the option.
        /// </summary>
        public BarrierActiveEnum BarrierActive
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // With no calculator the reported mode is CONTINUOS.
                    return ( m_calculator == null ? BarrierActiveEnum.CONTINUOS : (m_calculator.BarrierActive) );
                }
            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        return;
                    }
                    m_calculator.BarrierActive = value;
                }
            }
        }

        /// <summary>
        /// Returns the current barrier rebate amount.
        /// </summary>
        public double BarrierRebate
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // Reads as a rebate of 0 when there is no calculator.
                    return ( m_calculator == null ? 0 : m_calculator.BarrierRebate );
                }
            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        return;
                    }
                    m_calculator.BarrierRebate = value;
                }
            }
        }



        /// <summary>
        /// Returns true for an exotic option.
        /// </summary>
        public bool Exotic
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // With no calculator the option reports as not exotic, whatever was set
                    // earlier.
                    return ( m_calculator == null ? false : m_calculator.Exotic );
                }
            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        return;
                    }
                    m_calculator.Exotic = value;
                }
            }

        }


        /// <summary>
        /// Payout of an exotic option in the asset currency.
        /// </summary>
        public override double ExoticPayout_AssetCurrency
        {
            get
            {
                // Kept in m_exoticPayout on the Option and not behind the calculator lock, so it
                // can be set and read even when no calculator is present.
                return m_exoticPayout;
            }
            set
            {
                m_exoticPayout = value;
            }
        }

        internal bool GetBawFlag()
        {
            // Reads bawState directly without taking m_calculatorLock; this flag is separate from
            // ExoticAlive, which is held by the calculator.
            return bawState.IsAlive;
        }

        internal void SetBawFlag( bool value )
        {
            bawState.IsAlive = value;
        }

        /// <summary>
        /// Returns true while the exotic option is alive.
        /// </summary>
        public bool ExoticAlive
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // Without a calculator the option reports as not alive.
                    return ( m_calculator == null ? false : ( m_calculator.ExoticAlive) );
                }

            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        return;
                    }
                    m_calculator.ExoticAlive = value;
                }
            }

        }


        /// <summary>
        /// Returns the knock-in/knock-out status.
        /// </summary>
        public KIKOStatus KnockInKnockOutStatus
        {
            get
            {
                // No setter exists here; the value is whatever m_kikoStatus currently holds.
                return m_kikoStatus;
            }
        }

        /// <summary>
        /// Lower barrier type.
        /// </summary>
        public BarrierKnockInOutEnum LowerBarrierType
        {
            get
            {
                // Stored on the Option without locking. Writing it does not change BarrierKIO on
                // the calculator, and writing BarrierKIO does not change it.
                return m_lowerBarrierType;
            }
            set
            {
                m_lowerBarrierType = value;
            }
        }

        /// <summary>
        /// Upper barrier type.
        /// </summary>
        public BarrierKnockInOutEnum UpperBarrierType
        {
            get
            {
                // Like LowerBarrierType, this is a plain field, independent of the calculator.
                return m_upperBarrierType;
            }
            set
            {
                m_upperBarrierType = value;
            }
        }

        public override FXPremiumConvention OptionPremiumConvention
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // Maps onto the calculator's PremiumConvention member and defaults to
                    // DOMESTIC_PER_FOREIGN when no calculator is present.
                    return ( m_calculator == null ? FXPremiumConvention.DOMESTIC_PER_FOREIGN : m_calculator.PremiumConvention );
                }

            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        return;
                    }
                    m_calculator.PremiumConvention = value;
                }
            }

        }

        /// <summary>
        /// Convention for delta calculations.
        /// </summary>
        public override FXDeltaConvention OptionDeltaConvention
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // Maps onto the calculator's DeltaConvention member and defaults to
                    // DELTA_SPOT_PIPS without a calculator.
                    return ( m_calculator == null ? FXDeltaConvention.DELTA_SPOT_PIPS : m_calculator.DeltaConvention );
                }

            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        return;
                    }
                    m_calculator.DeltaConvention = value;
                }
            }
        }



        /// <summary>
        /// Option payment on settlement in domestic or foreign currency.
        /// </summary>
        public override FXPaymentForeignDomesticEnum OptionPaymentForeignDomestic
        {
            get
            {
                lock ( m_calculatorLock )
                {
                    // The payment currency is read from the calculator's BarrierForeignDomestic
                    // member, so this property and the calculator's barrier setting are the same
                    // value. The default is DOMESTIC.
                    return ( m_calculator == null ? FXPaymentForeignDomesticEnum.DOMESTIC : m_calculator.BarrierForeignDomestic );
                }

            }
            set
            {
                lock ( m_calculatorLock )
                {
                    if ( m_calculator == null )
                    {
                        return;
                    }
                    // Writing here changes BarrierForeignDomestic on the calculator.
                    m_calculator.BarrierForeignDomestic = value;
                }
            }
        }

        #endregion
    }
}
