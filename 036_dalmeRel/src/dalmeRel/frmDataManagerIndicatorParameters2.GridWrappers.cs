/*
 * Gathers static helpers for the indicator parameters form. Each one performs a single member
 * access or call on its first argument and returns that result, if any. The type constraints
 * narrow the first argument to the grid, input, order, chart or alert type whose member is used.
 * No helper keeps state or calls another, so they can be used in any order.
 */
#region Using directives

using beeBook;
using lorreRia;
using beeScripts;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;

#endregion

namespace dalmeRel
{
    public partial class frmDataManagerIndicatorParameters2 : MetroForm
    {
        [SecuritySafeCritical]
        internal static GridColumnHeader GetColumnHeader<T0>(T0 e, char m, char @as) where T0 : GridPanel
        {
            // The as cast gives null instead of throwing when the panel's header is not a
            // GridColumnHeader.
            return e.ColumnHeader as GridColumnHeader;
        }

        [SecuritySafeCritical]
        internal static void SetAutoIncrement<T0>(T0 e, bool m, int @as, short by) where T0 : beeUI.beeDoubleInput
        {
            e.AutoSetIncrement = m;
        }

        [SecuritySafeCritical]
        internal static string GetDeclarationName<T0>(T0 e, int m, char @as) where T0 : Param
        {
            return e.Name;
        }

        [SecuritySafeCritical]
        internal static void EndGridUpdate<T0>(T0 e, char m, char @as) where T0 : GridPanel
        {
            e.EndDataUpdate();
        }

        [SecuritySafeCritical]
        internal static void ConfigureColumn<T0>(T0 e, bool m, char @as, char by) where T0 : GridColumn
        {
            e.AllowEdit = m;
        }

        [SecuritySafeCritical]
        internal static Graphics GetGraphics<T0>(T0 e, int m, int @as) where T0 : PaintEventArgs
        {
            return e.Graphics;
        }

        [SecuritySafeCritical]
        internal static int GetRectangleHeight(ref Rectangle e, char m, short @as)
        {
            return e.Height;
        }

        [SecuritySafeCritical]
        internal static int GetSign(double e, char m, char @as)
        {
            // The result is -1, 0 or 1, and Math.Sign throws ArithmeticException for NaN.
            return Math.Sign(e);
        }

        [SecuritySafeCritical]
        internal static void BringBookToFront<T0>(T0 e, char m, int @as) where T0 : beeBookDX.frmBook
        {
            e.BringToFront();
        }

        [SecuritySafeCritical]
        internal static bool ConfirmOrder<T0>(T0 e, double m, ref bool @as, char by, short cs) where T0 : OrderRequest
        {
            // The ref flag goes straight to AskOrderConfirm, so whatever it writes reaches the
            // caller's variable, and its bool result is returned unchanged.
            return FrmOrderConfirmation.AskOrderConfirm(e, m, ref @as);
        }

        [SecuritySafeCritical]
        internal static void AttachDragDropHandler<T1>(T1 e, DragEventHandler m, int @as, short by) where T1 : Control
        {
            // Using += adds to the existing handlers, so attaching the same delegate twice makes
            // it run twice per drop.
            e.DragDrop += m;
        }

        [SecuritySafeCritical]
        internal static void AttachDragOverHandler<T0>(T0 e, DragEventHandler m, char @as, char by) where T0 : Control
        {
            e.DragOver += m;
        }

        [SecuritySafeCritical]
        internal static void ApplySuperTooltip<T0, T1, T2>(T1 e, T2 m, T0 @as, char by, short cs) where T0 : SuperTooltipInfo where T1 : SuperTooltip where T2 : IComponent
        {
            // The tooltip info is the third argument (T0), while the tooltip and the component
            // come first and second.
            e.SetSuperTooltip(m, @as);
        }

        [SecuritySafeCritical]
        internal static int GetBarCount<T0>(T0 e, int m, short @as) where T0 : RowTag
        {
            // This returns the row tag's DecimalDigits value.
            return e.DecimalDigits;
        }

        [SecuritySafeCritical]
        internal static void SetControlPadding<T0>(T0 e, Padding m, char @as, int by) where T0 : Control
        {
            e.Padding = m;
        }

        [SecuritySafeCritical]
        internal static string GetChartTitle<T0>(T0 e, int m, char @as) where T0 : ChartSelection
        {
            return e.GetTitle();
        }

        [SecuritySafeCritical]
        internal static void SetAlertScript<T0, T1>(T0 e, T1 m, int @as, char by) where T0 : DataManagerAlert where T1 : PrinoTec.EasyScript.Alert
        {
            // Any script the alert held before is replaced.
            e.Script = m;
        }
    }
}
