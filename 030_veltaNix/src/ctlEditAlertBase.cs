/*
 * Base editor control for alerts. It only sets up a font-scaled panel of fixed size with the
 * system control colour. Initialize and GetResult are virtual hooks that do nothing here, and
 * GetResult returns null.
 */
using System.ComponentModel;
using System.Windows.Forms;

using calneVo;
using veltaNix;
using beeUI;
using DevComponents.Editors;
using System.Drawing;
using DevComponents.DotNetBar;

namespace veltaNix
{
   public class ctlEditAlertBase : UserControl
   {
      private System.ComponentModel.IContainer components = null;
      internal beeUI.beeDoubleInput doubleInput;
      internal System.ComponentModel.IContainer container;
      internal DevComponents.Editors.ComboItem comboItem1;
      internal DevComponents.Editors.ComboItem comboItem2;
      internal DevComponents.Editors.ComboItem comboItem3;
      internal beeUI.beeTableLayoutPanel tableLayoutPanel;

      public ctlEditAlertBase()
      {
         InitializeComponent();
         this.BackColor = SystemColors.Control;
      }

      /// <summary>
      /// The alert argument is not used here, so setup matches the parameterless constructor.
      /// </summary>
      public ctlEditAlertBase(AlertBase alert)
      {
         InitializeComponent();
         this.BackColor = SystemColors.Control;
      }
      public virtual void Initialize(AlertBase alert)
      {
      }
      public virtual AlertBase GetResult()
      {
         return null;
      }
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // components can be null, hence the check before disposing it.
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      private void InitializeComponent()
      {
         this.SuspendLayout();
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "ctlEditAlertOnValue";
         this.Size = new System.Drawing.Size(318, 46);
         this.ResumeLayout(false);

      }
      #endregion
   }
}
