/*
 * Holds one imported position as a display record, reading and writing most data in a basket
 * PositionInfo held by this object. Future and ChainElement are kept in separate fields. Name
 * picks a label by priority: the security first, then the option chain element, then the future.
 * Account asks the data feed to format the position's broker parameters.
 */
using System;
using galdaLio;
using DataFeed;
using IxroLio.Strategy.Controls.Basket;

namespace IxroLio.Strategy.Classes
{
    public partial class ImportPosition
    {
        /// <summary>
        /// Created with the object, so Datafeed, Security, Position, FilledDateTime and
        /// UnderlyingPrice read it without a null check on the record itself.
        /// </summary>
        private ctlBasket.PositionInfo Fposition = new ctlBasket.PositionInfo();
        /// <summary>
        /// Future and ChainElement are kept only here, not in the position record.
        /// </summary>
        private SymbolSelection Ffuture;
        private OptionChainElement FChainElement;


        public string Name
        {
            get
            {
                 string name = string.Empty;

                // A security name returns at once, so Future and ChainElement are ignored whenever
                // Security is set.
                if (Security != null)
                {
                    name = Security.Name;
                    return name;
                }

                if (Future != null)
                {
                    name = Future.Name;
                }

                // When both Future and ChainElement are set, this overwrites the future name. For
                // example, a CALL expiring 5 March gives "a", then the strike text, then "-0503".
                if (ChainElement != null)
                {
                    name = (ChainElement.Series == OptionSeries.CALL ? "a" : "e") + ChainElement.Strike.ToString(IxroLio.Strategy.Resources.ctlStrategy.GetCultureFromKey('$', 'Q')) + "-" + ChainElement.Expiry.ToString("ddMM");
                }
                return name;
            }
        }

        public string Account
        {
            get
            {
                string account = string.Empty;
                // Returns an empty string unless both the feed and the position are present.
                if (Datafeed != null)
                {

                    if (Position != null)
                    {
                        account = Datafeed.GetAccountString(Position.BrokerParameters);
                    }
                }
                return account;
            }
        }

        public IDataFeed Datafeed
        {
            get
            {
                return Fposition.Feed;
            }
            set
            {
                Fposition.Feed = value;
            }
        }
        public Security Security
        {
            get
            {
                return Fposition.Security;
            }
            set
            {
                Fposition.Security = value;
            }
        }
    
        public SymbolSelection Future {
            get
            {
                return Ffuture;
            }
            set
            {
                Ffuture = value;
            }
        }
        public OptionChainElement ChainElement
        {
            get
            {
                return FChainElement;
            }
            set
            {
                FChainElement = value;
            }
        }
        public OpenPosition Position
        {
            get
            {
                return Fposition.Position;
            }
            set
            {
                Fposition.Position = value;
            }
        }
        public DateTime FilledDateTime
        {
            get  
            {
                return Fposition.Timestamp;
            }

            set
            {
                Fposition.Timestamp = value;
            }
	    }
        /// <summary>
        /// Stored in the record's Amount field, not in a separate price field.
        /// </summary>
        public double UnderlyingPrice {
            get
            {
                return Fposition.Amount;
            }

            set
            {
                Fposition.Amount = value;
            }
        }
    }
}
