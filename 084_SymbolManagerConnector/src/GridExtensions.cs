using System;
using System.Globalization;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolManagerConnector
{
    internal static class GridExtensions
    {
        /// <summary>
        /// The value of a row's cell under the column with the given id, converted to T; the default
        /// when the row has no such cell or its value does not convert.
        /// </summary>
        internal static T ReadPSettingValue<T>(this beeSuperGrid grid, GridRow row, object columnId, T defaultValue)
        {
            object value = grid.GetCell(row, columnId)?.Value;
            if (value == null || value is DBNull)
                return defaultValue;
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }
    }
}
