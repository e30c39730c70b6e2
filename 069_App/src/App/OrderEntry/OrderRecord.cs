/*
 * Holds one order entry as a mutable record of public fields, filled by either of two
 * constructors; a static constructor first calls SymbolSelectionPanel.RegisterResourceResolver.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using MySql.Data.MySqlClient;
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO.Ports;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace App.OrderEntry
{
    internal sealed class OrderRecord
    {
        [System.Security.SecuritySafeCritical]
        static OrderRecord()
        {
            // Runs once, before the first OrderRecord is created.
            SymbolSelectionPanel.RegisterResourceResolver();
        }

        /// <summary>
        /// Takes the seven text and date fields positionally, so name goes to Symbol and symbol to
        /// Exchange, then zeroes the numeric fields and leaves Reference empty.
        /// </summary>
        public OrderRecord(string name, string symbol, string undl_symbol, string undl_type, DateTime maturity, string misc_group, string spec_)
        {
            this.Symbol = name;
            this.Exchange = symbol;
            this.Account = undl_symbol;
            this.Trader = undl_type;
            this.TradeDate = maturity;
            this.Remarks = misc_group;
            this.Status = spec_;
            this.Quantity = 0;
            this.Priority = 0;
            this.Price = 0.0;
            this.Discount = 0.0;
            this.Reference = "";
        }

        /// <summary>
        /// The first seven arguments are handled as above; the rest go out of parameter order:
        /// shareout to Quantity, equity to Price, splitadj to Priority, dividend to Discount,
        /// currency to Reference.
        /// </summary>
        public OrderRecord(string name, string symbol, string undl_symbol, string undl_type, DateTime maturity, string misc_group, string spec_, int shareout, double equity, int splitadj, double dividend, string currency)
        {
            this.Symbol = name;
            this.Exchange = symbol;
            this.Account = undl_symbol;
            this.Trader = undl_type;
            this.TradeDate = maturity;
            this.Remarks = misc_group;
            this.Status = spec_;
            this.Quantity = shareout;
            this.Priority = splitadj;
            this.Price = equity;
            this.Discount = dividend;
            this.Reference = currency;
        }

        public string Symbol;

        public string Exchange;

        public string Account;

        public string Trader;

        public DateTime TradeDate;

        public string Remarks;

        public string Status;

        public int Quantity;

        public double Price;

        public int Priority;

        public double Discount;

        public string Reference;
    }
}
