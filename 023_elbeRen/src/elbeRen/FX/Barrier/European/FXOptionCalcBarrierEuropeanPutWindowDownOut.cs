/*
 * Models a European FX put whose down barrier (LowerBarrier) is tied to a window between two
 * dates. GetPayoffAtExpiry passes the vanilla payoff helper a flag saying whether the analysis
 * date falls inside the window. CalculateMethod turns each window date into a year fraction from
 * the analysis date and hands them to BarrierMath.ComputeBarrierGreeks. It then copies the results
 * into the calculator's properties. The window setters store a date and recalculate at once, but
 * ignore the MinValue and MaxValue sentinels and any date less than a day from the analysis date.
 */
using System;
using System.IO;
using OptionPricing;

namespace elbeRen.FX.Barrier.European
{

/// <summary>
/// Represents a computer model of a European FX Put option with
/// window out, down barrier being always active
/// </summary>
/// <remarks>
///             from analysis date       to expiry date
///                   |                         |              |
///                   |       WINDOW            | No Barrier   |
///                   | <---------------------> |-------------------> price
///                   |                         |              |
///                   |                         |----          |
///  Price F__________|_________________________|    ----------------- Barrier
///                   |--->                     |         |----|
///                   barrier window or          option expiry
///                   shift window               payoff at expiry = intrinsic value
///
/// </remarks>
public partial class FXOptionCalcBarrierEuropeanPutWindowDownOut : FXOptionCalcBarrier
{
    /// <summary>
    /// MinValue, set by the constructor, means no window. CalculateMethod turns MinValue or
    /// MaxValue into a zero offset.
    /// </summary>
    protected DateTime                         m_windowStartDate;
    protected DateTime                         m_windowEndDate;

    public override double                     GetPayoffAtExpiry(double underlyingPrice)
    {
        // Both ends count as inside. With both dates at the MinValue default, the flag is false
        // for any analysis date after MinValue.
        var insideWindow = m_analysisDate >= m_windowStartDate && m_analysisDate <= m_windowEndDate;
        double payoff = BarrierMath.ComputeVanillaPayoff(LowerBarrier, Strike, underlyingPrice, insideWindow);

        // The raw payoff is reported in the instrument's premium convention.
        return ConvertPayoffWithPremiumConvention(payoff);
    }

    protected override bool CalculateMethod()
    {
        double premiumAdjustment;
        TimeSpan ts;
        double payment;

        // For example, a start 73 days after the analysis date gives 73 / 365 = 0.2 years. A date
        // in the past gives a negative offset.
        if(WindowStartDate != DateTime.MinValue && WindowStartDate != DateTime.MaxValue)
        {
            ts = WindowStartDate - m_analysisDate;
            premiumAdjustment = ts.TotalDays * (1.0 / 365.0);
        }
        else
        {
            premiumAdjustment = 0.0;
        }

        // The end offset uses the same 365-day year, or zero for a sentinel date.
        if(WindowEndDate != DateTime.MinValue && WindowEndDate != DateTime.MaxValue)
        {
            ts = WindowEndDate - m_analysisDate;
            payment = ts.TotalDays * (1.0 / 365.0);
        }
        else
        {
            payment = 0.0;
        }

        // The two offsets go in as the window start and end, alongside the full time to expiry.
        var res = BarrierMath.ComputeBarrierGreeks(UnderlyingPrice, Strike, LowerBarrier, m_yearsToExpiry,
                                  Volatility, m_LLRiskFreeRate, ForeignRiskFreeRate,
                                  PremiumConvention, DeltaConvention, BarrierRebate,
                                  m_barrierKIO, m_barrierActive,
                                  UseSimulatedGreeks, premiumAdjustment, payment);

        Price   = res.Delta;
        Delta   = res.Vega;
        Gamma   = res.Speed;
        Theta   = res.Price;
        Vega    = res.Theta;
        Rho     = res.Lambda;
        Vanna   = res.Charm;
        Charm   = res.Vanna;
        Speed   = res.Rho;
        Zomma   = res.Zomma;
        Color   = res.Color;
        Veta    = res.Veta;
        Vomma   = res.Vomma;
        Ultima  = res.Ultima;

        // The return value is the result's validity flag, so a caller can tell a rejected input
        // from a zero price.
        return res.IsValid;
    }

