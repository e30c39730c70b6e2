/*
 * Small helper objects that hold the state their methods need. One collects distinct expiry dates
 * from strategy contexts, fills a combo box with them, reports whether a combo's dates differ from
 * them and applies settings to the owner's combos. Another forwards a stored combo and date to the
 * owner, and others select parts of key-value pairs or test a key against an inclusive range.
 */
#define TRACE

using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxroLio.Payoff.Resources;
using Support;
#pragma warning disable 1591

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Returns only the key, so it can be passed as a selector, for example when ordering
            /// points by their key.
            /// </summary>
            internal double SelectKey(KeyValuePair<double, double> e)
            {
                return e.Key;
            }

            internal CurrencyDescription SelectValue(KeyValuePair<int, CurrencyDescription> e)
            {
                return e.Value;
            }
        }

        /// <summary>
        /// Minimum and Maximum must be set before IsWithinRange is used.
        /// </summary>
        private sealed class PayoffSample
        {
            public double Minimum;
            public double Maximum;

            /// <summary>
            /// Both bounds are inclusive: with Minimum 10 and Maximum 20, keys 10 and 20 pass and
            /// 20.5 does not.
            /// </summary>
            internal bool IsWithinRange(KeyValuePair<double, double> e)
            {
                return e.Key >= Minimum && e.Key <= Maximum;
            }
        }

        private sealed class ComboBoxLoader
        {
            public ctlComparisonPayoff Owner;
            public List<DateTime> Dates;
            public string Caption;
            public Func<ComboBoxEx, bool> Filter;
            public int SettingIndex;
            public Action<ComboBoxEx> ApplyAction;

            internal void LoadExpiries(StrategyContext e)
            {
                if (e == null)
                    return;

                // A context for which this check returns true contributes no dates.
                if (PayoffSettingsControl2.IsContextRelevant(e, 227, 138))
                    return;

                // Iterates a copy of Expiries, so the loop does not enumerate the context's own
                // collection while it runs.
                foreach (var selection in new List<OptionChainTradingClassExpirySelection>(e.Expiries))
                {
                    if (selection == null)
                        continue;

                    var expiry = PayoffSettingsControl.GetExpiry(selection, '˜', 687);
                    // The Contains check means this method adds each expiry to Dates at most once,
                    // in first-seen order.
                    if (!Dates.Contains(expiry))
                        Dates.Add(expiry);
                }
            }

            internal void PopulateComboBox(ComboBoxEx e)
            {
                if (e == null)
                    return;

                try
                {
                    e.BeginUpdate();
                    e.Items.Clear();

                    foreach (var date in Dates)
                    {
                        // Caption is used as the date format string for the item text, and the
                        // DateTime itself is stored with the item.
                        e.Items.Add(new ComboItem(date.ToString(Caption), date));
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so the combo may be left partly filled.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // EndUpdate sits in finally so it runs even when clearing or adding throws.
                    e.EndUpdate();
                }
            }

            internal bool HasDateChanges(ComboBoxEx e)
            {
                if (e == null)
                    return false;

                var current = GetExpiryDates(e);
                // True when either set holds a date the other lacks; order and duplicates do not
                // count.
                return current.Except(Dates).Any() | Dates.Except(current).Any();
            }

            internal void ApplySettings()
            {
                // Nothing is changed unless Filter accepts the period combo, so Filter must be set
                // before this is called.
                if (!Filter(Owner.exposure.PeriodComboBox))
                    return;

                frmComparisonPayoffSettings.ApplyControlLayout(Owner.controlsPanel, SettingIndex, 523, 'ɦ');
                ApplyAction(Owner.exposure.PeriodComboBox);
                ApplyAction(Owner.strategyComboBox);
                ApplyAction(Owner.StrategyComboBox);
                ApplyAction(Owner.expiryComboBox);
                ApplyAction(Owner.exposure.SymbolComboBox);
            }
        }

        private sealed class DateSelection
        {
            public ctlComparisonPayoff Owner;
            public ComboBoxEx Combo;
            public DateTime Date;

            internal void Execute()
            {
                // Stores the combo and date up front so this can run later as a parameterless
                // callback.
                Owner.SetExpiryDate(Combo, Date);
            }
        }
    }
}
