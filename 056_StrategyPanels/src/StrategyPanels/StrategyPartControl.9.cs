/*
 * Adds to StrategyPartControl a set of static helpers, each setting or reading a single property
 * on a WinForms or DevComponents control, a grid style, strategy settings or the main form.
 * FuturesSelectionClosure holds what a futures selection dialog's handler needs. When fired, the
 * handler adds to the owner's strategy each chosen future that the strategy does not already hold.
 * Each new future is linked to the captured underlying and given its expiry before real-time data
 * starts. ImportClosure only carries the state of an import: the positions, a completion callback,
 * the owner, the underlying and a flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.UI;
using IxroLio.UI.Forms.Securities;

namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        internal static void SetPopupCalendarOpen<TInput>(TInput input, bool open, short unusedA, int unusedB) where TInput : DateTimeInput
        {
            input.IsPopupCalendarOpen = open;
        }

        internal static void SetMinValue<TInput>(TInput input, double minValue, int unusedA, int unusedB) where TInput : DoubleInput
        {
            input.MinValue = minValue;
        }

        internal static void SetCanvasColor<TPanel>(TPanel panel, Color color, char unusedA, char unusedB) where TPanel : DevComponents.DotNetBar.PanelControl
        {
            panel.CanvasColor = color;
        }

        internal static Form GetMainForm(short unusedA, short unusedB)
        {
            // The cast yields null when MainFormInstance is null and throws InvalidCastException
            // when it holds a non-Form object.
            return (Form)Globals.MainFormInstance;
        }

        internal static void SetBackground<TStyle, TBackground>(TStyle style, TBackground background, short unusedA, short unusedB) where TStyle : VisualStyle where TBackground : Background
        {
            style.Background = background;
        }

        internal static void SetExpandButton<TButton, TStyle>(TStyle style, TButton button, char unusedA, char unusedB) where TButton : BaseTreeButtonVisualStyle where TStyle : TreeButtonVisualStyle
        {
            style.ExpandButton = button;
        }

        internal static object GetControlTag<TControl>(TControl control, char unusedA, int unusedB) where TControl : Control
        {
            return control.Tag;
        }

        /// <summary>
        /// The minutes value is stored as given, with no range check here, so zero or negative
        /// values reach the settings unchanged.
        /// </summary>
        internal static void SetAutoFinalizeInterval<TSettings>(TSettings settings, int minutes, char unusedA, int unusedB) where TSettings : StrategySettings
        {
            settings.AutoFinalizeIntervalMinutes = minutes;
        }

        internal static void SetColumnCount<TPanel>(TPanel panel, int columnCount, char unusedA, short unusedB) where TPanel : TableLayoutPanel
        {
            panel.ColumnCount = columnCount;
        }

        /// <summary>
        /// SelectionForm, Underlying and Owner must all be assigned before OnFuturesSelected runs,
        /// since the handler reads them without null checks.
        /// </summary>
        private sealed class FuturesSelectionClosure
        {
            public frmSelectFutures SelectionForm;

            public Underlying Underlying;

            public StrategyPartControl Owner;

            internal void OnFuturesSelected(object sender, EventArgs e)
            {
                // A null result or one that is not a List<SymbolSelection> ends the handler, so
                // nothing is added to the strategy.
                if (!(SelectionForm.GetSelectedFutures() is List<SymbolSelection> selections))
                {
                    return;
                }
                ChainBinder.GetUnderlying(Underlying, 588, 567);
                foreach (SymbolSelection selection in selections)
                {
                    // The inner loop sets this when an existing security already stands for the
                    // current selection, which keeps duplicate futures out of the strategy.
                    bool alreadyAdded = false;
                    if (Owner.strategy.Securities != null)
                    {
                        foreach (Security security in Owner.strategy.Securities)
                        {
                            // Null entries, baskets and securities failing the two checks below
                            // cannot match a selection, so they are passed over and the search
                            // goes on.
                            if (security == null || ctlBasket.IsBasket(security, 16, '\u0013'))
                            {
                                continue;
                            }
                            if (SecuritySelectionForm.AreSameReference<SymbolSelection, SymbolSelection>(StrategySettingsPanel2.GetSymbolSelection(security, 149, 'ù'), null, 'ο', 'Ϥ'))
                            {
                                continue;
                            }
                            if (ChainBinder.GetUnderlying(security, 45, 86) == null)
                            {
                                continue;
                            }
                            // A result of zero counts as a match. For example, if the strategy
                            // already holds a future whose real-time symbol compares equal to this
                            // selection, the loop stops and that selection is skipped.
                            if (ChainBinder.GetUnderlying(security, 336, 299).CompareRealtimeSymbols(StrategySettingsPanel2.GetSymbolSelection(security, 191, 'Ó'), selection) != 0)
                            {
                                continue;
                            }
                            alreadyAdded = true;
                            break;
                        }
                    }
                    if (alreadyAdded)
                    {
                        continue;
                    }
                    UnderlyingFuture future = (UnderlyingFuture)(object)Resources.CreateUnderlyingFuture(selection, 408, 468);
                    // A selection that yields no future is skipped rather than ending the loop, so
                    // the remaining selections are still handled.
                    if (future == null)
                    {
                        continue;
                    }
                    // The underlying and expiry are set before StartRealTime, and AddSecurity is
                    // the last step, so the strategy receives a future that is already linked and
                    // streaming.
                    future.Underlying = Underlying;
                    future.ExpiryDate = selection.EffectiveExpiry;
                    future.StartRealTime(true);
                    Owner.strategy.AddSecurity(future);
                }
            }
        }

        private sealed partial class ImportClosure
        {
            public List<ImportPosition> ImportPositions;

            /// <summary>
            /// This callback takes CompletionCallbackArgs and is stored alongside the positions,
            /// the owner and the underlying it relates to.
            /// </summary>
            public Action<CompletionCallbackArgs> OnImported;

            public StrategyPartControl Owner;

            public Underlying Underlying;

            public bool IsImported;
        }
    }
}
