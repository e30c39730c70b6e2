/*
 * Holds one instrument's text fields and a quantity: nine properties read and write straight
 * through to fields of a held QuoteRecord, while four keep their own backing strings. The
 * constructor runs Initialize, which sets every string property to empty and Quantity to zero, so
 * none starts null. A nested PendingState pairs a position response with a symbol selection.
 */
namespace SymbolSelection
{
    internal sealed class InstrumentRecord
    {
        private string label;
        private string notes;
        private string comment;
        private string category;

        /// <summary>
        /// Quote-backed properties like this one store nothing in this class; setting them changes
        /// the held quote object.
        /// </summary>
        public string Description
        {
            get { return quote.Ⴈ; }
            set { quote.Ⴈ = value; }
        }

        public string Symbol
        {
            get { return quote.Ⴍ; }
            set { quote.Ⴍ = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public string Currency
        {
            get { return quote.Ⴓ; }
            set { quote.Ⴓ = value; }
        }

        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        public string Exchange
        {
            get { return quote.Ⴗ; }
            set { quote.Ⴗ = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public string Isin
        {
            get { return quote.Ⴐ; }
            set { quote.Ⴐ = value; }
        }

        public string Ticker
        {
            get { return quote.Ⴃ; }
            set { quote.Ⴃ = value; }
        }

        public string Market
        {
            get { return quote.Ⴅ; }
            set { quote.Ⴅ = value; }
        }

        public string Venue
        {
            get { return quote.Ⴄ; }
            set { quote.Ⴄ = value; }
        }

        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        public long Quantity
        {
            get { return quote.Ⴀ; }
            set { quote.Ⴀ = value; }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the quote exists when Initialize
        /// writes through the quote-backed setters; without it those setters would throw a
        /// NullReferenceException.
        /// </summary>
        private ColumnHelpers.QuoteRecord quote = new ColumnHelpers.QuoteRecord();

        public InstrumentRecord()
        {
            Initialize();
        }

        /// <summary>
        /// Public, so a caller can reset a record for reuse; it writes into the existing quote
        /// object rather than replacing it.
        /// </summary>
        public void Initialize()
        {
            Currency = string.Empty;
            Label = string.Empty;
            Symbol = string.Empty;
            Description = string.Empty;

            Ticker = string.Empty;
            Isin = string.Empty;
            Comment = string.Empty;
            Exchange = string.Empty;
            Notes = string.Empty;

            Venue = string.Empty;
            Market = string.Empty;
            Category = string.Empty;

            Quantity = 0;
        }

        /// <summary>
        /// Has only fields and an empty constructor, so Response and Selection stay null until
        /// assigned.
        /// </summary>
        internal sealed class PendingState
        {
            internal SaxoBank.PositionResponse Response;
            internal DataFeed.SymbolSelection Selection;

            internal PendingState()
            {
            }
        }
    }
}
