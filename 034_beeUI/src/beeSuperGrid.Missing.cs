using System;
using System.Globalization;
using DevComponents.DotNetBar.SuperGrid;

namespace beeUI
{
    public partial class beeSuperGrid
    {
        /// <summary>The cell's value as a flag (a check box cell's state), or the default when there is no such cell or its value is not a flag.</summary>
        public bool HasCellValue(GridRow row, object columnId, bool defaultVal)
        {
            var value = GetCell(row, columnId)?.Value;
            if (value == null || value is DBNull)
                return defaultVal;
            try { return Convert.ToBoolean(value, CultureInfo.CurrentCulture); }
            catch (FormatException) { return defaultVal; }
        }
    }
}
