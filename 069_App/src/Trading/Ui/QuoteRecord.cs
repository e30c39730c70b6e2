/*
 * Holds one record of symbol, market, pricing and quantity values as public mutable fields set by
 * a single constructor, and nests a holder of references to form controls for side, quantity,
 * price, type and expiry input. The record and the control holder share no state, and the holder's
 * empty constructor leaves every control field null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace Trading.Ui {
    internal sealed partial class QuoteRecord {
        public string Symbol;
        public string Exchange;
        public string Currency;
        public string Description;
        public DateTime Timestamp;
        public string Category;
        public string Label;
        public int Quantity;
        public double Price;
        public int Lot;
        public double Tick;
        public string Notes;

        /// <summary>
        /// Copies each argument into the field of the same name in parameter order; no value is
        /// checked, so null strings and zero or negative numbers are stored as given.
        /// </summary>
        public QuoteRecord(string symbol, string exchange, string currency, string description, DateTime timestamp, string category, string label, int quantity, double price, int lot, double tick, string notes) {
            Symbol = symbol;
            Exchange = exchange;
            Currency = currency;
            Description = description;
            Timestamp = timestamp;
            Category = category;
            Label = label;
            Quantity = quantity;
            Price = price;
            Lot = lot;
            Tick = tick;
            Notes = notes;
        }

        internal sealed class FormControls {
            internal DataFeed.SymbolSelection Selection;
            internal DataFeed.Side SideSelector;
            internal IContainer Components;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal ButtonX SubmitButton;
            internal ComboBoxEx SideCombo;
            internal IntegerInput QuantityInput;
            internal System.Windows.Forms.Label QuantityLabel;
            internal System.Windows.Forms.Label SideLabel;
            internal ComboBoxEx TypeCombo;
            internal beeUI.beeDoubleInput PriceInput;
            internal System.Windows.Forms.Label PriceLabel;
            internal ComboBoxEx ExpiryCombo;

            /// <summary>
            /// Does nothing, so every control reference stays null until something assigns it.
            /// </summary>
            internal FormControls() {
            }
        }
    }
}
