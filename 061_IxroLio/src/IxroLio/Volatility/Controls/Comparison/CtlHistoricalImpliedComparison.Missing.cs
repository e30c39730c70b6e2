// The comparison set's two loaders, which no piece of the class holds. 033 calls both: the static
// LoadFromFile(bool) opens a saved set as a new view (ViewControlHelpers.LoadHistoricalImpliedComparison, which
// docks the result), the instance LoadFromFile() loads a set into an open view (the welcome form's "load from
// file", paired there with SaveSymbolList). Written from the class's own unused pieces: BrowseForFolder (the open
// dialog in hvivCompareFolder), ValidateFeeds (null set -> error dialog, feeds not connected -> refused) and
// BindFeedSet, and from SaveToFile, which writes the set's bytes (SnapshotCache.ToByteList) to the chosen file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison
    {
        // The one call passes true; what false would change is in no file, so the argument is not read.
        public static UserControl LoadFromFile(bool fromFile)
        {
            SnapshotCache set = ReadComparisonSet();
            if (set == null)
                return null;
            var view = new CtlHistoricalImpliedComparison();
            view.BindFeedSet(set);
            return view;
        }

        public void LoadFromFile()
        {
            SnapshotCache set = ReadComparisonSet();
            if (set != null)
                BindFeedSet(set);
        }

        // The chosen file read back as a comparison set; null when no file is chosen or ValidateFeeds refuses it.
        private static SnapshotCache ReadComparisonSet()
        {
            string file = BrowseForFolder();
            if (VolatilityViewSettings.IsTextEmpty<string>(file, 'V', 9))
                return null;
            SnapshotCache set = null;
            Exception error = null;
            try
            {
                set = SnapshotCache.FromByteList(new List<byte>(File.ReadAllBytes(file))) as SnapshotCache;
                if (set != null)
                    set.FilePath = file;
            }
            catch (Exception ex)
            {
                error = ex;
                set = null;
            }
            return ValidateFeeds(set, error) ? set : null;
        }
    }
}
