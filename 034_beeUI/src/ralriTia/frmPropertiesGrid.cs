/*
 * Displays any non-null object's properties in a fill-docked advanced property grid inside a new
 * modeless Metro window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using zalneBex;
using ralriTia.Resources;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace ralriTia {
    public class frmPropertiesGrid : MetroForm {
        public AdvPropertyGrid grd;
        /// <summary>
        /// Null input returns before any form is created; each call opens its own window via Show,
        /// so the caller is not blocked.
        /// </summary>
        public static void MostraProprieta(object obj) {
            if(obj==null)return;
            frmPropertiesGrid frm = new frmPropertiesGrid();
            frm.grd.SelectedObject = obj;
            frm.Show();
        }

        private IContainer components = null;

        public frmPropertiesGrid() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Grid settings sit between BeginInit and EndInit so the grid applies them as one batch.
        /// </summary>
        private void InitializeComponent() {
            this.grd = new AdvPropertyGrid();
            ((ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            // grd
            this.grd.Dock = DockStyle.Fill;
            this.grd.Text = "advProp";
            this.grd.Location = new Point(0, 0);
            this.grd.Name = "grd";
            this.grd.Size = new Size(400, 500);
            this.grd.TabIndex = 0;

            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 500);
            this.Controls.Add(this.grd);
            this.DoubleBuffered = true;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "frmPropertiesGrid";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Proprietà";
            ((ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
