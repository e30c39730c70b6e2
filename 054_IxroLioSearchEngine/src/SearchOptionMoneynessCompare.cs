using galdaLio;
using galdaLio.Options;

using System;
using System.IO;
using System.Linq;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Moneyness comparison filter for search queries.
    /// </summary>
    public partial class SearchOptionMoneynessCompare
    {
        private OptionMoneyness moneyness;

        private SearchOperator searchOperator;

        private double moneynessPercentDistance;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <rule id="r_cSrh_OptMoneyCmp_ctor">
        /// The constructor sets the moneyness filter to At The Money, no filter, and the moneyness percent distance is 0%.
        /// </rule>
        public SearchOptionMoneynessCompare()
        {
            Moneyness = OptionMoneyness.ATM;
            Operator = SearchOperator.NO_FILTER;
            MoneynessPercentDistance = 0;
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="rhs"></param>
        /// <rule id="r_cSrh_OptMoneyCmp_ctor_cpy">
        /// The rhs might be null, in which case the instance is the same as when the default constructor is used. Otherwise the properties are copied from the rhs instance.
        /// </rule>
        public SearchOptionMoneynessCompare(SearchOptionMoneynessCompare rhs)
        {
            // A null rhs gives the same state as the default constructor.
            if (rhs != null)
            {
                Moneyness = rhs.Moneyness;
                Operator = rhs.Operator;
                MoneynessPercentDistance = rhs.MoneynessPercentDistance;
            }
            else
            {
                Moneyness = OptionMoneyness.ATM;
                Operator = SearchOperator.NO_FILTER;
                MoneynessPercentDistance = 0;
            }
        }

        /// <summary>
        /// Moneyness.
        /// </summary>
        public OptionMoneyness Moneyness
        {
            get
            {
                return moneyness;
            }

            set
            {
                moneyness = value;
            }
        }

        /// <summary>
        /// Search operator.
        /// </summary>
        public SearchOperator Operator
        {
            get
            {
                return searchOperator;
            }

            set
            {
                searchOperator = value;
            }
        }

        /// <summary>
        /// Absolute value of the difference between strike and underlying price as a percent of the underlying price.
        /// </summary>
        public double MoneynessPercentDistance
        {
            get
            {
                 return moneynessPercentDistance;
            }

            set
            {
                moneynessPercentDistance = value;
            }
        }

        /// <summary>
        /// String used by various UI front-ends to report search criteria.
        /// </summary>
        /// <returns>[Moneyness][if Moneyness != ATM][operator][%distance%]</returns>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();

            sb.Append(Moneyness);

            // Operator and distance appear only for non-ATM filters. For example, a distance of
            // 12.5 is shown as "12.5%", and at most two decimals are kept.
            if (Moneyness != OptionMoneyness.ATM)
            {
                sb.Append(' ').Append(Extensions.GetString(Operator)).Append(' ').Append(MoneynessPercentDistance.ToString("#.##")).Append("%");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Serialize.
        /// </summary>
        /// <param name="f">The stream to serialize to.</param>
        internal void Serialize(BinaryWriter f)
        {
            // A null writer writes nothing and raises no exception.
            if (f == null)
            {
                return;
            }

            using (MemoryStream t = new MemoryStream())
            {
                using (BinaryWriter w = new BinaryWriter(t))
                {
                    // The same integer is checked first on load, and a mismatch makes Deserialize
                    // return null, so changing it leaves previously saved data unreadable.
                    w.Write(287991684);
                    // This is the format version. Deserialize reads it without comparing it, so
                    // the field order of moneyness, operator and distance must stay as it is.
                    w.Write(1);
                    w.Write((int)Moneyness);
                    w.Write((int)Operator);
                    // This is written as an 8-byte double, matching the ReadDouble that
                    // Deserialize uses in the same position.
                    w.Write(MoneynessPercentDistance);

                    // The fields are first collected in a memory buffer and handed to
                    // LoadSave.Write as one block. Deserialize gets them back through
                    // LoadSave.Read in the same way.
                    calneVo.LoadSave.Write(f, t);
                }
            }
        }

        /// <summary>
        /// Deserialize.
        /// </summary>
        /// <param name="f"></param>
        /// <returns>The deserialized <see cref="SearchOptionMoneynessCompare"/> instance or null on failure.</returns>
        internal static SearchOptionMoneynessCompare Deserialize(BinaryReader f)
        {
            // A null reader yields null, the same result as a marker mismatch.
            if (f == null)
            {
                return null;
            }

            using (MemoryStream t = new MemoryStream())
            {
                calneVo.LoadSave.Read(f, t);

                // Rewind the filled buffer, otherwise reading would start at its end.
                t.Seek(0, SeekOrigin.Begin);

                using (BinaryReader r = new BinaryReader(t))
                {
                    if (r.ReadInt32() != 287991684)
                    {
                        return null;
                    }

                    // The version value is read only to move past it to the fields.
                    r.ReadInt32();

                    // The enum values are cast from raw ints with no range check, so any stored
                    // int produces a value.
                    return new SearchOptionMoneynessCompare()
                    {
                        Moneyness = (OptionMoneyness)r.ReadInt32(),
                        Operator = (SearchOperator)r.ReadInt32(),
                        MoneynessPercentDistance = r.ReadDouble()
                    };
                }
            }
        }
    }
}
