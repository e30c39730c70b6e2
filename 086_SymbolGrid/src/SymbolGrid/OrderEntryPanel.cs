/*
 * A WinForms user control for editing one symbol selection. LoadSelection copies an existing
 * selection into the inputs, and PopulateComboBoxes fills the two combo boxes from the SymbolCache
 * lists. The OK button builds a new SymbolSelection from the inputs, stores it in Selection and
 * raises the selection-change handlers. The submit button only forwards its click to the handlers
 * added through AddConfirmedHandler. Both handler lists are changed with lock-free
 * compare-exchange loops, and the public load and populate methods move themselves onto the UI
 * thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using DataFeed;
using beeUI;
using zalneBex;

namespace SymbolGrid
{
    internal sealed partial class OrderEntryPanel : UserControl
    {
        /// <summary>
        /// Within this control, only a successful OK click assigns this; a failed build leaves the
        /// previous value in place.
        /// </summary>
        public SymbolSelection Selection;
        /// <summary>
        /// Optional. When it is null or returns null, BrokerOrderParameters and OrderType keep
        /// whatever the copied or new selection already had.
        /// </summary>
        public Func<SymbolCache.LoadContext> ParameterProvider;

        /// <summary>
        /// Multicast list behind AddConfirmedHandler and RemoveConfirmedHandler; only the submit
        /// button's click invokes it.
        /// </summary>
        private EventHandler confirmedHandler;

        private LiquiditySummary.LiquidityFormControls controls = new LiquiditySummary.LiquidityFormControls();

        public OrderEntryPanel()
        {
            InitializeComponent();

            // Creating the handle here ties the control to the constructing thread, so
            // InvokeRequired reports correctly and Invoke works when other threads call in before
            // the control is shown.
            DoubleBuffered = true;
            Refresh();
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            // The minimum is the smallest positive double, so zero falls below the allowed range
            // for both inputs.
            controls.BidInput.MinValue = double.Epsilon;
            controls.AskInput.MinValue = double.Epsilon;
            controls.SubmitButton.Click += OnSubmitButtonClick;
            okButton.Click += OnOkButtonClick;
        }

        public void AddConfirmedHandler(EventHandler handler)
        {
            // Reads the list, combines it with the handler and swaps it in only if the field still
            // holds the value that was read. If another thread changed it in between,
            // CompareExchange returns the newer list and the loop retries with it.
            EventHandler current = confirmedHandler;
            EventHandler original;
            do
            {
                original = current;
                EventHandler combined = (EventHandler)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref confirmedHandler, combined, original);
            }
            while (current != original);
        }

        public void RemoveConfirmedHandler(EventHandler handler)
        {
            // Same retry loop for removal; removing a handler that is not in the list leaves the
            // list as it was.
            EventHandler current = confirmedHandler;
            EventHandler original;
            do
            {
                original = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref confirmedHandler, reduced, original);
            }
            while (current != original);
        }

        public void AddSelectionHandler(EventHandler handler)
        {
            // Same loop, applied to the ChangeHandler field of controls, which OnOkButtonClick
            // invokes after a successful build.
            EventHandler current = controls.ChangeHandler;
            EventHandler original;
            do
            {
                original = current;
                EventHandler combined = (EventHandler)Delegate.Combine(original, handler);
                current = Interlocked.CompareExchange(ref controls.ChangeHandler, combined, original);
            }
            while (current != original);
        }

        public void RemoveSelectionHandler(EventHandler handler)
        {
            EventHandler current = controls.ChangeHandler;
            EventHandler original;
            do
            {
                original = current;
                EventHandler reduced = (EventHandler)Delegate.Remove(original, handler);
                current = Interlocked.CompareExchange(ref controls.ChangeHandler, reduced, original);
            }
            while (current != original);
        }

        public void LoadSelection(SymbolSelection selection)
        {
            // When called off the UI thread, it runs itself synchronously on the UI thread and
            // returns.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { LoadSelection(selection); }));
                return;
            }
            if (selection == null)
            {
                return;
            }

            try
            {
                // Keeping the source selection lets BuildSelection copy it, so fields not shown in
                // this panel survive an edit.
                controls.SymbolSelection = selection;
                controls.CommentBox.Text = selection.Symbol;
                // BidInput holds PointValue and AskInput holds LotSize; BuildSelection reads them
                // back in the same pairing.
                controls.BidInput.Value = selection.PointValue;
                controls.AskInput.Value = selection.LotSize;
                ComboItem.SetComboItem(controls.SideCombo, selection.TickID);
                ComboItem.SetComboItem(controls.TypeCombo, selection.BrokerCostsID);

                controls.BidInput.SetDisplayFormat();
                controls.AskInput.SetDisplayFormat();
            }
            catch { }
        }

        public void PopulateComboBoxes()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { PopulateComboBoxes(); }));
                return;
            }

            // Both lists must be non-null and non-empty; otherwise, both combos keep their current
            // items.
            if (SymbolCache.ComboItems != null &&
                SymbolCache.CurrencyItems != null &&
                SymbolCache.ComboItems.Count > 0 &&
                SymbolCache.CurrencyItems.Count > 0)
            {
                try
                {
                    // BeginUpdate and EndUpdate suspend repainting while the items are added.
                    controls.SideCombo.BeginUpdate();
                    controls.SideCombo.Items.Clear();

                    foreach (ComboItem item in SymbolCache.ComboItems)
                    {
                        controls.SideCombo.Items.Add(item);
                    }
                    controls.SideCombo.EndUpdate();


                    controls.TypeCombo.BeginUpdate();
                    controls.TypeCombo.Items.Clear();

                    foreach (ComboItem item in SymbolCache.CurrencyItems)
                    {
                        controls.TypeCombo.Items.Add(item);
                    }
                    controls.TypeCombo.EndUpdate();
                }
                catch (Exception ex)
                {
                    Logger.DFIB.Error(ex);
                }
            }
        }

        private SymbolSelection BuildSelection()
        {
            // An empty symbol shows a message and returns null, so the OK click stops without
            // changing Selection.
            if (string.IsNullOrEmpty(controls.CommentBox.Text))
            {
                MessageBox.Show(Globals.MainFormInstance, "Please enter a symbol.");
                return null;
            }

            try
            {
                // -1 marks "nothing selected". The cast needs Value to hold a boxed int; any other
                // type throws, and the catch below logs it and returns null.
                int tickID = -1;
                ComboItem selComboItem = controls.SideCombo.SelectedItem as ComboItem;
                if (selComboItem != null)
                {
                    tickID = (int)selComboItem.Value;
                }


                int brokerCostsID = -1;
                selComboItem = controls.TypeCombo.SelectedItem as ComboItem;
                if (selComboItem != null)
                {
                    brokerCostsID = (int)selComboItem.Value;
                }

                // A copy of the loaded selection keeps its other fields, while a new selection
                // starts with CurrencyID 1. In both cases, SecurityID is then forced to -1.
                SymbolSelection retVal
                    = controls.SymbolSelection != null
                    ? controls.SymbolSelection.CreateCopy()
                    : new SymbolSelection() { CurrencyID = 1 };
                //CurrencyID = 1 - see table 'Curenncy'
                retVal.SecurityID = -1;

                // ID and Symbol both take the same typed text.
                retVal.ID = controls.CommentBox.Text;
                retVal.Symbol = controls.CommentBox.Text;
                retVal.PointValue = controls.BidInput.Value;
                retVal.LotSize = controls.AskInput.Value;
                retVal.TickID = tickID;
                retVal.BrokerCostsID = brokerCostsID;
                // typeof(...).Name gives the simple class name "Obbeno", without its namespace.
                retVal.DataFeed = typeof(Obbeno.Obbeno).Name;

                SymbolCache.LoadContext sorderParams = ParameterProvider?.Invoke();
                if (sorderParams != null)
                {
                    retVal.BrokerOrderParameters = sorderParams.BrokerParams;
                    retVal.OrderType = sorderParams.Attempts;
                }
                return retVal;
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
            }
            return null;
        }


        private void OnOkButtonClick(object sender, EventArgs e)
        {
            // Listeners of the change handler are expected to read the new value from Selection,
            // which is assigned before the handlers run.
            SymbolSelection sretVal = BuildSelection();
            if (sretVal == null)
            {
                return;
            }
            Selection = sretVal;

            controls.ChangeHandler?.Invoke(this, EventArgs.Empty);
        }

        private void OnSubmitButtonClick(object sender, EventArgs e)
        {
            // Copying the field first means a concurrent removal between the null check and the
            // call cannot lead to invoking null. Handlers receive the submit button as sender, not
            // this panel.
            EventHandler handler = confirmedHandler;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        internal sealed class ControlSet
        {
            internal DevComponents.DotNetBar.SuperTabControl TabControl;
            internal DevComponents.DotNetBar.SuperTabItem TabItem;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx TickCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx BrokerCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SessionCombo;
            internal DevComponents.DotNetBar.Controls.CheckBoxX ActiveCheckBox;

            internal ControlSet()
            {
            }
        }
    }
}
