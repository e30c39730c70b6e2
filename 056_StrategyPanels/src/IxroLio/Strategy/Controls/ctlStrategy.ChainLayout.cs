/*
 * Event handlers that copy one chain control's layout or filters to the other chain controls this
 * strategy control can reach, plus layout commands forwarded to the strategy host. Each handler
 * collects up to three chains (the host's chain, the comparison view's chain and the extended
 * chain form's chain), leaving out any that are null. It then applies the sender's values to every
 * collected chain except the sender itself, provided both helper checks return false. The filter
 * handler also stores the sender's filter values in the strategy's chain view settings.
 */
using galdaLio.Strategies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxroLio.Strategy.Classes;
using IxroLio.UI;
using IxroLio.Chain.Controls;
using StrategyPanels;

namespace IxroLio.Strategy.Controls
{
    public partial class ctlStrategy : AbstractPartControl
    {
        private void ApplyChainLayout(object sender, EventArgs e)
        {
            // Senders that are not a ctlChain are ignored.
            if (sender is ctlChain chain)
            {
                // If the only chain available is the sender, the list holds just that chain, the
                // loop skips it and nothing changes.
                var chains = new List<ctlChain>();
                if (strategyHost != null && strategyHost.ChainControl != null)
                    chains.Add(strategyHost.ChainControl);
                if (portfolioForm.ComparisonView != null && portfolioForm.ComparisonView.chain != null)
                    chains.Add(portfolioForm.ComparisonView.chain);
                if (extendedChainForm != null && extendedChainForm.chain != null)
                    chains.Add(extendedChainForm.chain);
                    
                // The layout is read once before the loop, so every target receives the same
                // value.
                var layout = chain.GetCurrentChainLayout();
                foreach (var c in chains)
                {
                    // The sender is excluded, so it never reapplies its own layout.
                    if (c is ctlChain otherChain && !ImportPosition.FocusControl<Control>(otherChain, 140, 251) && !PriceFilterDialog.IsControlUsable<Control>(otherChain, 540, 531) && otherChain != chain)
                    {
                        otherChain.SetLayout(layout, true);
                    }
                }
            }
        }

        /// <summary>
        /// Gestisce l'evento per applicare i filtri di selezione delle opzioni
        /// </summary>
        private void ApplyChainFilters(object sender, EventArgs e)
        {
            if (sender is ctlChain chain)
            {
                var chains = new List<ctlChain>();
                if (strategyHost != null && strategyHost.ChainControl != null)
                    chains.Add(strategyHost.ChainControl);
                if (portfolioForm.ComparisonView != null && portfolioForm.ComparisonView.chain != null)
                    chains.Add(portfolioForm.ComparisonView.chain);
                if (extendedChainForm != null && extendedChainForm.chain != null)
                    chains.Add(extendedChainForm.chain);
                    
                // Expiries and strikes are read once, then passed to each target and also stored
                // on the strategy below.
                var expiries = chain.GetCustomFilterExpiries();
                var strikes = chain.GetCustomFilterStrikes();
                
                foreach (var c in chains)
                {
                    if (c is ctlChain otherChain && !ImportPosition.FocusControl<Control>(otherChain, 570, 589) && !PriceFilterDialog.IsControlUsable<Control>(otherChain, 643, 652) && otherChain != chain)
                    {
                        otherChain.SetAllFilters(chain.NumExpiries, chain.NumStrikesFromATM, expiries, strikes);
                    }
                }

                // Settings are written only when a strategy exists and the helper returns non-null
                // settings; the helper is then called again for the assignment.
                if (strategy != null)
                {
                    if (SecurityBasketControl.GetChainViewSettings<StrategyContext>(strategy, 'ʇ', 'ʍ') != null)
                    {
                        SecurityBasketControl.GetChainViewSettings<StrategyContext>(strategy, 'ȳ', 'ȹ').NumExpiries = chain.NumExpiries;

                        strategy.ChainViewSettings.NumStrikes = chain.NumStrikesFromATM;
                        strategy.ChainViewSettings.CustomExpiries = expiries;
                        strategy.ChainViewSettings.CustomStrikes = strikes;
                    }
                }
            }
        }

        /// <summary>
        /// Calls strategyHost.LoadLayout and does nothing when the host is null.
        /// </summary>
        public void SaveStrategyLayout()
        {
            if (strategyHost != null) strategyHost.LoadLayout();
        }

        /// <summary>
        /// Calls strategyHost.SaveLayout and does nothing when the host is null.
        /// </summary>
        public void LoadStrategyLayout()
        {
            if (strategyHost != null) strategyHost.SaveLayout();
        }

        /// <summary>
        /// Calls strategyHost.ApplyLayout and does nothing when the host is null.
        /// </summary>
        public void SetCurrentStrategyLayoutAsDefault()
        {
            if (strategyHost != null) strategyHost.ApplyLayout();
        }

        /// <summary>
        /// Calls strategyHost.CreateDefaultLayout and does nothing when the host is null.
        /// </summary>
        public void SetDefaultStrategyLayout()
        {
            if (strategyHost != null) strategyHost.CreateDefaultLayout();
        }
    }
}
