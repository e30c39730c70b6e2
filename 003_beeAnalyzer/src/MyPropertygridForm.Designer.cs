namespace beeAnalyzer
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class MyPropertygridForm : System.Windows.Forms.Form
    {

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            _PropertyGrid1 = new System.Windows.Forms.PropertyGrid();
            SuspendLayout();
            // 
            // PropertyGrid1
            // 
            _PropertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            _PropertyGrid1.Location = new System.Drawing.Point(0, 0);
            _PropertyGrid1.Name = "PropertyGrid1";
            _PropertyGrid1.Size = new System.Drawing.Size(719, 423);
            _PropertyGrid1.TabIndex = 0;
            // 
            // MyPropertygridForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(719, 423);
            Controls.Add(_PropertyGrid1);
            Name = "MyPropertygridForm";
            Text = "Informazioni sul motore risultati";
            ResumeLayout(false);
        }

        private System.Windows.Forms.PropertyGrid _PropertyGrid1;

        internal virtual System.Windows.Forms.PropertyGrid PropertyGrid1
        {
            get
            {
                return _PropertyGrid1;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _PropertyGrid1 = value;
            }
        }
    }
}
