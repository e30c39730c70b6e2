/*
 * Shows a status object as a grid of name, value and code rows. The constructor first sets up the
 * columns, then adds one row for each of the exposure, line and utilization values that has a
 * value, and passes the list to the grid filler. The static constructor runs once for the type,
 * before any instance is built, and registers a resolve hook.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolSearch
{
    internal sealed partial class ComponentHelper : GridPanel
    {
        public ComponentHelper(SaxoBank.LineStatus c, string e)
        {
            AccountGridBuilder.BuildColumns(this);
            // With a null status the grid keeps its columns but gets no rows.
            if (c == null)
            {
                return;
            }
            List<GridItemSource> list = new List<GridItemSource>();
            // Values without a value are skipped, so the grid holds zero to three rows, always in
            // this order.
            if (c.Exposure.HasValue)
            {
                list.Add(new GridItemSource
                {
                    Name = TickSource.GetText(6, typeof(SymbolSearchForm.FilterContext), 9, 1971506269),
                    Value = c.Exposure.Value.ToString(TickSource.GetFormat(96994270, 0, null), ControlAccess.GetFormatProvider(232, '¬')),
                    Code = ProgressForm.DecryptString(4, null, 1614965103)
                });
            }
            if (c.Line.HasValue)
            {
                list.Add(new GridItemSource
                {
                    Name = SaxoBank.Resources.Forms.FrmSymbolSelection.GetText(8, typeof(CharPools.ResourceKey), 781020462),
                    Value = c.Line.Value.ToString(TickSource.GetFormat(96994270, 0, null), ControlAccess.GetFormatProvider(162, 'æ')),
                    Code = ControlCleanup.GetText(8, 189743180, null)
                });
            }
            // Utilization passes different format arguments than exposure and line.
            if (c.UtilizationPct.HasValue)
            {
                list.Add(new GridItemSource
                {
                    Name = SymbolGridControl.DecodeString(14, 0, 1528631172),
                    Value = c.UtilizationPct.Value.ToString(TickSource.GetFormat(96994065, 2, null), ControlAccess.GetFormatProvider(578, 'Ȇ')),
                    Code = ControlAccess.GetText('I', 0, 9, 865481316)
                });
            }
            GridItemSource.PopulateGrid(list, this);
        }

        [SecuritySafeCritical]
        static ComponentHelper()
        {
            OrderTicketPanel.RegisterResourceResolve();
        }

        /// <summary>
        /// Resolve callback that returns what LoadEmbeddedAssembly yields for the request, cast to
        /// Assembly.
        /// </summary>
        internal static Assembly ResolveAssembly(object c, ResolveEventArgs e)
        {
            return (Assembly)LoadEmbeddedAssembly("20385703-ff26-4e67-a219-33678af23a58", e, null, 152, 21880, 2L, 12L);
        }
    }
}
