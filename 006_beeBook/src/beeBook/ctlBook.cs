/*
 * Switches an order book control to a new symbol. The static routine builds a book for the symbol.
 * If the old book is the same type, it keeps the old book; otherwise it swaps the new book into
 * the parent control and carries over the old book's layout and settings. On an existing book,
 * applying a selection runs on the UI thread. It removes the previous feed's extra settings
 * control, clears labels, ticks and totals, then installs the new feed's control and passes its
 * change events on as settings changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DataFeedUI;
using DevComponents.Editors;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeSettings;
using zalneBex;

namespace beeBook
{
    public partial class ctlBook : CtlBaseBook
    {
        private void ApplySymbolSelection(SymbolSelection e)
        {
            // After disposal, calling Invoke or touching child controls would throw, so the call
            // is dropped.
            if (IsDisposed) { return; }

            if (InvokeRequired)
            {
                // The method re-enters itself through Invoke, so everything below runs on the UI
                // thread.
                Invoke(new MethodInvoker(delegate { ApplySymbolSelection(e); }));
                return;
            }

            if (m_additionalSettings != null)
            {
                // The handler is detached before disposal so the discarded control can no longer
                // raise settings changes into this book.
                m_additionalSettings.SettingsChanged -= OnAdditionalSettingsChanged;
                pnlAdditional.Controls.Remove(m_additionalSettings);
                m_additionalSettings.Dispose();
                m_additionalSettings = null;
            }

            // The outgoing selection is kept before the new one overwrites it.
            m_prevSymbolSelection = m_symbolSelection.Value;
            m_symbolSelection.Value = e;
            SetBookLevels(m_levels);
            m_lastProcessedTickID = Guid.Empty;
            SetBlinkingNotification(lblOrderAmount, 0, true, BookHighlightStatus.Neutral, false, true);
            SetBlinkingNotification(lblProfitLoss, 0, true, BookHighlightStatus.Neutral, false, false);
            SetBlinkingNotification(lblPortfolioQty, 0, false, BookHighlightStatus.Neutral, false, false);
            SetBlinkingNotification(lblAvgPrice, 0, false, BookHighlightStatus.Neutral, false, true);
            SetBlinkingNotification(lblPendingQty, 0, false, BookHighlightStatus.Neutral, false, false);
            // The price resets only while quantity entry is read-only.
            if (txtQuantity.ReadOnly) { txtPrice.Value = 0; }
            m_askConfirm = true;
            m_showOffers = false;
            m_currentTick.Value?.ClearCache(false);
            m_currentMicroChartTick.Value?.ClearCache(false);
            m_marketDepth = null;
            CurrentTickAsk.Value = CurrentTickBid.Value = CurrentTickLast.Value = 0;
            m_profitLoss = 0;

            IDataFeed dataFeed = m_symbolSelection.Value.DataFeed;
            if (dataFeed != null)
            {
                m_additionalSettings = dataFeed.GetAdditionalDOMControl(m_symbolSelection.Value);
            }
            if (m_additionalSettings != null)
            {
                m_additionalSettings.SettingsChanged += OnAdditionalSettingsChanged;
                // The panel height is the control's height plus its top and bottom margins, so 40
                // with margins of 3 and 3 gives 46.
                pnlAdditional.Height =
                    m_additionalSettings.Height + m_additionalSettings.Margin.Top + m_additionalSettings.Margin.Bottom;
                pnlAdditional.Controls.Add(m_additionalSettings);
                m_additionalSettings.Dock = DockStyle.Fill;
            }
            else
            {
                // With no extra control from the feed, a zero height collapses the panel.
                pnlAdditional.Height = 0;
            }
            if (txtQuantity.Enabled)
            {
                txtQuantity.Value = 0;
            }
        }

        public static void ChangeSymbol(SymbolSelection symbol, Control parentControl, ref CtlBaseBook oldBook,
            ref CtlBaseBook newBook, bool defaultAutoConnect)
        {
            if (symbol == null) { return; }
            if (parentControl == null) { return; }
            try
            {
                // A null result means no book type fits this symbol, so the existing book just
                // takes the new selection.
                newBook = CreateInstanceBySymbol(symbol);
                if (newBook == null)
                {
                    if (oldBook != null)
                    {
                        oldBook.ChangeChartSelection(symbol, 0, oldBook.Connected);
                    }
                    return;
                }
                // When the full type names match, the freshly built book is thrown away and the
                // old one is reused.
                if (oldBook != null && oldBook.GetType().FullName == newBook.GetType().FullName)
                {
                    newBook.Dispose();
                    newBook = null;
                    oldBook.ChangeChartSelection(symbol, 0, oldBook.Connected);
                    return;
                }
                if (oldBook != null)
                {
                    // Display settings and the selection list move to the new book before the old
                    // one is removed and disposed. Nulling the ref leaves the caller no handle to
                    // the disposed book.
                    newBook.Dock = oldBook.Dock;
                    newBook.BorderColor = oldBook.BorderColor;
                    newBook.ProfitLossPriceType = oldBook.ProfitLossPriceType;
                    newBook.Tag = oldBook.Tag;
                    newBook.Levels = oldBook.Levels;
                    newBook.SetWarningVisibility(false);
                    newBook.SetSelectionList(oldBook.GetSelectionList());
                    newBook.ChangeChartSelection(symbol, 0, oldBook.Connected);
                    parentControl.Controls.Remove(oldBook);
                    oldBook.Dispose();
                    oldBook = null;
                }
                else
                {
                    // With no previous book, fixed defaults apply: fill docking, transparent
                    // border, LAST price for profit and loss, and five levels. Connection follows
                    // defaultAutoConnect.
                    newBook.Dock = DockStyle.Fill;
                    newBook.BorderColor = Color.Transparent;
                    newBook.ProfitLossPriceType = ProfitLossPrice.LAST;
                    newBook.Levels = 5;
                    newBook.SetWarningVisibility(false);
                    newBook.ChangeChartSelection(symbol, 0, defaultAutoConnect);
                }
                parentControl.Controls.Add(newBook);
            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so newBook may already be assigned without
                // having been added to the parent.
                Logger.Main.Error(e);
            }
        }

        private void OnAdditionalSettingsChanged(object e, EventArgs m)
        {
            // Changes in the feed's extra control surface as this book's own settings-changed
            // notification.
            FireOnSettingsChanged();
        }
    }
}
