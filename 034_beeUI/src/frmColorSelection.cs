/*
 * Modal color picker: GetColor builds the form seeded with a starting color, shows it, and returns
 * the comb control's color when OK is pressed, otherwise the starting color. The OK handler copies
 * the control's color into _color, sets the dialog result, raises OnSubmit and closes, while
 * Cancel only sets the result and closes. The controls live in a PrivateControls holder, and its
 * Components are disposed with the form when non-null. On being shown, the form grows to at least
 * 324 by 424.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace beeUI
{
    public partial class frmColorSelection : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Holds the starting color until OK overwrites it with the picked color; SelectedColor
        /// returns it.
        /// </summary>
        private Color _color;
        private EventHandler<EventArgs> _onSubmit;
        internal DevComponents.DotNetBar.ButtonX btnCancel;
        internal DevComponents.DotNetBar.ButtonX btnOk;
        private beeTableLayoutPanel MainLayout;
        /// <summary>
        /// Created by the field initializer, which runs before the constructor, so
        /// InitializeComponent can fill its fields.
        /// </summary>
        private frmChooseProperties.PrivateControls PrivateFrmChooseProperties = new frmChooseProperties.PrivateControls();

        // Events
        public event EventHandler<EventArgs> OnSubmit
        {
            // Lock-free add: combines the handler with the current delegate and retries
            // CompareExchange until no other thread changed the field between the read and the
            // swap.
            add
            {
                EventHandler<EventArgs> _onSubmit = this._onSubmit;
                EventHandler<EventArgs> comparand = _onSubmit;
                do
                {
                    _onSubmit = comparand;
                    comparand = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this._onSubmit, (EventHandler<EventArgs>)Delegate.Combine(_onSubmit, value), comparand);
                }
                while (!ReferenceEquals(comparand, _onSubmit));
            }
            // Same retry loop as add, but removes the handler.
            remove
            {
                EventHandler<EventArgs> _onSubmit = this._onSubmit;
                EventHandler<EventArgs> comparand = _onSubmit;
                do
                {
                    _onSubmit = comparand;
                    comparand = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this._onSubmit, (EventHandler<EventArgs>)Delegate.Remove(_onSubmit, value), comparand);
                }
                while (!ReferenceEquals(comparand, _onSubmit));
            }
        }

        // Properties
        public Color SelectedColor
        {
            get
            {
                return this._color;
            }
        }

        // Methods
        public static Color GetColor(Color OriginalColor)
        {
            { var withBlock = new frmColorSelection(OriginalColor);
                try
                {
                    Color SelectedColor;
                    // Any result other than OK, including closing the window, keeps OriginalColor.
                    if (withBlock.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        SelectedColor = withBlock.SelectedColor;
                    }
                    else
                    {
                        SelectedColor = OriginalColor;
                    }
                    return SelectedColor;
                }
                finally
                {
                    ((IDisposable)withBlock).Dispose();
                }
            }
        }

        /// <summary>
        /// Leaves _color at default(Color), which is Color.Empty, and does not set the comb
        /// control's color.
        /// </summary>
        public frmColorSelection()
        {
            this.InitializeComponent();
            // The icon is optional; if the file is missing, the default icon stays.
            string SelectFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Color.ico");
            if (File.Exists(SelectFile))
            {
                base.Icon = new Icon(SelectFile);
            }
        }

        public frmColorSelection(Color selectedColor)
        {
            this.InitializeComponent();
            string SelectFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Color.ico");
            if (File.Exists(SelectFile))
            {
                base.Icon = new Icon(SelectFile);
            }
            this._color = selectedColor;
            // Seeds the control so the dialog opens on the current color.
            this.PrivateFrmChooseProperties.ColorCombControl1.SelectedColor = selectedColor;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Copied before Close so SelectedColor reports the user's pick after the dialog ends.
            this._color = this.PrivateFrmChooseProperties.ColorCombControl1.SelectedColor;
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Subscribers run while the form is still open, before Close.
            if (this._onSubmit != null)
            {
                this._onSubmit(this, EventArgs.Empty);
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void frmColorSelection_Shown(object sender, EventArgs e)
        {
            Size currentSize = base.Size;
            // Enforces a minimum size only, e.g. 300 by 500 becomes 324 by 500.
            int WidthSize = Math.Max(324, currentSize.Width);
            int HeightSize = Math.Max(424, currentSize.Height);
            base.Size = new Size(WidthSize, HeightSize);
        }

        protected override void Dispose(bool disposing)
        {
            // Only on explicit disposal, not finalization, are the holder's components released.
            if (disposing && (this.PrivateFrmChooseProperties.Components != null))
            {
                this.PrivateFrmChooseProperties.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmColorSelection));
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.MainLayout = new beeTableLayoutPanel();
            this.PrivateFrmChooseProperties.ColorCombControl1 = new DevComponents.DotNetBar.ColorPickers.ColorCombControl();
            this.PrivateFrmChooseProperties.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.MainLayout.SuspendLayout();
            this.PrivateFrmChooseProperties.PanelEx1.SuspendLayout();
            base.SuspendLayout();
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.MainLayout.BackColor = Color.Transparent;
            resources.ApplyResources(this.MainLayout, "MainLayout");
            this.MainLayout.Controls.Add(this.btnCancel, 3, 3);
            this.MainLayout.Controls.Add(this.btnOk, 2, 3);
            this.MainLayout.Controls.Add(this.PrivateFrmChooseProperties.ColorCombControl1, 1, 1);
            this.MainLayout.ForeColor = Color.Black;
            this.MainLayout.Name = "MainLayout";
            this.MainLayout.SetColumnSpan(this.PrivateFrmChooseProperties.ColorCombControl1, 3);
            resources.ApplyResources(this.PrivateFrmChooseProperties.ColorCombControl1, "ColorCombControl1");
            this.PrivateFrmChooseProperties.ColorCombControl1.Name = "ColorCombControl1";
            this.PrivateFrmChooseProperties.PanelEx1.CanvasColor = SystemColors.Control;
            this.PrivateFrmChooseProperties.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PrivateFrmChooseProperties.PanelEx1.Controls.Add(this.MainLayout);
            this.PrivateFrmChooseProperties.PanelEx1.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.PrivateFrmChooseProperties.PanelEx1, "PanelEx1");
            this.PrivateFrmChooseProperties.PanelEx1.Name = "PanelEx1";
            this.PrivateFrmChooseProperties.PanelEx1.Style.Alignment = StringAlignment.Center;
            this.PrivateFrmChooseProperties.PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PrivateFrmChooseProperties.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PrivateFrmChooseProperties.PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PrivateFrmChooseProperties.PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PrivateFrmChooseProperties.PanelEx1.Style.GradientAngle = 90;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.PrivateFrmChooseProperties.PanelEx1);
            this.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmColorSelection";
            base.ShowInTaskbar = false;
            base.Shown += new EventHandler(this.frmColorSelection_Shown);
            this.MainLayout.ResumeLayout(false);
            this.PrivateFrmChooseProperties.PanelEx1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
