/*
 * Advances the panel's strategy to a given day. It rounds and applies the underlying price,
 * reprices futures and options from it, and flattens positions in securities that the date checks
 * select. It then recalculates the strategy and stamps new or pending trades as filled on that
 * day. SessionState carries the offset date and the set of securities already handled from one
 * call to the next. The interactive flag adds the dialogs and the payoff chart update; without it,
 * the same pricing and trade steps run with no prompts.
 */
namespace App.ForwardCurves
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using galdaLio;
	using IxroLio.Workflow;
	using IxroLio.WhatIf.Resources;
	
	internal sealed partial class SimulationPanel : IxroLio.UI.AbstractPartControl
	{
	private void ProcessDay(DateTime date, double price, Boolean interactive)
	{
	// With no strategy or underlying, nothing changes, including isReady and isActive.
	if (strategy == null || ctlForwardTest.GetUnderlying(strategy) == null) return;
	// isReady stays false unless a trade gets filled further down.
	isReady = false; if (interactive) SessionState.Settings.StripOffsetDate = date;
	ControlHelpers.SetAnalysisDate(strategy, date);
	Double lastPrice = ControlHelpers.GetSecurityPrice(ctlForwardTest.GetUnderlying(strategy));
	// The requested price is rounded to a tick, using the current price as reference, before it is
	// stored. The rounded value is what futures and options are priced from.
	price = ControlHelpers.RoundToTick(price, lastPrice); ExtensionMethods.SetSecurityPrices(ctlForwardTest.GetUnderlying(strategy), price);
	// A reference price is only overwritten when one already exists for the underlying.
	if (frmSimulation.HasReferencePrice(ctlForwardTest.GetUnderlying(strategy)))
	{
	frmSimulation.SetReferencePrice(ctlForwardTest.GetUnderlying(strategy), price);
	ExtensionMethods.SetSecurityPrices(ctlForwardTest.GetUnderlying(strategy), price);
	}
	if (ctlForwardTest.GetUnderlying(strategy).Futures != null)
	foreach (UnderlyingFuture future in ctlForwardTest.GetUnderlying(strategy).Futures)
	{
	if (future == null) continue;
	// Futures for which CheckDate on their expiry and the day returns true keep their old price.
	if (ctlForwardTest.CheckDate(ControlHelpers.GetExpiryDate(future), date)) continue;
	// The forward price is the net price of the future's own underlying from the day to expiry. It
	// is passed as both the forward and the last argument of CalculateFuturePrice.
	Double forwardPrice = ExtensionMethods.CalculateNetPrice(ExtensionMethods.GetFutureUnderlying(future), date, ControlHelpers.GetExpiryDate(future), ControlHelpers.GetSecurityPrice(ExtensionMethods.GetFutureUnderlying(future)));
	Double futurePrice = frmSimulation.CalculateFuturePrice(future, forwardPrice, ControlHelpers.GetExpiryDate(future), date, ExtensionMethods.GetFutureConstant(future), ControlHelpers.GetSecurityPrice(future), forwardPrice);
	ExtensionMethods.SetSecurityPrices(future, futurePrice);
	ExtensionMethods.SetSecurityPrices(future, futurePrice);
	frmSimulation.SetReferencePrice(future, futurePrice);
	}
	if (ctlForwardTest.GetUnderlying(strategy).Options != null)
	foreach (Option option in ctlForwardTest.GetUnderlying(strategy).Options)
	{
	if (option == null) continue;
	if (ExtensionMethods.GetOptionUnderlying(option) == null) continue;
	if (ctlForwardTest.CheckDate(ControlHelpers.GetExpiryDate(option), date)) continue;
	// Each option is valued from its own underlying, strike, type, expiry, the day and the
	// volatility held by frmSimulation.
	Double optionValue = ctlForwardTest.CalculateOptionValue(ExtensionMethods.GetOptionUnderlying(option), ctlGeneratorPreview.GetStrike(option), ctlForwardTest.GetOptionType(option), ControlHelpers.GetExpiryDate(option), date, frmSimulation.GetVolatility(option));
	ctlGeneratorPreview.SetOptionValue(option, optionValue);
	}
	Boolean changed = false;
	if (strategy.Securities != null)
	{
	List<Security> newSecurities = new List<Security>(); Boolean hasFutures = false;
	foreach (Security security in strategy.Securities)
	{
	// A security is kept only when both date checks return true and it has not been handled on an
	// earlier call.
	if (!ctlForwardTest.CheckDate(ControlHelpers.GetExpiryDate(security), date)) continue;
	if (!ctlForwardTest.CheckDate(ControlHelpers.GetExpiryDate(security), DateTime.MinValue)) continue;
	if (SessionState.ProcessedSecurities.Contains(security)) continue;
	// Recording it in ProcessedSecurities stops the same security from being flattened or
	// announced again on later days.
	newSecurities.Add(security); SessionState.ProcessedSecurities.Add(security);
	hasFutures |= security is UnderlyingFuture;
	}
	if (newSecurities.Count > 0)
	{
	Start();
	if (interactive)
	{
	String message = ctlForwardTest.GetNewSecuritiesText();
	// Names are sorted so the dialog lists them in a stable order.
	String names = String.Join(ControlHelpers.DecodeString(388993134, null, 1, 5L), newSecurities.Select(security => security.Name).OrderBy(name => name));
	message = ControlHelpers.ConcatStrings(message, names);
	System.Windows.Forms.IWin32Window owner = null;
	if (hasFutures)
	{
	message = ControlHelpers.ConcatStrings(message, ctlForwardTest.GetFuturesQuestionText());
	// Only a dialog result of 100 takes this branch; any other answer leaves the futures in the
	// list to be flattened.
	if (ControlHelpers.ShowTask(ctlForwardTest.GetTitleText(), message, new String[] { ctlForwardTest.GetFirstButtonText(), ctlForwardTest.GetSecondButtonText() }, owner, ControlHelpers.DecodeString(388993110, null, 1, 4L), ControlHelpers.DecodeString(388993107, null, 4, 12L), false, ControlHelpers.DecodeString(388993105, null, 6, 13L)) == 100)
	{
	List<UnderlyingFuture> futures = new List<UnderlyingFuture>();
	foreach (Security security in newSecurities)
	{
	UnderlyingFuture future = security as UnderlyingFuture;
	if (future == null) continue;
	DateTime expiry = DateTime.MaxValue;
	// Each new future gets an expiry built from DateTime.MaxValue with AddDays(-1). It is then
	// dropped from newSecurities, so its position is not closed below.
	ctlGeneratorPreview.SetExpiryDate(future, ctlGeneratorPreview.AddDays(ref expiry, -1d));
	futures.Add(future);
	}
	foreach (UnderlyingFuture future in futures)
	newSecurities.Remove(future);
	}
	}
	else
	ctlGeneratorPreview.ShowMessage(ctlForwardTest.GetTitleText(), message, false, owner);
	}
	foreach (Security security in newSecurities)
	{
	// Flat returns the closing trades for the security. Each one is applied through
	// ctlForwardTest, and changed is set even when the list is empty.
	List<Trade> closingTrades = security.Flat(default(OrderSource));
	if (closingTrades != null && closingTrades.Count > 0)
	foreach (Trade trade in closingTrades)
	{
	if (trade == null) continue;
	ctlForwardTest.ApplyTrade(trade);
	}
	changed = true;
	}
	}
	}
	WorkflowExtension workflow = ExtensionMethods.FindStrategyExtension(strategy, typeof(WorkflowExtension)) as WorkflowExtension;
	if (workflow != null)
	if (workflow.Manager != null)
	workflow.Manager.Enabled = true;
	strategy.AtNowAnalysisDate = date;
	DateTime analysisDate = strategy.GetPreferredAnalysisDate();
	// Trade ids are captured before Calculate so that trades created by it can be found
	// afterwards.
	var previousIds = strategy.GetAllTrades().Select(trade => trade.Id).ToList();
	strategy.Calculate(analysisDate, default(StrategyCalculationMode));
	var allTrades = strategy.GetAllTrades();
	var nonFinalizedTrades = strategy.GetAllNonFinalizedTrades(false);
	// New ids that are not also non-finalized are stamped here; non-finalized ones are handled in
	// the next loop. This way no trade is stamped twice.
	foreach (var id in allTrades.Select(trade => trade.Id).Except(previousIds).Except(nonFinalizedTrades.Select(trade => trade.Id)).ToList())
	{
	var newTrade = allTrades.Where(trade => trade.Id == id).FirstOrDefault();
	if (newTrade == null) continue;
	newTrade.FilledDateTime = date;
	changed = true; isReady = true;
	}
	foreach (Trade trade in nonFinalizedTrades)
	{
	// Pending trades are placed as paper trades and dated to the simulated day.
	trade.PlacePaperTrading();
	trade.FilledDateTime = date;
	changed = true; isReady = true;
	}
	if (changed)
	{
	strategy.Changed = true;
	// The second Calculate makes the strategy reflect the fills and closing trades made above, and
	// the flag requests a full redraw.
	strategy.Calculate(analysisDate, default(StrategyCalculationMode));
	m_fullRedrawRequired = true;
	}
	if (interactive)
	{
	payoffControl.AtNowAnalysisDate = date; payoffControl.ResetXZoom();
	}
	isActive = true;
	}
	}
}
