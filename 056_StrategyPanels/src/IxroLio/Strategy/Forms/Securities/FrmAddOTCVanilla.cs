/*
 * Dialog that gathers a vanilla option's type (call or put), expiry date, strike and notional. The
 * constructor loads the two OptionSeries choices and sets defaults. The read-only properties read
 * the controls' current values, so callers read them after OK closes the dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using galdaLio;
using DevComponents.DotNetBar;
using DataFeed;

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla : DevComponents.DotNetBar.Metro.MetroForm
    {        
        public FrmAddOTCVanilla()
        {
            InitializeComponent();

            // The icon is optional; if the file is not beside the executable, the form keeps its
            // existing icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Icons", "Application.ico");
            if (File.Exists(iconPath))
            {
                Icon = new System.Drawing.Icon(iconPath);
            }

            // Clearing first leaves exactly CALL and PUT, and index 0 gives OptType a selected
            // item to cast.
            ddlCallPut.Items.Clear();
            ddlCallPut.Items.Add(OptionSeries.CALL);
            ddlCallPut.Items.Add(OptionSeries.PUT);
            ddlCallPut.SelectedIndex = 0;

            // Defaults are today with no time part, and zero strike and notional.
            ddlExpiry.Value = DateTime.Now.Date;
            txtStrike.Value = 0;
            txtNotional.Value = 0;
        }

        #region Ͳ ʹ ͹   ̀ ́ ͺ   P r o p e r t i e s  

        public OptionSeries OptType
        {
            get
            {
                return (OptionSeries)ddlCallPut.SelectedItem;
            }            
        }

        public DateTime Expiry
        {            
            get
            {                
                // The time of day is dropped, so only the calendar date is returned.
                return ddlExpiry.Value.Date;
            }
        }

        public double Strike
        {
            get
            {
                // The designer bounds notional at zero, but sets no lower bound for strike.
                return (double)txtStrike.Value;
            }            
        }

        public double NotionalAmount
        {
            get
            {
                return (double)txtNotional.Value;
            }
        }

        #endregion
    }
}
