/*
 * Models a put on a currency pair with an upper knock-out barrier that is watched only inside a
 * date window. Each constructor sets the security type, forces the upper barrier type to KnockOut
 * and installs a European window up-out calculator; the copy constructor instead takes a Clone of
 * the source's calculator when there is one. The window dates live on the calculator and are read
 * and written under m_calculatorLock. Setting the underlying copies ATM, RR25 and BF25 mid
 * volatilities from the pair's volatility term structure into the calculator.
 * InitDynamicProperties points the inspector's barrier and window entries at this class's
 * accessors, and deserialization restores KnockOut.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using DataFeed;
using elbeRen;
using elbeRen.FX;
using galdaLio;
using galdaLio.Resources;
using Newtonsoft.Json;

namespace galdaLio.Options.FX
{
   /// <summary>
   ///     class representing an option with monetary underlying, e.g. EURRUB etc.
   /// </summary>
   /// <remarks>
   /// </remarks>
   public partial class FXOptionPutWindowBarrierUpOut : FXOptionPutBarrier
   {
      #region Data members

      #endregion

      #region Construction, ownership and licensing

      /// <summary>
      ///     single default c'tor, just calls base c'tor.
      /// </summary>
      /// <remarks>
      /// </remarks>
      public FXOptionPutWindowBarrierUpOut()
      {
         // KnockOut is assigned in every constructor and again in INT_OnDeserialized, so every
         // path that produces an instance ends with the upper barrier as a knock-out.
         m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_UP_OUT;
         m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
         m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpOut();
      }

      /// <summary>
      ///     c'tor which adds the df, ss pair to the list of requested symbols.
      /// </summary>
      /// <param name="df">datafeed</param>
      /// <param name="ss">symbol</param>
      /// <remarks>
      /// </remarks>
      public FXOptionPutWindowBarrierUpOut(IDataFeed df, SymbolSelection ss)
         : base(df, ss)
      {
         m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_UP_OUT;
         m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
         m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpOut();
      }

      /// <summary>
      ///     another c'tor which copies a passed object.
      /// </summary>
      /// <param name="rhs">passed object</param>
      /// <remarks>
      /// </remarks>
      public FXOptionPutWindowBarrierUpOut(FXOptionPutWindowBarrierUpOut rhs)
         : base(rhs)
      {
         m_securityType = SecurityType.FX_OPTION_PUT_WINDOW_UP_OUT;
         m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;

         // The copy takes rhs.m_calculator.Clone() rather than the same reference. If rhs or its
         // calculator is null, a new default calculator is created, so the copy never starts
         // without one.
         if ((rhs != null) && (rhs.m_calculator != null))
         {
            m_calculator = rhs.m_calculator.Clone();
         }
         else
         {
            m_calculator = new elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanPutWindowUpOut();
         }
      }

      #endregion

      #region Pricing helper methods

      /// <summary>
      ///     getter and setter for the start date of the window
      /// </summary>
      /// <value>
      ///     <see cref="System.DateTime">DateTime</see>
      /// </value>
      /// <remarks>
      /// </remarks>
      public override DateTime WindowStartDate
      {
         get
         {
            // The read is done under the lock. Without a calculator it returns DateTime.MinValue,
            // which WindowStartDateAsString turns into an empty string.
            lock (m_calculatorLock)
            {
               return (m_calculator != null) ? m_calculator.WindowStartDate : DateTime.MinValue;
            }
         }
         set
         {
            // When there is no calculator the assigned value is dropped without any error.
            if (m_calculator != null)
            {
               lock (m_calculatorLock)
               {
                  m_calculator.WindowStartDate = value;
               }
            }
         }
      }

      /// <summary>
      ///     getter and setter for the end date of the window
      /// </summary>
      /// <value>
      ///     <see cref="System.DateTime">DateTime</see>
      /// </value>
      /// <remarks>
      /// </remarks>
      public override DateTime WindowEndDate
      {
         get
         {
            // Returns DateTime.MinValue when no calculator is set, matching WindowStartDate.
            lock (m_calculatorLock)
            {
               return (m_calculator != null) ? m_calculator.WindowEndDate : DateTime.MinValue;
            }
         }
         set
         {
            // As with WindowStartDate, the value is discarded when there is no calculator.
            if (m_calculator != null)
            {
               lock (m_calculatorLock)
               {
                  m_calculator.WindowEndDate = value;
               }
            }
         }
      }

      /// <summary>
      ///     getter and setter for the underlying related to this option.
      /// </summary>
      /// <value>
      ///     <see cref="galdaLio.Underlyings.Underlying"></see>
      /// </value>
      /// <remarks>
      /// </remarks>
      public override galdaLio.Underlyings.Underlying Underlying
      {
         get
         {
            return base.Underlying;
         }
         set
         {
            // The base setter runs first. The volatility refresh below is skipped for a null
            // underlying or a missing calculator.
            base.Underlying = value;

            if ((value != null) && (m_calculator != null))
            {
               // The term structure is looked up by the pair identifier built from the
               // underlying's name. The result is typed as object, so nothing is updated unless it
               // is an FXVolatilityTermStructure.
               object let = FXVolatilityTermStructure.GetInstance(new FXPairIdentifier(value.Name).ToString(), true);

               if (let is FXVolatilityTermStructure)
               {
                  // Time to expiry is counted in years on a 365-day basis, from the last analysis
                  // date or from today if none is recorded. For example, an expiry 73 days after
                  // that date gives 73 / 365 = 0.2.
                  DateTime conserveDateFromNow = (m_lastCalcAnalysisDate != DateTime.MinValue) ? m_lastCalcAnalysisDate : DateTime.Today;
                  double conserveFromNow = (ExpiryDate - conserveDateFromNow).TotalDays / 365.0;

                  object s = (let as FXVolatilityTermStructure).GetVolatilityTermByExpiry(conserveFromNow);

                  if (s is VolatilityTerm)
                  {
                     // All three vanna-volga inputs are set inside one lock, and only when a
                     // VolatilityTerm was found for that time to expiry.
                     lock (m_calculatorLock)
                     {
                        m_calculator.VannaVolgaATMVolatility = (s as VolatilityTerm).ATM.Mid;
                        m_calculator.VannaVolgaRiskReversal25Volatility = (s as VolatilityTerm).RR25.Mid;
                        m_calculator.VannaVolgaButterfly25Volatility = (s as VolatilityTerm).BF25.Mid;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      ///     initializes inspector related prototypes for display purposes.
      /// </summary>
      /// <seealso cref="Security.InitDynamicProperties">InitDynamicProperties()</seealso>
      /// <remarks>
      /// </remarks>
      protected override void InitDynamicProperties()
      {
         // Both maps are created on first use. A non-empty formatted map means setup already ran,
         // so later calls return before base.InitDynamicProperties can add its entries again.
         if (m_formattedPropertiesMap == null)
         {
            m_formattedPropertiesMap = new Dictionary<Security.Properties, Func<string>>();
         }

         if (m_propertiesMap == null)
         {
            m_propertiesMap = new Dictionary<Security.Properties, Func<object>>();
         }

         if (m_formattedPropertiesMap.Count > 0)
         {
            return;
         }

         // The base entries come first. Each one replaced here is removed before it is added
         // because Dictionary.Add throws on an existing key, while Remove on a missing key does
         // nothing.
         base.InitDynamicProperties();
         m_formattedPropertiesMap.Remove(Security.Properties.Barrier);
         m_formattedPropertiesMap.Remove(Security.Properties.BarrierType);

         m_propertiesMap.Remove(Security.Properties.Barrier);
         m_propertiesMap.Remove(Security.Properties.BarrierType);

         // The generic Barrier and BarrierType entries are bound to this class's accessors, which
         // read UpperBarrier and UpperBarrierType.
         m_formattedPropertiesMap.Add(Security.Properties.Barrier, BarrierAsString);
         m_formattedPropertiesMap.Add(Security.Properties.BarrierType, BarrierTypeAsString);

         m_propertiesMap.Add(Security.Properties.Barrier, BarrierAsObject);
         m_propertiesMap.Add(Security.Properties.BarrierType, BarrierTypeAsObject);

         m_formattedPropertiesMap.Remove(Security.Properties.WindowStartDate);
         m_formattedPropertiesMap.Remove(Security.Properties.WindowEndDate);

         m_propertiesMap.Remove(Security.Properties.WindowStartDate);
         m_propertiesMap.Remove(Security.Properties.WindowEndDate);

         m_formattedPropertiesMap.Add(Security.Properties.WindowStartDate, WindowStartDateAsString);
         m_formattedPropertiesMap.Add(Security.Properties.WindowEndDate, WindowEndDateAsString);

         m_propertiesMap.Add(Security.Properties.WindowStartDate, WindowStartDateAsObject);
         m_propertiesMap.Add(Security.Properties.WindowEndDate, WindowEndDateAsObject);
      }

      #endregion

      #region Binary I/O

      /// <summary>
      ///     custom best practice serialization of the object.
      /// </summary>
      /// <param name="writer">passed binary writer</param>
      /// <remarks>
      /// </remarks>
      internal override void WriteBinaryState(BinaryWriter writer)
      {
         // Passes the writer and a fixed integer to SaveBinaryWriter, which does all of the
         // writing.
         SaveBinaryWriter(writer, 502938474);
      }

      /// <summary>
      ///     post-processing of the original instance after deserialization.
      /// </summary>
      /// <remarks>
      /// </remarks>
      protected override void INT_OnDeserialized()
      {
         // KnockOut is set after the base post-processing, so whatever the base restores for this
         // field, the result is KnockOut.
         base.INT_OnDeserialized();

         m_upperBarrierType = BarrierKnockInOutEnum.KnockOut;
      }

      #endregion

      #region HandleMessage

      private String BarrierAsString()
      {
         // The barrier is formatted with the invariant culture, so it always uses '.' as the
         // decimal separator.
         Object v = UpperBarrier.ToString(CultureInfo.InvariantCulture);

         // PadRight only pads strings shorter than PriceDecimalDigits + 1. With digits 4, "1.2"
         // becomes "1.2##", while "1.2345" is already six characters and stays unchanged.
         if (PriceDecimalDigits > 0)
         {
            v = ((String)v).PadRight(PriceDecimalDigits + 1, '#');
         }

         return (String)v;
      }

      private String BarrierTypeAsString()
      {
         return UpperBarrierType.ToString();
      }

      private Object BarrierAsObject()
      {
         return UpperBarrier;
      }

      private Object BarrierTypeAsObject()
      {
         return UpperBarrierType;
      }

      private String WindowStartDateAsString()
      {
         // DateTime.MinValue, meaning no calculator, gives an empty string. Other dates use
         // WHATIF_PLAN_SNAPSHOT_DATETIME_FORMAT.
         return (WindowStartDate != DateTime.MinValue) ? WindowStartDate.ToString(WHATIF_PLAN_SNAPSHOT_DATETIME_FORMAT) : String.Empty;
      }

      private String WindowEndDateAsString()
      {
         // Same rule as the start date: MinValue gives an empty string, any other date uses the
         // snapshot format.
         return (WindowEndDate != DateTime.MinValue) ? WindowEndDate.ToString(WHATIF_PLAN_SNAPSHOT_DATETIME_FORMAT) : String.Empty;
      }

      private Object WindowStartDateAsObject()
      {
         // Unlike the string accessor, this returns DateTime.MinValue boxed as it is, with no
         // empty-value substitution.
         return WindowStartDate;
      }

      private Object WindowEndDateAsObject()
      {
         return WindowEndDate;
      }

      #endregion
   }
}
