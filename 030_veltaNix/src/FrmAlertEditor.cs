/*
 * Provides a modal dialog that creates or edits an alert for a symbol, optionally bound to a value
 * item. The type combo picks which alert subclass to build, and each change creates a blank alert
 * of that type and swaps its editor control into the table layout. When the user clicks OK, the
 * editor's result becomes Alert, takes the speech, sound, notes, symbol and item set on the form,
 * and is subscribed to the item's value changes. The editing constructor detaches the given alert
 * from the item first, and callers read Alert after a DialogResult of OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

using calneVo;
using beeUI;

namespace veltaNix
{
    public class FrmAlertEditor : MetroForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Editor for the current alert type, hosted in bgContainer at column 2, row 2; null when
        /// the alert supplies none.
        /// </summary>
        private ctlEditAlertBase editControl;
        /// <summary>
        /// Before OK this holds a blank alert of the selected type or the alert being edited; after
        /// OK it holds the editor's result.
        /// </summary>
        private AlertBase _Alert;
        public AlertBase Alert
        { get { return this._Alert; } }

        public ValueItem Item;

        private string symbol = string.Empty;
        /// <summary>
        /// Start folder for the browse dialog: the folder of the current sound file if it exists,
        /// else the Sounds folder under Documents.
        /// </summary>
        private string soundFolder = string.Empty;

        private beeUI.beeTableLayoutPanel bgContainer;
        public System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.Label labelY1;
        private System.Windows.Forms.Label labelY2;
        private System.Windows.Forms.Label labelY3;
        private System.Windows.Forms.Label labelY4;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.ButtonX buttonSound;
        private DevComponents.DotNetBar.ButtonX buttonSoundClear;
        private DevComponents.DotNetBar.ButtonX buttonSoundBrowse;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkSpeech;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbType;
        private DevComponents.DotNetBar.Controls.TextBoxX txtNotes;
        private DevComponents.DotNetBar.Controls.TextBoxX txtSound;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        /// <summary>
        /// Builds the dialog for a new alert on the given symbol.
        /// </summary>
        public FrmAlertEditor(string symbol, ValueItem item)
        {
            InitializeComponent();

            cbType.Items.Clear();
            cbType.Items.Add(Resources.frmAlertEditor.Script);
            cbType.Items.Add(Resources.frmAlertEditor.Percent);

            editControl = null;
            _Alert = null;
            this.symbol = symbol;
            this.Item = item;
            chkSpeech.Checked = false;
            txtSound.Text = AlertBase.DefaultSound;
            soundFolder = System.IO.Path.Combine(UserFolders.Documents, "Sounds");
            txtNotes.Text = "";
            // The combo starts at index -1, so this raises SelectedIndexChanged, which creates an
            // AlertOnValue and adds its editor.
            cbType.SelectedIndex = 0;

            if (item != null)
                lblNome.Text = string.Format(Resources.frmAlertEditor.strValueItem, item.Name, symbol);
            else
                lblNome.Text = string.Format(Resources.frmAlertEditor.strSymbol, symbol);
        }

        /// <summary>
        /// Builds the dialog for an existing alert; a null alert falls back to new-alert defaults
        /// with an empty symbol.
        /// </summary>
        public FrmAlertEditor(AlertBase alert, ValueItem item)
        {
            InitializeComponent();

            cbType.Items.Clear();
            cbType.Items.Add(Resources.frmAlertEditor.Script);
            cbType.Items.Add(Resources.frmAlertEditor.Percent);


            editControl = null;
            _Alert = null;

            if (alert != null)
                this.symbol = alert.Symbol;
            else
                this.symbol = string.Empty;

            this.Item = item;
            if (item != null)
            {
                // Unhooks the alert from the item while it is being edited; button1_Click hooks
                // the resulting alert back on.
                if (alert != null)
                    item.OnValueChanged -= alert.CheckConditions;
                lblNome.Text = string.Format(Resources.frmAlertEditor.strValueItem, item.Name, symbol);
            }
            else
                lblNome.Text = string.Format(Resources.frmAlertEditor.strSymbol, symbol);

            if (alert == null)
            {
                chkSpeech.Checked = false;
                txtSound.Text = AlertBase.DefaultSound;
                soundFolder = System.IO.Path.Combine(UserFolders.Documents, "Sounds");
                txtNotes.Text = "";
                cbType.SelectedIndex = 0;
            }
            else
            {
                chkSpeech.Checked = alert.Speech;
                txtSound.Text = alert.Sound;
                if (txtSound.Text != null && txtSound.Text != string.Empty && File.Exists(txtSound.Text))
                    soundFolder = System.IO.Path.GetDirectoryName(txtSound.Text);
                else
                    soundFolder = System.IO.Path.Combine(UserFolders.Documents, "Sounds");

                txtNotes.Text = alert.Notes;

                // An alert of any other type leaves the index at -1, and the handler call below
                // then returns without building an editor.
                if (alert is AlertOnValue)
                    cbType.SelectedIndex = 0;
                if (alert is AlertPercent)
                    cbType.SelectedIndex = 1;

                // Builds the editor explicitly, since the assignments above may not change the
                // index and so may not raise the event.
                cbType_SelectedIndexChanged(this, EventArgs.Empty);
                // Replaces the blank alert the handler just created, so the editor is filled from
                // the real alert.
                _Alert = alert;
                if (editControl != null)
                    editControl.Initialize(alert);
                // Locks the type because the editor is bound to this alert's subclass.
                cbType.Enabled = false;
            }

        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            AlertBase alert;
            switch (cbType.SelectedIndex)
            {
                case 0:
                    alert = new AlertOnValue();
                    break;
                case 1:
                    alert = new AlertPercent();
                    break;
                default:
                    return;
            }
            // This blank alert is used to obtain the matching editor, and the form's fields are
            // copied onto whatever the editor returns.
            _Alert = alert;
            if (editControl != null)
            {
                // Removes the old editor so the table cell never holds two editors.
                bgContainer.Controls.Remove(editControl);
                editControl = null;
            }
            editControl = _Alert.GetEditor();
            if (editControl != null)
            {
                bgContainer.Controls.Add(editControl, 2, 2);
                bgContainer.SetColumnSpan(editControl, 5);
            }
        }

        /// <summary>
        /// OK handler. If there is no editor or GetResult returns null, the dialog stays open
        /// because DialogResult is left unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (editControl == null)
                return;
            this._Alert = editControl.GetResult();
            if (_Alert == null)
                return;
            _Alert.Speech = chkSpeech.Checked;
            _Alert.Sound = txtSound.Text;
            _Alert.Notes = txtNotes.Text;
            _Alert.Symbol = symbol;
            _Alert.Item = Item;
            // Hooks the alert to value changes so it checks its conditions each time the item's
            // value changes.
            if (Item != null)
                Item.OnValueChanged += _Alert.CheckConditions;

            // Setting DialogResult closes the modal form and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void buttonSound_Click(object sender, EventArgs e)
        {
            // An empty or missing path does nothing, with no error shown.
            if (txtSound.Text != null && txtSound.Text != string.Empty && File.Exists(txtSound.Text))
            {
                using (SoundPlayer s = new System.Media.SoundPlayer(txtSound.Text))
                    s.Play();
            }
        }

        private void buttonSoundBrowse_Click(object sender, EventArgs e)
        {
            if (txtSound.Text != null && txtSound.Text != string.Empty && File.Exists(txtSound.Text))
                soundFolder = System.IO.Path.GetDirectoryName(txtSound.Text);
            else
                soundFolder = System.IO.Path.Combine(UserFolders.Documents, "Sounds");

            // A null or non-string result counts as a cancel and leaves the current path.
            object val = beeUI.Globals.OpenDialog("Select sound", soundFolder, "Wave files (*.wav)|*.wav");
            if (string.IsNullOrEmpty(val as string))
                return;
            txtSound.Text = val as string;
        }

        private void buttonSoundClear_Click(object sender, EventArgs e)
        {
            txtSound.Text = string.Empty;
        }

        private void FrmAlertEditor_Shown(object sender, EventArgs e)
        {
            // Resizes the form to fit the editor control, which is added only at run time after
            // the layout has been set.
            this.Size = new Size(this.PreferredSize.Width, this.PreferredSize.Height);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlertEditor));
            this.bgContainer = new beeUI.beeTableLayoutPanel();
            this.labelY1 = new System.Windows.Forms.Label();
            this.labelY2 = new System.Windows.Forms.Label();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.lblNome = new System.Windows.Forms.Label();
            this.chkSpeech = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelY3 = new System.Windows.Forms.Label();
            this.labelY4 = new System.Windows.Forms.Label();
            this.buttonSound = new DevComponents.DotNetBar.ButtonX();
            this.buttonSoundClear = new DevComponents.DotNetBar.ButtonX();
            this.cbType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.txtNotes = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtSound = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonSoundBrowse = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.bgContainer.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            //
            // bgContainer
            //
            this.bgContainer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.bgContainer, "bgContainer");
            this.bgContainer.Controls.Add(this.labelY1, 0, 1);
            this.bgContainer.Controls.Add(this.labelY2, 0, 2);
            this.bgContainer.Controls.Add(this.buttonX2, 3, 7);
            this.bgContainer.Controls.Add(this.buttonX3, 4, 7);
            this.bgContainer.Controls.Add(this.lblNome, 0, 0);
            this.bgContainer.Controls.Add(this.chkSpeech, 2, 5);
            this.bgContainer.Controls.Add(this.labelY3, 0, 4);
            this.bgContainer.Controls.Add(this.labelY4, 1, 3);
            this.bgContainer.Controls.Add(this.buttonSound, 6, 4);
            this.bgContainer.Controls.Add(this.buttonSoundClear, 5, 4);
            this.bgContainer.Controls.Add(this.cbType, 2, 1);
            this.bgContainer.Controls.Add(this.txtNotes, 2, 3);
            this.bgContainer.Controls.Add(this.txtSound, 2, 4);
            this.bgContainer.Controls.Add(this.buttonSoundBrowse, 4, 4);
            this.bgContainer.Name = "bgContainer";
            //
            // labelY1
            //
            resources.ApplyResources(this.labelY1, "labelY1");
            this.bgContainer.SetColumnSpan(this.labelY1, 2);
            this.labelY1.Name = "labelY1";
            //
            // labelY2
            //
            resources.ApplyResources(this.labelY2, "labelY2");
            this.bgContainer.SetColumnSpan(this.labelY2, 2);
            this.labelY2.Name = "labelY2";
            //
            // buttonX2
            //
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonX2, "buttonX2");
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Click += new System.EventHandler(this.button1_Click);
            //
            // buttonX3
            //
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bgContainer.SetColumnSpan(this.buttonX3, 3);
            this.buttonX3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonX3, "buttonX3");
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            //
            // lblNome
            //
            resources.ApplyResources(this.lblNome, "lblNome");
            this.bgContainer.SetColumnSpan(this.lblNome, 5);
            this.lblNome.Name = "lblNome";
            //
            // chkSpeech
            //
            this.chkSpeech.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.bgContainer.SetColumnSpan(this.chkSpeech, 5);
            resources.ApplyResources(this.chkSpeech, "chkSpeech");
            this.chkSpeech.Name = "chkSpeech";
            //
            // labelY3
            //
            resources.ApplyResources(this.labelY3, "labelY3");
            this.bgContainer.SetColumnSpan(this.labelY3, 2);
            this.labelY3.Name = "labelY3";
            //
            // labelY4
            //
            resources.ApplyResources(this.labelY4, "labelY4");
            this.labelY4.Name = "labelY4";
            //
            // buttonSound
            //
            this.buttonSound.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonSound, "buttonSound");
            this.buttonSound.Image = ((System.Drawing.Image)(resources.GetObject("buttonSound.Image")));
            this.buttonSound.Name = "buttonSound";
            this.buttonSound.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSound.Click += new System.EventHandler(this.buttonSound_Click);
            //
            // buttonSoundClear
            //
            this.buttonSoundClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonSoundClear, "buttonSoundClear");
            this.buttonSoundClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonSoundClear.Image")));
            this.buttonSoundClear.Name = "buttonSoundClear";
            this.buttonSoundClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSoundClear.Click += new System.EventHandler(this.buttonSoundClear_Click);
            //
            // cbType
            //
            this.bgContainer.SetColumnSpan(this.cbType, 5);
            this.cbType.DisplayMember = "Text";
            resources.ApplyResources(this.cbType, "cbType");
            this.cbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Name = "cbType";
            this.cbType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            //
            // txtNotes
            //
            // 
            // txtNotes.Border
            // 
            this.txtNotes.Border.Class = "TextBoxBorder";
            this.txtNotes.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.bgContainer.SetColumnSpan(this.txtNotes, 5);
            resources.ApplyResources(this.txtNotes, "txtNotes");
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.PreventEnterBeep = true;
            //
            // txtSound
            //
            // 
            // txtSound.Border
            // 
            this.txtSound.Border.Class = "TextBoxBorder";
            this.txtSound.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.bgContainer.SetColumnSpan(this.txtSound, 2);
            resources.ApplyResources(this.txtSound, "txtSound");
            this.txtSound.Name = "txtSound";
            this.txtSound.PreventEnterBeep = true;
            //
            // buttonSoundBrowse
            //
            this.buttonSoundBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonSoundBrowse, "buttonSoundBrowse");
            this.buttonSoundBrowse.Name = "buttonSoundBrowse";
            this.buttonSoundBrowse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonSoundBrowse.Click += new System.EventHandler(this.buttonSoundBrowse_Click);
            //
            // panelEx1
            //
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.bgContainer);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            //
            // FrmAlertEditor
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlertEditor";
            this.Shown += new System.EventHandler(this.FrmAlertEditor_Shown);
            this.bgContainer.ResumeLayout(false);
            this.bgContainer.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
