using galdaLio.Options.FX;
using galdaLio.Strategies;
using DataFeed;

namespace Loader
{
/// <summary>
/// Same calculation as WarrantPricingState, but Theta, Underlying, Spread and Quantity are stored
/// in a RiskMetrics holder as First to Fourth.
/// </summary>
internal sealed class WarrantPricingInputs : IOptionPosition
{
private double delta;
private double gamma;
private double vega;
private double rho;
private double volatility;
private double breakEven;
private double price;
/// <summary>
/// Never assigned here, so all four slots start at their defaults until written.
/// </summary>
private galdaLio.Options.WarrantCall.RiskMetrics metrics;
public WarrantPricingInputs()
{
}
/// <summary>
/// Copies through the properties, so outputs are carried over as stored rather than recomputed.
/// </summary>
public WarrantPricingInputs(WarrantPricingInputs other)
{
Delta = other.Delta;
Gamma = other.Gamma;
Theta = other.Theta;
Vega = other.Vega;
Rho = other.Rho;
Volatility = other.Volatility;
BreakEven = other.BreakEven;
Price = other.Price;
Underlying = other.Underlying;
Spread = other.Spread;
Quantity = other.Quantity;
}
public StrategyMoneynessMode Moneyness
{
get
{
return StrategyMoneynessMode.THEORETICAL_DIVIDENDS;
}
}
public double Delta
{
get
{
return this.delta;
}
set
{
this.delta = value;
}
}
public double Gamma
{
get
{
return this.gamma;
}
set
{
this.gamma = value;
}
}
public double Theta
{
get
{
return this.metrics.First;
}
set
{
this.metrics.First = value;
}
}
public double Vega
{
get
{
return this.vega;
}
set
{
this.vega = value;
}
}
public double Rho
{
get
{
return this.rho;
}
set
{
this.rho = value;
}
}
public double Volatility
{
get
{
return this.volatility;
}
set
{
this.volatility = value;
}
}
public double BreakEven
{
get
{
return this.breakEven;
}
set
{
this.breakEven = value;
}
}
public double Price
{
get
{
return this.price;
}
set
{
this.price = value;
}
}
public double Underlying
{
get
{
return this.metrics.Second;
}
private set
{
this.metrics.Second = value;
}
}
public double Spread
{
get
{
return this.metrics.Third;
}
private set
{
this.metrics.Third = value;
}
}
public double Quantity
{
get
{
return this.metrics.Fourth;
}
private set
{
this.metrics.Fourth = value;
}
}
public IOptionPosition Clone()
{
return new WarrantPricingInputs(this);
}
public override string ToString()
{
return FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(galdaLio.Options.OptionBAWCall), 1921023260);
}
public void Recalculate()
{
double growth = StrategySettings.ComputeExponential(this.Volatility * 0.01 * this.Rho, 818, 777);
double v = 1 / growth;
double carry = this.Theta - this.Vega;
// Spread comes first because Underlying below is derived from it.
this.Spread = this.Delta - (carry + this.Gamma * v);
// Any entered Price is replaced by Spread on every recalculation.
this.Price = this.Spread;
// Equals carry + Gamma / growth; e.g. Delta 10, Spread 3 gives Underlying 7.
this.Underlying = this.Delta - this.Spread;
// Gamma of zero makes this ratio infinite or NaN.
double ratio = (this.Delta - carry) / this.Gamma;
// Only a positive ratio yields a Quantity; otherwise NaN. Rho of zero divides by zero here.
this.Quantity = ratio > 0 ? -(FXOptionEuropeanPutBarrierDoubleOut.ApplyLogCeilingTransform(ratio, 968, 899) / (0.01 * this.Rho)) : double.NaN;
}
internal static void ApplyFilledPrice<TOrder>(TOrder order, double filledPrice, short key, char salt) where TOrder : RealMarketOrder
{
order.FilledPrice = filledPrice;
}
internal static TimeAndSales FindTimeAndSales<TSelection>(TSelection selection, int key, char salt) where TSelection : SymbolSelection
{
return TimeAndSalesCollection.GetTimeAndSales(selection);
}
internal static int ReadSeconds<TPeriod>(TPeriod periodicity, int key, int salt) where TPeriod : PeriodicityPair
{
return periodicity.Seconds;
}
internal static void ApplyTargetQuantity<TDom>(TDom dom, double quantity, char key, char salt) where TDom : FrmBaseDOM
{
dom.SetTargetQuantity(quantity);
}
/// <summary>
/// Holder for one data request; fields are public and unsynchronised, and IsCompleted starts false.
/// </summary>
internal sealed class RequestState
{
internal System.Guid RequestId;
internal SymbolSelection Selection;
internal string Symbol;
internal string Label;
internal galdaLio.Security Security;
internal calneVo.ThreadSafeDouble SharedValue;
internal System.Globalization.CultureInfo Culture;
internal bool IsCompleted;
internal RequestState()
{
}
}
}
}
