using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using galdaLio.Strategies;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// Holder of small helpers the chain controls call; no file of the tree held it, so only the
    /// members whose name and arguments say what they do are written here.
    /// </summary>
    internal static partial class ChainHelpers
    {
        // The chain controls log to the Iceberg log, as their other log calls do.
        internal static zalneBex.Logger GetDefaultLogger(int key = 0, int salt = 0)
        {
            return zalneBex.Logger.Iceberg;
        }

        internal static bool IsPriceValid(double price, int key = 0, int salt = 0)
        {
            return calneVo.Extensions.IsValidPrice(price);
        }

        internal static T0 CombineDelegates<T0, T1>(T0 first, T1 second, char salt, int key) where T0 : Delegate where T1 : Delegate
        {
            return (T0)Delegate.Combine(first, second);
        }

        internal static Form GetActiveForm(char salt, int key)
        {
            return Form.ActiveForm;
        }

        internal static Color GetBackgroundColor<T0>(T0 background, int key, char salt) where T0 : Background
        {
            return background.Color1;
        }

        internal static GridCell GetGridCell<T0, T1, T2>(T1 grid, T0 row, T2 columnId, char salt, int key) where T0 : GridRow where T1 : beeSuperGrid
        {
            return grid.GetCell(row, columnId);
        }

        internal static long GetLongValue<T0>(T0 value, char salt, int key) where T0 : ThreadSafeLong
        {
            return value.Value;
        }

        internal static Guid GetSecurityId<T0>(T0 security, char salt, int key) where T0 : galdaLio.Security
        {
            return security.ID;
        }

        internal static galdaLio.Strategies.StrategySettings GetStrategySettings(StrategyContext context, char salt = '\0', int key = 0)
        {
            return context.Settings;
        }

        // Each of these runs the action once after the delay (DelayedActions).
        internal static void InvokeAfterDelay<T0>(int delay, T0 action, char salt, int key) where T0 : Delegate
        {
            DelayedActions.AddAction(delay, action as Action);
        }

        internal static void InvokeDelayed(int delay, Action action)
        {
            DelayedActions.AddAction(delay, action);
        }

        internal static void QueueAction(int delay, Action action)
        {
            DelayedActions.AddAction(delay, action);
        }

        internal static void ScheduleAction(int delay, Action action, char salt, int key)
        {
            DelayedActions.AddAction(delay, action);
        }

        internal static beeTheoreticals.TheoreticalSurfacesCollection GetVolatilitySurfaces<T0>(T0 underlying, int key, int salt) where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.VolatilitySurfaces;
        }

        internal static bool IsMenuItemChecked(ToolStripMenuItem item, char salt, int key)
        {
            return item.Checked;
        }

        internal static void SetCellAllowEdit<T0>(T0 cell, bool allowEdit, int key, char salt) where T0 : GridCell
        {
            cell.AllowEdit = allowEdit;
        }

        internal static void SetControlSize<T0>(T0 control, Size size, int key, char salt) where T0 : Control
        {
            control.Size = size;
        }

        internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, int key, int salt) where T0 : SuperGridControl
        {
            grid.PrimaryGrid.ExpandButtonType = type;
        }

        internal static void SetSuspended<T0>(T0 context, bool suspended, int key = 0, int salt = 0) where T0 : StrategyContext
        {
            context.Suspended = suspended;
        }
    
        internal static void RemoveOnOptionSetVolatility(StrategyContext context, StrategyContext.OnOptionSetVolatilityDelegate handler, int key, int salt)
        {
            context.OnOptionSetVolatility -= handler;
        }

        internal static double GetImpliedVolatility(galdaLio.WhatIf.WhatIfPlanElement element, int key, char salt)
        {
            return element.ImpliedVolatility;
        }

        internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters GetDefaultColorGeneratorParameters(int key, int salt)
        {
            return DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters.Default;
        }
}
}
