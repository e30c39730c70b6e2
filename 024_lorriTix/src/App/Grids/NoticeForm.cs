/*
 * A Metro-styled form that sets its window icon from a file in the application's base directory
 * when that file exists, and picks the picture-box image from the brightness of the current canvas
 * color; on disposal it also releases a member held in its control set.
 */
using lorriTix.Resources.Classes;
using lorriTix.Resources.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System;
using System.Drawing;
using System.IO;

namespace App.Grids
{
    internal sealed partial class NoticeForm : MetroForm
    {
        private CointegrationPair_it.ControlSet controlSet;

        public NoticeForm()
        {
            this.controlSet = new CointegrationPair_it.ControlSet();
            this.InitializeComponent();
            string iconPath = AppDomain.CurrentDomain.BaseDirectory + CointegrationPair.Ⴐ(530211267, typeof(frmSpreadGridView_it), 8) + RealMarketSettingsForm.DecodeCachedString('¨', 0, 447324480);
            // A missing file keeps the default icon instead of throwing.
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);
            // A luminance above 127 selects the first image; 127 or below selects the second.
            this.iconPictureBox.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? frmNotifyOutOfMemory.ႼႤ() : frmNotifyOutOfMemory.ႼႣ();
        }

        protected override void Dispose(bool disposing)
        {
            // That member is disposed only on explicit disposal and only when set, before the base
            // cleanup runs.
            if (disposing && this.controlSet.Ⴈ != null)
                this.controlSet.Ⴈ.Dispose();
            base.Dispose(disposing);
        }
    }
}
