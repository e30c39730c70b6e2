/*
 * A Windows Forms user control that holds a fixed list of thirteen ctlForexPair child controls,
 * one per symbol selection, and arranges them in wrapping rows. The constructor runs the designer
 * setup, adds each pair to Controls, then runs the layout once. The same layout handler is wired
 * to Resize, so the rows reflow whenever the control's width changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;

namespace garraTra
{
    public class ctlForex : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Field initializers run before the constructor body, so these children exist when the
        /// constructor adds them. List order sets their left-to-right, top-to-bottom placement.
        /// </summary>
        private readonly List<ctlForexPair> pairs = new List<ctlForexPair>()
        { new ctlForexPair(new SymbolSelection() {Symbol = "GOLD", SecurityType = SecurityType.Cash}),
        new ctlForexPair(new SymbolSelection() {Symbol = "EUR", SecurityType = SecurityType.Cash}),
        new ctlForexPair(new SymbolSelection() {Symbol = "USD", SecurityType = SecurityType.Cash}),
        new ctlForexPair(new SymbolSelection() {Symbol = "GBP", SecurityType = SecurityType.Futures}),

        new ctlForexPair(new SymbolSelection() {Symbol = "AUD", SecurityType = SecurityType.Cash}),
        new ctlForexPair(new SymbolSelection() {Symbol = "JPY", SecurityType = SecurityType.Cash}),
        new ctlForexPair(new SymbolSelection() {Symbol = "CHF", SecurityType = SecurityType.Cash}),
        new ctlForexPair(new SymbolSelection() {Symbol = "CAD", SecurityType = SecurityType.Futures}),

        new ctlForexPair(new SymbolSelection() {Symbol = "SEK", SecurityType = SecurityType.Cash}),
        new ctlForexPair(new SymbolSelection() {Symbol = "RUB", SecurityType = SecurityType.Index}),
        new ctlForexPair(new SymbolSelection() {Symbol = "TRY", SecurityType = SecurityType.Shares}),
        new ctlForexPair(new SymbolSelection() {Symbol = "PLN", SecurityType = SecurityType.Futures}),

        new ctlForexPair(new SymbolSelection() {Symbol = "NZD", SecurityType = SecurityType.Shares})};



        public ctlForex()
        {
            InitializeComponent();

            foreach (ctlForexPair pair in pairs)
            {
                Controls.Add(pair);
                pair.Visible = true;
            }

            // Needed because Size is set in InitializeComponent before the Resize handler is
            // attached, so that size change never reached this method.
            ToggleOneLine(this, EventArgs.Empty);
        }

        /// <summary>
        /// This runs on Resize and once from the constructor.
        /// </summary>
        private void ToggleOneLine(object sender, EventArgs e)
        {
            int left = 0;

            int top = 0;

            for (int i = 0; i < pairs.Count; i++)
            {
                // For example, with width 719 and pairs 200 wide, pairs go at 0, 200 and 400, and
                // the fourth (600 + 200 > 719) wraps. The row step uses the wrapping pair's
                // height. A pair wider than the control wraps even at left 0, leaving its row
                // empty.
                if (left + pairs[i].Width > this.Width)
                {
                    top += pairs[i].Height;

                    left = 0;
                }

                pairs[i].Left = left;

                pairs[i].Top = top;

                left += pairs[i].Width;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // components is only non-null if something is added to it, hence the check.
                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font(this.Font.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlForex";
            this.Size = new System.Drawing.Size(719, 350);
            this.Resize += new System.EventHandler(this.ToggleOneLine);
            this.ResumeLayout(false);
        }
    }
}
