/*
 * Edits a value alert: an operator picked from a combo box and a numeric threshold. Initialize
 * loads an AlertOnValue into both controls, or defaults for any other alert, and GetResult reads
 * them back into a new AlertOnValue.
 */
using System.Windows.Forms;

namespace veltaNix
{
    public partial class ctlEditAlertOnValue : ctlEditAlertBase
    {
        public ctlEditAlertOnValue()
        {
            InitializeComponent();
            Main();
        }

        public ctlEditAlertOnValue(AlertBase alert) : base(alert)
        {
            InitializeComponent();
            Initialize(alert);
        }

        /// <summary>
        /// Sets the default operator and value
        /// </summary>
        private void Main()
        {
            cboOperator.SelectedIndex = 0;
            numAlertWhen.Value = 0;
            numAlertWhen.SetDisplayFormat();
        }

        public override void Initialize(AlertBase alert)
        {
            base.Initialize(alert);
            if (alert is AlertOnValue value)
            {
                cboOperator.SelectedIndex = (int)value.Operator;
                // A NaN threshold is shown as 0, so saving without edits stores 0, not NaN.
                if (double.IsNaN(value.AlertValue))
                {
                    numAlertWhen.Value = 0;
                }

                else
                {
                    numAlertWhen.Value = value.AlertValue;
                }

                numAlertWhen.SetDisplayFormat();
            }
            else
            {
                // Any other alert type gets the same operator and value defaults as Main.
                cboOperator.SelectedIndex = 0;
                numAlertWhen.Value = 0;
            }
        }

        public override AlertBase GetResult()
        {
            // The operator is the combo index cast to the enum, so item order in the designer must
            // match the enum's numbering.
            return new AlertOnValue()
            {
                Operator = (AlertOnValueOperator)cboOperator.SelectedIndex,
                AlertValue = numAlertWhen.Value
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
