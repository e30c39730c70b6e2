using System;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using beeUI;
using elbeRen;
using calneVo;

namespace galdaLio.Trades
{
    public partial class Trade : IDisposable
    {
        #region public enums
        /// <summary>
        /// Numeric values identify each field and must stay fixed once assigned; new fields take
        /// the next unused number rather than reusing or renumbering an existing one.
        /// </summary>
        public enum Properties
        {
            // keep it backward compatible

            RequestDateTime = 0,        // datetime

            RequestQuantity = 1,        // double

            RequestPriceType = 2,       // double
            RequestPrice = 3,           // double

            FilledDateTime = 4,         // datetime

            FilledQuantity = 5,         // double
            FilledPrice = 6,            // double

            Notes = 7,                  // string

            Status = 8,                 // Status enum
            Datafeed = 9,               // string
            Symbol = 10,                // string
            Name = 11,                  // string

            BrokerCosts = 12,           // double
            /// <summary>
            /// Amount is the traded money minus BrokerCosts.
            /// </summary>
            Amount = 13,                // double = money - costs

            UnderlyingNetPrice = 14,    // double = net price

            OrderSource = 15,           // OrderSource enum

            CorrectionType = 16,        // CorrectionType enum
            CompletionReason = 17,      // string

            DatafeedOrderID = 18,       // string

            Volatility = 19,            // double

            Delta = 20,                 // double
            Gamma = 21,                 // double
            Theta = 22,                 // double
            Vega = 23,                  // double
            Rho = 24,                   // double

            Completed = 25,             // bool

            Realized = 26,              // realized

            SecurityType = 27,          // SecurityType enum
            Strike = 28,                // double
            Expiry = 29,                // datetime

            // rlz greeks
            DeltaRealized = 30,         // double
            ThetaRealized = 31,         // double
            VegaRealized = 32,          // double
            RhoRealized = 33,           // double
            GammaRealized = 34,         // double

            FilledBid = 35,             // bid
            FilledAsk = 36,             // ask

            FilledSpread = 37,          // spread
            FilledSpreadPercent = 38,   // spread percent

            // add unique ID
            ID = 39,

            // add unique underlying raw price
            UnderlyingRawPrice = 40,

            // add notional exposure for the trade
            NotionalExposure = 41,

            /// <summary>
            /// Exchange rate recorded at fill time, relating the security currency to the amounts
            /// in the fields without the suffix.
            /// </summary>
            FilledExchangeRate = 42,

            // starting from 43 are devoted to property in security currency
            Amount_SecurityCurrency = 43,   // double = money - costs
            Realized_SecurityCurrency = 44,       // realized
            // rlz greeks
            DeltaRealized_SecurityCurrency = 45,         // double
            ThetaRealized_SecurityCurrency = 46,         // double
            VegaRealized_SecurityCurrency = 47,          // double
            RhoRealized_SecurityCurrency = 48,           // double
            GammaRealized_SecurityCurrency = 49,         // double

            // add notional exposure for the trade
            NotionalExposure_SecurityCurrency = 50,

            // bonds
            BondAccruedRateo_SecurityCurrency = 51,
            BondAccruedRateo = 52,

            // trade source
            StrategyName = 53,

            // trade grouping
            PortfolioName = 54,

            DTEdt = 55,                 // datetime (EndDate)
        }
        #endregion

        private void UnlinkFromSecurity()
        {
            // The name only fills the confirmation text, so a trade with no instrument still gets
            // a dialog, with an empty name.
            string name = this.Instrument != null ? this.Instrument.Name : string.Empty;

            // Removal happens only when the dialog returns 100; any other result, including
            // closing the dialog, leaves the trade in the list.
            if (beeUI.beeDialogs.ShowTaskDialog(
                    galdaLio.Resources.Trade.ControlItemDelete,
                    string.Format(galdaLio.Resources.Trade.ControlItemDeleteConfirm, name),
                    new string[] { galdaLio.Resources.Trade.ControlItemYes, galdaLio.Resources.Trade.ControlItemNo },
                    null,
                    galdaLio.Options.OptionBAWCall.DecodeString(4, 3, 1462267966),
                    galdaLio.Options.OptionBAWCall.DecodeString(4, 6, 1462267963),
                    false,
                    galdaLio.Options.OptionBAWCall.DecodeString(3, 5, 1462267960)) == 100)
            {
                // The instrument is read again after the dialog, since it may have changed or been
                // disposed while the modal dialog was open.
                if (this.Instrument != null)
                {
                    // A disposed instrument is skipped, so no removal is attempted on it.
                    if (this.Instrument.IsDisposed == false)
                    {
                        if (this.Instrument.Trades != null)
                        {
                            // Removes this exact trade instance from the security's own list; the
                            // trade object itself is not disposed here.
                            this.Instrument.Trades.RemoveTrade(this, true);
                        }
                    }
                }
            }
        }
    }
}
