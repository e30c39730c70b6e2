/*
 * Wraps single DotNetBar operations in generic static helpers and declares two holder classes for
 * ribbon and docking controls. Each helper takes its target as a type-constrained generic argument
 * and makes one call or property assignment on it, returning the library's result directly.
 * RibbonControls and ChartState only carry references in internal fields, and their empty
 * constructors leave every field null or false, so code using them must assign the fields before
 * reading them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevComponents.DotNetBar;
using IxroLio.UI;
using zalneBex;

using DataFeed;
using galdaLio;

namespace App.ChartStyling
{
    internal sealed partial class DashboardPanel : AbstractPartControl
    {        
        internal static bool ContainsSubItem<T0, T1>(T0 items, T1 item, short key1, short key2)
            where T0 : SubItemsCollection
            where T1 : BaseItem
        {
            // The answer comes straight from the collection's own membership test, with no extra
            // checks here.
            return items.Contains(item);
        }

        internal static int SubItemIndexOf<T0, T1>(T1 items, T0 item, short key1, short key2)
            where T0 : BaseItem
            where T1 : SubItemsCollection
        {
            // Like other IList lookups, IndexOf gives -1 when the item is absent, so check for
            // that before using the result as a position.
            return items.IndexOf(item);
        }

        internal static void SuspendDockLayout<T0>(T0 site, char key1, char key2)
            where T0 : DockSite
        {
            // Each SuspendLayout needs a later ResumeLayout on the same site, or the site stops
            // laying out its docked bars.
            site.SuspendLayout();
        }

        internal static void SetGradientAngle<T0>(T0 style, int angle, int key1, int key2)
            where T0 : ItemStyle
        {
            // The angle is stored as given, with no range check here.
            style.GradientAngle = angle;
        }

        internal static void AssignParentForm<T0, T1>(T1 manager, T0 form, int key1, int key2)
            where T0 : Form
            where T1 : DotNetBarManager
        {
            // The form is assigned as given, with no null check here.
            manager.ParentForm = form;
        }

        internal sealed class RibbonControls
        {
            internal StrategyContext context;
            internal DashboardPanel owner;
            internal RibbonControl ribbonControl;
            internal ApplicationButton applicationButton;
            internal RibbonTabItem ribbonTabItem;
            internal QatCustomizeItem qatCustomizeItem;
            internal ControlContainerItem controlContainerItem;
            internal ItemContainer itemContainer1;
            internal ButtonItem buttonItem1;
            internal ButtonItem buttonItem2;
            internal ButtonItem buttonItem3;
            internal ItemContainer itemContainer2;
            internal ItemContainer itemContainer3;
            internal ButtonItem buttonItem4;
            internal ButtonItem buttonItem5;
            internal ItemContainer itemContainer4;
            internal LabelItem labelItem;
            internal Timer timer;

            internal RibbonControls()
            {
            }
        }

        internal sealed class ChartState
        {
            internal bool flag;
            internal PeriodicityPair periodicity;
            internal Label label;
            internal DockSite dockSite1;
            internal DockSite dockSite2;
            internal DockSite dockSite3;
            internal DockSite dockSite4;
            internal DockSite dockSite5;

            internal ChartState()
            {
            }
        }
    }
}
