// Written: no file of the source holds this class's InitializeComponent (its constructor calls it). It creates the
// declared controls and adds them to their containers, with no texts, sizes or layout beyond Dock.
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Charting
{
    internal sealed partial class ChartSettingsControl2
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlMain = new PanelEx();
            tlpMain = new beeTableLayoutPanel();
            lblAreaName = new Label();
            lblAreaColor = new Label();
            lblUpColor = new Label();
            lblDownColor = new Label();
            txtAreaName = new TextBox();
            ctlSeries1 = new ComboBoxEx();
            ctlSeries1Output = new ComboBoxEx();
            ctlSeries2 = new ComboBoxEx();
            ctlSeries2Output = new ComboBoxEx();
            ctlAreaDrawingMode = new ComboBoxEx();
            ctlAreaColor = new ColorPickerButton();
            ctlAreaOpacity = new ComboBoxEx();
            ctlUpColor = new ColorPickerButton();
            cbDirUpColor = new ComboBoxEx();
            ctlDownColor = new ColorPickerButton();
            cbDirDownColor = new ComboBoxEx();
            pnlMain.Dock = DockStyle.Fill;
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Controls.Add(lblAreaName);
            tlpMain.Controls.Add(lblAreaColor);
            tlpMain.Controls.Add(lblUpColor);
            tlpMain.Controls.Add(lblDownColor);
            tlpMain.Controls.Add(txtAreaName);
            tlpMain.Controls.Add(ctlSeries1);
            tlpMain.Controls.Add(ctlSeries1Output);
            tlpMain.Controls.Add(ctlSeries2);
            tlpMain.Controls.Add(ctlSeries2Output);
            tlpMain.Controls.Add(ctlAreaDrawingMode);
            tlpMain.Controls.Add(ctlAreaColor);
            tlpMain.Controls.Add(ctlAreaOpacity);
            tlpMain.Controls.Add(ctlUpColor);
            tlpMain.Controls.Add(cbDirUpColor);
            tlpMain.Controls.Add(ctlDownColor);
            tlpMain.Controls.Add(cbDirDownColor);
            pnlMain.Controls.Add(tlpMain);
            Controls.Add(pnlMain);
        }
    }
}
