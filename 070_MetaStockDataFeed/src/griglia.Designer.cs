namespace MetaStockDataFeed
{
    public partial class griglia : System.Windows.Forms.Form
    {

        // Form esegue l'override di Dispose per pulire l'elenco dei componenti.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Il designer di Windows Form richiede la seguente procedura
        // Può essere modificata mediante il designer di Windows Form.  
        // Non modificarla nell'editor del codice.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            PropertyGrid1 = new System.Windows.Forms.PropertyGrid();
            SuspendLayout();
            // 
            // PropertyGrid1
            // 
            PropertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            PropertyGrid1.Location = new System.Drawing.Point(0, 0);
            PropertyGrid1.Name = "PropertyGrid1";
            PropertyGrid1.Size = new System.Drawing.Size(640, 420);
            PropertyGrid1.TabIndex = 0;
            // 
            // griglia
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(640, 420);
            Controls.Add(PropertyGrid1);
            Name = "griglia";
            Text = "griglia";
            ResumeLayout(false);
        }

        internal virtual System.Windows.Forms.PropertyGrid PropertyGrid1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return model.Properties;
            }

            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                model.Properties = value;
            }
        }

        private MetastockDataPreview.PropertyGridHolder model = new MetastockDataPreview.PropertyGridHolder();
        // Richiesto da Progettazione Windows Form
        private System.ComponentModel.IContainer components;
    }
}
