/*
 * Turns a gamma scalping status value into the text and the color the panel shows for it. Most
 * statuses map straight to a fixed text from CtlSettingsAndStatus. Working is the exception: it
 * looks up the current strategy and its gamma scalping object through AssemblyResolver and
 * Resources, then puts the resulting wait-cycle count into a formatted message. The color is
 * picked separately, and independently of the text, by grouping statuses into three sets that use
 * panel color fields.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IxroLio.GammaScalping.Properties;
using galdaLio.Strategies;
using IxroLio.GammaScalping.Resources;
using IxroLio.UI;
using calneVo;
using beeUI;

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : AbstractPartControl
    {
        /// <summary>
        /// Each listed status returns its own text. A status not listed here, such as one added to
        /// the enum later, falls through to the default branch rather than throwing.
        /// </summary>
        private string StatusText(GammaScalpingStatus gStatus)
        {
            switch (gStatus)
            {
                case GammaScalpingStatus.Ready:
                    return CtlSettingsAndStatus.Stt3();
                case GammaScalpingStatus.Working:
                    // The lookup can fail at either step. If GetStrategy returns null,
                    // GetGammaScalping is skipped. If either result is null, q becomes 0, so a
                    // Working panel with no strategy still shows the message with 0 instead of
                    // raising a NullReferenceException.
                    var context = AssemblyResolver.GetStrategy(this, 'ϵ', 1009);
                    var gammaScalping = context == null ? null : Resources.GetGammaScalping(context, 638, 573);
                    long q = gammaScalping == null ? 0 : AssemblyResolver.GetWaitCycle(gammaScalping, 'þ', 'á');
                    // The text from Mt2 is used as the format string, and q is its only argument,
                    // so that text decides where and how the count appears.
                    return string.Format(CtlSettingsAndStatus.Mt2(), q);
                case GammaScalpingStatus.Complete:
                    return CtlSettingsAndStatus.Stt4();
                case GammaScalpingStatus.Stopped:
                    return CtlSettingsAndStatus.MsgStopped();
                case GammaScalpingStatus.ErrorPreparingLegs:
                    return CtlSettingsAndStatus.M1();
                case GammaScalpingStatus.InProfitWaitingClose:
                    return CtlSettingsAndStatus.MsgInProfitWaitingClose();
                case GammaScalpingStatus.SentNewOrdersWhileClosing:
                    return CtlSettingsAndStatus.MsgSentNewOrdersWhileClosing();
                case GammaScalpingStatus.SentNewOrdersWhileOpening:
                    return CtlSettingsAndStatus.MsgSentNewOrdersWhileOpening();
                case GammaScalpingStatus.Opening:
                    return CtlSettingsAndStatus.Stt7();
                case GammaScalpingStatus.Closing:
                    return CtlSettingsAndStatus.Stt8();
                case GammaScalpingStatus.Halted:
                    return CtlSettingsAndStatus.Stt9();
                case GammaScalpingStatus.WaitingExecution:
                    return CtlSettingsAndStatus.Stt10();
                case GammaScalpingStatus.StoppedWithError:
                    return CtlSettingsAndStatus.Stt11();
                case GammaScalpingStatus.WaitingPreHedge:
                    return CtlSettingsAndStatus.Stt20();
                case GammaScalpingStatus.Paused:
                    return CtlSettingsAndStatus.Stt75();
                case GammaScalpingStatus.CreatingLeg:
                    return CtlSettingsAndStatus.Stt96();
                case GammaScalpingStatus.WaitingSms:
                    return CtlSettingsAndStatus.No_sms();
                case GammaScalpingStatus.OrdersIgnored:
                    return CtlSettingsAndStatus.MsgOrdersIgnored();
                case GammaScalpingStatus.MissedDeadline:
                    return CtlSettingsAndStatus.Stt65();
                case GammaScalpingStatus.CreatingLegs:
                    return CtlSettingsAndStatus.Stt81();
                case GammaScalpingStatus.PausedAlgo:
                    return CtlSettingsAndStatus.Stt76();
                case GammaScalpingStatus.NotValidDelta:
                    return CtlSettingsAndStatus.Stt77();
                case GammaScalpingStatus.NotValidSigma:
                    return CtlSettingsAndStatus.Stt78();
                case GammaScalpingStatus.MissedBackDeadline:
                    return CtlSettingsAndStatus.Stt64();
                default:
                    // This fallback makes every enum value produce some text, taken from
                    // calneVo.Extensions.EnumToString, even if it has no entry above.
                    return calneVo.Extensions.EnumToString(gStatus);
            }
        }

        /// <summary>
        /// Only the color is chosen here; callers pair it with StatusText for the same status.
        /// </summary>
        private Color StatusColor(GammaScalpingStatus gStatus)
        {
            switch (gStatus)
            {
                case GammaScalpingStatus.Working:
                case GammaScalpingStatus.Complete:
                case GammaScalpingStatus.InProfitWaitingClose:
                    {
                        return normalForeColor;
                    }

                // These three statuses get activeColor.
                case GammaScalpingStatus.OrdersIgnored:
                case GammaScalpingStatus.NotValidDelta:
                case GammaScalpingStatus.NotValidSigma:
                    {
                        return activeColor;
                    }

                // Every status not matched above uses headerBackColor. This includes Ready,
                // Stopped, Paused and the error states, so adding a new status leaves it with this
                // color unless it is listed.
                default:
                    {
                        return headerBackColor;
                    }
            }
        }
    }   
}
