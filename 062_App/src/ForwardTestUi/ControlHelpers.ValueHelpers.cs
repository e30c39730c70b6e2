/*
 * Helpers for the forward-test control that each wrap one framework call (stream length, binary
 * write, thread sleep, date ticks or parts, random doubles, string indexing), plus small nested
 * classes that carry state for it. ForwardState groups an enabled flag, lists of strategy,
 * security and trade properties, and a callback. DelegateCache pairs static delegate slots with
 * instance methods of matching signatures that read security names and trade ids through
 * ChartHelper. ControlDisposer tears down the owning control's parts and then calls its Dispose2.
 * SnapshotHolder and ContextHolder keep a captured state, or a context with its control and
 * callback, for later use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

using galdaLio;
using galdaLio.Strategies;

namespace ForwardTestUi
{
    internal sealed partial class ControlHelpers : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Reads Length from the given stream, so it throws whatever that stream throws when it
        /// does not support seeking.
        /// </summary>
        internal static long MeasureStreamLength<T0>(T0 stream, char key, int salt) where T0 : Stream
        {
            return stream.Length;
        }

        /// <summary>
        /// Writes one Boolean through the writer's own Write overload.
        /// </summary>
        internal static void WriteBoolean<T0>(T0 writer, bool value, short key, char salt) where T0 : BinaryWriter
        {
            writer.Write(value);
        }

        /// <summary>
        /// Blocks the calling thread; on a UI thread this freezes the control for the given time.
        /// </summary>
        internal static void SleepBriefly(int milliseconds, char key, short salt)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Takes the date by ref only to read it; the ticks are 100-nanosecond intervals since
        /// 0001-01-01.
        /// </summary>
        internal static long GetTicks(ref DateTime date, short key, short salt)
        {
            return date.Ticks;
        }

        internal static double NextRandomValue<T0>(T0 random, int key, int salt) where T0 : Random
        {
            return random.NextDouble();
        }

        /// <summary>
        /// Picks the date part from key and salt: (salt ^ key) - 63 gives 0 for Month, 1 for Minute
        /// and 2 for Second. For example key 0 and salt 64 give 64 - 63 = 1, so the minute is
        /// returned. Any other result returns 13.
        /// </summary>
        internal static int GetDateComponent(ref DateTime date, short key, char salt)
        {
            switch ((salt ^ key) - 63)
            {
                case 0:
                    return date.Month;
                case 1:
                    return date.Minute;
                case 2:
                    return date.Second;
                default:
                    return 13;
            }
        }

        /// <summary>
        /// The argument is cast with as, so a non-string yields null and indexing it throws
        /// NullReferenceException; an index outside the string throws IndexOutOfRangeException.
        /// </summary>
        internal static char GetCharAt<T0>(T0 text, int index, int key, int salt) where T0 : class
        {
            return (text as string)[index];
        }

        /// <summary>
        /// Uses the same as-string cast, so non-string input throws NullReferenceException; a start
        /// index equal to the length returns an empty string.
        /// </summary>
        internal static string SubstringFrom<T0>(T0 text, int startIndex, int key, int salt) where T0 : class
        {
            return (text as string).Substring(startIndex);
        }

        private sealed class ForwardState
        {
            public bool IsEnabled;
            public List<StrategyContext.Properties> StrategyProperties;
            public List<Security.Properties> SecurityProperties;
            public List<galdaLio.Trades.Trade.Properties> TradeProperties;
            public Action Callback;
        }

        [Serializable]
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<ForwardState, ForwardState> SnapshotSelector;
            public static Func<Security, string> SecurityNameSelector;
            public static Func<string, string> IdentitySelector;
            public static Func<galdaLio.Trades.Trade, Guid> TradeIdSelector;
            public static Func<galdaLio.Trades.Trade, Guid> TradeReferenceSelector;
            public static Func<galdaLio.Trades.Trade, Guid> TradeGroupSelector;

            /// <summary>
            /// Matches SnapshotSelector's signature.
            /// </summary>
            internal ForwardState SelectSnapshot(ForwardState state)
            {
                return null;
            }

            /// <summary>
            /// Matches SecurityNameSelector and returns the name ChartHelper reads for the
            /// security.
            /// </summary>
            internal string SecurityKey(Security security)
            {
                return ChartHelper.GetSecurityName<Security>(security, 'ë', 235);
            }

            internal string IdentityText(string text)
            {
                return text;
            }

            /// <summary>
            /// The three trade methods call the same ChartHelper accessor and differ only in the
            /// key and salt they pass, which decide which id comes back.
            /// </summary>
            internal Guid TradeGuid(galdaLio.Trades.Trade trade)
            {
                return ChartHelper.GetTradeObjectId<galdaLio.Trades.Trade>(trade, 318, 'ď');
            }

            internal Guid TradeReference(galdaLio.Trades.Trade trade)
            {
                return ChartHelper.GetTradeObjectId<galdaLio.Trades.Trade>(trade, 190, '\u008F');
            }

            internal Guid TradeGroup(galdaLio.Trades.Trade trade)
            {
                return ChartHelper.GetTradeObjectId<galdaLio.Trades.Trade>(trade, 747, '˚');
            }
        }

        private sealed class ControlDisposer
        {
            public ControlHelpers Owner;
            public bool Disposing;

            /// <summary>
            /// Releases the strategy through ChartStyleHelper before any part is disposed. Each
            /// later step disposes one part only if it is set, then nulls the field, so a second
            /// run skips the parts already disposed. The strategy and the components container are
            /// disposed after the parts that may use them.
            /// </summary>
            internal void DisposeParts()
            {
                ChartStyleHelper.ReleaseStrategy<StrategyContext>(Owner.strategy, 735, 700);

                if (Owner.forwardTestState.StopSignal != null)
                {
                    IxroLio.WhatIf.Resources.ctlForwardTest.DisposeWaitHandle<WaitHandle>(Owner.forwardTestState.StopSignal, 'ϰ', 1017);
                    Owner.forwardTestState.StopSignal = null;
                }

                if (Owner.chartPart != null)
                {
                    ChartHelper.DisposeComponent<Component>(Owner.chartPart, 807, 800);
                    Owner.chartPart = null;
                }

                if (Owner.forwardTestState.strategyTrades != null)
                {
                    ChartHelper.DisposeComponent<Component>(Owner.forwardTestState.strategyTrades, 953, 958);
                    Owner.forwardTestState.strategyTrades = null;
                }

                if (Owner.payoffChart != null)
                {
                    IxroLio.WhatIf.Resources.ctlForwardTest.RunPayoffAction<IxroLio.Payoff.Controls.ctlSimplePayoff>(Owner.payoffChart, '̋', 776);
                    Owner.payoffChart = null;
                }

                if (Owner.mixedLegsPanel != null)
                {
                    ChartHelper.DisposeComponent<Component>(Owner.mixedLegsPanel, 262, 257);
                    Owner.mixedLegsPanel = null;
                }

                if (Owner.strategyProperties != null)
                {
                    ChartHelper.DisposeComponent<Component>(Owner.strategyProperties, 405, 402);
                    Owner.strategyProperties = null;
                }

                if (Owner.forwardTestState.Chart != null)
                {
                    ChartHelper.DisposeComponent<Component>(Owner.forwardTestState.Chart, 602, 605);
                    Owner.forwardTestState.Chart = null;
                }

                if (Owner.forwardTestState.curveEditor != null)
                {
                    ChartHelper.DisposeComponent<Component>(Owner.forwardTestState.curveEditor, 549, 546);
                    Owner.forwardTestState.curveEditor = null;
                }

                if (Owner.strategy != null)
                {
                    Owner.strategy.Dispose();
                    Owner.strategy = null;
                }

                if (Owner.forwardTestState.components != null)
                {
                    Owner.forwardTestState.components.Dispose();
                    Owner.forwardTestState.components = null;
                }

                // Hands the Disposing flag on to the owner's own dispose logic, which runs last.
                Owner.Dispose2(Disposing);
            }
        }

        private sealed class SnapshotHolder
        {
            public ForwardState Snapshot;

            /// <summary>
            /// Stores the state and always returns true, so the method can serve as a predicate
            /// that records what it is given.
            /// </summary>
            internal bool CaptureSnapshot(ForwardState state)
            {
                Snapshot = state;
                return true;
            }
        }

        private sealed partial class ContextHolder
        {
            public StrategyContext Context;
            public ControlHelpers Control;
            public Action Callback;
        }
    }
}
