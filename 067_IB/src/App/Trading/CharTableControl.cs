/*
 * A WinForms user control that shows and edits the contract fields of one SymbolSelection. The
 * constructor builds the editors, forces a window handle, sets default values and wires the button
 * clicks to handlers. LoadSymbol copies a selection's values into the text boxes, combo boxes and
 * numeric inputs, moving the call to the UI thread first when needed. PopulateComboLists fills two
 * combo boxes from SymbolCache, and LoadSymbol then picks entries in those lists by ID. Two public
 * events keep their subscribers in private delegate fields that are updated without locks.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Trading
{
    internal sealed partial class CharTableControl : UserControl
    {
        public SymbolSelection Selection;

        /// <summary>
        /// Set by the owner to supply BrokerOrderParameters when they are requested.
        /// </summary>
        public Func<BrokerOrderParameters> BrokerOrderParametersProvider;

        /// <summary>
        /// Backing delegate for the SelectionChanged event, despite its name.
        /// </summary>
        private EventHandler ReadyHandler;

        /// <summary>
        /// Backing delegate for the ParametersChanged event, despite its name.
        /// </summary>
        private EventHandler SymbolSelected;

        private System.ComponentModel.IContainer Components;

        private PanelEx ContentPanel;

        private beeTableLayoutPanel layoutPanel;

        private ButtonX actionButton;

        internal Label ExpiryLabel;

        internal Label StrikeLabel;

        internal Label CurrencyLabel;

        internal Label ExchangeLabel;

        internal Label PrimaryExchangeLabel;

        internal Label ExpiryLabel2;

        internal Label SecurityTypeLabel;

        internal Label RightLabel2;

        private Label RightLabel;

        private TextBoxX SymbolBox;

        private TextBoxX StrikeBox;

        private ComboBoxEx SecurityTypeBox;

        private DevComponents.Editors.ComboItem StockItem;

        private DevComponents.Editors.ComboItem OptionItem;

        private DevComponents.Editors.ComboItem FutureItem;

        private DevComponents.Editors.ComboItem FutureOptionItem;

        private DevComponents.Editors.ComboItem ForexItem;

        private ComboBoxEx RightBox;

        private DevComponents.Editors.ComboItem CallItem;

        private DevComponents.Editors.ComboItem PutItem;

        private beeDoubleInput LotSizeInput;

        private TextBoxX searchBox;

        private TextBoxX ExchangeBox;

        private TextBoxX filterBox;

        private TextBoxX LocalSymbolBox;

        private Label ReadOnlyNoticeLabel;

        /// <summary>
        /// Shared group of editor controls (price, quantity, note, comment, type and side boxes)
        /// that LoadSymbol and PopulateComboLists fill.
        /// </summary>
        private SymbolGridPanel.EditorControls ControlGroup;

        public event EventHandler SelectionChanged
        {
            add
            {
                // Lock-free subscribe: build a new combined delegate and swap it in only if the
                // field still holds the value that was read; if another thread changed it in
                // between, CompareExchange returns that newer value and the loop retries with it.
                EventHandler eventHandler = this.ReadyHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.ReadyHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                // Same retry loop as add, but removes the handler from the current delegate chain.
                EventHandler eventHandler = this.ReadyHandler;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.ReadyHandler, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public event EventHandler ParametersChanged
        {
            add
            {
                EventHandler eventHandler = this.SymbolSelected;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.SymbolSelected, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.SymbolSelected;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.SymbolSelected, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public CharTableControl()
        {
            ControlGroup = new SymbolGridPanel.EditorControls();
            this.InitializeComponent();
            DoubleBuffered = true;
            EnsureControlCreated<Control>(this, '\u0380', 1012);
            // BeginInvoke needs a window handle, so one is created now so that calls to LoadSymbol
            // from other threads can be marshalled even before the control is shown.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            // Hooked before SecurityTypeBox.SelectedIndex is set below, so setting the initial
            // index raises SelectedIndexChanged and RefreshFieldStates runs once for the starting
            // security type.
            SecurityTypeBox.SelectedIndexChanged += RefreshFieldStates;
            // The numeric inputs start at double.Epsilon rather than zero until LoadSymbol
            // supplies real values.
            ControlGroup.PriceInput.Value = double.Epsilon;
            ControlGroup.QuantityInput.Value = double.Epsilon;
            LotSizeInput.Value = double.Epsilon;
            RightBox.SelectedIndex = 0;
            SecurityTypeBox.SelectedIndex = 0;
            // The comment box is editable only for admin users.
            ControlGroup.CommentTextBox.ReadOnly = !calneVo.UserInfo.Admin;
            ControlGroup.ApplyButton.Click += OnValueChanged;
            actionButton.Click += OnConfirmClicked;
        }

        public void LoadSymbol(SymbolSelection sel)
        {
            // Skipped once the control is being torn down, so a queued BeginInvoke cannot touch
            // disposed child controls.
            if (!Disposing && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    // Re-enters LoadSymbol on the UI thread with the same selection; the call
                    // returns right away without waiting for it to run.
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        LoadSymbol(sel);
                    }));
                }
                else if (sel != null)
                {
                    try
                    {
                        ControlGroup.Selection = sel;
                        // Multiplier is held as a string. If it does not parse with the invariant
                        // culture, 1.0 is used, so "100" gives 100 and "" gives 1.
                        if (!double.TryParse(sel.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
                        {
                            result = 1.0;
                        }

                        SymbolBox.Text = sel.Symbol;
                        // FindStringExact returns -1 when no item matches, which clears the
                        // selection instead of keeping the previous security type.
                        SecurityTypeBox.SelectedIndex = SecurityTypeBox.FindStringExact(sel.SecurityType);
                        ControlGroup.NoteTextBox.Text = sel.strExpiry;
                        StrikeBox.Text = sel.Strike.ToString(CultureInfo.InvariantCulture);
                        RightBox.SelectedIndex = RightBox.FindStringExact(sel.Right);
                        ControlGroup.PriceInput.Value = result;
                        ControlGroup.QuantityInput.Value = sel.PointValue;
                        LotSizeInput.Value = sel.LotSize;
                        ExchangeBox.Text = sel.Exchange;
                        filterBox.Text = sel.PrimaryExchange;
                        searchBox.Text = sel.Currency;
                        // TickID and BrokerCostsID pick entries from lists that PopulateComboLists
                        // fills, so those lists must be loaded first for a match to be found.
                        beeUI.ComboItem.SetComboItem(ControlGroup.TypeComboBox, sel.TickID);
                        LocalSymbolBox.Text = sel.LocalSymbol;
                        beeUI.ComboItem.SetComboItem(ControlGroup.SideComboBox, sel.BrokerCostsID);
                        // Any exception in this block is caught and ignored, so fields after the
                        // failing line keep their earlier values.
                        ControlGroup.CommentTextBox.Text = sel.ContractID.ToString();
                        ControlGroup.PriceInput.SetDisplayFormat();
                        ControlGroup.QuantityInput.SetDisplayFormat();
                        LotSizeInput.SetDisplayFormat();
                    }
                    catch
                    {
                    }
                }
            }
        }

        public void PopulateComboLists()
        {
            // Off the UI thread, InitializeLayout is queued through BeginInvoke and nothing below
            // runs on this call.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(InitializeLayout));
            }
            else if (SymbolCache.FuturesComboItems != null && SymbolCache.OptionComboItems != null && SymbolCache.FuturesComboItems.Count > 0 && SymbolCache.OptionComboItems.Count > 0)
            {
                try
                {
                    // BeginUpdate and EndUpdate stop the list from repainting while it is cleared
                    // and refilled.
                    ControlGroup.TypeComboBox.BeginUpdate();
                    ControlGroup.TypeComboBox.Items.Clear();
                    foreach (beeUI.ComboItem item in SymbolCache.FuturesComboItems)
                    {
                        ControlGroup.TypeComboBox.Items.Add(item);
                    }

                    ControlGroup.TypeComboBox.EndUpdate();
                    ControlGroup.SideComboBox.BeginUpdate();
                    ControlGroup.SideComboBox.Items.Clear();
                    foreach (beeUI.ComboItem item2 in SymbolCache.OptionComboItems)
                    {
                        ControlGroup.SideComboBox.Items.Add(item2);
                    }

                    ControlGroup.SideComboBox.EndUpdate();
                }
                catch (Exception exception)
                {
                    // Errors are logged and not rethrown.
                    zalneBex.Logger.DFIB.Error(exception);
                }
            }
        }
    }
}
