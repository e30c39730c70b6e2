// The designer layout of frmAcquisitionParams is in no file. Its plainest working form: the declared controls created
// and placed in the table the constructor reads (the trading class row it may collapse, the strike count row whose combo may
// span the custom strikes button's cell), the expiry grid with its selection and expiry columns, and the buttons' handlers.
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmAcquisitionParams
    {
        private void InitializeComponent()
        {
            this.tlpAcquisitionParams = new beeUI.beeTableLayoutPanel();
            this.lblAcquisitionParamsWhere = new Label();
            this.cmbAcquisitionParamsWhere = new ComboBoxEx();
            this.lblAcquisitionParamsNumStrikes = new Label();
            this.cmbAcquisitionParamsNumStrikes = new ComboBoxEx();
            this.btnAcquisitionParamsCustomStrikes = new ButtonX();
            this.gridExpiries = new SuperGridControl();
            this.lblNote = new Label();
            this.pnlAcquisitionParams = new PanelEx();
            this.btnAcquisitionParamsOK = new ButtonX();
            this.btnAcquisitionParamsCancel = new ButtonX();

            this.gridExpiries.PrimaryGrid.Columns.Add(new GridColumn());
            this.gridExpiries.PrimaryGrid.Columns.Add(new GridColumn());
            this.gridExpiries.Dock = DockStyle.Fill;
            this.lblNote.Dock = DockStyle.Fill;

            this.tlpAcquisitionParams.ColumnCount = 3;
            this.tlpAcquisitionParams.RowCount = 4;
            for (int i = 0; i < this.tlpAcquisitionParams.RowCount; i++)
                this.tlpAcquisitionParams.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tlpAcquisitionParams.Controls.Add(this.lblAcquisitionParamsWhere, 0, 0);
            this.tlpAcquisitionParams.Controls.Add(this.cmbAcquisitionParamsWhere, 1, 0);
            this.tlpAcquisitionParams.Controls.Add(this.lblAcquisitionParamsNumStrikes, 0, 1);
            this.tlpAcquisitionParams.Controls.Add(this.cmbAcquisitionParamsNumStrikes, 1, 1);
            this.tlpAcquisitionParams.Controls.Add(this.btnAcquisitionParamsCustomStrikes, 2, 1);
            this.tlpAcquisitionParams.Controls.Add(this.gridExpiries, 0, 2);
            this.tlpAcquisitionParams.SetColumnSpan(this.gridExpiries, 3);
            this.tlpAcquisitionParams.Controls.Add(this.lblNote, 0, 3);
            this.tlpAcquisitionParams.SetColumnSpan(this.lblNote, 3);
            this.tlpAcquisitionParams.Dock = DockStyle.Fill;

            this.pnlAcquisitionParams.Controls.Add(this.btnAcquisitionParamsOK);
            this.pnlAcquisitionParams.Controls.Add(this.btnAcquisitionParamsCancel);
            this.pnlAcquisitionParams.Dock = DockStyle.Bottom;
            this.btnAcquisitionParamsOK.Dock = DockStyle.Right;
            this.btnAcquisitionParamsCancel.Dock = DockStyle.Right;
            this.btnAcquisitionParamsOK.Click += btnAcquisitionParamsOK_Click;
            this.btnAcquisitionParamsCancel.Click += btnAcquisitionParamsCancel_Click;

            this.Controls.Add(this.tlpAcquisitionParams);
            this.Controls.Add(this.pnlAcquisitionParams);
        }
    }
}
