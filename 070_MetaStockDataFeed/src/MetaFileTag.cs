using torraNix;
using System;

namespace MetaStockDataFeed
{
    /// <summary>
    /// Per-file state for a metafile; each calculated date pairs with a flag telling whether it
    /// holds a usable value.
    /// </summary>
    public class MetaFileTag
    {
        /// <summary>
        /// oggetto metafile condiviso
        /// </summary>
        public Metafile meta;

        /// <summary>
        /// data di partenza calcolata
        /// </summary>
        public DateTime Calculated_StartDate;

        /// <summary>
        /// validità della data di partenza
        /// </summary>
        public bool Calculated_StartDate_isValid;

        /// <summary>
        /// data di fine calcolata
        /// </summary>
        public DateTime Calculated_EndDate;

        /// <summary>
        /// validità della data di fine
        /// </summary>
        public bool Calculated_EndDate_isValid;

        /// <summary>
        /// indica se la ricerca dell'intervallo è andata a compimento
        /// </summary>
        public bool AsynkCalcIsEnd;
    }
}
