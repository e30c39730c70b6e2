/*
 * Represents a tick for a multi-leg instrument by carrying a MultiLegSymbol in place of the base
 * SymbolSelection, which this class hides by returning null and ignoring assignments. The
 * constructors pass a null selection to Tick and store the multi-leg symbol themselves, and
 * ToString renders the price fields as text.
 */
using System;
using System.Globalization;
using System.Text;

namespace DataFeed
{
    public class MultiLegTick : Tick
    {
        private MultiLegSymbol _MultiLegSymbol;

        /// <summary>
        /// Reads return null and writes are dropped, so MultiLegSymbol is the only instrument
        /// reference this type keeps.
        /// </summary>
        public override SymbolSelection SymbolSelection
        {
            get => null;
            set { }
        }

        public virtual MultiLegSymbol MultiLegSymbol
        {
            get => _MultiLegSymbol;
            set => _MultiLegSymbol = value;
        }

        public MultiLegTick(MultiLegSymbol Selection, double dPrice, DateTime dtTime, double lVolume, double dAskPrice, double dBidPrice, double lAskSize, double lBidSize)
            : base(null, dPrice, dtTime, lVolume, dAskPrice, dBidPrice, lAskSize, lBidSize)
            => MultiLegSymbol = Selection;

        public MultiLegTick(MultiLegTick src)
            : base(src)
        {
            // A null source leaves the symbol null instead of dereferencing src.
            if (src != null)
            {
                MultiLegSymbol = src.MultiLegSymbol;
                return;
            }

            MultiLegSymbol = null;
        }


        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(Labels._925);

            // In this class the getter returns null, so the fallback label is written unless a
            // subclass overrides SymbolSelection.
            if (SymbolSelection != null)
                stringBuilder.AppendLine(SymbolSelection.ToString());
            else
                stringBuilder.AppendLine(Labels._270);

            // Each value is formatted with the same format label under the invariant culture, so
            // output does not depend on the machine's locale.
            stringBuilder.AppendFormat(Labels._948, Price.ToString(Labels._468, CultureInfo.InvariantCulture)).AppendLine();
            stringBuilder.AppendFormat(Labels._487, BidPrice.ToString(Labels._468, CultureInfo.InvariantCulture)).AppendLine();
            stringBuilder.AppendFormat(Labels._755, AskPrice.ToString(Labels._468, CultureInfo.InvariantCulture)).AppendLine();
            stringBuilder.AppendFormat(Labels._486, TradeVolume.ToString(Labels._468, CultureInfo.InvariantCulture)).AppendLine();
            stringBuilder.AppendFormat(Labels._448, BidSize.ToString(Labels._468, CultureInfo.InvariantCulture)).AppendLine();
            stringBuilder.AppendFormat(Labels._883, AskSize.ToString(Labels._468, CultureInfo.InvariantCulture)).AppendLine();

            return stringBuilder.ToString();
        }
    }
}
