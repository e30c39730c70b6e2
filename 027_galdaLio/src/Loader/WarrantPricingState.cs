using calneVo;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using DataFeed;

namespace Loader
{
/// <summary>
/// Position calculator whose Vega, Rho, Price, Underlying and Quantity live in a shared
/// ScenarioValues holder under different names, so Vega reads values.Price and Rho reads
/// values.Delta.
/// </summary>
internal sealed class WarrantPricingState : IOptionPosition
{
private double delta;
private double gamma;
private double theta;
private double volatility;
private double breakEven;
private double spread;
private EquityChartTemplate.ScenarioValues values = new EquityChartTemplate.ScenarioValues();
public WarrantPricingState()
{
}
/// <summary>
/// Copies through the properties; Underlying, Spread and Quantity are copied as stored, not
/// recalculated.
/// </summary>
public WarrantPricingState(WarrantPricingState other)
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
return this.theta;
}
set
{
this.theta = value;
}
}
public double Vega
{
get
{
return this.values.Price;
}
set
{
this.values.Price = value;
}
}
public double Rho
{
get
{
return this.values.Delta;
}
set
{
this.values.Delta = value;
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
return this.values.Gamma;
}
set
{
this.values.Gamma = value;
}
}
public double Underlying
{
get
{
return this.values.Vega;
}
private set
{
this.values.Vega = value;
}
}
public double Spread
{
get
{
return this.spread;
}
private set
{
this.spread = value;
}
}
public double Quantity
{
get
{
return this.values.Theta;
}
private set
{
this.values.Theta = value;
}
}
public IOptionPosition Clone()
{
return new WarrantPricingState(this);
}
public override string ToString()
{
return FXOptionFendetixBlackScholesPut.DecodeLookupString(0, typeof(galdaLio.Options.ChainColumns), 1921023304);
}
public void Recalculate()
{
// Rho is scaled by 0.01 with Volatility, and the same 0.01 * Rho divides the log term below, so
// Rho of zero gives a division by zero there.
double growth = galdaLio.Strategies.StrategySettings.ComputeExponential(this.Volatility * 0.01 * this.Rho, 948, 911);
double v = 1 / growth;
double carry = this.Theta - this.Vega;
// Underlying is set before Price, so reading Vega or Rho afterwards still sees the inputs, not the
// outputs.
this.Underlying = this.Gamma + carry * growth;
this.Spread = this.Delta - (carry + this.Gamma * v);
// Price is overwritten with Spread, so an entered Price never survives a recalculation.
this.Price = this.Spread;
// Gamma of zero makes this ratio infinite or NaN.
double ratio = (this.Delta - carry) / this.Gamma;
// The log term needs a positive ratio; zero, negative or NaN ratios give NaN Quantity instead of
// an exception.
this.Quantity = ratio > 0 ? -(FXOptionEuropeanPutBarrierDoubleOut.ApplyLogCeilingTransform(ratio, 993, 938) / (0.01 * this.Rho)) : double.NaN;
}
internal static void ApplyOrderName<TName, TOrder>(TOrder order, TName name, int key, char salt) where TName : class where TOrder : RealMarketOrder
{
order.StrategyName = name == null ? null : name.ToString();
}
internal static double ReadThresholdValue<TValue>(TValue value, char key, char salt) where TValue : ThreadSafeDouble
{
return value.Value;
}
}
}
