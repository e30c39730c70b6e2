/*
 * Holds one sort key for search results: a strategy property and a direction, defaulting to
 * descending max profit return on investment when built empty or copied from null. ToString puts
 * the property's header, padded to 50 characters, before the direction text. WriteTo and ReadFrom
 * store the key as one framed block. WriteTo writes a marker, a 1 and both enums as ints into a
 * memory stream and hands it to LoadSave.Write. ReadFrom gets the block back through LoadSave.Read
 * and rebuilds the item from it.
 */
using System;
using System.Text;
using System.IO;
using galdaLio.Strategies;

namespace IxroLio.Search.Engine
{
    public partial class SearchResultSortItem
    {
        #region Private values.

        private StrategyContext.Properties sortProperty;

        private SearchSortDirection sortDirection;

        #endregion

        /// <summary>
        ///     Constructor.
        /// </summary>
        public SearchResultSortItem()
        {
            Property = StrategyContext.Properties.MaxProfitReturnOnInvestment;
            Direction = SearchSortDirection.DESCENDING;
        }

        /// <summary>
        ///     Copy Constructor.
        /// </summary>
        public SearchResultSortItem(SearchResultSortItem rhs)
        {
            // A null source gets the same defaults as the parameterless constructor instead of
            // throwing.
            if (rhs == null)
            {
                Property = StrategyContext.Properties.MaxProfitReturnOnInvestment;
                Direction = SearchSortDirection.DESCENDING;
            }
            else
            {
                Property = rhs.Property;
                Direction = rhs.Direction;
            }
        }

        #region Public methods and properties.

        /// <summary>
        ///     Property to be sorted.
        /// </summary>
        public StrategyContext.Properties Property { get { return sortProperty; } set { sortProperty = value; } }

        /// <summary>
        ///     Sorting direction.
        /// </summary>
        public SearchSortDirection Direction { get { return sortDirection; } set { sortDirection = value; } }

        /// <summary>
        ///     String representation.
        /// </summary>
        /// <returns>String representation of the sort item.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            // Padding the header to 50 characters starts the direction text in the same column for
            // every item whose header is shorter than that.
            builder.Append(StrategyContext.PropertiesHeaders[Property].PadRight(50, ' '));
            builder.Append(Direction.GetString());

            return builder.ToString();
        }

		internal void WriteTo (BinaryWriter f) {
			// A null writer makes this write nothing at all.
			if (f != null) {
				// The fields are built in a separate stream so they can go out as one block
				// through LoadSave.Write; the field order here must match ReadFrom.
				using (MemoryStream stream = new MemoryStream()) {
					using (BinaryWriter writer = new BinaryWriter(stream)) {
						writer.Write(0x30FD3761);
						writer.Write(1);
						writer.Write((int)Property);
						writer.Write((int)Direction);

						calneVo.LoadSave.Write(f, stream);
					}
				}
			}

		}

		internal static SearchResultSortItem ReadFrom (BinaryReader f) {
			if (f != null) {
				using (MemoryStream stream = new MemoryStream()) { 
					calneVo.LoadSave.Read(f, stream);

					// Rewinds so that parsing starts at the marker and not wherever filling the
					// stream left the position.
					stream.Seek(0, SeekOrigin.Begin);

					using (BinaryReader reader = new BinaryReader(stream)) {
						// A wrong marker gives null instead of an item. The ints that follow are
						// cast to the enums with no range check.
						if (reader.ReadInt32() != 0x30FD3761) {
							return null;
						}
						else {
							// The second int is read and dropped so that the property and
							// direction reads match the order WriteTo wrote them in.
							reader.ReadInt32();
							return new SearchResultSortItem()
							{
								Property = (StrategyContext.Properties)reader.ReadInt32(),
								Direction = (SearchSortDirection)reader.ReadInt32()
							};
						}
					}
				}
			}
			else {
				// A null reader also gives null, the same result as a bad marker.
				return null;
			}
		}
		#endregion
	}
}
