/*
 * Holds one search filter on a strategy property: which property, which comparison operator and
 * which threshold value. It can be copied, shown as text, and saved or loaded as a binary record.
 * save builds the record in a memory stream and hands it to calneVo.LoadSave.Write. load reads it
 * back through calneVo.LoadSave.Read, and the fields must be read in the same order they were
 * written.
 */
using System.IO;
using System.Linq;
using System.Text;

namespace IxroLio.Search.Engine
{
    public class SearchResultFilter
    {
        private galdaLio.Strategies.StrategyContext.Properties _property;
        private SearchOperator _operator;
        private double _value;

        /// <summary>
        /// The default is an inactive filter: NO_FILTER with a NaN value, so no threshold is set.
        /// </summary>
        public SearchResultFilter()
        {
            this._property = galdaLio.Strategies.StrategyContext.Properties.MainUnderlyingPrice;
            this._operator = SearchOperator.NO_FILTER;
            this._value = double.NaN;
        }

        /// <summary>
        /// A null source gives the same inactive defaults as the parameterless constructor.
        /// </summary>
        public SearchResultFilter(SearchResultFilter rhs)
        {
            if (rhs != null)
            {
                this._property = rhs._property;
                this._operator = rhs._operator;
                this._value = rhs._value;
            }
            else
            {
                this._property = galdaLio.Strategies.StrategyContext.Properties.MainUnderlyingPrice;
                this._operator = SearchOperator.NO_FILTER;
                this._value = double.NaN;
            }
        }

        public galdaLio.Strategies.StrategyContext.Properties Property { get { return this._property; } set { this._property = value; } }
        public SearchOperator Operator { get { return this._operator; } set { this._operator = value; } }
        public double Value { get { return this._value; } set { this._value = value; } }

        /// <summary>
        /// The format is header, operator text and value, each separated by a space. The value
        /// always has two decimals and a period separator whatever the current culture, so 1.5
        /// prints as "1.50".
        /// </summary>
        override public string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(galdaLio.Strategies.StrategyContext.PropertiesHeaders[this._property]).Append(" ");
            sb.Append(this._operator.GetString()).Append(" ");
            sb.Append(this._value.ToString("f2", System.Globalization.CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        /// <summary>
        /// A null writer makes this return without writing anything.
        /// </summary>
        internal void save(BinaryWriter f)
        {
            if (f == null) return;
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                // File version...
                w.Write(906611405);
                // The format version comes after the marker number and before the data fields.
                w.Write(1);
                // Data...
                w.Write((int)_property);
                w.Write((int)_operator);
                w.Write(_value);
                // Write to file...
                calneVo.LoadSave.Write(f, ms);
            }
        }

        internal static SearchResultFilter load(BinaryReader f)
        {
            // A null reader or a wrong marker number makes this return null instead of a filter.
            if (f == null) return null;
            using (var ms = new MemoryStream())
            {
                calneVo.LoadSave.Read(f, ms);
                // The stream must be rewound here because its position is at the end after it has
                // been filled.
                ms.Seek(0, SeekOrigin.Begin);
                using (var r = new BinaryReader(ms))
                {
                    if (r.ReadInt32() != 906611405) return null;
                    // The version is read only to move past it, and its value is not used.
                    r.ReadInt32();
                    var item = new SearchResultFilter();
                    {
                        item._property = (galdaLio.Strategies.StrategyContext.Properties)r.ReadInt32();
                        item._operator = (SearchOperator)r.ReadInt32();
                        item._value = r.ReadDouble();
                    }
                    return item;
                }
            }
        }
    }
}
