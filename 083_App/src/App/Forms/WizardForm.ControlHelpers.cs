/*
 * Static pass-through helpers for the wizard form, each doing a single property assignment,
 * property read, conversion or method call on the object it is given, then returning. They share
 * no state and need no call order. The generic constraints fix which DotNetBar, SuperGrid or
 * ADO.NET type each helper accepts. A nested holder class carries a component container and a
 * beeSuperGrid reference.
 */
#pragma warning disable 1591
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;
using MySql.Data.MySqlClient;
using beeUI;

namespace App.Forms
{
    internal sealed partial class WizardForm : MetroForm
    {
        internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, short reserved1, int reserved2) where T0 : ElementStyle
        {
            style.CornerType = cornerType;
        }

        internal static void SetForeColor<T0>(T0 control, Color color, int reserved1, short reserved2) where T0 : Control
        {
            control.ForeColor = color;
        }

        internal static void SetAllowEdit<T0>(T0 column, bool allowEdit, char reserved1, short reserved2) where T0 : GridColumn
        {
            column.AllowEdit = allowEdit;
        }

        /// <summary>
        /// Close leaves the connection object reusable through Open, while DisposeConnection below
        /// releases it for good.
        /// </summary>
        internal static void CloseConnection<T0>(T0 connection, int reserved1, int reserved2) where T0 : DbConnection
        {
            connection.Close();
        }

        internal static void DisposeConnection<T0>(T0 connection, int reserved1, char reserved2) where T0 : System.Data.Common.DbConnection
        {
            connection.Dispose();
        }

        internal static void SetRowHeight<T0>(T0 header, int rowHeight, int reserved1, char reserved2) where T0 : GridColumnHeader
        {
            header.RowHeight = rowHeight;
        }

        /// <summary>
        /// For a mouse event raised with no button pressed, this returns MouseButtons.None.
        /// </summary>
        internal static MouseButtons GetButton<T0>(T0 e, int reserved1, short reserved2) where T0 : MouseEventArgs
        {
            return e.Button;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties going to the even value, so 2.5
        /// gives 2 and 3.5 gives 4. Values outside the int range throw OverflowException.
        /// </summary>
        internal static int ConvertToInt(double value, int reserved1, short reserved2)
        {
            return Convert.ToInt32(value);
        }

        internal static void SetShowPanelFilterExpr<T0>(T0 filter, bool show, int reserved1, char reserved2) where T0 : GridFilter
        {
            filter.ShowPanelFilterExpr = show;
        }

        /// <summary>
        /// Returns only the top-left corner and does not modify the rectangle.
        /// </summary>
        internal static Point GetLocation(ref Rectangle rectangle, int reserved1, short reserved2)
        {
            return rectangle.Location;
        }

        internal static void SetClientSize<T0>(T0 form, Size size, char reserved1, short reserved2) where T0 : Form
        {
            form.ClientSize = size;
        }

        /// <summary>
        /// The "as" cast yields null when licenseKey is not a string, so the ribbon bar's key is
        /// then set to null rather than throwing.
        /// </summary>
        internal static void SetLicenseKey<T0, T1>(T1 ribbonBar, T0 licenseKey, int reserved1, char reserved2) where T0 : class where T1 : RibbonBar
        {
            ribbonBar.LicenseKey = licenseKey as string;
        }

        internal static void SetShowCheckBox<T0>(T0 input, bool show, int reserved1, int reserved2) where T0 : DateTimeInput
        {
            input.ShowCheckBox = show;
        }

        internal sealed class FormControls
        {
            internal IContainer components;
            internal beeSuperGrid superGrid;

            /// <summary>
            /// Assigns nothing, so both fields stay null until a caller sets them.
            /// </summary>
            internal FormControls()
            {
            }
        }
    }
}
