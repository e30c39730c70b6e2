/*
 * A SuperGrid row that carries a row id, owner id, security id and security name alongside its
 * cells. Each constructor hands its argument unchanged to the GridRow base constructor, so the
 * four extra values start at 0 or null and must be set afterwards through the properties.
 */
using System.Collections.Generic;
using beeUI;
using System.Collections;
using zalneBex;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;

namespace SymbolManagerConnector
{
    public class GridRowExt : GridRow
    {
        #region Constructors

        /// <summary>
        /// With no base argument, the row starts with no text or values; the cells are added later.
        /// </summary>
        public GridRowExt()
        {
        }

        public GridRowExt(string text)
            : base(text)
        {
        }

        public GridRowExt(params object[] values)
            : base(values)
        {
        }

        public GridRowExt(IEnumerable<GridCell> cells)
            : base(cells)
        {
        }

        public GridRowExt(IEnumerable<object> values)
            : base(values)
        {
        }

        #endregion

        #region Members

        private int rowID;
        private int ownerID;
        private int securityID;
        private string securityName;

        public int RowID
        {
            get { return rowID; }
            set { rowID = value; }
        }

        /// <summary>
        /// OnwerID is the only accessor for the ownerID field; none of the four properties checks
        /// its value.
        /// </summary>
        public int OnwerID
        {
            get { return ownerID; }
            set { ownerID = value; }
        }

        public int SecurityID
        {
            get { return securityID; }
            set { securityID = value; }
        }

        public string SecurityName
        {
            get { return securityName; }
            set { securityName = value; }
        }
        #endregion
    }
}
