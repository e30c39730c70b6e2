/*
 * Two layout methods on the panel each return at once if the control is disposed or being
 * disposed, and otherwise delegate to another panel method. A static constructor makes sure that a
 * handler from AssemblyResolver is attached to the AppDomain's ResourceResolve event once per
 * process, before any instance exists. The remaining generic static methods each read or assign
 * one property on the object passed first, with the type parameter constrained so that property is
 * reachable.
 */
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI;
using System;
using System.Windows.Forms;

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel : AbstractPartControl
    {
        /// <summary>
        /// The disposal check keeps a late call, such as one queued before teardown, from touching
        /// controls that are already released.
        /// </summary>
        private void ApplyPrimaryLayout()
        {
            if (this.IsDisposed || this.Disposing)
                return;
            this.ShowFuturesSelector();

        }

        /// <summary>
        /// Same guard as the primary layout, so calling this on a closed panel does nothing.
        /// </summary>
        private void ApplySecondaryLayout()
        {
            if (this.IsDisposed || this.Disposing)
                return;
            this.AddUnderlyingFromSymbols();

        }

        /// <summary>
        /// The runtime runs this once, on the first use of the type, so the resolver is attached
        /// before any instance or static member is used.
        /// </summary>
        static GammaScalpingPanel()
        {
            EnsureResourceResolver();
        }

        /// <summary>
        /// Uses double-checked locking: the first test skips the lock after setup, and the second
        /// test inside the lock stops a thread that waited there from subscribing again.
        /// </summary>
        internal static void EnsureResourceResolver()
        {
            if (hasCachedSettings)
                return;
            lock (typeof(GammaScalpingPanel))
            {
                if (hasCachedSettings)
                    return;
                // The flag is set before subscribing, so any later caller returns early even if it
                // passes the outer check at once.
                hasCachedSettings = true;
                AppDomain.CurrentDomain.ResourceResolve += AssemblyResolver.ResolveAssembly;
            }
        }
        internal static void AssignUnderlying<TFuture, TUnderlying>(TFuture future, TUnderlying underlying, char unusedA, short unusedB) where TFuture : galdaLio.Underlyings.UnderlyingFuture where TUnderlying : galdaLio.Underlyings.Underlying
        {
            future.Underlying = underlying;
        }
        /// <summary>
        /// MemoryStream.ToArray copies the whole buffer contents, independent of the stream's
        /// current Position.
        /// </summary>
        internal static byte[] ToByteArray<TStream>(TStream stream, short unusedA, short unusedB) where TStream : System.IO.MemoryStream
        {
            return stream.ToArray();
        }
        internal static void SetHighlightStatus<TStrategy>(TStrategy strategy, bool value, short unusedA, int unusedB) where TStrategy : galdaLio.GammaScalping
        {
            strategy.HighlightStatus = value;
        }
        internal static System.Windows.Forms.ComboBox.ObjectCollection GetComboItems<TCombo>(TCombo comboBox, short unusedA, char unusedB) where TCombo : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            return comboBox.Items;
        }
        internal static bool ReadHasBasketTrades<TContext>(TContext context, int unusedA, int unusedB) where TContext : galdaLio.Strategies.StrategyContext
        {
            return context.HasBasketTrades;
        }
        /// <summary>
        /// Assigns Visible, so a true value shows the control and false hides it.
        /// </summary>
        internal static void SetControlState<TControl>(TControl control, bool value, short unusedA, char unusedB) where TControl : System.Windows.Forms.Control
        {
            control.Visible = value;
        }
        /// <summary>
        /// The 'as' cast gives null for any value that is not a string, so passing, say, a boxed
        /// number sets Text to null and not to its digits.
        /// </summary>
        internal static void SetControlText<TControl, TValue>(TControl control, TValue value, char unusedA, char unusedB) where TControl : System.Windows.Forms.Control where TValue : class
        {
            control.Text = value as string;
        }
        internal static galdaLio.Strategies.GammaScalpingPut GetPut<TStrategy>(TStrategy strategy, int unusedA, int unusedB) where TStrategy : galdaLio.GammaScalping
        {
            return strategy.Put;
        }
        internal static galdaLio.Strategies.GammaScalpingStatus GetStatus<TStrategy>(TStrategy strategy, char unusedA, int unusedB) where TStrategy : galdaLio.GammaScalping
        {
            return strategy.Status;
        }
        /// <summary>
        /// Returns the control's Visible property, which is the counterpart read of
        /// SetControlState.
        /// </summary>
        internal static bool ReadControlFlag<TControl>(TControl control, short unusedA, int unusedB) where TControl : System.Windows.Forms.Control
        {
            return control.Visible;
        }
        internal static galdaLio.Strategies.StrategySettings GetSettings<TContext>(TContext context, short unusedA, short unusedB) where TContext : galdaLio.Strategies.StrategyContext
        {
            return context.Settings;
        }
        internal static string GetTradingClass<TOption>(TOption option, char unusedA, short unusedB) where TOption : galdaLio.Options.Option
        {
            return option.TradingClass;
        }
        internal static galdaLio.Underlyings.Underlying GetTradeUnderlying<TStrategy>(TStrategy strategy, char unusedA, char unusedB) where TStrategy : galdaLio.GammaScalping
        {
            return strategy.TradeUnderlying;
        }
        internal static void SetDisplayIndex<TColumn>(TColumn column, int displayIndex, char unusedA, char unusedB) where TColumn : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.DisplayIndex = displayIndex;
        }
    }
}
