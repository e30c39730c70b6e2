/*
 * Prices puts and solves for volatility using routines from OptionPricer3. CalculateGreeks
 * converts percent inputs to fractions and rejects inputs that fail its checks. It then fills a
 * PricingResult either from a forward-based price with first-order Greeks or from the extended
 * Greek set. CalculatePremium runs a Newton iteration on volatility until the put model price
 * matches a target price, and returns that volatility in percent.
 */
using System;
using System.Collections.Generic;
namespace OptionPricing
{
internal static class OptionPricer2
{
internal static double DiscountedSpread(double value,double strike)
{
double spread=elbeRen.Expiries.Ⴃ(value-strike,0d,'ϗ',979);
return spread;
}
internal static PricingResult CalculateGreeks(double spot,double strike,double time,double volatilityPercent,double rate,double dividendPercent,bool useForward,double forward)
{
// Starts as default, so IsValid is false and every Greek is zero until assigned.
PricingResult result=default(PricingResult);
double volatility=volatilityPercent*0.01;
double dividend=dividendPercent*0.01;
if(!elbeRen.OptionCalcAbstractCall.Ⴃ(spot,475,459)||!elbeRen.OptionCalcAbstractCall.Ⴃ(strike,581,597)||!elbeRen.OptionCalcAbstractCall.Ⴃ(volatility,769,785))
{
result.IsValid=false;
return result;
}
if(useForward)
{
double delta,gamma,vega,theta,rho;
double price=OptionPricer3.BlackScholesPut(forward,strike,rate,volatility,time);
OptionPricer3.ComputeBlackScholesPutGreeks(forward,strike,rate,volatility,time,out delta,out gamma,out vega,out theta,out rho);
result.Price=price;
result.Delta=delta;
result.Gamma=gamma;
// Theta is scaled by 1/365, and vega and rho by 0.01, so a raw vega of 20 is reported as 0.2.
result.Theta=theta*0.0027397260273972603;
result.Vega=vega*0.01;
result.Rho=rho*0.01;
// The forward branch leaves every higher-order Greek at zero.
result.Charm=0d;
result.Vanna=0d;
result.Volga=0d;
result.Speed=0d;
result.Zomma=0d;
result.Color=0d;
result.Ultima=0d;
result.Veta=0d;
result.IsValid=true;
return result;
}
OptionPricer3.ComputePutGreeksExtended(spot,strike,time,rate,dividend,volatility,out result.Price,out result.Delta,out result.Gamma,out result.Theta,out result.Vega,out result.Rho,out result.Charm,out result.Vanna,out result.Volga,out result.Speed,out result.Zomma,out result.Color,out result.Ultima,out result.Veta);
result.IsValid=true;
return result;
}
internal static double CalculatePremium(double targetPrice,int precision,double bidVolatility,double askVolatility,double secondaryVolatility,double primaryVolatility,double spot,double strike,double time,double rate,bool useForward,double forward)
{
double underlying=useForward?forward:spot;
if(underlying<0.99*(underlying-strike*elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(-time*rate,622,577)))
return 0.2;
double tolerance=elbeRen.FX.FXRules.Ⴓ(-precision-2,837,814);
double sqrtTime=elbeRen.FX.BlackScholes.FXOptionCalcVanillaBlackScholesCall.Ⴃ(time,636,575);
List<double> guesses=new List<double>();
if(elbeRen.OptionCalcAbstractCall.Ⴃ(primaryVolatility,558,574))
guesses.Add(primaryVolatility*0.01);
if(elbeRen.OptionCalcAbstractCall.Ⴃ(secondaryVolatility,967,983))
guesses.Add(secondaryVolatility*0.01);
if(elbeRen.OptionCalcAbstractCall.Ⴃ(bidVolatility,804,820)&&elbeRen.OptionCalcAbstractCall.Ⴃ(askVolatility,515,531))
guesses.Add((bidVolatility+askVolatility)*0.005);
if(elbeRen.OptionCalcAbstractCall.Ⴃ(bidVolatility,986,970))
guesses.Add(bidVolatility*0.01);
if(elbeRen.OptionCalcAbstractCall.Ⴃ(askVolatility,583,599))
guesses.Add(askVolatility*0.01);
// With targetPrice 2, underlying 100 and sqrtTime 0.5 this gives 2/100/0.199 ≈ 0.1005; the
// fallback is always added, so the list is never empty.
guesses.Add(targetPrice/underlying/(0.398*sqrtTime));
// Only the first available guess seeds the iteration, in the order primary, secondary, bid/ask
// midpoint, bid, ask, fallback.
double volatility=guesses[0];
for(int iteration=0;iteration<100;iteration++)
{
if(!elbeRen.OptionCalcAbstractCall.Ⴃ(volatility,10,26))
return double.NaN;
double modelPrice=OptionPricer3.BlackScholesPut(underlying,strike,rate,volatility,time);
double difference=targetPrice-modelPrice;
if(OptionGridPricer.GetAbsoluteValueFlagged(difference,343,336)<tolerance)
{
// A converged 0.253 becomes 25.3 and is then held within 0.2 to 1000.
double percent=volatility*100d;
if(percent<0.2)
percent=0.2;
if(percent>1000d)
percent=1000d;
return percent;
}
double d1=(elbeRen.FX.Barrier.European.FXOptionCalcBarrierEuropeanCallUpOut.Ⴓ(underlying/strike,897,945)+rate*time)/(volatility*sqrtTime)+0.5*volatility*sqrtTime;
double vega=underlying*sqrtTime*NormalDistribution.ႰႠ(d1);
// A near-zero vega would make the Newton step blow up, so a small step proportional to the price
// gap is taken instead.
if(Math.Abs(vega)<double.Epsilon)
volatility+=difference*0.01;
else
volatility+=difference/vega;
}
// NaN means no convergence within 100 steps.
return double.NaN;
}
internal struct PricingResult
{
public bool IsValid;
public double Price;
public double Delta;
public double Gamma;
public double Vega;
public double Theta;
public double Rho;
public double Charm;
public double Vanna;
public double Volga;
public double Speed;
public double Zomma;
public double Color;
public double Ultima;
public double Veta;
}
}
}
