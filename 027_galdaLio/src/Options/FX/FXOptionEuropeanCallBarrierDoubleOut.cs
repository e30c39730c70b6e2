/*
 * Defines a European FX call with two knock-out barriers: every constructor and deserialization
 * force both barrier types to KnockOut, and each instance holds a double-out barrier calculator.
 * Setting the underlying seeds that calculator's vanna-volga ATM, 25-delta risk reversal and
 * butterfly volatilities from the pair's term structure at the option's remaining life. The
 * Barrier and BarrierType properties report the upper barrier. The trailing static helpers each
 * read one member and ignore their extra arguments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calneVo;
using renlaVel;
using zalneBex;
using DataFeed;
using Montecarlo;
using galdaLio.Underlyings;
using elbeRen;
using elbeRen.FX;
using elbeRen;

namespace galdaLio.Options.FX
{
  public class FXOptionEuropeanCallBarrierDoubleOut : FXOptionCallBarrier
  {
    public override Underlying Underlying
    {
      get
      {
        return base.Underlying;
      }

      set
      {
        base.Underlying = value;

        // Calculator seeding needs both a non-null underlying and a calculator; otherwise only the
        // base setter runs.
        if (value != null && m_calculator != null)
        {
          var smile = FXOptionTouchPutWindow.GetVolatilityTermStructure(UnderlyingCommodity.ResolveIdentifier(new FXPairIdentifier(value.Name), 240, 174), true, '\u01CD', '\u01AE');

          DateTime startDate;

          // Time to maturity is measured from the last calculation's analysis date, or from the
          // current time when none has been recorded (MinValue).
          if (m_lastCalcAnalysisDate != DateTime.MinValue)
          {
            startDate = m_lastCalcAnalysisDate;
          }
          else
          {
            startDate = DateTime.Now;
          }

          var period = ExpiryDate - startDate;
          TimeSpan ts = period;

          // Years on an Actual/365 basis, e.g. 73 days to expiry gives 0.2.
          var ttm = ts.TotalDays / 365.0;

          // This is null when the term structure is not an FXVolatilityTermStructure, and the
          // check below then leaves the calculator's volatilities unchanged.
          var vt = (smile as FXVolatilityTermStructure)?.GetVolatilityTermByExpiry(ttm);

          if (vt is VolatilityTerm)
          {
            // Mid quotes are written under the calculator lock, the same lock the copy constructor
            // takes when cloning.
            lock (m_calculatorLock)
            {
              m_calculator.VannaVolgaATMVolatility = vt.ATM.Mid;
              m_calculator.VannaVolgaRiskReversal25Volatility = vt.RR25.Mid;
              m_calculator.VannaVolgaButterfly25Volatility = vt.BF25.Mid;
            }
          }
        }
      }
    }

    protected override void InitDynamicProperties()
    {
      if (m_formattedPropertiesMap == null)
      {
        m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
      }

      if (m_propertiesMap == null)
      {
        m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
      }

      // Filled maps mean setup already ran, so repeated calls do nothing.
      if (m_formattedPropertiesMap.Count > 0)
      {
        return;
      }

      base.InitDynamicProperties();

      // Base entries are removed first because Dictionary.Add throws on an existing key; the
      // replacements point Barrier and BarrierType at the upper barrier.
      m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
      m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);
      
      m_propertiesMap.Remove(Security.Properties.Barrier);
      m_propertiesMap.Remove(Security.Properties.BarrierType);

      m_formattedPropertiesMap.Add(Security.Properties.Barrier, Barrier_Format);
      m_formattedPropertiesMap.Add(Security.Properties.BarrierType, BarrierType_Format);

      m_propertiesMap.Add(Security.Properties.Barrier, Barrier);
      m_propertiesMap.Add(Security.Properties.BarrierType, BarrierType);
    }

    protected override void INT_OnDeserialized()
    {
      base.INT_OnDeserialized();

      // Deserialized state is overridden so both barriers are knock-out whatever was stored.
      m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
      m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
    }

    public FXOptionEuropeanCallBarrierDoubleOut()
      : base()
    {
      m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOUBLE_OUT;

      m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
      m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

      m_calculator = new FXOptionCalcBarrierEuropeanCallDoubleOut();
    }

    public FXOptionEuropeanCallBarrierDoubleOut(IDataFeed df, SymbolSelection ss)
      : base(df, ss)
    {
      m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOUBLE_OUT;

      m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
      m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

      m_calculator = new FXOptionCalcBarrierEuropeanCallDoubleOut();
    }

    public FXOptionEuropeanCallBarrierDoubleOut(FXOptionEuropeanCallBarrierDoubleOut rhs)
      : base(rhs)
    {
      m_securityType = SecurityType.FX_OPTION_EUROPEAN_CALL_DOUBLE_OUT;

      m_lowerBarrierType = BarrierKnockInOutEnum.KnockOut;
      m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

      // A copy gets its own clone of the source calculator, taken under the source's lock; a null
      // source or source calculator gets a fresh one.
      if (rhs != null && rhs.m_calculator != null)
      {
        lock (rhs.m_calculatorLock)
        {
          m_calculator = (rhs.m_calculator as FXOptionCalcBarrierEuropeanCallDoubleOut).Clone();
        }
      }
      else
      {
        m_calculator = new FXOptionCalcBarrierEuropeanCallDoubleOut();
      }
    }

    internal override void WriteBinaryState(BinaryWriter binWriter)
    {
      SaveBinaryWriter(binWriter, 949046945);
    }

    #region Properties
    private String Barrier_Format()
    {
      double barr = UpperBarrier;

      return barr.ToString(numberFormatInfo);
    }

    private String BarrierType_Format()
    {
      return UpperBarrierType.ToString();
    }

    private object Barrier()
    {
      return UpperBarrier;
    }

    private object BarrierType()
    {
      return UpperBarrierType;
    }
    #endregion

    /// <summary>
    /// The helpers below only read the named member; their key and salt arguments are not used.
    /// </summary>
    internal static object GetOrderTag<T0>(T0 order, int key, short salt) where T0 : RealMarketOrder
    {
      return order.Tag;
    }

    internal static bool TypesDiffer<T0, T1>(T0 left, T1 right, short key, short salt) where T0 : Type where T1 : Type
    {
      return left != right;
    }

    internal static double GetTotalRealized<T0>(T0 dividends, char key, short salt) where T0 : Dividends
    {
      return dividends.TotalRealized;
    }

    internal static string GetExceptionMessage<T0>(T0 exception, int depth, int key, short salt) where T0 : Exception
    {
      return Extensions.ExtendedMessage(exception, depth);
    }

    internal static string GetTypeFullName<T0>(T0 type, int key, short salt) where T0 : Type
    {
      return type.FullName;
    }
  }
}
