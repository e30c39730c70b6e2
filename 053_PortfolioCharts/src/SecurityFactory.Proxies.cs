/*
 * Static generic wrappers each pass one property read, property write, event removal or method
 * call to a typed first argument, but only when two small integer or char arguments pass a check
 * of the form (a ^ b) - constant == 0. When the check fails, setters and void calls do nothing and
 * reference-returning wrappers return null. Color wrappers return the default Color, the bool
 * wrapper returns false and the break-even wrapper returns a fixed literal. Type parameters
 * limited only to class are cast through object to the concrete type before use. The wrappers keep
 * no state and can be called in any order.
 */
using System;
using System.Text;
using System.Windows.Forms;
using calneVo;

namespace PortfolioCharts
{
    internal sealed partial class SecurityFactory : SecurityPricer
    {
        /// <summary>
        /// Only the XOR of x and y matters, not their order; for example x = 40 and y = 4 give 44,
        /// which passes.
        /// </summary>
        internal static void SetButtonChecked<T0>(T0 btn, bool check, short x, short y) where T0 : DevComponents.DotNetBar.ButtonX
        {
            switch ((y ^ x) - 44)
            {
                case 0:
                    btn.Checked = check;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the black brush only when contractId ^ side equals 97, so contractId = 0 with
        /// side 'a' qualifies; any other pair yields null rather than a default brush.
        /// </summary>
        internal static System.Drawing.Brush ResolveBrush(int contractId, char side)
        {
            object brush = null;

            switch ((contractId ^ side) - 97)
            {
                case 0:
                    brush = System.Drawing.Brushes.Black;
                    break;
                default:
                    break;
            }

            // The as cast returns the null from a failed check instead of throwing.
            return brush
                as System.Drawing.Brush;
        }

        internal static void SetDataPointToolTip<T0, T1>(T1 vw, T0 cp, short x, char y)
            where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties
        {
            switch ((y ^ x) - 20)
            {
                case 0:
                    // The cast through object throws InvalidCastException when cp is not a string,
                    // while a null cp is assigned as a null tooltip.
                    vw.ToolTip = (string)(object)cp;
                    break;

                default:
                    break;
            }
        }

        internal static System.Drawing.Color GetBreakDownBackColor<T0>(T0 vw, short color, char x) where T0 : galdaLio.Portfolio.PortfolioViewBreakDownSettings
        {
            var ret_color = new System.Drawing.Color();

            // Two selector values are accepted: an XOR result of 68 picks the top colour and 69
            // the bottom one, so color = 69 with x = 0 takes the bottom branch; anything else
            // gives an empty Color.
            switch ((color ^ x) - 68)
            {
                case 0:
                    ret_color = vw.BackgroundTopColor;
                    break;

                case 1:
                    ret_color = vw.BackgroundBottomColor;
                    break;

                default:
                    ret_color = new System.Drawing.Color();
                    break;
            }

            return ret_color;
        }

        /// <summary>
        /// Unlike the break-down variant, only the bottom background colour can be read here, and
        /// color ^ x must equal 5.
        /// </summary>
        internal static System.Drawing.Color GetHistogramBackColor<T0>(T0 vw, char color, char x) where T0 : galdaLio.Portfolio.PortfolioViewMarginsHistogramSettings
        {
            var ret_color = new System.Drawing.Color();

            switch ((color ^ x) - 5)
            {
                case 0:
                    ret_color = vw.BackgroundBottomColor;
                    break;

                default:
                    ret_color = new System.Drawing.Color();
                    break;
            }

            return ret_color;
        }
      
        internal static double GetBreakEvenPercent<T0>(T0 opt, short percent, char x) where T0 : galdaLio.Options.Option
        {
            switch ((x ^ percent) - 100)
            {
                case 0:
                    return opt.BreakEvenPercent;

                default:
                    // When the check fails the option is not read at all, and this fixed literal
                    // is returned in its place.
                    return 1.435914163296096;
            }
        }

        /// <summary>
        /// The operands in the XOR are in a different order from its neighbours, but XOR is
        /// commutative, so swapping x and color gives the same result.
        /// </summary>
        internal static System.Drawing.Color GetNegativeValueColor<T0>(T0 vw, short color, int x) where T0 : galdaLio.Portfolio.PortfolioViewLegs
        {
            var ret_color = new System.Drawing.Color();

            switch ((x ^ color) - 17)
            {
                case 0:
                    ret_color = vw.NegativeValueColor;
                    break;

                default:
                    ret_color = new System.Drawing.Color();
                    break;
            }

            return ret_color;
        }       

        /// <summary>
        /// Removes cbk from OnDividendPayment only when x ^ index is 122; a cbk that is not of that
        /// delegate type throws InvalidCastException at the cast.
        /// </summary>
        internal static void UnsubscribeDividendPayment<T0, T1>(T1 pd, T0 cbk, short index, int x) where T1 : galdaLio.Portfolio.PortfolioData
        {
            switch ((x ^ index) - 122)
            {
                case 0:
                    // The delegate type is sealed, which C# refuses as a constraint (CS0701): the cast stands in for it.
                    pd.OnDividendPayment -= (galdaLio.Portfolio.PortfolioData.OnDividendPaymentDelegate)(object)cbk;
                    break;

                default:
                    break;
            }
        }

		/// <summary>
		/// The key is cast to string before the lookup, so a key of another type throws; a failed
		/// check skips the lookup and returns null without touching the resource manager.
		/// </summary>
		internal static string LookupResourceString<T0, T1>(T1 rm, T0 key, short x, int y) where T0 : class where T1 : System.Resources.ResourceManager
		{
            object value = null;

            switch ((x ^ y) - 103)
            {
                case 0:
                    value = rm.GetString((string)(object)key);
                    break;
                default:
                    break;
            }

            return 
                value 
                as string;
        }

        /// <summary>
        /// Reads InfoBar only when x ^ ib is 124; the as cast then returns null both for a failed
        /// check and for a null InfoBar.
        /// </summary>
        internal static IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData GetInfoBar<T0>(T0 rr, int ib, char x) where T0 : IxroLio.Payoff.Controls.ctlXHistoryRiskReward
        {
            object info_bar = null;

            switch ((x ^ ib) - 124)
            {
                case 0:
                    info_bar = rr.InfoBar;
                    break;

                default:
                    break;
            }

            return
                info_bar 
                as IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData; 
        }

        internal static void SetReferenceUnderlying<T0, T1>(T1 sp, T0 val, char key, short x) where T0 : class where T1 : galdaLio.Portfolio.PortfolioSimulationParameters
        {
            switch ((x ^ key) - 33)
            {
                case 0:
                    // The value is cast through object to string, so null passes through and
                    // values of any other type throw.
                    sp.ReferenceUnderlying = (string)(object)val;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// index_x is the value written, while step_x and key form the check, so index_x plays no
        /// part in it.
        /// </summary>
        internal static void SetWizardHeaderIndent<T0>(T0 wz, int index_x, short step_x, int key) where T0: DevComponents.DotNetBar.Wizard
        {
            switch ((key ^ step_x) - 87)
            {
                case 0:
                    wz.HeaderDescriptionIndent = index_x;
                    break;

                default:
                    break;
            }            
        }

        internal static bool IsGridContainerOnScreen<T0>(T0 gr, char index_x, int step_x) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            // new bool() is false, so a failed check reports the container as not on screen.
            bool value = new bool();

            switch ((index_x ^ step_x) - 26)
            {
                case 0:
                    value = gr.IsOnScreen;
                    break;

                default:
                    break;
            }

            return value;
        }

        internal static string GetExceptionMessage<T0>(T0 ex, int key, short x, int y) where T0 : System.Exception
		{
            object text = null;

            switch ((y ^ x) - 111)
            {
                case 0:
                    // key is passed to ExtendedMessage as its argument and plays no part in the
                    // check, which uses only x and y.
                    text = ex.ExtendedMessage(key);
                    break;

                default:
                    break;
            }

            return 
                text 
                as string;
        }

        /// <summary>
        /// val has no constraint, so any object can be serialized; the wrapper neither flushes nor
        /// closes jw.
        /// </summary>
        internal static void SerializeToJson<T0, T1, T2>(T1 js, T0 jw, T2 val, char key, char x) where T0 : Newtonsoft.Json.JsonWriter where T1 : Newtonsoft.Json.JsonSerializer
        {
            switch ((key ^ x) - 4)
            {
                case 0:
                    js.Serialize(jw, val);
                    break;

                default:
                    break;
            }
        }

        internal static void LogErrorFormat<T0, T1, T2>(T0 lg, T1 key, T2 val, short x, short y) where T0 : zalneBex.Logger where T1 : class
        {
            switch ((y ^ x) - 51)
            {
                case 0:
                    // The key string is used as the format and val as its only argument; a key
                    // that is not a string throws at the cast.
                    lg.ErrorFormat((string)(object)key, val);
                    break;

                default:
                    break;
            }
        }

    }
}
