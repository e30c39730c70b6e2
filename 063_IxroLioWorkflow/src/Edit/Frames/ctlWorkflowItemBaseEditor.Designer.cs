namespace IxroLio.Workflow.Edit.Frames
{
    partial class ctlWorkflowItemBaseEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ctlWorkflowItemBaseEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlWorkflowItemBaseEditor";
            this.Size = new System.Drawing.Size(100, 100);
            this.ResumeLayout(false);
        }

        #endregion

        private const int WM_CALCULATE_DIMENSIONS = 11024;
    }
}
