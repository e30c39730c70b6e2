/*
 * Fills a static map, shared by every DataManagerUIVirtual instance, that pairs each ColumnId with
 * a label string. The labels come from calls to two static helpers, SettingsForm.DecodeString and
 * frmDataManagerIndicatorParameters2.DecryptString, so no label text appears in this code. The map
 * is filled only while it is empty, so the table is built once and then reused.
 */
namespace dalmeRel
{
    using calneVo;
    using lorreRia;
    using dalmeRel.Properties;
    using Support;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        /// <summary>
        /// Runs as a one-time table builder. It writes only to the static columnLabels collection
        /// and returns nothing, so callers read the labels from columnLabels after calling it.
        /// </summary>
        private static void InitializeParameterLabels()
        {
            // Any existing entry, even one added by other code or left by an earlier run that
            // stopped partway, makes the whole method skip. The fill is therefore all or nothing
            // from this method's point of view, and a second call adds no duplicates.
            if (columnLabels.Count >= 1)
            {
                return;
            }

            // Entries are keyed by casting integers to ColumnId. Across the whole method, the ids
            // 1 through 48 each get exactly one label (48 entries in total), even though they are
            // not added in numeric order.
            columnLabels.Add((ColumnId)1, SettingsForm.DecodeString(124039656, 10L, 2));
            columnLabels.Add((ColumnId)2, SettingsForm.DecodeString(124039651, 11L, 0));
            columnLabels.Add((ColumnId)3, SettingsForm.DecodeString(124039664, 4L, 4));
            columnLabels.Add((ColumnId)4, SettingsForm.DecodeString(124039560, 8L, 7));
            columnLabels.Add((ColumnId)5, SettingsForm.DecodeString(124039558, 11L, 2));
            columnLabels.Add((ColumnId)6, SettingsForm.DecodeString(124039578, 15L, 5));
            columnLabels.Add((ColumnId)7, SettingsForm.DecodeString(124039570, 15L, 7));
            columnLabels.Add((ColumnId)8, SettingsForm.DecodeString(124039599, 13L, 1));
            columnLabels.Add((ColumnId)9, SettingsForm.DecodeString(124039585, 4L, 5));
            columnLabels.Add((ColumnId)10, SettingsForm.DecodeString(124039612, 12L, 5));
            columnLabels.Add((ColumnId)11, SettingsForm.DecodeString(124039600, 4L, 6));
            // Id 47 is added between 11 and 12. The order of Add calls follows this listing rather
            // than the ids, so code that enumerates columnLabels may see this order, depending on
            // the collection type.
            columnLabels.Add((ColumnId)47, SettingsForm.DecodeString(124039747, 11L, 4));
            columnLabels.Add((ColumnId)12, SettingsForm.DecodeString(124039760, 2L, 4));
            columnLabels.Add((ColumnId)13, SettingsForm.DecodeString(124039787, 11L, 0));
            columnLabels.Add((ColumnId)14, SettingsForm.DecodeString(124039800, 12L, 4));
            columnLabels.Add((ColumnId)15, SettingsForm.DecodeString(124039802, 5L, 8));
            columnLabels.Add((ColumnId)16, SettingsForm.DecodeString(124039693, 7L, 7));
            columnLabels.Add((ColumnId)17, SettingsForm.DecodeString(124039706, 1L, 4));
            columnLabels.Add((ColumnId)18, SettingsForm.DecodeString(124039721, 6L, 4));
            columnLabels.Add((ColumnId)19, SettingsForm.DecodeString(124039716, 2L, 1));
            columnLabels.Add((ColumnId)20, SettingsForm.DecodeString(124039736, 5L, 4));
            columnLabels.Add((ColumnId)21, SettingsForm.DecodeString(124039731, 9L, 7));
            columnLabels.Add((ColumnId)22, SettingsForm.DecodeString(124039878, 12L, 8));
            columnLabels.Add((ColumnId)23, SettingsForm.DecodeString(124039872, 2L, 3));
            columnLabels.Add((ColumnId)24, SettingsForm.DecodeString(124039891, 13L, 7));
            // Id 46 comes between 24 and 25, as 47 does earlier.
            columnLabels.Add((ColumnId)46, SettingsForm.DecodeString(124039917, 6L, 2));
            columnLabels.Add((ColumnId)25, SettingsForm.DecodeString(124039904, 13L, 4));
            columnLabels.Add((ColumnId)26, SettingsForm.DecodeString(124039922, 15L, 8));
            columnLabels.Add((ColumnId)27, SettingsForm.DecodeString(124039820, 5L, 2));
            columnLabels.Add((ColumnId)28, SettingsForm.DecodeString(124039830, 5L, 1));
            columnLabels.Add((ColumnId)29, SettingsForm.DecodeString(124039870, 1L, 2));
            columnLabels.Add((ColumnId)30, SettingsForm.DecodeString(124039858, 7L, 0));
            // Id 39 is placed after 30, ahead of 31 through 38. This is the last of the 33 labels
            // taken from SettingsForm.DecodeString.
            columnLabels.Add((ColumnId)39, SettingsForm.DecodeString(124040000, 3L, 7));
            // The remaining 15 labels, ids 31 to 38, 40 to 45 and 48, come from
            // frmDataManagerIndicatorParameters2.DecryptString instead. Its arguments are ordered
            // differently from DecodeString's, with the large number in the middle.
            columnLabels.Add((ColumnId)31, frmDataManagerIndicatorParameters2.DecryptString(5, 1661188488, 1));
            columnLabels.Add((ColumnId)32, frmDataManagerIndicatorParameters2.DecryptString(1, 1661188507, 3));
            columnLabels.Add((ColumnId)33, frmDataManagerIndicatorParameters2.DecryptString(4, 1661188526, 3));
            columnLabels.Add((ColumnId)34, frmDataManagerIndicatorParameters2.DecryptString(6, 1661188545, 1));
            columnLabels.Add((ColumnId)35, frmDataManagerIndicatorParameters2.DecryptString(6, 1661188576, 1));
            columnLabels.Add((ColumnId)36, frmDataManagerIndicatorParameters2.DecryptString(13, 1661188100, 4));
            columnLabels.Add((ColumnId)37, frmDataManagerIndicatorParameters2.DecryptString(12, 1661188136, 7));
            columnLabels.Add((ColumnId)38, frmDataManagerIndicatorParameters2.DecryptString(13, 1661188178, 6));
            columnLabels.Add((ColumnId)40, frmDataManagerIndicatorParameters2.DecryptString(10, 1661188203, 8));
            columnLabels.Add((ColumnId)41, frmDataManagerIndicatorParameters2.DecryptString(7, 1661188218, 4));
            columnLabels.Add((ColumnId)42, frmDataManagerIndicatorParameters2.DecryptString(14, 1661188239, 7));
            columnLabels.Add((ColumnId)43, frmDataManagerIndicatorParameters2.DecryptString(9, 1661188260, 4));
            columnLabels.Add((ColumnId)44, frmDataManagerIndicatorParameters2.DecryptString(2, 1661188264, 7));
            columnLabels.Add((ColumnId)45, frmDataManagerIndicatorParameters2.DecryptString(12, 1661188287, 2));
            // Id 48 is the final entry, which completes the set of 1 through 48.
            columnLabels.Add((ColumnId)48, frmDataManagerIndicatorParameters2.DecryptString(7, 1661188288, 8));
        }
    }
}
