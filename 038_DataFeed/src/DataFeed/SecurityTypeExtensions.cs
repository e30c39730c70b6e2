/*
 * Sorts SecurityType enum values into calls, puts, options, futures and underlyings using
 * extension methods built on hard-coded switch lists. IsOption builds on IsCall and IsPut, and
 * IsUnderlying builds on IsOption and IsFuture, so editing one list can change several answers.
 * Any value missing from every list ends up counted as an underlying. The nested OrderPanel class
 * only holds colours, counters, order requests and WinForms and DotNetBar controls as fields; it
 * has no behaviour of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DataFeed
{
    public static partial class SecurityTypeExtensions
    {
        #region Public Methods
        
        /// <summary>
        /// Returns true only for the listed call variants, across plain, binomial,
        /// finite-difference, barrier, touch, window, warrant and FX call types. Any other value,
        /// including an enum value added later, falls to the default and returns false. So a new
        /// call type must be added here for IsOption to count it.
        /// </summary>
        public static bool IsCall(this SecurityType type)
        {
            switch (type)
            {
                case SecurityType.OPTION_BINARY_CALL:
                case SecurityType.OPTION_BLACKSCHOLES_CALL:
                case SecurityType.OPTION_BINOMIAL_AMERICAN_CALL:
                case SecurityType.OPTION_BINOMIAL_EUROPEAN_CALL:
                case SecurityType.OPTION_BAW_CALL:
                case SecurityType.OPTION_OTC_VANILLA_CALL:
                case SecurityType.OPTION_FINITEDIFF_AMERICAN_CALL:
                case SecurityType.OPTION_FINITEDIFF_EUROPEAN_CALL:
                case SecurityType.OPTION_FUTURE_EUROPEAN_CALL:
                case SecurityType.OPTION_FUTURE_BINOMIAL_CALL:
                case SecurityType.OPTION_BARRIER_KI_CALL:
                case SecurityType.OPTION_BARRIER_KO_CALL:
                case SecurityType.OPTION_TOUCH_CALL:
                case SecurityType.OPTION_SEQUENTIAL_BARRIER_CALL:
                case SecurityType.WARRANT_EUROPEAN_CALL:
                case SecurityType.FX_OPTION_BLACKSCHOLES_CALL:
                case SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX:
                case SecurityType.FX_OPTION_BLACKSCHOLES_CALL_FENDETIX_CRYPTO:
                case SecurityType.FX_OPTION_BINARY_CALL:
                case SecurityType.FX_OPTION_TOUCH_CALL:
                case SecurityType.FX_OPTION_CALL_WINDOW_DOWN_OUT:
                case SecurityType.FX_OPTION_CALL_WINDOW_UP_OUT:
                case SecurityType.FX_OPTION_EUROPEAN_CALL_UP_IN:
                case SecurityType.FX_OPTION_EUROPEAN_CALL_UP_OUT:
                case SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_IN:
                case SecurityType.FX_OPTION_EUROPEAN_CALL_DOWN_OUT:
                case SecurityType.FX_OPTION_BINARY_CALL_WINDOW:
                case SecurityType.FX_OPTION_TOUCH_CALL_WINDOW:
                case SecurityType.FX_OPTION_AMERICAN_CALL_UP_IN:
                case SecurityType.FX_OPTION_AMERICAN_CALL_UP_OUT:
                case SecurityType.FX_OPTION_AMERICAN_CALL_DOWN_IN:
                case SecurityType.FX_OPTION_AMERICAN_CALL_DOWN_OUT:
                case SecurityType.FX_OPTION_OTC_VANILLA_CALL:
                    return true;

                // For example, OPTION_BSM_CALL is not in this list, so IsCall returns false for it
                // even though IsOption returns true.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Mirrors IsCall for put types. No value in the shown lists appears in both IsCall and
        /// IsPut, so for these values at most one of the two returns true.
        /// </summary>
        public static bool IsPut(this SecurityType type)
        {
            switch (type)
            {
                case SecurityType.OPTION_BINARY_PUT:
                case SecurityType.OPTION_BLACKSCHOLES_PUT:
                case SecurityType.OPTION_BINOMIAL_AMERICAN_PUT:
                case SecurityType.OPTION_BINOMIAL_EUROPEAN_PUT:
                case SecurityType.OPTION_BAW_PUT:
                case SecurityType.OPTION_OTC_VANILLA_PUT:
                case SecurityType.OPTION_FINITEDIFF_AMERICAN_PUT:
                case SecurityType.OPTION_FINITEDIFF_EUROPEAN_PUT:
                case SecurityType.OPTION_FUTURE_EUROPEAN_PUT:
                case SecurityType.OPTION_FUTURE_BINOMIAL_PUT:
                case SecurityType.OPTION_BARRIER_KI_PUT:
                case SecurityType.OPTION_BARRIER_KO_PUT:
                case SecurityType.OPTION_TOUCH_PUT:
                case SecurityType.OPTION_SEQUENTIAL_BARRIER_PUT:
                case SecurityType.WARRANT_EUROPEAN_PUT:
                case SecurityType.FX_OPTION_BLACKSCHOLES_PUT:
                case SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX:
                case SecurityType.FX_OPTION_BLACKSCHOLES_PUT_FENDETIX_CRYPTO:
                case SecurityType.FX_OPTION_BINARY_PUT:
                case SecurityType.FX_OPTION_TOUCH_PUT:
                case SecurityType.FX_OPTION_PUT_WINDOW_DOWN_OUT:
                case SecurityType.FX_OPTION_PUT_WINDOW_UP_OUT:
                case SecurityType.FX_OPTION_EUROPEAN_PUT_UP_IN:
                case SecurityType.FX_OPTION_EUROPEAN_PUT_UP_OUT:
                case SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_IN:
                case SecurityType.FX_OPTION_EUROPEAN_PUT_DOWN_OUT:
                case SecurityType.FX_OPTION_BINARY_PUT_WINDOW:
                case SecurityType.FX_OPTION_TOUCH_PUT_WINDOW:
                case SecurityType.FX_OPTION_AMERICAN_PUT_UP_IN:
                case SecurityType.FX_OPTION_AMERICAN_PUT_UP_OUT:
                case SecurityType.FX_OPTION_AMERICAN_PUT_DOWN_IN:
                case SecurityType.FX_OPTION_AMERICAN_PUT_DOWN_OUT:
                case SecurityType.FX_OPTION_OTC_VANILLA_PUT:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Gets its result in two steps: anything IsCall or IsPut accepts counts as an option, and
        /// the switch below accepts a few more. This means a type can be an option while being
        /// neither a call nor a put. For example, OPTION_AON_PUT fails IsCall and IsPut but matches
        /// the switch here, so IsOption returns true.
        /// </summary>
        public static bool IsOption(this SecurityType type)
        {
            // The short-circuit returns before the switch, so the switch only decides values that
            // neither IsCall nor IsPut accepted.
            if (type.IsCall() || type.IsPut())
                return true;

            switch (type)
            {
                case SecurityType.OPTION_BSM_CALL:
                case SecurityType.OPTION_BSM_PUT:
                case SecurityType.OPTION_AON_CALL:
                case SecurityType.OPTION_AON_PUT:
                case SecurityType.FX_OPTION_CALL_WINDOW_DOWN_OUT:
                case SecurityType.FX_OPTION_CALL_WINDOW_UP_OUT:
                case SecurityType.FX_OPTION_PUT_WINDOW_DOWN_OUT:
                case SecurityType.FX_OPTION_PUT_WINDOW_UP_OUT:
                case SecurityType.FX_OPTION_BINARY_CALL_WINDOW:
                case SecurityType.FX_OPTION_BINARY_PUT_WINDOW:
                case SecurityType.FX_OPTION_TOUCH_CALL_WINDOW:
                case SecurityType.FX_OPTION_TOUCH_PUT_WINDOW:
                case SecurityType.OPTION_OTC_VANILLA_CALL:
                case SecurityType.FX_OPTION_OTC_VANILLA_CALL:
                case SecurityType.OPTION_OTC_VANILLA_PUT:
                case SecurityType.FX_OPTION_OTC_VANILLA_PUT:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Counts forwards, bond futures and the volatility and Asian-type index underlyings as
        /// futures as well as UNDERLYING_FUTURE. This affects IsUnderlying, which excludes them.
        /// </summary>
        public static bool IsFuture(this SecurityType type)
        {
            switch (type)
            {
                case SecurityType.UNDERLYING_FUTURE:
                case SecurityType.UNDERLYING_FORWARD:
                case SecurityType.BOND_FUTURE:
                case SecurityType.UNDERLYING_VOLATILITY_INDEX:
                case SecurityType.UNDERLYING_ASIAN_TYPE_INDEX:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Works by exclusion rather than by listing underlyings. Any value that neither IsOption
        /// nor IsFuture accepts returns true, including values not named anywhere in this class.
        /// For example, UNDERLYING_FUTURE gives IsOption false and IsFuture true, so the result is
        /// false.
        /// </summary>
        public static bool IsUnderlying(this SecurityType type)
        {
            return !type.IsOption() && !type.IsFuture();
        }
        
        #endregion        

        /// <summary>
        /// Groups the state of one order display: border and back colours, a refresh counter and
        /// timer, order requests, labels, buttons and panels. Nothing here creates, assigns or
        /// disposes these members, so whatever code fills the instance is responsible for them.
        /// </summary>
        internal sealed class OrderPanel
        {
            /// <summary>
            /// Color is a value type, so an unassigned colour field holds default(Color), which is
            /// Color.Empty, rather than null.
            /// </summary>
            internal Color BorderColor;
            internal Color BackColor;
            /// <summary>
            /// RefreshCount and LegCount are plain ints that start at zero. Nothing in this class
            /// increments or checks them.
            /// </summary>
            internal int RefreshCount;
            /// <summary>
            /// Reference fields such as this request, the timer and the controls stay null until
            /// outside code assigns them, so callers should not assume they are present.
            /// </summary>
            internal OrderRequest Request;
            internal Timer RefreshTimer;
            internal IContainer Components;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label StatusLabel;
            internal LabelX MessageLabel;
            internal PanelEx ContentPanel;
            internal ButtonX ActionButton;
            internal System.Windows.Forms.Label AssetLabel;
            internal System.Windows.Forms.Label SecurityTypeLabel;
            internal System.Windows.Forms.Label BracketTypeLabel;
            internal LabelX DividerLabel;
            internal ButtonX MaxLimitButton;
            internal PanelEx Panel;
            internal Label BrokerParametersLabel;
            internal Label lblBrokerCont;
            internal Label SignedQuantityLabel;
            internal Label lblOrderSideCont;
            internal Label PriceDetailsLabel;
            internal Label lblXCont;
            internal Color LongColor;
            internal Color ShortColor;
            internal Control DetailControl;
            internal ButtonX ExtraButton;
            internal Control KidsLink;
            internal Control cbTAG50mode;
            internal int LegCount;
            internal OrderRequest Order;
            internal OrderRequest OrderRequest;
        }
    }
}
