/*
 * Defines the helper types nested in the results list control. They are a list of result items
 * that is stored in and read from a gzip-compressed binary file, an edit context that passes
 * filter and cell-edit requests to its owner control, and a matcher that tests one numeric
 * strategy property against a criterion. There is also a property reader, a sort-key helper and a
 * struct that groups layout controls. The edit context, matcher and reader take their inputs from
 * public fields, which the caller must set before calling their methods.
 */
using SearchPanels;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace IxroLio.Search.UI.SimpleDesign {
    public partial class CtlSimpleResultsList : UserControl {
        internal sealed partial class LookupTables {
            public readonly List<ResultItem> Items = new List<ResultItem>();

            /// <summary>
            /// Returns true once the writer-based Save overload finishes and the streams are
            /// closed, or false after logging any exception; FileMode.Create overwrites an existing
            /// file.
            /// </summary>
            public bool Save(string path) {
                bool result;
                try {
                    // The using blocks close in reverse order: the BinaryWriter flushes into the
                    // GZipStream first, and the GZipStream then writes its final compressed block
                    // before the FileStream closes, so the file is complete only after all three
                    // are disposed.
                    using (var fileStream = new FileStream(path, FileMode.Create))
                    using (var gzip = new GZipStream(fileStream, CompressionMode.Compress, false))
                    using (var writer = new BinaryWriter(gzip)) {
                        Save(writer);
                    }

                    result = true;
                } catch (Exception ex) {
                    TableLayoutHelper.LogError<zalneBex.Logger, Exception>(IxroLio.Search.UI.Resources.SearchUI.SelectLogger(730, 680), ex, 'ͳ', '̗');
                    result = false;
                }

                return result;
            }

            /// <summary>
            /// There are three outcomes: the reader-based Load result, null with error left null
            /// when the path check fails, or null with error set when reading throws.
            /// </summary>
            public static LookupTables Load(string path, bool logErrors, out Exception error) {
                // An out parameter must be assigned before any return, including the early null
                // return below.
                error = null;
                if (!ControlHelpers.FileExists<string>(path, 689, 686)) {
                    return null;
                }

                try {
                    // FileShare.ReadWrite lets the file be opened even while another handle has it
                    // open for writing.
                    using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var gzip = new GZipStream(fileStream, CompressionMode.Decompress, false))
                    using (var reader = new BinaryReader(gzip)) {
                        return Load(reader);
                    }
                } catch (Exception ex) {
                    error = ex;
                    // The exception is always returned through error, but it is logged only when
                    // the caller asks.
                    if (logErrors) {
                        IxroLio.Search.UI.Resources.SearchUI.SelectLogger(35, 81).Error(ex);
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Owner and Row must be assigned before either method is called, because both methods
        /// dereference them.
        /// </summary>
        internal sealed class GridEditContext {
            public CtlSimpleResultsList Owner;

            public DevComponents.DotNetBar.SuperGrid.GridRow Row;

            internal void RunAddFilter() => Owner.AddFilter();

            /// <summary>
            /// Takes the cells of Row, picks the one for the owner's nameColumn and starts editing
            /// it; nothing happens when the lookup does not give back a GridCell.
            /// </summary>
            internal void BeginCellEdit() {
                System.IComparable<DevComponents.DotNetBar.SuperGrid.GridCell> cellValue =
                    IxroLio.Search.UI.AutoBrief.CtlAutoBriefCollectionEditor.GetGridCell<DevComponents.DotNetBar.SuperGrid.GridCellCollection, DevComponents.DotNetBar.SuperGrid.GridColumn>(
                        SymbolGridPanel.GetCells<DevComponents.DotNetBar.SuperGrid.GridRow>(Row, 20, 0), Owner.nameColumn, 455, 385);

                var cell = cellValue as DevComponents.DotNetBar.SuperGrid.GridCell;
                if (cell != null) {
                    cell.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// Criteria supplies three things: the property key to look up, the comparison operator and
        /// the threshold; a result that lacks the property never matches.
        /// </summary>
        internal sealed class CriteriaMatcher {
            public ResultItem Criteria;

            internal bool Matches(IxroLio.Search.Engine.SearchResultStrategyInfo info) {
                if (!info.StrategyProperties.TryGetValue(Criteria.StrategyProperties, out object raw)) {
                    return false;
                }

                double value = IxroLio.Search.UI.DesignControls.CtlWizardFutureSize.ToDouble<object>(raw, 'ǣ', 'ƛ');
                // A missing figure (NaN) matches only an EQUAL criterion whose threshold is also
                // NaN; every other operator rejects it.
                if (IxroLio.Search.UI.Resources.SearchUI.IsNaNValue(value, 568, 623)) {
                    return IxroLio.Search.UI.Resources.SearchUI.IsNaNValue(Criteria.Threshold, 442, 493)
                        && Criteria.Operator == IxroLio.Search.Engine.SearchOperator.EQUAL;
                }

                // For exact criteria, the value goes through AbsoluteValue before any comparison,
                // so the operators below compare that result and not the raw figure.
                if (Criteria.IsExact) {
                    value = ExpiryOptionsPanel.AbsoluteValue(value, 769, '͓');
                }

                switch (Criteria.Operator) {
                    case IxroLio.Search.Engine.SearchOperator.LESS:
                        return value < Criteria.Threshold;

                    case IxroLio.Search.Engine.SearchOperator.LESS_EQUAL:
                        return value <= Criteria.Threshold;

                    case IxroLio.Search.Engine.SearchOperator.EQUAL:
                        // For example, a value of 2.0 against a threshold of 2.0 gives a
                        // difference of 0, which is below double.Epsilon and so matches; because
                        // double.Epsilon is the smallest positive double, practically only
                        // identical figures pass.
                        return ExpiryOptionsPanel.AbsoluteValue(value - Criteria.Threshold, 980, 'Ά') < double.Epsilon;

                    case IxroLio.Search.Engine.SearchOperator.GREATER:
                        return value > Criteria.Threshold;

                    case IxroLio.Search.Engine.SearchOperator.GREATER_EQUAL:
                        return value >= Criteria.Threshold;

                    case IxroLio.Search.Engine.SearchOperator.DIFFERENT:
                        // DIFFERENT is the exact complement of EQUAL's tolerance test, so each
                        // non-NaN figure passes exactly one of the two.
                        return Math.Abs(value - Criteria.Threshold) > double.Epsilon;

                    // Any operator not listed here rejects every value.
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// All four getters behave the same way: each returns the stored object for Key, or null
        /// when Key is absent, so a stored null looks the same as a missing key.
        /// </summary>
        internal sealed class PropertyValueReader {
            public galdaLio.Strategies.StrategyContext.Properties Key;

            internal object GetPropertyValue(IxroLio.Search.Engine.SearchResultStrategyInfo info) => info.StrategyProperties.TryGetValue(Key, out object value) ? value : null;

            internal object GetPropertyOrDefault(IxroLio.Search.Engine.SearchResultStrategyInfo info) => info.StrategyProperties.TryGetValue(Key, out object value) ? value : null;

            internal object GetPropertyOrNull(IxroLio.Search.Engine.SearchResultStrategyInfo info) => info.StrategyProperties.TryGetValue(Key, out object value) ? value : null;

            internal object GetPropertyOrZero(IxroLio.Search.Engine.SearchResultStrategyInfo info) => info.StrategyProperties.TryGetValue(Key, out object value) ? value : null;
        }

        [Serializable]
        internal sealed class SortCache {
            public static readonly SortCache Instance = new SortCache();

            public static Func<IxroLio.Search.Engine.SearchResultStrategyInfo, int> SortSelector = null;

            /// <summary>
            /// Computes the key through SearchMainForm.GetResultIndex; this method does not read
            /// SortSelector.
            /// </summary>
            internal int GetSortKey(IxroLio.Search.Engine.SearchResultStrategyInfo info) => SearchMainForm.GetResultIndex<IxroLio.Search.Engine.SearchResultStrategyInfo>(info, 288, 331);
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order the fields as it chooses, so the struct has no
        /// fixed memory layout for interop.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ResultsLayoutControls {
            internal IxroLio.Search.Engine.SearchOptionDelta OptionDelta;

            internal System.ComponentModel.IContainer Components;

            internal beeUI.beeTableLayoutPanel LayoutPanel;

            internal beeUI.beeDoubleInput ValueInput;

            internal DevComponents.DotNetBar.ButtonX ApplyButton;

            internal DevComponents.DotNetBar.ButtonX CancelButton;
        }
    }
}
