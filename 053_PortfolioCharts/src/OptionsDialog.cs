/*
 * Lets the user choose between two ViewMode values in a combo box, with ProcessAll preselected,
 * and reports the choice through SelectedValue, which falls back to ProcessSelected when the
 * selection is missing or unusable.
 */
using DevComponents.DotNetBar.Metro;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class OptionsDialog : MetroForm
    {
        public OptionsDialog()
        {
            // Must run before InitializeComponent, which assigns the panel, layout, label and
            // button into this holder's fields.
            panelControls = new BloombergRateRow.ButtonPanelControls();
            InitializeComponent();

            string iconPath = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, ResourceLookup.DecodeString( '!', 3, typeof( MontecarloSettingsPanel ), 1188599729 ), PortfolioChartControl2.DecodeString( 1773932325, 1, 'w', null ) );
            // The icon is applied only if the file exists; otherwise the form keeps its default
            // icon.
            if( File.Exists( iconPath ) ) this.Icon = new Icon( iconPath );

            IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.PrepareForm( this, 'Ŝ', 368 );
            if( !IsHandleCreated ) this.CreateHandle();
            IntPtr _ = Handle;

            modeComboBox.Items.Add( new beeUI.ComboItem( HistogramSettingsControl.DecryptString( 4, 1, 388007842 ), ViewMode.ProcessAll ) );
            modeComboBox.Items.Add( new beeUI.ComboItem( HistogramSettingsControl.DecryptString( 9, 2, 388007852 ), ViewMode.ProcessSelected ) );
            modeComboBox.SelectedIndex = 0;
        }

        public ViewMode SelectedValue
        {
            get
            {
                object o = modeComboBox.SelectedItem as beeUI.ComboItem;
                if( o == null ) return ViewMode.ProcessSelected;
                try
                {
                    // An InvalidCastException from a Value that is not a ViewMode lands in the
                    // catch below.
                    return (ViewMode)( (beeUI.ComboItem)o ).Value;
                }
                catch
                {
                    return ViewMode.ProcessSelected;
                }
            }
        }
    }
}
