/*
 * Edits a percent alert in a single numeric input. Initialize takes the Percent of an
 * AlertPercent, or 0 for null or any other alert type, and GetResult turns the input's current
 * value back into an alert.
 */
using System.Windows.Forms;

namespace veltaNix
{
    public partial class ctlEditAlertPercent : ctlEditAlertBase
    {
        #region CTLOR

        public ctlEditAlertPercent() : base()
        {
            InitializeComponent();
            // With no alert to load, the input starts at 0.
            nmvPercent.Value = 0;
        }

        public ctlEditAlertPercent(AlertBase alert) : base(alert)
        {
            InitializeComponent();

            Initialize(alert);
        }

        #endregion CTLOR

        #region PUBLIC METHODS

        public override void Initialize(AlertBase alert)
        {
            base.Initialize(alert);

            AlertPercent a = alert as AlertPercent;
            // A cast that fails leaves a null here, so the value resets instead of throwing.
            if (a == null)
            {
                nmvPercent.Value = 0;
            }
            else
            {
                nmvPercent.Value = a.Percent;
            }

            // Runs in both branches, after the value is set.
            nmvPercent.SetDisplayFormat();
        }

        public override AlertBase GetResult()
        {
            // Each call builds a new alert holding only Percent. Nothing else from the alert given
            // to Initialize is carried over.
            AlertPercent OutputValue = new AlertPercent();

            OutputValue.Percent = nmvPercent.Value;

            return OutputValue;
        }

        #endregion PUBLIC METHODS

        #region PROTECTED METHODS

        /// <summary>
        /// Clean Up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion PROTECTED METHODS
    }
}
