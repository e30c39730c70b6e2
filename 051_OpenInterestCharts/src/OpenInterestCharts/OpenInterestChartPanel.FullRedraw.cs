/*
 * Refreshes the chart panel's titles and, when the strategy's main underlying resolves to a symbol
 * other than the one the chart shows, reloads open interest and rebuilds the expiry combo box.
 * Title 2 first gets an enabled or disabled text chosen from the state of the apply-template menu
 * item. Titles 2 and 3 are then overwritten with the title text and the last-update time whenever
 * nothing new has to be loaded. Any exception is logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using zalneBex;
using beeUI;
using DataFeed;
using IxroLio.UI;
using OpenInterest;
using ControlHelpers = IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers;
using CtlStrikes = IxroLio.OpenInterest.Resources.CtlStrikes;
using ExpiryHelpers = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry;
using ViewHelpers = IxroLio.OpenInterest.Views.CtlViewOpenInterest;

namespace OpenInterestCharts
{
    internal sealed partial class OpenInterestChartPanel : AbstractPartControl
    {
        protected override void INT_FullRedraw()
        {
            try
            {
                var titles = chartView.Chart.Titles;
                titles[2].Text = ExpiryHelpers.IsItemEnabled(chartView.ApplyTemplateMenuItem, 525, 543) ? CtlStrikes.LastTitleEnabledText() : CtlStrikes.LastTitleDisabledText();
                titles[3].Text = string.Empty;

                if (strategy == null || ViewHelpers.NeedsFullRecalc(strategy, 'k', 31))
                {
                    titles[2].Text = string.Format(CtlStrikes.LastTitleFormat(), titleText);
                    titles[3].Text = string.Format(CtlStrikes.DateTimeTitleFormat(), chartView.LastUpdate.ToString(ExpiryHelpers.DecodeResourceString(1116787429, null, 3)));
                    return;
                }

                // The underlying, the selection and the symbol are resolved in a chain. A null at
                // any step gives a null key, which counts as a change unless the chart's symbol is
                // also null.
                var underlying = ExpiryHelpers.AssemblyResolver.GetMainUnderlying(strategy, '˽', 'ʢ');
                var selection = underlying == null ? null : ControlHelpers.GetSymbolSelection(underlying, '´', 209);
                var key = selection == null ? null : ExpiryHelpers.AssemblyResolver.GetSymbol(selection, 'Ȧ', 'ȋ');

                if (key == chartView.Symbol)
                {
                    titles[2].Text = string.Format(CtlStrikes.LastTitleFormat(), titleText);
                    titles[3].Text = string.Format(CtlStrikes.DateTimeTitleFormat(), chartView.LastUpdate.ToString(ExpiryHelpers.DecodeResourceString(1116787425, null, 7)));
                    return;
                }

                // The symbol is stored before loading, so a later redraw that resolves to the same
                // key takes the early return above.
                chartView.Symbol = key;
                LoadOpenInterest(strategy);
                if (chartView.Database == null)
                    return;

                var expiries = chartView.Database.GetExpiries();
                // Only a List of expiry selections fills the combo. Any other result, including
                // null, leaves the combo unchanged.
                if (!(expiries is List<OptionChainTradingClassExpirySelection>))
                    return;

                expiryComboBox.BeginUpdate();
                expiryComboBox.Items.Clear();

                // The default entry, which carries a null value, sits at index 0, so the count
                // below is never zero and index 0 selects it.
                expiryComboBox.Items.Add(new ComboItem(CtlStrikes.DefaultExpiryText(), null));

                var max_width = 0;

                using (var enum1 = expiries.GetEnumerator())
                    while (enum1.MoveNext())
                    {
                        var item = enum1.Current;
                        if (item == null)
                            continue;

                        expiryComboBox.Items.Add(item);

                        // Each label is measured with the panel font to find the widest entry. For
                        // example, a 180-pixel label in a 120-pixel combo gives a drop-down width
                        // of 180 plus the scrollbar width plus 8.
                        var size = System.Windows.Forms.TextRenderer.MeasureText(item.ToString(), this.Font);
                        max_width = Math.Max(max_width, size.Width);
                    }

                expiryComboBox.DropDownWidth = expiryComboBox.Width;
                if (max_width > expiryComboBox.Width)
                    expiryComboBox.DropDownWidth = max_width + SystemInformation.VerticalScrollBarWidth + 8;

                if (expiryComboBox.Items.Count > 0)
                    expiryComboBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Running this in finally lets the combo's painting resume even when building the
                // list throws.
                expiryComboBox.EndUpdate();
            }
        }
    }
}
