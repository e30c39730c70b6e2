namespace veltaNix
{
    partial class ctlEditAlertPercent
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
            this.nmvPercent = new beeUI.beeDoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.nmvPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // nmvPercent
            // 
            this.nmvPercent.AllowEmptyState = false;
            // 
            // 
            // 
            this.nmvPercent.BackgroundStyle.Class = "DateTimeInputBackground";
            this.nmvPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nmvPercent.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.nmvPercent.DisplayFormat = "";
            this.nmvPercent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nmvPercent.Increment = 1D;
            this.nmvPercent.Location = new System.Drawing.Point(0, 0);
            this.nmvPercent.Name = "nmvPercent";
            this.nmvPercent.ShowUpDown = true;
            this.nmvPercent.Size = new System.Drawing.Size(318, 22);
            this.nmvPercent.TabIndex = 0;
            // 
            // ctlEditAlertPercent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nmvPercent);
            this.Name = "ctlEditAlertPercent";
            this.Size = new System.Drawing.Size(318, 24);
            ((System.ComponentModel.ISupportInitialize)(this.nmvPercent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private beeUI.beeDoubleInput nmvPercent;
    }
}
