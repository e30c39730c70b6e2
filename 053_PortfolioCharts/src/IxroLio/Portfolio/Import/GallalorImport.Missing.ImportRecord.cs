using System;

namespace IxroLio.Portfolio.Import
{
    // Moved from src/Shells.Missing.cs: the rest of GallalorImport.Wrappers.cs's ImportRecord, whose
    // IComparable needs the CompareTo below; with it GallalorImport.Wrappers.cs compiles and joins the build.
    public static partial class GallalorImport
    {
        internal sealed partial class ImportRecord
        {
            // The fields the import reads that the built piece (GallalorImport.Wrappers.cs) does not
            // declare, typed by use. ParseTradeRecord, which fills them from a file row, is in no
            // file.
            public string Strategy;
            public string Account;
            public double Strike;
            public double Quantity;
            public DateTime SettlementDate;
            public DateTime ExpiryDate;

            /// <summary>
            /// Orders rows so that rows of one strategy key (strategy, then account) stand next to
            /// each other, which the import's grouping loop needs after records.Sort().
            /// </summary>
            public int CompareTo(object obj)
            {
                ImportRecord other = obj as ImportRecord;
                if (other == null)
                    return 1;
                int result = string.CompareOrdinal(this.Strategy, other.Strategy);
                if (result != 0)
                    return result;
                return string.CompareOrdinal(this.Account, other.Account);
            }
        }
    }
}
