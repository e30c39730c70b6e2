/*
 * Fills a read-only, two-column grid with every public property name and value of the session's
 * cash account balance object, after the constructor's data string has been logged and applied to
 * it.
 */
using XRemoting.Utils;
using XRemoting;
using System.Windows.Forms;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using System.Reflection;
using beeUI;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Drawing;
using OblaRel;

namespace DataImport
{
    internal sealed partial class CashBalanceView : UserControl
    {
        #region Constructor

        public CashBalanceView(string data)
        {
            InitializeComponent();
            OblaRel.Properties.Resources.Init(primaryGrid, this.Font);

            // Null or empty data leaves the grid empty and the balance object untouched.
            if (data.IsNullOrEmpty()) return;            

            frmMIFID2.WriteMemoryLog(Session.CashAccountBalanceManager, data);
            frmMIFID2.UpdateBalance(Session.CashAccountBalanceManager, data);

            // Properties are read only after UpdateBalance, so the grid shows the updated values.
            PropertyInfo[] properties = Session.CashAccountBalanceManager.GetType().GetProperties();
            if (properties == null || properties.Length < 1) return;

            // Begin/End wrap the clear and refill as one batched update.
            primaryGrid.PrimaryGrid.BeginDataUpdate();
            primaryGrid.PrimaryGrid.Rows.Clear();
            foreach (PropertyInfo pi in properties.OrderBy(s => s.Name))
            {
                // The first cell holds the property name and the second its current value.
                GridRow r = new GridRow(pi.Name, pi.GetValue(Session.CashAccountBalanceManager));

                primaryGrid.PrimaryGrid.Rows.Add(r);
            }

            primaryGrid.PrimaryGrid.EndDataUpdate();
        }

        #endregion
    }
}
