using System;
using System.IO;
using System.Collections.Generic;
using calneVo;

namespace IxroLio.Search.Engine
{
    /// <summary>
    /// Impostazioni di filtraggio utente sui risultati
    /// </summary>
	public partial class SearchResultsUserDefinedLimits
	{
        private List<DateTime> expiriesFilter;
        private double minStrikeFilter;
        private double maxStrikeFilter;

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResultsUserDefinedLimits"/> class.
        /// </summary>
        public SearchResultsUserDefinedLimits()
        {
            // Defaults accept everything: no expiry excluded and an infinite strike range, so any
            // finite strike lies between min and max.
            ExpiriesFilter = null;
            MinStrikeFilter = double.NegativeInfinity;
            MaxStrikeFilter = double.PositiveInfinity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResultsUserDefinedLimits"/> class.
        /// </summary>
        /// <param name="rhs">Right object.</param>
        public SearchResultsUserDefinedLimits(SearchResultsUserDefinedLimits rhs)
        {
            if (rhs != null)
            {
                // 
                //  scadenze da filtrare
                // 
                if (rhs.ExpiriesFilter != null && rhs.ExpiriesFilter.Count > 0)
                {
                    // A fresh list is made so later edits to the copy never change rhs; an empty
                    // source list becomes null, so empty and null mean the same thing.
                    ExpiriesFilter = new List<DateTime>();
                    ExpiriesFilter.AddRange(rhs.ExpiriesFilter);
                }
                else
                {
                    ExpiriesFilter = null;
                }

                // 
                //  limiti
                // 
                MinStrikeFilter = rhs.MinStrikeFilter;
                MaxStrikeFilter = rhs.MaxStrikeFilter;
            }
            else
            {
                // 
                //  scadenze da filtrare
                // 
                ExpiriesFilter = null;

                // 
                //  limiti
                // 
                MinStrikeFilter = double.NegativeInfinity;
                MaxStrikeFilter = double.PositiveInfinity;
            }
        }

        #endregion

        #region structure attributes
        /// <summary>
        /// Scadenze da escludere
        /// </summary>
        public List<DateTime> ExpiriesFilter
        {
            get { return expiriesFilter; }
            // The cast does not change a List value; a null value clears the filter.
            set { expiriesFilter = value; }
        }

        /// <summary>
        /// Prezzo minimo di esercizio
        /// </summary>
        public double MinStrikeFilter
        {
            get { return minStrikeFilter; }
            set { minStrikeFilter = value; }
        }

        /// <summary>
        /// Prezzo massimo di esercizio
        /// </summary>
        public double MaxStrikeFilter
        {
            get
            {
                return maxStrikeFilter;
            }
            set
            {
                maxStrikeFilter = value;
            }
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Writes the limits to the specified writer.
        /// </summary>
        /// <param name="f">Destination writer.</param>
		internal void Save(BinaryWriter f)
		{
			// A null writer writes nothing and gives no error.
			if (f == null)
				return;

			// The record is built in memory first and then handed to f in one piece, so Load can
			// read it back as a single section.
			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(ms))
				{
					// 
					//  id
					// 
					writer.Write(165314028);

					// 
					//  version
					// 
					writer.Write(1);

					// ---

					// 
					//  scadenze da filtrare
					// 
					LoadSave.WriteObject<List<DateTime>>(writer, ExpiriesFilter);

					// 
					//  limiti
					// 
					writer.Write(MinStrikeFilter);
					// Field order here (id, version, expiries, min, max) must match Load exactly,
					// since nothing marks field boundaries.
					writer.Write(MaxStrikeFilter);

					// ---

					SearchPlanning.Write<MemoryStream, BinaryWriter>(f, ms, 'ǻ', 412);
				}
			}
		}

        /// <summary>
        /// Reads the limits from the specified reader.
        /// </summary>
        /// <param name="f">Source reader.</param>
        /// <returns>SearchResultsUserDefinedLimits.</returns>
		internal static SearchResultsUserDefinedLimits Load(BinaryReader f)
		{
			if (f == null)
				return null;

			using (MemoryStream ms = new MemoryStream())
			{
				// The section's bytes are copied from f into ms first, so the record is parsed
				// from memory and rewinding to 0 is needed before reading starts at the id.
				SearchReferenceLegExpiries.Ⴍ<BinaryReader, MemoryStream>(f, ms, 'x', '\u0010');
				ms.Seek(0L, SeekOrigin.Begin);

				using (BinaryReader reader = new BinaryReader(ms))
				{
					// 
					//  id
					// 
					if (reader.ReadInt32() != 165314028)
						return null;

					// 
					//  version
					// 
					reader.ReadInt32();

					// ---

					SearchResultsUserDefinedLimits rhs = new SearchResultsUserDefinedLimits()
					{
						// 
						//  scadenze da filtrare
						// 
						ExpiriesFilter = LoadSave.ReadObject<List<DateTime>>(reader),

						// 
						//  limiti
						// 
						MinStrikeFilter = reader.ReadDouble(),
						MaxStrikeFilter = reader.ReadDouble(),
					};

					// ---

					return rhs;
				}
			}
		}
        #endregion

    }
}
