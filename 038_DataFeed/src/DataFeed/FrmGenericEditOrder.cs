using DataFeed.Properties;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace DataFeed
{
    /// <summary>
    /// Provides access to editing an order when none of the other order entry
    /// forms are appropriate.
    /// </summary>
    public partial class FrmGenericEditOrder : DevComponents.DotNetBar.Metro.MetroForm
    {
        // ------------------------------------------------------------------ //
        // Events                                                             //
        // ------------------------------------------------------------------ //

        /// <summary>
        /// This event is raised when the submison of the order request
        /// is triggered by interacting with the form.
        /// </summary>
        /// <remarks>Programatic invocation of the submit button does not
        /// trigger this event.</remarks>
        public event EventHandler<EventArgs> OnSubmit;

        // ------------------------------------------------------------------ //
        // Private vars                                                       //
        // ------------------------------------------------------------------ //

        private CtlGenericEditOrder control;

        private System.ComponentModel.IContainer components = null;

        // ------------------------------------------------------------------ //
        // Public properties                                                  //
        // ------------------------------------------------------------------ //

        /// <summary>
        /// The order request being edited by this form.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OrderRequest Result { get { return control.Result; } }

        // ------------------------------------------------------------------ //
        // Construction/Destruction                                           //
        // ------------------------------------------------------------------ //

        /// <summary>
        /// Creates a new <see cref="DataFeed.FrmGenericEditOrder">
        /// FrmGenericEditOrder</see>.
        /// </summary>
        /// <param name="request">
        /// The order request to be edited by this form.
        /// </param>
        /// <param name="datafeed">
        /// The datafeed providing access to the levels ii data.
        /// </param>
        public FrmGenericEditOrder(OrderRequest request, IDataFeed datafeed)
        {
            InitializeComponent();

            // InitializeComponent adds the control field while it is still null, so the real
            // control is only created and added here, after designer setup.
            IDOM(datafeed);

            // The control must exist before the request is set, so IDOM has to run first; calling
            // SetOrderRequest earlier would hit a null control.
            control.SetOrderRequest(request);
            // Set after InitializeComponent, which turns MaximizeBox off; reversing the order
            // would leave maximizing disabled.
            this.MaximizeBox = true;
        }

        /// <summary>
        /// Constructs a new <see cref="DataFeed.FrmGenericEditOrder">
        /// FrmGenericEditOrder</see>.
        /// </summary>
        /// <param name="request">
        /// The multi-leg order request to be edited by this form.
        /// </param>
        /// <param name="datafeed">
        /// The datafeed providing access to the levels ii data.
        /// </param>
        public FrmGenericEditOrder(MultiLegOrderRequest request,
                    IDataFeed datafeed)
        {
            InitializeComponent();

            IDOM(datafeed);

            control.SetOrderRequest(request);
            this.MaximizeBox = true;
        }

        private void IDOM(IDataFeed datafeed)
        {
            // The icon is optional; when the file is absent the form keeps its default icon rather
            // than throwing.
            if (FrmConfirmCancelOrders.FileExists(RuntimeSettings.IconFilename, 0, '\0'))
                this.Icon = new System.Drawing.Icon(
                    RuntimeSettings.IconFilename);

            // Create a new control for editing an order from the
            // specified datafeed.
            control = new CtlGenericEditOrder(datafeed);
            // Filling the client area lets the editor resize with the form when it is maximized.
            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);

            // The EventHandling is provided to allow submission of the new
            // order request to be triggered by a clicking on the submit
            // button. That is, interacting with the controls. Processing
            // all requests via the event notices in the spawning form causes
            // a number of problems with the orders processing that we wish
            // to avoid. 
            control.OnCancel += CancelButtonClick;
            // Only the control's events reach these handlers, so OnSubmit fires only for user
            // interaction with the control, not for programmatic calls on the form.
            control.OnSubmit += SubmitButtonClick;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources
        /// should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the added control is released through
            // the form's Controls collection by the base class.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(
                    typeof(FrmGenericEditOrder));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            // 
            // FrmGenericEditOrder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(control);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGenericEditOrder";
            this.ResumeLayout(false);
        }

        #endregion

        // ------------------------------------------------------------------ //
        // Event handlers                                                     //
        // ------------------------------------------------------------------ //

        private void CancelButtonClick(object sender, EventArgs e)
        {
            // Closing without setting DialogResult gives a ShowDialog caller a result other than
            // OK.
            this.Close();
        }

        private void SubmitButtonClick(object sender, EventArgs e)
        {
            // Notify external parties that submission of the order is
            // requested.
            EventHandler<EventArgs> del = OnSubmit;
            // Copying the delegate to a local first avoids a null call if the last subscriber
            // detaches between the check and the invoke.
            if (del != null)
            {
                // Subscribers run while the form is still open, so they can read Result from the
                // control before the form closes.
                del(this, EventArgs.Empty);
            }

            // Order request has been submitted, close this form.
            this.DialogResult = DialogResult.OK;
            // DialogResult is set to OK before Close so that a caller using ShowDialog sees OK;
            // closing via cancel leaves it unset, so the caller can tell the two apart.
            this.Close();
        }
    }
}
