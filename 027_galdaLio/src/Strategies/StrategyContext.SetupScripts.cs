/*
 * Runs a fixed series of fourteen SQL statements against a SQLite connection that the caller
 * supplies, and reports success as a Boolean. RunSetupScripts is the only method in this part of
 * StrategyContext; it builds each statement's text from helper calls, runs it with
 * ExecuteNonQuery, and disposes the command before moving on to the next. The statements run
 * strictly in the order written, so a later one can rely on the effects of earlier ones. The first
 * exception stops the sequence, is logged through Logger.Iceberg, and turns the result into false.
 */
using zalneBex;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Portfolio;
using galdaLio.Underlyings;
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region private methods

        /// <summary>
        /// Returns true only when every one of the fourteen commands has run without throwing, and
        /// false for a null connection or any exception. The method does not open the connection,
        /// so the caller must pass one that is already open; with a closed connection the first
        /// ExecuteNonQuery fails and control ends up in the catch below. It opens no transaction
        /// either, so when a later command fails, nothing here undoes the commands that already
        /// ran.
        /// </summary>
        private static Boolean RunSetupScripts(SQLiteConnection a)
        {
            // Starts as false and is set to true only after the last command, so any early exit or
            // exception leaves false as the result.
            Boolean b = default;
            // These locals are declared as ICloneable, Object and DbCommand, but each one holds a
            // SQLiteCommand, which implements ICloneable and derives from DbCommand. That is why
            // every use below casts back to SQLiteCommand.
            ICloneable d, e, f;
            Object k;
            ICloneable p, s, t, u;
            DbCommand v;
            Object x, y;
            DbCommand @as, br;
            Object bw;
            Exception by;
            // One try covers the whole sequence, so a failure in any command's construction,
            // execution or disposal skips all the commands after it.
            try
            {
                // A null connection is rejected before any command is built, and nothing is logged
                // in that case.
                if (a == null)
                {
                    return false;
                }
                // First statement. Its text is composed by nested BuildKey calls over decoded
                // string pieces, each call also taking a character and an integer argument, and
                // the command is bound to the connection a.
                d = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(Resources.Strategy.GetString(5, typeof(OptionCall), 1625828521), Loader.AssemblyResolver.DecodeString(6, 6,
                330495728, null), 'ʣ', 681), Loader.AssemblyResolver.DecodeString(1, 9, 330495503, null), '˶', 764), Loader.AssemblyResolver.DecodeString(1, 1, 330495529,
                null), 'Ƕ', 508), Loader.AssemblyResolver.DecodeString(4, 5, 330495578, null), 'ȕ', 543), Loader.AssemblyResolver.DecodeString(0, 4, 330495565, null), 'ɖ', 604), Loader.AssemblyResolver.DecodeString(5,
                3, 330495607, null), 'ń', 334), Loader.AssemblyResolver.DecodeString(5, 2, 330495589, null), '\u0094', 158), a);
                // The finally ensures the command is disposed even when ExecuteNonQuery throws;
                // the exception then continues to the outer catch. The affected-row count returned
                // by ExecuteNonQuery is ignored here and in every later step.
                try
                {
                    ((SQLiteCommand)d).ExecuteNonQuery();
                }
                finally
                {
                    // A command that reaches this point was constructed successfully, so this
                    // check passes whenever the finally runs. The same pattern, sometimes written
                    // as an is test, repeats for each command below.
                    if ((SQLiteCommand)d != null)
                    {
                        (d as SQLiteCommand).Dispose();
                    }
                }
                // Second statement, the longest BuildKey chain of the first group. It runs only
                // after the first command has completed and been disposed.
                e = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(
                PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(
                PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(OptionBAWCall.DecodeString(10, 3, 1462271208), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227729, 2, 11L), 'ͱ', 891),
                galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227831, 1, 12L), 'Ǘ', 477), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227880, 5, 5L),
                'ˤ', 750), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227430, 5, 10L), 'Ĩ', 290), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227475, 1,
                1L), 'x', 114), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227532, 8, 14L), 'ǖ', 476), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227195,
                0, 1L), 'Ȗ', 540), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227238, 2, 9L), '\u008B', 129), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227302, 5, 3L), 'ˣ', 745), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195227356, 2,
                1L), 'Â', 200), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222789, 8, 8L), 'b', 104), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222948, 8,
                3L), ',', 38), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195223017, 1, 2L), '̼', 822), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222547, 7,
                13L), ',', 38), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222600, 0, 3L), 'm', 103), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222659,
                1, 13L), 'I', 67), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222323, 1, 12L), 'ͭ', 871), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222372,
                1, 0L), 'ɜ', 598), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222456, 8, 13L), 'ϡ', 1003), a);
                // Same execute-then-dispose pattern; a throw here leaves the first statement's
                // effects in place and skips the other twelve.
                try
                {
                    ((SQLiteCommand)e).ExecuteNonQuery();
                }
                finally
                {
                    if ((SQLiteCommand)e != null)
                    {
                        (e as SQLiteCommand).Dispose();
                    }
                }
                // Third statement, built from a single BuildKey call that joins two looked-up
                // pieces.
                f = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PortfolioViewHistoryDataSettings.DecodeString(356347022, 13, 0, null),
                FXOptionFendetixBlackScholesPut.DecodeLookupString(6, typeof(StrategyMonetaryExchangeMode), 1921020203), 'ϝ', 983), a);
                try
                {
                    ((SQLiteCommand)f).ExecuteNonQuery();
                }
                finally
                {
                    if ((SQLiteCommand)f != null)
                    {
                        (f as SQLiteCommand).Dispose();
                    }
                }
                // Fourth statement, composed by a deep chain of BuildKey calls in which the
                // innermost piece comes from GetCachedString and each outer layer adds one
                // ResolveString piece.
                k = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(
                PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(Loader.OptionVolatilitySnapshot.GetCachedString(3,
                1, 3, 1108842080), FXOptionDoubleTouchWindow.ResolveString(4, 4, 827614931), 'ǟ', 469), FXOptionDoubleTouchWindow.ResolveString(8, 15, 827614966),
                'ɔ', 606), FXOptionDoubleTouchWindow.ResolveString(8, 9, 827614849), 'ǖ', 476), FXOptionDoubleTouchWindow.ResolveString(3, 13, 827614885), 'ͥ',
                879), FXOptionDoubleTouchWindow.ResolveString(2, 11, 827614490), 'ʆ', 652), FXOptionDoubleTouchWindow.ResolveString(6, 11, 827614507), '@', 74),
                FXOptionDoubleTouchWindow.ResolveString(8, 10, 827614608), '\u000F', 5), FXOptionDoubleTouchWindow.ResolveString(4, 7, 827614283), 'ϧ', 1005),
                FXOptionDoubleTouchWindow.ResolveString(6, 10, 827614270), 'Q', 91), FXOptionDoubleTouchWindow.ResolveString(8, 14, 827614361), 'Ǳ', 507),
                FXOptionDoubleTouchWindow.ResolveString(1, 12, 827620163), '\u0341', 843), FXOptionDoubleTouchWindow.ResolveString(2, 14, 827620146), 'ª', 160), FXOptionDoubleTouchWindow.ResolveString(2, 10, 827620248), 'ķ', 317), FXOptionDoubleTouchWindow.ResolveString(7, 2, 827619909), '˸', 754), FXOptionDoubleTouchWindow.ResolveString(8, 5, 827619877),
                'ô', 254), FXOptionDoubleTouchWindow.ResolveString(4, 2, 827620074), '\u035D', 855), FXOptionDoubleTouchWindow.ResolveString(7, 2, 827620015), 'ȝ', 535),
                FXOptionDoubleTouchWindow.ResolveString(5, 13, 827619692), 'ű', 379), FXOptionDoubleTouchWindow.ResolveString(7, 14, 827619638), 'ð', 250), FXOptionDoubleTouchWindow.ResolveString(0, 10, 827619836), 'Γ', 921), FXOptionDoubleTouchWindow.ResolveString(7, 0, 827619760), 'T', 94),
                FXOptionDoubleTouchWindow.ResolveString(7, 0, 827619435), 'Ǡ', 490), FXOptionDoubleTouchWindow.ResolveString(4, 5, 827619543), 'ʯ', 677), FXOptionDoubleTouchWindow.ResolveString(0, 3, 827619518), 'ø', 242), a);
                try
                {
                    ((SQLiteCommand)k).ExecuteNonQuery();
                }
                finally
                {
                    if ((SQLiteCommand)k != null)
                    {
                        (k as SQLiteCommand).Dispose();
                    }
                }
                // Fifth statement. Its text comes straight from one DecodeString call, with no
                // BuildKey composition.
                p = new SQLiteCommand(WarrantPut.DecodeString(5, 35494173, null), a);
                try
                {
                    ((SQLiteCommand)p).ExecuteNonQuery();
                }
                finally
                {
                    // The is test is false only for null, so here it acts as the same null guard
                    // used in the other finally blocks.
                    if (p is SQLiteCommand)
                    {
                        (p as SQLiteCommand).Dispose();
                    }
                }
                // Sixth statement, composed by four nested BuildKey calls.
                s = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(
                PutCallParity.BuildKey<String, String>(Resources.Strategy.GetString(8, typeof(Loader.AssemblyResolver), 1625828595), Loader.AssemblyResolver.DecodeString(7, 6, 330495376, null), 'ʈ', 642), Loader.AssemblyResolver.DecodeString(1, 15, 330495430, null), 'ƭ', 423), Loader.AssemblyResolver.DecodeString(6, 15,
                330495284, null), 'ʧ', 685), Loader.AssemblyResolver.DecodeString(0, 10, 330495342, null), 'Ϲ', 1011), a);
                try
                {
                    ((SQLiteCommand)s).ExecuteNonQuery();
                }
                finally
                {
                    if (s is SQLiteCommand)
                    {
                        (s as SQLiteCommand).Dispose();
                    }
                }
                // Seventh statement, made from one BuildKey call over two pieces.
                t = new SQLiteCommand(PutCallParity.BuildKey<String, String>(OptionBAWCall.DecodeString(12, 2, 1462271137),
                galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222500, 1, 14L), 'Ɂ', 587), a);
                try
                {
                    ((SQLiteCommand)t).ExecuteNonQuery();
                }
                finally
                {
                    if (t is SQLiteCommand)
                    {
                        (t as SQLiteCommand).Dispose();
                    }
                }
                // Eighth statement, made from one BuildKey call that joins a settings lookup with
                // a DecodeLookupString piece.
                u = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PortfolioViewHistoryDataSettings.DecodeString(356347073, 8, 8, null),
                FXOptionFendetixBlackScholesPut.DecodeLookupString(5, typeof(FXOptionDoubleTouch), 1921020168), 'ɫ', 609), a);
                try
                {
                    ((SQLiteCommand)u).ExecuteNonQuery();
                }
                finally
                {
                    if ((SQLiteCommand)u != null)
                    {
                        (u as SQLiteCommand).Dispose();
                    }
                }
                // Ninth statement, made from two nested BuildKey calls over three pieces.
                v = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(Loader.OptionVolatilitySnapshot.GetCachedString(7, 0,
                19, 1108842041), FXOptionDoubleTouchWindow.ResolveString(5, 13, 827621201), '\u008F', 133), FXOptionDoubleTouchWindow.ResolveString(4, 4,
                827621182), '͒', 856), a);
                try
                {
                    ((SQLiteCommand)v).ExecuteNonQuery();
                }
                finally
                {
                    if (v is SQLiteCommand)
                    {
                        (v as SQLiteCommand).Dispose();
                    }
                }
                // Tenth statement, made from five nested BuildKey calls over six pieces taken from
                // three different lookup helpers.
                x = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(
                PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(WarrantPut.DecodeString(1, 35494315, null),
                Loader.AssemblyResolver.DecodeString(1, 15, 330495382, null), '\u034F', 837), FXOptionPutWindowBarrierUpIn.LookupString(2, 6, 1070610493), 'Ǖ', 479), FXOptionPutWindowBarrierUpIn.LookupString(8, 9, 1070610548), '|', 118), Loader.AssemblyResolver.DecodeString(5, 8, 330495287, null), '˼', 758), Loader.AssemblyResolver.DecodeString(8, 5,
                330495334, null), 'p', 122), a);
                try
                {
                    ((SQLiteCommand)x).ExecuteNonQuery();
                }
                finally
                {
                    if (x is SQLiteCommand)
                    {
                        (x as SQLiteCommand).Dispose();
                    }
                }
                // Eleventh statement, made from six nested BuildKey calls over seven pieces.
                y = new SQLiteCommand(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String,
                String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(PutCallParity.BuildKey<String, String>(Resources.Strategy.GetString(5,
                typeof(PutCallParity), 1625828143), Loader.AssemblyResolver.DecodeString(5, 2, 330495378, null), 'ë', 225),
                FXOptionPutWindowBarrierUpIn.LookupString(7, 13, 1070610488), 'ʒ', 664), Loader.AssemblyResolver.DecodeString(7, 3, 330495169, null), '˵',
                767), Loader.AssemblyResolver.DecodeString(6, 14, 330495014, null), 'Ŵ', 382), Loader.AssemblyResolver.DecodeString(5, 1, 330495287, null), '͔', 862),
                Loader.AssemblyResolver.DecodeString(7, 11, 330495337, null), '\u0010', 26), a);
                try
                {
                    ((SQLiteCommand)y).ExecuteNonQuery();
                }
                finally
                {
                    if ((SQLiteCommand)y != null)
                    {
                        (y as SQLiteCommand).Dispose();
                    }
                }
                // Twelfth statement. Unlike the earlier ones, its text is the plain String.Concat
                // of six pieces in order, with no character or integer arguments involved.
                @as = new SQLiteCommand(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(
                OptionBAWCall.DecodeString(8, 8, 1462271315), Loader.AssemblyResolver.DecodeString(2, 2, 330495381, null)),
                FXOptionPutWindowBarrierUpIn.LookupString(0, 5, 1070610495)), galdaLio.Underlyings.UnderlyingForward.DecodeString(1195222036, 1, 4L)), Loader.AssemblyResolver.DecodeString(1, 1, 330495283,
                null)), Loader.AssemblyResolver.DecodeString(7, 12, 330495337, null)), a);
                try
                {
                    ((SQLiteCommand)@as).ExecuteNonQuery();
                }
                finally
                {
                    if (@as is SQLiteCommand)
                    {
                        (@as as SQLiteCommand).Dispose();
                    }
                }
                // Thirteenth statement, the plain concatenation of eleven pieces. Each
                // DecodeLookupString call here is given a type argument together with its numbers.
                br = new SQLiteCommand(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(
                String.Concat(String.Concat(PortfolioViewHistoryDataSettings.DecodeString(356347001, 20, 6, null), Loader.AssemblyResolver.DecodeString(6, 11, 330495377, null)), FXOptionPutWindowBarrierUpIn.LookupString(1, 10, 1070610494)),
                FXOptionFendetixBlackScholesPut.DecodeLookupString(8, typeof(PortfolioViewPayoffSettings), 1921020250)), FXOptionFendetixBlackScholesPut.DecodeLookupString(5, typeof(FXOptionDoubleNoTouchWindow),
                1921020640)), FXOptionFendetixBlackScholesPut.DecodeLookupString(1, typeof(PortfolioLayout), 1921020428)), FXOptionFendetixBlackScholesPut.DecodeLookupString(1, typeof(Loader.IOptionPosition), 1921020481)),
                FXOptionFendetixBlackScholesPut.DecodeLookupString(7, typeof(PortfolioData), 1921020822)), Loader.AssemblyResolver.DecodeString(7, 6, 330495285,
                null)), FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(Underlying), 1921020712)), FXOptionFendetixBlackScholesPut.DecodeLookupString(1,
                typeof(PortfolioData), 1921020765)), a);
                try
                {
                    ((SQLiteCommand)br).ExecuteNonQuery();
                }
                finally
                {
                    if ((SQLiteCommand)br != null)
                    {
                        (br as SQLiteCommand).Dispose();
                    }
                }
                // Fourteenth and last statement: a GetCachedString piece followed by ten
                // ResolveString pieces, joined with String.Concat in that order.
                bw = new SQLiteCommand(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(String.Concat(
                String.Concat(String.Concat(Loader.OptionVolatilitySnapshot.GetCachedString(4, 6, 11, 1108842188),
                FXOptionDoubleTouchWindow.ResolveString(3, 8, 827621367)), FXOptionDoubleTouchWindow.ResolveString(5, 3, 827621270)),
                FXOptionDoubleTouchWindow.ResolveString(3, 9, 827620946)), FXOptionDoubleTouchWindow.ResolveString(5, 4, 827620875)),
                FXOptionDoubleTouchWindow.ResolveString(0, 2, 827621058)), FXOptionDoubleTouchWindow.ResolveString(1, 8, 827620995)),
                FXOptionDoubleTouchWindow.ResolveString(0, 11, 827620679)), FXOptionDoubleTouchWindow.ResolveString(8, 1, 827620622)),
                FXOptionDoubleTouchWindow.ResolveString(1, 1, 827620807)), FXOptionDoubleTouchWindow.ResolveString(0, 5, 827620745)), a);
                // If this final command throws, the flag below is never set, so the method reports
                // failure even though the first thirteen statements have already run.
                try
                {
                    ((SQLiteCommand)bw).ExecuteNonQuery();
                }
                finally
                {
                    if ((SQLiteCommand)bw != null)
                    {
                        (bw as SQLiteCommand).Dispose();
                    }
                }
                // Reached only when all fourteen commands have executed and been disposed without
                // an exception.
                b = true;
            }
            catch (Exception ex)
            {
                by = ex;
                // The caught exception is passed to the logger whole, and it is not rethrown, so
                // callers learn about the failure only through the false result.
                Logger.Iceberg.Error(by);
                // Set explicitly even though b is still false at this point, because b = true is
                // the last statement in the try.
                b = false;
            }
            // The single exit for both the success path and the failure path; only the
            // null-connection check leaves the method earlier.
            return b;
        }

        #endregion
    }
}
