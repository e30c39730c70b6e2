/*
 * Nested helper types and static wrappers for the gamma exposure panel. ContextCallbackState holds
 * a strategy context and its panel so that a parameterless Run can apply that strategy later.
 * ColorNotifier passes a pair of ints and a looked-up color to a callback, but only while the
 * panel's legend or axis flag is set. Each static method forwards one call to a framework, SQLite
 * or strategy API and returns its result, and none of them reads its key parameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.UI;
using System.Threading;
using EasyScript.Data;
using IxroLio.GammaExposure.Classes;
using System.Reflection;
using beeTheoreticals.RiskFreeRate;
using System.Data.SQLite;
using OpenInterest;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposurePanel : AbstractPartControl
    {
        /// <summary>
        /// Owner and Context must both be set before Run is called, because Run hands Context to
        /// Owner.ApplyStrategy and a null Owner throws. The static constructor runs the resolver
        /// setup before the type is first used.
        /// </summary>
        private sealed class ContextCallbackState
        {
            public galdaLio.Strategies.StrategyContext Context;
            public GammaExposurePanel Owner;
            public ContextCallbackState() { }
            internal void Run() => Owner.ApplyStrategy(Context);
            [System.Security.SecuritySafeCritical] static ContextCallbackState() { IxroLio.GammaExposure.Resources.CtlViewGammaExposure.InitializeResolver(); }
        }

        private sealed class ColorNotifier
        {
            public GammaExposurePanel Owner;
            public Action<int, int, Color> ColorCallback;

            [System.Security.SecuritySafeCritical] static ColorNotifier() { IxroLio.GammaExposure.Resources.CtlViewGammaExposure.InitializeResolver(); }

            public ColorNotifier() { }

            /// <summary>
            /// Returns without calling back while the legend is hidden. Otherwise it looks up a
            /// color and passes it with the two ints to ColorCallback, which must be set.
            /// </summary>
            internal void RaiseColorA(int first, int second)
            {
                Color color;
                if (!Owner.IsLegendVisible)
                    return;

                color = GammaExposureCharts.GammaExposureCalculator.GetNamedColor(668, 675);
                ColorCallback(first, second, color);
            }

            /// <summary>
            /// Works the same way as RaiseColorA, but it is gated on axis visibility and uses a
            /// different color lookup.
            /// </summary>
            internal void RaiseColorB(int first, int second)
            {
                Color color;
                if (!Owner.IsAxisVisible)
                    return;

                color = GammaExposureCharts.GammaExposureCalculator.GetNamedColor(105, 41);
                ColorCallback(first, second, color);
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string[] GetResourceNames<TAssembly>(TAssembly assembly, short keyA, short keyB) where TAssembly : System.Reflection.Assembly
        {
            return assembly.GetManifestResourceNames();
        }

        /// <summary>
        /// Casts the result of ExecuteReader, so a command that returns anything other than a
        /// SQLiteDataReader throws InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Data.SQLite.SQLiteDataReader RunReader<TCommand>(TCommand command, int keyA, int keyB) where TCommand : System.Data.Common.DbCommand
        {
            return (System.Data.SQLite.SQLiteDataReader)command.ExecuteReader();
        }

        /// <summary>
        /// Casts the result of BeginTransaction in the same way, so only a SQLite connection works
        /// here.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static System.Data.SQLite.SQLiteTransaction OpenTransaction<TConnection>(TConnection connection, short keyA, char keyB) where TConnection : System.Data.Common.DbConnection
        {
            return (System.Data.SQLite.SQLiteTransaction)connection.BeginTransaction();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetParameterValue<TParameter, TValue>(TParameter parameter, TValue value, int keyA, short keyB) where TParameter : System.Data.Common.DbParameter
        {
            parameter.Value = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Threading.Thread GetCurrentThread(int keyA, int keyB)
        {
            return System.Threading.Thread.CurrentThread;
        }

        [System.Security.SecuritySafeCritical]
        internal static DateTime UnixTimeToDate(ulong unixTime, short keyA, int keyB)
        {
            return calneVo.Extensions.GetDateTimeFromUnixTimestamp(unixTime);
        }

        /// <summary>
        /// Blocks the calling thread for the whole interval, so calling it on the UI thread freezes
        /// the panel.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SleepFor(int milliseconds, char keyA, int keyB)
        {
            System.Threading.Thread.Sleep(milliseconds);
        }

        /// <summary>
        /// Returns the price the user entered as the main underlying price rather than any
        /// calculated value.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static double GetUnderlyingPrice<TContext>(TContext context, short keyA, char keyB) where TContext : galdaLio.Strategies.StrategyContext
        {
            return context.UserDefinedMainUnderlyingPrice;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.TableLayoutControlCollection GetPanelControls<TPanel>(TPanel panel, int keyA, short keyB) where TPanel : System.Windows.Forms.TableLayoutPanel
        {
            return panel.Controls;
        }

        /// <summary>
        /// Assigns the role directly to the control with no checks, so the new role replaces any
        /// earlier one.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetAccessibleRole<TControl>(TControl control, System.Windows.Forms.AccessibleRole role, char keyA, int keyB) where TControl : System.Windows.Forms.Control
        {
            control.AccessibleRole = role;
        }
    }
}
