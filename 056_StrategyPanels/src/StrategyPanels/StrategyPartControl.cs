/*
 * Binds one strategy context to a set of child panels (properties, basket, strategy data, a full
 * or simple chain, and charts) and exposes several handler lists that callers can subscribe to.
 * Assigning Strategy moves the security-added subscription from the old context to the new one,
 * passes the context to each child, sets up the chain's expiry and filters from the context's view
 * settings before handing it the strategy, and then redraws. The Add and Remove method pairs keep
 * multicast handler lists in eventSlots fields and in priceChangedHandler. They update those lists
 * with compare-and-swap loops, so concurrent callers do not overwrite each other's changes.
 */
using System;
using System.ComponentModel;
using System.Threading;
using DevComponents.DotNetBar;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Payoff.Controls;
using IxroLio.Chain.Controls;
using IxroLio.Strategy.UI;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Classes;

namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
    {
    	public IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal PropertiesPanel;
    	public IxroLio.Strategy.Controls.Basket.ctlBasket Basket;
    	private DevComponents.DotNetBar.SuperTabItem strategyTab;
    	public IxroLio.Payoff.Controls.ctlChartsCompound ChartsCompound;
    	internal IxroLio.Strategy.UI.CtlStrategyDataCompound StrategyData;
    	private DevComponents.DotNetBar.PanelEx ContentPanel;
    	private DevComponents.DotNetBar.ExpandableSplitter splitter;
    	internal IxroLio.Chain.Controls.ctlChain ChainControl;
    	internal IxroLio.Chain.Controls.CtlSimpleChain SimpleChainControl;
    	internal bool IsReady;
    	private IxroLio.Strategy.Controls.ctlStrategy strategyControl;
    	private readonly double splitRatio;
    	/// <summary>
    	/// Holds the handler list kept by AddRedrawn and RemoveRedrawn; it is null while nobody is
    	/// subscribed.
    	/// </summary>
    	private EventHandler priceChangedHandler;
    	private elbeRen.OptionCalc.OnCreateOptionsEvaluatorDelegate optionsEvaluatorFactory;
    	private System.ComponentModel.IContainer components;
    	/// <summary>
    	/// Holds the handler lists for the other pairs: ChainChanged uses ExpandHandler,
    	/// PayoffChanged uses CollapseHandler, StrategyChanged uses ResizeHandler, Closing uses
    	/// DockHandler and Loaded uses LayoutHandler. An Add method and its Remove method must keep
    	/// pointing at the same field.
    	/// </summary>
    	private TradesPanel.SplitterLayout eventSlots;
    	[Browsable(false)]
    	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    	public override galdaLio.Strategies.StrategyContext Strategy
    	{
    		get { return strategy; }
    		set
    		{
    			if (!ReferenceEquals(strategy, null))
    			{
    				// A freshly built delegate still removes the earlier subscription, because
    				// delegates compare equal by target and method. Since the handler is added
    				// again further down, assigning the same context twice leaves one
    				// subscription, not two.
    				strategy.OnSecurityAdded -= new EventHandler<EventArgs>(ImportPositions);
    			}
    			// The field is updated before the children, because the chain block below reads
    			// strategy to choose an expiry.
    			strategy = value;
    			StrategyData.Strategy = value;
    			PropertiesPanel.Strategy = value;
    			Basket.Strategy = value;
    			// The full chain takes priority: the simple chain receives the context only when
    			// ChainControl is null. When both are null, no chain is updated.
    			if (!ReferenceEquals(ChainControl, null))
    			{
    				// The chain selects the first expiry. It gets null when the context is null or
    				// has no expiries, for example after the strategy is cleared.
    				if (!ReferenceEquals(strategy, null) && !ReferenceEquals(strategy.Expiries, null) && strategy.Expiries.Count > 0)
    					ChainControl.SelectedExpiry = strategy.Expiries[0];
    				else
    					ChainControl.SelectedExpiry = null;
    				// Filters are applied before ChainControl.Strategy is assigned, so the chain
    				// receives its expiry, strike and custom filters ahead of the new strategy. A
    				// strategy without ChainViewSettings keeps whatever filters the chain already had.
    				if (!ReferenceEquals(value, null) && !ReferenceEquals(value.ChainViewSettings, null))
    				{
    					// The strike count, expiry count and custom filter lists below are all
    					// read from this new settings object rather than from
    					// value.ChainViewSettings directly.
    					var viewSettings =
    						new ChainViewSettings(value.ChainViewSettings);
    					int numStrikes =
    						ImportPosition.GetValueAS(TradesPanel.GetNumStrikes(viewSettings, 330, 258), 33, 295, 352);
    					numStrikes = VolatilityPromptForm.LargerOf(numStrikes, 5, 'Â', 197);
    					StrategySettingsPanel.SetNumExpiries(ChainControl, VolatilityPromptForm.GetExpiryCount(viewSettings, 880, '\u0321'), 528, 565);
    					IxroLio.Strategy.Resources.ctlTrades_it.SetNumStrikes(ChainControl, numStrikes, 150, 'ß');
    					ChainControl.SetCustomFilterExpiries(viewSettings.CustomExpiries);
    					ChainControl.SetCustomFilterStrikes(viewSettings.CustomStrikes);
    				}
    				ChainControl.Strategy = value;
    			}
    			else if (!ReferenceEquals(SimpleChainControl, null))
    				SimpleChainControl.Strategy = value;
    			ChartsCompound.Strategy = value;
    			if (!ReferenceEquals(value, null))
    				value.OnSecurityAdded += new EventHandler<EventArgs>(ImportPositions);
    			// Runs on every assignment, including null, once every child already holds the new
    			// value.
    			FullRedraw();
    		}
    	}
    	/// <summary>
    	/// Ignores both arguments and only forwards to OnLoadEx.
    	/// </summary>
    	private void OnInitialized(object e, EventArgs args) => OnLoadEx();
    	
    	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    	public IxroLio.Strategy.Controls.ctlStrategy StrategyControl
    	{
    		get { return strategyControl; }
    		set { strategyControl = value; }
    	}
    	
    	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    	public bool ChartsVisible
    	{
    		get { return ChartsCompound.Visible; }
    		set { ChartsCompound.Visible = value; }
    	}

    	/// <summary>
    	/// With a chain control present, the answer is whether it lists any items. Otherwise the
    	/// nullable count is compared with zero: a missing context, underlying or options chain
    	/// gives null, and null &gt; 0 is false, so the result is false. A count of 3 gives true.
    	/// </summary>
    	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    	public bool HasOptions { get { return ChainControl != null ? ChainControl.ChainItemsCount > 0 : (strategy != null && strategy.MainUnderlying != null && strategy.MainUnderlying.OptionsChain != null ? strategy.MainUnderlying.OptionsChain.RootSymbol.CollectionCount() : (int?)null) > 0; } }
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void AddChainChanged(EventHandler handler)
    	{
    		// Reads the current list, builds a combined copy, and publishes it only if the field
    		// still holds what was read. If another thread changed the field in between,
    		// CompareExchange returns that newer value, the loop condition sees a mismatch, and
    		// the combine is retried on it.
    		object obj = eventSlots.ExpandHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			// The as-cast yields null when no handler is stored yet; Delegate.Combine with a
    			// null first argument just returns the new handler.
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Combine(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.ExpandHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void RemoveChainChanged(EventHandler handler)
    	{
    		// Same retry loop as the add methods. Delegate.Remove returns null once the last
    		// handler is removed, and returns the list unchanged if the handler was never added.
    		object obj = eventSlots.ExpandHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Remove(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.ExpandHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void AddPayoffChanged(EventHandler handler)
    	{
    		// Same compare-and-swap pattern, applied to the CollapseHandler slot.
    		object obj = eventSlots.CollapseHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Combine(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.CollapseHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void RemovePayoffChanged(EventHandler handler)
    	{
    		// Removes from CollapseHandler, the slot that AddPayoffChanged fills.
    		object obj = eventSlots.CollapseHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Remove(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.CollapseHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void AddRedrawn(EventHandler handler)
    	{
    		// Uses the instance field rather than an eventSlots slot; the retry logic is otherwise
    		// identical.
    		object obj = priceChangedHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Combine(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref priceChangedHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void RemoveRedrawn(EventHandler handler)
    	{
    		// Removes from priceChangedHandler, the field that AddRedrawn fills.
    		object obj = priceChangedHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Remove(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref priceChangedHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void AddStrategyChanged(EventHandler handler)
    	{
    		// Same compare-and-swap pattern, applied to the ResizeHandler slot.
    		object obj = eventSlots.ResizeHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Combine(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.ResizeHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void RemoveStrategyChanged(EventHandler handler)
    	{
    		// Removes from ResizeHandler, the slot that AddStrategyChanged fills.
    		object obj = eventSlots.ResizeHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Remove(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.ResizeHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void AddClosing(EventHandler handler)
    	{
    		// Same compare-and-swap pattern, applied to the DockHandler slot.
    		object obj = eventSlots.DockHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Combine(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.DockHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void RemoveClosing(EventHandler handler)
    	{
    		// Removes from DockHandler, the slot that AddClosing fills.
    		object obj = eventSlots.DockHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Remove(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.DockHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    	
    	[System.Runtime.CompilerServices.SpecialName]
    	public void AddLoaded(EventHandler handler)
    	{
    		// Same compare-and-swap pattern, applied to the LayoutHandler slot.
    		object obj = eventSlots.LayoutHandler;
    		object obj2;
    		do
    		{
    			obj2 = obj;
    			var eventHandler = (EventHandler) ((Delegate) obj2 as EventHandler);
    			var value = (EventHandler) Delegate.Combine(eventHandler, handler as EventHandler);
    			obj = Interlocked.CompareExchange(ref eventSlots.LayoutHandler, value as EventHandler, eventHandler);
    		} while (obj != obj2);
    	}
    }
    
}
