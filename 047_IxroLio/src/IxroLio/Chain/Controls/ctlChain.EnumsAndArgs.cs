/*
 * Defines the chain control's display modes and starting layouts, plus two event-argument types
 * for setting an option's price or volatility. Each argument type keeps its option and number in
 * one private valuation field rather than in fields of its own. Each also carries a Handled flag
 * that the args themselves never read.
 */
using System;
using galdaLio.Options;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain : AbstractPartControl
    {
        /// <summary>
        /// Values are implicit integers in declared order, so Chain is 0 and
        /// ChainModeSingleStrategy is 5; inserting a member renumbers every later one.
        /// </summary>
        public enum ChainControlMode
        {
            Chain,
            Comparison,
            WhatIf,
            // the modes ctlChain.ColumnChooser/.Commands/.GridEvents/.ChainUpdate test
            Normal,
            Preview,
            ChainModeSingleStrategy
        }

        /// <summary>
        /// Also implicitly numbered from zero, so CHAIN is 0 and VOLUME is 6; reordering changes
        /// any stored or cast values.
        /// </summary>
        public enum ChainInitialLayout
        {
            CHAIN,
            COMPARISON,
            EXTENDED_CHAIN,
            EXTENDED_COMPARISON,
            WHATIF,
            EXTENDED_WHATIF,
            VOLUME
        }
    }

    /// <summary>
    /// Option and Price both go through the single valuation field, while Column is stored on its
    /// own.
    /// </summary>
    public class OnOptionChainSetOptionPriceEventArgs : EventArgs
    {
        private ChainColumns column;

        private bool handled;

        private IxroLio.Chain.Resources.ctlChain.OptionValuation valuation;

        public ChainColumns Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
            }
        }

        /// <summary>
        /// Reads and writes go straight to valuation.OptionContract; the args keep no separate
        /// option field.
        /// </summary>
        public Option Option
        {
            get
            {
                return valuation.OptionContract;
            }
            set
            {
                valuation.OptionContract = value;
            }
        }

        public double Price
        {
            get
            {
                return valuation.Premium;
            }
            set
            {
                valuation.Premium = value;
            }
        }

        /// <summary>
        /// A plain flag that starts false, as bool fields default to false, and stays false until a
        /// handler sets it.
        /// </summary>
        public bool Handled
        {
            get
            {
                return handled;
            }
            set
            {
                handled = value;
            }
        }

        public OnOptionChainSetOptionPriceEventArgs()
        {
        }
    }

    /// <summary>
    /// Same layout as the price args but without a Column; Option and Volatility also share the one
    /// valuation field.
    /// </summary>
    public class OnOptionChainSetOptionVolatilityEventArgs : EventArgs
    {
        private bool handled;

        private IxroLio.Chain.Resources.ctlChain.OptionValuation valuation;

        public Option Option
        {
            get
            {
                return valuation.OptionContract;
            }
            set
            {
                valuation.OptionContract = value;
            }
        }

        public double Volatility
        {
            get
            {
                return valuation.Premium;
            }
            set
            {
                valuation.Premium = value;
            }
        }

        public bool Handled
        {
            get
            {
                return handled;
            }
            set
            {
                handled = value;
            }
        }

        public OnOptionChainSetOptionVolatilityEventArgs()
        {
        }
    }
}