    /// <inheritdoc/>
    public override DateTime                    WindowStartDate
    {
        get
        {
            return m_windowStartDate;
        }

        set
        {
            // Sentinel values are ignored, so this setter can never clear a window that is already
            // set.
            if(value == DateTime.MinValue || value == DateTime.MaxValue)
                return;
            
            var ts = value - m_analysisDate;
            // A date less than one whole day from the analysis date, in either direction, is
            // dropped. For example, 12 hours later is dropped.
            if(Math.Abs(ts.TotalDays) < 1)
                return;

            m_windowStartDate = value;
            
            // Recalculating right after the store keeps the prices in line with the new window.
            Calculate();
        }
    }

    /// <inheritdoc/>
    public override DateTime                    WindowEndDate
    {
        get
        {
            return m_windowEndDate;
        }

        set
        {
            if(value == DateTime.MinValue || value == DateTime.MaxValue)
                return;
            
            var ts = value - m_analysisDate;
            if(Math.Abs(ts.TotalDays) < 1)
                return;

            m_windowEndDate = value;
            
            Calculate();
        }
    }

    /// <inheritdoc />
    public override double                      UpperBarrier { get { return 0.0; } set { } }

    /// <inheritdoc />
    public override bool                        UseSimulatedGreeks
    {
        get { return m_useSimulatedGreeks; }
        set
        {
            // Unlike the window setters, this one does not recalculate, so the new flag takes
            // effect at the next Calculate.
            m_useSimulatedGreeks = value;
        }
    }

    /// <summary>
    /// A new instance is a continuous knock-out put with no window, and uses simulated Greeks by
    /// default.
    /// </summary>
    public                                      FXOptionCalcBarrierEuropeanPutWindowDownOut() : base()
    {
        m_class                 = DataFeed.OptionClass.EUROPEAN;
        m_series                = DataFeed.OptionSeries.PUT;
        m_method                = DataFeed.OptionCalcMethod.BLACKSCHOLES;
        m_futureOption          = false;
        m_exotic                = true;

        m_barrierActive         = BarrierActiveEnum.CONTINUOS;
        m_barrierKIO            = BarrierKnockInOutEnum.KnockOut;

        m_exoticType            = elbeRen.ExoticType.BARRIER;

        ForeignRiskFreeRate     = DEFAULT_FOREIGN_RISK_FREE_RATE;

        m_windowStartDate       = DateTime.MinValue;
        m_windowEndDate         = DateTime.MinValue;

        m_useSimulatedGreeks    = true;

    }

    public                                      FXOptionCalcBarrierEuropeanPutWindowDownOut(FXOptionCalcBarrierEuropeanPutWindowDownOut rhs) : base(rhs)
    {
        m_class                 = DataFeed.OptionClass.EUROPEAN;
        m_series                = DataFeed.OptionSeries.PUT;
        m_method                = DataFeed.OptionCalcMethod.BLACKSCHOLES;
        m_futureOption          = false;

        // The fields are copied directly rather than through the setters, which skips the one-day
        // filter and the recalculation.
        m_windowStartDate       = rhs.m_windowStartDate;
        m_windowEndDate         = rhs.m_windowEndDate;

        m_useSimulatedGreeks    = rhs.m_useSimulatedGreeks;
    }

    /// <summary>
    /// The copy is made through the copy constructor, so it carries the same window dates and
    /// Greeks flag.
    /// </summary>
    public override OptionCalc                  CreateCopy()            { return new FXOptionCalcBarrierEuropeanPutWindowDownOut(this); }
    /// <summary>
    /// Writes through the shared overload with this class's fixed integer argument.
    /// </summary>
    internal override void                      SaveBinaryWriter(BinaryWriter w)   { SaveBinaryWriter(w, 927351195); }
}

}
