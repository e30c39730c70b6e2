/*
 * Static helpers here set properties on DotNetBar and AdvTree controls passed in as generic
 * arguments, and three small nested classes each hold one SymbolSelection and test another
 * selection against it through SymbolSelectorPanel.CompareSymbols, treating a result of zero as a
 * match. Each setter casts its generic argument to the constrained base type before assigning. The
 * string setters route the value through object, so any reference type is accepted at compile
 * time, but a non-string value fails the cast at run time. The nested classes keep no state beyond
 * their public field, which their test methods read as it stands.
 */
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using DataFeed;


namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlUnderlyingList : UserControl
    {
        [System.Security.SecuritySafeCritical]
        internal static void SetNodeTag<T0, T1>(T1 node, T0 tag, char reserved1, char reserved2) where T1 : DevComponents.AdvTree.Node
        {
            // A value-type tag is boxed by the cast to object.
            node.Tag = (object)tag;
        }

        /// <summary>
        /// One flag drives all four bar options, so they are switched on or off together.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void ApplyBarOptions<T0>(T0 bar, bool value, short reserved1, short reserved2) where T0 : DevComponents.DotNetBar.Bar
        {
            ((DevComponents.DotNetBar.Bar)bar).AlwaysDisplayDockTab = value;
            ((DevComponents.DotNetBar.Bar)bar).CanCustomize = value;
            ((DevComponents.DotNetBar.Bar)bar).CanHide = value;
            ((DevComponents.DotNetBar.Bar)bar).DisplayMoreItemsOnMenu = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBarDoubleClickBehavior<T0>(T0 bar, DevComponents.DotNetBar.eDoubleClickBarBehavior behavior, short reserved1, int reserved2) where T0 : DevComponents.DotNetBar.Bar
        {
            ((DevComponents.DotNetBar.Bar)bar).DoubleClickBehavior = behavior;
        }

        /// <summary>
        /// The cancel and remove buttons of the quick access toolbar dialog both receive the same
        /// text.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetQatDialogButtons<T0, T1>(T1 localization, T0 text, char reserved1, char reserved2) where T0 : class where T1 : DevComponents.DotNetBar.RibbonLocalization
        {
            ((DevComponents.DotNetBar.RibbonLocalization)localization).QatDialogCancelButton = (string)(object)text;
            ((DevComponents.DotNetBar.RibbonLocalization)localization).QatDialogRemoveButton = (string)(object)text;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemTooltip<T0, T1>(T0 item, T1 tooltip, char reserved1, int reserved2) where T0 : DevComponents.DotNetBar.BaseItem where T1 : class
        {
            ((DevComponents.DotNetBar.BaseItem)item).Tooltip = (string)(object)tooltip;
        }

        internal sealed class SelectionMatcher
        {
            public DataFeed.SymbolSelection Selection;

            public SelectionMatcher()
            {
            }

            internal bool Matches(DataFeed.SymbolSelection selection)
            {
                // The symbol comparison is skipped, and false returned, whenever AreNotEqual
                // reports false for the selection against null.
                if (!SearchPanels.SearchLegEditor.AreNotEqual(selection, null, 150, 218))
                    return false;

                // The candidate is passed first and the stored selection second, while the other
                // two classes pass their stored field first.
                return SearchPanels.SymbolSelectorPanel.CompareSymbols(selection, Selection, 925, 907) == 0;
            }
        }

        internal sealed class SelectionItem
        {
            public DataFeed.SymbolSelection Target;

            public SelectionItem()
            {
            }

            internal bool IsSameAsTarget(DataFeed.SymbolSelection selection)
            {
                return SearchPanels.SymbolSelectorPanel.CompareSymbols(Target, selection, 78, 88) == 0;
            }

            /// <summary>
            /// This repeats the call in IsSameAsTarget and differs only in the trailing numeric
            /// arguments.
            /// </summary>
            internal bool IsSameSymbolAsTarget(DataFeed.SymbolSelection selection)
            {
                return SearchPanels.SymbolSelectorPanel.CompareSymbols(Target, selection, 185, 175) == 0;
            }
        }

        internal sealed class SymbolSelectionEquality
        {
            public DataFeed.SymbolSelection Reference;

            public SymbolSelectionEquality()
            {
            }

            internal bool IsEqualToReference(DataFeed.SymbolSelection selection)
            {
                return SearchPanels.SymbolSelectorPanel.CompareSymbols(Reference, selection, 822, 800) == 0;
            }
        }
    }
}
