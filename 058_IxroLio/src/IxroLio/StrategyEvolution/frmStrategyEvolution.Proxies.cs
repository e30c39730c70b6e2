using System;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using IxroLio.UI;
using zalneBex;
using Bar = DevComponents.DotNetBar.Bar;

namespace IxroLio.StrategyEvolution
{
    // Not in the source: the static proxies the evolution segment, the workspace control and the form call.
    public partial class frmStrategyEvolution : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Called from the segment's static constructor; the form keeps no shared state, so there is nothing to set up.
        /// </summary>
        internal static void InitializeStaticState()
        {
        }

        internal static double RoundToTick(double value, double tick, int key1, int key2)
        {
            return value.RoundTick(tick);
        }

        /// <summary>
        /// The colour table behind the keys is not in the source, so no colour can be pinned: Color.Empty.
        /// </summary>
        internal static Color PickColor(char key1, char key2)
        {
            return Color.Empty;
        }

        internal static void ApplyControlFlags<T0>(T0 control, bool value, int key1, int key2) where T0 : Control
        {
            // 0: AutoSize (the label, before its Dock), 1: Visible (the message panel, shown while the tabs are
            // rebuilt and restored after), 2: TabStop (the dock sites, as the other dock sites set it).
            switch (key1 ^ key2)
            {
                case 0:
                    control.AutoSize = value;
                    break;
                case 1:
                    control.Visible = value;
                    break;
                case 2:
                    control.TabStop = value;
                    break;
            }
        }

        internal static int AddColumnStyle<T0, T1>(T1 styles, T0 style, int key1, char key2) where T0 : ColumnStyle where T1 : TableLayoutColumnStyleCollection
        {
            return styles.Add(style);
        }

        internal static void SetItemAlignment<T0>(T0 style, StringAlignment alignment, int key1, int key2) where T0 : ItemStyle
        {
            style.Alignment = alignment;
        }

        internal static void SetManagerLicenseKey<T0, T1>(T1 manager, T0 key, int key1, char key2) where T0 : class where T1 : DotNetBarManager
        {
            manager.LicenseKey = key as string;
        }

        internal static void SetParentForm<T0, T1>(T1 manager, T0 form, int key1, int key2) where T0 : Form where T1 : DotNetBarManager
        {
            manager.ParentForm = form;
        }

        internal static void SetParentUserControl<T0, T1>(T1 manager, T0 control, char key1, int key2) where T0 : Control where T1 : DotNetBarManager
        {
            manager.ParentUserControl = control as UserControl;
        }

        internal static void BindDockContainerChanged<T0, T1>(T0 manager, T1 handler, int key1, int key2) where T0 : DotNetBarManager where T1 : class
        {
            manager.ActiveDockContainerChanged += handler as ActiveDockContainerChangedEventHandler;
        }

        internal static bool IsLayoutSuspended<T0>(T0 manager, int key1, int key2) where T0 : DotNetBarManager
        {
            return manager.SuspendLayout;
        }

        internal static bool ContainsItem<T0, T1>(T1 items, T0 item, int key1, int key2) where T0 : BaseItem where T1 : SubItemsCollection
        {
            return items.Contains(item);
        }

        internal static void SetDockTabAlignment<T0>(T0 bar, eTabStripAlignment alignment, int key1, char key2) where T0 : Bar
        {
            bar.DockTabAlignment = alignment;
        }

        internal static void SuspendBarLayout<T0>(T0 bar, int key1, int key2) where T0 : Bar
        {
            bar.SuspendLayout();
        }

        internal static void RedrawPart<T0>(T0 part, int key1, int key2) where T0 : AbstractPartControl
        {
            part.FastRedraw();
        }

        internal static void AssignStrategy<T0, T1>(T1 part, T0 strategy, int key1, char key2) where T0 : StrategyContext where T1 : AbstractPartControl
        {
            part.Strategy = strategy;
        }

        internal static void LogError<T0, T1>(T0 logger, T1 error, int key1, char key2) where T0 : Logger where T1 : Exception
        {
            logger.Error(error);
        }

        internal static Periodicity GetPeriodicity<T0>(T0 periodicity, char key1, char key2) where T0 : PeriodicityPair
        {
            return periodicity.Periodicity;
        }

        internal static int GetInterval<T0>(T0 periodicity, char key1, char key2) where T0 : PeriodicityPair
        {
            return periodicity.Interval;
        }

        private static void SetKeyTipsFont<T0, T1>(T1 ribbon, T0 font, int key1, int key2) where T0 : class where T1 : RibbonControl
        {
            ribbon.KeyTipsFont = font as Font;
        }

        private static void AddClickHandler<T0, T1>(T0 item, T1 handler, int key1, int key2) where T0 : BaseItem where T1 : class
        {
            item.Click += handler as EventHandler;
        }
    }
}
